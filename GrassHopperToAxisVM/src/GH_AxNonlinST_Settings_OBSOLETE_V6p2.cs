/*
 * Builds a nonlinear static analysis settings object for AXISVM from eighteen inputs and outputs
 * it as one item. RegisterInputParams fixes the input order, and SolveInstance and
 * AppendAdditionalMenuItems read inputs by those same indices, so the order and the integer
 * indices must stay in step. SolveInstance reads each input, stops without output when no load
 * case or combination is given, when displacement control has no follow node, or when the
 * convergence criteria are for buckling or vibration. It then marks dependent inputs as irrelevant
 * and packs all values into an AxNonlinSTSettings_OBSOLETE_V6p2 wrapped in an
 * AxAnalysisSettings_OBSOLETE_V6p2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AxisVM;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_AxNonlinST_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxNonlinST_Settings class.
        /// </summary>
        public GH_AxNonlinST_Settings_OBSOLETE_V6p2()
          : base("AXISVM Nonlinear Static Analysis Settings-V6p2", "AxNLS",
              "Component to set nonlinear static analysis parameters in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            // Swaps in the component's own attributes object instead of the default Grasshopper
            // attributes.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs get indices 0 to 17 in the order they are added here, and every later
            // pManager[n], GetData(n) and Converter.AddItem(n) call depends on that order.
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in nonlinear static analysis.", GH_ParamAccess.list);
            // Load cases and load combinations are each optional, but SolveInstance rejects the
            // case where both lists are empty.
            pManager[0].Optional = true;

            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in nonlinear static analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_SolutionControlParameter(), "SolutionControl", "SC", "Solution control of nonlinear static FEA (force / displacement / pushover).", GH_ParamAccess.item);
            pManager[2].Optional = false;

            // No default value is given, so GetData(3) returns false when nothing is wired;
            // SolveInstance uses that result to tell whether a follow node was supplied.
            pManager.AddIntegerParameter("FollowNode", "FN", "ID of the node to follow the displacement of, this input is optional for force controlled analysis (feed with 0 to omit) and mandatory for displacement controlled analysis.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Direction of displacement for displacement control.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            // The default of 1e-10 means an unwired input still yields a tiny positive value
            // rather than zero.
            pManager.AddNumberParameter("MaxDisplacement", "MaxD", "Maximum displacement for displacement control [m], considered only for displacement controlled analysis.", GH_ParamAccess.item, 0.0000000001);
            pManager[5].Optional = true;

            pManager.AddIntegerParameter("Increments", "Incr", "Number of increments.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddIntegerParameter("IncrFunctionID", "IF_ID", "Index of the increment function.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "ConvergenceCrit", "AxCC", "Convergence criteria of the nonlinear analysis. If user connects an integer input, it is considered as maximum number of iterations and the displacement criteria of 0.001 (default) is used.", GH_ParamAccess.item);
            pManager[8].Optional = false;

            pManager.AddBooleanParameter("UseSecantStiffness", "SecS", "Use only with strong reason. If true, secant stiffness is considered during the analysis.", GH_ParamAccess.item);
            pManager[9].Optional = false;

            pManager.AddParameter(new AxIterationControlParameter(), "IterationCtrl", "AxIC", "Iteration control of the nonlinear analysis.", GH_ParamAccess.item);
            pManager[10].Optional = false;

            // Defaults to false, and SolveInstance marks the three reinforcement-dependent inputs
            // below as irrelevant while it stays false.
            pManager.AddBooleanParameter("ConsiderReinforcement", "RF", "If true, reinforcement is taken into account, otherwise not.", GH_ParamAccess.item, false);
            pManager[11].Optional = false;

            pManager.AddBooleanParameter("ActualReinforcement", "ActRF", "If true, the actual reinforcement is considered, if false, the calculated reinforcement is considered in the analysis.", GH_ParamAccess.item, true);
            pManager[12].Optional = true;

            // The creep, shrinkage and nonlinearity flags have no default, so when unwired their
            // local variables keep the false they start with.
            pManager.AddBooleanParameter("ConsiderCreep", "Cr", "If true, the influence of creep on the stiffness of RC structures is considered, otherwise not.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("ConsiderShrinkage", "Shr", "If true, the shrinkage strain is considered by the calculation of RC structures, otherwise not.", GH_ParamAccess.item);
            pManager[14].Optional = true;

            pManager.AddBooleanParameter("MaterialNonlinearity", "MatNL", "If true, material nonlinearity is considered, otherwise not.", GH_ParamAccess.item);
            pManager[15].Optional = true;

            pManager.AddBooleanParameter("GeometricNonlinearity", "GeomNL", "If true, the geometric nonlinearity is considered, otherwise not.", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddBooleanParameter("StoreLastIncrementOnly", "LastIncr", "If true, only the result of the last increment is stored. If false, the results are stored from every increment.", GH_ParamAccess.item, false);
            pManager[17].Optional = false;

            // Called after the last input is added, so the full input list exists at that point.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The value-list menu entries target inputs 2 and 4, matching the solution control and
            // direction parameters registered above.
            Converter.AddItem(2, new GH_ENUM_SolutionControl_ValueList(), menu, "Solution controls", "solution controls (force / displacement / pushover).");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions of displacement for displacement control.");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM Nonlinear Static FEA Settings", "AxNLS", "Analysis settings of the nonlinear static analysis.", GH_ParamAccess.item);

        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<AxLoadCase> analysisLoadCases = new List<AxLoadCase>();
            List<AxLoadCombination> analysisLoadCombinations = new List<AxLoadCombination>();
            // GetDataList leaves a list empty when its input has no data, which the check below
            // relies on.
            DA.GetDataList(0, analysisLoadCases);
            DA.GetDataList(1, analysisLoadCombinations);
            // Both counts must be zero for the error; the early return leaves the output empty.
            if (analysisLoadCases.Count == 0 & analysisLoadCombinations.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define loadcases or load combinations to be analysed.");
                return;
            }

            ENUM_SolutionControl solutionControlIn = new ENUM_SolutionControl();
            DA.GetData(2, ref solutionControlIn);
            // Only force and fixed-node displacement control are recognised; any other value, such
            // as pushover, leaves both flags false.
            bool isForceControlled = solutionControlIn.Value.t == ESolutionControl.eSCForce;
            bool isDispControlled = solutionControlIn.Value.t == ESolutionControl.SCFixedNodeDisplacement;
            // No return follows this message, so the settings are still assembled and output with
            // the unsupported solution control.
            if (!isForceControlled && !isDispControlled) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Currently only force and displacement control are valid inputs for Solution Control.");

            int followNode = 0;
            DA.GetData(3, ref followNode);
            ENUM_Axis directionIn = new ENUM_Axis();
            DA.GetData(4, ref directionIn);
            double maxDisplacement = 0.0;
            // When input 5 is unwired, its 1e-10 default is read here rather than the 0.0 initial
            // value.
            DA.GetData(5, ref maxDisplacement);

            // GetData is called a second time here so that its return value can be tested. The
            // follow node counts as missing when no value could be read, neither wired nor set.
            bool isFollowInvalid = !DA.GetData(3, ref followNode);
            // Displacement control cannot run without a tracked node, so no settings are output.
            // Force control accepts a missing node, and followNode then keeps its initial 0.
            if (isDispControlled & isFollowInvalid) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define a node ID to be tracked during the analysis, this is required for displacement control."); return; }

            int increments = 0;
            DA.GetData(6, ref increments);
            int incrementFunctionID = 0;
            DA.GetData(7, ref incrementFunctionID);
            AxConvergenceCriteria convCriteriaIn = new AxConvergenceCriteria();
            DA.GetData(8, ref convCriteriaIn);
            // The null checks guard against an unwired or empty criteria input before its
            // buckling-or-vibration flag is read.
            if (convCriteriaIn != null && convCriteriaIn.Value != null && convCriteriaIn.Value.isBucklingOrVibration)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid convergence criteria; criteria belong to another analysis type.");
                return;
            }

            bool useSecantStiffness = false;
            DA.GetData(9, ref useSecantStiffness);
            AxIterationControl iterationControlIn = new AxIterationControl();
            DA.GetData(10, ref iterationControlIn);
            bool considerReinforcement = false;
            DA.GetData(11, ref considerReinforcement);
            bool actualReinforcement = false;
            DA.GetData(12, ref actualReinforcement);
            bool considerCreep = false;
            DA.GetData(13, ref considerCreep);
            bool considerShrinkage = false;
            DA.GetData(14, ref considerShrinkage);
            bool materialNonlinearity = false;
            DA.GetData(15, ref materialNonlinearity);
            bool geometricNonlinearity = false;
            DA.GetData(16, ref geometricNonlinearity);
            bool storeLastIncrementOnly = false;
            DA.GetData(17, ref storeLastIncrementOnly);
            // The error fires only when each nonlinearity input is either unreadable or has no
            // wire, checked independently of its true or false value. For example, material wired
            // to false and geometric unwired gives false for the first clause, so no error is
            // raised. The message is added without returning.
            if ((!DA.GetData(15, ref materialNonlinearity) | Params.Input[15].SourceCount == 0) &
                (!DA.GetData(16, ref geometricNonlinearity) | Params.Input[16].SourceCount == 0))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either material or geometric nonlinearity has to be present and considered to run nonlinear static analysis.");

            // Each wrapper is unpacked to its Value struct, since the settings object stores the
            // plain structs.
            List<Structs.AxLoadCase> strist_axLoadCaseList = new List<Structs.AxLoadCase>();
            foreach (var item in analysisLoadCases) strist_axLoadCaseList.Add(item.Value);

            List<Structs.AxLoadCombination> strist_axLoadCombinationList = new List<Structs.AxLoadCombination>();
            foreach (var item in analysisLoadCombinations) strist_axLoadCombinationList.Add(item.Value);

            // Direction is greyed out when no follow node was read; MaxDisplacement also when the
            // analysis is not displacement controlled.
            SetToIrrelevantIf("Direction", isFollowInvalid);
            SetToIrrelevantIf("MaxDisplacement", isFollowInvalid | !isDispControlled);
            // Actual reinforcement, creep and shrinkage only matter when reinforcement is
            // considered.
            SetToIrrelevantIf("ActualReinforcement", !considerReinforcement);
            SetToIrrelevantIf("ConsiderCreep", !considerReinforcement);
            SetToIrrelevantIf("ConsiderShrinkage", !considerReinforcement);

            // Every collected value is copied into the settings object, including those on inputs
            // just marked irrelevant.
            AxNonlinSTSettings_OBSOLETE_V6p2 nonlinSTSettings = new AxNonlinSTSettings_OBSOLETE_V6p2()
            {
                loadCaseList = strist_axLoadCaseList,
                loadCombList = strist_axLoadCombinationList,
                solutionControl = solutionControlIn.Value,
                followNode = followNode,
                direction = directionIn.Value,
                maxDisplacement = maxDisplacement,
                increments = increments,
                incrementFunctionID = incrementFunctionID,
                convCriteria = convCriteriaIn.Value,
                considerReinforcement = considerReinforcement,
                actualReinforcement = actualReinforcement,
                considerCreep = considerCreep,
                considerShrinkage = considerShrinkage,
                materialNonlinearity = materialNonlinearity,
                geometricNonlinearity = geometricNonlinearity,
                storeLastIncrementOnly = storeLastIncrementOnly,
                useSecantStiffness = useSecantStiffness,
                iterationControl = iterationControlIn.Value
            };

            // The settings are wrapped in the shared analysis-settings type so the output
            // parameter can carry them.
            AxAnalysisSettings_OBSOLETE_V6p2 nonlinSTSettingsOut = new AxAnalysisSettings_OBSOLETE_V6p2() { Value = nonlinSTSettings };
            DA.SetData(0, nonlinSTSettingsOut);
        }
        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar while existing definitions that
            // contain it still load.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_NonLinear; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies this component type by this fixed GUID in saved files, so it
            // must not change.
            get { return new Guid("f819e882-5107-460f-862d-509b3716ab6f"); }
        }
    }
}
