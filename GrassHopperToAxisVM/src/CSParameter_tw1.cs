/*
 * Defines a web thickness parameter. Its source is the DoubleWedgedI sub-object for ICST_WD shapes
 * and the generic tw property for all others.
 */
using AxisVM;
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tw1'
    /// </summary>
    public class CSParameter_tw1 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // For example, an ICST_WD cross-section returns DoubleWedgedI.tw1, while any other
            // shape returns axCS.tw. That tw property is also what the ht parameter reads for
            // ICST_2I.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    {
                        DoubleValue = axCS.DoubleWedgedI.tw1;
                        break;
                    }
                default:
                    {
                        DoubleValue = axCS.tw;
                        break;
                    }
            }
            // Both branches set DoubleValue, so the value returned matches the one stored on the
            // parameter.
            return DoubleValue;
        }
        public CSParameter_tw1()
        {
            _type = typeof(double);
            _defaultName = CSParam.tw1;
            Name = "tw1";
            Nickname = "tw1";
            Description = "Wedged I: upper I-shape web thickness [m]; Double wedged I: middle I-shape web thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tw1();
    }
}
