/*
 * Runs a queue of AXISVM finite element analyses from a Grasshopper canvas and publishes each
 * one's result cases on its own output. Each settings input from the fourth on is one slot, and
 * five parallel lists keep the per-slot state aligned with those inputs. The order of work is
 * this. BeforeSolveInstance reads the Start flag and resets or cancels. SolveInstance validates
 * the inputs once per run and then republishes progress. AfterSolveInstance starts the
 * BackgroundWorker. BW_DoWork checks, runs and collects the slots in order. Completion and polling
 * through ScheduleSolution and Callback bring fresh results back to the outputs, and
 * ExpireDownStreamObjects only expires result outputs whose flags are set.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using GrassHopperToAxisVM.Properties;
using Structs = GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using AxisVM;
using Rhino.Display;



namespace GrassHopperToAxisVM
{
    public partial class GH_AxFEA_Control : AxGH_Component, IGH_VariableParameterComponent
    {

        /// <summary>
        /// Seeds every slot's progress text; BeforeSolveInstance also searches for it to decide
        /// whether a cancellation wipes the current slot's text.
        /// </summary>
        const string feaStarted = "Calculation is started.\n";
        const string feaCancelled = "Calculation is cancelled by the user. \nCancellation request has been sent to AXISVM. \n";

        /// <summary>
        /// Runs BW_DoWork off the solution thread; its IsBusy and CancellationPending drive most
        /// branching in the solve methods.
        /// </summary>
        private BackgroundWorker bwFEAControl = new BackgroundWorker();

        /// <summary>
        /// Filled by AddError from both the solve and the worker, emptied only by the reset in
        /// BeforeSolveInstance.
        /// </summary>
        private List<Structs.AXISVMError> errorList = new List<Structs.AXISVMError>();
        /// <summary>
        /// Slot i holds the settings wired to input i + 3; this list, resultCaseListList,
        /// resultsCollected, freshResults and toUpdateOutput must always have one entry per
        /// settings input.
        /// </summary>
        private List<AxAnalysisSettings> settingList = new List<AxAnalysisSettings>();
        /// <summary>
        /// Result cases gathered per slot, published on output i + 3.
        /// </summary>
        private List<List<AxResultCase>> resultCaseListList = new List<List<AxResultCase>>();

        /// <summary>
        /// True until SolveInstance has validated the inputs; while false, later solves skip
        /// validation and only republish state.
        /// </summary>
        private bool isInPreSolve = true;
        /// <summary>
        /// Set when the worker is launched, so the following solves publish progress and the reset
        /// in BeforeSolveInstance is suppressed.
        /// </summary>
        private bool progressToShow = false;
        /// <summary>
        /// Slot the worker is processing; AreResultsValid and CollectResultCases index the slot
        /// lists with it, so they need it to point at a real slot.
        /// </summary>
        private int feaCounter = -1;
        /// <summary>
        /// Count of fixed outputs (Progress, Error, Done), also used as the offset of the first
        /// settings input, which sits at the same index.
        /// </summary>
        private int fixOutputCount = 3;

        /// <summary>
        /// One builder per processed slot, published together on the Progress output.
        /// </summary>
        private List<StringBuilder> progressSBList = new List<StringBuilder>();
        private StringBuilder currentProgressSB = null;

        /// <summary>
        /// Set by the worker once a slot is finished.
        /// </summary>
        private List<bool> resultsCollected = new List<bool>();
        /// <summary>
        /// Set by the worker when a slot's results were rebuilt; SolveInstance turns it into an
        /// update flag.
        /// </summary>
        private List<bool> freshResults = new List<bool>();
        /// <summary>
        /// Per slot, whether the next expiry must expire and republish that result output.
        /// </summary>
        private List<bool> toUpdateOutput = new List<bool>();
        /// <summary>
        /// Path the model is saved to, from the FilePath input or from the app data.
        /// </summary>
        private String filePath = null;
        /// <summary>
        /// Current and previous Start values; a true-to-false change schedules a refresh of every
        /// output.
        /// </summary>
        private bool startFEA = false;
        private bool previousStartFEA = false;
        /// <summary>
        /// Value of the Done output; the worker sets it after its loop, even when it was cancelled.
        /// </summary>
        private bool done = false;
        /// <summary>
        /// Worker-side signal that Done changed; SolveInstance moves it into toUpdateTheDoneOutput.
        /// </summary>
        private bool theDoneOutputChanged = false;
        private bool toUpdateTheDoneOutput = true;
        /// <summary>
        /// True when the AxApp input carries no application; SolveInstance then falls back to the
        /// stored app data and the worker is not started.
        /// </summary>
        private bool isAppDataInputNull = false;

        /// <summary>
        /// Passes the name, nickname, description, category and subcategory shown in the
        /// Grasshopper toolbar.
        /// </summary>
        public GH_AxFEA_Control()
          : base("AXISVM Analysis Control", "AxAC", "Component to control the FE simulations in AXISVM", "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            // Swaps the default attributes for the custom input-font attributes.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers the input parameters.
        /// </summary>
        /// <param name="pManager">The p manager.</param>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs 0 to 2 are fixed; CanInsertParameter and CanRemoveParameter refuse those
            // indices.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to start simulation within.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddTextParameter("FilePath", "FP", "If the file path (to save the model to) has not been specified at the AXISVM Settings component, user must set it here.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("Start", "S", "Start all analyses after each other in the order of inputs.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AxAnalysisSettings 1", "AxFEA_1", "AXISVM Analysis settings of an FEA simulation at index 1.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // Each settings input gets a matching entry in all five slot lists so the list index
            // equals the input index minus three.
            toUpdateOutput.Add(true);
            resultsCollected.Add(false);
            freshResults.Add(false);
            settingList.Add(new AxAnalysisSettings());
            resultCaseListList.Add(new List<AxResultCase>());

            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AxAnalysisSettings 2", "AxFEA_2", "AXISVM Analysis settings of an FEA simulation at index 2.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            toUpdateOutput.Add(true);
            resultsCollected.Add(false);
            freshResults.Add(false);
            settingList.Add(new AxAnalysisSettings());
            resultCaseListList.Add(new List<AxResultCase>());

            // The worker is wired here because RegisterInputParams runs once per component
            // instance.
            bwFEAControl.DoWork += new DoWorkEventHandler(BW_DoWork);
            bwFEAControl.ProgressChanged += new ProgressChangedEventHandler(BW_ProgressChanged);
            bwFEAControl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);

            // Cancellation support is needed for the Start=false path, and progress support for
            // ReportProgress in the progress handler.
            bwFEAControl.WorkerSupportsCancellation = true;
            bwFEAControl.WorkerReportsProgress = true;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers the output parameters.
        /// </summary>
        /// <param name="pManager">The p manager.</param>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Outputs 0 to 2 mirror the fixed inputs; result outputs start at index 3 so output i
            // matches settings input i.
            pManager.AddTextParameter("Progress", "Pr", "Progress of the calculations.", GH_ParamAccess.list);
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the analysis and design process, user can display inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if the FEA Control component finished the job (regardless the success of required simulations), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCases 1", "AxResC_1", "Available result cases for FEA 1.", GH_ParamAccess.list);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCases 2", "AxResC_2", "Available result cases for FEA 2.", GH_ParamAccess.list);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // Reads Start from volatile data before SolveInstance so a running analysis can be
            // cancelled without waiting for full validation.
            IGH_Structure startFEATree = Params.Input[2].VolatileData;
            if (startFEATree.DataCount > 0)
            {
                IGH_StructureEnumerator data = startFEATree.AllData(false);
                foreach (IGH_Goo datum in data)
                {
                    try
                    {
                        // A value that cannot be cast is ignored, leaving startFEA unchanged.
                        GH_Goo<bool> startFEAGoo = (GH_Goo<bool>)datum;
                        previousStartFEA = startFEA;
                        startFEA = startFEAGoo?.Value ?? false;
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            // Cancels only once: a pending cancellation blocks repeat requests. If the slot text
            // holds only the start message, it is replaced by the cancellation note.
            if (bwFEAControl.IsBusy && !startFEA && !bwFEAControl.CancellationPending)
            {
                bwFEAControl.CancelAsync();
                if (currentProgressSB.ToString().Contains(feaStarted)) currentProgressSB.Clear();
                currentProgressSB.Append(feaCancelled);
            }
            // Full reset only when nothing is running and no finished progress is waiting to be
            // shown; this returns the component to validation mode for the next solve.
            if (!bwFEAControl.IsBusy && !progressToShow)
            {
                errorList.Clear();
                isInPreSolve = true;
                progressSBList.Clear();
                currentProgressSB = null;
                filePath = null;
                feaCounter = -1;
                done = false;
                isAppDataInputNull = false;
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Empty result lists must still be written as empty rather than skipped, so gap logic
            // is turned off for every result output.
            for (int j = fixOutputCount; j < Params.Output.Count; j++) DA.DisableGapLogic(j);

            if (isInPreSolve)
            {
                // Done is written first so the output holds a value even if validation returns
                // early.
                DA.SetData(2, done);

                AxisAppData axAppData = null;
                DA.GetData(0, ref axAppData);

                // Null if either the wrapper, its value or the application inside it is missing.
                isAppDataInputNull = !(axAppData != null && axAppData.Value != null) || axAppData.Value.axApp == null;
                if (isAppDataInputNull)
                {
                    // With no app data stored from an earlier solve there is nothing to fall back
                    // on, so the solve stops.
                    if (appData == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxApp input is null at the moment.");
                        return;
                    }
                    else {
                        if (appData != null)
                        {
                            // With only stale app data, the results no longer reflect the input,
                            // so they are dropped and Done is reset.
                            done = false;
                            resultCaseListList.ForEach(x => x.Clear());
                        }
                    }
                }
                else
                {
                    appData = axAppData.Value;
                }

                // The FilePath input is marked through the base helper when the app data already
                // holds a path and nothing is wired to FilePath.
                SetToIrrelevantIf("FilePath", appData.ModelFilePath != null && appData.ModelFilePath != "" && Params.Input[1].SourceCount == 0);
                DA.GetData<string>(1, ref filePath);

                // A path is needed either from a wired, non-empty FilePath input or from the app
                // data; otherwise the model cannot be saved around the analysis.
                if ((Params.Input[1].SourceCount == 0 || filePath == null || filePath == "") && (appData.ModelFilePath == null || appData.ModelFilePath == ""))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "File path must be defined to be able to save the model before and after FEA.");
                    return;
                }

                if (filePath != null && filePath != "")
                {
                    // The directory must already exist; it is not created here.
                    String path_Directory = Path.GetDirectoryName(filePath);
                    if (!Directory.Exists(path_Directory)) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "It seems that the given directory does not exist (" + path_Directory + "), please, double-check the file path.");
                        return;
                    }

                    String path_FileName = Path.GetFileName(filePath);
                    if (!(path_FileName == null || path_FileName == ""))
                    {
                        String path_Extension = Path.GetExtension(filePath);
                        // For example, "C:\work\beam" becomes "C:\work\beam.axs". The comparison
                        // below is case-sensitive, so ".AXS" is rejected.
                        if (path_Extension == null || path_Extension == "") {
                            filePath = filePath + ".axs";
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Extension .axs added to the file name.");
                        } else if (path_Extension != ".axs")
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The specified file is not valid, it is not an *.axs file.");
                            return;
                        }
                    } else
                    {
                        // A path ending in a separator, such as "C:\work\", has no file name;
                        // GetDirectoryName gives "C:\work" and the model becomes
                        // "C:\work\Model.axs".
                        filePath = path_Directory + "\\Model.axs";
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "File name is set to Model.axs since it has not been defined by the user.");
                    }
                    // Stored back on the app data so later solves without a wired path reuse it.
                    appData.ModelFilePath = filePath;
                }
                else if (appData.ModelFilePath != null && appData.ModelFilePath != "")
                {
                    filePath = appData.ModelFilePath;
                }

                // Re-reads Start; previousStartFEA keeps the value recorded in
                // BeforeSolveInstance.
                DA.GetData<bool>(2, ref startFEA);

                int inputCount = Params.Input.Count - 1;

                // Visits every settings input; slot index is paraNo minus three.
                for (int paraNo = fixOutputCount; paraNo <= inputCount; paraNo++)
                {
                    IGH_Param input = Params.Input[paraNo];
                    // Each slot takes exactly one settings object because its results go to one
                    // dedicated output.
                    if (input.VolatileDataCount > 1)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, input.NickName + " requires only one single input. Other FEA settings must be connected to another input channel.");
                        return;
                    }
                    else
                    {
                        AxAnalysisSettings axFEASettings = null;
                        DA.GetData(paraNo, ref axFEASettings);

                        // Seismic settings are refused here and the slot gets a fresh wrapper
                        // instead of the seismic one.
                        if (axFEASettings?.Value?.Type == GHAxAnalysisType.seismic)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Seismic Analysis Settings need to be connected to the AXISVM Seismic Analysis Process component, not directly to the Analysis Control component.");
                            settingList[paraNo - fixOutputCount] = new AxAnalysisSettings();
                        }
                        else
                        {
                            settingList[paraNo - fixOutputCount] = axFEASettings;
                        }

                        // An emptied slot needs an output refresh only if it previously published
                        // cases; for example, 4 old cases give true and 0 give false.
                        if (axFEASettings == null || axFEASettings.Value == null)
                        {
                            toUpdateOutput[paraNo - fixOutputCount] = resultCaseListList[paraNo - fixOutputCount].Count > 0;
                            resultCaseListList[paraNo - fixOutputCount].Clear();
                        }
                    }
                }

                // A non-null setting is a duplicate when its first position is before the last
                // position of an equal one. With the same settings at slots 0 and 2, IndexOf gives
                // 0 and FindLastIndex gives 2, so the solve stops.
                if (settingList.Exists(y => y != null && y.Value != null && settingList.IndexOf(y) < settingList.FindLastIndex(x => y.Equals(x))))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The same input is received more than once. This is not allowed.");
                    return;
                }

                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Once the analyses have been started, the modifications of FEA inputs are not monitored.\n To consider new calculation order or parameter modifications, first cancel the running process (set the Start input to false) and restart it (with true).");

                // Validation is done; until the next reset, solves only publish state.
                isInPreSolve = false;
            }

            // True only when Start went from true to false; any other pair gives false.
            bool scheduleNextRun = !previousStartFEA || startFEA ? false : true;
            if (isAppDataInputNull) scheduleNextRun = true;

            if (scheduleNextRun)
            {
                toUpdateTheDoneOutput = true;
                // ConvertAll builds a new list with every entry true, so every result output is
                // flagged.
                toUpdateOutput = toUpdateOutput.ConvertAll(x => x = true);
            }

            if (progressToShow)
            {
                // Progress and errors are republished on every solve while a run is shown.
                DA.SetDataList(0, progressSBList.ConvertAll(x => x.ToString()));
                DA.SetDataList(1, errorList);

                bool doNotUpdate = false;

                // Any pending update flag means this solve is already the refresh, so the flags
                // are consumed and the method returns without scheduling another pass.
                doNotUpdate |= toUpdateTheDoneOutput;
                DA.SetData(2, done);
                if (toUpdateTheDoneOutput) toUpdateTheDoneOutput = false;

                for (int i = 0; i < resultCaseListList.Count; i++)
                {
                    doNotUpdate |= toUpdateOutput[i];

                    DA.SetDataList(i + fixOutputCount, resultCaseListList[i]);

                    if (toUpdateOutput[i])
                    {
                        toUpdateOutput[i] = false;
                    }
                }
                if (doNotUpdate) return;

                // Worker signals are turned into update flags here, on the solution thread, and a
                // follow-up solution is scheduled to publish them.
                if (theDoneOutputChanged)
                {
                    toUpdateTheDoneOutput = true;
                    theDoneOutputChanged = false;
                }
                scheduleNextRun |= toUpdateTheDoneOutput;
                for (int i = 0; i < resultCaseListList.Count; i++)
                {
                    // A slot with rebuilt results has its output flagged once; the fresh mark is
                    // cleared so it is not republished again.
                    if (freshResults[i])
                    {
                        toUpdateOutput[i] = true;
                        freshResults[i] = false;
                    }
                    scheduleNextRun |= toUpdateOutput[i];
                }
            }

            if (scheduleNextRun)
            {
                // Asks for a new solution in 5 ms; Grasshopper runs Callback just before that
                // solution begins.
                GH_Document doc = OnPingDocument();
                doc?.ScheduleSolution(5, Callback);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Nothing is launched while the worker runs, a cancellation is pending, or validation
            // has not passed.
            if (!bwFEAControl.IsBusy && !bwFEAControl.CancellationPending && !isInPreSolve)
            {
                // Starts only when Start is true, no run is being shown and a live application is
                // wired; progressToShow blocks relaunching on later solves.
                if (startFEA && !progressToShow && !isAppDataInputNull)
                {
                    bwFEAControl.RunWorkerAsync();
                    progressToShow = true;
                }
                else if (progressToShow)
                {
                    // A shown run that is not restarted is closed, so the next BeforeSolveInstance
                    // resets the state.
                    progressToShow = false;
                }
            }
        }

        /// <summary>
        /// Expires the component without recomputing when any result output or Done still needs
        /// publishing; the scheduled solution then recomputes it. progressToShow follows Start so a
        /// cancelled run is not republished as live.
        /// </summary>
        private void Callback(GH_Document doc)
        {
            bool nextCalculation = false;
            for (int i = 0; i < resultCaseListList.Count; i++)
            {
                bool LCNeedsToUpt = toUpdateOutput[i];
                if (LCNeedsToUpt)
                {
                    nextCalculation = LCNeedsToUpt;
                    break;
                }
            }
            nextCalculation |= toUpdateTheDoneOutput;
            if (nextCalculation)
            {
                isInPreSolve = false;
                progressToShow = startFEA;
                ExpireSolution(false);
            }
        }

        /// <summary>
        /// Decides whether the results of the current calculation are valid
        /// </summary>
        /// <param name="axModel"></param>
        /// <returns></returns>

        public bool AreResultsValid(IAxisVMModel axModel)
        {
            // Reports whether the current slot's stored result cases still match its settings and
            // are marked valid in the model.
            IAxisVMResults axResults = axModel.Results;

            List<AxResultCase> resultCases = resultCaseListList[feaCounter];
            Structs.AxAnalysisSettings axGlobalSettings = settingList[feaCounter]?.Value;

            bool results_Valid = true;
            ELongBoolean valid = default;

            // No stored cases, or settings differing from those saved with the first case, mean
            // the slot must be rebuilt.
            if (resultCases.Count == 0 || axGlobalSettings == null)
            {
                return false;
            }
            else if (!axGlobalSettings.Equals(resultCases[0].Value.axAnalysisSettings)) return false; ;

            foreach (AxResultCase rc in resultCases)
            {
                // Critical and envelope cases have no load case of their own to query, so they are
                // skipped.
                if (rc.Value.isCritical || rc.Value.envelopeName != "")
                {
                    continue;
                }

                int storedLCID = rc.Value.lcOrEnvID;
                // Combinations are numbered after all load cases; with 5 load cases, combination 2
                // is queried as ID 7.
                if (rc.Value.loadCombName != "") storedLCID += axModel.LoadCases.Count;
                Structs.ENUM_AnalysisType raT = rc.Value.GetAnalysisType();

                int errorFlag = axResults.GetResultsValid(raT.t, storedLCID, ref valid);
                if (errorFlag < 0) AddError(Converter.GetErrorEnumMember<EResultsError>(errorFlag), "Results", string.Format("Get info about result validity failed for {0}, RC #{1}", raT, rc.Value.resultCaseID));

                // A single case reported as not valid makes the whole slot invalid.
                results_Valid = results_Valid && valid == ELongBoolean.lbTrue;
            }

            return results_Valid;
        }

        /// <summary>
        /// Builds the result case list for the current slot by walking the model's result cases for
        /// each analysis in the setting. With isPreCheck it also requires every expected load case
        /// to exist with valid results, so existing results can be reused without rerunning. It
        /// returns true only when the whole set was found; otherwise it empties the slot.
        /// </summary>
        public bool CollectResultCases(IAxisVMModel axModel, Structs.AxAnalysisSettings mainSetting, bool isPreCheck = false)
        {
            // A pending cancellation returns false at once without touching the slot.
            if (!bwFEAControl.CancellationPending)
            {
                List<Structs.AxAnalysisSettings> AxSettingsC = new List<Structs.AxAnalysisSettings>();

                IAxisVMLoadCases axLoadCases = axModel.LoadCases;
                IAxisVMLoadCombinations axLoadCombs = axModel.LoadCombinations;
                IAxisVMResults axResults = axModel.Results;

                Array seismicGroupIDs = null;
                int seismicGroupCount = 0;

                bool foundAll = true;

                // A seismic assembly is checked as two analyses, vibration first and then linear
                // static, and its match lists are reset so this pass fills them.
                if (mainSetting.Type == GHAxAnalysisType.seismicAssy)
                {
                    AxSettingsC.Add(((AxSeismicAssy)mainSetting).vibrationSettings);

                    ((AxSeismicAssy)mainSetting).settingMatchAxModel = ((AxSeismicAssy)mainSetting).seismicSettings.ConvertAll(x => 0);
                    ((AxSeismicAssy)mainSetting).storeysMatchAxModel = ((AxSeismicAssy)mainSetting).seismicStoreys.ConvertAll(x => false);

                    // A negative return signals failure; the group count then stays 0.
                    if (axLoadCases.SeismicGroupIds(out seismicGroupIDs) >= 0 && seismicGroupIDs != null) seismicGroupCount = seismicGroupIDs.Length;

                    if (((AxSeismicAssy)mainSetting).storeysMatchAxModel.Count > 0)
                    {
                        IAxisVMStoreys axStoreys = axModel.Storeys;
                        int storeyCount = axStoreys.Count;
                        // Storeys are numbered from 1, and GetItem returns the index it was given
                        // when it succeeds.
                        for (int i = 1; i <= storeyCount; i++)
                        {
                            string name = null;
                            double z = 0;
                            int storeyIntValue = 0;
                            double storeyDoubleValue = 0;
                            if (i == axStoreys.GetItem(i, ref name, ref storeyIntValue, ref z, ref storeyDoubleValue))
                            {
                                // A requested storey counts as present only with an exact name and
                                // exact elevation match.
                                int storeyIndex = ((AxSeismicAssy)mainSetting).seismicStoreys.FindIndex(x => x.name == name && x.z == z);
                                if (storeyIndex >= 0) ((AxSeismicAssy)mainSetting).storeysMatchAxModel[storeyIndex] = true;
                            }
                        }
                    }

                    AxSettingsC.Add(((AxSeismicAssy)mainSetting).linST_Settings);
                }
                else
                {
                    AxSettingsC.Add(mainSetting);
                }

                for (int i = 0; i < AxSettingsC.Count; i++)
                {
                    Structs.AxAnalysisSettings currentSetting = AxSettingsC[i];

                    Structs.ENUM_AnalysisType eAnalysisType = currentSetting.GetAnalysisType(false);

                    // A negative count is an AXISVM error code; zero means the analysis produced
                    // nothing. Both end the collection, and errors are only logged outside the
                    // pre-check.
                    int iRCcount = currentSetting.GetResultCaseCount(axModel);
                    if (iRCcount < 0)
                    {
                        if (!isPreCheck) AddError(Converter.GetErrorEnumMember<EResultsError>(iRCcount), "Results", string.Format("Getting result case count has failed for {0} FEA.", eAnalysisType));
                        return false;
                    }
                    else if (iRCcount == 0) {
                        if (!isPreCheck) AddError(null, "Results", string.Format("No result case is available for {0} FEA.", eAnalysisType));
                        return false;
                    }

                    List<AxResultCase> newResultCases = new List<AxResultCase>();

                    int lcCount = axLoadCases.Count;
                    // Load case IDs this analysis is expected to produce, each marked found as
                    // matching cases turn up.
                    List<int> LCs = currentSetting.GetLCs(axModel, lcCount);
                    List<bool> LCs_Found = new List<bool>(LCs.ConvertAll(x => false));

                    List<int> smStoredLCIDs = new List<int>();

                    for (int iRC = 0; iRC < iRCcount; iRC++)
                    {
                        // In the pre-check, once every expected load case is found and one case is
                        // kept per entry, the remaining result cases are skipped.
                        if (isPreCheck && LCs_Found.Count > 0 && LCs_Found.All(x => x) && newResultCases.Count == LCs_Found.Count) continue;


                        AxResultCase axResultCase = new AxResultCase(mainSetting);
                        int iRCplus1 = iRC + 1;
                        // Result case IDs are 1-based, matching the AXISVM numbering.
                        axResultCase.Value.resultCaseID = iRCplus1;
                        // The vibration part of a seismic assembly keeps only one mode shape per
                        // case.
                        if (mainSetting.Type == GHAxAnalysisType.seismicAssy && currentSetting.Type == GHAxAnalysisType.vibration) axResultCase.Value.levelShapeOrTimeCount = 1;
                        GHAxAnalysisType tFEA_temp = currentSetting.Type;
                        // First-order vibration without loads converted to masses may legitimately
                        // have no load case, so a zero ID is not an error then.
                        bool nullRCallowed = tFEA_temp == GHAxAnalysisType.vibration && !((AxVibrationSettings)currentSetting).secondOrder && !((AxVibrationSettings)currentSetting).loadsToMasses;

                        int result = axResultCase.Value.FillLCID(axModel);
                        if (result <= 0 && !isPreCheck && !(result == 0 && nullRCallowed)) AddError(Converter.GetErrorEnumMember<EResultsError>(result), "Results", string.Format("Getting load case or load combination ID has failed for {0} FEA, RC #{1}.", eAnalysisType, iRCplus1));

                        // Same numbering as in AreResultsValid: combinations follow the load
                        // cases.
                        int storedLCID = axResultCase.Value.loadCombName == "" ? axResultCase.Value.lcOrEnvID : axResultCase.Value.lcOrEnvID + lcCount;

                        // Matching applies in the pre-check or when the setting's type is not the
                        // enum's zero value; non-matching cases are dropped.
                        if (isPreCheck || tFEA_temp != 0)
                        {
                            bool match = true;
                            if (mainSetting.Type == GHAxAnalysisType.seismicAssy && tFEA_temp == GHAxAnalysisType.linearStatic)
                            {
                                // In a seismic assembly only load cases that belong to a seismic
                                // group count, and they are checked against the assembly settings.
                                if (seismicGroupIDs != null && seismicGroupCount != 0 && axLoadCases.SeismicGroupID[storedLCID] > 0)
                                {
                                    match = mainSetting.RCSettingsMatch(axModel, iRCplus1, storedLCID);
                                }
                                else continue;
                            }
                            else
                            {
                                match = currentSetting.RCSettingsMatch(axModel, iRCplus1);
                            }
                            if (!match) continue;
                        }

                        // Pre-check bookkeeping: first-order vibration adds one entry per case
                        // with the current foundAll; other non-linear-static types mark their
                        // expected load case, and any unexpected ID clears foundAll.
                        if (isPreCheck)
                        {
                            if (nullRCallowed)
                            {
                                LCs_Found.Add(foundAll);
                            }
                            else if (tFEA_temp != GHAxAnalysisType.linearStatic)
                            {
                                bool LCFound = LCs.Contains(storedLCID);
                                foundAll &= LCFound;
                                if (LCFound)
                                {
                                    int foundIndex = LCs.FindIndex(x => x == storedLCID);
                                    // The entry becomes true only if every case so far was
                                    // expected.
                                    LCs_Found[foundIndex] |= foundAll;
                                }

                                if (storedLCID > 0) smStoredLCIDs.Add(storedLCID);
                            }
                        }

                        List<GHAxAnalysisType> nLvlOrMStoredLCIDAT = new List<GHAxAnalysisType> { GHAxAnalysisType.nonlinearStatic, GHAxAnalysisType.vibration, GHAxAnalysisType.buckling };
                        // These types carry load levels or mode shapes per case, so their count is
                        // read and a non-positive result is logged.
                        if (nLvlOrMStoredLCIDAT.Contains(tFEA_temp))
                        {
                            int resultNo = axResultCase.Value.FillLevelOrModeShapeCount(axModel);
                            if (!(resultNo > 0))
                            {
                                string resultType = tFEA_temp == GHAxAnalysisType.nonlinearStatic ? "load level" : "mode shape";
                                AddError(Converter.GetErrorEnumMember<EResultsError>(resultNo), "Results", string.Format("Getting {0} count has failed for {1} FEA, RC #{2}.", resultType, eAnalysisType, iRCplus1)); ;
                            }
                        }

                        if (isPreCheck)
                        {
                            // A kept case must also have results that the model marks valid.
                            ELongBoolean valid = default;
                            int errorFlag = axResults.GetResultsValid(eAnalysisType.t, storedLCID, ref valid);
                            foundAll = foundAll && valid == ELongBoolean.lbTrue;
                        }
                        // foundAll never returns to true, so after the first miss no further cases
                        // are added.
                        if (foundAll) newResultCases.Add(axResultCase);
                    }

                    // Envelopes exist only for the listed static kinds; every model envelope of
                    // the same analysis type becomes an extra case, numbered from 1.
                    if (foundAll && currentSetting.Type != GHAxAnalysisType.vibration && currentSetting.Type != GHAxAnalysisType.buckling && currentSetting.Type != GHAxAnalysisType.seismic)
                    {
                        IAxisVMEnvelopes axEnvelopes = axModel.Envelopes;
                        int envCount = axEnvelopes.Count;
                        for (int j = 1; j <= envCount; j++)
                        {
                            EAnalysisType enType = axEnvelopes.get_AnalysisType(j);
                            if (enType == eAnalysisType.t)
                            {
                                AxResultCase axResultCase = new AxResultCase(mainSetting);
                                axResultCase.Value.lcOrEnvID = j;
                                axResultCase.Value.lcOrEnvUID = axEnvelopes.get_EnvelopeUID(j);
                                axResultCase.Value.envelopeName = axEnvelopes.get_Name(j);

                                newResultCases.Add(axResultCase);
                            }
                        }

                        if (currentSetting.Type == GHAxAnalysisType.linearStatic)
                        {

                            // A critical case is added when loads were sent through the app data,
                            // the model has load groups, or the setting is a seismic assembly.
                            bool inAppDataList = !appData.lc_sent.All(x => x.axLG == null && x.WL.Count == 0 && x.SL.Count == 0) || axModel.LoadGroups.Count > 0;
                            bool seismicAssy = mainSetting.Type == GHAxAnalysisType.seismicAssy;
                            if (seismicAssy || inAppDataList)
                            {
                                AxResultCase axDofCond = new AxResultCase(mainSetting);
                                axDofCond.Value.isCritical = true;
                                newResultCases.Add(axDofCond);
                            }
                        }
                    }

                    bool isSeismicAssy = mainSetting.Type == GHAxAnalysisType.seismicAssy;
                    // The assembly is incomplete when a match value reaches minus the seismic
                    // group count, or when a requested storey was not found in the model.
                    bool mSPairMissing = isSeismicAssy && currentSetting.Type == 0 && ((AxSeismicAssy)mainSetting).settingMatchAxModel.Any(x => x <= -seismicGroupCount);
                    bool sSPairMissing = isSeismicAssy && ((AxSeismicAssy)mainSetting).storeysMatchAxModel.Any(x => !x);

                    // The pre-check also fails on any missing load case or when no case was kept.
                    if (isPreCheck && (LCs_Found.Count > 0 && LCs_Found.Any(x => !x) || newResultCases.Count == 0 || mSPairMissing || sSPairMissing))
                    {
                        foundAll = false;
                    }

                    // Cases of each sub-analysis are appended in order; one failure empties the
                    // whole slot.
                    if (foundAll) resultCaseListList[feaCounter].AddRange(newResultCases);
                    else resultCaseListList[feaCounter].Clear();
                }
                return foundAll;
            }
            else return false;
        }
        /// <summary>
        /// Collects errors for the Error output instead of raising runtime messages, so the worker
        /// can report them too.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }
        /// <summary>
        /// Converts the fraction to a percentage (0.42 gives 42) and turns a pending cancellation
        /// into an abort flag.
        /// </summary>
        private void AxCalculation_MainProgress(double Progress, ref ELongBoolean Abort)
        {
            bwFEAControl.ReportProgress(Convert.ToInt32(Progress * 100));
            if (bwFEAControl.CancellationPending) Abort = ELongBoolean.lbTrue;
        }
        /// <summary>
        /// Runs the analyses one after the other in the order of the settings inputs. A slot whose
        /// result cases are still valid, or whose results the model already holds, is not run
        /// again; otherwise the analysis is run and its result cases are collected.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            // All slots are analysed on the model at index 1 of the application.
            IAxisVMModel axModel = appData.axApp.Models[1];
            for (feaCounter = 0; feaCounter < settingList.Count && !bwFEAControl.CancellationPending; feaCounter++)
            {
                Structs.AxAnalysisSettings setting = settingList[feaCounter]?.Value;
                // Empty slots produce no progress entry.
                if (setting == null) continue;

                currentProgressSB = new StringBuilder(feaStarted);
                progressSBList.Add(currentProgressSB);

                // Valid stored results are kept as they are. Otherwise the slot is cleared and the
                // pre-check tries to reuse results already in the model, and only if that fails is
                // the analysis run, saved to filePath and collected.
                bool fresh = !AreResultsValid(axModel);
                if (fresh) resultCaseListList[feaCounter].Clear();
                if (fresh && !CollectResultCases(axModel, setting, true))
                {
                    setting.RunAnalysis(appData.axApp, filePath);
                    errorList.AddRange(setting.ErrorList);
                    CollectResultCases(axModel, setting);
                }
                // A cancelled slot gets no finish message and is not marked collected.
                if (bwFEAControl.CancellationPending) break;

                // For example, a run yielding 12 cases appends "... FEA is finished. 12 result
                // case(s) available."
                currentProgressSB.Append(string.Format("{0} FEA is finished. {1} result case(s) available.\n", setting.GetAnalysisType(), resultCaseListList[feaCounter].Count));
                resultsCollected[feaCounter] = true;
                freshResults[feaCounter] |= fresh;
            }
            // Set after the loop, so Done turns true after a cancellation as well.
            done = true;
            theDoneOutputChanged = true;
        }
        public void BW_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Starts a new solution so the finished state reaches the outputs.
            ExpireSolution(true);
        }

        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            if (side == GH_ParameterSide.Output) return false;
            else
            {
                // Settings inputs may be inserted anywhere after the three fixed inputs.
                if (index == 0 || index == 1 || index == 2) return false; else return true;
            }
        }
        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            if (side == GH_ParameterSide.Output) return false;
            else
            {
                // At least one settings input must remain.
                if (index == 0 || index == 1 || index == 2) return false;
                else if (Params.Input.Count <= 4) return false;
                else return true;
            }
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // Output parameters are created only from the input path below, never on their own.
            if (side == GH_ParameterSide.Output) return new AxResultCaseParameter();
            else
            {
                // The new slot goes at index minus three in every slot list, or is appended when
                // the index is past the end; the matching result output is added at the same
                // index.
                if (toUpdateOutput.Count > index - fixOutputCount)
                {
                    toUpdateOutput.Insert(index - fixOutputCount, true);
                    resultsCollected.Insert(index - fixOutputCount, false);
                    freshResults.Insert(index - fixOutputCount, false);
                    settingList.Insert(index - fixOutputCount, new AxAnalysisSettings());
                    resultCaseListList.Insert(index - fixOutputCount, new List<AxResultCase>());
                }
                else
                {
                    toUpdateOutput.Add(true);
                    resultsCollected.Add(false);
                    freshResults.Add(false);
                    settingList.Add(new AxAnalysisSettings());
                    resultCaseListList.Add(new List<AxResultCase>());
                }
                Params.RegisterOutputParam(new AxResultCaseParameter(), index);
                return new AxAnalysisSettingsParameter();
            }
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            if (side == GH_ParameterSide.Output) return false;
            else
            {
                // Removes the slot from every slot list and drops the result output at the same
                // index.
                if (toUpdateOutput.Count > index - fixOutputCount)
                {
                    toUpdateOutput.RemoveAt(index - fixOutputCount);
                    resultsCollected.RemoveAt(index - fixOutputCount);
                    freshResults.RemoveAt(index - fixOutputCount);
                    settingList.RemoveAt(index - fixOutputCount);
                    resultCaseListList.RemoveAt(index - fixOutputCount);
                }
                Params.UnregisterOutputParameter(Params.Output[index]);
                return true;
            }
        }

        public void VariableParameterMaintenance()
        {
            // Renumbers settings inputs from 1: input 3 becomes AxFEA_1, input 4 AxFEA_2. Only the
            // first is required.
            int inputCount = Params.Input.Count;
            int paraOffset = fixOutputCount - 1;
            for (int i = fixOutputCount; i < inputCount; i++)
            {
                IGH_Param param = Params.Input[i];
                if (i == fixOutputCount) param.Optional = false;
                else param.Optional = true;
                param.NickName = String.Format("AxFEA_{0}", i - paraOffset);
                param.Name = String.Format("AxFEA {0}", i - paraOffset);
                param.Description = String.Format("Analysis settings of the FEA simulation at index {0}.", i - paraOffset);
                param.MutableNickName = false;
                param.Access = GH_ParamAccess.item;
            }

            InitialFillNecessityList();

            int outputCount = Params.Output.Count;
            // Result outputs are numbered the same way, so AxResC_n pairs with AxFEA_n.
            for (int i = fixOutputCount; i < outputCount; i++)
            {
                IGH_Param param = Params.Output[i];
                param.NickName = String.Format("AxResC_{0}", i - paraOffset);
                param.Name = String.Format("AxResultCase_{0}", i - paraOffset);
                param.Description = String.Format("Result cases of the FEA simulation at index {0}.", i - paraOffset);
                param.MutableNickName = false;
                param.Access = GH_ParamAccess.list;
            }

            // Resizes the slot lists to the input count minus three. With 4 entries and 6 inputs,
            // the last entry is removed; with 2 entries and 6 inputs, two are added.
            int ioldCount = settingList.Count;
            int inewCount = inputCount - fixOutputCount;
            if (ioldCount < inewCount)
            {
                for (int i = ioldCount; i < inewCount; i++)
                {
                    toUpdateOutput.Add(true);
                    resultsCollected.Add(false);
                    freshResults.Add(false);
                    settingList.Add(new AxAnalysisSettings());
                    resultCaseListList.Add(new List<AxResultCase>());
                }
            }
            else if (ioldCount > inewCount)
            {
                for (int i = ioldCount; i > inewCount; i--)
                {
                    toUpdateOutput.RemoveAt(i - 1);
                    resultsCollected.RemoveAt(i - 1);
                    freshResults.RemoveAt(i - 1);
                    settingList.RemoveAt(i - 1);
                    resultCaseListList.RemoveAt(i - 1);
                }
            }
        }

        protected override void ExpireDownStreamObjects()
        {
            // Output index i is expired for input index i, relying on inputs and outputs having
            // equal counts.
            int paraCount = Params.Input.Count;
            for (int i = 0; i < paraCount; i++)
            {
                if (i <= 1)
                {
                    // Progress and Error always expire.
                    Params.Output[i].ExpireSolution(false);
                }
                else if (i == 2)
                {
                    // Done expires only when flagged, so downstream components are not recomputed
                    // on every polling solve.
                    if (toUpdateTheDoneOutput)
                    {
                        Params.Output[i].ExpireSolution(false);
                    }
                }
                else
                {
                    // A result output expires when it is flagged, or always when Start is false.
                    if (!startFEA || toUpdateOutput[i - fixOutputCount])
                    {
                        Params.Output[i].ExpireSolution(false);
                    }
                }
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AnalysisControl;
            }
        }

        /// <summary>
        /// Gets the component global unique identifier.
        /// </summary>
        /// <value>The component global unique identifier.</value>
        public override Guid ComponentGuid
        {
            // This must stay fixed, since saved documents use it to find the component.
            get { return new Guid("5d51b53c-f617-4313-93ea-537e51ca68d5"); }
        }
    }
}
