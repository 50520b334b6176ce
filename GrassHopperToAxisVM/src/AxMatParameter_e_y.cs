/*
 * Exposes the local y modulus of elasticity as a double parameter keyed MatParam.e_y. It copies ey
 * from any material type and prints it in kN/m^2.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_e_y : AxMatParameter
    {

        public AxMatParameter_e_y() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.e_y;
            Name = "E_y";
            Nickname = "E_y";
            Description = "Young's modulus of elasticity in local y direction [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_e_y();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // There is no type check here, unlike E_90,mean, which reads the same ey.
            DoubleValue = axMat.ey;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 30000000 prints as 3.000E+007, while 100000 and below keep the plain
            // current-culture form.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
