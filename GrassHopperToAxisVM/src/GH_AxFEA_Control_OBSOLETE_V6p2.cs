/*
 * Runs a queue of AxisVM analyses in order on a background worker and shows their progress text
 * and errors. The work is spread over several Grasshopper solutions that share state through
 * fields. BeforeSolveInstance reads Start, cancels a running worker when Start turns false, and
 * resets all state once the worker is idle and no finished run is waiting to be shown.
 * SolveInstance reads inputs only in the pre-solve phase: it checks the application, settles the
 * save path and queues settings from input index 3 onward. AfterSolveInstance then starts the
 * worker. When the worker completes it expires the solution; that pass outputs the results, and
 * the AfterSolveInstance after it clears progressToShow so the next pass resets everything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Linq;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Class representing Grasshopper component to perform FE analysis control.
    /// </summary>
    public partial class GH_AxFEA_Control_OBSOLETE_V6p2 : AxGH_Component, IGH_VariableParameterComponent
    {

        #region Members
        /// <summary>
        /// Backgroundworker to execute static and dynamic calculation(s).
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwFEAControl = new System.ComponentModel.BackgroundWorker();

        //Tables of messages to display on the panel.
        const string feaStarted = "Calculation is started.\n";
        /// <summary>
        /// Replaces the text of the running analysis when Start is switched off during a run.
        /// </summary>
        const string feaCancelled = "Calculation is cancelled by the user. \nCancellation request has been sent to AXISVM. \n";

        /// <summary>
        /// Filled both by AddError and by the errors each analysis returns; sent to the Errors
        /// output.
        /// </summary>
        private List<AXISVMError> errorList = new List<AXISVMError>();
        /// <summary>
        /// The analysis queue, filled in pre-solve and read in order by the worker.
        /// </summary>
        private List<AxAnalysisSettings_OBSOLETE_V6p2> settingList = new List<AxAnalysisSettings_OBSOLETE_V6p2>();
        /// <summary>
        /// True means the next SolveInstance reads and checks inputs. It is set false once they are
        /// read, so inputs are not re-read while a run is queued, running or waiting to be shown.
        /// </summary>
        private bool isInPreSolve = true;
        /// <summary>
        /// Set true when the worker starts, and cleared by the AfterSolveInstance of the pass that
        /// shows the finished results.
        /// </summary>
        private bool progressToShow = false;
        /// <summary>
        /// Index of the analysis now running; -1 while none has started. It also serves as the
        /// worker's loop variable.
        /// </summary>
        private int feaCounter = -1;
        /// <summary>
        /// One builder per started analysis, in run order; the Progress output turns each into a
        /// string.
        /// </summary>
        private List<System.Text.StringBuilder> progressSBList = new List<System.Text.StringBuilder>();
        /// <summary>
        /// The builder of the analysis now running, null until the first one starts; cancellation
        /// writes into it.
        /// </summary>
        private System.Text.StringBuilder currentProgressSB = null;
        /// <summary>
        /// The resolved save path, passed to every analysis.
        /// </summary>
        private string filePath = null;
        /// <summary>
        /// Read in BeforeSolveInstance as well as in SolveInstance, so switching Start off can
        /// cancel a run even after SolveInstance has stopped reading inputs.
        /// </summary>
        private bool startFEA = false;
        #endregion

        /// <summary>
        /// Main constructor of the component, it inherits from its base.
        /// </summary>
        public GH_AxFEA_Control_OBSOLETE_V6p2()
          : base("AXISVM Analysis Control-V6p2", "AxAC", "Component to control the FE simulations in AXISVM", "AXISVM", "5. FEA")
        {

        }

        #region Overridden methods

        /// <summary>
        /// Sets custom attribute object that allows resizing of parameter names to display the details.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registering all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Must hold a live AxisVM application; SolveInstance stops when it or its axApp is
            // null.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to start simulation within.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            // Optional, because the model's own file path can be used instead.
            pManager.AddTextParameter("FilePath", "FP", "If the file path (to save the model to) has not been specified at the AXISVM Settings component, user must set it here.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            // Defaults to false, so nothing runs until the user switches it on.
            pManager.AddBooleanParameter("Start", "S", "Start all analyses after each other in the order of inputs.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;

            // The first settings slot is required; the user can add further optional slots (see
            // VariableParameterMaintenance).
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AxAnalysisSettings 1", "AxFEA_1", "AXISVM Analysis settings of an FEA simulation at index 1.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AxAnalysisSettings 2", "AxFEA_2", "AXISVM Analysis settings of an FEA simulation at index 2.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            // Worker event handlers are attached here, together with the input registration.
            bwFEAControl.DoWork += BW_DoWork;
            bwFEAControl.ProgressChanged += BW_ProgressChanged;
            bwFEAControl.RunWorkerCompleted += BW_RunWorkerCompleted;
            // Both flags are required: without them BackgroundWorker throws on CancelAsync and on
            // ReportProgress.
            bwFEAControl.WorkerSupportsCancellation = true;
            bwFEAControl.WorkerReportsProgress = true;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Registering all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Progress", "Pr", "Progress of the calculations.", GH_ParamAccess.list);
            pManager.AddTextParameter("Errors", "Err", "If any error message occurs during the analysis and design process, user can display inside a Panel component.", GH_ParamAccess.list);
        }

        /// <summary>
        /// Before each solution of the grasshopper component the solution instance is initialised.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // BeforeSolveInstance has no data access object, so Start is read straight from the
            // input's volatile data.
            IGH_Structure gh_start = Params.Input[2].VolatileData;
            if (gh_start.DataCount > 0)
            {
                IGH_StructureEnumerator it_start = gh_start.AllData(false);
                foreach (IGH_Goo start in it_start)
                {
                    try
                    {
                        // An item that is not a boolean is skipped and the previous value kept;
                        // with several items the last one wins.
                        GH_Goo<bool> val_start = (GH_Goo<bool>)start;
                        startFEA = val_start.Value;
                    }
                    catch (Exception) { }
                }
            }

            // Sends the cancel only once, while the worker runs and no cancellation is already
            // pending.
            if (bwFEAControl.IsBusy == true && startFEA == false && bwFEAControl.CancellationPending == false)
            {
                bwFEAControl.CancelAsync();
                // If the current analysis text still holds the start message it is wiped first, so
                // the cancellation message replaces it rather than following it.
                if (currentProgressSB.ToString().Contains(feaStarted))
                    currentProgressSB.Clear();
                currentProgressSB.Append(feaCancelled);
            }

            // Resets only when the worker is idle and the finished run has already been shown. A
            // pass that is still due to show results keeps its lists.
            if (bwFEAControl.IsBusy == false && progressToShow == false)
            {
                errorList.Clear();
                settingList.Clear();
                isInPreSolve = true;
                progressSBList.Clear();
                currentProgressSB = null;
                filePath = null;
                feaCounter = -1;
            }
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Inputs are read only in this phase; later passes just output progress.
            if (isInPreSolve == true)
            {
                //Acquire Inputs
                AxisAppData axAppData = null;
                DA.GetData(0, ref axAppData);

                if (axAppData == null || axAppData.Value == null || axAppData.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxApp input is null at the moment.");
                    return;
                }
                // Stored so the worker can later call RunAnalysis on its axApp.
                appData = axAppData.Value;

                // FilePath is marked irrelevant when the model already has a path and nothing is
                // connected to it.
                SetToIrrelevantIf("FilePath", appData.ModelFilePath != null && appData.ModelFilePath != "" && Params.Input[1].SourceCount == 0);

                DA.GetData(1, ref filePath);
                // Fails only when neither a connected FilePath nor the model's own path gives a
                // usable path.
                if ((Params.Input[1].SourceCount == 0 || filePath == null || filePath == "") &&
                    (appData.ModelFilePath == null || appData.ModelFilePath == ""))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "File path must be defined to be able to save the model before and after FEA.");
                    return;
                }
                // Examples: ...\frame gets .axs added; ...\frame.txt is refused, and so is
                // ...\frame.AXS, since the comparison is case-sensitive; a path ending in a
                // separator becomes that directory plus Model.axs.
                if (filePath != null && filePath != "")
                {
                    string dir = System.IO.Path.GetDirectoryName(filePath);
                    if (!System.IO.Directory.Exists(dir))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "It seems that the given directory does not exist (" + dir + "), please, double-check the file path.");
                        return;
                    }
                    string fileName = System.IO.Path.GetFileName(filePath);
                    if (fileName != null && fileName != "")
                    {
                        string fileExt = System.IO.Path.GetExtension(filePath);
                        if (fileExt == null || fileExt == "")
                        {
                            filePath += ".axs";
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Extension .axs added to the file name.");
                        }
                        else if (fileExt != ".axs")
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The specified file is not valid, it is not an *.axs file.");
                            return;
                        }
                    }
                    else
                    {
                        filePath = dir + @"\Model.axs";
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "File name is set to Model.axs since it has not been defined by the user.");
                    }
                    // The resolved path is written back into the app data, so the model's path
                    // follows the one given here.
                    appData.ModelFilePath = filePath;
                }
                else if (appData.ModelFilePath != null && appData.ModelFilePath != "")
                {
                    filePath = appData.ModelFilePath;
                    // Shows the model's existing path as data on the FilePath input.
                    Params.Input[1].AddVolatileData(new Grasshopper.Kernel.Data.GH_Path(0), 0, filePath);
                }

                DA.GetData(2, ref startFEA);
                // Settings inputs start at index 3, after AxApp, FilePath and Start.
                int ind_max = Params.Input.Count - 1;
                int ind = 3;
                while (ind <= ind_max)
                {
                    IGH_Param param = Params.Input[ind];
                    // Reports the error without stopping the loop.
                    if (param.VolatileDataCount > 1)
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, param.NickName + " requires only one single input. Other FEA settings must be connected to another input channel.");
                    AxAnalysisSettings_OBSOLETE_V6p2 axAnalysisSettings = null;
                    DA.GetData(ind, ref axAnalysisSettings);
                    // Empty or null settings slots are skipped, so gaps between inputs are
                    // allowed.
                    if (axAnalysisSettings == null || axAnalysisSettings.Value == null)
                    {
                        ind++;
                        continue;
                    }
                    // Seismic settings are refused here and not queued.
                    if (axAnalysisSettings.Value.Type == GHAxAnalysisType.seismic)
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Seismic Analysis Settings need to be connected to the AXISVM Seismic Analysis Process component, not directly to the Analysis Control component.");
                    else
                        settingList.Add(axAnalysisSettings);
                    ind++;
                }

                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Once the analyses have been started, the modifications of FEA inputs are not monitored." +
                    "\n To consider new calculation order or parameter modifications, first cancel the running process (set the Start input to false) and restart it (with true).");

                // From here until the next reset, input changes are ignored, as the remark above
                // tells the user.
                isInPreSolve = false;
            }

            // Outputs what has been gathered so far, both during a run and in the pass after it
            // completes.
            if (progressToShow == true)
            {
                DA.SetDataList(0, progressSBList.ConvertAll(x => x.ToString()));
                DA.SetDataList(1, errorList);
            }
        }

        /// <summary>
        /// After each solution of the grasshopper component the solution instance is re-set.
        /// </summary>
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Acts only when the worker is idle, nothing is pending and the inputs have been read.
            if (bwFEAControl.IsBusy == false && bwFEAControl.CancellationPending == false && isInPreSolve == false)
            {
                if (startFEA == true && progressToShow == false)
                {
                    // Starts the worker and marks that there is progress to show, so later passes
                    // skip the reset and output results.
                    bwFEAControl.RunWorkerAsync();
                    progressToShow = true;
                }
                else if (progressToShow == true)
                    progressToShow = false;
            }
        }

        /// <summary>
        /// Adds an error message to the errorList.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // Errors reported through this override go into the component's own list for the
            // Errors output.
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }
        #endregion


        /// <summary>
        /// Delegate method that allows to obtain program progress.
        /// </summary>
        void AxCalculation_MainProgress(double Progress, ref AxisVM.ELongBoolean Abort)
        {
            // The fraction is scaled to a percentage and rounded: 0.456 is reported as 46.
            bwFEAControl.ReportProgress(System.Convert.ToInt32(Progress * 100));

            // Sets the abort flag through the ref argument, so a pending cancel reaches AxisVM
            // during the calculation.
            if (bwFEAControl.CancellationPending == true)
                Abort = AxisVM.ELongBoolean.lbTrue;
        }

        /// <summary>
        /// Runs the analyses one after the other in the order of the settings inputs, with one
        /// progress text per analysis; their errors go to the Errors output.
        /// </summary>
        public void BW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Cancellation is checked before each analysis, so a cancel stops the queue between
            // analyses. The shared feaCounter records how far the run got.
            for (feaCounter = 0; feaCounter < settingList.Count && !bwFEAControl.CancellationPending; feaCounter++)
            {
                Structs.AxAnalysisSettings_OBSOLETE_V6p2 setting = settingList[feaCounter].Value;
                // The new builder is added to the list before the analysis runs, so passes during
                // the run can show its start message.
                currentProgressSB = new System.Text.StringBuilder(feaStarted);
                progressSBList.Add(currentProgressSB);

                // Runs on the worker thread, blocking this loop until the analysis returns.
                setting.RunAnalysis(appData.axApp, filePath);
                // Each analysis's errors are wrapped and added after it finishes, in run order.
                errorList.AddRange(setting.ErrorList.ConvertAll(x => new AXISVMError { Value = x }));
                // The finish line is left out after a cancel, so the cancellation message stays
                // last.
                if (!bwFEAControl.CancellationPending) currentProgressSB.Append(string.Format("{0} FEA is finished.\n", setting.Type));
            }
        }

        /// <summary>
        /// Runs after the background worker has completed.
        /// </summary>
        public void BW_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs a)
        {
            // Expiring the solution starts the pass that outputs the finished progress and errors.
            ExpireSolution(true);
        }
        #region IGH_VariableParameterComponent Members

        /// <summary>
        /// Specifies whether parameters on a particular side can be inserted.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // Outputs are fixed; only settings inputs vary.
            if (side == GH_ParameterSide.Output)
                return false;

            // The AxApp, FilePath and Start slots are fixed, so nothing can be inserted before them.
            if (index == 0 || index == 1 || index == 2)
                return false;

            return true;
        }

        /// <summary>
        /// Determines whether parameter can be removed.
        /// </summary>
        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            if (side == GH_ParameterSide.Output)
                return false;

            // The three fixed inputs can never be removed.
            if (index == 0 || index == 1 || index == 2)
                return false;

            // Keeps at least one settings input: with five inputs one can be removed, with four
            // none can.
            if (!(Params.Input.Count > 4))
                return false;

            return true;
        }

        /// <summary>
        /// Creates a new parameter to use in source list when user duplicates the parameter.
        /// </summary>
        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // Every added slot is another analysis settings input.
            return new AxAnalysisSettingsParameter_OBSOLETE_V6p2();
        }

        /// <summary>
        /// Specifies whether an input parameter is removed.
        /// </summary>
        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return true;
        }

        /// <summary>
        /// Adjusts the parameter's name.
        /// </summary>
        public void VariableParameterMaintenance()
        {
            // Renumbers the settings inputs from 1: index 3 becomes Analysis setting 1 / FEA_1,
            // and index 5 becomes Analysis setting 3 / FEA_3.
            int ind_max = Params.Input.Count - 1;
            int ind = 3;
            while (ind <= ind_max)
            {
                IGH_Param param = Params.Input[ind];
                // Only the first settings input is required; all later ones are optional.
                if (ind == 3)
                    param.Optional = false;
                else
                    param.Optional = true;
                // Fixed nicknames keep the numbering consistent after inputs are added or removed.
                param.MutableNickName = false;
                param.Access = GH_ParamAccess.item;
                param.Name = String.Format("Analysis setting {0}", ind - 2);
                param.NickName = String.Format("FEA_{0}", ind - 2);
                param.Description = String.Format("Analysis settings of an FEA simulation at index {0}.", ind - 2);
                ind++;
            }

            // Refilled once the renaming is done.
            InitialFillNecessityList();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Allows the grasshopper component to be exposed in the grasshopper tab
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Icon of the component. 
        /// </summary>
        protected override Bitmap Icon => Properties.Resource1.ic_AnalysisControl;

        /// <summary>
        /// Unique component identifier.
        /// </summary>
        public override Guid ComponentGuid => new Guid("df5f218d-8b3d-4227-8916-d04ffacfe541");

        #endregion
    }
}
