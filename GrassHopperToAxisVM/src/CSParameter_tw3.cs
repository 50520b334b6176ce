/*
 * Defines the upper I-shape web thickness parameter. It is always read from the DoubleWedgedI
 * sub-object of the cross-section, regardless of its shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tw3'
    /// </summary>
    public class CSParameter_tw3 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The thickness is stored in DoubleValue and returned, so the parameter holds the last
            // value fetched.
            DoubleValue = axCS.DoubleWedgedI.tw3;
            return DoubleValue;
        }
        public CSParameter_tw3()
        {
            _type = typeof(double);
            _defaultName = CSParam.tw3;
            Name = "tw3";
            Nickname = "tw3";
            Description = "Upper I-shape web thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tw3();
    }
}
