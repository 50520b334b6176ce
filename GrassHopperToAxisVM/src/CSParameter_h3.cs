/*
 * Defines the upper I-shape height parameter. It is always read from the DoubleWedgedI sub-object,
 * whatever the shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_h3'
    /// </summary>
    public class CSParameter_h3 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The value is stored in DoubleValue as well as returned, so later reads see the last
            // height fetched.
            DoubleValue = axCS.DoubleWedgedI.h3;
            return DoubleValue;
        }
        public CSParameter_h3()
        {
            _type = typeof(double);
            _defaultName = CSParam.h3;
            Name = "h3";
            Nickname = "h3";
            Description = "Upper I-shape height [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_h3();
    }
}
