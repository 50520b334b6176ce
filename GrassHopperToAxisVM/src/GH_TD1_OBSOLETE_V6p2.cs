/*
 * Grasshopper component that turns the structural members behind the input AXISVM lines into
 * timber design members with one bulk call, run on a BackgroundWorker. Each run spans several
 * solutions, linked by the isInPresolve, progressToShow and harvestResults flags.
 * BeforeSolveInstance reads Create early and resets the cached inputs when idle. SolveInstance
 * collects the inputs once, AfterSolveInstance starts the worker, and the completion handler
 * expires the solution so the next pass publishes progress, errors and the created member. The COM
 * objects and cached inputs are fields shared by the solve methods and the worker.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Structs = GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public partial class GH_TD1_OBSOLETE_V6p2 : AxGH_Component
    {
        #region CONSTRUCTION
        /// <summary>
        /// Runs BW_DoWork off the solve thread; its handlers, cancellation and progress support are
        /// set in RegisterInputParams.
        /// </summary>
        BackgroundWorker bwTDMember = new BackgroundWorker();
        /// <summary>
        /// Filled by the worker with at most one item per run and output only once harvestResults
        /// is set.
        /// </summary>
        List<AxDesignMember_OBSOLETE_V6p2> tdMembers = new List<AxDesignMember_OBSOLETE_V6p2>();
        const string creationStarted = "Creation of AXISVM timber design members is started.";
        const string creationCancelled = "Process is cancelled by the user. \n";
        /// <summary>
        /// isInPresolve means the inputs still have to be read, progressToShow means a run was
        /// started and its progress is being output, and harvestResults means the worker finished.
        /// While progressToShow is true, BeforeSolveInstance keeps the cached inputs.
        /// </summary>
        bool isInPresolve = true, progressToShow = false, harvestResults = false;

        /// <summary>
        /// Total member count of the input lines, used as the progress denominator in BW_DoWork.
        /// </summary>
        int memberCount = 0;
        /// <summary>
        /// Null until the worker starts; replaced by the cancellation message if the run is
        /// stopped.
        /// </summary>
        StringBuilder currentProgressSB = null;

        /// <summary>
        /// First taken in BeforeSolveInstance, so a running worker can be cancelled before
        /// SolveInstance runs.
        /// </summary>
        bool createTDM = false;
        List<AxisLine> axLines = new List<AxisLine>();
        List<Structs.AxisLine> structLines = new List<Structs.AxisLine>();
        CrossSection crs = null;
        AxTD_ULSSettings_OBSOLETE_V6p2 ulsSettings = new AxTD_ULSSettings_OBSOLETE_V6p2();
        AxTDFireSettings fireSettings = null;
        AxTD_SLSSettings_OBSOLETE_V6p2 slsSettings = new AxTD_SLSSettings_OBSOLETE_V6p2();
        /// <summary>
        /// Collected through AddError and sent to the Error output; cleared only when the cached
        /// state is reset.
        /// </summary>
        List<AXISVMError> errors = new List<AXISVMError>();

        public GH_TD1_OBSOLETE_V6p2(): base("AXISVM Timber Design Member-V6p2", "AxTDM", "Component to create timber design members in AXISVM", "AXISVM", "7. Timber Design")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to create the design members within.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "Line(s) to create new timber design member(s) from.", GH_ParamAccess.list);
            pManager[1].Optional = false;
            pManager.AddParameter(new CrossSectionParameter(), "Cross-Section", "CS", "Cross-section to be considered. Required only if the cross-section differs from the one used in FEA.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new AxTD_ULSSettingsParameter_OBSOLETE_V6p2(), "ULS", "ULS", "ULS settings to be considered in timber design.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new AxTDFireSettingsParameter(), "Fire", "Fire", "Fire parameters to be considered in timber design.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new AxTD_SLSSettingsParameter_OBSOLETE_V6p2(), "SLS", "SLS", "SLS settings to be considered in timber design.", GH_ParamAccess.item);
            pManager[5].Optional = false;
            // BeforeSolveInstance reads this input directly as Params.Input[6], so moving it
            // changes what that code sees.
            pManager.AddBooleanParameter("Create", "C", "Create timber design member(s).", GH_ParamAccess.item, false);
            pManager[6].Optional = false;
            InitialFillNecessityList();

            // Handlers are attached once here. Both worker flags must stay true, because
            // CancelAsync and ReportProgress throw InvalidOperationException without them.
            bwTDMember.DoWork += BW_DoWork;
            bwTDMember.ProgressChanged += BW_ProgressChanged;
            bwTDMember.RunWorkerCompleted += BW_RunWorkerCompleted;
            bwTDMember.WorkerSupportsCancellation = true;
            bwTDMember.WorkerReportsProgress = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Progress", "Pr", "Progress of set up the timber design members.", GH_ParamAccess.item);
            pManager.AddParameter(new AxDesignMemberParameter_OBSOLETE_V6p2(), "AXISVM Timber Design Member", "AxTDM", "AXISVM Timber design member.", GH_ParamAccess.item);
            pManager.AddTextParameter("Error", "Err", "Error(s) occurred during data transfer.", GH_ParamAccess.list);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // DA is not available before SolveInstance, so Create is read from the raw volatile
            // data. With several items the last one decides, and a non-boolean item gives false.
            IGH_Structure stuC = Params.Input[6].VolatileData;
            if (stuC.DataCount > 0)
            {
                IGH_StructureEnumerator enuC = stuC.AllData(false);
                foreach (IGH_Goo el in enuC)
                {
                    var goo = el as GH_Goo<bool>;
                    createTDM = goo != null && goo.Value;
                }
            }

            // Turning Create off during a run requests cancellation once; BW_DoWork checks
            // CancellationPending before each member.
            if (bwTDMember.IsBusy && createTDM == false && !(bwTDMember.CancellationPending))
                bwTDMember.CancelAsync();

            //caching
            if (!bwTDMember.IsBusy && !progressToShow)
            {
                // Reached only when no run is active and nothing is waiting to be shown, so
                // solutions triggered during or after a run keep the data the worker and the
                // outputs rely on.
                errors.Clear();
                isInPresolve = true;
                currentProgressSB = null;
                harvestResults = false;
                memberCount = 0;
                axLines.Clear();
                structLines.Clear();
                crs = null;
                ulsSettings = new AxTD_ULSSettings_OBSOLETE_V6p2();
                fireSettings = null;
                slsSettings = new AxTD_SLSSettings_OBSOLETE_V6p2();
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // After a successful pass isInPresolve is false, so later SolveInstance calls,
            // including those after the worker finishes, only write outputs.
            if (isInPresolve)
            {
                //INPUTS LOOP
                //----------------------------------------------------
                //AXISVM ON
                AxisAppData ax_dataIn = null;
                if (!DA.GetData(0, ref ax_dataIn)) { }
                if (ax_dataIn == null || ax_dataIn.Value == null || ax_dataIn.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxApp input is null.");
                    return;
                }
                appData = ax_dataIn.Value; axApp = appData.axApp; axModels = axApp.Models;
                // Uses the model at index 1 of the application's model collection.
                axModel = axModels[1]; axMembers = axModel.Members; 
                // A null collection ends the pass with a warning and leaves isInPresolve true.
                axTDMembers = axModel.TimberDesignMembers; if (axTDMembers == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM TD1 extension module is missing.");
                    return;
                }

                // All existing timber design members in the model are deleted on a fresh input
                // pass when Create is true, not just the ones made by this component.
                if (createTDM) { axModel.BeginUpdate(); axTDMembers.Clear(); axModel.EndUpdate(); }
                // Previous results are dropped on every fresh input pass, whether or not a run
                // follows.
                tdMembers.Clear();

                //INPUTS
                if (!DA.GetDataList(1, axLines)) { }
                if (!DA.GetData(2, ref crs)) { }
                if (!DA.GetData(3, ref ulsSettings)) { }
                if (!DA.GetData(4, ref fireSettings)) { }
                if (!DA.GetData(5, ref slsSettings)) { }
                // Rereads Create for AfterSolveInstance; the model clear above already used the
                // value taken in BeforeSolveInstance.
                if (!DA.GetData(6, ref createTDM)) { }

                //AXISVM Timber DESIGN member structure 
                foreach (AxisLine line in axLines)
                {
                    // Null lines are skipped. memberCount sums the member ids of the rest, e.g.
                    // two lines with 3 and 1 members give 4.
                    if (line == null) continue;
                    structLines.Add(line.Value);
                    memberCount += line.Value.axisid_member.Count;
                } if (structLines.Count==0) return;
                
                // Reached only with at least one line; with none, nothing is started.
                isInPresolve = false;
            }

            // Progress and errors are output from the start of a run until AfterSolveInstance
            // clears progressToShow after harvesting.
            if (progressToShow)
            {
                DA.SetData(0, currentProgressSB.ToString());
                DA.SetDataList(2, errors);
            }

            if (harvestResults)
            {
                // harvestResults is set by the completion handler, so the members reach the output
                // on the solution it expires.
                DA.SetDataList(1, tdMembers);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Nothing starts while the worker is busy or cancelling, or before the inputs were
            // read.
            if (!bwTDMember.IsBusy && !bwTDMember.CancellationPending && !isInPresolve)
            {
                if (createTDM && !progressToShow)
                {
                    // BW_DoWork uses the shared fields rather than this argument. Setting
                    // progressToShow stops the next BeforeSolveInstance from resetting the cache.
                    bwTDMember.RunWorkerAsync(appData);
                    progressToShow = true;
                }
                else if (harvestResults)
                {
                    // The pass that published results clears both flags. The next solution then
                    // resets the cache and, if Create is still true, reads the inputs and starts a
                    // new run.
                    progressToShow = false;
                    harvestResults = false;
                }
            }
        }
        /// <summary>
        /// Creates one timber design member on the lines of each structural member of the input
        /// lines in a single call; as in the steel V6p2 component, one member item stands for the
        /// whole batch and holds the id the call returns.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {
            // The progress output reads this builder, so it is created before any work.
            currentProgressSB = new StringBuilder(creationStarted);
            // Both normal exits below call EndUpdate to pair with this BeginUpdate.
            axModel.BeginUpdate();

            List<object> lineIDArrays = new List<object>();
            foreach (Structs.AxisLine structLine in structLines)
            {
                for (int i = 0; i < structLine.axisUID_member.Count && !bwTDMember.CancellationPending; i++)
                {
                    Array lineIDs = null;
                    // Maps the UID to its current index and collects that member's line ids; each
                    // entry of lineIDArrays is one member's array.
                    axMembers[axMembers.get_IndexOfUID(structLine.axisUID_member[i])].GetLines(ref lineIDs);
                    lineIDArrays.Add(lineIDs);
                    // Percent done, e.g. the third of four members reports 3 * 100 / 4 = 75.
                    bwTDMember.ReportProgress(lineIDArrays.Count * 100 / memberCount);
                }
            }

            // On cancel nothing is created; setting a.Cancel makes the completion handler's
            // e.Cancelled true.
            if (bwTDMember.CancellationPending)
            {
                currentProgressSB.Clear();
                currentProgressSB.Append(creationCancelled);
                axModel.EndUpdate();
                a.Cancel = true;
                return;
            }

            Array ar = lineIDArrays.ToArray();
            Array tdMemberIDs = null;
            // BulkAdd receives the array of per-member line-id arrays and fills tdMemberIDs.
            int response = axTDMembers.BulkAdd(ref ar, ref tdMemberIDs);
            // A response of zero or less goes to the Error output and leaves tdMembers empty.
            if (response <= 0)
                AddError(null, "Timber Design Member", "Timber Design Member(s) have not been created.", "");
            else
                tdMembers.Add(new AxDesignMember_OBSOLETE_V6p2() { Value = new Structs.AxTDMember_OBSOLETE_V6p2(appData, new List<Structs.AxisLine>(structLines), crs?.Value, response) });
            axModel.EndUpdate();
        }

        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set after success, cancellation and error alike, so every finished run is published
            // and then cleared.
            harvestResults = true;
            // A failure in the worker is shown on the Error output, and the model update it began
            // is ended.
            if (e.Error != null)
            {
                AddError(null, "Timber Design Member", e.Error.Message);
                axModel.EndUpdate();
            }
            // Schedules a new solution, which outputs progress, errors and members from the cached
            // fields.
            ExpireSolution(true);
        }

        #region AXISVM
        AxisVM.AxisVMApplication axApp = null;
        AxisVM.AxisVMModels axModels = null;
        AxisVM.AxisVMModel axModel = null;
        AxisVM.AxisVMMembers axMembers = null;
        AxisVM.AxisVMTimberDesignMembers axTDMembers = null;
        #endregion
        #endregion
        /// <summary>
        /// Errors are queued for the Error output instead of being shown as runtime messages.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "") { this.errors.Add(new AXISVMError(error, parameter, mainMessage, extMessage)); }
        #region OVERRIDE
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while existing definitions can
        /// still load it.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxTimber; } }
        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so it must not
        /// change.
        /// </summary>
        public override System.Guid ComponentGuid { get { return new System.Guid("45389806-e5f2-4e54-af2d-080715f62a44"); } }
        #endregion
    }
}
