/*
 * Grasshopper component that reads an AXISVM application and model and, when Start is true,
 * gathers the model's result cases on a BackgroundWorker. There is one output list per analysis
 * type in allAnalysisTypes, placed after the Error and Done outputs. BeforeSolveInstance reads
 * Start early, cancels a running worker when Start goes false, and resets state while idle.
 * SolveInstance first reads the inputs (the pre-solve phase) and then, once the worker has
 * finished, writes the lists. AfterSolveInstance starts the worker. Flags set on the worker thread
 * (freshResults, theDoneOutputChanged) become toUpdateOutput and toUpdateTheDoneOutput in
 * SolveInstance, which drive Callback rescheduling and ExpireDownStreamObjects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;


namespace GrassHopperToAxisVM
{
    public partial class GH_AxDiscoverAxe : AxGH_Component
    {
        /// <summary>
        /// Runs BW_DoWork off the solve. Its handlers are attached in RegisterInputParams, and it
        /// supports cancellation so that turning Start off can stop it.
        /// </summary>
        private readonly BackgroundWorker bwFEAControl = new BackgroundWorker();
        /// <summary>
        /// Filled by AddError from both the worker and the solve, written to output 0, and cleared
        /// by the idle reset in BeforeSolveInstance.
        /// </summary>
        List<AXISVMError> errorList = new List<AXISVMError>();
        /// <summary>
        /// Selected analysis types stored as doubles so Write and Read can persist them. It starts
        /// as a single ALL entry.
        /// </summary>
        double[] enumMemberArray = { (int)EAnalysisType.ALL };
        /// <summary>
        /// Analysis types the worker collects. Types not in this list get an empty output. It is
        /// handed to the AnalysisType input parameter and rebuilt in SolveInstance from that input.
        /// </summary>
        List<Structs.ENUM_AnalysisType> analysisTypeList =
                       new List<Structs.ENUM_AnalysisType> { new Structs.ENUM_AnalysisType(EAnalysisType.ALL) };
        /// <summary>
        /// Fixed order of the five analysis types. Index i here is also the index into
        /// resultCaseListList and the flag lists, and it maps to output i + fixOutputCount,
        /// matching the order of the result outputs registered in RegisterOutputParams.
        /// </summary>
        readonly List<Structs.ENUM_AnalysisType> allAnalysisTypes =
                       new List<Structs.ENUM_AnalysisType>
                       {
                           new Structs.ENUM_AnalysisType(EAnalysisType.EAT_LinearStatic),
                           new Structs.ENUM_AnalysisType(EAnalysisType.EAT_NonLinear),
                           new Structs.ENUM_AnalysisType(EAnalysisType.EAT_BUCKLING_ANALYSIS),
                           new Structs.ENUM_AnalysisType(EAnalysisType.EAT_Vibration),
                           new Structs.ENUM_AnalysisType(EAnalysisType.VIBRATION_2ND_ORDER)
                       };
        /// <summary>
        /// One result case list per entry of allAnalysisTypes. The entries are added in
        /// RegisterInputParams.
        /// </summary>
        readonly List<List<AxResultCase>> resultCaseListList = new List<List<AxResultCase>>();

        /// <summary>
        /// True means the next SolveInstance reads the inputs. It is set false after reading and by
        /// Callback, and set back to true by the idle reset in BeforeSolveInstance.
        /// </summary>
        bool isInPreSolve = true;
        /// <summary>
        /// Set true when the worker is started. While it is true, the idle reset is skipped and,
        /// once the worker is no longer busy, SolveInstance writes the collected lists.
        /// AfterSolveInstance clears it after that display pass.
        /// </summary>
        bool progressToShow = false;
        /// <summary>
        /// Index of the analysis type the worker is processing. AreResultsValid and
        /// CollectResultCases use it to pick the list. It is -1 while idle.
        /// </summary>
        int feaCounter = -1;
        /// <summary>
        /// Number of outputs (Error and Done) that come before the result lists.
        /// </summary>
        readonly int fixOutputCount = 2;
        /// <summary>
        /// Per analysis type, true when the last run found a positive result case count.
        /// </summary>
        private readonly List<bool> resultsCollected = new List<bool>();
        /// <summary>
        /// Set by the worker when a list had entries before the run or has entries after it.
        /// SolveInstance turns this into toUpdateOutput.
        /// </summary>
        private readonly List<bool> freshResults = new List<bool>();
        /// <summary>
        /// Per analysis type, true when output i + fixOutputCount still has to be written and
        /// expired downstream.
        /// </summary>
        private List<bool> toUpdateOutput = new List<bool>();
        /// <summary>
        /// Lowercased DesignMember texts accepted as "none". The steel and timber lists below work
        /// the same way, and the three lists share no word.
        /// </summary>
        readonly List<string> noneWords = new List<string> { "none", "0", "auto", "no", "non" };
        readonly List<string> steelWords = new List<string> { "steel", "1", "stel", "stell" };
        readonly List<string> timberWords = new List<string> { "timber", "2", "timer", "tiber" };

        /// <summary>
        /// Lowercased before each comparison. It falls back to "none" when input 3 gives no data.
        /// </summary>
        private string designMember = "none";


        /// <summary>
        /// Current Start value, read from volatile data in BeforeSolveInstance and again through DA
        /// in SolveInstance.
        /// </summary>
        bool startLoading = false;
        /// <summary>
        /// Start value before the latest read in BeforeSolveInstance. A change from true to false
        /// triggers a refresh of every output.
        /// </summary>
        bool previousStartFEA = false;
        /// <summary>
        /// Value of the Done output. The worker sets it true when its loop ends, including after a
        /// cancellation.
        /// </summary>
        bool done = false;
        /// <summary>
        /// Set by the worker. SolveInstance converts it into toUpdateTheDoneOutput on the solve
        /// side.
        /// </summary>
        bool theDoneOutputChanged = false;
        /// <summary>
        /// True while the Done output still needs to be refreshed. It is checked by Callback and by
        /// ExpireDownStreamObjects for output 2.
        /// </summary>
        bool toUpdateTheDoneOutput = true;
        /// <summary>
        /// True when input 0, its value or its axApp is null. The worker is not started while it is
        /// set.
        /// </summary>
        bool isAppDataInputNull = false;


        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_AxDiscoverAxe()
          : base("AXISVM Discover AXE", "AxDAXE",
            "Component to gather the result case lists from an existing *.axe file",
            "AXISVM", "6. Results")
        {
        }

        //Register all the input parameters
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input order matters: SolveInstance reads index 0 as the app, 1 as the types, 2 as
            // Start and 3 as DesignMember.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model (with available *.axe file) to gather the result case lists from.", GH_ParamAccess.item); pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_AnalysisTypeParameter(analysisTypeList), "AnalysisType", "AT", "Analysis Type to gather the result cases of. By default, the result cases of all analysis types are listed.", GH_ParamAccess.list); pManager[1].Optional = true;
            pManager.AddBooleanParameter("Start", "S", "Start to gather the result case lists.", GH_ParamAccess.item, false); pManager[2].Optional = false;
            pManager.AddTextParameter("DesignMember", "DM", "Input 'steel' or 'timber' to list the linear and nonlinear static result cases as steel or timber design result cases. Otherwise leave empty. Numerical values are also accepted: 0 = none, 1 = steel, 2 = timber", GH_ParamAccess.item, "none"); pManager[3].Optional = true;


            // Builds one slot per analysis type in every parallel list so their indices line up
            // with allAnalysisTypes. It runs once, while the component is constructed.
            for (int i = 0; i < allAnalysisTypes.Count; i++)
            {
                resultCaseListList.Add(new List<AxResultCase>());
                resultsCollected.Add(false);
                freshResults.Add(false);
                toUpdateOutput.Add(true);
            }

            //Registering the backgroundworker
            bwFEAControl.DoWork += new DoWorkEventHandler(BW_DoWork);
            // On completion the component re-expires itself so SolveInstance can write what the
            // worker gathered.
            bwFEAControl.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
             // Required for CancelAsync in BeforeSolveInstance. BW_DoWork and CollectResultCases
             // poll CancellationPending.
             bwFEAControl.WorkerSupportsCancellation = true;
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// A chance to append custom items to the context menu of this component.
        /// </summary>
        /// <param name="menu">Menu to add items to.</param>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Adds an "Analysis types" entry built from an analysis type value list. The base menu
            // items follow it.
            Converter.AddItem(1, new GH_ENUM_AnalysisType_ValueList(), menu, "Analysis types", "analysis types");

            base.AppendAdditionalMenuItems(menu);
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output order is fixed: Error is 0, Done is 1, and the result lists follow in the
            // order of allAnalysisTypes.
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the process, user can display inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if the component finished the job (regardless the success of the process), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResCases LinST", "AxResC_LinST", "Available result cases for linear static FEA.", GH_ParamAccess.list);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResCases NonlinST", "AxResC_NL_ST", "Available result cases for nonlinear static FEA.", GH_ParamAccess.list);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResCases Buckling", "AxResC_Buck", "Available result cases for buckling analysis.", GH_ParamAccess.list);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResCases Vibr_1st_Order", "AxResC_Vib", "Available result cases for 1st order vibration analysis.", GH_ParamAccess.list);
            pManager.AddParameter(new AxResultCaseParameter(), "AxResCases Vibr_2nd_Order", "AxResC_Vib", "Available result cases for 2nd order vibration analysis.", GH_ParamAccess.list);

            InitialFillNecessityList();
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();
#pragma warning disable CS0168 // The variable 'x' is declared but never used
#pragma warning disable CS0168 // The variable 'x' is declared but never used
#pragma warning disable CS0168 // The variable 'x' is declared but never used
            // Start is read straight from the volatile data here because DA is not available yet.
            // This lets a running worker be cancelled before SolveInstance runs. Each item
            // overwrites startLoading, so the last one wins, and an item that fails the cast is
            // ignored and leaves the previous value.
            IGH_Structure startFEA = Params.Input[2].VolatileData;
            if (startFEA.DataCount > 0)
            {
                IGH_StructureEnumerator enumerator = startFEA.AllData(false);
                foreach (IGH_Goo obj in enumerator)
                {
                    try
                    {
                        GH_Goo<bool> goo = (GH_Goo<bool>)obj;
                        previousStartFEA = startLoading;
                        startLoading = goo != null ? goo.Value : false;
                    }
                    catch (Exception x) { }
                }
            }
#pragma warning restore CS0168 // The variable 'x' is declared but never used
#pragma warning restore CS0168 // The variable 'x' is declared but never used
#pragma warning restore CS0168 // The variable 'x' is declared but never used

            // Start went false while the worker runs, so cancellation is requested once. The
            // worker stops at its next CancellationPending check.
            if (bwFEAControl.IsBusy && !startLoading && !bwFEAControl.CancellationPending)
            {
                bwFEAControl.CancelAsync();
            }

            // Idle and nothing waiting to be shown, so errors, the counter and Done are reset and
            // the next SolveInstance reads the inputs again.
            if (!bwFEAControl.IsBusy && !progressToShow)
            {
                //reset everything
                errorList.Clear();
                isInPreSolve = true;
                feaCounter = -1;
                done = false;
                isAppDataInputNull = false;
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // ## PRE SOLVE
            if (isInPreSolve)
            {
                // Done is written first so it has a value even when the method returns early
                // below.
                DA.SetData(1, done);


                #region GET INPUT PARAMETERS

                //Getting data from inputs
                AxisAppData axInput = null;
                DA.GetData(0, ref axInput);

                isAppDataInputNull = axInput == null || axInput.Value == null || axInput.Value.axApp == null;
                if (isAppDataInputNull)
                {
                    // With no current input and no earlier app data there is nothing to list.
                    // isInPreSolve stays true, so the next solve tries again.
                    if (appData == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null at the moment.");
                        return;
                    }
                    else if (appData != null)
                    {
                        // Earlier app data is kept but the lists are emptied. Because
                        // isAppDataInputNull is set, _1st below flags every output and schedules a
                        // refresh.
                        done = false;
                        resultCaseListList.ForEach(x => x.Clear());
                        
                        
                    }

                }
                else
                {
                    // A different app or model, as judged by ShallowEquals, makes every gathered
                    // list stale, so all lists are cleared and all outputs flagged.
                    if (!axInput.Value.ShallowEquals(appData))
                    {
                        
                        done = false;
                        
                        toUpdateOutput = toUpdateOutput.ConvertAll(x => true);
                        resultCaseListList.ForEach(x => x.Clear());
                        
                    }
                    // Stored for the worker, which reads appData.axApp and lc_sent from it.
                    appData = axInput.Value;
                }

                List<ENUM_AnalysisType> enumType = new List<ENUM_AnalysisType>();
                DA.GetDataList(1, enumType);
                var analysisTypeParams = Params.Input[1] as ENUM_AnalysisTypeParameter  ;
                // The condition groups as: empty input, or (no source, no persistent data,
                // enumMemberArray length not one and first entry not ALL). In that case an ALL
                // item is injected into the volatile data so the dropdown shows it, and every type
                // is requested.
                if (enumType.Count == 0 ||
                   Params.Input[1].SourceCount == 0 && analysisTypeParams.PersistentDataCount == 0 
                   && enumMemberArray.Count() != 1 && enumMemberArray[0] != (int)EAnalysisType.ALL)
                { //to update the values in the dropdown list in script mode
                    ENUM_AnalysisType obj = new ENUM_AnalysisType(EAnalysisType.ALL);
                    Params.Input[1].AddVolatileData(
                             new GH_Path(0),
                             0,      
                             obj);
                    analysisTypeList = allAnalysisTypes.ConvertAll(x => x.Clone());
                }
                else
                {
                    // Keeps the selection for Write. For example, a linear static and a buckling
                    // item give a two-entry array of their enum values.
                    enumMemberArray = enumType.ConvertAll(x => (double)x.Value.t).ToArray();
                    // A single ALL item expands to all five analysis types. Any other selection is
                    // copied as given.
                    if (enumType.Count() == 1 && enumType[0].Value.t == EAnalysisType.ALL)
                    {

                        analysisTypeList = allAnalysisTypes.ConvertAll(x => x.Clone());
                    }
                    else
                    {
                        analysisTypeList = enumType.ConvertAll(x => x.Value.Clone());
                    }

                }


                // Re-reading Start here overrides the value taken in BeforeSolveInstance for the
                // rest of this pass and for AfterSolveInstance.
                DA.GetData(2, ref startLoading);
                if (!DA.GetData(3, ref designMember))
                {
                    designMember = "none";
                }

                #endregion

                // Later scheduled passes skip input reading until BeforeSolveInstance resets this
                // flag while idle.
                isInPreSolve = false;
            }
            // ### SOLVE
            //1st condition
            bool _1st = previousStartFEA && !startLoading || isAppDataInputNull;
            if (_1st)
            {
                toUpdateTheDoneOutput = true;
                toUpdateOutput = toUpdateOutput.ConvertAll(x => true);
            }



            // if component is running, refresh when bw confirmed RunWorkerCompleted
            if (progressToShow && !bwFEAControl.IsBusy)
            {
                DA.SetDataList(0, errorList);

                // c records whether Done or any list was flagged before this pass. Those flags are
                // cleared as the outputs are written.
                bool c = false;
                c |= toUpdateTheDoneOutput;
                DA.SetData(1, done);
                if (toUpdateTheDoneOutput) toUpdateTheDoneOutput = false;

                for (int i = 0; i < resultCaseListList.Count; i++)
                {
                    c |= toUpdateOutput[i];
                    DA.SetDataList(i + fixOutputCount, resultCaseListList[i]);
                    if (toUpdateOutput[i])
                    {
                        toUpdateOutput[i] = false;
                    }
                }
                

                // Flags were pending, so the outputs just written are final for this round and no
                // further solve is scheduled.
                if (c)
                {
                    return;
                }


                // run	again	only	if	user	input	or	outpos	are	requrested

                if (theDoneOutputChanged)
                {
                    toUpdateTheDoneOutput = true;
                    theDoneOutputChanged = false;
                }
                _1st |= toUpdateTheDoneOutput;

                // Lists the worker refreshed become flagged outputs. Any flag set here schedules
                // another solve, in which the write pass above clears them.
                for (int i = 0; i < resultCaseListList.Count; i++)
                {
                    if (freshResults[i])
                    {
                        toUpdateOutput[i] = true;
                        freshResults[i] = false;
                    }
                    _1st |= toUpdateOutput[i];
                }

            }

            // Schedules a new solution in 5 ms. Callback then decides whether the component must
            // be expired.
            if (_1st)
            {
                GH_Document doc = OnPingDocument();
                doc?.ScheduleSolution(5, Callback);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Acts only when the worker is idle, no cancellation is pending and the inputs were
            // read. If the app input is missing and there is no earlier app data, SolveInstance
            // returns before reading them, so nothing happens.
            if (!bwFEAControl.IsBusy && !bwFEAControl.CancellationPending && !isInPreSolve)
            {
                // Start is true and the app is present, so the worker is started and
                // progressToShow is raised so the result pass can run later.
                if (startLoading && !progressToShow && !isAppDataInputNull)
                {
                    bwFEAControl.RunWorkerAsync();
                    progressToShow = true;
                }
                else if (progressToShow)
                {
                    // The display pass that followed the worker has run. Clearing this lets the
                    // next BeforeSolveInstance reset state and re-read the inputs.
                    progressToShow = false;
                }
            }


        }

        private void Callback(GH_Document doc)
        {
            bool callback = false;

            // Checks whether any list output still needs writing. Finding one flagged list is
            // enough.
            for (int i = 0; i < resultCaseListList.Count; i++)
            {
                bool updateOutput = toUpdateOutput[i];
                if (updateOutput)
                {
                    callback = updateOutput;
                    break;
                }
            }

            callback |= toUpdateTheDoneOutput;

            // isInPreSolve is set false so the rerun only writes outputs. progressToShow follows
            // Start, so if Start is false, BeforeSolveInstance resets and the inputs are read
            // again. ExpireSolution(false) marks the component expired and lets the scheduled
            // solution recompute it.
            if (callback)
            {
                isInPreSolve = false;
                progressToShow = startLoading;
                ExpireSolution(false);
            }
        }

        public bool AreResultsValid(IAxisVMModel axModel)
        {
            // Validity is judged only for the list at feaCounter. An empty list counts as invalid,
            // so the worker collects it.
            ELongBoolean valid = 0;
            IAxisVMResults axResults = axModel.Results;



            //results are valid for one analysis type at a time
            var resCaseList = resultCaseListList[feaCounter];
            bool areResultsValid = true;
            if (resCaseList.Count == 0)
            {
                return false;
            }
            foreach (AxResultCase resCase in resCaseList) 
            {
                // Critical and envelope entries are not queried. Only load case and combination
                // entries are checked.
                if (resCase.Value.isCritical || resCase.Value.envelopeName != "")
                {
                    continue;
                }
                int rcID = resCase.Value.lcOrEnvID;
                // Combination IDs follow the load cases. For example, with 4 load cases,
                // combination 2 is queried as 6.
                if (resCase.Value.loadCombName != "") rcID += axModel.LoadCases.Count; //loadCases.Count even for wlc and slc
                Structs.ENUM_AnalysisType analType = resCase.Value.GetAnalysisType();
                // A negative outcome is recorded as an error. The list stays valid only while
                // every query returns lbTrue.
                int outcome = axResults.GetResultsValid(analType.t, rcID, ref valid);
                if (outcome < 0) AddError(Converter.GetErrorEnumMember<EResultsError>(outcome), "Results",
                    $"Get info about result validity failed for {analType}, RC #{resCase.Value.resultCaseID}");
                areResultsValid = areResultsValid && valid == ELongBoolean.lbTrue;

                #region steel design
                // For static types the stored design flags must still match the DesignMember text.
                // For example, a steel-flagged case with DM "timber" makes the list invalid and
                // forces recollection. A text found in none of the word lists makes every checked
                // static case invalid.
                if (analType.t == EAnalysisType.EAT_LinearStatic ||
                    analType.t == EAnalysisType.EAT_NonLinear)
                {
                    if (resCase.Value.isSteelDesign && !steelWords.Contains(designMember.ToLower()) ||
                        resCase.Value.isTimberDesign && !timberWords.Contains(designMember.ToLower()) ||
                        !resCase.Value.isSteelDesign && !resCase.Value.isTimberDesign && !noneWords.Contains(designMember.ToLower()))
                    {
                        areResultsValid = false;
                    }
                }

                #endregion
            }
            return areResultsValid;
        }


        public bool CollectResultCases(IAxisVMModel axModel, Structs.ENUM_AnalysisType analysisType, int resultCaseCount)
        {
            var loadCases = axModel.LoadCases;

            // When cancellation is pending, nothing is collected and the list at feaCounter is
            // left as it is.
            if (!bwFEAControl.CancellationPending)
            {
                #region GET COMB TYPE LCS 

                List<AxResultCase> retResultCaseList = new List<AxResultCase>();
                Structs.AxAnalysisSettings axAnalysisSettings;
                for (int i = 0; i < resultCaseCount; i++)
                {

                    //Getting analysis settings for given type;
                    Structs.AxAnalysisSettings analSettings = FEA_Handler.GetByType(analysisType);
                    // Loads record i of this analysis type into a settings object. Each record
                    // becomes one result case.
                    analSettings.SetUpFromRecord(axModel, i);

                    GHAxAnalysisType type = analSettings.Type;
                    int loadCaseCount = loadCases.Count;

                    List<int> lcSetList = analSettings.GetLCs(axModel, loadCaseCount);
                    List<bool> isOKList = new List<bool>(lcSetList.ConvertAll(x => false));

                    if (isOKList.Count > 0 && isOKList.All(x => x) &&
                        retResultCaseList.Count == isOKList.Count)
                        continue;

                    #region LOAD CASES

                    AxResultCase retValue=new AxResultCase(analSettings);
                    // Result case IDs are 1-based: record 0 becomes RC #1.
                    retValue.Value.resultCaseID = i + 1;

                    // A first-order vibration without loads converted to masses may return 0 from
                    // FillLCID without it being reported.
                    bool isVibWithoutMasses = type == GHAxAnalysisType.vibration &&
                        !((AxVibrationSettings)analSettings).secondOrder && !((AxVibrationSettings)analSettings).loadsToMasses;

                    int outcome2 = retValue.Value.FillLCID(axModel);

                    if (outcome2 <= 0 && !(outcome2 == 0 && isVibWithoutMasses))
                    {
                        AddError(Converter.GetErrorEnumMember<EResultsError>(outcome2), "Results",
                        $"Getting load case or load combination ID has failed for {analysisType} FEA, RC #{retValue.Value.resultCaseID}.");
                    }


                    List<GHAxAnalysisType> configTypes = new List<GHAxAnalysisType>
                    { GHAxAnalysisType.nonlinearStatic, GHAxAnalysisType.vibration, GHAxAnalysisType.buckling};

                    // Nonlinear static, vibration and buckling cases also get a load level or mode
                    // shape count. The error text names which one failed.
                    if (configTypes.Contains(type) )
                    {
                        int outcome4 = retValue.Value.FillLevelOrModeShapeCount(axModel);
                        if (outcome4 <= 0)
                        {
                            string tt = type != GHAxAnalysisType.nonlinearStatic ? "mode shape" : "load level";
                            AddError(Converter.GetErrorEnumMember<EResultsError>(outcome4), "Results",
                                $"Getting {tt} count has failed for {analysisType} FEA, RC #{retValue.Value.resultCaseID}.");
                        }
                    }


                    // Only static result cases carry the steel or timber design flags taken from
                    // DesignMember.
                    if (type == GHAxAnalysisType.linearStatic || type == GHAxAnalysisType.nonlinearStatic)
                        SetDesignMemberTab(retValue);

                    #endregion

                    retResultCaseList.Add(retValue);
                }

                #endregion

                // Reads the first entry, so this relies on the caller passing a positive
                // resultCaseCount. The envelope and critical entries below reuse these settings.
                axAnalysisSettings = retResultCaseList[0].Value.axAnalysisSettings;


                //envelope pairs
                if (analysisType.t != EAnalysisType.EAT_Vibration &&
                    analysisType.t != EAnalysisType.VIBRATION_2ND_ORDER &&
                    analysisType.t != EAnalysisType.EAT_BUCKLING_ANALYSIS)
                {
                    var envelopes = axModel.Envelopes;

                    // Envelope indices are 1-based and run up to Count, which is read once. Only
                    // envelopes of this analysis type are added, and this happens only for the
                    // static types.
                    for (int iEnv = envelopes.Count, i = 1; i <= iEnv; i++)
                    {

                        if (envelopes.get_AnalysisType(i) == analysisType.t)
                        {
                            AxResultCase retValue = new AxResultCase(axAnalysisSettings);
                            retValue.Value.lcOrEnvID = i;
                            retValue.Value.lcOrEnvUID = envelopes.get_EnvelopeUID(i);
                            retValue.Value.envelopeName = envelopes.get_Name(i);
                            if (analysisType.t == EAnalysisType.EAT_LinearStatic ||
                                analysisType.t == EAnalysisType.EAT_NonLinear)
                                SetDesignMemberTab(retValue);

                            retResultCaseList.Add(retValue);
                        }
                    }

                    if (axAnalysisSettings.Type == GHAxAnalysisType.linearStatic)
                    {

                        var loadList = appData.lc_sent;
                        // A critical entry is added when a sent load case has a load group or WL
                        // or SL entries, or the model has load groups.
                        bool isCriticalRelevant = !loadList.All(x => x.axLG == null && x.WL.Count == 0 && x.SL.Count == 0) ||
                                                    axModel.LoadGroups.Count > 0;
                        if (axAnalysisSettings.Type == GHAxAnalysisType.seismicAssy ||
                        isCriticalRelevant)
                        {

                            #region Critical

                            AxResultCase dupluKritERTEK = new AxResultCase(axAnalysisSettings);
                            dupluKritERTEK.Value.isCritical = true;
                            if (analysisType.t == EAnalysisType.EAT_LinearStatic ||
                                analysisType.t == EAnalysisType.EAT_NonLinear)
                                SetDesignMemberTab(dupluKritERTEK);

                            retResultCaseList.Add(dupluKritERTEK);

                            #endregion
                        }
                    }

                }

                // END RESULTCASE COLLECTION


                resultCaseListList[feaCounter].AddRange(retResultCaseList);

                return true;
            }
            else return false;
        }



        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage="")
        {
            // Called from the worker thread as well as the solve. The list is written to output 0
            // on the next display pass.
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Gathers the result cases of the model for each analysis type asked for, one output per
        /// type. A list that is still valid is kept; a type not asked for, or without results,
        /// gets an empty list.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Works on model 1 of the application stored in appData.
            IAxisVMModel axModel = appData.axApp.Models[1];
            for (feaCounter = 0; feaCounter < allAnalysisTypes.Count && !bwFEAControl.CancellationPending; feaCounter++)
            {
                Structs.ENUM_AnalysisType analysisType = allAnalysisTypes[feaCounter];
                // A requested type whose current list is still valid is skipped, keeping its list
                // and flags. AreResultsValid is only called for requested types.
                if (analysisTypeList.Exists(x => x.t == analysisType.t) && AreResultsValid(axModel)) continue;

                bool hadCases = resultCaseListList[feaCounter].Count > 0;
                resultCaseListList[feaCounter].Clear();
                // A type that is not requested gets a count of 0, so its list stays empty. For
                // example, an unrequested type that held 3 cases is emptied and flagged fresh so
                // its output clears.
                int resultCaseCount = analysisTypeList.Exists(x => x.t == analysisType.t) ? FEA_Handler.GetByType(analysisType).GetResultCaseCount(axModel) : 0;
                if (resultCaseCount < 0) AddError(Converter.GetErrorEnumMember<EResultsError>(resultCaseCount), "Results", $"Getting result case count has failed for {analysisType} FEA.");
                if (resultCaseCount > 0) CollectResultCases(axModel, analysisType, resultCaseCount);

                resultsCollected[feaCounter] = resultCaseCount > 0;
                freshResults[feaCounter] = hadCases || resultCaseListList[feaCounter].Count > 0;
            }
            // Set even when the loop stopped on cancellation. SolveInstance turns
            // theDoneOutputChanged into a Done refresh.
            done = true;
            theDoneOutputChanged = true;
        }

        //This event fires after the BackGroundWorker completes
        public void BW_RunWorkerCompleted(object sender,
                                      RunWorkerCompletedEventArgs e)
        {
            // ExpireSolution(true) expires and recomputes. Because progressToShow is still true,
            // that pass writes the lists.
            ExpireSolution(true);
        }


        protected override void ExpireDownStreamObjects()
        {
            var outCount = Params.Output.Count;
            for (int i = 0; i < outCount; i++)
            {
                // Error and Done always expire; output 2, the first result list, expires when the
                // Done flag or its own flag asks for it, or when not loading.
                if (i <= 1)
                {
                    Params.Output[i].ExpireSolution(false);
                    continue;
                }
                else if (i == 2)
                {
                    if (toUpdateTheDoneOutput || !startLoading || toUpdateOutput[i - fixOutputCount])
                    {
                        Params.Output[i].ExpireSolution(false);
                    }
                    continue;
                }

                // From output 3 on, an output is left unexpired only while loading with its own
                // flag clear. For example, with Start true and toUpdateOutput[3] false, output 5
                // keeps its data.
                if (startLoading && !toUpdateOutput[i - fixOutputCount]) continue;
                Params.Output[i].ExpireSolution(false);
            }
        }


        void SetDesignMemberTab(AxResultCase resultCase)
        {
            // Steel words are checked first. A text found in none of the lists leaves both flags
            // as they are.
            string input = designMember.ToLower();

            if (steelWords.Contains(input))
            {
                resultCase.Value.isSteelDesign = true;
                resultCase.Value.isTimberDesign = false;
            }
            else if (timberWords.Contains(input))
            {
                resultCase.Value.isSteelDesign = false;
                resultCase.Value.isTimberDesign = true;
            }
            else if (noneWords.Contains(input))
            {
                resultCase.Value.isSteelDesign = false;
                resultCase.Value.isTimberDesign = false;
            }

        }







        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// You can add image files to your project resources and access them like this:
        /// return Resources.IconForThisComponent;
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ir_DiscoverAXE;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("6bc38e88-1ca8-4378-b1f5-5306285180f6"); }
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            // Persists the analysis type selection so Read can restore the dropdown.
            writer.SetDoubleArray("enumMember", enumMemberArray);

            return true;
        }
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            enumMemberArray = reader.GetDoubleArray("enumMember");

            // update
            GH_PersistentParam<ENUM_AnalysisType> parameters = Params.Input[1] as GH_PersistentParam<ENUM_AnalysisType>;
            // Rewrites branch 0 of the persistent data only when the input already has some. Each
            // stored double is cast to int and then to EAnalysisType, so 2.0 becomes
            // (EAnalysisType)2.
            if (parameters.PersistentDataCount > 0)
            {
                parameters.PersistentData.get_DataList(0).Clear();
                foreach (var item in enumMemberArray)
                {
                    parameters.PersistentData.get_DataList(0).Add(new ENUM_AnalysisType((EAnalysisType)(int)item));
                }
                OnObjectChanged(GH_ObjectEventType.PersistentData);
            }

            return true;
        }
    }
}
