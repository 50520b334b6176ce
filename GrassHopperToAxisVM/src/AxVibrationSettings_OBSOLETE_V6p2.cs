/*
 * Holds the inputs for a vibration analysis and runs it through the AxisVM model API. Clone
 * deep-copies the lists and the nested settings, and GetResultCaseCount picks first- or
 * second-order vibration results from secondOrder. RunAnalysis first checks the convergence
 * criteria and then builds one RVibration_V162 object from the fields. It then runs either a
 * single masses-only analysis, or one analysis per listed load case followed by one per load
 * combination, reusing that object and changing only its LoadCase. The model is saved to filePath
 * before every analysis and once at the end, and failures are collected with AddError instead of
 * thrown.
 */
using AxisVM;

using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Derives from the shared analysis-settings struct, so an instance can be held wherever that
    /// struct is expected and run through its overridden New, Clone and RunAnalysis.
    /// </summary>
    public class AxVibrationSettings_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {
        #region Constructor & Members
        /// <summary>
        /// Load cases are analysed one by one when loadsToMasses is true. Each is matched in the
        /// model by axisUID, so it must already exist there.
        /// </summary>
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();
        /// <summary>
        /// Combinations are analysed after all load cases and are also matched by axisUID.
        /// </summary>
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();

        public bool secondOrder = false; // has to be set for different methods
        /// <summary>
        /// Passed unchanged to the analysis as ModeShapes.
        /// </summary>
        public int modeShapes = 0;
        /// <summary>
        /// Chooses the mass source and the run pattern. True uses MC_FROM_LOADS and runs once per
        /// load case and combination; false uses model masses and runs once with no load case.
        /// </summary>
        public bool loadsToMasses = true;
        public bool concentratedMasses = false;
        /// <summary>
        /// Read only in second-order runs, and only while loadsToMasses is true; otherwise
        /// massesToLoads takes its place.
        /// </summary>
        public bool concMassesToLoads = false;
        public bool elementMasses = false;
        public bool massesToLoads = false;
        /// <summary>
        /// Must be non-null and of the buckling-or-vibration kind, or RunAnalysis returns before
        /// any save or analysis.
        /// </summary>
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default;
        public bool increaseSupportStiffness = false;
        public bool convertSlabsToDiaphragm = false;
        /// <summary>
        /// mX, mY and mZ each switch one mass component on or off in the analysis.
        /// </summary>
        public bool mX = true;
        public bool mY = true;
        public bool mZ = true;
        /// <summary>
        /// True requests CMT_CONSISTENT and false requests CMT_LUMPED.
        /// </summary>
        public bool consistentMassMatrix = false;
        /// <summary>
        /// The mode selected here decides which of heightZ and storey is read. With GMTIA_ZHeightAbove
        /// only heightZ is used, and with GMTIA_StoreyLevelsAbove only storey is used.
        /// </summary>
        public Structs.ENUM_MassesTakenIntoAccount massesTakenIntoAccount = new Structs.ENUM_MassesTakenIntoAccount(EMassesTakenIntoAccount.GMTIA_All); // has to be set for EMassesTakenIntoAccount.GMTIA_ZHeightAbove
        public double heightZ = 0;
        /// <summary>
        /// RunAnalysis reads only its z, name and axisid: z locates the storey in the model, and
        /// axisid must be positive for that lookup to happen.
        /// </summary>
        public Structs.AxStorey storey = null; // has to be set for EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove

        public AxVibrationSettings_OBSOLETE_V6p2()
        {
            // Sets the inherited analysis type and main-form tab to their vibration values.
            _type = GHAxAnalysisType.vibration;
            _mainFormTab = EMainFormTab.MFT_DETERMINATIONVIBRATION;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns a fresh instance with default fields, not a copy of this one.
        /// </summary>
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New() => new AxVibrationSettings_OBSOLETE_V6p2();
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            // Clones each load case and combination so the copy's lists and items can change
            // without touching this instance.
            List<Structs.AxLoadCase> lcCopy = loadCaseList.Select(t => t.Clone()).ToList();
            List<Structs.AxLoadCombination> lcombCopy = loadCombList.Select(t => t.Clone()).ToList();

            // Nested settings are cloned with ?., so a null convCriteria, massesTakenIntoAccount
            // or storey stays null in the copy. Plain fields are copied by value.
            return new AxVibrationSettings_OBSOLETE_V6p2()
            {
                loadCaseList = lcCopy,
                loadCombList = lcombCopy,
                secondOrder = secondOrder,
                modeShapes = modeShapes,
                loadsToMasses = loadsToMasses,
                concentratedMasses = concentratedMasses,
                concMassesToLoads = concMassesToLoads,
                elementMasses = elementMasses,
                massesToLoads = massesToLoads,
                convCriteria = convCriteria?.Clone(),
                increaseSupportStiffness = increaseSupportStiffness,
                convertSlabsToDiaphragm = convertSlabsToDiaphragm,
                mX = mX,
                mY = mY,
                mZ = mZ,
                consistentMassMatrix = consistentMassMatrix,
                massesTakenIntoAccount = massesTakenIntoAccount?.Clone(),
                heightZ = heightZ,
                storey = storey?.Clone()
            };
        }

        /// <summary>
        /// Counts result cases for EAT_Vibration, or for VIBRATION_2ND_ORDER when secondOrder is
        /// set, through the base-class overload.
        /// </summary>
        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            if (!secondOrder)
                return GetResultCaseCount(axModel, EAnalysisType.EAT_Vibration);
            return GetResultCaseCount(axModel, EAnalysisType.VIBRATION_2ND_ORDER);
        }

        /// <summary>
        /// Left empty: RunAnalysis uses load cases and combinations already in the model, found by
        /// UID.
        /// </summary>
        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // Clears errors from any earlier run so the list reflects only this call.
            _errorList.Clear();
            // Works on the model at index 1 of the application's model collection.
            AxisVMModel axModel = axApp.Models[1];
            AxisVMCalculation axCalculation = axModel.Calculation;

            // Returns without running any analysis or saving when the criteria are missing or are
            // not the buckling or vibration kind. An error is recorded in that case.
            if (convCriteria == null || !convCriteria.isBucklingOrVibration)
            {
                AddError(null, "Vibration Analysis", "Convergence criteria are missing or are not of the buckling or vibration kind, therefore the vibration analysis has not been run.");
                return;
            }

            // Each boolean field maps to lbTrue or lbFalse, and loadsToMasses picks MC_FROM_LOADS
            // over EMassControl_Masses. SeismReducedStiffness is fixed at lbFalse. This single
            // object is reused, and its LoadCase changed, by every analysis call below.
            var vibration = new RVibration_V162() {
                Iterations = convCriteria.iterations,
                ModeShapes = modeShapes,
                EigenValueConvergence = convCriteria.eigenvalueConvergenceValue,
                EigenVectorConvergence = convCriteria.eigenvectorConvergenceValue,
                MassControl = loadsToMasses ? EMassControl.MC_FROM_LOADS : EMassControl.EMassControl_Masses,
                ConcentratedMasses = concentratedMasses ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ElementMasses = elementMasses ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentX = mX ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentY = mY ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentZ = mZ ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ConvertSlabsToDiaphragms = convertSlabsToDiaphragm ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassMatrixType = consistentMassMatrix ? EMassMatrixType.CMT_CONSISTENT : EMassMatrixType.CMT_LUMPED,
                IncreasedSupportStiffness = increaseSupportStiffness ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassesTakenIntoAccount = massesTakenIntoAccount.t,
                SeismReducedStiffness = ELongBoolean.lbFalse
            };
            // HeightZ is assigned only in this mode; otherwise it keeps the value RVibration_V162
            // starts with.
            if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_ZHeightAbove)
                vibration.HeightZ = heightZ;

            // A storey is resolved only when the mode asks for one, a storey is given and its
            // axisid is positive. Every other case sends StoryID 0.
            if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove && storey != null && storey.axisid > 0)
            {
                IAxisVMStoreys axStoreys = axModel.Storeys;
                // Looks the storey up by its z level, not by axisid. A result of 0 or less is
                // recorded as an error naming the storey, and StoryID 0 is sent instead.
                int storeyAxId = axStoreys.IndexOfZ(storey.z);
                if (storeyAxId > 0)
                    vibration.StoryID = storeyAxId;
                else
                {
                    AddError(null, "Storey", $"Storey ID has not been found for storey name: {storey.name}. Please, review the model.");
                    vibration.StoryID = 0;
                }
            }
            else
                vibration.StoryID = 0;

            // Concentrated-mass conversion is set only for second-order runs. For example,
            // loadsToMasses true with concMassesToLoads true gives lbTrue, while loadsToMasses
            // false reads massesToLoads instead.
            if (secondOrder)
            {
                bool conMassesToLoads = loadsToMasses ? concMassesToLoads : massesToLoads;
                vibration.ConvertConcentratedMassesToLoads = conMassesToLoads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }

            IAxisVMLoadCases axLoadCases = axModel.LoadCases;

            // This only records an error; the saves below are still attempted with the same path.
            if (filePath == null || filePath == "")
            {
                AddError(null, $"Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.");
            }

            // Masses-only branch: one save, then a single analysis with no load case assigned.
            if (!loadsToMasses)
            {
                ELongBoolean save = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (save != ELongBoolean.lbTrue)
                    AddError(null, $"Save model", $"Saving model before vibration analysis (considering only masses) has not been successful to the given path: {filePath}.");

                if (secondOrder)
                {
                    string calcError = null;
                    // calcError comes back by ref. A non-empty string is added as AxisVM's error
                    // list, separately from the lbTrue check on the return value.
                    ELongBoolean ok = axCalculation.NonLinearVibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                    if (ok != ELongBoolean.lbTrue)
                        AddError(null, "", $"Nonlinear vibration analysis has not been completed (considering only masses).\n");

                    if (calcError != null && calcError != "")
                        AddError(null, "", $"Nonlinear vibration analysis: error(s) occurred. \nError list from AXISVM: \n", calcError);
                }
                else
                {
                    string calcError = null;
                    ELongBoolean ok = axCalculation.Vibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                    if (ok != ELongBoolean.lbTrue)
                        AddError(null, "", $"Vibration analysis has not been completed (considering only masses). \n");

                    if (calcError != null && calcError != "")
                        AddError(null, "", $"Vibration analysis: error(s) occurred. \nError list from AXISVM: \n", calcError);
                }
            }
            else
            {
                // Each load case gets its own save and analysis. With both lists empty, no
                // analysis runs and only the final save happens.
                foreach (Structs.AxLoadCase lc in loadCaseList)
                {
                    ELongBoolean save = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                    if (save != ELongBoolean.lbTrue)
                        AddError(null, $"Save model", $"Saving model before vibration analysis of load case '{lc.lcName}' has not been successful to the given path: {filePath}.");

                    // Maps the case's UID to its AxisVM index. A result of 0 or less is an error
                    // code, which is converted to an ELoadCasesError member for the message.
                    vibration.LoadCase = axLoadCases.IndexOfUID[lc.axisUID];
                    if (vibration.LoadCase <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(vibration.LoadCase), "Vibration Analysis", $"Invalid load case ID for vibration analysis. LC name: {lc.lcName}\n");

                    if (secondOrder)
                    {
                        string calcError = null;
                        ELongBoolean ok = axCalculation.NonLinearVibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                        if (ok != ELongBoolean.lbTrue)
                            AddError(null, "", $"Nonlinear vibration analysis has not been completed for load case called '{lc.lcName}'.\n");

                        if (calcError != null && calcError != "")
                            AddError(null, "", $"Nonlinear vibration analysis: error(s) occurred regarding load case called '{lc.lcName}'. \nError list from AXISVM: \n", calcError);
                    }
                    else
                    {
                        string calcError = null;
                        ELongBoolean ok = axCalculation.Vibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                        if (ok != ELongBoolean.lbTrue)
                            AddError(null, "", $"Vibration analysis has not been completed for load case called '{lc.lcName}'. \n");

                        if (calcError != null && calcError != "")
                            AddError(null, "", $"Vibration analysis: error(s) occurred regarding load case called '{lc.lcName}'. \nError list from AXISVM: \n", calcError);
                    }
                }

                foreach (Structs.AxLoadCombination loadComb in loadCombList)
                {
                    ELongBoolean save = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                    if (save != ELongBoolean.lbTrue)
                        AddError(null, $"Save model", $"Saving model before vibration analysis of load combination '{loadComb.nameID}' has not been successful to the given path: {filePath}.");

                    // Combinations are numbered after all load cases. For example, with 5 load
                    // cases, combination index 2 becomes index 7. The index is looked up by UID; a
                    // UID missing from the model keeps its error code.
                    int combIndex = axModel.LoadCombinations.IndexOfUID[loadComb.axisUID];
                    vibration.LoadCase = combIndex > 0 ? combIndex + axLoadCases.Count : combIndex;
                    if (vibration.LoadCase <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(vibration.LoadCase), "Vibration Analysis", $"Invalid load combination ID for vibration analysis. LC name: {loadComb.nameID}\n");

                    if (secondOrder)
                    {
                        string calcError = null;
                        ELongBoolean ok = axCalculation.NonLinearVibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                        if (ok != ELongBoolean.lbTrue)
                            AddError(null, "", $"Nonlinear vibration analysis has not been completed for load combination called '{loadComb.nameID}'.");

                        if (calcError != null && calcError != "")
                            AddError(null, "", $"Nonlinear vibration analysis: error(s) occurred regarding load combination called '{loadComb.nameID}'. \nError list from AXISVM: \n", calcError);

                    }
                    else
                    {
                        string calcError = null;
                        ELongBoolean ok = axCalculation.Vibration2_V162(ref vibration, UserInteraction, ShowErrors, ref calcError);

                        if (ok != ELongBoolean.lbTrue)
                            AddError(null, "", $"Vibration analysis has not been completed for load combination called '{loadComb.nameID}'.\n");

                        if (calcError != null && calcError != "")
                            AddError(null, "", $"Vibration analysis: error(s) occurred regarding load combination called '{loadComb.nameID}'. \nError list from AXISVM: \n", calcError);
                    }
                }
            }
            // Final save after all analyses, reached in every case except the early return on the
            // convergence criteria.
            ELongBoolean saveAnalysis = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
            if (saveAnalysis != ELongBoolean.lbTrue)
            {
                AddError(null, $"Save model", $"Saving model after the vibration analysis has not been successful to the given path: {filePath}.");
            }
        }
        #endregion
    }
}
