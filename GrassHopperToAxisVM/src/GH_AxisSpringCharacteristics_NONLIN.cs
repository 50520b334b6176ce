/*
 * Defines a Grasshopper component that builds a nonlinear, user-type AxSpringCharacteristics for
 * translational or rotational DOFs. The characteristics come either from parameters (stiffness,
 * resistance and damping, split into tension and compression) or from displacement and force
 * lists. SolveInstance reads all 22 inputs by fixed index and refuses the linear model and the
 * warping DOF. It then marks inputs as irrelevant based on the model, definition mode, simplified
 * flag and working direction, and emits the output. The selected model is also kept as an integer
 * field that Write and Read store under "enumMember". Read pushes that integer back into the Model
 * input's persistent data after the base state is restored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using AxisVM;
using Structs = GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Read.Code.Goo;
using GrassHopperToAxisVM.Read.Code.Param;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSpringCharacteristics_NONLIN : AxGH_Component
    {
        /// <summary>
        /// Serves as the Model input's default, the starting value of the local model in
        /// SolveInstance, the field's initial value, and the value restored when the Model input is
        /// unwired.
        /// </summary>
        const ESpringParNNType defaultModel = ESpringParNNType.eSpringNL;
        /// <summary>
        /// Holds the model as its integer enum value so it can be written with SetInt32. It changes
        /// when the Model input yields data, when SolveInstance resets it to the default, and when
        /// a file is read.
        /// </summary>
        int springParNNTypeEnumMember = (int)defaultModel;

        public GH_AxisSpringCharacteristics_NONLIN()
            : base("AXISVM Spring Characteristics (Nonlinear)", "AxSC",
                  "Component to define nodal, nonlinear spring characteristics in AXISVM",
                  "AXISVM", "1. Elements")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Slot order 0 to 21 is shared with SolveInstance, which reads by index, and with
            // AppendAdditionalMenuItems, which attaches value lists to indices 1, 3, 4, 9, 18 and
            // 19.
            pManager.AddTextParameter("Name", "N", "Name of the spring characteristics.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SpringParDOFTypeParameter(), "DOF", "DOF", "Translational or rotational spring characteristic. (This component " +
                        "is not applicable for warping characteristics.)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddNumberParameter("VibrStiffness", "Kvib", "Vibration stiffness; [kN/m] for translational, [kNm/rad] for rotational DOFs.",
                GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddParameter(new ENUM_SpringParDampingTypeParameter(), "DampingType", "DampType", "Type of dynamic damping (Kelvin-Voigt or Maxwell).",
                GH_ParamAccess.item);
            pManager[3].Optional = false;

            // The parameter is constructed with defaultModel instead of being given a default
            // through AddParameter; the comment in SolveInstance gives the serialization reason.
            pManager.AddParameter(new ENUM_SpringParNNTypeParameter(defaultModel), "Model", "Model", "Spring model. Valid inputs are: nonlinear elastic, nonlinear plastic.", GH_ParamAccess.item);
            pManager[4].Optional = false;

            // The boolean inputs get explicit defaults (ByFunction false, Simplified true, both
            // resistance switches false), matching the locals initialized in SolveInstance.
            pManager.AddBooleanParameter("ByFunction", "Func", "If false: nonlinear characteristics can be defined by parameters (default), else by function.", GH_ParamAccess.item, false);
            pManager[5].Optional = true;

            // Indices 6 and 7 are list inputs read with GetDataList; nothing in this file checks
            // that the two lists have equal length.
            pManager.AddNumberParameter("Displacement|Rotation", "u|r", "Displacement [m] or rotation [rad] values of the function as list, depending on DOF (translational or rotational).", GH_ParamAccess.list);
            pManager[6].Optional = true;

            pManager.AddNumberParameter("Force|Moment", "F|M", "Force [kN] or moment [kNm] values of the function as list, depending on DOF (translational or rotational).", GH_ParamAccess.list);
            pManager[7].Optional = true;

            pManager.AddBooleanParameter("Simplified", "Simple", "User selection for nonlinear elastic case. If true: simple parameter set needs to be defined, if false: advanced setting with separate tension-compression parameters is possible.", GH_ParamAccess.item, true);
            pManager[8].Optional = true;

            pManager.AddParameter(new ENUM_SpringParNonlinearityParameter(), "Tension|Compr", "T|C", "Spring characteristics for both tension and compression, or just for tension or for compression.", GH_ParamAccess.item);
            pManager[9].Optional = true;

            // From index 10, by their descriptions, the inputs form a tension group (10 to 13) and
            // a compression group (14 to 17). Each group has initial stiffness, resistance switch,
            // tangential stiffness and resistance value, and the simple definition reuses the
            // tension group.
            pManager.AddNumberParameter("InitStiffTension", "K_T", "Initial stiffness for tension; [kN/m] for translational and [kNm/rad] for rotational DOFs. Note: if simple parameter definition is chosen, this value is considered as initial stiffness.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddBooleanParameter("ResistanceTension", "Res_T", "If true: resistance for tension must be defined, if false: resistance is not considered. Note: if simple parameter definition is chosen, this value is considered as resistance on/off.", GH_ParamAccess.item, false);
            pManager[11].Optional = true;

            pManager.AddNumberParameter("TangStiffTension", "K_TT", "Tangential stiffness for tension; [kN/m] for translational and [kNm/rad] for rotational DOFs. Note: if simple parameter definition is chosen, this value is considered as tangential stiffness.", GH_ParamAccess.item, 0.0);
            pManager[12].Optional = true;

            pManager.AddNumberParameter("ResistanceTValue", "F_T|M_T", "Resistance for tension; force [kN] for translational and moment [kNm] for rotational DOFs. Note: if simple parameter definition is chosen, this value is considered as resistance [kN].", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddNumberParameter("InitStiffCompr", "K_C", "Initial stiffness for compression; [kN/m]for translational and [kNm/rad] for rotational DOFs. Note: if simple parameter definition is chosen, this value is not considered at all.", GH_ParamAccess.item);
            pManager[14].Optional = true;

            pManager.AddBooleanParameter("ResistanceCompr", "Res_C", "If true: resistance for compression must be defined, if false: resistance is not considered for compression. Note: if simple parameter definition is chosen, this value is not considered at all.", GH_ParamAccess.item, false);
            pManager[15].Optional = true;

            pManager.AddNumberParameter("TangStiffCompr", "K_TC", "Tangential stiffness for compression; [kN/m]for translational and [kNm/rad] for rotational DOFs. Note: if simple parameter definition is chosen, this value is not considered at all.", GH_ParamAccess.item, 0.0);
            pManager[16].Optional = true;

            pManager.AddNumberParameter("ResistanceCValue", "F_C|M_C", "Resistance for compression; force [kN] for translational and moment [kNm] for rotational DOFs. Note: if simple parameter definition is chosen, this value is not considered at all.", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddParameter(new ENUM_SpringParHardeningRuleParameter(), "HardeningRule", "HR", "Hardening rule for plastic spring model (isotropic / kinematic).", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddParameter(new ENUM_SpringParMatrixTypeParameter(), "StiffnessType", "St", "Type of stiffness for plastic spring model (initial or tangential).", GH_ParamAccess.item);
            pManager[19].Optional = true;

            pManager.AddNumberParameter("TensionDamping", "C_T", "Damping for tension; [kN/(m/s)] for translational and [kNm/(rad/s)] for rotational DOFs.", GH_ParamAccess.item);
            pManager[20].Optional = true;

            pManager.AddNumberParameter("ComprDamping", "C_C", "Damping for compression; [kN/(m/s)] for translational and [kNm/(rad/s)] for rotational DOFs.", GH_ParamAccess.item);
            pManager[21].Optional = true;

            // Runs after the last input is added; SolveInstance calls it again each time before
            // marking.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SpringParDOFType_ValueList(), menu, "Spring DOF types", "spring DOF types");
            Converter.AddItem(3, new GH_ENUM_SpringParDampingType_ValueList(), menu, "Damping types", "damping types");
            Converter.AddItem(4, new GH_ENUM_SpringParNNType_ValueList(), menu, "Spring models", "spring models (linear, nonl. elastic, nonl. plastic)");
            Converter.AddItem(9, new GH_ENUM_SpringParNonlinearity_ValueList(), menu, "Working directions", "working directions");
            Converter.AddItem(18, new GH_ENUM_SpringParHardeningRule_ValueList(), menu, "Hardening rules", "hardegning rules (isotropic / kinematic)");
            Converter.AddItem(19, new GH_ENUM_SpringParMatrixType_ValueList(), menu, "Stiffness types for plastic springs", "stiffness types for plastic springs (initial / tangential)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AXISVM Spring Characteristics",
                "AxSC", "AXISVM spring characteristics.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each local starts at the value used when its input is missing: zeros for numbers,
            // empty lists, eSpringNL for the model, Simplified true and both resistance switches
            // false.
            string name = "";
            ENUM_SpringParDOFType eSpringParDOFType = new ENUM_SpringParDOFType();
            double vibrStiffness = 0;
            ENUM_SpringParDampingType eSpringParDampingType = new ENUM_SpringParDampingType();
            ENUM_SpringParNNType eSpringParNNType = new ENUM_SpringParNNType(defaultModel);
            bool defByFunction = false;
            List<double> displacement = new List<double>();
            List<double> force = new List<double>();
            bool sim = true;
            ENUM_SpringParNonlinearity eSpringParNonlinearity = new ENUM_SpringParNonlinearity();
            double initialStiffTens = 0;
            double resistanceTValue = 0;
            bool resTen = false;
            double tangentialStiffTens = 0;
            double initialStiffComp = 0;
            double resistanceCValue = 0;
            bool resCom = false;
            double tangentialStiffComp = 0;
            ENUM_SpringParHardeningRule eSpringParHardeningRule = new ENUM_SpringParHardeningRule();
            ENUM_SpringParMatrixType eSpringParMatrixType = new ENUM_SpringParMatrixType();
            double tensionDamping = 0;
            double comprDamping = 0;

            // Failed reads are ignored, and the local keeps its initial value.
            if (!DA.GetData(0, ref name)) { }
            if (!DA.GetData(1, ref eSpringParDOFType)) { }
            if (!DA.GetData(2, ref vibrStiffness)) { }
            if (!DA.GetData(3, ref eSpringParDampingType)) { }

            // The model input is read first. If it holds no value and is unwired while the stored
            // member differs from the default, the member is reset and the default is injected as
            // volatile data so the component is not left holding a stale value.
            if (DA.GetData(4, ref eSpringParNNType))
            {
                // Only a successful read updates the stored member. A wired but empty Model input
                // keeps the last member value, while this solve continues with eSpringNL from the
                // local's initialization.
                springParNNTypeEnumMember = (int)eSpringParNNType.Value.t;
            }
            else if ((Params.Input[4].SourceCount == 0) && (springParNNTypeEnumMember != (int)defaultModel))
            {
                // default Model eSpringNL can't be a defualt value for Input[4] because it can't be deserialized automatically using Write - Read
                springParNNTypeEnumMember = (int)defaultModel;
                // The volatile item is added at path {0}, index 0. The local eSpringParNNType
                // already holds defaultModel here, so this solve's checks use eSpringNL either
                // way.
                Params.Input[4].AddVolatileData(new Grasshopper.Kernel.Data.GH_Path(0), 0, new Structs.ENUM_SpringParNNType(springParNNTypeEnumMember));
            }

            // These reads run unconditionally. Which values matter is decided only later by the
            // irrelevance marks, and all of them are passed to the output.
            if (!DA.GetData(5, ref defByFunction)) { }
            if (!DA.GetDataList(6, displacement)) { }
            if (!DA.GetDataList(7, force)) { }
            if (!DA.GetData(8, ref sim)) { }
            if (!DA.GetData(9, ref eSpringParNonlinearity)) { }
            if (!DA.GetData(10, ref initialStiffTens)) { }
            if (!DA.GetData(11, ref resTen)) { }
            if (!DA.GetData(12, ref tangentialStiffTens)) { }
            if (!DA.GetData(13, ref resistanceTValue)) { }
            if (!DA.GetData(14, ref initialStiffComp)) { }
            if (!DA.GetData(15, ref resCom)) { }
            if (!DA.GetData(16, ref tangentialStiffComp)) { }
            if (!DA.GetData(17, ref resistanceCValue)) { }
            if (!DA.GetData(18, ref eSpringParHardeningRule)) { }
            if (!DA.GetData(19, ref eSpringParMatrixType)) { }
            if (!DA.GetData(20, ref tensionDamping)) { }
            if (!DA.GetData(21, ref comprDamping)) { }

            // The model check runs before the DOF check, so a linear model with a warping DOF
            // reports only the model warning. In both cases the method returns before the
            // irrelevance marks are updated, and no output is set.
            if (eSpringParNNType.Value.t == ESpringParNNType.eSpringLIN)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid model for this component. Select a nonlinear model.");
                return;
            }

            // eSpringDOFRotWarp is refused, per the message, because nonlinear characteristics are
            // unavailable for warping.
            if (eSpringParDOFType.Value.t == ESpringParDOFType.eSpringDOFRotWarp)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid DOF type for this component. Select translational or rotational DOF. Nonlinear characteristics are not available for warping DOF.");
                return;
            }

            // ByFunction true selects eSpringPNL_FUNC; false, also when unwired, selects
            // eSpringPNL_PAR.
            ENUM_SpringParNLDefType eSpringParNLDefType = defByFunction ? new ENUM_SpringParNLDefType(ESpringParNLDefType.eSpringPNL_FUNC) : new ENUM_SpringParNLDefType(ESpringParNLDefType.eSpringPNL_PAR);

            // These three flags test, in order, whether the model is eSpringNL, whether the model
            // is eSpringNLP, and whether the working direction is eSpringPNL_COMPR; only the
            // conditions below use them.
            bool showVibrStiffness = eSpringParNNType.Value.t == ESpringParNNType.eSpringNL;
            bool hideEverythingExceptVibrStiffness = eSpringParNNType.Value.t == ESpringParNNType.eSpringNLP;
            bool showNonlinearParameters = eSpringParNonlinearity.Value.t == ESpringParNonLinearity.eSpringPNL_COMPR;

            // Resetting first keeps marks from a previous solve from lingering; each following
            // call marks its input when its condition holds.
            InitialFillNecessityList();
            SetToIrrelevantIf("InitStiffness", showVibrStiffness || hideEverythingExceptVibrStiffness);
            SetToIrrelevantIf("DynDamping", showVibrStiffness || hideEverythingExceptVibrStiffness);

            SetToIrrelevantIf("Displacement", !defByFunction);
            SetToIrrelevantIf("Force", !defByFunction);
            SetToIrrelevantIf("Simplified", defByFunction || hideEverythingExceptVibrStiffness);

            // Tension|Compr stays relevant only for a simplified, parameter-defined spring whose
            // model is not eSpringNLP.
            SetToIrrelevantIf("Tension|Compr", !sim || defByFunction || hideEverythingExceptVibrStiffness);
            // && binds tighter than ||, so this reads as (sim && showNonlinearParameters) ||
            // defByFunction, e.g. simplified with direction COMPR marks the tension initial
            // stiffness.
            SetToIrrelevantIf("InitStiffTension", sim && showNonlinearParameters || defByFunction);
            SetToIrrelevantIf("ResistanceTension", sim && showNonlinearParameters || defByFunction || hideEverythingExceptVibrStiffness);
            // Trace for eSpringNLP: the inner group is ANDed with a false
            // !hideEverythingExceptVibrStiffness, so only defByFunction can mark this input. With
            // eSpringNL, simplified and a direction other than COMPR, it is marked exactly when
            // Res_T is false.
            SetToIrrelevantIf("TangStiffTension", ((sim && showNonlinearParameters || !resTen) && !hideEverythingExceptVibrStiffness) || defByFunction);
            SetToIrrelevantIf("ResistanceTValue", ((sim && showNonlinearParameters || !resTen) && !hideEverythingExceptVibrStiffness) || defByFunction);

            // The compression inputs mirror the tension ones with showNonlinearParameters negated.
            // For example, eSpringNL, simplified, direction COMPR and Res_C false leave K_C and
            // Res_C relevant but mark K_TC and F_C|M_C, since (sim && !show || !resCom) is true.
            SetToIrrelevantIf("InitStiffCompr", (sim && !showNonlinearParameters) || defByFunction || hideEverythingExceptVibrStiffness);
            SetToIrrelevantIf("ResistanceCompr", (sim && !showNonlinearParameters) || defByFunction || hideEverythingExceptVibrStiffness);
            SetToIrrelevantIf("TangStiffCompr", ((sim && !showNonlinearParameters || !resCom) && !hideEverythingExceptVibrStiffness) || defByFunction);
            SetToIrrelevantIf("ResistanceCValue", ((sim && !showNonlinearParameters || !resCom) && !hideEverythingExceptVibrStiffness) || defByFunction);

            // The hardening rule is marked only for eSpringNL; for eSpringNLP it stays relevant.
            SetToIrrelevantIf("HardeningRule", showVibrStiffness);

            // The output is built with spring type eSpringUSER and carries every value read,
            // including ones marked irrelevant above, plus both lists as read.
            DA.SetData(0, new AxSpringCharacteristics(
                name,
                new Structs.ENUM_SpringParType(ESpringParType.eSpringUSER),
                eSpringParNNType.Value,
                eSpringParDOFType.Value,
                sim,
                vibrStiffness,
                eSpringParDampingType.Value,
                eSpringParNonlinearity.Value,
                eSpringParNLDefType.Value,
                initialStiffTens,
                initialStiffComp,
                resTen,
                resCom,
                tangentialStiffTens,
                tangentialStiffComp,
                resistanceTValue,
                resistanceCValue,
                eSpringParHardeningRule.Value,
                eSpringParMatrixType.Value,
                tensionDamping,
                comprDamping,
                displacement,
                force
                ));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxSpringNL; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component type in saved definitions by this fixed GUID,
            // so it must stay unchanged.
            get { return new Guid("375af5b1-5e67-4cdf-ab3b-453f8fd4d9c5"); }
        }

        public override bool Write(GH_IWriter writer)
        {
            // base.Write runs first to save the component's standard state; the model integer is
            // then added under "enumMember", the key Read expects.
            base.Write(writer);

            writer.SetInt32("enumMember", springParNNTypeEnumMember);

            return true;
        }

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);

            // The stored integer is restored after base.Read. The Model input's list at path 0 is
            // then cleared before one item built from it is added, so the input holds a single
            // value equal to the saved model.
            springParNNTypeEnumMember = reader.GetInt32("enumMember");
            var param = Params.Input[4] as Grasshopper.Kernel.GH_PersistentParam<ENUM_SpringParNNType>;
            param.PersistentData.get_DataList(0).Clear();
            param.PersistentData.get_DataList(0).Add(new ENUM_SpringParNNType() { Value = new Structs.ENUM_SpringParNNType(springParNNTypeEnumMember) });
            // Raising DataMapping signals that the Model input's data was changed while loading.
            OnObjectChanged(GH_ObjectEventType.DataMapping);

            return true;
        }
    }
}
