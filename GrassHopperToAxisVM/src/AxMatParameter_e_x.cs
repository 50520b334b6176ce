/*
 * Exposes the local x modulus of elasticity as a double parameter keyed MatParam.e_x. It copies ex
 * from any material type and prints it in kN/m^2.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_e_x : AxMatParameter
    {

        public AxMatParameter_e_x() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.e_x;
            Name = "E_x";
            Nickname = "E_x";
            Description = "Young's modulus of elasticity in local x direction [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_e_x();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            DoubleValue = axMat.ex;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 210000000 prints in invariant culture as 2.100E+008, while 50000 prints
            // through the current culture as 50000.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
