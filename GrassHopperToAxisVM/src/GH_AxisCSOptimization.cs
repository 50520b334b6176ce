/*
 * Runs AXISVM steel or timber cross-section optimization on a BackgroundWorker, spreading the work
 * over several Grasshopper solves steered by shared flags. A pre-solve validates the app, settings
 * and result-case inputs and picks the optimization object, and AfterSolveInstance then starts the
 * worker while Start is true. The worker processes each result case and group pair that has
 * settings, filling the result tree, the error list and a progress text. When it completes, it
 * sets harvestResults and expires the solution so the next solve outputs everything. After that,
 * the flags are cleared so the following BeforeSolveInstance resets all state; turning Start off
 * mid-run cancels it.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class GH_AxisCSOptimization : AxGH_Component
    {
        /// <summary>
        /// Each run's progress text is seeded with this message in BW_DoWork, and it is looked for
        /// again when a run is cancelled.
        /// </summary>
        private const string optStarted = "AXISVM cross-section optimization process is started. \n";
        private const string optCancelled = "Optimization process has been cancelled by the user. \n";
        /// <summary>
        /// Filled by AddError and by each result value's ErrorList during a run, sent to the Error
        /// output, and emptied only by the reset in BeforeSolveInstance.
        /// </summary>
        List<Structs.AXISVMError> errors = new List<Structs.AXISVMError>();
        /// <summary>
        /// Results sit at path {result case index, group index}; a pair whose optimization reported
        /// errors gets no branch, which the harvesting solve turns into a null optimal
        /// cross-section.
        /// </summary>
        Grasshopper.Kernel.Data.GH_Structure<AxResultValue> axResultValueTree = new Grasshopper.Kernel.Data.GH_Structure<AxResultValue>();
        Grasshopper.Kernel.Data.GH_Structure<CrossSection> axCrossSectionTree = new Grasshopper.Kernel.Data.GH_Structure<CrossSection>();
        /// <summary>
        /// Runs BW_DoWork off the solve thread; its IsBusy and CancellationPending states decide
        /// what BeforeSolveInstance and AfterSolveInstance do.
        /// </summary>
        BackgroundWorker bwCSOpt = new BackgroundWorker();
        /// <summary>
        /// Holds one StringBuilder per run, each emitted as one item of the Progress output;
        /// currentProgressCSOpt points to the one being written.
        /// </summary>
        List<StringBuilder> progressSBList = new List<StringBuilder>();
        StringBuilder currentProgressCSOpt = null;
        /// <summary>
        /// Stage flags: isInPreSolve stays true until inputs pass validation, progressToShow lasts
        /// from worker start until results are harvested, harvestResults is set by worker
        /// completion, and done is set at the end of BW_DoWork.
        /// </summary>
        bool isInPreSolve = true;
        bool progressToShow = false;
        bool harvestResults = false;
        bool done = false;

        /// <summary>
        /// Index of the current result case and group pair in BW_DoWork; the reset sets it back to
        /// -1.
        /// </summary>
        int optCounter = -1;
        /// <summary>
        /// Names of the pair being processed, used to build its progress line.
        /// </summary>
        string rcName = "";
        string optGroupName = "";
        string optGroupTypeString = "";
        AxisAppData axAppData = null;

        /// <summary>
        /// Latest Start value, read both in BeforeSolveInstance and in the pre-solve;
        /// AfterSolveInstance starts the worker only while it is true.
        /// </summary>
        bool startOptimization = false;
        /// <summary>
        /// Raw group settings from the input; BW_DoWork and the harvest index groups by position in
        /// this list, including entries whose Value is null.
        /// </summary>
        public List<AxOptTypeSpecificSettings> optSettings = new List<AxOptTypeSpecificSettings>();
        /// <summary>
        /// Only the non-null settings, used for the steel or timber consistency check.
        /// </summary>
        public List<Structs.AxOptTypeSpecificSettings> sOptSettings = new List<Structs.AxOptTypeSpecificSettings>();
        /// <summary>
        /// The result cases as received; axResultCaseList holds new objects built from them with
        /// the steel or timber design flag set.
        /// </summary>
        public List<AxResultCase> axResultCaseInput = new List<AxResultCase>();
        public List<AxResultCase> axResultCaseList = new List<AxResultCase>();

        AxisVM.AxisVMApplication axApp = null;
        AxisVM.AxisVMModels axModels = null;
        AxisVM.AxisVMModel axModel = null;
        AxisVM.AxisVMCrossSectionOptimization axCSOptimization = null;

        public GH_AxisCSOptimization()
          : base("AXISVM Cross-Section Optimization", "AxCSO", "Component to set up and start cross-section optimization process in AXISVM", "AXISVM", "9. Optimization")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to start cross-section optmization within.", GH_ParamAccess.item); pManager[0].Optional = false;
            pManager.AddParameter(new AxOptTypeSpecificSettingsParameter(), "AxOptSettings", "AxOS", "Optimization groups and settings for cross-section optimization.", GH_ParamAccess.list); pManager[1].Optional = false;
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "Result case to be considered in the optimization.", GH_ParamAccess.list); pManager[2].Optional = false;
            pManager.AddBooleanParameter("Start", "S", "If true, the cross-section optimization process is started inside AXISVM with the given settings. Default value: false.", GH_ParamAccess.item, false); pManager[3].Optional = false;

            InitialFillNecessityList(); // needed for CustomInputParamFontAttributes
            
            // Handlers are attached here because input registration runs once per component, while
            // the solve methods run repeatedly and would attach them again.
            bwCSOpt.DoWork += BW_DoWork;
            bwCSOpt.ProgressChanged += BW_ProgressChanged;
            bwCSOpt.RunWorkerCompleted += BW_RunWorkerCompleted;

            // Cancellation support is needed for CancelAsync in BeforeSolveInstance, and progress
            // support for ReportProgress, which throws without it.
            bwCSOpt.WorkerSupportsCancellation = true;
            bwCSOpt.WorkerReportsProgress = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Progress", "Pr", "Progress of the cross-section optimization process.", GH_ParamAccess.list);
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the cross-section optimization process, user can display it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if component has finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxResultsParameter(), "AxResults", "AxRes", "Outcome of AXISVM cross-section optimization process. If predefined shapes have been considered, the result is a list for each optimization group.", GH_ParamAccess.tree);
            pManager.AddParameter(new CrossSectionParameter(), "Optimal_CS", "OptCS", "For predefined shapes only: the optimal cross-section from the list of cross-section candidates (exists only in case of successful optimization).", GH_ParamAccess.tree);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();


            // Start is read from volatile data before SolveInstance, so turning it off can cancel
            // a running worker even though the pre-solve branch is skipped during a run; with
            // several items the last one wins, and a null item counts as false.
            Grasshopper.Kernel.Data.IGH_Structure gooStartIn = Params.Input[3].VolatileData;
            if (gooStartIn.DataCount > 0)
            {
                Grasshopper.Kernel.Data.IGH_StructureEnumerator enumStart = gooStartIn.AllData(false);
                foreach (Grasshopper.Kernel.Types.IGH_Goo tempStart in enumStart)
                {
                    Grasshopper.Kernel.Types.GH_Goo<bool> goo = (Grasshopper.Kernel.Types.GH_Goo<bool>)tempStart;
                    startOptimization = (goo != null) ? goo.Value : false;
                }
            }

            // manually cancelled progress
            if (bwCSOpt.IsBusy && !startOptimization && !bwCSOpt.CancellationPending)
            {
                // This only requests cancellation: the BW_DoWork loop stops before the next pair,
                // and AxCSOpt_CallMainProgress sets Abort.
                bwCSOpt.CancelAsync();

                // Each run's text begins with optStarted, so this clears the whole text, including
                // lines of pairs already finished, before the cancellation note is added.
                if (currentProgressCSOpt.ToString().Contains(optStarted))
                    currentProgressCSOpt.Clear();
                currentProgressCSOpt.Append(optCancelled);
            }

            // reset results
            if (!bwCSOpt.IsBusy && !progressToShow)
            {
                // new solution will come => clear results
                errors.Clear();
                axResultValueTree.Clear();
                axCrossSectionTree.Clear();

                // Returning to the pre-solve stage makes the coming SolveInstance re-read and
                // re-validate every input.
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
            // kiirja, h kesz van-e
            DA.SetData(2, done);

            // bemeno parameterek elokeszitese
            if (isInPreSolve)
            {
                // Any failed read returns with isInPreSolve still true, so the next solve tries
                // the whole preparation again.
                if (!DA.GetData(0, ref axAppData))
                    return;

                if (!DA.GetDataList(1, optSettings))
                    return;

                if (!DA.GetDataList(2, axResultCaseInput))
                    return;

                // Overwrites the Start value already read in BeforeSolveInstance from the same
                // input.
                if (!DA.GetData(3, ref startOptimization))
                    return;

                if (axAppData == null || axAppData.Value == null || axAppData.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp is null at the moment.");
                    return;
                }

                appData = axAppData.Value;
                axApp = appData.axApp;
                // An exception from accessing the models ends the solve without a message; the
                // model at index 1 is the one optimized.
                try
                {
                    axModels = axApp.Models;
                    axModel = axModels[1];
                }
                catch (Exception)
                {
                    return;
                }

                // Null wrappers and wrappers without a value are dropped here, while optSettings
                // keeps them.
                foreach (AxOptTypeSpecificSettings axOptTypeSpecificSetting in optSettings)
                {
                    if (axOptTypeSpecificSetting != null && axOptTypeSpecificSetting.Value != null)
                        sOptSettings.Add(axOptTypeSpecificSetting.Value);
                }

                if (sOptSettings.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Optimization settings are null.");
                    return;
                }

                // Stahl VAGY Holz KELL tenni minden helyen, mindkettonek nem szabad szerepelnie egyszerre
                bool isSteel = true;
                { 
                    // Passes when every design member of every group is steel, or every one is
                    // timber; a null member fails both tests. Example: group A all steel and group
                    // B with one timber member fails.
                    if (!sOptSettings.TrueForAll(x=> x.designMembers.TrueForAll(y=> y != null && y.MemberType == DesignMemberType.Steel)) &&
                        !sOptSettings.TrueForAll(x => x.designMembers.TrueForAll(y => y != null && y.MemberType == DesignMemberType.Timber)))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Design member type must be consistent (either steel or timber, same type is required for all investigated design members.");
                        return;
                    }
                    else
                        isSteel = sOptSettings[0].designMembers[0].MemberType == DesignMemberType.Steel;
                }
                


                // A single null entry rejects the whole list.
                if (axResultCaseInput.Count == 0 || axResultCaseInput.Any((x) => x == null || x.Value == null))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxResultCase input is empty or null.");
                    return;
                }

                // A null object only warns: the pre-solve still finishes, and BW_DoWork then
                // records an error and sets done without optimizing.
                axCSOptimization = isSteel ? axModel.SteelCrossSectionOptimization : axModel.TimberCrossSectionOptimization;
                if (axCSOptimization == null)
                {
                    string modulName = isSteel ? "SD9" : "TD9";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"{modulName} modul seems to be unavailable in AXISVM. Check your license settings. The {modulName} is essential to get this component work.");
                }

                axResultCaseList = axResultCaseInput.ConvertAll(
                        axRC => new AxResultCase(axRC)
                    );
                if (isSteel)
                    axResultCaseList.ForEach(axRC => axRC.Value.isSteelDesign = true);
                else
                    axResultCaseList.ForEach(axRC => axRC.Value.isTimberDesign = true);

                // Set only after all checks pass; from here on AfterSolveInstance may start the
                // worker.
                isInPreSolve = false;
            }

            // Emits the progress and errors collected so far in every solve after the worker was
            // started.
            if (progressToShow)
            {
                List<string> progressLSTE = progressSBList.ConvertAll(x => x.ToString());
                DA.SetDataList(0, progressLSTE);
                DA.SetDataList(1, errors);
            }

            if (harvestResults)
            {
                List<string> progressLSTE = progressSBList.ConvertAll(x => x.ToString());
                // In the harvesting solve progressToShow is still true, so the progress list set
                // just above is cleared before it is set again.
                Params.Output[0].VolatileData.Clear();
                DA.SetDataList(0, progressLSTE);

                // done
                DA.SetData(2, done);

                // results
                DA.SetDataTree(3, axResultValueTree);
                Grasshopper.Kernel.Data.GH_Structure <CrossSection> optimalCSTree = new Grasshopper.Kernel.Data.GH_Structure<CrossSection>();
                // Builds the Optimal_CS tree for predefined-type groups only, across all result
                // cases, at the same {result case, group} paths as the results.
                for (int iOptGroup = 0; iOptGroup < optSettings.Count; iOptGroup++)
                {
                    if (optSettings[iOptGroup].Value.optimizationType == AxisVM.ECrossSectionOptimizationType.POLC_CO_PREDEFINED_CROSS_SECTION &&
                        axResultValueTree.PathCount > iOptGroup)
                    {
                        for (int iRes = 0; iRes < axResultCaseInput.Count; iRes++)
                        {
                            Grasshopper.Kernel.Data.GH_Path pth = new Grasshopper.Kernel.Data.GH_Path(iRes, iOptGroup);
                            // A pair that failed has no branch, so the cast gives null and a null
                            // cross-section is appended at that path.
                            object obj = axResultValueTree.get_Branch(pth);
                            List<AxResultValue> axRVList = obj as List<AxResultValue>;
                            // BW_DoWork appends one value per successful pair, and its best
                            // cross-section is taken as the optimum for that pair.
                            Structs.CrossSection cs = (axRVList == null) ? null : (axRVList[0].Value as Structs.AxResultCSOpt_PS).bestCrossSection;
                            optimalCSTree.Append(new CrossSection() { Value = cs }, pth);
                        }
                    }
                }
                DA.SetDataTree(4, optimalCSTree);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // start opt once when the start button is true
            if (!bwCSOpt.IsBusy && !bwCSOpt.CancellationPending && !isInPreSolve)
            {
                // progressToShow keeps a Start that is still true from restarting the worker
                // before its results are harvested.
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
        /// Converts a fraction to percent, so 0.42 becomes 42, and sets Abort for AXISVM while
        /// cancellation is pending.
        /// </summary>
        private void AxCSOpt_CallMainProgress(double Progress, ref AxisVM.ELongBoolean Abort)
        {
            bwCSOpt.ReportProgress(Convert.ToInt32(Progress * 100));

            if (bwCSOpt.CancellationPending)
                Abort = AxisVM.ELongBoolean.lbTrue;
        }

        /// <summary>
        /// Optimizes each group for each result case: AXISVM runs the optimization of a group when
        /// its results are asked for. Results go to path {result case, group}, the one the
        /// harvesting solve reads.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {
            // Each run starts a new progress text and adds it to the list shown by the Progress
            // output.
            currentProgressCSOpt = new StringBuilder(optStarted);
            progressSBList.Add(currentProgressCSOpt);
            if (axCSOptimization == null)
            {
                AddError(null, "CS Opt.", "Cross-section optimization is unavailable in AXISVM.");
                done = true;
                return;
            }
            // Pairs are visited one result case at a time: with 2 result cases and 3 groups,
            // pairCount is 6, and counter 4 gives iRes 1 and iOptGroup 1.
            int pairCount = axResultCaseList.Count * optSettings.Count;
            for (optCounter = 0; optCounter < pairCount && !bwCSOpt.CancellationPending; optCounter++)
            {
                int iRes = optCounter / optSettings.Count, iOptGroup = optCounter % optSettings.Count;
                Structs.AxOptTypeSpecificSettings optGroup = optSettings[iOptGroup]?.Value;
                // A group without settings is skipped, and so is its progress report.
                if (optGroup == null) continue;
                Structs.AxResultCase axResultCase = axResultCaseList[iRes].Value;
                rcName = axResultCase.GetSimpleResultCaseName();
                optGroupName = optGroup.optGroupName;
                optGroupTypeString = CamelCaseStringTools.GetWordWithoutPrefix(optGroup.optimizationType);

                // Parametric groups get an AxResultCSOpt_Par and every other type gets an
                // AxResultCSOpt_PS; the group number passed is one-based.
                Structs.AxResultValue axResultValue = optGroup.optimizationType == AxisVM.ECrossSectionOptimizationType.POLC_CO_PARAMETER_ANALYSIS
                    ? new Structs.AxResultCSOpt_Par().CreateNewInstance(iOptGroup + 1, axResultCase, -1)
                    : new Structs.AxResultCSOpt_PS().CreateNewInstance(iOptGroup + 1, axResultCase, -1);
                if (axResultValue is Structs.AxResultCSOpt_Par par) par.optTypeSpecSettings = optGroup;
                if (axResultValue is Structs.AxResultCSOpt_PS ps) ps.optTypeSpecSettings = optGroup;
                axResultValue.StoreResults(axModel);

                errors.AddRange(axResultValue.ErrorList);
                // Only error-free pairs get a branch; failures appear in the error list and as
                // 'failed' in the progress text.
                if (axResultValue.ErrorList.Count == 0)
                    axResultValueTree.Append(new AxResultValue() { Value = axResultValue }, new Grasshopper.Kernel.Data.GH_Path(iRes, iOptGroup));
                currentProgressCSOpt.Append(string.Format("{0}, group '{1}' ({2}): {3}. \n", rcName, optGroupName, optGroupTypeString, axResultValue.ErrorList.Count == 0 ? "optimized" : "failed"));
                // Percent of pairs done, using integer division: pair 5 of 6 reports 83.
                bwCSOpt.ReportProgress((optCounter + 1) * 100 / pairCount);
            }
            // Also set after cancellation, since Done means finished regardless of success.
            done = true;
        }

        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs a)
        {
            // Marks the solve that ExpireSolution requests as the harvesting one.
            harvestResults = true;
            ExpireSolution(true);//autosolves
        }

        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // Collects errors raised through the base class into the list shown by the Error
            // output.
            errors.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxXSOpt; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("09723279-4d26-4ff4-a6d8-d5374c38dfe2"); }
        }
    }
}
