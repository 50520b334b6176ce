/*
 * Defines the top haunch height parameter, named hth. Its value is read from the cross-section's
 * top-level h2 property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_hth'
    /// </summary>
    public class CSParameter_hth : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The same h2 property also serves as the fallback of the h2 parameter. Both
            // parameters report the same number for shapes that use this path.
            DoubleValue = axCS.h2;
            return DoubleValue;
        }
        public CSParameter_hth()
        {
            _type = typeof(double);
            _defaultName = CSParam.hth;
            Name = "hth";
            Nickname = "hth";
            Description = "Height of the top haunch [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_hth();
    }
}
