/*
 * Defines the fillet radius parameter. Where its value is read from depends on the cross-section's
 * extended shape: several shapes keep R in a shape-specific sub-object, and the rest fall back to
 * the generic r1 property.
 */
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
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // ICST_WD reads DoubleWedgedI, ICST_2I reads CrossSection2IX, ECSS_IFB_Asym reads
            // CrossSectionIFB, ECSS_SFB reads CrossSectionSFB and ICST_DLC reads DoubleLClosed.
            // Any shape not listed reads r1.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    DoubleValue = axCS.DoubleWedgedI.R;
                    break;
                // For ICST_RSH and ICST_CHSH nothing is assigned, so the call returns whatever
                // DoubleValue held before it.
                case ECrossSectionShapeEx.ICST_RSH:
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    DoubleValue = axCS.CrossSection2IX.R;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.R;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.R;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.R;
                    break;
                default:
                    DoubleValue = axCS.r1;
                    break;
            }
            return DoubleValue;
        }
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
