using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_R'
    /// </summary>
    public class CSParameter_R : CSParameter
    {
        /// <summary>
        /// The fillet radius lives in a different sub-record for each shape. Any shape not listed
        /// falls back to the flat r1 property.
        /// </summary>
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.eCSExWedgedIBeam:
                    DoubleValue = axCS.DoubleWedgedI.R;
                    break;
                // For both hollow square shapes, HSq and HSqA, nothing is read and DoubleValue
                // keeps whatever value it held before.
                case ECrossSectionShapeEx.eCSExHSq:
                    break;
                case ECrossSectionShapeEx.eCSExHSqA:
                    break;
                case ECrossSectionShapeEx.eCSExCrossSection2XIBeam:
                    DoubleValue = axCS.CrossSection2IX.R;
                    break;
                case ECrossSectionShapeEx.eCSExIFB:
                    DoubleValue = axCS.CrossSectionIFB.R;
                    break;
                case ECrossSectionShapeEx.eCSExSFB:
                    DoubleValue = axCS.CrossSectionSFB.R;
                    break;
                case ECrossSectionShapeEx.eCSExDoubleLClosed:
                    DoubleValue = axCS.DoubleLClosed.R;
                    break;
                default:
                    DoubleValue = axCS.r1;
                    break;
            }
            return DoubleValue;
        }
        /// <summary>
        /// Declares a double input keyed by CSParam.R.
        /// </summary>
        public CSParameter_R()
        {
            _type = typeof(double);
            _defaultName = CSParam.R;
            Name = "R";
            Nickname = "R";
            Description = "Fillet radius [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_R();
    }
}
