/*
 * Defines the manufacturing process parameter of a cross-section, typed as ECrossSectionProcess.
 * GetValueFromDatabase reads the process from a shape-specific record for five listed shapes, or
 * from the section itself for unlisted shapes. It stores the result in CSProcessValue and returns
 * it converted to a number.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class CSParameter_process : CSParameter
    {
        // Constructors
        public CSParameter_process()
        {
            // The declared type is the enum rather than double, although GetValueFromDatabase
            // still returns a double.
            _type = typeof(ECrossSectionProcess);
            _defaultName = CSParam.process;

            Name = "Process";
            Nickname = "Proc";
            Description = "Cross-section manufacturing process";
        }

        protected override CSParameter CreateNewInstance()
        {
            // Returns a new CSParameter_process, so the base type can produce a fresh instance of
            // this kind.
            return new CSParameter_process();
        }

        // --- Member functions
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    CSProcessValue = axCS.DoubleWedgedI.Process;
                    break;
                case ECrossSectionShapeEx.ICST_RSH:
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    break;
                case ECrossSectionShapeEx.ICST_2I:
                    CSProcessValue = axCS.CrossSection2IX.Process;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    CSProcessValue = axCS.CrossSectionIFB.Process;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    CSProcessValue = axCS.CrossSectionSFB.Process;
                    break;
                case ECrossSectionShapeEx.ICST_DLC:
                    CSProcessValue = axCS.DoubleLClosed.Process;
                    break;
                default:
                    CSProcessValue = axCS.Process;
                    break;
            }

            // The enum is cast to its integer value and widened to double, e.g. a member whose
            // underlying value is 2 returns 2.0; callers that need the enum itself read
            // CSProcessValue.
            return (int)CSProcessValue;
        }
    }
}
