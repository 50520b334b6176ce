/*
 * Turns the inputs of a Grasshopper component into nonlinear static analysis settings for AxisVM
 * and outputs them wrapped in an AxAnalysisSettings object. SolveInstance reads each input by its
 * registration index, so the order in RegisterInputParams, the indices given to the menu helper
 * and the indices passed to DA.GetData must stay in step. Validation runs in stages: missing load
 * cases and combinations stop the solve at once, then the follow-node, increment,
 * convergence-criteria and nonlinearity checks add to an error flag that suppresses the output.
 * With no flagged error, the load lists are unwrapped and a settings object is built from every
 * value read.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using System.Windows.Forms;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// InitialFillNecessityList and SetToIrrelevantIf are called unqualified below, so they come
    /// from AxGH_Component; SetToIrrelevantIf takes an input by its registered name.
    /// </summary>
    public class GH_AxNonlinST_Settings : AxGH_Component
    {
        /// <summary>
        /// Places the component on the "AXISVM" tab in the "5. FEA" panel.
        /// </summary>
        public GH_AxNonlinST_Settings()
          : base("AXISVM Nonlinear Static Analysis Settings", "AxNLS",
            "Component to set nonlinear static analysis parameters in AXISVM",
            "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers 18 inputs at indices 0 to 17. SolveInstance and AppendAdditionalMenuItems use
        /// these indices, and SetToIrrelevantIf uses these names, so reordering or renaming an
        /// input means updating every reference.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in nonlinear static analysis.", GH_ParamAccess.list);
            // Each load input is optional on its own, but SolveInstance requires at least one of
            // the two to hold data.
            pManager[0].Optional = true;
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in nonlinear static analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddParameter(new ENUM_SolutionControlParameter(), "SolutionControl", "SC", "Solution control of nonlinear static FEA (force / displacement / pushover).", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // There is no default here, so an unwired FollowNode makes DA.GetData return false,
            // which SolveInstance uses to detect a missing node.
            pManager.AddIntegerParameter("FollowNode", "FN", "ID of the node to follow the displacement of, this input is optional for force controlled analysis (feed with 0 to omit) and mandatory for displacement controlled analysis.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Direction of displacement for displacement control.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            // Because of the default of 1E-10, this input has data even when unwired, and that
            // value is stored in the settings even for force control.
            pManager.AddNumberParameter("MaxDisplacement", "MaxD", "Maximum displacement for displacement control [m], considered only for displacement controlled analysis.", GH_ParamAccess.item, 1E-10);
            pManager[5].Optional = true;
            // Increments and IncrFunctionID have no defaults, so when unwired they leave
            // SolveInstance's locals at 0.
            pManager.AddIntegerParameter("Increments", "Incr", "Number of increments.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddIntegerParameter("IncrFunctionID", "IF_ID", "Index of the increment function. (Set to 0 to consider equal increments.)", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "ConvergenceCrit", "AxCC", "Convergence criteria of the nonlinear analysis. If user connects an integer input, it is considered as maximum number of iterations and the displacement criteria of 0.001 (default) is used.", GH_ParamAccess.item);
            pManager[8].Optional = false;
            pManager.AddBooleanParameter("UseSecantStiffness", "SecS", "Use only with strong reason. If true, secant stiffness is considered during the analysis.", GH_ParamAccess.item);
            // A non-optional input without a default, such as this one, keeps Grasshopper from
            // running SolveInstance until it receives data.
            pManager[9].Optional = false;
            pManager.AddParameter(new AxIterationControlParameter(), "IterationCtrl", "AxIC", "Iteration control of the nonlinear analysis.", GH_ParamAccess.item);
            pManager[10].Optional = false;
            pManager.AddBooleanParameter("ConsiderReinforcement", "RF", "If true, reinforcement is taken into account, otherwise not.", GH_ParamAccess.item, false);
            pManager[11].Optional = false;
            pManager.AddBooleanParameter("ActualReinforcement", "ActRF", "If true, the actual reinforcement is considered, if false, the calculated reinforcement is considered in the analysis.", GH_ParamAccess.item, true);
            pManager[12].Optional = true;
            pManager.AddBooleanParameter("ConsiderCreep", "Cr", "If true, the influence of creep on the stiffness of RC structures is considered, otherwise not.", GH_ParamAccess.item);
            pManager[13].Optional = true;
            pManager.AddBooleanParameter("ConsiderShrinkage", "Shr", "If true, the shrinkage strain is considered by the calculation of RC structures, otherwise not.", GH_ParamAccess.item);
            pManager[14].Optional = true;
            pManager.AddBooleanParameter("MaterialNonlinearity", "MatNL", "If true, material nonlinearity is considered, otherwise not.", GH_ParamAccess.item, false);
            pManager[15].Optional = true;
            pManager.AddBooleanParameter("GeometricNonlinearity", "GeomNL", "If true, the geometric nonlinearity is considered, otherwise not.", GH_ParamAccess.item, false);
            pManager[16].Optional = false;
            pManager.AddBooleanParameter("StoreLastIncrementOnly", "LastIncr", "If true, only the result of the last increment is stored. If false, the results are stored from every increment.", GH_ParamAccess.item, false);
            pManager[17].Optional = false;
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Indices 2 and 4 are the SolutionControl and Direction inputs, so the value lists
            // offered must match those inputs' enum types.
            Converter.AddItem(2, new GH_ENUM_SolutionControl_ValueList(), menu, "Solution controls", "solution controls (force / displacement / pushover).");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions of displacement for displacement control.");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM Nonlinear Static FEA Settings", "AxNLS", "Analysis settings of the nonlinear static analysis.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<AxLoadCase> LoadCase = new List<AxLoadCase>();
            List<AxLoadCombination> LoadCombination = new List<AxLoadCombination>();
            ENUM_SolutionControl SolutionControl = new ENUM_SolutionControl();
            int FollowNode = 0;
            ENUM_Axis direction = new ENUM_Axis();
            double MaxDisplacement = 0;
            int Increments = 0;
            int IncrFunctionID = 0;
            AxConvergenceCriteria ConvergenceCriteria = new AxConvergenceCriteria();
            bool UseSecantStiffness = false;
            AxIterationControl IterationControl = new AxIterationControl();
            bool ConsiderReinf = false;
            bool ActualReinf = false;
            bool ConsiderCreep = false;
            bool ConsiderShrinkage = false;
            bool MatNonlin = false;
            bool GeomNonlin = false;
            bool StoreLastIncrementOnly = false;

            // Filling lists that were created empty leaves them empty when unwired, which is what
            // the Count test below relies on.
            DA.GetDataList<AxLoadCase>(0, LoadCase);
            DA.GetDataList<AxLoadCombination>(1, LoadCombination);

            // An empty solve gives this single error and no output; none of the other inputs is
            // read.
            if (LoadCase.Count == 0 && LoadCombination.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define loadcases or load combinations to be analysed.");
            }
            else
            {
                // Input 2 is non-optional, so a value is present whenever SolveInstance runs.
                DA.GetData<ENUM_SolutionControl>(2, ref SolutionControl);

                // Only fixed node displacement and force control are accepted; any other value,
                // such as the pushover option named in the input description, raises the error
                // below.
                bool cond_disp = SolutionControl.Value.t == AxisVM.ESolutionControl.SCFixedNodeDisplacement;
                bool cond_force = SolutionControl.Value.t == AxisVM.ESolutionControl.eSCForce;
                if (!cond_disp && !cond_force)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Currently only force and displacement control are valid inputs for Solution Control.");

                // Values read here go into the settings whether or not they are marked irrelevant
                // later.
                DA.GetData<int>(3, ref FollowNode);
                DA.GetData<ENUM_Axis>(4, ref direction);
                DA.GetData<double>(5, ref MaxDisplacement);

                // cond is true when FollowNode yields no data, neither wired nor set; a 0 still
                // counts as defined here.
                bool cond = !DA.GetData(3, ref FollowNode);

                // This error sets errorFlag below, so no settings are output without a follow node.
                if (cond_disp && cond )
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define a node ID to be tracked during the analysis, this is required for displacement control.");

                DA.GetData<int>(6, ref Increments);
                DA.GetData<int>(7, ref IncrFunctionID);

                // The flag starts from the displacement-control follow-node check, and each later
                // check can only set it to true.
                bool errorFlag = cond_disp && cond;


                // Both values stay 0 when unwired. For example, Increments 10 with IncrFunctionID
                // 0 passes, while both at 0 fails.
                if (Increments == 0 && IncrFunctionID == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either increment count or increment function ID must be defined.");
                    errorFlag = true;
                }

                DA.GetData<AxConvergenceCriteria>(8, ref ConvergenceCriteria);

                // The null checks keep the flag test from dereferencing a missing criteria value.
                if (ConvergenceCriteria != null && ConvergenceCriteria.Value != null)
                {
                    // Criteria marked for buckling or vibration are rejected; the vibration
                    // component applies the opposite test.
                    if (ConvergenceCriteria.Value.isBucklingOrVibration == true)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid convergence criteria; criteria belong to another analysis type.");
                        errorFlag = true;
                    }
                }
                DA.GetData<bool>(9, ref UseSecantStiffness);
                DA.GetData<AxIterationControl>(10, ref IterationControl);
                DA.GetData<bool>(11, ref ConsiderReinf);
                DA.GetData<bool>(12, ref ActualReinf);
                DA.GetData<bool>(13, ref ConsiderCreep);
                DA.GetData<bool>(14, ref ConsiderShrinkage);
                DA.GetData<bool>(15, ref MatNonlin);
                DA.GetData<bool>(16, ref GeomNonlin);
                DA.GetData<bool>(17, ref StoreLastIncrementOnly);

                // Both inputs default to false, so the user must switch on at least one of them
                // for any settings to be produced.
                if (MatNonlin == false && GeomNonlin == false)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either material or geometric nonlinearity has to be present and considered to run nonlinear static analysis.");
                    errorFlag = true;
                }
                // Returning without SetData leaves the output empty for this solution.
                if (errorFlag == true)
                {
                    return;
                }
                else
                {
                    // Each wrapper's Value is unwrapped so that the settings hold plain Structs
                    // items.
                    List<Structs.AxLoadCase> newLoadCase = new List<Structs.AxLoadCase>();
                    foreach (AxLoadCase loadCase in LoadCase)
                        newLoadCase.Add(loadCase.Value);
                    List<Structs.AxLoadCombination> newLoadCombination = new List<Structs.AxLoadCombination>();
                    foreach (AxLoadCombination loadCombination in LoadCombination)
                        newLoadCombination.Add(loadCombination.Value);

                    // Direction is irrelevant only when no follow node was given, and
                    // MaxDisplacement also when not in displacement control. For example, force
                    // control with node 5 keeps Direction relevant but marks MaxDisplacement
                    // irrelevant.
                    SetToIrrelevantIf("Direction", cond);
                    SetToIrrelevantIf("MaxDisplacement", cond || !cond_disp);
                    // All three inputs depend on ConsiderReinforcement, so switching it off marks
                    // them irrelevant; their values are still stored.
                    SetToIrrelevantIf("ActualReinforcement", !ConsiderReinf);
                    SetToIrrelevantIf("ConsiderCreep", !ConsiderReinf);
                    SetToIrrelevantIf("ConsiderShrinkage", !ConsiderReinf);


                    // Inputs 8 and 10 are non-optional, so their Value properties are expected to
                    // be filled at this point.
                    AxNonlinSTSettings sett = new AxNonlinSTSettings
                    {
                        loadCaseList = newLoadCase,
                        loadCombList = newLoadCombination,
                        solutionControl = SolutionControl.Value,
                        followNode = FollowNode,
                        direction = direction.Value,
                        maxDisplacement = MaxDisplacement,
                        increments = Increments,
                        incrementFunctionID = IncrFunctionID,
                        convCriteria = ConvergenceCriteria.Value,
                        considerReinforcement = ConsiderReinf,
                        actualReinforcement = ActualReinf,
                        considerCreep = ConsiderCreep,
                        considerShrinkage = ConsiderShrinkage,
                        materialNonlinearity = MatNonlin,
                        geometricNonlinearity = GeomNonlin,
                        storeLastIncrementOnly = StoreLastIncrementOnly,
                        useSecantStiffness = UseSecantStiffness,
                        iterationControl = IterationControl.Value

                    };
                    DA.SetData(0, new AxAnalysisSettings { Value = sett });
                }

                

            }

        }

        public override GH_Exposure Exposure
        {
            // Secondary exposure puts the component in the panel's second group.
            get { return GH_Exposure.secondary; }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_NonLinear;
            }
        }
        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper identifies the component by this GUID in saved definitions, so it
                // must not change.
                return new Guid("dca243a5-b106-4ecc-b4de-3efb66c11ff2");
            }
        }
    }
}
