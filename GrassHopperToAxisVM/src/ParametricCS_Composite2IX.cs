/*
 * Composite double-I section (shape COMPOSITE_2IX, so IsComposite is true) built from an inner
 * cross-section and two materials, all given as AxisVM indices. Drawing packs them into an
 * RCrossSectionComposite record.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // Composite cross-sections cannot be replaced yet, only drawn.
    public class ParametricCS_Composite2IX : ParametricCS
    {
        public ParametricCS_Composite2IX() : base(ECrossSectionShapeEx.COMPOSITE_2IX)
        {
            // Inputs 1 to 3 in this order, each with the description defined by its own class.
            RegisterCSParameter(new CSParameter_CompositeInnerCS());
            RegisterCSParameter(new CSParameter_CompositeCSMaterial());
            RegisterCSParameter(new CSParameter_CompositeInnerMaterial());
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Composite2IX();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // GetValue gives the indices as doubles, which are cast to int. The InnerMaterial
            // parameter fills OuterMaterialIndex.
            RCrossSectionComposite axCS = new RCrossSectionComposite
            {
                CrossSectionIndex = (int)GetValue(CSParam.InnerCS),
                CrossSectionMaterialIndex = (int)GetValue(CSParam.InnerCSMaterial),
                OuterMaterialIndex = (int)GetValue(CSParam.InnerMaterial)
            };
            int csIndex = axCrossSections.AddComposite2IX(name, axCS);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Returns 0 without calling AxisVM, so nothing is replaced.
            return 0; // Not yet handled
        }

        public override Bitmap Sketch => Resource1.Composite2IX;
    }
}
