/*
 * Defines the boolean cross-section parameter that picks a closed or opened double U-shape. Its
 * numeric value comes from the flag it already holds, not from the AxisVM cross-section.
 */
using Grasshopper.Kernel;
using AxisVM;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_IsClosed'
    /// </summary>
    public class CSParameter_IsClosed : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // True becomes 1 and false becomes 0. axCS is not read at all.
            return BoolValue ? 1 : 0;
        }
        public CSParameter_IsClosed()
        {
            _type = typeof(bool);
            _defaultName = CSParam.IsClosed;
            Name = "IsClosed";
            Nickname = "IsClosed";
            Description = "If True: closed double U-shape is defined; if False: opened double U-shape is defined";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_IsClosed();
    }
}
