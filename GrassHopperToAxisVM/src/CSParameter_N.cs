/*
 * Defines the numeric parameter for the number of sides of a regular polygon shape, read from the
 * cross-section's N property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_N'
    /// </summary>
    public class CSParameter_N : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The value fetched is also stored in DoubleValue, so the parameter keeps the last
            // number read.
            DoubleValue = axCS.N;
            return DoubleValue;
        }
        public CSParameter_N()
        {
            _type = typeof(double);
            _defaultName = CSParam.N;
            Name = "N";
            Nickname = "N";
            Description = "Number of polygon sides (for regular polygon shapes).";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_N();
    }
}
