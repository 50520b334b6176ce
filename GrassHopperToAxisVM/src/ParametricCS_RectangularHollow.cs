/*
 * Sends a hollow rectangular section to AxisVM. The constructor registers four parameters with no
 * process. DrawParametricsCS appends the section and ReplaceParametricCS overwrites an existing
 * index. Both look up values by CSParam key and pass them in an order that differs from the order
 * of registration.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_RectangularHollow : ParametricCS
    {
        public ParametricCS_RectangularHollow() : base(ECrossSectionShapeEx.ECSS_RectHollow)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Total width [m]"
            });

            // tw and tf are registered without descriptions here, unlike h and b.
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
        }

        /// <summary>
        /// The new instance gets its own four parameters from the constructor.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_RectangularHollow();

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Values are looked up by key, so the registration order h, b, tw, tf does not decide
            // the argument order. The call sends b, h, tf, tw.
            int itemIndex = axCrossSections.AddRectangularHollow(
                name,
                GetValue(CSParam.b),
                GetValue(CSParam.h),
                GetValue(CSParam.tf),
                GetValue(CSParam.tw));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same b, h, tf, tw order as AddRectangularHollow, after the index and
            // name.
            int itemIndex = axCrossSections.ReplaceWithRectangularHollow(
                index,
                name,
                GetValue(CSParam.b),
                GetValue(CSParam.h),
                GetValue(CSParam.tf),
                GetValue(CSParam.tw));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the hollow rectangle.
            get { return Properties.Resource1.RectangularHollow; }
        }
    }
}
