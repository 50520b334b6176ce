/*
 * Exposes Poisson's ratio in local y as a unitless double parameter keyed MatParam.nu_y. Reading a
 * material copies nuy into DoubleValue, which ToString prints.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_nu_y : AxMatParameter
    {

        public AxMatParameter_nu_y() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.nu_y;
            Name = "Nu_y";
            Nickname = "Nu_y";
            Description = "Poisson's ratio in the local y direction [-], the value must be in the interval [0; 0.5].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_nu_y();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Reads the lowercase nuy field for every material type.
            DoubleValue = axMat.nuy;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} \n", Name, DoubleValue );
            return parVal;
        }
    }
}
