/*
 * Maps a double-I box cross-section onto AxisVM. Five named parameters are registered with the
 * base ParametricCS, and their values, read through GetValue, go positionally to AddDoubleIBox for
 * a new section or to ReplaceWithDoubleIBox for the section at an index. No manufacturing process,
 * gap or fillet radius is registered, so none is sent.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleIBox : ParametricCS
    {

        public ParametricCS_DoubleIBox() : base(ECrossSectionShapeEx.cssDoubleIBox)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Total width [m]" });
            // b1, the width of the box opening, is a separate value from the total width b.
            RegisterCSParameter(new CSParameter_b1() { Description = "Width of the box opening [m]" });
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleIBox();
        }

        public List<CSParameter> CSParameterList
        {
            get
            {
                return base.CSParameterList;
            }
        }

        public ECrossSectionShapeEx Shape { get { return base.Shape; } }

        ///***** Overrides *****///

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each call reads all five values in the order AddDoubleIBox expects and returns its
            // int result unchanged.
            var success = axCrossSections.AddDoubleIBox(
                        name,
                        GetValue(CSParam.h), 
                        GetValue(CSParam.b),
                        GetValue(CSParam.b1), 
                        GetValue(CSParam.tw), 
                        GetValue(CSParam.tf)
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same values as DrawParametricsCS, preceded by the index of the section to overwrite.
            var success = axCrossSections.ReplaceWithDoubleIBox(
                index,
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.b1),
                GetValue(CSParam.tw),
                GetValue(CSParam.tf)
                );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleIBox;
    }
}
