/*
 * Sends a T section with a haunched top to AxisVM. The constructor registers five parameters: h,
 * bt, bw, ht and hth. DrawParametricsCS appends the section and ReplaceParametricCS overwrites a
 * given index. Both look up the values by key and pass them in the order bt, bw, h, ht, hth, which
 * differs from the registration order.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_TTopHaunched : ParametricCS
    {
        public ParametricCS_TTopHaunched() : base(ECrossSectionShapeEx.ECSS_TTopHaunched)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            // bt, ht and hth get no description here, so they keep the text from their parameter
            // classes.
            RegisterCSParameter(new CSParameter_bt());
            RegisterCSParameter(new CSParameter_bw()
            {
                Description = "Wall thickness [m]"
            });

            RegisterCSParameter(new CSParameter_ht());
            RegisterCSParameter(new CSParameter_hth());
        }

        /// <summary>
        /// Returns the base's list object itself, so edits through it reach the base.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        /// <summary>
        /// The new instance registers its own five parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_TTopHaunched();

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // h was registered first but is passed third. Values are fetched by key, so
            // registration order has no effect on the argument order.
            int csIndex = axCrossSections.AddTTopHaunched(
                name,
                GetValue(CSParam.bt),
                GetValue(CSParam.bw),
                GetValue(CSParam.h),
                GetValue(CSParam.ht),
                GetValue(CSParam.hth));

            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same bt, bw, h, ht, hth order as AddTTopHaunched, after the index and
            // name.
            int csIndex = axCrossSections.ReplaceWithTTopHaunched(
                index,
                name,
                GetValue(CSParam.bt),
                GetValue(CSParam.bw),
                GetValue(CSParam.h),
                GetValue(CSParam.ht),
                GetValue(CSParam.hth));

            return csIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the top-haunched T.
            get { return Properties.Resource1.TopHaunchedT; }
        }
    }
}
