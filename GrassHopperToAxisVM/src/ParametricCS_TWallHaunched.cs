/*
 * Sends a T section with a haunched wall to AxisVM. The constructor registers five parameters: h,
 * bt, bb, bw and ht. DrawParametricsCS appends the section and ReplaceParametricCS overwrites a
 * given index. Both fetch the values by key and pass them in the order bt, bb, bw, h, ht.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_TWallHaunched : ParametricCS
    {
        public ParametricCS_TWallHaunched() : base(ECrossSectionShapeEx.ECSS_TWallHaunched)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            // bt, bb and ht are registered without descriptions, so they keep the text from their
            // classes.
            RegisterCSParameter(new CSParameter_bt());
            RegisterCSParameter(new CSParameter_bb());
            // bw gets a different description here from the one it has in the top-haunched T.
            RegisterCSParameter(new CSParameter_bw()
            {
                Description = "Wall haunch [m]"
            });

            RegisterCSParameter(new CSParameter_ht());
        }

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        /// <summary>
        /// The new object registers its own five parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_TWallHaunched();

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // h was registered first but is passed fourth. Each value is looked up by key, so only
            // this argument order matters.
            int csIndex = axCrossSections.AddTWallHaunched(
                name,
                GetValue(CSParam.bt),
                GetValue(CSParam.bb),
                GetValue(CSParam.bw),
                GetValue(CSParam.h),
                GetValue(CSParam.ht));

            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This keeps the bt, bb, bw, h, ht order of AddTWallHaunched, with the index in front.
            int csIndex = axCrossSections.ReplaceWithTWallHaunched(
                index,
                name,
                GetValue(CSParam.bt),
                GetValue(CSParam.bb),
                GetValue(CSParam.bw),
                GetValue(CSParam.h),
                GetValue(CSParam.ht));

            return csIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the wall-haunched T.
            get { return Properties.Resource1.WallHaunchedT; }
        }
    }
}
