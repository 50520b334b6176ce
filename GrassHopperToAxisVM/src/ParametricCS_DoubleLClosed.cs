/*
 * Describes a closed double-angle cross-section by named parameters and sends their values to
 * AxisVM. The constructor registers seven parameters with the base ParametricCS under the ICST_DLC
 * shape. Instead of positional arguments, both AxisVM methods here take an RDoubleLClosed record.
 * DrawParametricsCS fills it for a new section and ReplaceParametricCS fills it for the section at
 * a given index.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleLClosed : ParametricCS
    {
        public ParametricCS_DoubleLClosed() : base(ECrossSectionShapeEx.ICST_DLC)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Flange width [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Flange thickness [m]" });
            RegisterCSParameter(new CSParameter_a() { Description = "Gap [m]" });
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded, Description = "Manufacturing process (can only be rolled or welded)" });
            // Optional, but R is still copied into the record on every call.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for rolled process only)" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleLClosed();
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
        /// Returns null when no parameter carries the given Name, as List.Find does when nothing
        /// matches.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each record field is paired with its value by name rather than by position, so
            // reordering these assignments changes nothing.
            RDoubleLClosed parameters = new RDoubleLClosed();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.R = GetValue(CSParam.R);
            parameters.a = GetValue(CSParam.a);
            // The process number is converted to int before the cast to ECrossSectionProcess.
            parameters.Process = (ECrossSectionProcess)((int)(GetValue(CSParam.process)));

            var success = axCrossSections.AddDoubleLClosed(name, parameters);

            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Builds the same record as DrawParametricsCS; a new field or mapping must be added in
            // both methods.
            RDoubleLClosed parameters = new RDoubleLClosed();
            parameters.h = GetValue(CSParam.h);
            parameters.b = GetValue(CSParam.b);
            parameters.tw = GetValue(CSParam.tw);
            parameters.tf = GetValue(CSParam.tf);
            parameters.R = GetValue(CSParam.R);
            parameters.a = GetValue(CSParam.a);
            parameters.Process = (ECrossSectionProcess)((int)(GetValue(CSParam.process)));

            var success = axCrossSections.ReplaceWithDoubleLClosed(index, name, parameters);

            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleLClosed;
    }
}
