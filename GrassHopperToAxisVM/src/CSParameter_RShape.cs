/*
 * Defines the circumcircle diameter parameter, shown to users as d. It reads the cross-section's b
 * property and keeps it in DoubleValue.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System.Runtime.CompilerServices;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_RShape'
    /// </summary>
    public class CSParameter_RShape : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            DoubleValue = axCS.b;
            return DoubleValue;
        }
        public CSParameter_RShape()
        {
            _type = typeof(double);
            _defaultName = CSParam.RShape;
            // The display name d differs from the CSParam.RShape identifier used as the default
            // name.
            Name = "d";
            Nickname = "d";
            Description = "Diameter of the circumcircle [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_RShape();
    }
}
