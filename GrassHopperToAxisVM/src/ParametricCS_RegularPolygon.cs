/*
 * Sends a regular polygon section to AxisVM. The constructor registers five parameters: N, RShape,
 * t, a process that starts as cold-formed, and an optional R. DrawParametricsCS appends the
 * section and ReplaceParametricCS overwrites a given index. Both pass the values in the order N,
 * RShape, t, R, process, with N cast to int.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_RegularPolygon : ParametricCS
    {
        public ParametricCS_RegularPolygon() : base(ECrossSectionShapeEx.ECSS_RegularPolygon)
        {
            RegisterCSParameter(new CSParameter_N());
            RegisterCSParameter(new CSParameter_RShape());
            RegisterCSParameter(new CSParameter_t()
            {
                Description = "Wall thickness [m]"
            });

            // The process starts as cold-formed. Its number is cast to ECrossSectionProcess when
            // sent.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_ColdFormed,
                Description = "Manufacturing process (can only be cold-formed or welded)"
            });

            // R is flagged optional but is still read and passed on every add and replace.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m], required only for cold-formed cross-sections."
            });
        }

        /// <summary>
        /// The new instance gets its own five parameters from the constructor.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_RegularPolygon();
        }

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // N is cast to int, and the cast drops any fractional part of the stored value. For
            // example, a stored 6.9 is sent as 6, not 7.
            int itemIndex = axCrossSections.AddRegularPolygon(
                name,
                (int)GetValue(CSParam.N),
                GetValue(CSParam.RShape),
                GetValue(CSParam.t),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same argument order and the same int cast on N as AddRegularPolygon,
            // with the index in front.
            int itemIndex = axCrossSections.ReplaceWithRegularPolygon(
                index,
                name,
                (int)GetValue(CSParam.N),
                GetValue(CSParam.RShape),
                GetValue(CSParam.t),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the polygon.
            get { return Properties.Resource1.RegularPolygon; }
        }
    }
}
