/*
 * Exposes the local y thermal expansion coefficient as a double material parameter keyed
 * MatParam.alpha_Ty. Reading a material copies Alfay into DoubleValue, and ToString prints that
 * stored value in 1/°C.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_alpha_y : AxMatParameter
    {

        public AxMatParameter_alpha_y() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.alpha_Ty;
            Name = "Alpha_y";
            Nickname = "Alpha_y";
            Description = "Thermal expansion coefficient in local y direction [1/°C].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_alpha_y();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // The value is stored before it is returned, so ToString shows the last value read.
            DoubleValue = axMat.Alfay;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} 1/°C \n", Name, DoubleValue);
            return parVal;
        }
    }
}
