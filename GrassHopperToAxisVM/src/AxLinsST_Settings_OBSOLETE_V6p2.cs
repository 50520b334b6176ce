/*
 * Runs an AXISVM linear static analysis, which needs no settings of its own. RunAnalysis clears
 * the error list, saves the model to filePath, calls LinearAnalysis on the model at index 1 and
 * saves again, reporting each failed step through AddError. The load setup hooks are empty, and
 * New and Clone both return a fresh default instance.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxLinsST_Settings_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {
        public AxLinsST_Settings_OBSOLETE_V6p2()
        {
            _type = GHAxAnalysisType.linearStatic;
            _mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New()
        {
            return new AxLinsST_Settings_OBSOLETE_V6p2();
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            // The class declares no fields, so Clone builds the same default instance as New.
            return new AxLinsST_Settings_OBSOLETE_V6p2();
        }

        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            // Counts result cases with the linear static analysis type.
            return GetResultCaseCount(axModel, EAnalysisType.EAT_LinearStatic);
        }

        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            _errorList.Clear();
            AxisVMModel axModel = axApp.Models[1];
            AxisVMCalculation axCalculation = axModel.Calculation;

            if (string.IsNullOrEmpty(filePath))
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.", "");
            }

            // Saved both before the calculation and again after it.
            ELongBoolean savedBefore = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
            if (savedBefore != ELongBoolean.lbTrue)
                AddError(null, "Save model", string.Format("Saving model before linear static analysis has not been successful to the given path: {0}.", filePath), "");

            // UserInteraction comes from the base settings and is passed straight to AXISVM.
            ELongBoolean calcResult = axCalculation.LinearAnalysis(UserInteraction);
            if (calcResult != ELongBoolean.lbTrue)
                AddError(null, "", "Linear static FEA has not been completed.\n", "");

            ELongBoolean savedAfter = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
            if (savedAfter != ELongBoolean.lbTrue)
                AddError(null, "Save model", string.Format("Saving model after the linear static analysis has not been successful to the given path: {0}.", filePath), "");
        }
    }
}
