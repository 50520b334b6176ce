/*
 * Defines the boolean parameter that picks a reversed or normal T cross-section. The number it
 * reports is derived from its own flag rather than read from the cross-section passed in.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System.Runtime.CompilerServices;
using AxisVM;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_IsReversed'
    /// </summary>
    public class CSParameter_IsReversed : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // Encodes the flag as a double, so true reports 1 and false reports 0 whatever axCS
            // contains.
            return BoolValue ? 1 : 0;
        }
        public CSParameter_IsReversed()
        {
            _type = typeof(bool);
            _defaultName = CSParam.IsReversed;
            Name = "IsReversed";
            Nickname = "IsReversed";
            Description = "If True: reverse T cross-section is defined; if False: normal T cross-section is defined";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_IsReversed();
    }
}
