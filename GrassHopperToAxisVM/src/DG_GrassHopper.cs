/*
 * Three hidden Grasshopper components turn their inputs into settings objects: vibration analysis
 * settings, flexural buckling settings and lateral-torsional buckling settings for steel design.
 * Each one registers its inputs in a fixed order and reads them back by the same index in
 * SolveInstance. It then derives mode flags from its enum inputs and passes each input's name and
 * a condition to SetToIrrelevantIf. The input values are copied into a new settings object on the
 * single output. The names passed to SetToIrrelevantIf are the registered input names, and the
 * context-menu value lists are tied to input indices, so renaming or reordering inputs means
 * changing those strings and indices too.
 */
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using GH_IO.Serialization;

using System;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using System.Drawing;
using GrassHopperToAxisVM.Properties;

using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Security.Policy;
using GrassHopperToAxisVM.Read.Code.Param;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Collects the vibration analysis options into an AxVibrationSettings_OBSOLETE_V6p2 and
    /// outputs it wrapped in an AxAnalysisSettings_OBSOLETE_V6p2.
    /// </summary>
    public class GH_AxVibration_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        public GH_AxVibration_Settings_OBSOLETE_V6p2()
          : base("AXISVM Vibration Analysis Settings-V6p2", "AxVibS", "Component to set vibration analysis parameters in AXISVM", "AXISVM", "5. FEA")
        { }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar tab while saved definitions that
        /// contain it still load.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure => GH_Exposure.hidden;
        public override void CreateAttributes() { m_attributes = new CustomInputParamFontAttributes(this); }
        protected override Bitmap Icon => Resource1.ic_Vibration;
        /// <summary>
        /// Grasshopper identifies saved instances by this Guid, so changing it stops existing
        /// definitions from resolving to this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("a56acbfe-03af-47e0-a590-71636c94d7f7"); }
        }

        /// <summary>
        /// Each input's position is the index used by pManager[i] here and by DA.GetData in
        /// SolveInstance, so inserting an input shifts every later index in both places.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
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
            pManager.AddBooleanParameter("ConcentratedMasses", "ConcM", "If true, enables the consideration of user-defined concentrated masses, if the LoadsToMasses input is set to true. Valid only if any user-defined concentrated mass exists in the model.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("ConcMassesToLoads", "CM2L", "If true, enables the conversion of concentrated masses to loads, if the LoadsToMasses input is also set to true. Used only for 2nd order (nonlinear) vibration analysis. Valid only if any user-defined concentrated mass exists in the model.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // Because this input has a registered default of true, GetData returns true when
            // nothing is connected, overriding the local false set in SolveInstance.
            pManager.AddBooleanParameter("ElementMasses", "EM", "If true, the element masses are taken into account, if the LoadsToMasses input is set to false (only the masses are considered).", GH_ParamAccess.item, true);
            pManager[7].Optional = true;
            pManager.AddBooleanParameter("MassesToLoads", "M2L", "If true, enables the conversion of masses to loads, if the LoadsToMasses input is set to false (only the masses are considered). Used only for 2nd order (nonlinear) vibration analysis.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            // The parameter type also accepts an integer, which the description says is treated as
            // a maximum iteration count with default convergence criteria.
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
            // This enum input decides whether HeightZ (index 17) or Storey (index 18) is relevant
            // in SolveInstance.
            pManager.AddParameter(new ENUM_MassesTakenIntoAccountParameter(), "Masses", "M", "Which masses are taken into account (all, above Z-height, above storey).", GH_ParamAccess.item);
            pManager[16].Optional = false;
            pManager.AddNumberParameter("HeightZ", "Z", "Masses to be considered above this given Z height [m].", GH_ParamAccess.item);
            pManager[17].Optional = true;
            pManager.AddParameter(new AxStoreyParameter(), "Storey", "Sto", "Storey or storey ID to consider the masses above. Note: indeces start from 1 in AXISVM and indeces grow from the top to the ground (storey at the top has always index of 1).", GH_ParamAccess.item);
            pManager[18].Optional = true;

            // Runs after all nineteen inputs have been added, so it is called with the complete
            // input set.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 16 is the Masses input; the value list offered from the menu is attached to
            // that input.
            Converter.AddItem(16, new GH_ENUM_MassesTakenIntoAccount_ValueList(), menu, "Settings of considered masses", "settings of considered masses (all, above Z height, above storey)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM Vibration Settings", "AxVibS", "AXISVM Analysis settings of the vibration analysis.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Reads LoadsToMasses first, checks the load lists, then reads the remaining inputs and
        /// recomputes input relevance from the values read. Finally it unwraps the goo values and
        /// writes one settings object to the output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // These locals hold the values kept when an optional input is empty and GetData leaves
            // the variable unchanged.
            List<AxLoadCase> _LoadCase_ = new List<AxLoadCase>();
            List<AxLoadCombination> _LoadCombination_ = new List<AxLoadCombination>();
            bool _2ndOrder_ = false;
            int _ModeShapes_ = 0;
            bool _LoadsToMasses_ = true;
            bool _ConcentratedMasses_ = false;
            bool _ConcMassToLoads_ = false;
            bool _ElementMasses_ = false;
            bool _MassesToLoads_ = false; ;
            AxConvergenceCriteria _ConvergenceCriteria_ = new AxConvergenceCriteria();
            bool _IncreaseSupportStiffness_ = false;
            bool _ConvertSlabsToDiaphragm_ = false;
            bool _Mx_ = true;
            bool _My_ = true;
            bool _Mz_ = true;
            bool _ConsistentMassMatrix_ = false;
            ENUM_MassesTakenIntoAccount _massesTakenIntoAccount_ = new ENUM_MassesTakenIntoAccount();
            double _height_ = 0;
            AxStorey _storey_ = new AxStorey();

            // LoadsToMasses is read before anything else because it decides whether the load case
            // and combination inputs matter and whether the empty-list check below applies.
            DA.GetData(4, ref _LoadsToMasses_);
            SetToIrrelevantIf("AxLoadCase", !_LoadsToMasses_);
            SetToIrrelevantIf("AxLoadCombination", !_LoadsToMasses_);

            DA.GetDataList(0, _LoadCase_);
            DA.GetDataList(1, _LoadCombination_);
            // Example: LoadsToMasses true with no load cases and no combinations gives a warning
            // and an early return, so no output is set. With LoadsToMasses false, empty lists pass
            // through to the output.
            if (_LoadsToMasses_ && (_LoadCase_.Count == 0 && _LoadCombination_.Count == 0))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define loadcases or load combinations to be analysed.");
                return;
            }
            DA.GetData(2, ref _2ndOrder_);
            DA.GetData(3, ref _ModeShapes_);


            DA.GetData(5, ref _ConcentratedMasses_);
            DA.GetData(6, ref _ConcMassToLoads_);
            DA.GetData(7, ref _ElementMasses_);
            DA.GetData(8, ref _MassesToLoads_);
            DA.GetData(9, ref _ConvergenceCriteria_);
            // The check only runs when criteria were supplied. Criteria whose
            // isBucklingOrVibration is false come from another analysis type, so they produce a
            // warning and abort the solution.
            if (_ConvergenceCriteria_ != null && _ConvergenceCriteria_.Value != null && !_ConvergenceCriteria_.Value.isBucklingOrVibration)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid convergence criteria; criteria belong to another analysis type.");
                DA.AbortComponentSolution();
            }
            DA.GetData(10, ref _IncreaseSupportStiffness_);
            DA.GetData(11, ref _ConvertSlabsToDiaphragm_);
            DA.GetData(12, ref _Mx_);
            DA.GetData(13, ref _My_);
            DA.GetData(14, ref _Mz_);
            DA.GetData(15, ref _ConsistentMassMatrix_);
            DA.GetData(16, ref _massesTakenIntoAccount_);

            // At most one of these three flags is true, since each compares the same enum value
            // against a different member.
            bool heightZ = _massesTakenIntoAccount_.Value.t == EMassesTakenIntoAccount.GMTIA_ZHeightAbove;
            bool storey = _massesTakenIntoAccount_.Value.t == EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove;
            bool all = _massesTakenIntoAccount_.Value.t == EMassesTakenIntoAccount.GMTIA_All;
            // GetData runs before the && test, so HeightZ is read whenever it is connected. The
            // warning appears only when it is missing and the Z-height mode is selected. Example:
            // mode All with no HeightZ gives no warning, and _height_ stays 0.
            if (!DA.GetData(17, ref _height_) && heightZ)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the height to consider the masses above.");
            // Same pattern as HeightZ: a missing Storey only warns when the storey mode is
            // selected, and otherwise _storey_ keeps its freshly constructed value.
            if (!DA.GetData(18, ref _storey_) && storey)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the storey or storey ID to consider the masses above.");


            // Refilled after every input has been read, so the conditions below are applied to
            // this solve's values.
            InitialFillNecessityList();
            SetToIrrelevantIf("ConcentratedMasses", !_LoadsToMasses_);
            // ConcMassesToLoads matters only for second-order analysis with loads converted to
            // masses. Example: 2ndOrder true and LoadsToMasses true leaves it relevant, while
            // either one false marks it irrelevant.
            SetToIrrelevantIf("ConcMassesToLoads", !_2ndOrder_ || !_LoadsToMasses_);
            // MassesToLoads is the mass-only counterpart: it stays relevant only when 2ndOrder is
            // true and LoadsToMasses is false.
            SetToIrrelevantIf("MassesToLoads", !_2ndOrder_ | _LoadsToMasses_);
            // ElementMasses applies only in mass-only mode, so it is flagged whenever loads are
            // converted to masses.
            SetToIrrelevantIf("ElementMasses", _LoadsToMasses_);
            // HeightZ stays relevant only in Z-height mode, and Storey, on the next line, only in
            // storey mode.
            SetToIrrelevantIf("HeightZ", all | storey);
            SetToIrrelevantIf("Storey", all | heightZ);

            // Unwraps each goo item to its struct value, keeping the input order, for the settings
            // object's plain lists.
            List<Structs.AxLoadCase> _LoadCaseList_ = new List<Structs.AxLoadCase>();
            foreach (AxLoadCase lc in _LoadCase_) _LoadCaseList_.Add(lc.Value);

            List<Structs.AxLoadCombination> _LoadCombList_ = new List<Structs.AxLoadCombination>();
            foreach (AxLoadCombination lc in _LoadCombination_) _LoadCombList_.Add(lc.Value);

            // Every field is filled, including heightZ and storey, even when the selected mode
            // makes them irrelevant.
            AxVibrationSettings_OBSOLETE_V6p2 _outSettings_ = new AxVibrationSettings_OBSOLETE_V6p2()
            {
                loadCaseList = _LoadCaseList_,
                loadCombList = _LoadCombList_,
                secondOrder = _2ndOrder_,
                modeShapes = _ModeShapes_,
                loadsToMasses = _LoadsToMasses_,
                concentratedMasses = _ConcentratedMasses_,
                concMassesToLoads = _ConcMassToLoads_,
                elementMasses = _ElementMasses_,
                massesToLoads = _MassesToLoads_,
                convCriteria = _ConvergenceCriteria_.Value,
                increaseSupportStiffness = _IncreaseSupportStiffness_,
                convertSlabsToDiaphragm = _ConvertSlabsToDiaphragm_,
                mX = _Mx_,
                mY = _My_,
                mZ = _Mz_,
                consistentMassMatrix = _ConsistentMassMatrix_,
                massesTakenIntoAccount = _massesTakenIntoAccount_.Value,
                heightZ = _height_,
                storey = _storey_.Value
            };

            DA.SetData(0, new AxAnalysisSettings_OBSOLETE_V6p2() { Value = _outSettings_ });
        }
    }

    /// <summary>
    /// Builds flexural buckling settings for steel design members from a length mode and a value
    /// for each local axis, plus a normal-force flag.
    /// </summary>
    public class GH_SD_FlexuralBuckling_OBSOLETE_V6p2 : AxGH_Component
    {
        public GH_SD_FlexuralBuckling_OBSOLETE_V6p2()
          : base("AXISVM SD Flexural Buckling-V6p2", "AxFB", "Component to define the flexural buckling settings for the steel design members in AXISVM", "AXISVM", "6. Steel Design")
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure => GH_Exposure.hidden;
        public override void CreateAttributes() { m_attributes = new CustomInputParamFontAttributes(this); }
        protected override Bitmap Icon => Resource1.ic_AxSteelFlexB;
        public override Guid ComponentGuid
        {
            get { return new Guid("65d75052-2d7a-49ff-b688-12550f0bd01d"); }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The mode chosen here sets whether the Ky|Ly value at index 1 is read as a factor or
            // as a length. In auto mode that value is ignored.
            pManager.AddParameter(new ENUM_SteelBucklingLengthModeParameter(), "yBuckLengthMode", "yBLM", "Buckling length calculation mode related to y-y axis (factor / length / auto).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddNumberParameter("Ky|Ly", "y", "This value is considered as buckling length factor or buckling length about local y axis depending on the selected buckling length mode. (This input is not required for mode: auto.)", GH_ParamAccess.item);
            pManager[1].Optional = true;
            // Same pairing for the z-z axis: this mode governs how the Kz|Lz value at index 3 is
            // used.
            pManager.AddParameter(new ENUM_SteelBucklingLengthModeParameter(), "zBuckLengthMode", "zBLM", "Buckling length calculation mode related to z-z axis (factor / length / auto).", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddNumberParameter("Kz|Lz", "z", "This value is considered as buckling length factor or buckling length about local y axis depending on the selected buckling length mode. (This input is not required for mode: auto.)", GH_ParamAccess.item);
            pManager[3].Optional = true;
            // Registered default false, so ConsiderN reads false when unconnected.
            pManager.AddBooleanParameter("ConsiderN", "N", "Set to true to consider the effect of normal force.", GH_ParamAccess.item, false);
            pManager[4].Optional = true;

            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Indices 0 and 2 are the two length-mode inputs; each gets its own value list entry
            // in the menu.
            Converter.AddItem(0, new GH_ENUM_SteelBucklingLengthMode_ValueList(), menu, "Buckling length calculation modes for y", "buckling length calculation modes related to y-y axis");
            Converter.AddItem(2, new GH_ENUM_SteelBucklingLengthMode_ValueList(), menu, "Buckling length calculation modes for z", "buckling length calculation modes related to z-z axis");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDFlexuralBucklingParameter_OBSOLETE_V6p2(), "AXISVM Flexural Buckling", "AxFB", "Flexural buckling settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Reads all five inputs without checking GetData results, so an unconnected factor or
        /// length stays 0. It then flags inputs by the auto mode and outputs the settings object
        /// directly, without a wrapper.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_SteelBucklingLengthMode _yBucklingLengthMode_ = new ENUM_SteelBucklingLengthMode();
            double _Ky_L_y_ = 0;
            ENUM_SteelBucklingLengthMode _zBucklingLengthMode_ = new ENUM_SteelBucklingLengthMode();
            double _Kz_L_z_ = 0;
            bool _considerN_ = false;

            DA.GetData(0, ref _yBucklingLengthMode_);
            DA.GetData(1, ref _Ky_L_y_);
            DA.GetData(2, ref _zBucklingLengthMode_);
            DA.GetData(3, ref _Kz_L_z_);
            DA.GetData(4, ref _considerN_);

            // A flag is true only when that axis uses the auto buckling length mode.
            bool modeY = _yBucklingLengthMode_.Value.t == ESteelBucklingLengthMode.S_BLM_Auto;
            bool modeZ = _zBucklingLengthMode_.Value.t == ESteelBucklingLengthMode.S_BLM_Auto;

            // An axis value becomes irrelevant when its axis is in auto mode. ConsiderN stays
            // relevant only when at least one axis is auto. Example: y auto and z factor leaves
            // Ky|Ly irrelevant while Kz|Lz and ConsiderN stay relevant.
            SetToIrrelevantIf("Ky|Ly", modeY);
            SetToIrrelevantIf("Kz|Lz", modeZ);
            SetToIrrelevantIf("ConsiderN", !(modeY | modeZ));

            // The last two constructor arguments are always passed as false from this component.
            AxSDFlexuralBuckling_OBSOLETE_V6p2 _outSettings_ = new AxSDFlexuralBuckling_OBSOLETE_V6p2(_yBucklingLengthMode_.Value, _Ky_L_y_, _zBucklingLengthMode_.Value, _Kz_L_z_, _considerN_, false, false);

            DA.SetData(0, _outSettings_);
        }
    }

    /// <summary>
    /// Builds lateral-torsional buckling settings for steel design: load position, Mcr method with
    /// its C factors or user Mcr, warping factor, lateral supports and cantilever options.
    /// </summary>
    public class GH_SD_LateralTorsionalBuckling_OBSOLETE_V6p2 : AxGH_Component
    {
        public GH_SD_LateralTorsionalBuckling_OBSOLETE_V6p2()
          : base("AXISVM SD Lateral-Torsional Buckling-V6p2", "AxLTB", "Component to define the lateral-torsional buckling settings for the steel design members in AXISVM", "AXISVM", "6. Steel Design")
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure => GH_Exposure.hidden;
        public override void CreateAttributes() { m_attributes = new CustomInputParamFontAttributes(this); }
        protected override Bitmap Icon => Resource1.ic_AxSteelLTB;

        public override Guid ComponentGuid
        {
            get { return new Guid("f1e60fac-8341-426b-8a7c-a70b95031c8f"); }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // LoadPosition is the only required number input; the Mcr method chosen at index 1
            // decides which of the later inputs matter.
            pManager.AddNumberParameter("LoadPosition", "LP", "Relative load position in local z axis.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_SteelMcrMethodParameter(), "McrMethod", "McrM", "Define how to determine Mcr.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddNumberParameter("C1", "C1", "Steel design factor C1 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("C2", "C2", "Steel design factor C2 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("C3", "C3", "Steel design factor C3 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[4].Optional = true;
            // Registered default of 1, so an unconnected Kw reads 1 rather than the local 0 used
            // in SolveInstance.
            pManager.AddNumberParameter("Kw", "Kw", "Warping constraint factor.", GH_ParamAccess.item, 1);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("Mcr", "Mcr", "User-defined Mcr.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddParameter(new ENUM_SteelLateralSupportsParameter(), "LateralSupportType", "LSType", "Lateral support type.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            // List access: zero or more lateral supports can be supplied. Null items are dropped
            // in SolveInstance.
            pManager.AddParameter(new AxSD_LateralSupportParameter(), "LateralSupports", "LS", "List of lateral supports.", GH_ParamAccess.list);
            pManager[8].Optional = true;
            pManager.AddBooleanParameter("Cantilever", "Cant", "Cantilever checkbox.", GH_ParamAccess.item, false);
            pManager[9].Optional = true;
            pManager.AddParameter(new ENUM_SteelCantileverFixedEndParameter(), "CantFixedEnd", "CFE", "Start or end node of the cantilever is fixed.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Indices 1, 7 and 10 are the Mcr method, lateral support type and cantilever fixed-end
        /// inputs.
        /// </summary>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SteelMcrMethod_ValueList(), menu, "Mcr calculation methods", "Mcr calculation methods");
            Converter.AddItem(7, new GH_ENUM_SteelLateralSupports_ValueList(), menu, "Lateral support types", "lateral support types (auto / estimated / fork support / user-defined)");
            Converter.AddItem(10, new GH_ENUM_SteelCantileverFixedEnd_ValueList(), menu, "Cantilever ends", "cantilever ends to select the fixed one");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDLateralTorsionalParameter_OBSOLETE_V6p2(), "AXISVM Lateral-Torsional Buckling", "AxLTB", "Lateral-torsional buckling settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Reads every input first, rejects the ByUserAllow method, then flags inputs by method and
        /// support type. Finally it outputs the settings object.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double _pos_ = 0;
            Read.Code.Goo.ENUM_SteelMcrMethod _McrMethod_ = new Read.Code.Goo.ENUM_SteelMcrMethod();
            double _C1_ = 0;
            double _C2_ = 0;
            double _C3_ = 0;
            double _Kw_ = 0;
            double _Mcr_ = 0;
            ENUM_SteelLateralSupports _LS_ = new ENUM_SteelLateralSupports();
            List<AxSD_LateralSupport> _lateralSupports_ = new List<AxSD_LateralSupport>();
            bool _cantilever_ = false;
            ENUM_SteelCantileverFixedEnd _fixed_ = new ENUM_SteelCantileverFixedEnd();

            DA.GetData(0, ref _pos_);
            DA.GetData(1, ref _McrMethod_);
            DA.GetData(2, ref _C1_);
            DA.GetData(3, ref _C2_);
            DA.GetData(4, ref _C3_);
            DA.GetData(5, ref _Kw_);
            DA.GetData(6, ref _Mcr_);
            DA.GetData(7, ref _LS_);
            DA.GetDataList(8, _lateralSupports_);
            DA.GetData(9, ref _cantilever_);
            DA.GetData(10, ref _fixed_);

            // Example: choosing S_MCR_ByUserAllow gives a warning and returns before any output is
            // set. All other methods continue.
            if (_McrMethod_.Value.t == EMcrMethod.S_MCR_ByUserAllow)
            { this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The selected Mcr method is obsolete (was used up to AXISVM v13 R2). Choose the update version called AutoLS that is able to consider lateral supports."); return; }

            // mode_LS_Manual is true only when the lateral support type is S_LS_AutoFromDiagram.
            bool modeAutoLS = _McrMethod_.Value.t == EMcrMethod.S_MCR_AutoLS;
            bool modeUserDef = _McrMethod_.Value.t == EMcrMethod.S_MCR_User;
            bool modeSimpleLS = _McrMethod_.Value.t == EMcrMethod.S_MCR_UniformBM;
            bool modeAdvanced = _McrMethod_.Value.t == EMcrMethod.S_MCR_Hildidch;
            bool mode_LS_Manual = _LS_.Value.t == ESteelLateralSupports.S_LS_AutoFromDiagram;

            // The C factors drop out progressively. C1 is irrelevant under all four listed
            // methods. C2 stays relevant for UniformBM. C3 stays relevant for UniformBM and
            // Hildidch. Example: Hildidch makes C1 and C2 irrelevant and leaves C3 relevant.
            SetToIrrelevantIf("C1", modeAutoLS | modeUserDef | modeSimpleLS | modeAdvanced);
            SetToIrrelevantIf("C2", modeAutoLS | modeUserDef | modeAdvanced);
            SetToIrrelevantIf("C3", modeAutoLS | modeUserDef);
            // In AutoLS mode, Kw stays relevant only while lateral supports are entered manually.
            SetToIrrelevantIf("Kw", modeUserDef | (modeAutoLS && !mode_LS_Manual));
            // Mcr is relevant only for the User method, and the lateral support inputs below only
            // for AutoLS.
            SetToIrrelevantIf("Mcr", !modeUserDef);
            SetToIrrelevantIf("LateralSupportType", !modeAutoLS);
            SetToIrrelevantIf("LateralSupports", !modeAutoLS);
            // Cantilever depends only on the support type. CantFixedEnd also needs Cantilever to
            // be true.
            SetToIrrelevantIf("Cantilever", !mode_LS_Manual);
            SetToIrrelevantIf("CantFixedEnd", !(mode_LS_Manual && _cantilever_));

            List<Structs.AxSD_LateralSupport> _LSList_ = new List<Structs.AxSD_LateralSupport>();
            // Null entries from the list input are skipped, so the output list may be shorter than
            // the input list.
            foreach (AxSD_LateralSupport ls in _lateralSupports_) { if (ls != null) _LSList_.Add(ls.Value); }

            // The sixth constructor argument is always passed as 0 here. Irrelevant values such as
            // C factors or Mcr are still passed as read.
            AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 _outSettings_ = new AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(_pos_, _McrMethod_.Value, _C1_, _C2_, _C3_, 0, _Kw_, _Mcr_, _LS_.Value, _LSList_, _cantilever_, _fixed_.Value);

            DA.SetData(0, _outSettings_);
        }
    }
}
