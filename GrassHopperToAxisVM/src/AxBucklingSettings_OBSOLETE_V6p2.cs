/*
 * Runs an AXISVM buckling analysis for a chosen set of load cases and then load combinations, with
 * one solver call per entry. The object holds the number of mode shapes, a positive-eigenvalue
 * flag, the convergence criteria and the two lists, and Clone copies them with each list entry
 * cloned. RunAnalysis clears the error list and builds one RBuckling_V162 parameter record. For
 * each load case, then each combination, it saves the model, sets the record's LoadCase index and
 * calls Buckling2_V162, and it saves once more at the end. Each failed save, invalid index or
 * unsuccessful solver result is reported through AddError.
 */
using System.Collections.Generic;
using System.Linq;

using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxBucklingSettings_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {
        /// <summary>
        /// Number of buckling mode shapes to compute, passed unchanged as ModeShapes.
        /// </summary>
        public int modeShapes;
        /// <summary>
        /// Converted to ELongBoolean for OnlyPositiveEigenvalues when the parameter record is
        /// built.
        /// </summary>
        public bool onlyPositive;
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();
        /// <summary>
        /// RunAnalysis reads iterations and both convergence values straight from this object, so
        /// it must be non-null by then; Clone copies a null as null.
        /// </summary>
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default;

        public AxBucklingSettings_OBSOLETE_V6p2()
        {
            // Marks this settings object as a buckling analysis and stores the AXISVM main-form
            // tab for it.
            _type = GHAxAnalysisType.buckling;
            _mainFormTab = EMainFormTab.EMFTBUKLING;
        }

        /// <summary>
        /// Returns a default instance with empty lists, unlike Clone, which carries the current
        /// values over.
        /// </summary>
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New()
        {
            return new AxBucklingSettings_OBSOLETE_V6p2();
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            // Both lists are rebuilt from each entry's Clone(), so the copy gets new List objects
            // rather than sharing this instance's lists.
            List<Structs.AxLoadCase> clonedLoadCases = loadCaseList.Select(t => t.Clone()).ToList();
            List<Structs.AxLoadCombination> clonedLoadCombs = loadCombList.Select(t => t.Clone()).ToList();
            return new AxBucklingSettings_OBSOLETE_V6p2()
            {
                loadCaseList = clonedLoadCases,
                loadCombList = clonedLoadCombs,
                modeShapes = modeShapes,
                convCriteria = convCriteria == null ? null : convCriteria.Clone(),
                onlyPositive = onlyPositive
            };
        }

        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            return GetResultCaseCount(axModel, EAnalysisType.EAT_BUCKLING_ANALYSIS);
        }

        /// <summary>
        /// Left empty: buckling uses load cases and combinations that already exist in the model,
        /// found by UID in RunAnalysis.
        /// </summary>
        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            _errorList.Clear();
            // Works on the model at index 1 of the application's Models collection.
            AxisVMModel axModel = axApp.Models[1];
            AxisVMCalculation axCalculation = axModel.Calculation;
            ELongBoolean calcResult;
            // One record is reused for every call; only LoadCase is changed inside the loops, so
            // mode count and convergence settings are the same for every entry.
            RBuckling_V162 bucklingParams = new RBuckling_V162()
            {
                ModeShapes = modeShapes,
                Iterations = convCriteria.iterations,
                EigenValueConvergence = convCriteria.eigenvalueConvergenceValue,
                EigenVectorConvergence = convCriteria.eigenvectorConvergenceValue,
                OnlyPositiveEigenvalues = onlyPositive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
            };
            AxisVMLoadCases axLoadCases = axModel.LoadCases;

            if (string.IsNullOrEmpty(filePath))
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.", "");
            }

            string loadCaseErrors = null;
            foreach (Structs.AxLoadCase loadCase in loadCaseList)
            {
                // The model is saved before each solver call, not once before the loop.
                ELongBoolean saved = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (saved != ELongBoolean.lbTrue)
                    AddError(null, "Save model", string.Format("Saving model before buckling analysis of load case '{0}' has not been successful to the given path: {1}.", loadCase.lcName, filePath), "");

                // The stored AXISVM UID is mapped to the load case's current index; a value of 0
                // or less is an error code, which GetErrorEnumMember turns into an ELoadCasesError
                // for the report.
                bucklingParams.LoadCase = axLoadCases.get_IndexOfUID(loadCase.axisUID);
                if (!(bucklingParams.LoadCase > 0))
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(bucklingParams.LoadCase), "Buckling Analysis", string.Format("Invalid load case ID for buckling analysis. LC name: {0}\n", loadCase.lcName), "");

                // AXISVM writes its error text into loadCaseErrors through the ref argument, and
                // that text is passed on to AddError below.
                calcResult = axCalculation.Buckling2_V162(ref bucklingParams, UserInteraction, ShowErrors, ref loadCaseErrors);
                if (calcResult != ELongBoolean.lbTrue)
                    AddError(null, "", string.Format("Buckling analysis has not been completed for load case called '{0}'.\n", loadCase.lcName), "");
                if (!string.IsNullOrEmpty(loadCaseErrors))
                    AddError(null, "", string.Format("Buckling analysis: error(s) occurred regarding load case called '{0}'. \nError list from AXISVM: \n", loadCase.lcName), loadCaseErrors);
            }

            string loadCombErrors = null;
            foreach (Structs.AxLoadCombination loadComb in loadCombList)
            {
                ELongBoolean saved = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (saved != ELongBoolean.lbTrue)
                    AddError(null, "Save model", string.Format("Saving model before buckling analysis of load combination '{0}' has not been successful to the given path: {1}.", loadComb.nameID, filePath), "");

                // Combinations are numbered after all load cases: with 5 load cases, combination 2
                // is passed as 7. The combination's index is looked up by UID; a UID missing from
                // the model keeps its error code.
                int combIndex = axModel.LoadCombinations.get_IndexOfUID(loadComb.axisUID);
                bucklingParams.LoadCase = combIndex > 0 ? combIndex + axLoadCases.Count : combIndex;
                if (!(bucklingParams.LoadCase > 0))
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(bucklingParams.LoadCase), "Buckling Analysis", string.Format("Invalid load combination ID for buckling analysis. LC name: {0}\n", loadComb.nameID), "");

                // Same call as for load cases, but the AXISVM error text for combinations is
                // collected in loadCombErrors.
                calcResult = axCalculation.Buckling2_V162(ref bucklingParams, UserInteraction, ShowErrors, ref loadCombErrors);
                if (calcResult != ELongBoolean.lbTrue)
                    AddError(null, "", string.Format("Buckling analysis has not been completed for load combination called '{0}'.\n", loadComb.nameID), "");
                if (!string.IsNullOrEmpty(loadCombErrors))
                    AddError(null, "", string.Format("Buckling analysis: error(s) occurred regarding load combination called {0}. \nError list from AXISVM: \n", loadComb.nameID), loadCombErrors);
            }

            // Final save after every case and combination has been run.
            ELongBoolean savedAfter = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
            if (savedAfter != ELongBoolean.lbTrue)
                AddError(null, "Save model", string.Format("Saving model after the buckling analysis has not been successful to the given path: {0}.", filePath), "");
        }
    }
}
