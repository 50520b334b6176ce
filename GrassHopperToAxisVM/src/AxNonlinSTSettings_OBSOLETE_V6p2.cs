/*
 * Sets up and runs AxisVM analyses through its COM interface, using three settings classes. The
 * nonlinear static settings build one solver parameter record and run it once for each listed load
 * case and then for each load combination, saving the model before each run and once more at the
 * end. The seismic assembly runs in a fixed order: vibration, then seismic storeys, then seismic
 * load cases, spectra and loads, then linear static. It stops after vibration if that produced no
 * result cases. Each class collects problems in the inherited _errorList, and the assembly appends
 * the lists of the settings it drives to its own.
 */
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using System;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Settings for a nonlinear static run; its fields are copied into the RNonLinearAnalysis_V162
    /// record built in RunAnalysis.
    /// </summary>
    public class AxNonlinSTSettings_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {

        /// <summary>
        /// Load cases are found in the model by axisUID, and each one gets its own analysis call.
        /// </summary>
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();

        /// <summary>
        /// Combinations are analysed after all load cases, using the shifted index described in
        /// RunAnalysis.
        /// </summary>
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();

        /// <summary>
        /// RunAnalysis reads solutionControl.t and direction.t without a null check, so both must
        /// be non-null when it runs; Clone can copy a null through the ?. operator.
        /// </summary>
        public Structs.ENUM_SolutionControl solutionControl = Structs.ENUM_SolutionControl.Default;
        /// <summary>
        /// Passed as NodeId together with maxDisplacement and direction.t.
        /// </summary>
        public int followNode;
        public Structs.ENUM_Axis direction = Structs.ENUM_Axis.Default;
        public double maxDisplacement;
        public int increments;
        public int incrementFunctionID;
        /// <summary>
        /// When null, RunAnalysis leaves the record's iteration and convergence fields at their
        /// struct defaults.
        /// </summary>
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default;
        public bool useSecantStiffness;
        /// <summary>
        /// When null, the strain and displacement increment constraint fields of the record are
        /// left unset.
        /// </summary>
        public Structs.AxIterationControl iterationControl = Structs.AxIterationControl.Default;
        /// <summary>
        /// Only when true are actualReinforcement, considerCreep and considerShrinkage written into
        /// the record.
        /// </summary>
        public bool considerReinforcement = false;
        /// <summary>
        /// true selects rcActual and false selects rcRequired.
        /// </summary>
        public bool actualReinforcement = true;
        public bool considerCreep = false;
        public bool considerShrinkage = false;
        public bool materialNonlinearity = false;
        public bool geometricNonlinearity = false;
        public bool storeLastIncrementOnly = false;

        /// <summary>
        /// Marks the settings as nonlinear static and sets the main form tab the caller switches
        /// to.
        /// </summary>
        public AxNonlinSTSettings_OBSOLETE_V6p2()
        {
            this._type = GHAxAnalysisType.nonlinearStatic;
            this._mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New()
        {
            return new AxNonlinSTSettings_OBSOLETE_V6p2();
        }

        /// <summary>
        /// Load case and combination lists are rebuilt from per-item Clone calls, so the copy
        /// shares no list or item with the source. Reference-type settings are cloned with ?. so a
        /// null stays null. Value fields are copied directly.
        /// </summary>
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            List<Structs.AxLoadCase> loadCaseList = this.loadCaseList.Select(t => t.Clone()).ToList();
            List<Structs.AxLoadCombination> loadCombList = this.loadCombList.Select(t => t.Clone()).ToList();
            return new AxNonlinSTSettings_OBSOLETE_V6p2
            {
                loadCaseList = loadCaseList,
                loadCombList = loadCombList,
                solutionControl = this.solutionControl?.Clone(),
                followNode = this.followNode,
                direction = this.direction?.Clone(),
                maxDisplacement = this.maxDisplacement,
                increments = this.increments,
                incrementFunctionID = this.incrementFunctionID,
                convCriteria = this.convCriteria?.Clone(),
                considerReinforcement = this.considerReinforcement,
                actualReinforcement = this.actualReinforcement,
                considerCreep = this.considerCreep,
                considerShrinkage = this.considerShrinkage,
                materialNonlinearity = this.materialNonlinearity,
                geometricNonlinearity = this.geometricNonlinearity,
                storeLastIncrementOnly = this.storeLastIncrementOnly,
                useSecantStiffness = this.useSecantStiffness,
                iterationControl = this.iterationControl?.Clone()
            };
        }

        /// <summary>
        /// Passes the nonlinear analysis type to the base overload, which does the counting.
        /// </summary>
        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            return this.GetResultCaseCount(axModel, EAnalysisType.EAT_NonLinear);
        }

        /// <summary>
        /// Does nothing: RunAnalysis only uses load cases and combinations that already exist in
        /// the model.
        /// </summary>
        public override void SetUpLoads(IAxisVMModel axModel)
        {
            
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
            
        }

        /// <summary>
        /// One parameter record is built from the fields and reused for every run; only its
        /// LoadCase is changed before each call. Errors are added as they occur and do not stop the
        /// loops, so one bad case does not stop the others from being attempted.
        /// </summary>
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // Clearing first means ErrorList only reports this run.
            this._errorList.Clear();
            // AxisVM COM collections are 1-based, so index 1 is the first open model.
            AxisVMModel axModel = axApp.Models[1];
            AxisVMCalculation axCalc = axModel.Calculation;
            RNonLinearAnalysis_V162 p = new RNonLinearAnalysis_V162
            {
                SolutionControl = solutionControl.t,
                NodeId = followNode,
                MaxDisplacement = maxDisplacement,
                Direction = direction.t,
                MaterialNonLinearity = (materialNonlinearity == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                GeometricNonLinearity = (geometricNonlinearity == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                Increments = increments,
                IncrementFunctionId = incrementFunctionID,
                ReinforcementCalculation = (considerReinforcement == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                StoreLastIncrementOnly = (storeLastIncrementOnly == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                SecantStiffness = (useSecantStiffness == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse)
            };
            // Reinforcement type, creep and shrinkage only apply when reinforcement is considered,
            // so otherwise they keep their record defaults.
            if (considerReinforcement)
            {
                p.ReinforcementCalculationType = (actualReinforcement == true ? EReinforcementCalculation.rcActual : EReinforcementCalculation.rcRequired);
                p.ConsiderCreep = (considerCreep == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                p.ConsiderShrinkage = (considerShrinkage == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
            }
            if (convCriteria != null)
            {
                p.Iterations = convCriteria.iterations;
                p.DisplacementConvergenceValue = convCriteria.displacementConvergenceValue;
                p.ForceConvergenceValue = convCriteria.forceConvergenceValue;
                p.WorkConvergenceValue = convCriteria.workConvergenceValue;
                p.EnableDisplacementConvergence = (convCriteria.enableDisplacementConvergence == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                p.EnableForceConvergence = (convCriteria.enableForceConvergence == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                p.EnableWorkConvergence = (convCriteria.enableWorkConvergence == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
            }
            if (iterationControl != null)
            {
                p.StrainIncAutoConstraint = (iterationControl.strainIncAutoConstraint == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                p.DisplacemetIncConstraint = (iterationControl.displIncConstraint == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                // The displacement and rotation limits are written only when the displacement
                // increment constraint is on.
                if (iterationControl.displIncConstraint)
                {
                    p.DIC_Displacement = iterationControl.dic_displacement;
                    p.DIC_Rotation = iterationControl.dic_rotation;
                }
            }
            AxisVMLoadCases lcs = axModel.LoadCases;
            string warnings = null;
            // An empty path is only recorded here. Each SaveToFile below is still called with it,
            // and every failed save adds another error.
            if (filePath == null || filePath == "")
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.");
            }
            foreach (Structs.AxLoadCase axLc in loadCaseList)
            {
                // The model is saved before every analysis call.
                bool saved = (axModel.SaveToFile(filePath, ELongBoolean.lbTrue) == ELongBoolean.lbTrue);
                if (!saved) AddError(null, "Save model", $"Saving model before nonlinear static analysis of load case '{axLc.lcName}' has not been successful to the given path: {filePath}.");
                // get_IndexOfUID returns a positive 1-based index, or a non-positive error code
                // that is turned into an error enum member on the next line.
                p.LoadCase = lcs.get_IndexOfUID(axLc.axisUID);
                // The error is recorded, but the analysis call below is still made with this
                // LoadCase value.
                if (p.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(p.LoadCase), "NonlinST Analysis", $"Invalid load case ID for nonlinear static analysis. LC name: {axLc.lcName}\n");
                // p is passed by ref. UserInteraction and ShowErrors come from the base settings.
                // AxisVM fills warnings with its message text.
                bool success = (axCalc.NonLinearAnalysis2_V162(ref p, UserInteraction, ShowErrors, ref warnings) == ELongBoolean.lbTrue);
                if (!success) AddError(null, "", $"Nonlinear static analysis has not been completed for load case called: '{axLc.lcName}'. \n");
                // Non-empty warning text from AxisVM is attached to this load case's error entry.
                if (warnings != null && warnings != "") AddError(null, "", $"Nonlinear static analysis: error(s) occurred regarding load case called '{axLc.lcName}'. \nError list from AXISVM: \n", warnings);
            }
            // Resetting here keeps the load case warning text from being reported again for the
            // first combination.
            warnings = null;
            foreach (Structs.AxLoadCombination axCombi in loadCombList)
            {
                bool saved = (axModel.SaveToFile(filePath, ELongBoolean.lbTrue) == ELongBoolean.lbTrue);
                if (!saved) AddError(null, "Save model", $"Saving model before nonlinear static analysis of load combination '{axCombi.nameID}' has not been successful to the given path: {filePath}.");
                // Load combinations are addressed after all load cases: combination ID 3 with 10
                // load cases gives analysis ID 13. The count is read live, so it must reflect the
                // model at this point. The combination's index is looked up by UID; a UID missing
                // from the model keeps its error code.
                int combIndex = axModel.LoadCombinations.get_IndexOfUID(axCombi.axisUID);
                p.LoadCase = combIndex > 0 ? combIndex + lcs.Count : combIndex;
                if (p.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(p.LoadCase), "NonlinST Analysis", $"Invalid load combination ID for nonlinear static analysis. LC name: {axCombi.nameID}\n");
                bool success = (axCalc.NonLinearAnalysis2_V162(ref p, UserInteraction, ShowErrors, ref warnings) == ELongBoolean.lbTrue);
                if (!success) AddError(null, "", $"Nonlinear static analysis has not been completed for load combination called: '{axCombi.nameID}'.\n");
                if (warnings != null && warnings != "") AddError(null, "", $"Nonlinear static analysis: error(s) occurred regarding load combination called '{axCombi.nameID}'. \nError list from AXISVM: \n", warnings);
            }
            // A final save after all runs, so the file holds the last results.
            bool end_saved = (axModel.SaveToFile(filePath, ELongBoolean.lbTrue) == ELongBoolean.lbTrue);
            if (!end_saved) AddError(null, "Save model", $"Saving model after the nonlinear static analysis has not been successful to the given path: {filePath}.");
        }
    }

    /// <summary>
    /// Runs a complete seismic workflow by driving the vibration, seismic and linear static
    /// settings it holds, in order, within one RunAnalysis call.
    /// </summary>
    public class AxSeismicAssy_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {
        /// <summary>
        /// Run first; its result case count decides whether anything else is done. RunAnalysis
        /// needs this field and seismicSettings and linST_Settings to be non-null.
        /// </summary>
        public AxVibrationSettings_OBSOLETE_V6p2 vibrationSettings;

        /// <summary>
        /// Each storey is created in the model after all existing seismic storeys are cleared.
        /// </summary>
        public List<Structs.AxSeismicStorey> seismicStoreys = new List<Structs.AxSeismicStorey>();

        public AxSeismicSettings_OBSOLETE_V6p2 seismicSettings;

        /// <summary>
        /// Linear static settings, run last on the seismic load cases that have just been created.
        /// </summary>
        public AxLinsST_Settings_OBSOLETE_V6p2 linST_Settings;

        public AxSeismicAssy_OBSOLETE_V6p2()
        {
            this._type = GHAxAnalysisType.seismicAssy;
            this._mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New()
        {
            return new AxSeismicAssy_OBSOLETE_V6p2();
        }

        /// <summary>
        /// Clone returns the base type, so each cloned sub-setting is cast back to its concrete
        /// type. A null sub-setting stays null.
        /// </summary>
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            List<Structs.AxSeismicStorey> seismicStoreys = this.seismicStoreys.Select(t => t.Clone()).ToList();
            return new AxSeismicAssy_OBSOLETE_V6p2
            {
                vibrationSettings = this.vibrationSettings == null ? null : (AxVibrationSettings_OBSOLETE_V6p2)this.vibrationSettings.Clone(),
                seismicStoreys = seismicStoreys,
                seismicSettings = this.seismicSettings == null ? null : (AxSeismicSettings_OBSOLETE_V6p2)this.seismicSettings.Clone(),
                linST_Settings = this.linST_Settings == null ? null : (AxLinsST_Settings_OBSOLETE_V6p2)this.linST_Settings.Clone()
            };
        }

        /// <summary>
        /// Counts linear static result cases, because the assembly ends with the linear static run.
        /// </summary>
        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            return this.GetResultCaseCount(axModel, EAnalysisType.EAT_LinearStatic);
        }

        public override void SetUpLoads(IAxisVMModel axModel)
        {
            
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
            
        }

        /// <summary>
        /// The main form tab is switched before each stage because each stage works in a different
        /// part of the model. Errors from each sub-setting are appended after that stage ends.
        /// </summary>
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            this._errorList.Clear();
            // First model in the 1-based Models collection.
            IAxisVMModel axModel = axApp.Models[1];

            // ===== VIBRATION =====
            axApp.MainFormTab = vibrationSettings.MainFormTab;
            // The vibration settings write their own error list; it is merged on the next line.
            vibrationSettings.RunAnalysis(axApp, filePath);
            this._errorList.AddRange(vibrationSettings.ErrorList);
            // No vibration result cases means no seismic input, so the method returns before
            // storeys, seismic loads or the linear static run are touched.
            int vCount = vibrationSettings.GetResultCaseCount(axModel);
            if (vCount == 0)
            {
                AddError(null, "Seismic analysis", "Vibration results are not available, therefore the seismic storeys, load cases and load groups have not been created.");
                return;
            }

            // ===== SEISMIC STOREYS =====
            axApp.MainFormTab = EMainFormTab.MFT_LOAD;
            // Existing storeys are cleared first, so only the listed storeys remain afterward.
            AxisVMSeismicStoreys stores = axModel.SeismicStoreys;
            // clear all seismic storeys
            int deleted = stores.Clear();
            // Clear returns a negative general error code on failure.
            if (deleted < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(deleted), "Seismic Storey", "Deletion of seismic storeys has failed.");
            // create seismic storeys
            foreach (Structs.AxSeismicStorey ss in seismicStoreys)
            {
                // Create returns the new storey ID, or a non-positive seismic storey error code.
                int ssID = ss.Create(stores);
                if (ssID <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ESeismicStoreysError>(ssID), "Seismic Storey", "Seismic storey has not been created.");
                }
                else
                {
                    // After each successful creation, any empty storeys are deleted and a note is
                    // recorded under the name of the storey just added.
                    if (stores.HasEmptyStorey == ELongBoolean.lbTrue)
                    {
                        int deletedEmpty = stores.DeleteEmptyStoreys();
                        if (deletedEmpty > 0) AddError(null, "Seismic Storey", $"Note: seismic storey called '{ss.name}' was empty and it has been deleted from the model.");
                    }
                }
            }

            // check / add warnings to load cases
            if (seismicSettings.loadCase != null) if (vibrationSettings.loadCaseList.Exists(x => x.axisUID == seismicSettings.loadCase.axisUID) == false) AddError(null, "Seismic Loads", $"Vibration results may not exist for the selected load case called '{seismicSettings.loadCase.lcName}'.");
            // A missing match only adds a warning. The setup below still runs with the selected
            // case or combination.
            if (seismicSettings.loadCombination != null) if (vibrationSettings.loadCombList.Exists(x => x.axisUID == seismicSettings.loadCombination.axisUID) == false) AddError(null, "Seismic Loads", $"Vibration results may not exist for the selected load combination called '{seismicSettings.loadCombination.nameID}'.");
            
            // ===== SEISMIC LOAD CASES & LOADS =====
            seismicSettings.DeleteSeismicLoadCasesAndGroups(axModel);
            // The vibration order flag is passed on so the seismic parameters use the same first-
            // or second-order vibration type.
            seismicSettings.SetUpLoadCasesAndLoads(axModel, vibrationSettings.secondOrder);
            // SetUpLoadCasesAndLoads clears its own list on entry, so only this run's seismic
            // errors are appended.
            this._errorList.AddRange(seismicSettings.ErrorList);

            // ===== LINEAR ST =====
            axApp.MainFormTab = this.MainFormTab;
            // Runs on the model after the seismic loads exist; its errors are appended last.
            linST_Settings.RunAnalysis(axApp, filePath);
            this._errorList.AddRange(linST_Settings.ErrorList);
        }
    }

    /// <summary>
    /// Seismic load settings. They have no analysis of their own and are applied through
    /// DeleteSeismicLoadCasesAndGroups followed by SetUpLoadCasesAndLoads.
    /// </summary>
    public class AxSeismicSettings_OBSOLETE_V6p2 : Structs.AxAnalysisSettings_OBSOLETE_V6p2
    {
        /// <summary>
        /// Set to the result of CreateStandardSeismicCases; it stays at the constructor's -100
        /// until SetUpLoadCasesAndLoads runs.
        /// </summary>
        public int SeismicGroupID { get; private set; }

        /// <summary>
        /// Passed to CreateStandardSeismicCases when the standard seismic cases are created.
        /// </summary>
        public string prefix = "EQ";

        /// <summary>
        /// When both this and loadCombination are set, this load case is used and the combination
        /// is ignored.
        /// </summary>
        public Structs.AxLoadCase loadCase = null;

        public Structs.AxLoadCombination loadCombination = null;

        /// <summary>
        /// ksiV, qd, qdy and eta are passed unchanged into the RSeismicParams_V153 fields of the
        /// same names.
        /// </summary>
        public double ksiV = 0;

        public double qd = 0;

        public double qdy = 0;

        /// <summary>
        /// When null, no horizontal spectrum is written.
        /// </summary>
        public Structs.AxSeismicSpectrum horizontalSpectrum = null;

        /// <summary>
        /// The vertical spectrum is applied only when this is true and verticalSpectrum is
        /// non-null.
        /// </summary>
        public bool enableVerticalSpectrum = false;

        public Structs.AxSeismicSpectrum verticalSpectrum = null;

        public bool considerTorsion = false;

        /// <summary>
        /// Written as ExcCoeff only when considerTorsion is true.
        /// </summary>
        public double eccCoeff = 0;

        /// <summary>
        /// modalCombType, seismicCombType and seismicLimitState are read through .t without a null
        /// check in SetUpLoadCasesAndLoads, so they must be non-null there.
        /// </summary>
        public Structs.ENUM_ModalCombType modalCombType = new Structs.ENUM_ModalCombType(0);

        public Structs.ENUM_SeismicCombType seismicCombType = new Structs.ENUM_SeismicCombType(2);

        public double eta = 1;

        public Structs.ENUM_SeismicLimitState seismicLimitState = new Structs.ENUM_SeismicLimitState(0);

        /// <summary>
        /// The starting group ID is non-positive, so it cannot be taken for a created group before
        /// setup has run.
        /// </summary>
        public AxSeismicSettings_OBSOLETE_V6p2()
        {
            this._type = GHAxAnalysisType.seismic;
            this._mainFormTab = EMainFormTab.MFT_LOAD;
            SeismicGroupID = -100;
        }

        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 New()
        {
            return new AxSeismicSettings_OBSOLETE_V6p2();
        }

        /// <summary>
        /// String.Copy gives the clone its own prefix string instance. Nested objects are cloned
        /// only when non-null.
        /// </summary>
        public override Structs.AxAnalysisSettings_OBSOLETE_V6p2 Clone()
        {
            return new AxSeismicSettings_OBSOLETE_V6p2
            {
                prefix = this.prefix == null ? null : String.Copy(this.prefix),
                SeismicGroupID = this.SeismicGroupID,
                loadCase = this.loadCase == null ? null : this.loadCase.Clone(),
                loadCombination = this.loadCombination == null ? null : this.loadCombination.Clone(),
                ksiV = this.ksiV,
                qd = this.qd,
                qdy = this.qdy,
                horizontalSpectrum = this.horizontalSpectrum == null ? null : this.horizontalSpectrum.Clone(),
                enableVerticalSpectrum = this.enableVerticalSpectrum,
                verticalSpectrum = this.verticalSpectrum == null ? null : this.verticalSpectrum.Clone(),
                considerTorsion = this.considerTorsion,
                eccCoeff = this.eccCoeff,
                modalCombType = this.modalCombType == null ? null : this.modalCombType.Clone(),
                seismicCombType = this.seismicCombType == null ? null : this.seismicCombType.Clone(),
                eta = this.eta,
                seismicLimitState = this.seismicLimitState == null ? null : this.seismicLimitState.Clone()
            };
        }

        /// <summary>
        /// Walks the 1-based load case list and deletes every case whose type is seismic, recording
        /// failures by name.
        /// </summary>
        public void DeleteSeismicLoadCasesAndGroups(IAxisVMModel axModel)
        {
            IAxisVMLoadCases axLCs = axModel.LoadCases;
            Array seismicGroupIDs;
            // A null array from AxisVM means there are no seismic groups, so nothing is deleted.
            axLCs.SeismicGroupIds(out seismicGroupIDs);
            if (seismicGroupIDs == null) return;
            // Used as a stop count: the loop ends once this many deletions have succeeded.
            int seismicCount = seismicGroupIDs.Length;
            int lcCount = axLCs.Count;
            int deleted = 0;
            for (int i = 1; i <= lcCount; i++)
            {
                if (axLCs.get_LoadCaseType(i) == ELoadCaseType.lctSeismic)
                {
                    // A negative result is an error code, a positive one is a successful deletion,
                    // and zero changes nothing.
                    int del = axLCs.Delete_V153(i, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                    if (del < 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(del), "Seismic Load Cases and Load Groups", $"Deletion of seismic load cases and load groups has failed. Name: {axLCs.get_Name(i)}");
                    else if (del > 0)
                    {
                        // A deletion shifts the following cases down by one. The count is
                        // therefore re-read, and i is stepped back so the same index is checked
                        // again. Example: with cases 1 to 5, deleting case 3 moves the old case 4
                        // to index 3, and i-- followed by i++ revisits 3.
                        lcCount = axLCs.Count;
                        deleted++;
                        i--;
                    }
                }
                // Ends the scan early when the number of deletions matches the number of seismic
                // group IDs; otherwise the loop runs to the end of the list.
                if (deleted == seismicCount) break;
            }
        }

        /// <summary>
        /// Produces no result cases of its own.
        /// </summary>
        public override int GetResultCaseCount(IAxisVMModel axModel)
        {
            return 0;
        }

        public override void SetUpLoads(IAxisVMModel axModel) { }

        public override void SetUpLoadCases(IAxisVMModel axModel) { }

        /// <summary>
        /// Creates the standard seismic cases under prefix, then sets the seismic parameters, then
        /// the horizontal and optional vertical spectra, then the standard seismic loads for the
        /// new group. Later steps use SeismicGroupID even if its creation failed; every failure is
        /// recorded and does not stop the method.
        /// </summary>
        public void SetUpLoadCasesAndLoads(IAxisVMModel axModel, bool secondOrder)
        {
            this._errorList.Clear();
            IAxisVMLoadCases axCases = axModel.LoadCases;
            IAxisVMLoads axLoads = axModel.Loads;
            // Returns the new seismic group ID, or a non-positive calculation error code.
            this.SeismicGroupID = axCases.CreateStandardSeismicCases(this.prefix);
            if (SeismicGroupID <= 0) AddError(Converter.GetErrorEnumMember<ECalculationError>(SeismicGroupID), "Seismic Settings", "Seismic group has not been created.");
            axModel.Refresh();
            int param_lcid = 0;
            if (loadCase != null)
            {
                // Gives a 1-based index, or a non-positive error code that is reported below.
                param_lcid = axCases.get_IndexOfUID(loadCase.axisUID);
            }
            else if (loadCombination != null)
            {
                AxisVMLoadCombinations axCombos = axModel.LoadCombinations;
                // A combination is addressed after all load cases. Example: combination 2 with 8
                // load cases gives 10. The count is read after the seismic cases were created, so
                // it includes them.
                int comboid = axCombos.get_IndexOfUID(loadCombination.axisUID);
                if (comboid <= 0) AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(comboid), "Seismic Settings", $"Load combination called '{loadCombination.nameID}' has not been found.");
                else param_lcid = comboid + axCases.Count;
            }
            // Also reached when neither loadCase nor loadCombination is set, because param_lcid
            // then stays 0.
            if (param_lcid <= 0)
            {
                // Uses the load case name first, then the combination name; it is null when
                // neither is set.
                string lcName = loadCase == null ? loadCombination?.nameID : loadCase.lcName;
                AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param_lcid), "Seismic Settings", $"Invalid load case or load combination ID. Name: {lcName}");
            }
            // The vibration type follows the secondOrder argument; the other values come from this
            // object's fields.
            RSeismicParams_V153 seisParams = new RSeismicParams_V153
            {
                GroupID = SeismicGroupID,
                LoadCaseLoadCombination = param_lcid,
                VibrType = (secondOrder == true ? EVibrationType.vtSecondOrder : EVibrationType.vtFirstOrder),
                SeismicCombType = seismicCombType.t,
                qd = qd,
                ksiV = ksiV,
                ModalCombType = modalCombType.t,
                Torsion = (considerTorsion == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                Eta = eta,
                qdy = qdy,
                SeismicLimitState = seismicLimitState.t
            };
            // Without torsion, ExcCoeff keeps its struct default.
            if (considerTorsion) seisParams.ExcCoeff = eccCoeff;
            // Returns a positive ID on success, or a non-positive load case error code.
            int param_paramsID = axCases.SetSeismicParams_V153(ref seisParams);
            if (param_paramsID <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param_paramsID), "Seismic Settings", "Seismic load parameters have not been set.");
            // spectrum
            if (this.horizontalSpectrum != null)
            {
                // spectrumH
                int param_specRID = axCases.SeismicSpectrumH(SeismicGroupID, out AxisVMSpectrum param_axSpectrumR);
                // The spectrum data comes from one of three sources, checked in order: a non-empty
                // file path, then the custom points when pointsX has any entries, then the
                // parametric spectrum data.
                if (param_specRID <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param_specRID), "Seismic Spectrum", "Getting the horizontal seismic spectrum have resulted in an error.");
                // spectrum data
                if (horizontalSpectrum.filePath != null && horizontalSpectrum.filePath != "")
                {
                    // Only the file is used here; points and parametric data are ignored when a
                    // path is given.
                    int param_specRLF = param_axSpectrumR.LoadFromFile(horizontalSpectrum.filePath);
                    if (param_specRLF <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specRLF), "Seismic Spectrum", "Horizontal seismic spectrum has not been loaded from file.");
                }
                else
                {
                    if (horizontalSpectrum.pointsX.Count > 0)
                    {
                        // GetSpectrumPoints supplies the point list, which is converted to an
                        // array for the COM SetPoints call.
                        Array param_specRPoints = horizontalSpectrum.GetSpectrumPoints().ToArray();
                        int param_specRSPoints = param_axSpectrumR.SetPoints(param_specRPoints);
                        if (param_specRSPoints <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specRSPoints), "Seismic Spectrum", "Custom horizontal seismic spectrum has not been set.");
                    }
                    else
                    {
                        // Parametric spectrum data is used when there is no file path and no
                        // custom points.
                        RSpectrumData_V153 param_spectrumRData = this.horizontalSpectrum.FillRSpectrumData_V153();
                        int param_specRSpectrumData = param_axSpectrumR.SetSpectrumData_V153(ref param_spectrumRData);
                        if (param_specRSpectrumData <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specRSpectrumData), "Seismic Spectrum", "Parametric horizontal seismic spectrum has not been set.");
                    }
                }
            }
            // Applied only when enabled and non-null, and chosen by the same file, then points,
            // then parametric order as the horizontal spectrum.
            if (this.enableVerticalSpectrum && this.verticalSpectrum != null)
            {
                int param_specVID = axCases.SeismicSpectrumV(SeismicGroupID, out AxisVMSpectrum param_axSpectrumV);
                if (param_specVID <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param_specVID), "Seismic Spectrum", "Getting the vertical seismic spectrum have resulted in an error.");
                if (verticalSpectrum.filePath != null && verticalSpectrum.filePath != "")
                {
                    int param_specVLF = param_axSpectrumV.LoadFromFile(verticalSpectrum.filePath);
                    if (param_specVLF <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specVLF), "Seismic Spectrum", "Vertical seismic spectrum has not been loaded from file.");
                }
                else
                {
                    if (this.verticalSpectrum.pointsX.Count > 0)
                    {
                        Array param_specVPoints = this.verticalSpectrum.GetSpectrumPoints().ToArray();
                        int param_specVSPoints = param_axSpectrumV.SetPoints(param_specVPoints);
                        if (param_specVSPoints <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specVSPoints), "Seismic Spectrum", "Custom vertical seismic spectrum has not been set.");
                    }
                    else
                    {
                        RSpectrumData_V153 param_spectrumVData = this.verticalSpectrum.FillRSpectrumData_V153();
                        int param_specVSpectrumData = param_axSpectrumV.SetSpectrumData_V153(ref param_spectrumVData);
                        if (param_specVSpectrumData <= 0) AddError(Converter.GetErrorEnumMember<ESpectrumError>(param_specVSpectrumData), "Seismic Spectrum", "Parametric vertical seismic spectrum has not been set.");
                    }
                }
            }
            // seismic loads
            int seisLoadGroup = axLoads.CreateStandardSeismicLoads_V153(SeismicGroupID);
            // Creates the standard seismic loads for the group created above and records a
            // non-positive result as a loads error.
            if (seisLoadGroup <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(seisLoadGroup), "Seismic Load", "Standard seismic loads have not been created.");
        }

        /// <summary>
        /// Does nothing: seismic setup runs through SetUpLoadCasesAndLoads, which the seismic
        /// assembly calls.
        /// </summary>
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath) { }
    }
}
