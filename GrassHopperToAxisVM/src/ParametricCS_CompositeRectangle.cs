/*
 * Composite rectangle (shape COMPOSITE_QUAD, which the base constructor counts as composite) from
 * width, height and one material, with an optional inner cross-section and its material. These
 * five parameters become inputs 1 to 5.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // composite cross-section are not yet handled, only regular cross-sections drawn type
    public class ParametricCS_CompositeRectangle : ParametricCS
    {
        public ParametricCS_CompositeRectangle() : base(ECrossSectionShapeEx.COMPOSITE_QUAD)
        {
            RegisterCSParameter(new CSParameter_b() { Description = "Total width of the rectangular cross-section [m]"});
            RegisterCSParameter(new CSParameter_h() { Description = "Total height of the rectangular cross-section [m]"});
            // This single material is the InnerMaterial parameter; the shape registers no outer
            // material.
            RegisterCSParameter(new CSParameter_CompositeInnerMaterial() { Description = "Material of the rectangular cross-section [m]"});
            RegisterCSParameter(new CSParameter_CompositeCSMaterial() { IsOptional = true});
            RegisterCSParameter(new CSParameter_CompositeInnerCS() { IsOptional = true});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_CompositeRectangle();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The inner section is centered, and the index values are cast from double to int
            // before the call.
            int csIndex = axCrossSections.AddCompositeRectangle(name, 
                GetValue(CSParam.b), 
                GetValue(CSParam.h), 
                (int)GetValue(CSParam.InnerMaterial), 
                (int)GetValue(CSParam.InnerCSMaterial), 
                (int)GetValue(CSParam.InnerCS), 
                ECompositeInnerCSalign.COMPOSITE_INNER_CS_CENTER);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Returns 0 without calling AxisVM, so the section at index stays as it was.
            return 0;
        }

        public override Bitmap Sketch => Resource1.CompositeRectangle;
    }
}
