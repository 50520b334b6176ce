/*
 * Sets up and runs an AXISVM steel or timber cross-section optimization over several Grasshopper
 * solves, with the long work on a BackgroundWorker. A pre-solve pass reads and checks the inputs
 * once, picks the steel or timber optimization object and flags every result case for that design
 * type. AfterSolveInstance then starts the worker if Start is true. The worker optimizes each
 * result case and group pair, writing progress text, errors and results into fields that the
 * solves read. When it completes it sets harvestResults and expires the solution, so the next
 * solve outputs the result tree and, for predefined-shape groups, the best cross-sections.
 * BeforeSolveInstance cancels a running job when Start turns false, and resets all state only when
 * no job is running or waiting to be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

using AxisVM;
using IGH_Param = Grasshopper.Kernel.IGH_Param;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public partial class GH_AxisCSOptimization_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Every run's progress builder starts with this text; a cancellation removes it by
        /// clearing the builder that still holds it.
        /// </summary>
        private const string optStarted = "AXISVM cross-section optimization process is started. \n";
        private const string optCancelled = "Optimization process has been cancelled by the user. \n";

        /// <summary>
        /// Collected by AddError and by the worker from each result value, and shown on the Error
        /// output.
        /// </summary>
        List<Structs.AXISVMError> errors = new List<Structs.AXISVMError>();
        /// <summary>
        /// Both trees are keyed by path {result case index, group index}, the same path the worker
        /// writes and the harvesting solve reads.
        /// </summary>
        GH_Structure<AxResultValue> axResultValueTree = new GH_Structure<AxResultValue>();
        GH_Structure<CrossSection> axCrossSectionTree = new GH_Structure<CrossSection>();

        /// <summary>
        /// Its handlers are wired in RegisterInputParams; it must support cancellation and report
        /// progress for BeforeSolveInstance and AxCSOpt_CallMainProgress.
        /// </summary>
        BackgroundWorker bwCSOpt = new BackgroundWorker();

        /// <summary>
        /// Holds one builder per run; currentProgressCSOpt is the one the worker appends to, and it
        /// stays null until the worker starts.
        /// </summary>
        List<StringBuilder> progressSBList = new List<StringBuilder>();
        StringBuilder currentProgressCSOpt = null;
        /// <summary>
        /// State flags shared by the solve hooks and the worker: isInPreSolve stays true until the
        /// inputs pass validation, progressToShow runs from worker start until results are
        /// harvested, harvestResults is set on completion, and done marks the end of the worker.
        /// </summary>
        bool isInPreSolve = true;
        bool progressToShow = false;
        bool harvestResults = false;
        bool done = false;
        /// <summary>
        /// Index of the current result case and group pair in the worker loop; -1 while idle.
        /// </summary>
        int optCounter = -1;
        /// <summary>
        /// Names of the current pair, used to build its progress line.
        /// </summary>
        string rcName = "";
        string optGroupName = "";
        string optGroupTypeString = "";

        public List<AxOptTypeSpecificSettings> optSettings = new List<AxOptTypeSpecificSettings>();
        /// <summary>
        /// Non-null setting values taken from optSettings; checked for a consistent design member
        /// type.
        /// </summary>
        public List<Structs.AxOptTypeSpecificSettings> sOptSettings = new List<Structs.AxOptTypeSpecificSettings>();
        public List<AxResultCase> axResultCaseInput = new List<AxResultCase>();
        /// <summary>
        /// New wrappers built from axResultCaseInput and flagged for steel or timber design; these
        /// are the ones the worker optimizes.
        /// </summary>
        public List<AxResultCase> axResultCaseList = new List<AxResultCase>();
        AxisAppData axAppData = null;

        AxisVMApplication axApp = null;
        AxisVMModels axModels = null;
        AxisVMModel axModel = null;

        /// <summary>
        /// Either the steel or the timber optimization object of the model; it can be null when the
        /// module is unavailable.
        /// </summary>
        AxisVMCrossSectionOptimization axCSOptimization = null;
        /// <summary>
        /// Value of the Start input, read in both BeforeSolveInstance and SolveInstance.
        /// </summary>
        bool startOptimization = false;
        public GH_AxisCSOptimization_OBSOLETE_V8p0() : base("AXISVM Cross-Section Optimization-V8p0", "AxCSO", "Component to set up and start cross-section optimization process in AXISVM", "AXISVM", "9. Optimization") { }
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to start cross-section optmization within.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new AxOptTypeSpecificSettingsParameter(), "AxOptSettings", "AxOS", "Optimization groups and settings for cross-section optimization.", GH_ParamAccess.list);
            pManager[1].Optional = false;

            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "Result case to be considered in the optimization.", GH_ParamAccess.list);
            pManager[2].Optional = false;

            pManager.AddBooleanParameter("Start", "S", "If true, the cross-section optimization process is started inside AXISVM with the given settings. Default value: false.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;

            InitialFillNecessityList();

            // Wiring here ties the worker to this component; cancellation and progress support are
            // needed by the cancel logic and the progress callback.
            bwCSOpt.DoWork += new DoWorkEventHandler(BW_DoWork);
            bwCSOpt.ProgressChanged += new ProgressChangedEventHandler(BW_ProgressChanged);
            bwCSOpt.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
            bwCSOpt.WorkerSupportsCancellation = true;
            bwCSOpt.WorkerReportsProgress = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Progress", "Pr", "Progress of the cross-section optimization process.", GH_ParamAccess.list);
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the cross-section optimization process, user can display it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if component has finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);

            // Outputs 3 and 4 are trees whose paths match axResultValueTree, {result case, group}.
            pManager.AddParameter(new AxResultsParameter(), "AxResults", "AxRes", "Outcome of AXISVM cross-section optimization process. If predefined shapes have been considered, the result is a list for each optimization group.", GH_ParamAccess.tree);
            pManager.AddParameter(new CrossSectionParameter(), "Optimal_CS", "OptCS", "For predefined shapes only: the optimal cross-section from the list of cross-section candidates (exists only in case of successful optimization).", GH_ParamAccess.tree);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();
            // Start is read from volatile data before solving, so a running job can be cancelled
            // before SolveInstance runs; with several items, the last one wins.
            IGH_Structure inputStartOptimization = Params.Input[3].VolatileData;
            if (inputStartOptimization.DataCount > 0)
            {
                IGH_StructureEnumerator itemEnumerator = inputStartOptimization.AllData(false);
                foreach (IGH_Goo item in itemEnumerator)
                {
                    GH_Goo<bool> sourceInputStartOptimization = (GH_Goo<bool>)item;
                    startOptimization = sourceInputStartOptimization != null ? sourceInputStartOptimization.Value : false;
                }
            }
            // Cancels only once: the job must be running, Start must be false, and no cancel may
            // already be pending.
            if (bwCSOpt.IsBusy && !startOptimization && !bwCSOpt.CancellationPending)
            {
                bwCSOpt.CancelAsync();
                // If the builder still holds the start text, its whole content is cleared before
                // the cancel text is added.
                if (currentProgressCSOpt.ToString().Contains(optStarted))
                    currentProgressCSOpt.Clear();
                currentProgressCSOpt.Append(optCancelled);
            }

            // Resets only when idle with nothing waiting to be shown. After completion
            // progressToShow is still true, so the harvesting solve still finds the trees filled.
            if (!bwCSOpt.IsBusy && !progressToShow)
            {
                errors.Clear();
                axResultValueTree.Clear();
                axCrossSectionTree.Clear();

                isInPreSolve = true;
                harvestResults = false;
                done = false;

                optCounter = -1;

                optSettings.Clear();
                sOptSettings.Clear();
                progressSBList.Clear();
                currentProgressCSOpt = null;
                axResultCaseInput.Clear();
                axResultCaseList.Clear();

                rcName = "";
                optGroupName = "";
                optGroupTypeString = "";
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Done is written first on every solve; it stays false until the worker ends.
            DA.SetData(2, done);
            
            // Runs once per run. Each early return leaves isInPreSolve true, so the next solve
            // tries again with fresh inputs.
            if (isInPreSolve)
            {
                // A missing input is not handled here; the null and count checks below report it.
                if (!DA.GetData(0, ref axAppData)) { }
                if (!DA.GetDataList(1, optSettings)) { }
                if (!DA.GetDataList(2, axResultCaseInput)) { }
                if (!DA.GetData(3, ref startOptimization)) { }

                if (axAppData == null || axAppData.Value == null || axAppData.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp is null at the moment.");
                    return;
                }
                appData = axAppData.Value;
                axApp = appData.axApp;
                // Any exception while reaching the model ends the solve with no message, and
                // pre-solve is retried next time.
                try
                {
                    axModels = axApp.Models;
                    axModel = axModels[1];
                }
                catch (Exception)
                {
                    return;
                }

                // Null settings are dropped, so sOptSettings can be shorter than optSettings.
                foreach (AxOptTypeSpecificSettings item in optSettings)
                {
                    if (item != null && item.Value != null)
                        sOptSettings.Add(item.Value);
                }

                if (sOptSettings.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Optimization settings are null.");
                    return;
                }

                // All design members of all groups must be steel, or all must be timber; a null
                // member fails both tests. For example, one steel group and one timber group give
                // the warning.
                if (!sOptSettings.TrueForAll(x => x.designMembers.TrueForAll(y => y != null && y.MemberType == DesignMemberType.Steel)) &&
                    !sOptSettings.TrueForAll(x => x.designMembers.TrueForAll(y => y != null && y.MemberType == DesignMemberType.Timber)))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Design member type must be consistent (either steel or timber, same type is required for all investigated design members.");
                    return;
                }
                // After the check above, the first member of the first group shows the type of all
                // of them.
                bool IsSteel = sOptSettings[0].designMembers[0].MemberType == DesignMemberType.Steel;

                // Every result case must be present and non-null, or nothing is optimized.
                if (axResultCaseInput.Count == 0 || axResultCaseInput.Any(x => x == null || x.Value == null))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxResultCase input is empty or null.");
                    return;
                }

                axCSOptimization = IsSteel ? axModel.SteelCrossSectionOptimization : axModel.TimberCrossSectionOptimization;
                // A null object only warns here; pre-solve still finishes, and the worker then
                // records an error and ends.
                if (axCSOptimization == null)
                {
                    string module = IsSteel ? "SD9" : "TD9";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, module + " modul seems to be unavailable in AXISVM. " +
                                                                      "Check your license settings. The " + module + " is essential to get this component work.");
                }

                // The worker uses these flagged wrappers, while axResultCaseInput keeps the raw
                // inputs that the harvesting loop counts.
                axResultCaseList = axResultCaseInput.ConvertAll(axRC => new AxResultCase(axRC));
                if (IsSteel)
                    axResultCaseList.ForEach(axRC => axRC.Value.isSteelDesign = true);
                else
                    axResultCaseList.ForEach(axRC => axRC.Value.isTimberDesign = true);

                isInPreSolve = false;
            }

            // While a job is pending, each solve shows the progress lines and errors gathered so
            // far.
            if (progressToShow)
            {
                List<string> resultListCSOpt = progressSBList.ConvertAll(x => x.ToString());
                DA.SetDataList(0, resultListCSOpt);
                DA.SetDataList(1, errors);
            }
            
            // Harvesting solve, reached after BW_RunWorkerCompleted; output 0 is cleared before
            // the final progress list is set.
            if (harvestResults)
            {
                List<string> resultListCSOpt = progressSBList.ConvertAll(x => x.ToString());
                Params.Output[0].VolatileData.Clear();
                DA.SetDataList(0, resultListCSOpt);

                DA.SetData(2, done);
                DA.SetDataTree(3, axResultValueTree);
                
                GH_Structure<CrossSection> tempAxCrossSectionTree = new GH_Structure<CrossSection>();
                // Only predefined-shape groups get a best cross-section; the PathCount test needs
                // more than i paths in the result tree.
                for (int i = 0; i < optSettings.Count; i++)
                {
                    if (optSettings[i].Value.optimizationType == ECrossSectionOptimizationType.POLC_CO_PREDEFINED_CROSS_SECTION && axResultValueTree.PathCount > i)
                    {
                        for (int j = 0; j < axResultCaseInput.Count; j++)
                        {
                            // Example: with 2 result cases and group 1 predefined, this visits
                            // paths {0,1} and {1,1}. A missing branch still gets an entry with a
                            // null section, so the paths stay aligned with output 3.
                            GH_Path path = new GH_Path(j, i);
                            List<AxResultValue> tempList = axResultValueTree.get_Branch(path);
                            // The cast holds because the worker creates AxResultCSOpt_PS values
                            // for all non-parameter-analysis groups.
                            Structs.CrossSection tempSection  = tempList == null ? null : ((Structs.AxResultCSOpt_PS)tempList[0].Value).bestCrossSection;
                            tempAxCrossSectionTree.Append(new CrossSection() { Value = tempSection }, path);
                        }
                    }
                }
                DA.SetDataTree(4, tempAxCrossSectionTree);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // Acts only when no job is running, no cancel is pending and pre-solve has succeeded.
            if (!bwCSOpt.IsBusy && !bwCSOpt.CancellationPending && !isInPreSolve)
            {
                // progressToShow blocks a second start until the results of this run are
                // harvested.
                if (startOptimization && !progressToShow)
                {
                    bwCSOpt.RunWorkerAsync(appData);
                    progressToShow = true;
                }
                else if (harvestResults)
                {
                    progressToShow = false;
                    harvestResults = false;
                }
            }
        }

        /// <summary>
        /// Turns a progress fraction into a percentage, so 0.37 reports 37, and sets Abort to
        /// lbTrue once cancellation is pending.
        /// </summary>
        private void AxCSOpt_CallMainProgress(double Progress, ref ELongBoolean Abort)
        {
            bwCSOpt.ReportProgress(Convert.ToInt32((Progress) * 100));

            if (bwCSOpt.CancellationPending)
                Abort = ELongBoolean.lbTrue;
        }

        /// <summary>
        /// Optimizes each group for each result case: AXISVM runs the optimization of a group when
        /// its results are asked for. Results go to path {result case, group}, the one the
        /// harvesting solve reads.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {
            // A new builder per run; solves read it through progressSBList.
            currentProgressCSOpt = new StringBuilder(optStarted);
            progressSBList.Add(currentProgressCSOpt);
            if (axCSOptimization == null)
            {
                AddError(null, "CS Opt.", "Cross-section optimization is unavailable in AXISVM.");
                done = true;
                return;
            }
            // Each result case is paired with each group. Example: 2 cases and 3 groups give 6
            // pairs, and optCounter 4 maps to result case 1, group 1. The loop stops early once
            // cancellation is pending.
            int pairCount = axResultCaseList.Count * optSettings.Count;
            for (optCounter = 0; optCounter < pairCount && !bwCSOpt.CancellationPending; optCounter++)
            {
                int iRes = optCounter / optSettings.Count, iOptGroup = optCounter % optSettings.Count;
                Structs.AxOptTypeSpecificSettings optGroup = optSettings[iOptGroup]?.Value;
                // A null group is skipped with no progress line and no progress report.
                if (optGroup == null) continue;
                Structs.AxResultCase axResultCase = axResultCaseList[iRes].Value;
                rcName = axResultCase.GetSimpleResultCaseName();
                optGroupName = optGroup.optGroupName;
                optGroupTypeString = CamelCaseStringTools.GetWordWithoutPrefix(optGroup.optimizationType);

                // Parameter-analysis groups get a parameter result; all other types get a
                // predefined-shape result. The group number passed is one-based.
                Structs.AxResultValue axResultValue = optGroup.optimizationType == AxisVM.ECrossSectionOptimizationType.POLC_CO_PARAMETER_ANALYSIS
                    ? new Structs.AxResultCSOpt_Par().CreateNewInstance(iOptGroup + 1, axResultCase, -1)
                    : new Structs.AxResultCSOpt_PS().CreateNewInstance(iOptGroup + 1, axResultCase, -1);
                if (axResultValue is Structs.AxResultCSOpt_Par par) par.optTypeSpecSettings = optGroup;
                if (axResultValue is Structs.AxResultCSOpt_PS ps) ps.optTypeSpecSettings = optGroup;
                // Queries the model; a failed optimization shows up as entries in ErrorList.
                axResultValue.StoreResults(axModel);

                errors.AddRange(axResultValue.ErrorList);
                // Only error-free results enter the tree, so a failed pair leaves its branch
                // missing and later gives a null best cross-section.
                if (axResultValue.ErrorList.Count == 0)
                    axResultValueTree.Append(new AxResultValue() { Value = axResultValue }, new Grasshopper.Kernel.Data.GH_Path(iRes, iOptGroup));
                currentProgressCSOpt.Append(string.Format("{0}, group '{1}' ({2}): {3}. \n", rcName, optGroupName, optGroupTypeString, axResultValue.ErrorList.Count == 0 ? "optimized" : "failed"));
                // Percentage of pairs done, for example 3 of 6 gives 50.
                bwCSOpt.ReportProgress((optCounter + 1) * 100 / pairCount);
            }
            // Also reached after a cancel, so Done becomes true whether or not the run succeeded.
            done = true;
        }

        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs a)
        {
            // Marks results for harvesting and expires the solution, which runs the harvesting
            // solve.
            harvestResults = true;
            ExpireSolution(true);
        }

        /// <summary>
        /// Errors from this component go into the same list the worker fills, shown on output 1.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errors.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxXSOpt;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("650596c9-f993-4bee-bd21-8d83c1b09b50"); }
        }
    }
}
