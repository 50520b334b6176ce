/*
 * Defines the r2 fillet radius parameter. Its value is read directly from the cross-section's r2
 * property, with no shape-specific handling.
 */
using Grasshopper.Kernel;
using AxisVM;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_r2'
    /// </summary>
    public class CSParameter_r2 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The value is stored in DoubleValue before it is returned, so the parameter remembers
            // the last radius read.
            DoubleValue = axCS.r2;
            return DoubleValue;
        }
        public CSParameter_r2()
        {
            _type = typeof(double);
            _defaultName = CSParam.r2;
            Name = "r2";
            Nickname = "r2";
            Description = "Fillet radius [m] - location depends on CS shape.";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_r2();
    }
}
