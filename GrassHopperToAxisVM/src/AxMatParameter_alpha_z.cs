/*
 * Exposes the local z thermal expansion coefficient as a double material parameter keyed
 * MatParam.alpha_Tz. Reading a material copies Alfaz into DoubleValue, and ToString prints that
 * stored value in 1/°C.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_alpha_z : AxMatParameter
    {

        public AxMatParameter_alpha_z() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.alpha_Tz;
            Name = "Alpha_z";
            Nickname = "Alpha_z";
            Description = "Thermal expansion coefficient in local z direction [1/°C].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_alpha_z();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Every material type reports Alfaz, since no timber check applies here.
            DoubleValue = axMat.Alfaz;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} 1/°C \n", Name, DoubleValue);
            return parVal;
        }
    }
}
