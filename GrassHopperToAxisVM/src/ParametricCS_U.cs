/*
 * Sends a U section (shape ECSS_UShape) to AxisVM. The constructor registers six parameters: h, b,
 * tw, tf, a process that starts as welded, and an optional R. DrawParametricsCS appends the
 * section and ReplaceParametricCS overwrites a given index. Both pass the values in the order h,
 * b, tw, tf, R, process.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_U : ParametricCS
    {
        public ParametricCS_U() : base(ECrossSectionShapeEx.ECSS_UShape)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Total width [m]"
            });

            // tw and tf have no description here, so they keep the text from their parameter
            // classes.
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());

            // The process starts as welded. Its number is cast to ECrossSectionProcess when sent.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Welded,
                Description = "Manufacturing process (select rolled, cold-formed or welded process for thin CS, select \"other\" for thick CS)"
            });

            // R is flagged optional, but it is read and passed on every add and replace.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m] (for rolled and cold-formed processes only)"
            });
        }

        /// <summary>
        /// The new object registers its own six parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_U();
        }

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        /// <summary>
        /// This hides a base GetParam. It returns the first parameter whose Name equals paramName
        /// exactly, or null.
        /// </summary>
        public new CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The arguments are positional and all come from GetValue, so swapping two of them
            // compiles but sends the wrong dimension.
            int itemIndex = axCrossSections.AddU(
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
            // This uses the same order as AddU, with the index in front, and returns AxisVM's
            // result unchanged.
            int itemIndex = axCrossSections.ReplaceWithU(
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
            // The resource bitmap pictures the U shape.
            get { return Properties.Resource1.U; }
        }
    }
}
