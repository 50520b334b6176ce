/*
 * Exposes Poisson's ratio in local z as a unitless double parameter keyed MatParam.nu_z. Reading a
 * material copies nuz into DoubleValue, which ToString prints.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_nu_z : AxMatParameter
    {

        public AxMatParameter_nu_z() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.nu_z;
            Name = "Nu_z";
            Nickname = "Nu_z";
            Description = "Poisson's ratio in the local z direction [-], the value must be in the interval [0; 0.5].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_nu_z();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Reads the lowercase nuz field for every material type.
            DoubleValue = axMat.nuz;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} \n", Name, DoubleValue);
            return parVal;
        }
    }
}
