/*
 * Solid circular section (shape O) defined by its diameter alone, which AxisVM adds or uses to
 * replace an existing cross-section.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Circle : ParametricCS
    {
        public ParametricCS_Circle() : base(ECrossSectionShapeEx.O)
        {
            // No Description is set, so the text defined by CSParameter_d is kept; this is input
            // 1.
            RegisterCSParameter(new CSParameter_d());
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Circle();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Returns AxisVM's index for the new circle.
            int csIndex = axCrossSections.AddCircle(name, GetValue(CSParam.d));
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Overwrites the section at index and returns AxisVM's result.
            int csIndex = axCrossSections.ReplaceWithCircle(index, name, GetValue(CSParam.d));
            return csIndex;
        }

        public override Bitmap Sketch => Resource1.Circle;
    }
}
