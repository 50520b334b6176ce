/*
 * Defines the web thickness parameter tw of a cross-section as a double, named and described in
 * the constructor. GetValueFromDatabase chooses the record by shape. Six shapes read the tw of
 * their shape-specific record, and unlisted shapes read the section's own tw. The value is stored
 * in DoubleValue and then returned.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_tw : CSParameter
    {
        // Constructors
        public CSParameter_tw()
        {
            _type = typeof(double);
            _defaultName = CSParam.tw;

            Name = "tw";
            Nickname = "tw";
            Description = "Web thickness [m]";
        }


        protected override CSParameter CreateNewInstance()
        {
            // Creates a fresh CSParameter_tw, so code working with the base type gets the same
            // concrete kind.
            return new CSParameter_tw();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // E.g. an ICST_DLC section yields DoubleLClosed.tw and an unlisted shape yields
            // axCS.tw; every branch ends at the single return of DoubleValue.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    break;
                case ECrossSectionShapeEx.ICST_RSH:
                    DoubleValue = axCS.CrossSectionHSQ.tw;
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    DoubleValue = axCS.CrossSectionHSQA.tw;
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    DoubleValue = axCS.CrossSection2IX.tw;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.tw;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.tw;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.tw;
                    break;
                default:
                    DoubleValue = axCS.tw;
                    break;
            }
            return DoubleValue;
        }
    }
}
