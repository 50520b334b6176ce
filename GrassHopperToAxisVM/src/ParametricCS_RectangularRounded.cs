/*
 * Sends a rounded rectangular section, shape ECSS_RectHollowRounded, to AxisVM. The constructor
 * registers four parameters: b, h and two radii, r1 and r2. DrawParametricsCS appends the section
 * and ReplaceParametricCS overwrites a given index. Both read the values by key in the order h, b,
 * r1, r2, which differs from the registration order.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_RectangularRounded : ParametricCS
    {
        public ParametricCS_RectangularRounded() : base(ECrossSectionShapeEx.ECSS_RectHollowRounded)
        {
            RegisterCSParameter(new CSParameter_b());
            RegisterCSParameter(new CSParameter_h());
            // Unlike the optional radii of the other shapes, r1 and r2 are not flagged IsOptional
            // here.
            RegisterCSParameter(new CSParameter_r1()
            {
                Description = "Fillet radius at the top [m]"
            });

            RegisterCSParameter(new CSParameter_r2()
            {
                Description = "Fillet radius at the bottom [m]"
            });
        }

        /// <summary>
        /// The new object registers its own b, h, r1 and r2 parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_RectangularRounded();

        /// <summary>
        /// Returns the base's list object itself, so changes made through it reach the base.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // h is passed before b even though b was registered first. Each value is fetched by
            // its key, so registration order does not matter here.
            int itemIndex = axCrossSections.AddRectangularRounded(
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.r1),
                GetValue(CSParam.r2));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This keeps the h, b, r1, r2 order of AddRectangularRounded, with the index in front.
            int itemIndex = axCrossSections.ReplaceWithRectangularRounded(
                index,
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.r1),
                GetValue(CSParam.r2));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the rounded rectangle.
            get { return Properties.Resource1.RectangularRounded; }
        }
    }
}
