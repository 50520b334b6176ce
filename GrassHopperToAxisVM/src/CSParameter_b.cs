/*
 * Defines the width parameter b of a cross-section, stored as a double, with its names and
 * description set in the constructor. GetValueFromDatabase reads the width from an AxisVM
 * cross-section. The six listed shapes each read their own shape-specific record, and any other
 * shape reads the section's own b. The value is stored in DoubleValue before being returned.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_b : CSParameter
    {
        // Constructors
        public CSParameter_b()
        {
            // Marks the value as a double; _defaultName ties this parameter to CSParam.b.
            _type = typeof(double);
            _defaultName = CSParam.b;

            Name = "b";
            Nickname = "b";
            Description = "Width [m]";
        }


        /// <summary>
        /// Returns a new CSParameter_b, so code holding only the base type can get a fresh instance
        /// of the same kind.
        /// </summary>
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_b();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // The shape decides which record carries the width: e.g. an ICST_RSH section yields
            // CrossSectionHSQ.b, while an unlisted shape falls to axCS.b.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_RSH:
                    DoubleValue = axCS.CrossSectionHSQ.b;
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    DoubleValue = axCS.CrossSectionHSQA.b;
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    DoubleValue = axCS.CrossSection2IX.b;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.b;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.b;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.b;
                    break;
                default:
                    DoubleValue = axCS.b;
                    break;
            }
            return DoubleValue;
        }
    }
}
