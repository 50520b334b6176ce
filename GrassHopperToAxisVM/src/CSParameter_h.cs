/*
 * Defines the height parameter h of a cross-section as a double, with display names set in the
 * constructor. GetValueFromDatabase picks the height by shape. Six shapes read their
 * shape-specific records, and the remaining unlisted shapes fall to the section's own h. The value
 * is kept in DoubleValue and returned.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_h : CSParameter
    {
        // Constructors
        public CSParameter_h()
        {
            _type = typeof(double);
            _defaultName = CSParam.h;

            Name = "h";
            Nickname = "h";
            Description = "Height [m]";
        }


        /// <summary>
        /// Gives a fresh CSParameter_h, so callers holding the base type get the same concrete kind
        /// back.
        /// </summary>
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_h();
        }



        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // E.g. an ICST_2I section gives CrossSection2IX.h and an unlisted shape gives axCS.h;
            // all branches meet at the single return of DoubleValue.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    break;
                case ECrossSectionShapeEx.ICST_RSH:
                    DoubleValue = axCS.CrossSectionHSQ.h;
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    DoubleValue = axCS.CrossSectionHSQA.h;
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    DoubleValue = axCS.CrossSection2IX.h;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.h;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.h;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.h;
                    break;
                default:
                    DoubleValue = axCS.h;
                    break;
            }
            return DoubleValue;
        }
    }
}
