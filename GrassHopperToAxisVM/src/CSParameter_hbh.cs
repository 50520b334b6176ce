/*
 * Defines the bottom haunch height parameter, named hbh. Its value is read from the
 * cross-section's tf2 property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_hbh'
    /// </summary>
    public class CSParameter_hbh : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // The value is written to DoubleValue first, so the parameter keeps the most recent
            // value read.
            DoubleValue = axCS.tf2;
            return DoubleValue;
        }
        public CSParameter_hbh()
        {
            _type = typeof(double);
            _defaultName = CSParam.hbh;
            Name = "hbh";
            Nickname = "hbh";
            Description = "Height of the bottom haunch [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_hbh();
    }
}
