/*
 * Fetches AXISVM analysis results into Grasshopper and runs the slow queries on a
 * BackgroundWorker. Each Grasshopper solution goes through BeforeSolveInstance, SolveInstance and
 * AfterSolveInstance, which share the private fields as a small state machine. A pre-solve pass
 * checks the inputs and builds the result lookup key, AfterSolveInstance starts the worker once
 * Start is true, and the worker's completion handler expires the solution so the next pass writes
 * the collected trees to the outputs. The flags isInPreSolve and progressToShow tell which stage a
 * pass is in, and the cached inputs and outputs are reset only when no worker is running and no
 * finished result is waiting to be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public class GH_AxGetResults_OBSOLETE_V8p0 : AxGH_Component  
    {
        /// <summary>
        /// Text shown under the component. It stays "-" until a valid result key has been built,
        /// then shows that key.
        /// </summary>
        private string message;
        /// <summary>
        /// One worker per component instance, so only one result import runs at a time.
        /// SolveInstance and AfterSolveInstance check IsBusy before they touch the shared lists.
        /// </summary>
        private BackgroundWorker bwGetResults = new BackgroundWorker();
        private List<Structs.AXISVMError> errorList = new List<Structs.AXISVMError>();
        private GH_Structure<AxResultValue> axResultValueTree = new GH_Structure<AxResultValue>();
        private List<AxResultCase> axResultCasesIn = new List<AxResultCase>();
        private GH_Structure<AxResultCase> axResultCasesOut = new GH_Structure<AxResultCase>();
        private ENUM_ResultTypeGet resultTypeGet = new ENUM_ResultTypeGet();
        private List<int> itemIDList = new List<int>();
        private List<int> resultCompEnumIDList = new List<int>();
        /// <summary>
        /// Template result object found by key in SolveInstance. The worker calls CreateNewInstance
        /// on it for each item, so null here means no result is fetched.
        /// </summary>
        private Structs.AxResultValue gotAxResult = null;
        /// <summary>
        /// Lookup key made of the result type word with an optional "All" prefix. It is also shown
        /// as the component message.
        /// </summary>
        private string key = "";
        private bool isLocalCSys = true;
        private bool indepStressPt = false;
        /// <summary>
        /// True while the inputs still have to be read and checked. It stays true after a failed
        /// check, so the next solution checks again.
        /// </summary>
        private bool isInPreSolve = true;
        /// <summary>
        /// Set when the worker is started and cleared one solution after the results have been
        /// output. While it is set, BeforeSolveInstance keeps the collected data instead of
        /// clearing it.
        /// </summary>
        private bool progressToShow = false;
        /// <summary>
        /// Last value read from the Start input in BeforeSolveInstance, before SolveInstance runs.
        /// </summary>
        private bool start = false;
        /// <summary>
        /// Sent to the Done output. The worker sets it only after a full run, and the completion
        /// handler sets it on an exception. It stays false after a cancellation.
        /// </summary>
        private bool done = false;

        public GH_AxGetResults_OBSOLETE_V8p0()
          : base("AXISVM Get Results-V8p0", "AxGR", "Component to get AXISVM results", "AXISVM", "6. Results")
        {
            message = "-";
            UpdateMessage();
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are addressed by index (0 to 7) throughout the class, so the order of these
            // registrations must not change.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to get results from.", GH_ParamAccess.item); pManager[0].Optional = true;
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "AXISVM result case to gather the results from. If necessary, first configure the result case using the AXISVM Configure Result Case component (e.g. select level/shape/time, MinMaxType etc. where relevant).", GH_ParamAccess.list); pManager[1].Optional = true;
            pManager.AddParameter(new ENUM_ResultTypeGet_Parameter(), "ResultType", "ResT", "Type of results to be imported from AXISVM. Create value list from the pop-up menu of this component.", GH_ParamAccess.item); pManager[2].Optional = false;
            pManager.AddGenericParameter("Item | ID", "ID", "ID of the model item to get results for. Connect -1 to gather the results for all available items of the selected type. This input may be fed with integer IDs or with AXISVM Points, Lines, Nodal Supports etc. used during model building.", GH_ParamAccess.list); pManager[3].Optional = true;
            pManager.AddIntegerParameter("ResultComponent", "ResComp", "Result component, relevant only for envelope/critical result cases (to tell, based on which result component should AXISVM take the envelope/critical results). The contents of the value list are always aligned with the selected result type.", GH_ParamAccess.list); pManager[4].Optional = true;
            pManager.AddBooleanParameter("LocalCSys", "LocCS", "If true (default), local coord.system is considered for line/member displacement results (not relevant for other results), if false, global coord.system is used.", GH_ParamAccess.item, true); pManager[5].Optional = true;
            pManager.AddBooleanParameter("IndepStressPt", "IndSP", "Independent stress point - relevant only for line/member stress results in envelope and critical result cases. If true, the various stress points will have the respective extreme. The returned combination will still be for the queried component. If false, the various stress points will have the value corresponding to the queried extreme component’s combination. The default value is False.", GH_ParamAccess.item, false); pManager[6].Optional = true;
            pManager.AddBooleanParameter("Start", "S", "Set to true to get results from AXISVM. Default: false.", GH_ParamAccess.item, false); pManager[7].Optional = false;

            // The worker handlers are wired here, together with input registration, so each
            // component instance subscribes once.
            bwGetResults.DoWork +=
           new DoWorkEventHandler(BW_DoWork);
            bwGetResults.RunWorkerCompleted +=
            new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
            bwGetResults.WorkerSupportsCancellation = true;
            bwGetResults.WorkerReportsProgress = false;

            // The necessity entries below are set after the list is first filled, so they are the
            // values the base class sees. Inputs 0, 1 and 3 stay optional in Grasshopper but are
            // marked mandatory here.
            InitialFillNecessityList();

            inputNecessityList[0] = InputNecessity.mandatory;
            inputNecessityList[1] = InputNecessity.mandatory;
            inputNecessityList[3] = InputNecessity.mandatory;
        }


        private void UpdateMessage()
        {
            Message = message;
        }




        /// <summary>
        /// Adds pop-up menu entries that create value lists for ResultType and ResultComponent. The
        /// component list is built for the result type currently connected.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {

            //add value list to ResultType pars
            ENUM_ResultTypeGet resultTypeGetLast = new ENUM_ResultTypeGet();
            // Reads the ResultType data directly from the input, because the menu can open outside
            // a solution. Items that fail the cast are ignored, and the last castable item wins.
            // If none casts, the default enum value is used.
            IGH_Structure iGHStructure = Params.Input[2].VolatileData;
            if (iGHStructure.DataCount > 0)
            {
                IGH_StructureEnumerator enumerator = iGHStructure.AllData(false);
                foreach (IGH_Goo item in enumerator)
                {
                    try {
                        resultTypeGetLast = (ENUM_ResultTypeGet)item; //do not expect multiple inputs
                    }
                    catch(Exception ) { }
                }
            }
            Converter.AddItem(2, new GH_ENUM_ResultTypeGet_ValueList(), menu, "Result types", "result types (NodeDispl., LineForce etc.)");
            Converter.AddItem(4, new GH_ENUM_GetResultComponentExt_ValueList(resultTypeGetLast), menu, "Result components", "result components");

            // Appends the standard component menu after the custom entries.
            base.AppendAdditionalMenuItems(menu); //keep this line to preserve original behaviour too
        }






        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the import of results from AXISVM, user can display it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if this component finished the job (regardless the success of data import), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "List of result cases. Note: MinMax envelope result cases are split into separate Min and Max on the output. If relevant, the selected result component is also included in the string description of the result case.", GH_ParamAccess.tree);
            pManager.AddParameter(new AxResultsParameter(), "AxResult", "AxRes", "AXISVM results. Connect to AXISVM Deconstruct Results component to work with the data.The dimensions of the outputs are in general the followings: displacement - m, force - kN, moment - kNm, line support reaction force - kN/m, line support reaction moment - kNm/m, stress - kN/m^2, utilization - [-].The output parameter descriptions of the AXISVM Deconstruct Results component always contain the dimension information.", GH_ParamAccess.tree);
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // Start is read here, before SolveInstance, because cancellation and the state reset
            // below both depend on it. With several items, the last castable one decides.
            IGH_Structure iGHStructure = Params.Input[7].VolatileData;
            if (iGHStructure.DataCount > 0)
            {
                IGH_StructureEnumerator enumerator = iGHStructure.AllData(false);
                foreach (IGH_Goo item in enumerator)
                {
                    try
                    {
                        GH_Goo<bool> tempStart = (GH_Goo<bool>)item;
                        start = tempStart == null ? false : tempStart.Value;
                    }
                    catch (Exception ) { }
                }
            }

            // Switching Start to false while the worker runs asks it to stop. The
            // CancellationPending check keeps the cancel message from being added again on later
            // solutions.
            if (bwGetResults.IsBusy && !start && !bwGetResults.CancellationPending)
            {
                bwGetResults.CancelAsync();
                AddError(null, "GetResults", "Loading of results is cancelled by the user.");
            }
            // The reset happens only when no import is running and no finished result is waiting
            // to be output. Without the progressToShow check, the solution triggered by the
            // worker's completion would clear the results before SolveInstance publishes them.
            if (!bwGetResults.IsBusy && !progressToShow)
            {
                errorList.Clear();
                axResultValueTree.Clear();
                axResultCasesIn.Clear();
                axResultCasesOut.Clear();
                resultTypeGet = new ENUM_ResultTypeGet();
                itemIDList.Clear();
                resultCompEnumIDList.Clear();
                isLocalCSys = true;
                indepStressPt = false;
                gotAxResult = null;
                isInPreSolve = true;
                done = false;
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // Done is written on every pass, so it is set even when validation returns early.
            DA.SetData(1, done);

            if (isInPreSolve)
            {
                AxisAppData axisAppData = null;
                List<object> itemIDObjList = new List<object>();

                // Failed reads are ignored here. Missing or invalid values are reported by the
                // checks below.
                if (!DA.GetData(0, ref axisAppData)) { }
                if (!DA.GetDataList(1, axResultCasesIn)) { }
                if (!DA.GetData(2, ref resultTypeGet)) { }
                if (!DA.GetDataList(3, itemIDObjList)) { }
                if (!DA.GetDataList(4, resultCompEnumIDList)) { }
                if (!DA.GetData(5, ref isLocalCSys)) { }
                if (!DA.GetData(6, ref indepStressPt)) { }

                bool hasRuntimeMessage = false;

                if (axisAppData == null || axisAppData.Value == null || axisAppData.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxApp input is null at the moment.");
                    hasRuntimeMessage = true;
                }
                else
                {
                    appData = axisAppData.Value;
                }
                // A single null case or a case without analysis settings rejects the whole list.
                if (axResultCasesIn.Count == 0 || axResultCasesIn.Any(x => x == null || x.Value == null || x.Value.axAnalysisSettings == null))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxResultCase input is null or empty.");
                    hasRuntimeMessage = true;
                }
                else
                {
                    bool isDispl = resultTypeGet.Value.t == GHAxResultTypesGet.rieLineDisplacement || resultTypeGet.Value.t == GHAxResultTypesGet.rieMemberDisplacement;
                    bool isStress = resultTypeGet.Value.t == GHAxResultTypesGet.rieLineStress || resultTypeGet.Value.t == GHAxResultTypesGet.rieMemberStress;
                    // A case counts as an envelope only when it has a non-empty envelope name and
                    // a positive lcOrEnvID. BW_DoWork uses the same test for each case.
                    bool isEnvelope = axResultCasesIn.Any(x => x.Value.envelopeName != null && x.Value.envelopeName != "" && x.Value.lcOrEnvID > 0);
                    bool isCritical = axResultCasesIn.Any(x => x.Value.isCritical);

                    // ResultComponent matters only for envelope or critical cases, LocalCSys only
                    // for line or member displacements, and IndepStressPt only for line or member
                    // stresses in envelope or critical cases.
                    SetToIrrelevantIf("ResultComponent", !isEnvelope && !isCritical); //it is set to irrelevant whenever requested envelope result is actually not envelope
                    SetToIrrelevantIf("LocalCSys", !isDispl);
                    SetToIrrelevantIf("IndepStressPt", !isStress || !(isEnvelope || isCritical));

                    // Envelope and critical queries need at least one non-negative result
                    // component index. A list such as [-1] is rejected.
                    if ((isEnvelope || isCritical) && (resultCompEnumIDList.Count == 0 || !resultCompEnumIDList.Any(x => x >= 0)))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Result component must be selected to get envelope/critical results.");
                        hasRuntimeMessage = true;
                    }
                }

                if (Params.Input[2].SourceCount > 1)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "One single result type can be handled with this component at once.");
                    hasRuntimeMessage = true;
                }
                // The type of the first item decides how the whole list is converted to integer
                // IDs.
                if (itemIDObjList.Count == 0 || itemIDObjList[0] == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Item | ID input is null or empty at the moment.");
                    hasRuntimeMessage = true;
                }
                else if (itemIDObjList[0] is GH_Integer)
                {
                    itemIDList = itemIDObjList.ConvertAll(x => (x as GH_Integer).Value);
                }
                else if (itemIDObjList[0] is GH_Number)
                {
                    // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                    // neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
                    itemIDList = itemIDObjList.ConvertAll(x => Convert.ToInt32((x as GH_Number).Value));
                }
                else if (itemIDObjList[0] is GH_String)
                {
                    itemIDList = itemIDObjList.ConvertAll(x => Int32.Parse((x as GH_String).Value));
                }
                else if (AxisAppData.axTypeList.Contains(itemIDObjList[0].GetType()))
                {
                    // For model objects, the result template is looked up by the plain result type
                    // word, without the "All" prefix, only to learn which item type the objects
                    // must be resolved to.
                    Structs.AxResultValue tempResultValue = ResultHandler.GetByKey(CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet));
                    if (tempResultValue == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet) + " is not yet available with this component, or it is not a valid setting.");
                        hasRuntimeMessage = true;
                    }
                    itemIDList = (appData != null && tempResultValue != null) ? appData.GetAxItemIDs(tempResultValue.itemType, itemIDObjList) : new List<int>();
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Item | ID input could not be used. Cross-check the input data.");
                    hasRuntimeMessage = true;
                }
                if (itemIDList.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Item IDs could not be gathered. Cross-check whether the input of Item|ID parameter fits to the selected result type.");
                    hasRuntimeMessage = true;
                }

                string resTypeStr = CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet);
                // A single ID of -1 selects the "All" variant of the result, which is looked up
                // under the prefixed key. Any other list, even one that contains -1 among other
                // IDs, uses the plain word.
                string allStr = (itemIDList.Count == 1 && itemIDList[0] == -1) ? "All" : "";
                key = allStr + resTypeStr;
                gotAxResult = ResultHandler.GetByKey(key);
                if (gotAxResult == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, key + " is not yet available with this component, or it is not a valid setting.");
                    hasRuntimeMessage = true;
                }

                // Checks whether each ResultComponent value list still matches the selected result
                // type by looking for the type word in the list's name.
                if (Params.Input[4].SourceCount > 0)
                {
                    IList<IGH_Param> userSetIHGParam = Params.Input[4].Sources;
                    foreach (IGH_Param par in userSetIHGParam)
                    {
                        string parNameWithoutSpaces = par.Name.Replace(" ", "");
                        if (!parNameWithoutSpaces.Contains(resTypeStr))
                        {
                            GH_ENUM_GetResultComponentExt_ValueList tempValueList = par as GH_ENUM_GetResultComponentExt_ValueList;
                            if (tempValueList == null) continue;
                            tempValueList.resultTypeGet = resultTypeGet;
                            // A mismatched list is switched to the current result type and
                            // refreshed in a solution scheduled 1 ms later. This pass then stops
                            // without a message, and the refreshed list triggers a new solution.
                            OnPingDocument()?.ScheduleSolution(1, d => { tempValueList.LoadResultCompData(); tempValueList.ExpireSolution(false); });
                            hasRuntimeMessage = true;
                        }
                    }
                }

                // After any failed check, isInPreSolve stays true and no worker is started.
                if (hasRuntimeMessage) return;


                message = key;
                UpdateMessage();
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Once the loading of results have been started, the modifications of FEA inputs are not monitored.\n To consider parameter modifications, first cancel the running process (set the Start input to false) and restart it (with true).");
                // Leaving pre-solve lets AfterSolveInstance start the worker. Input changes are
                // ignored from this point until the state is reset.
                isInPreSolve = false;
            }
            // Outputs are published only in the pass that follows worker completion, when
            // progressToShow is still set and the worker is idle.
            if (progressToShow && !bwGetResults.IsBusy)
            {
                DA.SetDataList(0, errorList);
                DA.SetData(1, done);
                DA.SetDataTree(2, axResultCasesOut);
                DA.SetDataTree(3, axResultValueTree);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // No action is taken while the worker runs, while a cancel is pending, or before the
            // inputs have passed validation.
            if (!bwGetResults.IsBusy && !bwGetResults.CancellationPending && !isInPreSolve)
            {
                // The first valid pass with Start true launches the worker. The next idle pass
                // after completion clears progressToShow, which lets the following solution reset
                // the state.
                if (start && !progressToShow)
                {
                    bwGetResults.RunWorkerAsync();
                    progressToShow = true;
                }
                else if (progressToShow)
                {
                    progressToShow = false;
                }
            }
        }


        /// <summary>
        /// Runs on the worker thread and fills errorList, axResultCasesOut and axResultValueTree.
        /// These lists are read on the UI thread only after completion.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            if (appData == null || appData.axApp == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxApp is completely or partially null.");
                return;
            }

            AxisVMApplication axApp = appData.axApp;
            AxisVMModels axModels = axApp.Models;
            // The model is taken from index 1 of the Models collection.
            AxisVMModel axModel = axModels[1];

            int axResultCaseCount = axResultCasesIn.Count;
            for (int i = 0; i < axResultCaseCount; i++)
            {
                AxResultCase axResCase = axResultCasesIn[i];
                bool isEnvelopeCase = axResCase.Value.envelopeName != null && axResCase.Value.envelopeName != "" && axResCase.Value.lcOrEnvID > 0;
                bool isCriticalCase = axResCase.Value.isCritical;


                // Non-envelope, non-critical cases run once and use the first component ID, or -1
                // when none was given. Envelope and critical cases loop over every given
                // component.
                int maxCompEnumCount = isEnvelopeCase || isCriticalCase ? resultCompEnumIDList.Count : 1;
                for (int j = 0; j < maxCompEnumCount; j++)
                {
                    int resCompEnumID = resultCompEnumIDList.Count > 0 ? resultCompEnumIDList[j] : -1;

                    // A MinMax envelope or critical case is queried twice, once for each extreme,
                    // with the copy's minMaxType set from k. The output path then has k as its
                    // third index, so one case with two components and MinMax yields branches
                    // {i,0,0}, {i,0,1}, {i,1,0} and {i,1,1}.
                    int maxMinMaxTypeCount = (isEnvelopeCase || isCriticalCase) && axResCase.Value.minMaxType.t == EMinMaxType.mtMinMax ? 2 : 1; //can be min or max for envelopeCase
                    for (int k = 0; k < maxMinMaxTypeCount; k++)
                    {
                        // Each branch works on its own copy of the case, so the minMaxType and
                        // display component set below do not change the input case.
                        AxResultCase axResCaseCopy = new AxResultCase(axResCase);
                        if (maxMinMaxTypeCount == 2) axResCaseCopy.Value.minMaxType = new Structs.ENUM_MinMaxType(k);

                        for (int l = 0; l < itemIDList.Count; l++)
                        {
                            // Cancellation is checked before every item, so a stop request takes
                            // effect within one item query. done is left false.
                            if (bwGetResults.CancellationPending) { e.Cancel = true; return; }
                            if (gotAxResult != null)
                            {
                                // If the ResultComponent input was marked irrelevant, -1 is passed
                                // instead of the given component.
                                int resCompEnumIDForGotAxResult = (inputNecessityList[4] == InputNecessity.irrelevant) ? -1 : resCompEnumID;
                                Structs.AxResultValue axResultValue = gotAxResult.CreateNewInstance(itemIDList[l], axResCaseCopy.Value, resCompEnumIDForGotAxResult);
                                // The component label is set from the first item's result and is
                                // not overwritten by later items in the same branch.
                                if ((isEnvelopeCase || isCriticalCase) && (axResCaseCopy.Value.displayResultComponent == null || axResCaseCopy.Value.displayResultComponent == "")) axResCaseCopy.Value.displayResultComponent = axResultValue.ResCompEnumToString(); //storing res comp always for envelope/critical cases
                                axResultValue.SetDisplSystem(isLocalCSys);
                                axResultValue.SetIndependentStressPt(indepStressPt);
                                axResultValue.StoreResults(axModel);
                                // NodeDisplacement results are always kept. Other results are kept
                                // only when they returned values without errors. Their errors are
                                // collected either way.
                                if (axResultValue.Key == ("NodeDisplacement") || ((axResultValue.axResultList.Count > 0) && (axResultValue.ErrorList.Count == 0)))
                                {
                                    axResultValueTree.Append(new AxResultValue() { Value = axResultValue }, new GH_Path(new int[] { i, j, k }));
                                }
                                errorList.AddRange(axResultValue.ErrorList);
                            }
                            else { continue; }
                        }

                        // The case copy is added once per branch, even when none of its items
                        // returned results.
                        axResultCasesOut.Append(axResCaseCopy, new GH_Path(new int[] { i, j, k }));
                    }
                }
            }

            done = true;
        }

        /// <summary>
        /// Runs after the worker finishes and expires the solution. The resulting pass publishes
        /// the data or, after a cancel, empty trees.
        /// </summary>
        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An exception thrown in BW_DoWork ends up here. It becomes an error entry, and
                // Done is set so the outputs show that the job ended.
                AddError(null, "GetResults", e.Error.Message);
                done = true;
            }
            else if (e.Cancelled)
            {
                axResultValueTree.Clear();
                axResultCasesOut.Clear();
            }
            ExpireSolution(true);
        }


        /// <summary>
        /// Errors go to the list shown at the Error output instead of runtime messages. The list is
        /// cleared only by the reset in BeforeSolveInstance.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }



        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps this component off the toolbar. Instances already placed on a
            // canvas still work.
            get { return GH_Exposure.hidden; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ir_GetResults; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this GUID to match placed instances in saved documents to this
            // class, so it must stay the same.
            get { return new Guid("1d2be7a4-eb6e-4fa6-adba-a4974ab5e886"); }
        }


    }
}
