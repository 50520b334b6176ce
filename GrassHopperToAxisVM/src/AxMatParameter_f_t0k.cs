/*
 * Exposes the characteristic tensile strength parallel to grain as a double parameter keyed
 * MatParam.f_t0k, read from ft0k and printed in kN/m^2.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_f_t0k : AxMatParameter
    {

        public AxMatParameter_f_t0k() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_t0k;
            Name = "f_t0k";
            Nickname = "f_t0k";
            Description = "Characteristic tensile strength parallel to grain [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_f_t0k();

        }


        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Non-timber materials give 0, so the printed line then reads f_t0k: 0 kN/m^2.
            DoubleValue = axMat.MaterialType == EMaterialType.mtTimber ? axMat.ft0k : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} kN/m^2 \n", Name, DoubleValue);
            return parVal;
        }
    }
}
