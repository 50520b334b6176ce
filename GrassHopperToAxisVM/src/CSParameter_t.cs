/*
 * Defines the thickness parameter t of a cross-section as a double, named in the constructor, and
 * reads it from the section's tw field for every shape, keeping it in DoubleValue.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_t : CSParameter
    {
        // Constructors
        public CSParameter_t()
        {
            _type = typeof(double);
            _defaultName = CSParam.t;

            Name = "t";
            Nickname = "t";
            Description = "Thickness [m]";
        }


        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_t();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            DoubleValue = axCS.tw;
            return DoubleValue;
        }
    }
}
