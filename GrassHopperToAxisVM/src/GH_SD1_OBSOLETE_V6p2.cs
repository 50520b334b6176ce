/*
 * Creates AXISVM steel design members from the given axis lines on a background worker, while
 * repeated Grasshopper solves show progress and then the result. BeforeSolveInstance reads the
 * Create flag, cancels a running worker when it turns false, and resets shared state when idle.
 * SolveInstance, in its pre-solve pass, fetches the model, clears existing design members and
 * gathers the inputs, and AfterSolveInstance then starts the worker. The worker builds one
 * parameter record, bulk-adds a member per selected AXISVM member, then sets cross-sections and
 * lateral supports. Its completion sets harvestResults and expires the solution, so the next solve
 * outputs the members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using Rhino.Commands;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;

using AxisVM;
using Rhino;

namespace GrassHopperToAxisVM
{
    public partial class GH_SD1_OBSOLETE_V6p2 : AxGH_Component
    {
        #region Members
        /// <summary>
        /// Texts placed in the Progress output when the worker starts and when it is cancelled.
        /// </summary>
        private const string creationStarted = "Creation of AXISVM steel design members is started.";
        private const string creationCancelled = "Process is cancelled by the user. \n";

        /// <summary>
        /// Runs BW_DoWork. Its handlers are attached in RegisterInputParams, and it is set to allow
        /// cancellation and progress reports.
        /// </summary>
        private BackgroundWorker bwSDMember = new BackgroundWorker();
        /// <summary>
        /// Sent to the second output once harvestResults is set. The worker adds at most one entry
        /// per run.
        /// </summary>
        private List<AxDesignMember_OBSOLETE_V6p2> sdMembers = new List<AxDesignMember_OBSOLETE_V6p2>();


        // solve
        private bool isInPreSolve = true;

        // progress bar section to pass between different methods
        private bool progressToShow = false;
        /// <summary>
        /// True from worker completion until the solve after it has output the members.
        /// </summary>
        private bool harvestResults = false;
        /// <summary>
        /// Sum of axisid_member counts over all input lines, used as the divisor for the first
        /// progress range.
        /// </summary>
        private int memberCount = 0;
        /// <summary>
        /// Created by the worker when it starts, and read by SolveInstance while progressToShow is
        /// set.
        /// </summary>
        private StringBuilder currentProgressSB = null;

        /// <summary>
        /// Value of the Create input, read in BeforeSolveInstance and again in SolveInstance. When
        /// true, existing design members are cleared and the worker may start.
        /// </summary>
        private bool createSDM = false;
        private List<AxisLine> axLines = new List<AxisLine>();
        /// <summary>
        /// Non-null values unwrapped from axLines. The worker reads these rather than the goo list.
        /// </summary>
        private List<Structs.AxisLine> structLines = new List<Structs.AxisLine>();

        /// <summary>
        /// A null cross-section leaves the FEA section in place, and a null fire setting switches
        /// fire resistance off in the design parameters.
        /// </summary>
        private CrossSection crs = null;
        private AxSD_ULSSettings_OBSOLETE_V6p2 ulsSettings = new AxSD_ULSSettings_OBSOLETE_V6p2();
        private AxSDFireSettings fireSettings = null;
        private AxSD_SLSSettings slsSettings = new AxSD_SLSSettings();

        // errors
        private List<AXISVMError> errors = new List<AXISVMError>();

        // AXISVM objects
        private AxisVMApplication axApp = null;
        /// <summary>
        /// Only the model at index 1 of this collection is used.
        /// </summary>
        private AxisVMModels axModels = null;
        private AxisVMModel axModel = null;
        private AxisVMMembers axMembers = null;
        /// <summary>
        /// Null when the model has no steel design extension. SolveInstance then stops with an
        /// error.
        /// </summary>
        private AxisVMSteelDesignMembers axSDMembers = null;
        #endregion

        #region Constructor
        public GH_SD1_OBSOLETE_V6p2()
          : base("AXISVM Steel Design Member-V6p2", "AxSDM",
              "Component to create steel design members in AXISVM",
          "AXISVM", "6. Steel Design")
        { }
        #endregion

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to start simulation within.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "Line(s) to create new steel design member(s) from.", GH_ParamAccess.list);
            pManager[1].Optional = false;

            pManager.AddParameter(new CrossSectionParameter(), "Cross-Section", "CS", "Cross-section to be considered. Required only if the cross-section differs from the one used in FEA.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddParameter(new AxSD_ULSSettingsParameter_OBSOLETE_V6p2(), "ULS", "ULS", "ULS settings to be considered in steel design.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new AxSDFireSettingsParameter(), "Fire", "Fire", "Fire parameters to be considered in steel design.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxSD_SLSSettingsParameter(), "SLS", "SLS", "SLS settings to be considered in steel design.", GH_ParamAccess.item);
            pManager[5].Optional = false;

            // This input must stay at index 6, because BeforeSolveInstance reads its volatile data
            // directly by that index.
            pManager.AddBooleanParameter("Create", "C", "Create steel design member(s).", GH_ParamAccess.item);
            pManager[6].Optional = false;

            InitialFillNecessityList();

            // Handlers are attached each time inputs are registered, and the single worker is
            // reused across solves.
            bwSDMember.DoWork += BW_DoWork;
            bwSDMember.ProgressChanged += BW_ProgressChanged;
            bwSDMember.RunWorkerCompleted += BW_RunWorkerCompleted;
            bwSDMember.WorkerSupportsCancellation = true;
            bwSDMember.WorkerReportsProgress = true;
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

            // Output indices 0, 1 and 2 match the SetData calls in SolveInstance.
            pManager.AddTextParameter("Progress", "Pr", "Progress of set up the steel design members.", GH_ParamAccess.item);

            pManager.AddParameter(new AxDesignMemberParameter_OBSOLETE_V6p2(), "AXISVM Steel Design Member", "AxSDM", "AXISVM Steel design member.", GH_ParamAccess.list);

            pManager.AddTextParameter("Error", "Err", "Error(s) occurred during data transfer.", GH_ParamAccess.list);
        }



        protected override void BeforeSolveInstance()
        {


            base.BeforeSolveInstance();

            // Reads Create before SolveInstance runs, so a switch to false can cancel work already
            // in progress. With several values, the last one wins.
            var md = Params.Input[6].VolatileData;
            if (md.DataCount > 0)
            {
                var enu = md.AllData(false);
                foreach (IGH_Goo goo in enu)
                {
                    var x = goo as GH_Goo<bool>;
                    createSDM = x != null && x.Value;
                }
            }



            // if worker is busy, cancel the operation
            if (bwSDMember.IsBusy && !createSDM && !bwSDMember.CancellationPending)
            {
                // Cancellation is requested only once. BW_DoWork checks CancellationPending per
                // member and rolls back.
                bwSDMember.CancelAsync();
            }

            // if worker is not busy, make sure that everything is initialized in a rerun
            if (!bwSDMember.IsBusy && !progressToShow)
            {
                // Resets happen only when the worker is idle and no progress cycle is open, so
                // state shared with a running or just-finished worker is kept until its results
                // are harvested.
                errors.Clear();

                isInPreSolve = true;

                currentProgressSB = null;
                harvestResults = false;

                memberCount = 0;

                axLines.Clear();
                structLines.Clear();

                crs = null;
                ulsSettings = new AxSD_ULSSettings_OBSOLETE_V6p2();
                fireSettings = null;
                slsSettings = new AxSD_SLSSettings();
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // The pre-solve pass repeats on each solve from a reset in BeforeSolveInstance until
            // inputs with at least one line are gathered.
            if (isInPreSolve)
            {
                AxisAppData appData = null;
                if (!DA.GetData(0, ref appData)) { }
                // Returning here leaves isInPreSolve true, so the worker is never started.
                if (appData == null || appData.Value == null || appData.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null.");
                    return;
                }

                // Stored for the worker, which passes it to RunWorkerAsync and the member wrapper.
                this.appData = appData.Value;

                axApp = this.appData.axApp;
                axModels = axApp.Models;
                axModel = axModels[1];
                axMembers = axModel.Members;

                axSDMembers = axModel.SteelDesignMembers;
                if (axSDMembers == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM SD1 extension module is missing.");
                    return;
                }
                // Clearing happens inside an update pair and only when Create is true. Toggling
                // Create on therefore removes every existing design member in the model, not only
                // those made earlier by this component.
                axModel.BeginUpdate();
                // clear of all the design steel member prior to creating a new.
                if (createSDM)
                    axSDMembers.Clear();
                axModel.EndUpdate();

                sdMembers.Clear();

                // Inputs without data keep the defaults set in BeforeSolveInstance. Fire settings
                // and cross-section then stay null.
                if (!DA.GetDataList(1, axLines)) { }
                if (!DA.GetData(2, ref crs)) { }
                if (!DA.GetData(3, ref ulsSettings)) { }
                if (!DA.GetData(4, ref fireSettings)) { }
                if (!DA.GetData(5, ref slsSettings)) { }
                if (!DA.GetData(6, ref createSDM)) { }



                // Null entries are skipped. memberCount counts one per AXISVM member of each line,
                // so two lines with 3 and 2 members give 5.
                foreach (var goo in axLines)
                {
                    if (goo == null) { continue; }

                    structLines.Add(goo.Value);
                    memberCount += goo.Value.axisid_member.Count;
                }

                // With no usable lines, the pre-solve pass repeats on the next solve and the
                // worker is not started.
                if (structLines.Count == 0)
                    return;

                isInPreSolve = false;

            }

            // progress bar
            if (progressToShow)
            {
                // Once the worker has started, each solve re-sends the progress text and the
                // collected errors.
                DA.SetData(0, currentProgressSB.ToString());
                DA.SetDataList(2, errors);
            }

            // harvest results
            if (harvestResults)
            {
                // Only happens in the solve triggered by BW_RunWorkerCompleted.
                DA.SetDataList(1, sdMembers);
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Proceeds only when the worker is idle, no cancellation is pending and the inputs are
            // gathered.
            if (!bwSDMember.IsBusy && !bwSDMember.CancellationPending && !isInPreSolve)
            {
                if (createSDM && !progressToShow)
                {
                    // Setting progressToShow keeps BeforeSolveInstance from resetting state while
                    // the worker runs and until the results are harvested.
                    bwSDMember.RunWorkerAsync(appData);
                    progressToShow = true;


                }
                else if (harvestResults)
                {
                    // After the solve that output the results, both flags are cleared so the next
                    // BeforeSolveInstance resets everything.
                    progressToShow = false;
                    harvestResults = false;
                }
            }
        }

        #region Background worker section

        public void BW_DoWork(Object sender, DoWorkEventArgs a)
        {
            currentProgressSB = new StringBuilder(creationStarted);

            // ExpireSolution is marshalled to the UI thread, which makes Grasshopper re-solve so
            // the Progress output shows the started message.
            RhinoApp.InvokeOnUiThread((Action<bool>)((x) => ExpireSolution(x)), true);

            try
            {
                // Switches AXISVM to its steel design tab and refreshes. An exception here is
                // caught and the run continues.
                axApp.MainFormTab = EMainFormTab.MFT_STEELDESIGN;
                axModel.Refresh();
            }
            catch (Exception e)
            {
                string s = e.Source;
            }



            // Describes the whole run. It becomes the single output item, and its crs is used
            // below to assign cross-sections.
            var sdMember = new Structs.AxSDMember_OBSOLETE_V6p2(appData, structLines, ulsSettings?.Value, fireSettings?.Value, slsSettings?.Value, crs?.Value, -100);
            var axSdMember = new AxDesignMember_OBSOLETE_V6p2() { Value = sdMember };

            var uls = ulsSettings.Value;
            var sls = slsSettings.Value;



            // One parameter record is filled from the SLS, ULS and fire settings and shared by
            // every member added below. Boolean settings map to lbTrue or lbFalse. Each buckling
            // check and fire resistance is enabled only when its settings object is present, and
            // BreakAtElements is the inverse of assembleMembers.
            RSteelDesignParameters_EC_SIA_ITA_V153 ecParam = new RSteelDesignParameters_EC_SIA_ITA_V153()
            {
                // SLS
                slsAngle = sls.inclinedMemberAngle,
                slsEyLimitDef = sls.yDeflectionAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsEzLimitDef = sls.zDeflectionAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHxLimitDef = sls.xHorizDisplActive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHyLimitDef = sls.yHorizDisplActive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsUyDef = sls.yPreCamberAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsUzDef = sls.zPreCamberAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHGlob = sls.horizDisplGlobal ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHMode = sls.heightMethod.t,
                slsEMode = sls.deflectionMethod.t,
                slsLMode = sls.lengthMethod.t,
                slsPreCamberCurve = sls.quadPreCamberCurve ? ESteelSLSPreCamberCurve.SSPC_QUADRATIC : ESteelSLSPreCamberCurve.SSPC_SINUS,
                slsEyLimit = sls.yDeflection,
                slsEzLimit = sls.zDeflection,
                slsHxLimit = sls.xHorizDispl,
                slsHyLimit = sls.yHorizDispl,
                slsUy = sls.yPreCamber,
                slsUz = sls.zPreCamber,
                slsCustomLy = sls.yLength,
                slsCustomLz = sls.zLength,
                slsCustomH = sls.h,
                slsRatio = sls.xMax,

                // ULS
                FireResistDef = fireSettings == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                DesignApproach = uls.steelDesignApproach.t,
                SDP_Class = uls.crsClass,
                YBraced = uls.braceXY ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ZBraced = uls.braceXZ ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                BreakAtElements = uls.assembleMembers ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                fse = uls.seismicCoefficient,
                FlexuralBuckling = uls.flexuralBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                LateralTorsionalBuckling = uls.lateralBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                WebShearBuckling = uls.webShearBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
            };

            // Each direction's value goes to Ky/Kz under geometric-length mode or to Ly/Lz under
            // absolute-length mode, and the other field gets 0. For example, yBuckling 0.7 in
            // geometric mode gives Ky 0.7 and Ly 0.
            if (ecParam.FlexuralBuckling == ELongBoolean.lbTrue)
            {
                var fb = uls.flexuralBuckling;
                ecParam.Ky = fb.yBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength ? fb.yBuckling : 0;
                ecParam.Kz = fb.zBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength ? fb.zBuckling : 0;
                ecParam.BucklingLengthModeY = fb.yBucklingLengthMode.t;
                ecParam.BucklingLengthModeZ = fb.zBucklingLengthMode.t;
                ecParam.Ly = fb.yBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH ? fb.yBuckling : 0;
                ecParam.Lz = fb.zBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH ? fb.zBuckling : 0;
                ecParam.ConsiderN = fb.considerN ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }

            // Copies the lateral-torsional buckling settings, including the Mcr method, the C1–C3
            // factors and the cantilever end fixity.
            if (ecParam.LateralTorsionalBuckling == ELongBoolean.lbTrue)
            {
                var ltb = uls.lateralBuckling;
                ecParam.Za = ltb.loadPosition;
                ecParam.McrMethod = ltb.mcrMethod.t;
                ecParam.C1 = ltb.c1;
                ecParam.C2 = ltb.c2;
                ecParam.C3 = ltb.c3;
                ecParam.Kw = ltb.kw;
                ecParam.Mcr = ltb.mcr;
                ecParam.LateralSupports = ltb.lateralSupportType.t;
                ecParam.Cantilever = ltb.cantilever ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                ecParam.CantileverFixedEnd = ltb.cantileverFixedEnd.t;
            }

            // Web stiffeners are either transverse or none; a and Eta are copied unchanged.
            if (ecParam.WebShearBuckling == ELongBoolean.lbTrue)
            {
                var wsb = uls.webShearBuckling;
                ecParam.Stiffeners = wsb.transversalStiffeners ? EStiffeners.STF_TRANSV : EStiffeners.STF_NONE;
                ecParam.a = wsb.a;
                ecParam.Eta = wsb.eta;
            }

            // The fire buckling fields are set only when flexural buckling settings exist. The
            // beta method is prescribed when userDefinedBeta is true and analyzed otherwise.
            if (ecParam.FireResistDef == ELongBoolean.lbTrue)
            {
                var fs = fireSettings.Value;
                ecParam.fpOnlyPrescribed = fs.onlyPrescribed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                ecParam.fpKw = fs.kw;
                ecParam.fpC1 = fs.c1;
                ecParam.fpC2 = fs.c2;
                ecParam.fpC3 = fs.c3;
                if (uls.flexuralBuckling != null)
                {
                    // Each fire buckling value follows the mode of its own direction; ky_ly and
                    // kz_lz are read as factors or as absolute lengths depending on that mode.
                    if (uls.flexuralBuckling.yBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength) ecParam.fpKy = fs.ky_ly;
                    if (uls.flexuralBuckling.zBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength) ecParam.fpKz = fs.kz_lz;
                    if (uls.flexuralBuckling.yBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH) ecParam.fpLy = fs.ky_ly;
                    if (uls.flexuralBuckling.zBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH) ecParam.fpLz = fs.kz_lz;
                }
                ecParam.fpMcr = fs.mcr;
                ecParam.fpBetaMethod = fs.userDefinedBeta == true ? ESteelFireParBetaMethod.SFPBC_PRESCRIBED : ESteelFireParBetaMethod.SFPBC_ANALYZED;
                ecParam.fpBetaMy = fs.betaMy;
                ecParam.fpBetaMz = fs.betaMz;
                ecParam.fpBetaLT = fs.betaLT;
            }

            // Wraps the Eurocode/SIA/ITA record in the parameter type that BulkAdd receives.
            RSteelDesignParameters_V153 param = new RSteelDesignParameters_V153() { EC_SIA_ITA = ecParam };


            // This update is ended after success, after cancellation, or in BW_RunWorkerCompleted
            // if the work throws.
            axModel.BeginUpdate();


            // Parallel lists: entry k of sdpParamArray and entry k of axLinesArray describe the
            // k-th member to create.
            List<RSteelDesignParameters_V153> sdpParamArray = new List<RSteelDesignParameters_V153>();
            List<object> axLinesArray = new List<object>();



            // Flat list of every line id used. It is later matched against the lines of all design
            // members to find those created in this run.
            List<int> structLinesForMembers = new List<int>();


            int count = 0;
            foreach (var structLine in structLines)
            {
                for (var i = 0; i < structLine.axisid_member.Count; i++)
                {
                    // Cancellation is checked per member. The remaining members are skipped and
                    // the run is rolled back below.
                    if (!bwSDMember.CancellationPending)
                    {
                        // The AXISVM member is located by its UID, converted to an index.
                        var member = axMembers[axMembers.get_IndexOfUID(structLine.axisUID_member[i])];

                        Array axLinesFromMember = null;
                        member.GetLines(ref axLinesFromMember);
                        axLinesArray.Add(axLinesFromMember);

                        foreach (int ln in axLinesFromMember)
                            structLinesForMembers.Add(ln);

                        sdpParamArray.Add(param);

                        count++;

                        // The first progress range is 0 to 100. For example, member 2 of 5 gives
                        // 40.
                        double percentage = ((double)count / (double)memberCount) * 100;

                        bwSDMember.ReportProgress((int)percentage);
                    }
                }
            }




            if (!bwSDMember.CancellationPending)
            {
                Array sdpParams = sdpParamArray.ToArray();
                Array axLinesArr = axLinesArray.ToArray();
                // A single bulk call creates all members; a non-positive response is an error
                // code, and a positive one is the number of members created, the last ones in the
                // model, each of which gets the cross-section.
                int response = axSDMembers.BulkAdd(ref sdpParams, ref axLinesArr);

                if (response <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(response), "Steel Design Member", $"Steel Design Member(s) have not been created.", "");
                }
                else
                {
                    // crs
                    if (sdMember.crs != null)
                    {
                        // The section is looked up by name. A positive index reuses it; otherwise
                        // GenCrs creates it, and a positive result from GenCrs is the new section
                        // id.
                        int index = axModel.CrossSections.IndexOf(sdMember.crs.csName);

                        // New members are the last response ids. With Count 10 and response 3, the
                        // loop sets ids 8, 9 and 10.
                        if (index > 0)
                            for (int id = axSDMembers.Count - response + 1; id <= axSDMembers.Count; id++) axSDMembers.set_CrossSetionID(id, index);
                        else
                        {
                            int resp = sdMember.crs.GenCrs(this);
                            if (resp > 0)
                                for (int id = axSDMembers.Count - response + 1; id <= axSDMembers.Count; id++) axSDMembers.set_CrossSetionID(id, resp);
                            else
                                AddError(Converter.GetErrorEnumMember<ECrossSectionError>(resp), "Steel cross-section", $"Cross-section called {sdMember.crs.csName} could not be set.", "");
                        }
                    }
                    else
                    {
                        axSDMembers.set_CrossSetionID(response, 0);
                    }

                    // lateral supports
                    if (uls.lateralBuckling != null)
                    {
                        // Lateral supports are applied only when the lateral-torsional settings
                        // carry at least one support.
                        if (uls.lateralBuckling.lateralSupports.Count > 0)
                        {
                            var latSups = uls.lateralBuckling.lateralSupports;

                            // converting lateral supports into RSteelLTBSupport
                            List<RSteelLTBSupport> sups = new List<RSteelLTBSupport>();
                            // Each support becomes an RSteelLTBSupport with its position,
                            // eccentricity and restraint values, and the same array goes to every
                            // matching member.
                            foreach (var sup in latSups)
                            {
                                var latSup = new RSteelLTBSupport()
                                {
                                    AbsPos = sup.absPosition,
                                    Ecc = sup.eccentricity,
                                    Ry = sup.ry,
                                    Rxx = sup.rxx,
                                    Rzz = sup.rzz,
                                    Rw = sup.rw
                                };

                                sups.Add(latSup);
                            }

                            int smCount = axSDMembers.Count;
                            for (int i = 1; i <= smCount; i++)
                            {
                                Array lineIds = null;
                                int resp = axSDMembers.GetLineIds(i, ref lineIds);

                                if (resp <= 0)
                                {
                                    AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(resp), "Steel Design Member", $"Line IDs of the Steel Design Member #{i} have not been received.", "");
                                }
                                else
                                {
                                    int lineLocation = 0;

                                    foreach (int id in lineIds)
                                    {
                                        if (structLinesForMembers.Contains(id))
                                            lineLocation++;
                                    }

                                    if (lineLocation == lineIds.Length)
                                    {
                                        Array supsArray = sups.ToArray();
                                        resp = axSDMembers.SetLateralSupports(i, ref supsArray);

                                        if (resp <= 0)
                                            AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(resp), "Steel Design Member", $"Lateral supports of SD member #{response} have not been set.", "");
                                    }
                                }

                                // The second progress range is 100 to 200. With 4 members, i = 1
                                // gives 125 and i = 4 gives 200.
                                double percentage = (1 + ((double)i / (double)smCount)) * 100;

                                bwSDMember.ReportProgress((int)percentage);
                            }
                        }
                    }

                    // One wrapper is added per successful run, however many members were created.
                    sdMembers.Add(axSdMember);



                    
                }

                
            }
            else
            {
                // On cancellation, the progress text is replaced, all design members are cleared,
                // the update is ended and the event is marked cancelled.
                currentProgressSB.Clear();
                currentProgressSB.Append(creationCancelled);

                axSDMembers.Clear();
                axModel.EndUpdate();

                sdMembers.Clear();

                a.Cancel = true;

                return;
            }

            axModel.EndUpdate();
        }

        public void BW_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs a)
        {
            // Set before expiring, so the next solve outputs sdMembers.
            harvestResults = true;
            // A failure in the worker is shown on the Error output, and the model update it began
            // is ended.
            if (a.Error != null)
            {
                AddError(null, "Steel Design Member", a.Error.Message);
                axModel.EndUpdate();
            }
            // Expiring triggers the solve that outputs the results. AfterSolveInstance then clears
            // the flags.
            ExpireSolution(true);
        }

        /// <summary>
        /// Errors are collected into the list sent on the Error output, from both the worker and
        /// the solve methods.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errors.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        #endregion

        public override GH_Exposure Exposure
        {
            // Hidden from the toolbar, but still available to existing definitions.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxSteel;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Fixed id by which saved definitions find this component.
                return new Guid("ab3eccd3-28e0-44f3-9539-f11db74d89f7");
            }
        }
    }
}
