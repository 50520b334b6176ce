/*
 * Exposes density as a double parameter keyed MatParam.rho, labelled Density with the nickname
 * Rho. It copies Rho from any material and prints it in kg/m^3.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_rho : AxMatParameter
    {

        public AxMatParameter_rho() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.rho;
            Name = "Density";
            Nickname = "Rho";
            Description = "Density [kg/m^3].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_rho();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            DoubleValue = axMat.Rho;
            return DoubleValue;
        }

        public override string ToString()
        {
            // For example, 7850 prints as Density: 7850 kg/m^3, followed by a newline.
            string parVal = string.Format("{0}: {1} kg/m^3 \n", Name, DoubleValue);
            return parVal;
        }
    }
}
