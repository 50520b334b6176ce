/*
 * Describes the same base-and-top-flange cross-section as ParametricCS_HSQ with one more
 * dimension, an offset c, registered under ICST_CHSH, and sends it to AxisVM. Seven parameters are
 * registered with the base ParametricCS. Both AxisVM methods take an RCrossSectionHSQA record
 * built from them: AddHSQA for a new section and ReplaceWithHSQA for the one at an index.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_HSQA : ParametricCS
    {
        public ParametricCS_HSQA() : base(ECrossSectionShapeEx.ICST_CHSH)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Base width [m]" });
            RegisterCSParameter(new CSParameter_b1() { Description = "Top width [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Base flange thickness [m]" });
            RegisterCSParameter(new CSParameter_tf1() { Description = "Top flange thickness [m]" });
            // Per its description, the offset is measured from the right; it is sent in the
            // record's C field.
            RegisterCSParameter(new CSParameter_c() { Description = "Offset from right [m]" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_HSQA();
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
        /// Null is returned when no parameter carries the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Fields are filled by name, so their order is free; note that the lower-case key c
            // lands in the upper-case field C.
            RCrossSectionHSQA parameters = new RCrossSectionHSQA();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.tf1 = GetValue(CSParam.tf1);
            parameters.C = GetValue(CSParam.c);

            var success = axCrossSections.AddHSQA(name, parameters);

            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Builds the same record as DrawParametricsCS, c included; keep both in step.
            RCrossSectionHSQA parameters = new RCrossSectionHSQA();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.tf1 = GetValue(CSParam.tf1);
            parameters.C = GetValue(CSParam.c);

            // The int from ReplaceWithHSQA is returned unchanged.
            var success = axCrossSections.ReplaceWithHSQA(index, name, parameters);

            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.HSQA;
    }
}
