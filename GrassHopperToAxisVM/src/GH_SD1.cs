/*
 * Grasshopper component that creates AXISVM steel design members from input axis lines and returns
 * them as design member objects. Creation runs on a BackgroundWorker over several solutions.
 * BeforeSolveInstance reads the Create flag and resets state when idle. The pre-solve part of
 * SolveInstance reads the inputs and deletes the members made by the previous run, and
 * AfterSolveInstance then starts the worker. The worker expires the solution to show progress and,
 * when it completes, schedules one more solution in which SolveInstance writes the members, the
 * errors and the Done flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using AxisVM;

using GrassHopperToAxisVM.Properties;

using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Rhino;

namespace GrassHopperToAxisVM
{
    public partial class GH_SD1 : AxGH_Component
    {
        #region Progress messages
        const string creationStarted = "Creation of AXISVM steel design members is started.";
        const string creationCancelled = "Process is cancelled by the user. \n";
        #endregion

        //background worker
        BackgroundWorker bwSDMember = new BackgroundWorker();
        /// <summary>
        /// Members made by the last successful run; they are the Output 3 data and are deleted from
        /// the model at the start of the next pre-solve.
        /// </summary>
        List<AxDesignMember> sdMembers = new List<AxDesignMember>();

        #region Component related fields
        //solution control
        bool isInPreSolve = true;
        bool progressToShow = false; //true when a background worker is occupied, false otherwise
        bool harvestResults = false; //true when creating steel design members are finished

        //counter for progress
        int memberCount = 0;

        //progress text
        StringBuilder currentProgressSB = null;

        //get input for steel design member(s)
        bool createSDM = false;

        /// <summary>
        /// Input wrappers from the AxLines input; kept after the run because DrawViewportWires
        /// draws their curves.
        /// </summary>
        List<AxisLine> axLines = new List<AxisLine>();
        /// <summary>
        /// Unwrapped line data for non-null inputs only; the worker iterates this list, not
        /// axLines.
        /// </summary>
        List<Structs.AxisLine> structLines = new List<Structs.AxisLine>();

        /// <summary>
        /// Stays null when the optional cross-section input is empty; the worker then sets
        /// cross-section ID 0 on the new members.
        /// </summary>
        CrossSection crs = null;

        AxSD_ULSSettings ulsSettings = new AxSD_ULSSettings();
        /// <summary>
        /// Null unless the Fire input is given; its presence alone switches FireResistDef on in the
        /// worker.
        /// </summary>
        AxSDFireSettings fireSettings = null;
        AxSD_SLSSettings slsSettings = new AxSD_SLSSettings();

        //error reports
        List<AXISVMError> errors = new List<AXISVMError>();
        #endregion

        #region Output fields with extra accessibility params within GH
        /// <summary>
        /// Set by the worker at the end of a non-cancelled run, or on worker failure, and written
        /// to the Done output.
        /// </summary>
        bool done = false;
        #endregion

        #region AxisVM model related fields
        /// <summary>
        /// These model handles are filled during pre-solve on the solution thread and read later by
        /// the background worker, so they must be set before RunWorkerAsync.
        /// </summary>
        AxisVMApplication axApp = null;
        AxisVMModels axModels = null;
        AxisVMModel axModel = null;

        AxisVMMembers axMembers = null;
        AxisVMSteelDesignMembers axSDMembers = null;
        #endregion

        #region Component properties
        /// <summary>
        /// Passes name, nickname, description, category and subcategory to the Grasshopper
        /// component base.
        /// </summary>
        public GH_SD1()
          : base("AXISVM Steel Design Member", "AxSDM",
              "Component to create steel design members in AXISVM",
              "AXISVM", "7. Steel Design")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Places the component in the third group of its subcategory panel.
                return GH_Exposure.tertiary;
            }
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
            // Grasshopper identifies the component in saved documents by this GUID, so it must not
            // change.
            get { return new Guid("54e2731f-8b69-4332-9b84-7825706e2956"); }
        }
        #endregion

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input indices 0 to 6 are used directly by the DA.GetData calls and by
            // BeforeSolveInstance, so the order of registration must be kept.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to create the design members within.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "Line(s) to create new steel design member(s) from.", GH_ParamAccess.list);
            pManager[1].Optional = false;

            pManager.AddParameter(new CrossSectionParameter(), "Cross-Section", "CS", "Cross-section to be considered. Required only if the cross-section differs from the one used in FEA.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddParameter(new AxSD_ULSSettingsParameter(), "ULS", "ULS", "ULS settings to be considered in steel design.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new AxSDFireSettingsParameter(), "Fire", "Fire", "Fire parameters to be considered in steel design.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxSD_SLSSettingsParameter(), "SLS", "SLS", "SLS settings to be considered in steel design.", GH_ParamAccess.item);
            pManager[5].Optional = false;

            pManager.AddBooleanParameter("Create", "C", "Create steel design member(s).", GH_ParamAccess.item);
            pManager[6].Optional = false; 

            // Called after all seven inputs are registered.
            InitialFillNecessityList();

            //add event handlers to the background worker
            bwSDMember.DoWork += this.BW_DoWork;
            bwSDMember.ProgressChanged += this.BW_ProgressChanged;
            bwSDMember.RunWorkerCompleted += this.BW_RunWorkerCompleted;

            // CancelAsync in BeforeSolveInstance and ReportProgress in BW_DoWork only work with
            // these two flags set.
            bwSDMember.WorkerSupportsCancellation = true;
            bwSDMember.WorkerReportsProgress = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output indices are fixed: 0 progress text, 1 errors, 2 Done, 3 design members.
            pManager.AddTextParameter("Progress", "Pr", "Progress of set up the steel design members.", GH_ParamAccess.item);
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the creation of steel design members, user can read it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if component has finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);
            pManager.AddParameter(new AxDesignMemberParameter(), "AXISVM SD Member", "AxSDM", "AXISVM Steel design member.", GH_ParamAccess.list);
        }

        //clean up fields required for the new solution
        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            //check if the "create" parameter is "true" to create steel design members
            IGH_Structure inputBool = Params.Input[6].VolatileData;

            // Reads the Create value straight from volatile data before SolveInstance runs, so a
            // running worker can be cancelled as soon as the toggle goes false.
            if (inputBool.DataCount > 0)
            {
                IGH_StructureEnumerator enumerator = inputBool.AllData(false);
                foreach (IGH_Goo value in enumerator)
                {
                    GH_Goo<bool> goo = value as GH_Goo<bool>;
                    // With several items, the last one wins; an item that is not boolean goo
                    // counts as false.
                    createSDM = goo == null ? false : goo.Value;
                }
            }

            //if BackgroundWorker is busy and not cancelled and createSDM is false then cancel the process
            if (bwSDMember.IsBusy && !createSDM && !bwSDMember.CancellationPending)
            {
                // Turning Create off while the worker runs requests cancellation; the worker
                // checks CancellationPending per member.
                bwSDMember.CancelAsync();
            }

            //if BackgroundWorker is not busy and there is no progress to show then cleanup
            if (!bwSDMember.IsBusy
                && !progressToShow)
            {
                // Reset only when no worker runs and no progress is waiting to be shown, so the
                // state of a running or not yet harvested run survives the intermediate solutions.
                errors.Clear();

                done = false;

                isInPreSolve = true;

                currentProgressSB = null;
                harvestResults = false;

                memberCount = 0;

                axLines.Clear();
                structLines.Clear();

                crs = null;
                ulsSettings = new AxSD_ULSSettings();
                fireSettings = null;
                slsSettings = new AxSD_SLSSettings();
            }
        }

        //ask for parameters in the pre-solve, then show progress and harvest results
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //number of expected outs (in the outcome methods): 4
            DA.SetData(2, done);

            #region GET INPUT
            //setting and upgrading progress (only in the beginning)
            if (isInPreSolve)
            {
                //setting current progress to the output
                string progress = currentProgressSB != null ? currentProgressSB.ToString() : "";
                // Shows the text of the last run, or an empty string before any run.
                DA.SetData(0, progress);

                #region GET INPUTS
                AxisAppData inAxApp = null;
                // A failed read leaves inAxApp null, which the check below turns into a warning.
                if (!DA.GetData(0, ref inAxApp)) { }

                if (inAxApp == null || inAxApp.Value == null || inAxApp.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null.");
                    return;
                }

                appData = inAxApp.Value;
                axApp = appData.axApp; ;
                #endregion

                #region AXISVM entities
                try
                {
                    axModels = axApp.Models;
                    // AxisVM model collections are indexed from 1; any failure while reaching the
                    // first model ends the solve silently.
                    axModel = axModels[1];
                }
                catch (Exception)
                {
                    return;
                }

                axMembers = axModel.Members;
                axSDMembers = axModel.SteelDesignMembers;

                if (axSDMembers == null)
                {
                    // A null SteelDesignMembers collection is treated as the steel design module
                    // being unavailable.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM SD1 extension module is missing.");
                    return;
                }
                #endregion

                // Removes the design members created by the previous run before inputs are
                // re-read, so repeated runs replace rather than add members.
                if (sdMembers.Count > 0)
                {
                    if (axSDMembers.Count > 0)
                    {
                        axModel.BeginUpdate();
                        bool deleteSDMembers = false;
                        int sdMemberCounter = 0;
                        foreach (AxDesignMember member in sdMembers)
                        {
                            // Each stored member refreshes its ID list against the current model
                            // before those IDs are selected.
                            member.Value.ReviewMemberIDs(axModel);

                            foreach (int sdMemId in member.Value.axisIDList)
                            {
                                axSDMembers.set_Selected(sdMemId, ELongBoolean.lbTrue);
                                deleteSDMembers = true;
                            }
                            // Sums the IDs selected for deletion so the count returned by
                            // DeleteSelected can be compared with it.
                            sdMemberCounter = sdMemberCounter + member.Value.axisIDList.Count;
                        }
                        
                        if (deleteSDMembers)
                        {
                            int areSelectedSDMembersDeleted = axSDMembers.DeleteSelected();

                            if (areSelectedSDMembersDeleted != sdMemberCounter)
                            {
                            }
                        }
                        // Clears any line selection in the model before the update block closes.
                        axModel.Lines.SelectAll(ELongBoolean.lbFalse);
                        axModel.EndUpdate();
                    }
                    sdMembers.Clear();
                }

                #region DECODE INPUTS
                // Read failures are ignored here; required inputs are enforced by the parameter
                // Optional flags.
                if (!DA.GetDataList(1, axLines)) { }

                if (!DA.GetData(2, ref crs)) { }

                if (!DA.GetData(3, ref ulsSettings)) { }
                // When the optional Fire input is empty, fireSettings stays null from the reset in
                // BeforeSolveInstance.
                if (!DA.GetData(4, ref fireSettings)) { }
                if (!DA.GetData(5, ref slsSettings)) { }

                if (!DA.GetData(6, ref createSDM)) { }

                foreach (AxisLine axLine in axLines)
                {
                    if (axLine == null)
                        continue;

                    structLines.Add(axLine.Value);
                    // memberCount is the total number of AxisVM members over all lines and is the
                    // denominator of worker progress; for two lines with 3 and 2 members it is 5.
                    memberCount = memberCount + axLine.Value.axisid_member.Count;
                }

                // Without any usable line the component stays in pre-solve, so AfterSolveInstance
                // does not start the worker.
                if (structLines.Count == 0)
                    return;
                #endregion

                // Leaving pre-solve is what allows AfterSolveInstance to start the worker after
                // this solution.
                isInPreSolve = false;
            }
            #endregion


            // During the run, each solution triggered by the worker writes the current progress
            // text and the errors collected so far.
            if (progressToShow)
            {
                string progress = currentProgressSB != null ? currentProgressSB.ToString() : "";
                DA.SetData(0, progress);

                DA.SetDataList(1, errors);
            }

            //if creation of steel design members is finished and showed as progress then the harvest of the results can be done
            if (harvestResults)
            {
                // currentProgressSB is created by the worker, so it is non-null here; any error
                // replaces the progress text with a summary.
                if (errors.Count > 0)
                {
                    currentProgressSB.Clear();
                    currentProgressSB.Append("Process is finished, however some error(s) occurred.");
                }

                DA.SetData(0, currentProgressSB.ToString());

                DA.SetData(2, done);
                // Output 3 receives the members stored by the worker on success and is empty after
                // a cancel.
                DA.SetDataList(3, sdMembers);
            }
        }

        //work in background - the application data is passed to the backgroundworker as an argument
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            //work only if the process is not working on, not cancel pending and if it is in not pre-solving
            if (!bwSDMember.IsBusy && !bwSDMember.CancellationPending && !isInPreSolve)
            {
                // Starts the worker once per run; progressToShow blocks a restart until the
                // results have been harvested. BW_DoWork reads the fields directly rather than the
                // appData argument.
                if (createSDM && !progressToShow)
                {
                    bwSDMember.RunWorkerAsync(appData);
                    progressToShow = true;
                }

                else if (harvestResults) //come here when the results are harvested, thus clean up
                {
                    // After results are written, clearing both flags lets the next
                    // BeforeSolveInstance reset the state for a new run.
                    progressToShow = false;
                    harvestResults = false;
                }
            }
        }

        #region Background worker methods
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {
            #region Initial things
            // Runs on the worker thread, so the solution is expired through the UI thread to show
            // the start message.
            currentProgressSB = new StringBuilder(creationStarted);
            Rhino.RhinoApp.InvokeOnUiThread(new Action<bool>(x => this.ExpireSolution(x)), new object[] { true });

            //switch to steel design tab
            try
            {
                // Switching the AxisVM tab is best effort; any exception is caught and ignored.
                axApp.MainFormTab = EMainFormTab.MFT_STEELDESIGN;
                axModel.Refresh();
            }
            catch (Exception ex)
            {
                string sourceString = ex.Source;
            }

            // ULS and SLS settings are required inputs, so their values are read without null
            // checks.
            Structs.AxSD_ULSSettings inUS = ulsSettings.Value;
            Structs.AxSD_SLSSettings inSLS = slsSettings.Value;
            #endregion

            #region Generate parameter(s)
            // Builds one parameter record for the whole run; booleans are mapped to ELongBoolean,
            // and each buckling check is on only when its sub-settings object is present.
            RSteelDesignParameters_EC_SIA_ITA_V172 ec_sia_ita = new RSteelDesignParameters_EC_SIA_ITA_V172
            {
                slsAngle = inSLS.inclinedMemberAngle,
                slsEyLimitDef = inSLS.yDeflectionAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsEzLimitDef = inSLS.zDeflectionAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHxLimitDef = inSLS.xHorizDisplActive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHyLimitDef = inSLS.yHorizDisplActive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsUyDef = inSLS.yPreCamberAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsUzDef = inSLS.zPreCamberAllowed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHGlob = inSLS.horizDisplGlobal ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                slsHMode = inSLS.heightMethod.t,
                slsEMode = inSLS.deflectionMethod.t,
                slsLMode = inSLS.lengthMethod.t,
                slsPreCamberCurve = inSLS.quadPreCamberCurve ? ESteelSLSPreCamberCurve.SSPC_QUADRATIC : ESteelSLSPreCamberCurve.SSPC_SINUSOIDAL,

                slsEyLimit = inSLS.yDeflection,
                slsEzLimit = inSLS.zDeflection,
                slsHxLimit = inSLS.xHorizDispl,
                slsHyLimit = inSLS.yHorizDispl,

                slsUy = inSLS.yPreCamber,
                slsUz = inSLS.zPreCamber,

                slsCustomLy = inSLS.yLength,
                slsCustomLz = inSLS.zLength,
                slsCustomH = inSLS.h,
                slsRatio = inSLS.xMax,

                FireResistDef = fireSettings == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,

                DesignApproach = inUS.steelDesignApproach.t,

                SDP_Class = inUS.crsClass,

                YBraced = inUS.braceXY ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ZBraced = inUS.braceXZ ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                BreakAtElements = inUS.assembleMembers ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,

                fse = inUS.seismicCoefficient,

                FlexuralBuckling = inUS.flexuralBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                LateralTorsionalBuckling = inUS.lateralBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue,
                WebShearBuckling = inUS.webShearBuckling == null ? ELongBoolean.lbFalse : ELongBoolean.lbTrue
            };

            // Ky/Kz are set only in geometric length mode and Ly/Lz only in absolute length mode,
            // the other getting 0; for example, y in absolute mode with yBuckling 4.5 gives Ky 0
            // and Ly 4.5.
            if (ec_sia_ita.FlexuralBuckling == ELongBoolean.lbTrue)
            {
                Structs.AxSDFlexuralBuckling inFB = inUS.flexuralBuckling;

                ec_sia_ita.Ky = inFB.yBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength ? inFB.yBuckling : 0.0;
                ec_sia_ita.Kz = inFB.zBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength ? inFB.zBuckling : 0.0;
                ec_sia_ita.BucklingLengthModeY = inFB.yBucklingLengthMode.t;
                ec_sia_ita.BucklingLengthModeZ = inFB.zBucklingLengthMode.t;
                ec_sia_ita.Ly = inFB.yBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH ? inFB.yBuckling : 0.0;
                ec_sia_ita.Lz = inFB.zBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH ? inFB.zBuckling : 0.0;

                ec_sia_ita.ConsiderN = inFB.considerN ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                ec_sia_ita.BucklingCurvesY = inFB.yCurve.t;
                ec_sia_ita.BucklingCurvesZ = inFB.zCurve.t;

                // The y-axis geometric flag goes to the XZ field and the z-axis flag to the XY
                // field.
                ec_sia_ita.BucklLocXZGeom = inFB.yGeomNL ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                ec_sia_ita.BucklLocXYGeom = inFB.zGeomNL ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }

            // Lateral torsional buckling values are copied one to one from the input only when
            // that check is enabled.
            if (ec_sia_ita.LateralTorsionalBuckling == ELongBoolean.lbTrue)
            {
                Structs.AxSDLateralTorsionalBuckling inLTB = inUS.lateralBuckling;

                ec_sia_ita.LoadPosition = inLTB.loadPosition.t;
                ec_sia_ita.Za = inLTB.customLoadPosition;

                ec_sia_ita.McrMethod = inLTB.mcrMethod.t;

                ec_sia_ita.C1 = inLTB.c1;
                ec_sia_ita.C2 = inLTB.c2;
                ec_sia_ita.C3 = inLTB.c3;
                ec_sia_ita.Kw = inLTB.kw;
                ec_sia_ita.Mcr = inLTB.mcr;

                ec_sia_ita.LateralSupports = inLTB.lateralSupportType.t;
                ec_sia_ita.Cantilever = inLTB.cantilever ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                ec_sia_ita.CantileverFixedEnd = inLTB.cantileverFixedEnd.t;
                
                ec_sia_ita.LTBucklingCurves = inLTB.curve.t;

                ec_sia_ita.LTBWarp = inLTB.considerWarpingStiffness ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }

            if (ec_sia_ita.WebShearBuckling == ELongBoolean.lbTrue)
            {
                Structs.AxSDWebShearBuckling inWSB = inUS.webShearBuckling;

                // Only two stiffener states are produced: transverse stiffeners or none.
                ec_sia_ita.Stiffeners = inWSB.transversalStiffeners ? EStiffeners.STF_TRANSV : EStiffeners.STF_NONE;
                ec_sia_ita.a = inWSB.a;
                ec_sia_ita.Eta = inWSB.eta;
            }

            if (ec_sia_ita.FireResistDef == ELongBoolean.lbTrue)
            {
                // FireResistDef is true only when fireSettings is non-null, so Value can be read
                // here.
                Structs.AxSDFireSettings inFire = fireSettings.Value;
                
                ec_sia_ita.fpOnlyPrescribed = inFire.onlyPrescribed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                ec_sia_ita.fpKw = inFire.kw;
                ec_sia_ita.fpC1 = inFire.c1;
                ec_sia_ita.fpC2 = inFire.c2;
                ec_sia_ita.fpC3 = inFire.c3;

                // Fire buckling values are routed by the mode of their own axis; with flexural
                // buckling off none of them is set.
                if (inUS.flexuralBuckling?.yBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength) ec_sia_ita.fpKy = inFire.ky_ly;
                if (inUS.flexuralBuckling?.zBucklingLengthMode.t == ESteelBucklingLengthMode.ESBLM_GeometricLength) ec_sia_ita.fpKz = inFire.kz_lz;
                if (inUS.flexuralBuckling?.yBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH) ec_sia_ita.fpLy = inFire.ky_ly;
                if (inUS.flexuralBuckling?.zBucklingLengthMode.t == ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH) ec_sia_ita.fpLz = inFire.kz_lz;

                ec_sia_ita.fpMcr = inFire.mcr;

                // A user-defined beta selects prescribed beta values; otherwise the method is set
                // to analyzed, while the beta values are still copied.
                ec_sia_ita.fpBetaMethod = inFire.userDefinedBeta ? ESteelFireParBetaMethod.SFPBC_PRESCRIBED : ESteelFireParBetaMethod.SFPBC_ANALYZED;
                ec_sia_ita.fpBetaMy = inFire.betaMy;
                ec_sia_ita.fpBetaMz = inFire.betaMz;
                ec_sia_ita.fpBetaLT = inFire.betaLT;
            }

            // The same parameter object is later added once per AxisVM member, so every new design
            // member gets identical settings.
            RSteelDesignParameters_V172 op = new RSteelDesignParameters_V172
            {
                EC_SIA_ITA = ec_sia_ita
            };
            #endregion

            #region Generate steel design member(s) data
            // The model update block opened here is closed at the end or in the cancel branch.
            axModel.BeginUpdate();

            // pList and aList are parallel: entry i holds the parameters and the line ID array of
            // the i-th processed AxisVM member.
            List <RSteelDesignParameters_V172> pList = new List<RSteelDesignParameters_V172>(); //parameter array
            List<object> aList = new List<object>(); //line ids array
            // One flat list per input line with the line IDs of all its members; used later to
            // match new design members back to input lines.
            List<List<int>> lineIDListList = new List<List<int>>();

            int lineIDListCounter = 0;

            foreach (Structs.AxisLine axLine in structLines)
            {
                List<int> lineIDList = new List<int>();

                for (int lC = 0; lC < axLine.axisid_member.Count; lC++)
                {
                    // Once cancellation is requested, the remaining members are skipped, but each
                    // input line still gets an entry in lineIDListList.
                    if (!bwSDMember.CancellationPending)
                    {
                        // The member is located by its UID through IndexOfUID and then indexed by
                        // that position.
                        AxisVMMember member = axMembers[axMembers.get_IndexOfUID(axLine.axisUID_member[lC])];
                        Array lineIDs = null;
                        member.GetLines(ref lineIDs);
                        aList.Add(lineIDs);
                        foreach (int lineID in lineIDs)
                        {
                            lineIDList.Add(lineID);
                        }

                        pList.Add(op);

                        lineIDListCounter++;
                        // Progress is the share of processed members; with memberCount 5, the
                        // fourth member reports 80.
                        double bwProgress = (double)lineIDListCounter / (double)memberCount * 100;
                        bwSDMember.ReportProgress((int)bwProgress);
                    }
                }

                lineIDListList.Add(lineIDList);
            }

            if (!bwSDMember.CancellationPending)
            {
                Array ps = pList.ToArray();
                Array ar = aList.ToArray();
                // The count before the bulk add marks where the new design members start in the
                // collection.
                int sdMemberCountBefore = axSDMembers.Count;
                // Creates all design members in one call; a result of 0 or less is converted into
                // a steel design member error enum.
                int genResult = axSDMembers.BulkAdd_V172(ref ps, ref ar);

                if (genResult <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(genResult), "Steel Design Member", "Steel Design Member(s) have not been created.");
                }
                else
                {
                    List<List<int>> sdLineIDListList = new List<List<int>>();
                    List<int> sdMemberIDs = new List<int>();

                    // This local shadows the field memberCount. The loop walks only the SD members
                    // added now, which follow those the model held before the bulk add, so members
                    // already in the model are not picked up by the matching below.
                    int memberCount = axSDMembers.Count;
                    for (int mC = sdMemberCountBefore + 1; mC <= memberCount; mC++)
                    {
                        Array memberIDs = null;
                        // A non-positive result is recorded as an error, and that member is left
                        // out of the matching.
                        int result = axSDMembers.GetLineIds(mC, ref memberIDs);

                        if (result <= 0)
                        {
                            AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(result), "Steel Design Member", "Line IDs of the Steel Design Member #" + mC +" have not been received.");
                        }
                        else
                        {
                            // sdMemberIDs and sdLineIDListList stay parallel, so IndexOf on an ID
                            // gives the position of its line list.
                            sdMemberIDs.Add(mC);
                            List<int> lineIDList = new List<int>();

                            foreach (int lineID in memberIDs)
                                lineIDList.Add(lineID);

                            sdLineIDListList.Add(lineIDList);
                        }
                    }

                    //create AXSDMember object
                    List<Structs.AxSDMember> sSDMembers = new List<Structs.AxSDMember>();
                    for (int l = 0; l < structLines.Count; l++)
                    {
                        // A design member is assigned to input line l when all of its line IDs
                        // occur in that line's IDs; lines {10,11} match a line holding {10,11,12}
                        // but not one holding {10,13}.
                        List<int> sdMemberIDList = (from x in sdMemberIDs
                                                    where ((from sdID in sdLineIDListList[sdMemberIDs.IndexOf(x)]
                                                            where lineIDListList[l].Contains(sdID)
                                                            select sdID).ToList().Count ==
                                                           (sdLineIDListList[sdMemberIDs.IndexOf(x)]).Count)
                                                    select x).ToList();

                        // Each AxSDMember wraps exactly one input line together with the design
                        // member IDs matched to it.
                        List<Structs.AxisLine> sSDLines = new List<Structs.AxisLine>
                        {
                            structLines[l]
                        };

                        // The settings and cross-section data are passed with null-conditional
                        // access, so absent optional inputs pass null.
                        Structs.AxSDMember sSDMember = new Structs.AxSDMember(appData, sSDLines, ulsSettings?.Value, fireSettings?.Value, slsSettings?.Value, crs?.Value);
                        sSDMember.axisIDList.AddRange(sdMemberIDList);
                        sSDMembers.Add(sSDMember);
                    }

                    //setting cross-section
                    int crsIDToSet = 0;

                    if (crs != null && crs.Value != null)
                    {
                        // An existing cross-section is found by name; a positive index is reused
                        // as the ID.
                        int crsCount = axModel.CrossSections.IndexOf(crs.Value.csName);

                        if (crsCount > 0)
                        {
                            crsIDToSet = crsCount;
                        }
                        else
                        {
                            
                            // Otherwise GenCrs is asked for a new cross-section; a positive ID is
                            // used, any other value is reported as an error code.
                            int crsID = crs.Value.GenCrs(this);

                            if (crsID > 0)
                            {
                                crsIDToSet = crsID;
                            }
                            else
                            {
                                AddError(Converter.GetErrorEnumMember<ECrossSectionError>(crsID), "Steel cross-section", "Cross-section called " + crs.Value.csName + " could not be set.");
                            }
                            
                        }
                    }

                    // Every design member ID of every AxSDMember receives crsIDToSet, which is
                    // still 0 when no cross-section was given or creation failed.
                    sSDMembers.ForEach(sdMember => sdMember.axisIDList.ForEach(memberID =>
                     axSDMembers.set_CrossSetionID(memberID, crsIDToSet)));

                    //set restraints
                    if (inUS.lateralBuckling != null && inUS.lateralBuckling.lateralSupports.Count > 0)
                    {
                        // The same list of lateral supports is applied to every new design member.
                        List<Structs.AxSD_LateralSupport> sSDLTBSupports = inUS.lateralBuckling.lateralSupports;

                        List<RSteelLTBSupport> sLTBSupports = new List<RSteelLTBSupport>();
                        foreach (Structs.AxSD_LateralSupport sSDLTBSupport in sSDLTBSupports)
                        {
                            RSteelLTBSupport sLTBSupport = new RSteelLTBSupport
                            {
                                AbsPos = sSDLTBSupport.absPosition,
                                Ecc = sSDLTBSupport.eccentricity,

                                Ry = sSDLTBSupport.ry,
                                Rxx = sSDLTBSupport.rxx,
                                Rzz = sSDLTBSupport.rzz,
                                Rw = sSDLTBSupport.rw
                            };
                            sLTBSupports.Add(sLTBSupport);
                        }

                        // Flattens all matched IDs; an ID matched to more than one line appears,
                        // and is set, more than once.
                        List<int> sdMemberIDList = (from x in sSDMembers
                                                    from y in x.axisIDList
                                                    select y).ToList();

                        foreach (int sdMemberID in sdMemberIDList)
                        {
                            // A fresh array is built per call because it is passed by reference to
                            // SetLateralSupports.
                            Array ltbSupports = sLTBSupports.ToArray();
                            int setputResult = axSDMembers.SetLateralSupports(sdMemberID, ref ltbSupports);

                            if (setputResult <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<ESteelDesignMemberError>(setputResult), "Steel Design Member", "Lateral supports of SD member #" + sdMemberID + " have not been set.");
                            }

                            // Uses the local memberCount, the total number of design members, so
                            // IDs in the new range give values above 100 and at most 200; ID 3 of
                            // 6 reports 150.
                            double bwProgress = (1 + (double)sdMemberID / ((double)memberCount)) * 100;
                            bwSDMember.ReportProgress((int)bwProgress);
                        }
                    }

                    // Clones are stored so later changes to the local structs do not reach the
                    // output list.
                    sdMembers.AddRange(sSDMembers.ConvertAll(sSDMember => new AxDesignMember { Value = sSDMember.Clone() }));

                    // The model is saved only when the application data carries a non-empty path;
                    // a failed save is recorded as an error but does not clear the members.
                    string modelToSavePath = appData.ModelFilePath;
                    if (modelToSavePath != null && modelToSavePath != "")
                    {
                        ELongBoolean saveModelResult = axModel.SaveToFile(modelToSavePath, ELongBoolean.lbTrue);
                        if (!(saveModelResult == ELongBoolean.lbTrue))
                        {
                            AddError(null, "Save model", "Saving model after the SD member creation has not been successful to the given path: " + modelToSavePath + ".");
                        }
                    }
                }
            }
            else
            {
                // The cancel message replaces the start text and is shown by the next solution.
                currentProgressSB.Clear();
                currentProgressSB.Append(creationCancelled);

                // On cancel this run has added no SD member, so those in the model are kept.
                // EndUpdate must still be called here because this path returns before the common
                // EndUpdate below.
                axModel.EndUpdate();

                // No members are kept for output or for deletion in the next pre-solve.
                sdMembers.Clear();

                // Marks the run as cancelled for RunWorkerCompleted's event arguments.
                a.Cancel = true;
                return;
            }

            axModel.EndUpdate();

            // Done stays false after a cancel because the cancel branch returns before this line.
            done = true;
            #endregion
        }

        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs a)
        {
            //prepare the collection of results after the process is completed
            harvestResults = true;

            // A failure in the worker is shown on the Error output, and the model update it began
            // is ended.
            if (a.Error != null)
            {
                // Exceptions thrown in BW_DoWork arrive here; the update block the worker opened
                // is closed and Done is set so the run still ends visibly.
                AddError(null, "Steel Design Member", a.Error.Message);
                axModel.EndUpdate();
                done = true;
            }

            //when background worker completed its job then we need to force Grasshopper to recompute
            //request solution is NOT thread safe, thus in a background worker
            GH_Document doc = OnPingDocument();
            // Without a document, for example after the component is removed, no follow-up
            // solution is scheduled.
            if (doc == null)
                return;

            // Schedules a solution 5 ms later; the callback expires this component so that
            // solution writes the harvested results.
            doc.ScheduleSolution(5, Callback);
        }

        //callback of the scheduled solution
        private void Callback(GH_Document doc)
        {
            // Passing false only marks the component expired; the scheduled solution performs the
            // recompute.
            ExpireSolution(false);
        }
        #endregion

        //add new AXISVM error object if an error occurs
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // The list is written to the Error output while progress is shown and is cleared only
            // when the component resets in BeforeSolveInstance.
            errors.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        #region Draw viewport wires
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.DrawViewportWires(args);

            // Input curves are drawn only while the component is selected.
            if (Attributes.Selected)
            {
                foreach (AxisLine line in axLines)
                {
                    // A null or empty line ends drawing, so lines after it in the list are not
                    // drawn either.
                    if (line?.Value == null || line.Value.line.Count == 0)
                    {
                        return;
                    }

                    foreach (Curve crv in line.Value.line)
                        args.Display.DrawCurve(crv, args.WireColour_Selected, 1);
                }
            }
        }
        #endregion
    }
}
