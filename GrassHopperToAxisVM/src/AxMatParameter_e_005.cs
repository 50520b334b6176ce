/*
 * Exposes the 5% modulus parallel to grain as a double material parameter keyed MatParam.e_005. It
 * reads E005 only from timber materials and prints the stored value in kN/m^2.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_e_005 : AxMatParameter
    {
        public AxMatParameter_e_005() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.e_005;
            Name = "E_0.05";
            Nickname = "E_0.05";
            Description = "5% modulus of elasticity parallel to grain [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_e_005();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Other material types give 0.
            DoubleValue = axMat.MaterialType == AxisVM.EMaterialType.mtTimber ? axMat.E005 : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            // Above 100000 the invariant E3 format applies, so 11000000 prints as 1.100E+007;
            // smaller values print in the current culture.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
