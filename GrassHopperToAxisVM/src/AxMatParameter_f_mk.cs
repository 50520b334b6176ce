/*
 * Exposes the characteristic bending strength as a double parameter keyed MatParam.f_mk. It reads
 * fmk only from timber, giving 0 otherwise, and prints the value in kN/m^2.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_f_mk : AxMatParameter
    {

        public AxMatParameter_f_mk() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_mk;
            Name = "f_mk";
            Nickname = "f_mk";
            Description = "Characteristic bending strength [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_f_mk();

        }

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            DoubleValue = axMat.MaterialType == EMaterialType.mtTimber ? axMat.fmk : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            // The value is printed with string.Format in the current culture, without the switch
            // to exponent form above 100000 that the moduli use.
            string parVal = string.Format("{0}: {1} kN/m^2 \n", Name, DoubleValue);
            return parVal;
        }
    }
}
