/*
 * Exposes the local z modulus of elasticity as a double parameter keyed MatParam.e_z. It copies ez
 * from any material type and prints it in kN/m^2.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_e_z : AxMatParameter
    {

        public AxMatParameter_e_z() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.e_z;
            Name = "E_z";
            Nickname = "E_z";
            Description = "Young's modulus of elasticity in local z direction [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_e_z();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Copies ez for every material type, with no timber check.
            DoubleValue = axMat.ez;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 1000000 prints as 1.000E+006, while values up to 100000 print in the
            // current culture.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
