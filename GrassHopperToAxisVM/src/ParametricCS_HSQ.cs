/*
 * Describes a cross-section with separate base and top flanges, registered under ICST_RSH, and
 * sends it to AxisVM. The constructor registers six dimension parameters with the base
 * ParametricCS; there is no process or fillet radius. Both AxisVM methods take an RCrossSectionHSQ
 * record. DrawParametricsCS fills it for a new section and ReplaceParametricCS fills it for the
 * section at an index.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_HSQ : ParametricCS
    {
        public ParametricCS_HSQ() : base(ECrossSectionShapeEx.ICST_RSH)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Base width [m]" });
            // b1 and tf1 are the top counterparts of the base width b and the base flange
            // thickness tf.
            RegisterCSParameter(new CSParameter_b1() { Description = "Top width [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Base flange thickness [m]" });
            RegisterCSParameter(new CSParameter_tf1() { Description = "Top flange thickness [m]" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_HSQ();
        }

        public List<CSParameter> CSParameterList
        {
            get
            {
                return base.CSParameterList;
            }
        }

        public ECrossSectionShapeEx Shape { get { return base.Shape; } }

        /***** Overrides *****/

        public override string ToString() => base.ToString();

        /// <summary>
        /// Returns null when no parameter has the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each value is matched to its record field by name, so assignment order does not
            // matter.
            RCrossSectionHSQ parameters = new RCrossSectionHSQ();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.tf1 = GetValue(CSParam.tf1);

            // The int from AddHSQ is passed back unchanged.
            var success = axCrossSections.AddHSQ(name, parameters);

            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same record as in DrawParametricsCS; a field mapping changed in one method must
            // change in the other.
            RCrossSectionHSQ parameters = new RCrossSectionHSQ();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.tf1 = GetValue(CSParam.tf1);

            var success = axCrossSections.ReplaceWithHSQ(index, name, parameters);

            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.HSQ;
    }
}
