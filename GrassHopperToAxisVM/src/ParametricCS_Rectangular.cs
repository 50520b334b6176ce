/*
 * Sends a solid rectangular section to AxisVM. The constructor registers three parameters: b, h
 * and a process. DrawParametricsCS appends the section and ReplaceParametricCS overwrites the one
 * at a given index. Both read the values by CSParam key and pass them in the order b, h, process.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Rectangular : ParametricCS
    {
        public ParametricCS_Rectangular() : base(ECrossSectionShapeEx.ECSS_Rect)
        {
            RegisterCSParameter(new CSParameter_b());
            RegisterCSParameter(new CSParameter_h());
            // No CSProcessValue is set here, so the starting process comes from
            // CSParameter_process itself.
            RegisterCSParameter(new CSParameter_process()
            {
                Description = "Manufacturing process (select rolled process for thin CS, select \"other\" for thick CS)"
            });
        }

        /// <summary>
        /// The new object registers its own parameters, so none are shared with this instance.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_Rectangular();

        /// <summary>
        /// Returns the base's list object itself, so edits through this property reach the base.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // b comes before h in the argument list, the same as the order in which they were
            // registered.
            int itemIndex = axCrossSections.AddRectangular(
                name,
                GetValue(CSParam.b),
                GetValue(CSParam.h),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same order as AddRectangular after the index. A change to one call
            // needs the same change in the other.
            int itemIndex = axCrossSections.ReplaceWithRectangular(
                index,
                name,
                GetValue(CSParam.b),
                GetValue(CSParam.h),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the rectangle.
            get { return Properties.Resource1.Rectangular; }
        }
    }
}
