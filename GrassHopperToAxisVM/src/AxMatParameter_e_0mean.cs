/*
 * Exposes the mean timber modulus along local x as a double parameter keyed MatParam.e_0mean. It
 * prints in kN/m^2 and shows large values in exponent form.
 */
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_e_0mean : AxMatParameter
    {
        public AxMatParameter_e_0mean() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.e_0mean;
            Name = "E_0,mean";
            Nickname = "E_0,mean";
            Description = "Young's modulus of elasticity in local x direction for timber materials [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_e_0mean();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Reads ex, the same field E_x uses, but gives 0 for non-timber types.
            DoubleValue = axMat.MaterialType == AxisVM.EMaterialType.mtTimber ? axMat.ex : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 370000 prints as 3.700E+005, while exactly 100000 stays in the current
            // culture's plain form.
            string doubleStr = DoubleValue > 100000.0 ? DoubleValue.ToString("E3", CultureInfo.InvariantCulture) : DoubleValue.ToString();
            string parVal = Name + ": " + doubleStr + " kN/m^2 \n";
            return parVal;
        }
    }
}
