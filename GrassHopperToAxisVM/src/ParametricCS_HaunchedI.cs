using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_HaunchedI : ParametricCS
    {

        public ParametricCS_HaunchedI() : base(ECrossSectionShapeEx.cssHaunchedI)
        {
            // The calls below read values by key, so this registration order need not match the
            // AxisVM argument order, and it does not.
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_bt() { Description = "Width at the top [m]" });
            RegisterCSParameter(new CSParameter_bb() { Description = "Width at the bottom [m]" });
            // bw is the wall thickness and is sent as the second dimension argument.
            RegisterCSParameter(new CSParameter_bw() { Description = "Thickness of the wall [m]" });
            RegisterCSParameter(new CSParameter_ht() { Description = "Top flange thickness [m]" });
            // hth and hbh are haunch heights, separate from the flange thicknesses ht and hb.
            RegisterCSParameter(new CSParameter_hth() { Description = "Height of the top haunch [m]" });
            RegisterCSParameter(new CSParameter_hb() { Description = "Bottom flange thickness [m]" });
            RegisterCSParameter(new CSParameter_hbh() { Description = "Height of the bottom haunch [m]" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_HaunchedI();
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
        /// Returns null when no parameter has the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // This is the order AddIHaunched expects: bt, bw, bb, h, ht, hth, then hbh before hb;
            // each value is cast to double.
            var success = axCrossSections.AddIHaunched(
                        name,
                        (double)GetValue(CSParam.bt),
                        (double)GetValue(CSParam.bw),
                        (double)GetValue(CSParam.bb),
                        (double)GetValue(CSParam.h),
                        (double)GetValue(CSParam.ht),
                        (double)GetValue(CSParam.hth),
                        (double)GetValue(CSParam.hbh),
                        (double)GetValue(CSParam.hb)
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same order as DrawParametricsCS, after the index of the section to overwrite.
            var success = axCrossSections.ReplaceWithIHaunched(
                        index, 
                        name, 
                        (double)GetValue(CSParam.bt), 
                        (double)GetValue(CSParam.bw), 
                        (double)GetValue(CSParam.bb), 
                        (double)GetValue(CSParam.h), 
                        (double)GetValue(CSParam.ht), 
                        (double)GetValue(CSParam.hth),
                        (double)GetValue(CSParam.hbh), 
                        (double)GetValue(CSParam.hb)
                        );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.HaunchedI;
    }
}
