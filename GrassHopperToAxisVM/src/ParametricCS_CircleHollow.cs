/*
 * Hollow circular section (shape CIRCLE_HOLLOW) from an outer diameter and a wall thickness. These
 * are registered as inputs 1 and 2 and passed to AxisVM to add or replace the section.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_CircleHollow : ParametricCS
    {
        public ParametricCS_CircleHollow() : base(ECrossSectionShapeEx.CIRCLE_HOLLOW)
        {
            RegisterCSParameter(new CSParameter_d() { Description = "Outer diameter [m]"});
            // Keeps the description defined in CSParameter_t.
            RegisterCSParameter(new CSParameter_t());
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_CircleHollow();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Returns the index AxisVM gives the new section.
            int csIndex = axCrossSections.AddCircleHollow(name, GetValue(CSParam.d), GetValue(CSParam.t));
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Replaces the section at index and returns AxisVM's result.
            int csIndex = axCrossSections.ReplaceWithCircleHollow(index, name, GetValue(CSParam.d), GetValue(CSParam.t));
            return csIndex;
        }

        public override Bitmap Sketch => Resource1.CircleHollow;
    }
}
