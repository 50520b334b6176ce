/*
 * Reads analysis results from a connected AXISVM model on a background worker and publishes them
 * as Grasshopper data trees. Each run takes several solutions. BeforeSolveInstance reads Start,
 * asks a running worker to cancel, and resets state when idle. SolveInstance first validates
 * inputs, resolves item IDs and a result-handler key, and clears isInPreSolve. AfterSolveInstance
 * then starts BW_DoWork, which fills the shared fields. Its completion handler expires the
 * solution, and that next solution copies the fields to the outputs before progressToShow is
 * cleared.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxGetResults : AxGH_Component
    {
        //Varables
        private string message;
        /// <summary>
        /// Handlers are attached in RegisterInputParams; this single worker is reused for every
        /// run, so IsBusy also guards against overlapping runs.
        /// </summary>
        private BackgroundWorker bwGetResults = new BackgroundWorker();
        /// <summary>
        /// Backs the Err output; filled by AddError, by each result's ErrorList in the worker, and
        /// by the cancellation notice.
        /// </summary>
        private List<Structs.AXISVMError> errorList = new List<Structs.AXISVMError>();
        /// <summary>
        /// Main output tree. Paths are {case index, result-component index, min/max split index},
        /// as built in BW_DoWork.
        /// </summary>
        private GH_Structure<AxResultValue> axResultValueTree = new GH_Structure<AxResultValue>();
        /// <summary>
        /// One extreme per branch of axResultValueTree, stored under the same path so both trees
        /// line up.
        /// </summary>
        private GH_Structure<AxResultValue> axResultExtractTree = new GH_Structure<AxResultValue>();
        private List<AxResultCase> axResultCasesIn = new List<AxResultCase>();
        private GH_Structure<AxResultCase> axResultCasesOut = new GH_Structure<AxResultCase>();
        private ENUM_ResultTypeGet resultTypeGet = new ENUM_ResultTypeGet();
        private List<int> itemIDList = new List<int>();
        private List<int> resultCompEnumIDList = new List<int>();
        /// <summary>
        /// Template fetched from ResultHandler by key; the worker calls CreateNewInstance on it
        /// once per item ID.
        /// </summary>
        private Structs.AxResultValue gotAxResult = null;
        /// <summary>
        /// Display word of the result type, prefixed with "All" when the ID list is exactly {-1}.
        /// For a display word W, IDs {-1} give "AllW", while IDs {3, 7} give just "W".
        /// </summary>
        private string key = "";
        private bool isLocalCSys = true;
        private bool indepStressPt = false;
        /// <summary>
        /// True means the next SolveInstance must read and validate inputs. It becomes false only
        /// after validation passes and returns to true only on a reset in BeforeSolveInstance.
        /// </summary>
        private bool isInPreSolve = true;
        /// <summary>
        /// Set when the worker is launched. While true, BeforeSolveInstance skips its reset, so
        /// finished results survive until the solution that displays them. That solution clears it
        /// in AfterSolveInstance.
        /// </summary>
        private bool progressToShow = false;
        /// <summary>
        /// Last value of the Start input, read in BeforeSolveInstance before SolveInstance runs.
        /// </summary>
        private bool start = false;
        /// <summary>
        /// Set only at the normal end of BW_DoWork or when the worker threw; an early return or a
        /// cancellation leaves it false.
        /// </summary>
        private bool done = false;
        private bool getExtract = false;

        public GH_AxGetResults()
          : base("AXISVM Get Results", "AxGR", "Component to get AXISVM results", "AXISVM", "6. Results")
        {
            // Stays "-" until validation succeeds, then shows the resolved key.
            this.message = "-";
            this.UpdateMessage();
        }

        public override void CreateAttributes()
        {
            this.m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to get results from.", GH_ParamAccess.item);
            this.Params.Input[0].Optional = true;

            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "AXISVM result case to gather the results from. If necessary, first configure the result case using the AXISVM Configure Result Case component (e.g. select level/shape/time, MinMaxType etc. where relevant).", GH_ParamAccess.list);
            this.Params.Input[1].Optional = true;

            pManager.AddParameter(new ENUM_ResultTypeGet_Parameter(), "ResultType", "ResT", "Type of results to be imported from AXISVM. Create value list from the pop-up menu of this component.", GH_ParamAccess.item);
            this.Params.Input[2].Optional = false;

            pManager.AddGenericParameter("Item | ID", "ID", "ID of the model item to get results for. Connect -1 to gather the results for all available items of the selected type. This input may be fed with integer IDs or with AXISVM Points, Lines, Nodal Supports etc. used during model building.", GH_ParamAccess.list);
            this.Params.Input[3].Optional = true;

            pManager.AddIntegerParameter("ResultComponent", "ResComp", "Result component, relevant only for envelope/critical result cases (to tell, based on which result component should AXISVM take the envelope/critical results). The contents of the value list are always aligned with the selected result type.", GH_ParamAccess.list);
            this.Params.Input[4].Optional = true;

            pManager.AddBooleanParameter("LocalCSys", "LocCS", "If true (default), local coord.system is considered for line/member displacement results (not relevant for other results), if false, global coord.system is used.", GH_ParamAccess.item, true);
            this.Params.Input[5].Optional = true;

            pManager.AddBooleanParameter("IndepStressPt", "IndSP", "Independent stress point - relevant only for line/member stress results in envelope and critical result cases. If true, the various stress points will have the respective extreme. The returned combination will still be for the queried component. If false, the various stress points will have the value corresponding to the queried extreme component’s combination. The default value is False.", GH_ParamAccess.item, false);
            this.Params.Input[6].Optional = true;

            pManager.AddBooleanParameter("GetExtremes", "Extr", "Collect and list the extremes for the selected envelope and/or critical cases, result components and items. (The extract contains the first occurrence of the extreme values. This feature is currently available for the envelope and critical cases only.)", GH_ParamAccess.item, true);
            this.Params.Input[7].Optional = true;

            pManager.AddBooleanParameter("Start", "S", "Set to true to get results from AXISVM. Default: false.", GH_ParamAccess.item, false);
            this.Params.Input[8].Optional = false;

            // Wired once at registration. Cancellation is supported because BW_DoWork polls
            // CancellationPending, and no progress is reported.
            this.bwGetResults.DoWork += new DoWorkEventHandler(this.BW_DoWork);
            this.bwGetResults.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BW_RunWorkerCompleted);
            this.bwGetResults.WorkerSupportsCancellation = true;
            this.bwGetResults.WorkerReportsProgress = false;

            // Inputs 0, 1 and 3 are Optional for Grasshopper, so a missing wire does not stop
            // SolveInstance from running and issuing its own warnings. They are still listed as
            // mandatory in the component's own necessity list.
            this.InitialFillNecessityList();
            this.inputNecessityList[0] = GrassHopperToAxisVM.InputNecessity.mandatory;
            this.inputNecessityList[1] = GrassHopperToAxisVM.InputNecessity.mandatory;
            this.inputNecessityList[3] = GrassHopperToAxisVM.InputNecessity.mandatory;
        }

        private void UpdateMessage()
        {
            this.Message = message;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            var tempValue = new ENUM_ResultTypeGet();

            // The result type currently on input 2 is read so the result-component value list
            // offered below matches it. If several items are present, the last one that casts
            // wins. If none casts, tempValue stays a default instance.
            var structure = this.Params.Input[2].VolatileData;
            if (structure.DataCount > 0)
            {
                var it = structure.AllData(false);
                foreach (var item in it)
                {
                    try
                    {
                        tempValue = (ENUM_ResultTypeGet)item;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            Converter.AddItem(2, new GH_ENUM_ResultTypeGet_ValueList(), menu, "Result types", "result types (NodeDispl., LineForce etc.)");
            Converter.AddItem(4, new GH_ENUM_GetResultComponentExt_ValueList(tempValue), menu, "Result components", "result components");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the import of results from AXISVM, user can display it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if this component finished the job (regardless the success of data import), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "List of result cases. Note: MinMax envelope result cases are split into separate Min and Max on the output. If relevant, the selected result component is also included in the string description of the result case.", GH_ParamAccess.tree);
            pManager.AddParameter(new AxResultsParameter(), "AxResult", "AxRes", "AXISVM results. Connect to AXISVM Deconstruct Results component to work with the data." + "The dimensions of the outputs are in general the followings: displacement - m, force - kN, moment - kNm, line support reaction force - kN/m, line support reaction moment - kNm/m, stress - kN/m^2, utilization - [-]." + "The output parameter descriptions of the AXISVM Deconstruct Results component always contain the dimension information.", GH_ParamAccess.tree);
            pManager.AddParameter(new AxResultsParameter(), "AxResExtreme", "AxResX", "Extract of the AXISVM results. Available for envelope and critical cases. The extract ontains only the first occurrence of the extreme values. Connect to AXISVM Deconstruct Results component to work with the data.", GH_ParamAccess.tree);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // Start is read straight from volatile data because the cancel/reset decisions below,
            // and AfterSolveInstance, need it before or without SolveInstance. A failed cast
            // leaves start at its previous value.
            var structure = this.Params.Input[8].VolatileData;
            if (structure.DataCount > 0)
            {
                var it = structure.AllData(false);
                foreach (var item in it)
                {
                    try
                    {
                        GH_Goo<bool> _bool = (GH_Goo<bool>)item;
                        start = _bool != null ? _bool.Value : false;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Setting Start to false while a run is going requests cancellation; BW_DoWork checks
            // the flag before each item and stops.
            if (bwGetResults.IsBusy && !start && !bwGetResults.CancellationPending)
            {
                this.bwGetResults.CancelAsync();
                AddError(null, "GetResults", "Loading of results is cancelled by the user.");
            }

            // Resets only when no worker is running and no finished result awaits display.
            // Otherwise a completed run's trees would be wiped before the display solution sets
            // them.
            if (!bwGetResults.IsBusy && !progressToShow)
            {
                this.errorList.Clear();
                this.axResultValueTree.Clear();
                this.axResultExtractTree.Clear();
                this.axResultCasesIn.Clear();
                this.axResultCasesOut.Clear();
                this.resultTypeGet = new ENUM_ResultTypeGet();
                this.itemIDList.Clear();
                this.resultCompEnumIDList.Clear();
                this.isLocalCSys = true;
                this.indepStressPt = false;
                this.gotAxResult = null;
                isInPreSolve = true;
                getExtract = false;
                done = false;
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Done is emitted on every solution; it reads false until the worker finishes.
            DA.SetData(1, done);

            if (isInPreSolve)
            {
                AxisAppData axApp = null;
                var axItemGoo = new List<object>();

                // Return values are ignored. A missing input keeps the value left by the last
                // reset, and the checks below decide whether it is usable.
                if (!DA.GetData(0, ref axApp)) { }
                if (!DA.GetDataList(1, this.axResultCasesIn)) { }
                if (!DA.GetData(2, ref resultTypeGet)) { }
                if (!DA.GetDataList(3, axItemGoo)) { }
                if (!DA.GetDataList(4, this.resultCompEnumIDList)) { }
                if (!DA.GetData(5, ref isLocalCSys)) { }
                if (!DA.GetData(6, ref indepStressPt)) { }
                if (!DA.GetData(7, ref getExtract)) { }

                bool errorOccurs = false;

                if (axApp == null || axApp.Value == null || axApp.Value.axApp == null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null at the moment.");
                    errorOccurs = true;
                }
                else
                {
                    this.appData = axApp.Value;
                }

                // The check succeeds only if every case is usable, since the lambdas below
                // dereference x.Value on every case.
                if (this.axResultCasesIn.Count == 0 || this.axResultCasesIn.Any(x => (x == null || x.Value == null || x.Value.axAnalysisSettings == null)))
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxResultCase input is null or empty.");
                    errorOccurs = true;
                }
                else
                {
                    bool isLineMemberDispl = resultTypeGet.Value.t == GHAxResultTypesGet.rieLineDisplacement || resultTypeGet.Value.t == GHAxResultTypesGet.rieMemberDisplacement;
                    bool isLineMemberStress = resultTypeGet.Value.t == GHAxResultTypesGet.rieLineStress || resultTypeGet.Value.t == GHAxResultTypesGet.rieMemberStress;
                    bool isEnvelope = this.axResultCasesIn.Any(x => x.Value.envelopeName != null && x.Value.envelopeName != "" && x.Value.lcOrEnvID > 0);
                    bool isCritical = this.axResultCasesIn.Any(x => x.Value.isCritical);
                    bool hasNoEnvelopeOrCritical = this.axResultCasesIn.TrueForAll(x => (x.Value.loadCaseName != null && x.Value.loadCaseName != "") || (x.Value.loadCombName != null && x.Value.loadCombName != ""));

                    // Inputs are flagged irrelevant for the current setup. The worker later reads
                    // the flag for ResultComponent (index 4) and passes -1 as the component when
                    // it is irrelevant.
                    this.SetToIrrelevantIf("GetExtremes", hasNoEnvelopeOrCritical);
                    this.SetToIrrelevantIf("ResultComponent", !isEnvelope && !isCritical);
                    this.SetToIrrelevantIf("LocalCSys", !(isLineMemberDispl));
                    this.SetToIrrelevantIf("IndepStressPt", !(isLineMemberStress) || !(isEnvelope | isCritical));

                    // For envelope/critical cases, at least one component ID must be non-negative.
                    // The worker still iterates over the whole list, negative entries included.
                    if ((isEnvelope | isCritical) && (this.resultCompEnumIDList.Count == 0 || !this.resultCompEnumIDList.Any(x => x >= 0)))
                    {
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Result component must be selected to get envelope/critical results.");
                        errorOccurs = true;
                    }
                }

                // SourceCount counts wires into the ResultType input, so two connected value lists
                // are rejected even if they agree.
                if (this.Params.Input[2].SourceCount > 1)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "One single result type can be handled with this component at once.");
                    errorOccurs = true;
                }

                // The type of the first element decides how the whole list is converted to integer
                // IDs.
                if (axItemGoo.Count == 0 || axItemGoo[0] == null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Item | ID input is null or empty at the moment.");
                    errorOccurs = true;
                }
                else if (axItemGoo[0] is GH_Integer)
                {
                    itemIDList = axItemGoo.ConvertAll(x => (x as GH_Integer).Value);
                }
                else if (axItemGoo[0] is GH_Number)
                {
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // value. For example, 3.7 becomes 4 and 2.5 becomes 2.
                    itemIDList = axItemGoo.ConvertAll(x => Convert.ToInt32((x as GH_Number).Value));
                }
                else if (axItemGoo[0] is GH_String)
                {
                    itemIDList = axItemGoo.ConvertAll(x => Int32.Parse((x as GH_String).Value));
                }
                else if (AxisAppData.axTypeList.Contains(axItemGoo[0].GetType()))
                {
                    var resultValue = ResultHandler.GetByKey(CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet));
                    if (resultValue == null)
                    {
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet) + " is not yet available with this component, or it is not a valid setting.");
                        errorOccurs = true;
                    }

                    itemIDList = (appData != null && resultValue != null) ? appData.GetAxItemIDs(resultValue.itemType, axItemGoo) : new List<int>();
                }
                else
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Item | ID input could not be used. Cross-check the input data.");
                    errorOccurs = true;
                }

                // Catches an empty ID list from any branch above, including a model lookup that
                // matched nothing.
                if (itemIDList.Count == 0)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Item IDs could not be gathered. Cross-check whether the input of Item|ID parameter fits to the selected result type.");
                    errorOccurs = true;
                }

                var displayResultType = CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet);
                var startsWith = itemIDList.Count == 1 && itemIDList[0] == -1 ? "All" : "";
                key = startsWith + displayResultType;

                gotAxResult = ResultHandler.GetByKey(key);
                if (gotAxResult == null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, key + " is not yet available with this component, or it is not a valid setting.");
                    errorOccurs = true;
                }

                // Each value list wired to ResultComponent must have a name (spaces removed) that
                // contains the current result type word. Otherwise the list is retargeted to the
                // new result type and scheduled to reload its entries in a separate solution.
                // Meanwhile this solution stops, so validation repeats once the list has
                // refreshed. Sources that are not this value-list type are skipped.
                if (this.Params.Input[4].SourceCount > 0)
                {
                    IList<IGH_Param> sources = this.Params.Input[4].Sources;
                    foreach (var s in sources)
                    {
                        var sourceDesignation = s.Name.Replace(" ", "");
                        if (!sourceDesignation.Contains(displayResultType))
                        {
                            var vl = (s as GH_ENUM_GetResultComponentExt_ValueList);
                            if (vl == null) continue;
                            vl.resultTypeGet = resultTypeGet;
                            OnPingDocument()?.ScheduleSolution(1, d => { vl.LoadResultCompData(); vl.ExpireSolution(false); });
                            errorOccurs = true;
                        }
                    }
                }

                // On any error isInPreSolve stays true, so AfterSolveInstance will not start the
                // worker and the next solution validates again.
                if (errorOccurs) return;

                this.message = key;
                this.UpdateMessage();

                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Once the loading of results have been started, the modifications of FEA inputs are not monitored." + "\n" + " To consider parameter modifications, first cancel the running process (set the Start input to false) and restart it (with true).");
                isInPreSolve = false;
            }

            // Outputs are written only in the solution triggered by the worker's completion;
            // during validation and while busy, only Done is set.
            if (progressToShow && !bwGetResults.IsBusy)
            {
                DA.SetDataList(0, errorList);
                DA.SetData(1, done);
                DA.SetDataTree(2, this.axResultCasesOut);
                DA.SetDataTree(3, this.axResultValueTree);
                DA.SetDataTree(4, this.axResultExtractTree);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // The worker is started only after validation passed and not while a cancellation is
            // still pending. In the solution that displays results, progressToShow is cleared
            // here. A later solution with Start still true then resets, validates and starts a
            // fresh run.
            if (!bwGetResults.IsBusy && !bwGetResults.CancellationPending && !isInPreSolve)
            {
                if (start && !progressToShow)
                {
                    this.bwGetResults.RunWorkerAsync();
                    progressToShow = true;
                }
                else if (progressToShow)
                {
                    progressToShow = false;
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread and fills the shared trees read later by SolveInstance. It takes
        /// the model at index 1 of the application's Models collection.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {
            if (appData == null || appData.axApp == null)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp is completely or partially null.");
                return;
            }

            var appAxis = appData.axApp;
            var vm = appAxis.Models;
            var mo = vm[1];

            // Path example: a MinMax envelope case with components {5, 7} yields paths {0,0,0},
            // {0,0,1}, {0,1,0} and {0,1,1}. A following plain load case passes through j and k
            // once and yields {1,0,0}.
            int axIIndexNum = axResultCasesIn.Count;

            //Part 1: get results values
            for (int i = 0; i < axIIndexNum; i++)
            {
                var axInputResCase = axResultCasesIn[i];
                bool isEnvelope = (axInputResCase.Value.envelopeName != null && axInputResCase.Value.envelopeName != "" && axInputResCase.Value.lcOrEnvID > 0);
                bool isCritical = axInputResCase.Value.isCritical;

                // Plain load cases are read once, using the first component ID if any was given,
                // or -1 otherwise.
                var axJindexNum = (isEnvelope || isCritical) ? resultCompEnumIDList.Count : 1;
                for (int j = 0; j < axJindexNum; j++)
                {
                    var resultComp = (resultCompEnumIDList.Count > 0) ? resultCompEnumIDList[j] : -1;
                    // A MinMax envelope or critical case is split into two cases, with k turned
                    // into a min/max type through ENUM_MinMaxType(k).
                    var axKIndexNumExt = (isEnvelope | isCritical) && axInputResCase.Value.minMaxType.t == AxisVM.EMinMaxType.mtMinMax ? 2 : 1;
                    for (int k = 0; k < axKIndexNumExt; k++)
                    {
                        var newRes = new AxResultCase(axInputResCase);
                        if (axKIndexNumExt == 2) newRes.Value.minMaxType = new Structs.ENUM_MinMaxType(k);

                        //Cracking w/ min.env. => skip, only max crack width
                        if (this.gotAxResult.axAPIResultEnumType == typeof(GHAxCrackWidth) && (newRes.Value.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN))
                        {
                            this.AddError(null, "", "Note: for cracking the min. envelope case is skipped, since only the maximum crack width is relevant.");
                            continue;
                        }

                        for (int ffactor = 0; ffactor < itemIDList.Count; ffactor++)
                        {
                            // Cancellation is checked before each item, so a pending request stops
                            // the run after the current item's results are stored.
                            if (bwGetResults.CancellationPending) { a.Cancel = true; return; }
                            if (gotAxResult == null) break;
                            var myRes = gotAxResult.CreateNewInstance(itemIDList[ffactor], newRes.Value, (inputNecessityList[4] == InputNecessity.irrelevant) ? -1 : resultComp);
                            // The result-component label is filled once, from the first item of an
                            // envelope/critical case, and is then shared by that case's entry in
                            // axResultCasesOut.
                            if ((isEnvelope || isCritical) && (newRes.Value.displayResultComponent == null || newRes.Value.displayResultComponent == "")) newRes.Value.displayResultComponent = myRes.ResCompEnumToString();
                            myRes.SetDisplSystem(isLocalCSys);
                            myRes.SetIndependentStressPt(indepStressPt);

                            //Get results from AxisVM
                            myRes.StoreResults(mo);

                            // Node displacement results are kept even when empty or erroneous.
                            // Other results are kept only if they hold values and report no
                            // errors. Errors are collected either way.
                            if (myRes.Key == "NodeDisplacement" || (myRes.axResultList.Count > 0 && myRes.ErrorList.Count == 0))
                            {
                                axResultValueTree.Append(new AxResultValue() { Value = myRes }, new GH_Path(i, j, k));
                            }

                            this.errorList.AddRange(myRes.ErrorList);
                        }

                        this.axResultCasesOut.Append(newRes, new GH_Path(i, j, k));
                    }
                }
            }

            // For each result branch, finds the single entry with the extreme value of its result
            // component and stores it as the extract.
            if (getExtract)
            {
                //Part 2: the extracts
                for (int extrCount = 0; extrCount < axResultValueTree.PathCount; extrCount++)
                {
                    var tempPath = this.axResultValueTree.Paths[extrCount];
                    var extractPath = tempPath;
                    var axResultValues = axResultValueTree.get_DataList(extrCount);

                    var axResultList = new List<Structs.AxResultValue>();
                    // An itemID of -1 marks one entry holding all items in its axResultList, so
                    // that inner list is used; otherwise there is one entry per item. Either way
                    // the extract works on clones.
                    if (axResultValues[0].Value.itemID == -1) // all entities selected
                    {
                        axResultList = axResultValues[0].Value.axResultList.ConvertAll(x => x.Clone());
                    }
                    else
                        axResultList = axResultValues.ConvertAll(x => x.Value.Clone());

                    // Only envelope and critical entries take part; a branch with none is skipped.
                    int cleanOut = axResultList.RemoveAll(x => IsNotEnvelopeOrCriticalCase(x.axResultCase));
                    if (axResultList.Count == 0) continue;

                    bool isMax;
                    int indexOfGlobalExtreme;

                    var globalExtremePaths = new List<GH_Path>();
                    var globalExtremeDoubles = new List<double>();
                    for (int j = 0; j < axResultList.Count; j++)
                    {
                        Structs.AxResultValue item = axResultList[j];
                        var extremePath = item.GetExtremumPath();
                        globalExtremePaths.Add(extremePath);
                        var extremeResultValue = item.GetResultComponentValue(extremePath, item.axResultComponent);
                        globalExtremeDoubles.Add(extremeResultValue);
                    }

                    // The direction comes from the first entry: MMT_MIN searches for the minimum,
                    // and any other type searches for the maximum. IndexOf returns the first
                    // occurrence. For example, values {3.2, -5.0, 3.2} give index 0 as the maximum
                    // and index 1 as the minimum.
                    isMax = axResultList[0].axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN ? false : true;
                    indexOfGlobalExtreme = -1;

                    if (isMax)
                    {
                        var currMax = globalExtremeDoubles.Max();
                        indexOfGlobalExtreme = globalExtremeDoubles.IndexOf(currMax);
                    }

                    else
                    {
                        var currMin = globalExtremeDoubles.Min();
                        indexOfGlobalExtreme = globalExtremeDoubles.IndexOf(currMin);
                    }

                    if (indexOfGlobalExtreme < 0) continue;

                    var extrPathGlob = globalExtremePaths[indexOfGlobalExtreme];
                    var extrAxResult = axResultList[indexOfGlobalExtreme].GetExtremeResultValue(extrPathGlob);
                    // The load combination string is read from the model for the extreme's path
                    // before the value is stored.
                    extrAxResult.StoreCombinationString(mo, extrPathGlob);

                    var extrGoo = new AxResultValue() { Value = extrAxResult };
                    // Stored under the source branch path, so each extreme lines up with its
                    // AxResult branch.
                    axResultExtractTree.Append(extrGoo, extractPath);
                }
                //Part 2 : end
            }

            done = true;
        }
        /// <summary>
        /// Uses the same envelope test as SolveInstance and the loop above: a non-empty envelope
        /// name and a positive lcOrEnvID. A critical flag also counts.
        /// </summary>
        public bool IsNotEnvelopeOrCriticalCase(Structs.AxResultCase axResultCase)
        {
            bool isEnvelope = (axResultCase.envelopeName != null && axResultCase.envelopeName != "" && axResultCase.lcOrEnvID > 0);
            bool isCritical = axResultCase.isCritical;
            return (!(isEnvelope | isCritical));
        }
        /// <summary>
        /// If the worker threw, the exception message goes to Err and Done becomes true. After a
        /// cancellation, partial trees are cleared, and the cancellation notice from
        /// BeforeSolveInstance is left in errorList. In both cases, and after a normal run, the
        /// expiry triggers the solution that displays the outputs.
        /// </summary>
        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs a)
        {
            if (a.Error != null)
            {
                this.AddError(null, "GetResults", a.Error.Message);
                done = true;
            }
            else if (a.Cancelled)
            {
                this.axResultValueTree.Clear();
                this.axResultCasesOut.Clear();
                this.axResultExtractTree.Clear();
            }
            this.ExpireSolution(true);
        }
        /// <summary>
        /// Errors go to errorList, which appears on the Err output in the display solution, rather
        /// than to Grasshopper runtime messages.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            this.errorList.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ir_GetResults;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper uses this fixed GUID to identify the component in saved definitions,
                // so changing it would orphan existing instances.
                return new Guid("9f1a07c1-9f3c-4a26-b61b-214ed58540ac");
            }
        }
    }
}
