/*
 * Defines the flange thickness parameter tf of a cross-section as a double, named and described in
 * the constructor. GetValueFromDatabase chooses the source record by shape. Six shapes read the tf
 * of their shape-specific record, and unlisted shapes read the section's own tf. The result is
 * stored in DoubleValue and then returned.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_tf : CSParameter
    {
        // Constructors
        public CSParameter_tf()
        {
            _type = typeof(double);
            _defaultName = CSParam.tf;

            Name = "tf";
            Nickname = "tf";
            Description = "Flange thickness [m]";
        }


        protected override CSParameter CreateNewInstance()
        {
            // Creates a fresh CSParameter_tf, so code working with the base type gets the same
            // concrete kind.
            return new CSParameter_tf();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // E.g. an ECSS_SFB section yields CrossSectionSFB.tf and an unlisted shape yields
            // axCS.tf; every branch leads to the one return of DoubleValue.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    break;
                case ECrossSectionShapeEx.ICST_RSH:
                    DoubleValue = axCS.CrossSectionHSQ.tf;
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    DoubleValue = axCS.CrossSectionHSQA.tf;
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    DoubleValue = axCS.CrossSection2IX.tf;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.tf;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.tf;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.tf;
                    break;
                default:
                    DoubleValue = axCS.tf;
                    break;
            }
            return DoubleValue;
        }
    }
}
