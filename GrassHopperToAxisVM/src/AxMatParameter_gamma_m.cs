/*
 * Exposes the timber partial factor as a unitless double parameter keyed MatParam.gamma_M. It
 * reads GammaM only from timber materials and prints the stored value without a unit.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_gamma_m : AxMatParameter
    {

        public AxMatParameter_gamma_m() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.gamma_M;
            Name = "Gamma_M";
            Nickname = "Gamma_M";
            Description = "Partial factor of the timber material [-].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_gamma_m();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Non-timber types give 0, so a steel material prints Gamma_M: 0.
            DoubleValue = axMat.MaterialType == AxisVM.EMaterialType.mtTimber ? axMat.GammaM : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} \n", Name, DoubleValue);
            return parVal;
        }
    }

}
