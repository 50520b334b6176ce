/*
 * Defines the parameter named v2, described as bottom flange thickness. It is read only for the
 * two shapes whose sub-objects carry a v2 value.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_v2'
    /// </summary>
    public class CSParameter_v2 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // ECSS_IFB_Asym reads CrossSectionIFB and ECSS_SFB reads CrossSectionSFB. There is no
            // default branch.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    {
                        DoubleValue = axCS.CrossSectionIFB.v2;
                        break;
                    }
                case ECrossSectionShapeEx.ECSS_SFB:
                    {
                        DoubleValue = axCS.CrossSectionSFB.v2;
                        break;
                    }
            }
            // For any shape other than the two handled, DoubleValue is not touched, so the value
            // returned is whatever it held before the call.
            return DoubleValue;
        }
        public CSParameter_v2()
        {
            _type = typeof(double);
            _defaultName = CSParam.v2;
            Name = "v2";
            Nickname = "v2";
            Description = "Bottom flange thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_v2();
    }
}
