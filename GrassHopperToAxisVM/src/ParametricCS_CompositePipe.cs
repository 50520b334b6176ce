/*
 * Composite pipe (shape COMPOSITE_PIPE) from an outer diameter and wall thickness, an outer and an
 * inner material, and an optional inner cross-section with its own material, registered as inputs
 * 1 to 6. Draw passes them to AxisVM with the inner section centered; Replace does nothing.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // Some composite cross-sections are not yet handled, only (regular) cross-sections drawing type
    public class ParametricCS_CompositePipe : ParametricCS
    {
        public ParametricCS_CompositePipe() : base(ECrossSectionShapeEx.COMPOSITE_PIPE)
        {
            RegisterCSParameter(new CSParameter_d() { Description = "Outer diameter [m]" }); 
            // Wall thickness keeps the description defined in CSParameter_t.
            RegisterCSParameter(new CSParameter_t());
            RegisterCSParameter(new CSParameter_CompositeOuterMaterial() { Description = "Material of the pipe"});
            RegisterCSParameter(new CSParameter_CompositeInnerMaterial() { });
            RegisterCSParameter(new CSParameter_CompositeCSMaterial() { IsOptional = true});
            RegisterCSParameter(new CSParameter_CompositeInnerCS() { IsOptional = true});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_CompositePipe();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Indices are cast from double to int; the result is AxisVM's index for the new
            // section.
            int csIndex = axCrossSections.AddCompositePipe(name,
                GetValue(CSParam.d), 
                GetValue(CSParam.t), 
                (int)GetValue(CSParam.OuterMaterial), 
                (int)GetValue(CSParam.InnerMaterial),
                (int)GetValue(CSParam.InnerCSMaterial), 
                (int)GetValue(CSParam.InnerCS), 
                ECompositeInnerCSalign.COMPOSITE_INNER_CS_CENTER);
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Returns 0 without calling AxisVM.
            return 0; // Not yet handled
        }

        public override Bitmap Sketch => Resource1.CompositePipe;
    }
}
