/*
 * Turns the inputs of a Grasshopper component into vibration analysis settings for AxisVM and
 * outputs them wrapped in an AxAnalysisSettings object. The LoadsToMasses input is read first
 * because it decides whether load cases and combinations are required and relevant. The remaining
 * inputs are then read by index, the convergence criteria are checked to belong to buckling or
 * vibration analysis, and the mass mode is checked to have its Z height or storey. Irrelevance
 * marks for the dependent inputs are derived from SecondOrder, LoadsToMasses and the mass mode,
 * and every read value goes into an AxVibrationSettings object.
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
    /// SetToIrrelevantIf and InitialFillNecessityList come from AxGH_Component and refer to inputs
    /// by their registered names.
    /// </summary>
    public class GH_AxVibration_Settings : AxGH_Component
    {
        public GH_AxVibration_Settings()
          : base("AXISVM Vibration Analysis Settings", "AxVibS",
            "Component to set vibration analysis parameters in AXISVM",
            "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers 19 inputs at indices 0 to 18. SolveInstance reads them by these indices, the
        /// menu helper targets index 16, and SetToIrrelevantIf uses these names, so the three must
        /// be kept in step.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Load inputs are optional, but SolveInstance requires at least one of them when
            // LoadsToMasses is true.
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in vibration analysis.", GH_ParamAccess.list);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in vibration analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("2ndOrder", "2nd", "If false, first-order (linear) vibration analysis need to be performed; if true, second-order (nonlinear) vibration analysis is required.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddIntegerParameter("ModeShapes", "MS", "Number of vibration shapes to determine.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddBooleanParameter("LoadsToMasses", "L2M", "If true, loads are converted to masses; if false, only masses are considered in the analysis.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // ConcentratedMasses and ConcMassesToLoads are optional; SolveInstance marks them
            // irrelevant unless LoadsToMasses applies, and for ConcMassesToLoads also unless
            // second order applies.
            pManager.AddBooleanParameter("ConcentratedMasses", "ConcM", "If true, enables the consideration of user-defined concentrated masses, if the LoadsToMasses input is set to true. Valid only if any user-defined concentrated mass exists in the model.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("ConcMassesToLoads", "CM2L", "If true, enables the conversion of concentrated masses to loads, if the LoadsToMasses input is also set to true. Used only for 2nd order (nonlinear) vibration analysis. Valid only if any user-defined concentrated mass exists in the model.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // Its default is true, but the input counts only when LoadsToMasses is false.
            pManager.AddBooleanParameter("ElementMasses", "EM", "If true, the element masses are taken into account, if the LoadsToMasses input is set to false (only the masses are considered).", GH_ParamAccess.item, true);
            pManager[7].Optional = true;
            pManager.AddBooleanParameter("MassesToLoads", "M2L", "If true, enables the conversion of masses to loads, if the LoadsToMasses input is set to false (only the masses are considered). Used only for 2nd order (nonlinear) vibration analysis.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "ConvergenceCrit", "AxCC", "Convergence criteria of the vibration analysis. If user connects an integer input, it is considered as maximum number of iterations and the default eigenvalue and eigenvector convergence criteria is applied.", GH_ParamAccess.item);
            pManager[9].Optional = false;
            pManager.AddBooleanParameter("IncrSupportStiffness", "IncrSt", "If true, increased support stiffness is considered (for line and surface supports).", GH_ParamAccess.item);
            pManager[10].Optional = false;
            pManager.AddBooleanParameter("ConvertSlabsToDiaphragm", "S2D", "If true, the slabs are temporarily converted to diaphragms.", GH_ParamAccess.item);
            pManager[11].Optional = false;
            pManager.AddBooleanParameter("mX", "mX", "If true, the mX mass component is included.", GH_ParamAccess.item);
            pManager[12].Optional = false;
            pManager.AddBooleanParameter("mY", "mY", "If true, the mY mass component is included.", GH_ParamAccess.item);
            pManager[13].Optional = false;
            pManager.AddBooleanParameter("mZ", "mZ", "If true, the mZ mass component is included.", GH_ParamAccess.item);
            pManager[14].Optional = false;
            pManager.AddBooleanParameter("ConsistentMassMatrix", "ConsMM", "If false, the diagonal (default, concentrated) mass matrix is considered. Set to true only if it is reasonable. If true, consistent (distributed) mass matrix is considered.", GH_ParamAccess.item, false);
            pManager[15].Optional = false;
            // Index 16 is also the target of the value list added in AppendAdditionalMenuItems.
            pManager.AddParameter(new ENUM_MassesTakenIntoAccountParameter(), "Masses", "M", "Which masses are taken into account (all, above Z-height, above storey).", GH_ParamAccess.item);
            pManager[16].Optional = false;
            // HeightZ and Storey are optional here; SolveInstance requires one of them depending
            // on the selected mass mode.
            pManager.AddNumberParameter("HeightZ", "Z", "Masses to be considered above this given Z height [m].", GH_ParamAccess.item);
            pManager[17].Optional = true;
            pManager.AddParameter(new AxStoreyParameter(), "Storey", "Sto", "Storey or storey ID to consider the masses above. Note: indeces start from 1 in AXISVM and indeces grow from the top to the ground (storey at the top has always index of 1).", GH_ParamAccess.item);
            pManager[18].Optional = true;
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 16 is the Masses input, so the value list must produce the mass mode enum.
            Converter.AddItem(16, new GH_ENUM_MassesTakenIntoAccount_ValueList(), menu, "Settings of considered masses", "settings of considered masses (all, above Z height, above storey)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM Vibration Settings", "AxVibS", "AXISVM Analysis settings of the vibration analysis.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<AxLoadCase> LoadCase = new List<AxLoadCase>();
            List<AxLoadCombination> LoadCombination = new List<AxLoadCombination>();
            bool SecondOrder = false;
            int ModeShapes = 0;
            // These initial values are what SolveInstance stores for an optional input that has no
            // data.
            bool LoadsToMasses = true;
            bool ConcMass = false;
            bool MassesLoads = false;
            bool ElemMass = false;
            bool MassLoad = false;
            AxConvergenceCriteria ConvergenceCriteria = new AxConvergenceCriteria();
            bool IncrStiff = false;
            bool SlabsToDiaphragm = false;
            bool mX = true;
            bool mY = true;
            bool mZ = true;
            bool ConsMassMatrix = false;
            ENUM_MassesTakenIntoAccount MassesConsidered = new ENUM_MassesTakenIntoAccount();
            double Z = 0;
            AxStorey Storey = new AxStorey();

            // Read before the load lists because this value decides whether they are needed; input
            // 4 is non-optional, so it overwrites the initial true.
            DA.GetData<bool>(4, ref LoadsToMasses);

            // With LoadsToMasses false, load cases and combinations are not used, so both inputs
            // are marked irrelevant.
            SetToIrrelevantIf("AxLoadCase", !LoadsToMasses);
            SetToIrrelevantIf("AxLoadCombination", !LoadsToMasses);

            DA.GetDataList<AxLoadCase>(0, LoadCase);
            DA.GetDataList<AxLoadCombination>(1, LoadCombination);

            // Empty load lists are an error only when loads become masses; with only masses
            // considered, empty lists pass.
            if (LoadsToMasses == true && LoadCase.Count == 0 && LoadCombination.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define loadcases or load combinations to be analysed.");
            }
            else
            {
                DA.GetData<bool>(2, ref SecondOrder);
                DA.GetData<int>(3, ref ModeShapes);

                DA.GetData<bool>(5, ref ConcMass);
                DA.GetData<bool>(6, ref MassesLoads);

                DA.GetData<bool>(7, ref ElemMass);
                DA.GetData<bool>(8, ref MassLoad);
                DA.GetData<AxConvergenceCriteria>(9, ref ConvergenceCriteria);

                if (ConvergenceCriteria != null && ConvergenceCriteria.Value != null)
                {
                    // Only criteria marked for buckling or vibration are accepted, the opposite of
                    // the nonlinear static component's test.
                    if (ConvergenceCriteria.Value.isBucklingOrVibration == false)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid convergence criteria; criteria belong to another analysis type.");
                        DA.AbortComponentSolution();
                    }
                }
                DA.GetData<bool>(10, ref IncrStiff);
                DA.GetData<bool>(11, ref SlabsToDiaphragm);
                DA.GetData<bool>(12, ref mX);
                DA.GetData<bool>(13, ref mY);
                DA.GetData<bool>(14, ref mZ);
                DA.GetData<bool>(15, ref ConsMassMatrix);
                DA.GetData<ENUM_MassesTakenIntoAccount>(16, ref MassesConsidered);

                // Exactly one of the three flags is true for each of the mass modes: Z height
                // above, storey levels above, or all masses.
                bool cond = MassesConsidered.Value.t == AxisVM.EMassesTakenIntoAccount.GMTIA_ZHeightAbove;
                bool cond2 = MassesConsidered.Value.t == AxisVM.EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove;
                bool cond3 = MassesConsidered.Value.t == AxisVM.EMassesTakenIntoAccount.GMTIA_All;

                // The error fires only when the mode needs the value and the input has no data;
                // otherwise Z stays 0 and Storey keeps its new instance.
                if (!DA.GetData<double>(17, ref Z) & cond) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the height to consider the masses above.");
                if (!DA.GetData<AxStorey>(18, ref Storey) & cond2) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the storey or storey ID to consider the masses above.");

                // Called again after the earlier SetToIrrelevantIf calls on the load inputs, and
                // before the marks that follow.
                InitialFillNecessityList();

                // For example, SecondOrder true with LoadsToMasses false marks ConcentratedMasses
                // and ConcMassesToLoads irrelevant, while MassesToLoads and ElementMasses stay
                // relevant.
                SetToIrrelevantIf("ConcentratedMasses", !LoadsToMasses);
                SetToIrrelevantIf("ConcMassesToLoads", !SecondOrder || !LoadsToMasses);
                // On bool operands, the non-short-circuit | gives the same result as ||, so
                // MassesToLoads is relevant only for second order without LoadsToMasses.
                SetToIrrelevantIf("MassesToLoads", !SecondOrder | LoadsToMasses);
                SetToIrrelevantIf("ElementMasses", LoadsToMasses);
                // HeightZ counts only in Z-height mode, and Storey only in storey mode.
                SetToIrrelevantIf("HeightZ", cond3 || cond2);
                SetToIrrelevantIf("Storey", cond3 || cond);

                // Each wrapper's Value is unwrapped into a plain Structs list; empty inputs give
                // empty lists.
                List<Structs.AxLoadCase> newLoadCase = new List<Structs.AxLoadCase>();
                foreach (AxLoadCase loadCase in LoadCase)
                    newLoadCase.Add(loadCase.Value);
                List<Structs.AxLoadCombination> newLoadCombination = new List<Structs.AxLoadCombination>();
                foreach (AxLoadCombination loadCombination in LoadCombination)
                    newLoadCombination.Add(loadCombination.Value);

                // Every value is stored whether or not it is marked irrelevant, so unused options
                // carry their initial or default values.
                AxVibrationSettings sett = new AxVibrationSettings { loadCaseList = newLoadCase,
                    loadCombList = newLoadCombination,
                    secondOrder = SecondOrder, 
                    modeShapes = ModeShapes,
                    loadsToMasses = LoadsToMasses,
                    concentratedMasses = ConcMass,
                    concMassesToLoads = MassesLoads,
                    elementMasses = ElemMass,
                    massesToLoads = MassLoad,
                    convCriteria = ConvergenceCriteria.Value,
                    increaseSupportStiffness = IncrStiff,
                    convertSlabsToDiaphragm = SlabsToDiaphragm,
                    mX = mX,
                    mY = mY,
                    mZ = mZ,
                    consistentMassMatrix = ConsMassMatrix,
                    massesTakenIntoAccount = MassesConsidered.Value,
                    heightZ = Z,
                    storey = Storey.Value
                };
                DA.SetData(0, new AxAnalysisSettings { Value = sett });

            }
        }

        public override GH_Exposure Exposure
        {
            // Tertiary exposure puts the component in the panel's third group.
            get { return GH_Exposure.tertiary; }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_Vibration;
            }
        }
        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper identifies the component by this GUID in saved definitions, so it
                // must not change.
                return new Guid("e102620c-490f-4477-8329-061287e5f43c");
            }
        }
    }
}
