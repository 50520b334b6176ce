/*
 * Describes the rolled or welded double-I section with shape ICST_2I. The constructor registers
 * six parameters, which become inputs 1 to 6 in this order. Draw and Replace pack their values
 * into one RCrossSection2IX record for AxisVM.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_2IX : ParametricCS
    {
        /// <summary>
        /// ICST_2I is none of the composite members, so the base constructor does not mark the
        /// section as composite.
        /// </summary>
        public ParametricCS_2IX() : base(ECrossSectionShapeEx.ICST_2I)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Flange width [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Flange thickness [m]" });
            // Defaults to rolled. GetValue returns it as the enum's integer, which Draw casts back
            // to ECrossSectionProcess.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Rolled, Description = "Manufacturing process (can be only rolled or welded)" });
            // The component input is marked optional, but its current DoubleValue is still sent as
            // R.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for rolled process only)" }); // fillet
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_2IX();
        }

        /// <summary>
        /// Hides the base property with one that returns the same list object.
        /// </summary>
        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();
        /// <summary>
        /// Matches the display Name, unlike GetValue, which matches DefaultName; returns null when
        /// no name matches.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each field is read by parameter name, so registration order does not decide which
            // value goes where.
            RCrossSection2IX axCS = new RCrossSection2IX
            {
                h = GetValue(CSParam.h),
                b = GetValue(CSParam.b),
                tw = GetValue(CSParam.tw),
                tf = GetValue(CSParam.tf),
                R = GetValue(CSParam.R),
                Process = (ECrossSectionProcess)(int)GetValue(CSParam.process)
            };
            // Returns the index AxisVM assigns to the new cross-section.
            int csIndex = axCrossSections.Add2IX(name, axCS);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            RCrossSection2IX axCS = new RCrossSection2IX
            {
                h = GetValue(CSParam.h),
                b = GetValue(CSParam.b),
                tw = GetValue(CSParam.tw),
                tf = GetValue(CSParam.tf),
                R = GetValue(CSParam.R),
                Process = (ECrossSectionProcess)(int)GetValue(CSParam.process)
            };
            // Writes the same record over the cross-section at index.
            int csIndex = axCrossSections.ReplaceWith2IX(index, name, axCS);
            return csIndex;
        }

        public override Bitmap Sketch => Resource1._2IX;
    }
}
