/*
 * Exposes the mean timber shear modulus as a double parameter keyed MatParam.g_mean. It prints in
 * kN/m^2 and shows large values in invariant exponent form.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_g_mean : AxMatParameter
    {
        public AxMatParameter_g_mean() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.g_mean;
            Name = "G_mean";
            Nickname = "G_mean";
            Description = "Mean shear modulus for timber materials [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_g_mean();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Gmean is used only for timber; other types give 0.
            DoubleValue = axMat.MaterialType == AxisVM.EMaterialType.mtTimber ? axMat.Gmean : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 690000 prints as 6.900E+005, while 100000 or less uses the current
            // culture.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
