/*
 * Composite round section (shape COMPOSITE_ROUND) from an outer diameter and one material, plus an
 * optional inner cross-section with its material. These are registered as inputs 1 to 4 and drawn
 * in AxisVM with the inner section centered.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

// Some composite cross-sections are not yet handled, only (regular) cross-sections drawing type
namespace GrassHopperToAxisVM
{
    public class ParametricCS_CompositeRound : ParametricCS
    {
        public ParametricCS_CompositeRound() : base(ECrossSectionShapeEx.COMPOSITE_ROUND)
        {
            RegisterCSParameter(new CSParameter_d() { Description = "Outer diameter of the round cross-section [m]" });
            // Its value goes to the InnerMaterial argument of AddCompositeRound.
            RegisterCSParameter(new CSParameter_CompositeInnerMaterial() { Description = "Material of the round cross-section [m]"});
            RegisterCSParameter(new CSParameter_CompositeCSMaterial() { IsOptional = true});
            RegisterCSParameter(new CSParameter_CompositeInnerCS() { IsOptional = true});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_CompositeRound();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Returns AxisVM's index for the new section; the three index values are cast from
            // double to int.
            int csIndex = axCrossSections.AddCompositeRound(name, 
                GetValue(CSParam.d), 
                (int)GetValue(CSParam.InnerMaterial), 
                (int)GetValue(CSParam.InnerCSMaterial), 
                (int)GetValue(CSParam.InnerCS), 
                ECompositeInnerCSalign.COMPOSITE_INNER_CS_CENTER);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Replacing returns 0 and makes no AxisVM call.
            return 0;
        }

        public override Bitmap Sketch => Resource1.CompositeRound;
    }
}
