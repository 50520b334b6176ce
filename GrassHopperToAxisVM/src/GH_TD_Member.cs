/*
 * Creates AxisVM timber design members from the structural members behind the input lines, running
 * the creation on a background worker so Grasshopper stays responsive. The component works as a
 * state machine over repeated solutions, driven by the flags isInPresolve, progressToShow and
 * harvestResults. First, inputs are read and members made by the last run are deleted. Next,
 * AfterSolveInstance starts the worker and progress is shown. When the worker completes, a new
 * solution is scheduled, which outputs the members and resets the flags. The category icon
 * registration at the end runs once when Grasshopper loads the assembly.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class GH_TD1 : AxGH_Component
    {
        public GH_TD1()
          : base("AXISVM Timber Design Member", "AxTDM",
              "Component to create timber design members in AXISVM",
              "AXISVM", "8. Timber Design")
        { }

        /// <summary>
        /// Runs BW_DoWork; its handlers are wired in RegisterInputParams, and it supports
        /// cancellation and progress reporting.
        /// </summary>
        System.ComponentModel.BackgroundWorker bwTDMember = new System.ComponentModel.BackgroundWorker();

        private const string creationStarted = "Creation of AXISVM timber design members is started.";
        private const string creationCancelled = "Process is cancelled by the user. \n";

        /// <summary>
        /// Members made by the last run. BeforeSolveInstance never clears this list, so the next
        /// read of inputs can delete those members from the model before new ones are made.
        /// </summary>
        List<AxDesignMember> tdMembers = new List<AxDesignMember>();
        /// <summary>
        /// True while inputs still have to be read; set false only once at least one non-null line
        /// was collected.
        /// </summary>
        bool isInPresolve = true;
        /// <summary>
        /// True from the worker's start until the results have been output; while set,
        /// BeforeSolveInstance keeps all state.
        /// </summary>
        bool progressToShow = false;
        /// <summary>
        /// Set when the worker completes; tells SolveInstance to output results and
        /// AfterSolveInstance to end the cycle.
        /// </summary>
        bool harvestResults = false;

        /// <summary>
        /// Sum of structural member counts over all input lines, used as the divisor of the
        /// progress percentage.
        /// </summary>
        int memberCount = 0;

        private StringBuilder currentProgressSB = null;

        private bool createTDM = false;

        private List<AxisLine> axLines = new List<AxisLine>();
        private List<GrassHopperToAxisVM.Structs.AxisLine> structLines = new List<Structs.AxisLine>();
        private CrossSection crs = null;
        private AxTD_ULSSettings ulsSettings = new AxTD_ULSSettings();
        private AxTDFireSettings fireSettings = null;
        private AxTD_SLSSettings slsSettings = new AxTD_SLSSettings();

        List<AXISVMError> errors = new List<AXISVMError>();

        bool done = false;

        AxisVM.AxisVMApplication axApp = null;
        AxisVM.AxisVMModels axModels = null;
        AxisVM.AxisVMModel axModel = null;
        AxisVM.AxisVMMembers axMembers = null;
        AxisVM.AxisVMTimberDesignMembers axTDMembers = null;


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

            pManager.AddParameter(new AxTD_ULSSettingsParameter(), "ULS", "ULS", "ULS settings to be considered in timber design.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new AxTDFireSettingsParameter(), "Fire", "Fire", "Fire parameters to be considered in timber design.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxTD_SLSSettingsParameter(), "SLS", "SLS", "SLS settings to be considered in timber design.", GH_ParamAccess.item);
            pManager[5].Optional = false;

            pManager.AddBooleanParameter("Create", "C", "Create timber design member(s).", GH_ParamAccess.item, false);
            pManager[6].Optional = false;

            // The worker handlers are attached here because input registration runs once per
            // component instance.
            InitialFillNecessityList();
            bwTDMember.DoWork += new System.ComponentModel.DoWorkEventHandler(BW_DoWork);
            bwTDMember.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BW_ProgressChanged);
            bwTDMember.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);

            bwTDMember.WorkerSupportsCancellation = true;
            bwTDMember.WorkerReportsProgress = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Progress", "Pr", "Progress of set up the timber design members.", GH_ParamAccess.item);
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the creation of timber design members, user can read it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if component has finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);

            pManager.AddParameter(new AxDesignMemberParameter(), "AXISVM TD Member", "AxTDM", "AXISVM Timber design member.", GH_ParamAccess.item);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // The Create value is read straight from the volatile data, before SolveInstance runs,
            // so a running worker can be cancelled; with several items, the last one wins.
            IGH_Structure structCreate = Params.Input[6].VolatileData;
            if (structCreate.DataCount > 0)
            {
                IGH_StructureEnumerator dataToTake = structCreate.AllData(false);
                foreach (IGH_Goo item in dataToTake)
                {
                    GH_Goo<bool> goo = (GH_Goo<bool>)item;
                    createTDM = goo != null && goo.Value;
                }
            }

            // Turning Create off while the worker runs requests cancellation; the worker checks
            // for it between structural members.
            if (bwTDMember.IsBusy && !createTDM && !bwTDMember.CancellationPending)
            {
                bwTDMember.CancelAsync();
            }

            // State is reset only when no run is in progress or awaiting output, so a running or
            // finished cycle keeps its lines, counts and results.
            if (!bwTDMember.IsBusy && !progressToShow)
            {
                errors.Clear();
                done = false;
                isInPresolve = true;

                currentProgressSB = null;

                harvestResults = false;

                memberCount = 0;

                axLines.Clear();
                structLines.Clear();
                crs = null;
                ulsSettings = new AxTD_ULSSettings();
                fireSettings = null;
                slsSettings = new AxTD_SLSSettings();
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // Done is written on every solution, so it stays false until the worker sets it.
            DA.SetData(2, done);

            if (isInPresolve)
            {
                string prog = currentProgressSB != null ? currentProgressSB.ToString() : "";
                DA.SetData(0, prog);

                //AxisVM import
                AxisAppData axAppData = null;
                if (!DA.GetData(0, ref axAppData)) { }
                if (axAppData is null || axAppData.Value is null || axAppData.Value.axApp is null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null.");
                    return;
                }

                appData = axAppData.Value;
                axApp = appData.axApp;
                axModels = axApp.Models;
                // The model at index 1 of the application's model collection is the one worked on.
                axModel = axModels[1];
                axMembers = axModel.Members;
                axTDMembers = axModel.TimberDesignMembers;

                if (axTDMembers == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM TD1 extension module is missing.");
                    return;
                }

                // Before new members are made, the members this component made last time are
                // removed. ReviewMemberIDs is called on each first, and every ID in axisIDList is
                // selected, then all selected ones are deleted at once.
                if (tdMembers.Count > 0)
                {
                    if (axTDMembers.Count > 0)
                    {
                        axModel.BeginUpdate();
                        bool isTDMemberSelected = false;
                        foreach (var td1Member in tdMembers)
                        {
                            ((Structs.AxTDMember)td1Member.Value).ReviewMemberIDs(axModel);

                            foreach (int lineID in td1Member.Value.axisIDList)
                            {
                                axTDMembers.Selected[lineID] = AxisVM.ELongBoolean.lbTrue;
                                isTDMemberSelected = true;
                            }
                        }
                        if (isTDMemberSelected)
                        {
                            axTDMembers.DeleteSelected();
                        }

                        // Lines selected as a side effect are deselected before the model update
                        // ends.
                        axModel.Lines.SelectAll(AxisVM.ELongBoolean.lbFalse);

                        axModel.EndUpdate();
                    }
                    tdMembers.Clear();
                }

                //Inputs
                if (!DA.GetDataList(1, axLines)) { }
                if (!DA.GetData(2, ref crs)) { }
                if (!DA.GetData(3, ref ulsSettings)) { }
                if (!DA.GetData(4, ref fireSettings)) { }
                if (!DA.GetData(5, ref slsSettings)) { }
                if (!DA.GetData(6, ref createTDM)) { }

                // Null lines are skipped. For example, two lines with 3 and 1 structural members
                // give memberCount 4.
                foreach (var axLine in axLines)
                {
                    if (axLine is null) continue;

                    structLines.Add(axLine.Value);
                    memberCount += axLine.Value.axisid_member.Count;
                }

                // With no usable lines the component stays in the input-reading phase, so nothing
                // is started.
                if (structLines.Count == 0) return;
                isInPresolve = false;
            }

            // While the worker runs, each solution shows the current progress text and the errors
            // collected so far.
            if (progressToShow)
            {
                string prog = currentProgressSB != null ? currentProgressSB.ToString() : "";
                DA.SetData(0, prog);
                DA.SetDataList(1, errors);
            }

            if (harvestResults)
            {
                // Any collected error replaces the progress text with a summary. currentProgressSB
                // is non-null here because the worker creates it first.
                if (errors.Count > 0)
                {
                    currentProgressSB.Clear();
                    currentProgressSB.Append("Process is finished, however some error(s) occurred.");
                }
                DA.SetData(0, currentProgressSB.ToString());
                DA.SetData(2, done);

                DA.SetDataList(3, tdMembers);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Nothing starts while a worker is busy or cancelling, or before inputs were read. A
            // run starts only when Create is true and no earlier run is still awaiting output.
            if (!bwTDMember.IsBusy && !bwTDMember.CancellationPending && !isInPresolve)
            {
                if (createTDM && !progressToShow)
                {
                    bwTDMember.RunWorkerAsync(appData);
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
        /// Creates one timber design member on the lines of each structural member of the input
        /// lines, then gives each input line the timber design members made now that lie wholly on
        /// its lines, as the steel design member component does.
        /// </summary>
        public void BW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs a)
        {
            currentProgressSB = new StringBuilder(creationStarted);
            axModel.BeginUpdate();

            List<object> lineIDArrays = new List<object>();
            List<List<int>> lineIDListList = new List<List<int>>();
            // Builds one array of line IDs per structural member, for BulkAdd, and one flat list
            // of line IDs per input line, for matching the new members back to their input line.
            foreach (Structs.AxisLine axLine in structLines)
            {
                List<int> lineIDList = new List<int>();
                for (int lC = 0; lC < axLine.axisUID_member.Count && !bwTDMember.CancellationPending; lC++)
                {
                    Array lineIDs = null;
                    axMembers[axMembers.get_IndexOfUID(axLine.axisUID_member[lC])].GetLines(ref lineIDs);
                    lineIDArrays.Add(lineIDs);
                    lineIDList.AddRange(lineIDs.Cast<int>());
                    // Percentage of structural members handled so far: with memberCount 4, after
                    // the third array it reports 3 * 100 / 4 = 75.
                    bwTDMember.ReportProgress(lineIDArrays.Count * 100 / memberCount);
                }
                lineIDListList.Add(lineIDList);
            }

            // A cancellation also ends the model update begun above, and marks the work as
            // cancelled; the completion handler still runs.
            if (bwTDMember.CancellationPending)
            {
                currentProgressSB.Clear();
                currentProgressSB.Append(creationCancelled);
                axModel.EndUpdate();
                a.Cancel = true;
                return;
            }

            // BulkAdd gets one element per structural member, each holding that member's line IDs,
            // and returns the new member IDs in tdMemberIDs; a result of zero or less is treated
            // as failure.
            Array ar = lineIDArrays.ToArray();
            Array tdMemberIDs = null;
            int genResult = axTDMembers.BulkAdd(ref ar, ref tdMemberIDs);
            if (genResult <= 0)
            {
                AddError(null, "Timber Design Member", "Timber Design Member(s) have not been created.");
            }
            else
            {
                // Ids of the timber design members made now with their lines.
                Dictionary<int, List<int>> tdLineIDs = new Dictionary<int, List<int>>();
                // Members whose line IDs cannot be read get an error entry and are left out of the
                // matching below.
                foreach (int mC in tdMemberIDs)
                {
                    Array lineIDs = null;
                    if (axTDMembers.GetLineIds(mC, ref lineIDs) <= 0 || lineIDs == null)
                        AddError(null, "Timber Design Member", "Line IDs of the Timber Design Member #" + mC + " have not been received.");
                    else tdLineIDs[mC] = lineIDs.Cast<int>().ToList();
                }

                for (int l = 0; l < structLines.Count; l++)
                {
                    Structs.AxTDMember tdMember = new Structs.AxTDMember(appData, new List<Structs.AxisLine> { structLines[l] }, crs?.Value);
                    tdMember.axisIDList.AddRange(tdLineIDs.Where(x => x.Value.All(lineID => lineIDListList[l].Contains(lineID))).Select(x => x.Key));
                    tdMembers.Add(new AxDesignMember { Value = tdMember });
                }

                // The model is saved only when a non-empty file path was given with the
                // application data; a failed save is reported as an error without undoing the
                // members.
                string modelToSavePath = appData.ModelFilePath;
                if (modelToSavePath != null && modelToSavePath != "" && axModel.SaveToFile(modelToSavePath, AxisVM.ELongBoolean.lbTrue) != AxisVM.ELongBoolean.lbTrue)
                {
                    AddError(null, "Save model", "Saving model after the TD member creation has not been successful to the given path: " + modelToSavePath + ".");
                }
            }
            axModel.EndUpdate();
            // done is set only when the worker reaches its end; after cancellation or an exception
            // it stays false unless the completion handler sets it.
            done = true;
        }

        public void BW_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            harvestResults = true;

            // A failure in the worker is shown on the Error output, and the model update it began
            // is ended.
            if (e.Error != null)
            {
                AddError(null, "Timber Design Member", e.Error.Message);
                axModel.EndUpdate();
                done = true;
            }

            GH_Document GrasshopperDocument = OnPingDocument();
            // A new solution is scheduled rather than run directly, so SolveInstance can output
            // the results now that harvestResults is set.
            GrasshopperDocument?.ScheduleSolution(5, Callback);      // Wait 5 milliseconds then callback
        }

        private void Callback(GH_Document doc)
        {
            // Expiring without recomputing lets the scheduled solution rerun this component.
            ExpireSolution(false);
        }

        /// <summary>
        /// Errors are collected in the list shown on the Error output; they are cleared only when
        /// BeforeSolveInstance resets state.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errors.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxTimber;
            }
        }
        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved documents, so it must stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("aef0cde2-ec1f-4ef4-864c-2c010961ca39"); }
        }
    }

    /// <summary>
    /// Sets the icon and the one-letter symbol of the AXISVM tab when the plugin loads; returning
    /// Proceed lets loading continue.
    /// </summary>
    public class GrasshopperToAxisVMCategoryIcom : GH_AssemblyPriority
    {
        public override GH_LoadingInstruction PriorityLoad()
        {
            Grasshopper.Instances.ComponentServer.AddCategoryIcon("AXISVM", GrassHopperToAxisVM.Properties.Resource1.grassAXISVM);
            Grasshopper.Instances.ComponentServer.AddCategorySymbolName("AXISVM", 'A');
            return GH_LoadingInstruction.Proceed;
        }
    }
}
