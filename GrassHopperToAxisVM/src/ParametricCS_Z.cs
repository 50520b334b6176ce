/*
 * Sends a Z section (shape ECSS_ZSection) to AxisVM. The constructor registers six parameters: h,
 * b, tw, tf, a process that starts as welded, and an optional R. DrawParametricsCS appends the
 * section and ReplaceParametricCS overwrites a given index. Both read the values by CSParam key
 * and pass them in the order h, b, tw, tf, R, process.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Z : ParametricCS
    {
        public ParametricCS_Z() : base(ECrossSectionShapeEx.ECSS_ZSection)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Total width [m]"
            });

            // tw and tf are registered without descriptions, so they keep their classes' text.
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());

            // The process starts as welded. Its stored number must match an ECrossSectionProcess
            // member, because it is cast to that enum.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Welded,
                Description = "Manufacturing process (can be rolled, cold-formed or welded)"
            });

            // R is flagged optional but is read and passed in both the add and the replace calls.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m] (for rolled and cold-formed processes only)"
            });
        }

        /// <summary>
        /// The new instance gets a fresh set of six parameters from its constructor.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Z();
        }

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        /// <summary>
        /// This hides a base GetParam. It uses List.Find with an exact Name match and returns null
        /// when nothing matches.
        /// </summary>
        public new CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The values are read at call time, so the section reflects whatever the parameters
            // hold at that moment.
            int itemIndex = axCrossSections.AddZ(
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.tw),
                GetValue(CSParam.tf),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same argument order as AddZ, with the index in front, and returns
            // AxisVM's result unchanged.
            int itemIndex = axCrossSections.ReplaceWithZ(
                index,
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.tw),
                GetValue(CSParam.tf),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the Z shape.
            get { return Properties.Resource1.Z; }
        }
    }
}
