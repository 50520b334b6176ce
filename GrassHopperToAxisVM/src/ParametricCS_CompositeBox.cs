/*
 * Composite box section (shape COMPOSITE_BOX): a hollow rectangle of given size, wall thicknesses
 * and fillet radius, with an outer and an inner material and an optional inner cross-section with
 * its own material. Its nine parameters become inputs 1 to 9. Draw sends them to AxisVM with the
 * inner section centered.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // Some composite cross-sections are not yet handled, only (regular) cross-sections drawing type
    public class ParametricCS_CompositeBox : ParametricCS
    {
        public ParametricCS_CompositeBox() : base(ECrossSectionShapeEx.COMPOSITE_BOX)
        {
            RegisterCSParameter(new CSParameter_b() { Description = "Total width of the hollow rectangular cross-section [m]" });
            RegisterCSParameter(new CSParameter_h() { Description = "Total height of the hollow rectangular cross-section [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Flange thickness of the hollow rectangular cross-section [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness of the hollow rectangular cross-section [m]" });
            // Unlike the plain box, the fillet radius here is a required input.
            RegisterCSParameter(new CSParameter_R() { Description = "Fillet radius of the hollow rectangular cross-section [m]" });
            RegisterCSParameter(new CSParameter_CompositeOuterMaterial() { Description = "Material of the hollow rectangular cross-section [m]"});
            RegisterCSParameter(new CSParameter_CompositeInnerMaterial() { });
            // The last two inputs are optional; whatever index GetValue returns for them is still
            // passed to AxisVM.
            RegisterCSParameter(new CSParameter_CompositeCSMaterial() { IsOptional = true});
            RegisterCSParameter(new CSParameter_CompositeInnerCS() { IsOptional = true});
            
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_CompositeBox();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {

            // Material and cross-section values arrive as indices in doubles and are cast to int;
            // the alignment is always center.
            int csIndex = axCrossSections.AddCompositeBox(name,
                GetValue(CSParam.b), 
                GetValue(CSParam.h), 
                GetValue(CSParam.tf), 
                GetValue(CSParam.tw), 
                GetValue(CSParam.R), 
                (int)GetValue(CSParam.OuterMaterial), 
                (int)GetValue(CSParam.InnerMaterial), 
                (int)GetValue(CSParam.InnerCSMaterial), 
                (int)GetValue(CSParam.InnerCS), 
                ECompositeInnerCSalign.COMPOSITE_INNER_CS_CENTER);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Returns 0 and leaves the AxisVM cross-section unchanged.
            return 0; // Not yet handled
        }

        public override Bitmap Sketch => Resource1.CompositeBox;
    }
}
