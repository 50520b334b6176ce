/*
 * Defines the upper I-shape flange thickness parameter. It is always read from the DoubleWedgedI
 * sub-object, with no check of the shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tf3'
    /// </summary>
    public class CSParameter_tf3 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The value is kept in DoubleValue as well as returned, so the parameter keeps the
            // last thickness read.
            DoubleValue = axCS.DoubleWedgedI.tf3;
            return DoubleValue;
        }
        public CSParameter_tf3()
        {
            _type = typeof(double);
            _defaultName = CSParam.tf3;
            Name = "tf3";
            Nickname = "tf3";
            Description = "Upper I-shape flange thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tf3();
    }
}
