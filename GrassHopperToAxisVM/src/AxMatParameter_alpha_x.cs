/*
 * Exposes the thermal expansion coefficient as a double material parameter keyed MatParam.alpha_Tx
 * and labelled Alpha_T. Reading a material copies its Alfax into DoubleValue, which ToString
 * prints in 1/°C.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_alpha_x : AxMatParameter
    {

        public AxMatParameter_alpha_x() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.alpha_Tx;
            Name = "Alpha_T";
            Nickname = "Alpha_T";
            Description = "Thermal expansion coefficient [1/°C].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_alpha_x();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // There is no material type check here, so every type reports Alfax.
            DoubleValue = axMat.Alfax;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} 1/°C \n", Name, DoubleValue);
            return parVal;
        }
    }
}
