/*
 * Sends a trapezoid section to AxisVM. The constructor registers three parameters, h, bt and bb,
 * with no descriptions or process. DrawParametricsCS appends the section and ReplaceParametricCS
 * overwrites a given index. Both pass the values in the same order in which they were registered.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Trapezoid : ParametricCS
    {
        public ParametricCS_Trapezoid() : base(ECrossSectionShapeEx.ECSS_Trapezoid)
        {
            // None of these three parameters is given a description, so each keeps the text from
            // its own class.
            RegisterCSParameter(new CSParameter_h());
            RegisterCSParameter(new CSParameter_bt());
            RegisterCSParameter(new CSParameter_bb());
        }

        /// <summary>
        /// The new instance gets its own h, bt and bb parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Trapezoid();
        }

        /// <summary>
        /// Returns the base's list object itself, so changes made through it reach the base.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Values are read by key at call time and passed in the order h, bt, bb.
            int itemIndex = axCrossSections.AddTrapezoid(
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.bt),
                GetValue(CSParam.bb));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same h, bt, bb order as AddTrapezoid, after the index and name.
            int itemIndex = axCrossSections.ReplaceWithTrapezoid(
                index,
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.bt),
                GetValue(CSParam.bb));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the trapezoid.
            get { return Properties.Resource1.Trapezoid; }
        }
    }
}
