/*
 * Exposes the LVL size effect exponent s as a double material parameter keyed MatParam.s. Reading
 * an AxisVM material takes S only for timber and keeps it in DoubleValue, and ToString prints that
 * value with no unit.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxMatParameter_s : AxMatParameter
    {

        public AxMatParameter_s() : base()
        {
            _type = typeof(double);
            _defaultName = MatParam.s;
            Name = "s";
            Nickname = "s";
            Description = "Size effect exponent for LVL materials [-].";
        }

        protected override AxMatParameter CreateNewInstance()
        {
            return new AxMatParameter_s();

        }

        public override double GetValueFromDatabase(AxisVM.AxisVMMaterial axMat)
        {
            // Any non-timber type yields 0.
            DoubleValue = axMat.MaterialType == EMaterialType.mtTimber ? axMat.S : 0;
            return DoubleValue;
        }

        public override string ToString()
        {
            string parVal = string.Format("{0}: {1} \n", Name, DoubleValue);
            return parVal;
        }
    }
}
