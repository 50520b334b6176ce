/*
 * Defines the parameter named hb, described as bottom flange thickness. Its value is read from the
 * cross-section's tw2 property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_hb'
    /// </summary>
    public class CSParameter_hb : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // Storing into DoubleValue before returning keeps the parameter's stored value in step
            // with the last database read.
            DoubleValue = axCS.tw2;
            return DoubleValue;
        }
        public CSParameter_hb()
        {
            _type = typeof(double);
            _defaultName = CSParam.hb;
            Name = "hb";
            Nickname = "hb";
            Description = "Bottom flange thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_hb();
    }
}
