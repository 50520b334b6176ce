/*
 * Exposes Poisson's ratio as a unitless double parameter keyed MatParam.nu_x, labelled Poisson's
 * ratio with the nickname Nu. Reading a material copies Nux for any type into DoubleValue for
 * ToString.
 */
namespace GrassHopperToAxisVM
{
    public class AxMatParameter_nu_x : AxMatParameter
    {

        public AxMatParameter_nu_x() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.nu_x;
            Name = "Poisson's ratio";
            Nickname = "Nu";
            Description = "Poisson's ratio [-], the value must be in the interval [0; 0.5].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_nu_x();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            DoubleValue = axMat.Nux;
            return DoubleValue;
        }

        public override string ToString()
        {
            // The line starts with Name, so it reads Poisson's ratio: followed by the value.
            string parVal = string.Format("{0}: {1} \n", Name, DoubleValue);
            return parVal;
        }
    }
}
