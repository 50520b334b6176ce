/*
 * Defines the r1 fillet radius parameter. Its value is read straight from the cross-section's r1
 * property, whatever the shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_r1'
    /// </summary>
    public class CSParameter_r1 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // Writing to DoubleValue before returning keeps the parameter's stored value matched
            // to the last database read.
            DoubleValue = axCS.r1;
            return DoubleValue;
        }
        public CSParameter_r1()
        {
            _type = typeof(double);
            _defaultName = CSParam.r1;
            Name = "r1";
            Nickname = "r1";
            Description = "Fillet radius [m] - location depends on CS shape.";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_r1();
    }
}
