/*
 * Defines the diameter parameter d of a cross-section as a double, named and described in the
 * constructor, and reads it from the section's b field for every shape, storing the result in
 * DoubleValue.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_d : CSParameter
    {
        // Constructors
        public CSParameter_d()
        {
            _type = typeof(double);
            _defaultName = CSParam.d;

            Name = "d";
            Nickname = "d";
            Description = "Diameter [m]";
        }


        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_d();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            DoubleValue = axCS.b;
            return DoubleValue;
        }
    }
}
