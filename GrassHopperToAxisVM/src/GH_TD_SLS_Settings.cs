/*
 * Collects the timber design serviceability (SLS) inputs of a Grasshopper component, marks inputs
 * that the current switches make irrelevant, and emits one AxTD_SLSSettings object.
 * RegisterInputParams fixes 23 inputs by position. AppendAdditionalMenuItems refers to four of
 * them by those same indices, and SolveInstance reads them by name, so names and positions must
 * stay in step. SolveInstance gathers every value and stops with a warning if neither final nor
 * instantaneous deformations are checked. It then flags dependent inputs from the switch values
 * and passes all values positionally into the settings constructor.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    public class GH_TD_SLS_Settings : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_TD_SLS_Settings class.
        /// </summary>
        public GH_TD_SLS_Settings()
          : base("AXISVM TD SLS Settings", "AxTDSLS",
              "Component to define the SLS settings for the timber design members in AXISVM",
              "AXISVM", "8. Timber Design")
        {

        }

        /// <summary>
        /// Swaps in CustomInputParamFontAttributes as the component's attributes object in place of
        /// the default one.
        /// </summary>
        public override void CreateAttributes()
        {
            base.m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Each input is addressed by index right after its Add call, so the n in pManager[n]
            // must equal the number of inputs added before it. Inserting an input shifts every
            // later index, including the ones AppendAdditionalMenuItems uses.
            pManager.AddBooleanParameter("CheckFinalDefo", "FinalDefo", "If true, the final deformations are checked, otherwise not.", GH_ParamAccess.item, true);
            pManager[0].Optional = false;

            pManager.AddBooleanParameter("EnhancedMethod", "EnM", "If true, the final deformations (creep) are checked with an enhanced method, otherwise with the conservative method (if false, by default).", GH_ParamAccess.item, false);
            pManager[1].Optional = true;

            pManager.AddBooleanParameter("CheckInstaDefo", "InstaDefo", "If true, the instantaneous deformations are checked, otherwise not.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;

            pManager.AddBooleanParameter("yDeflectionAllowed", "yDefl", "If true, the allowed deflection limit in y direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;

            // The limit, pre-camber, length and custom creep numbers have no default value. When
            // one is left empty, GetData does not overwrite the local in SolveInstance, so it
            // reaches the settings as 0.0.
            pManager.AddNumberParameter("yDeflectionLimit", "yLimit", "Allowed final deflection limit in y direction [m].", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddNumberParameter("yInstaDeflLimit", "yInstaLimit", "Allowed instantaneous deflection limit in y direction [m].", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddBooleanParameter("zDeflectionAllowed", "zDefl", "If true, the allowed deflection limit in z direction is active, otherwise inactive.", GH_ParamAccess.item, true);
            pManager[6].Optional = false;

            pManager.AddNumberParameter("zDeflectionLimit", "zLimit", "Allowed final deflection limit in z direction [m].", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddNumberParameter("zInstaDeflLimit", "zInstaLimit", "Allowed instantaneous deflection limit in z direction [m].", GH_ParamAccess.item);
            pManager[8].Optional = true;

            // Sits at index 9, the position the deflection mode value list in
            // AppendAdditionalMenuItems is tied to.
            pManager.AddParameter(new ENUM_SLSEMethodParameter(), "DeflMode", "Defl", "Deflection interpretation (no /both sides / left side / right side).", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddBooleanParameter("yPreCamberAllowed", "yPreC", "If true, pre-camber in y direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[10].Optional = true;

            pManager.AddNumberParameter("Uy", "Uy", "Pre-camber in y direction [m].", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddBooleanParameter("zPreCamberAllowed", "zPreC", "If true, pre-camber in z direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[12].Optional = true;

            pManager.AddNumberParameter("Uz", "Uz", "Pre-camber in z direction [m].", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddNumberParameter("xMax", "xMax", "Position of the maximum value of pre-camber given as ratio [].", GH_ParamAccess.item);
            pManager[14].Optional = true;
            
            pManager.AddBooleanParameter("QuadPreCamberCurve", "QuadPC", "If true, the type of pre-camber curve is considered to be quadratic, otherwise linear.", GH_ParamAccess.item, true);
            pManager[15].Optional = true;

            pManager.AddParameter(new ENUM_SLSLMethodParameter(), "LengthMode", "Length", "Member length interpretation (member length / custom / based on connecting members and supports).", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddNumberParameter("Ly", "Ly", "User-specified member length in y direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddNumberParameter("Lz", "Lz", "User-specified member length in z direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddParameter(new ENUM_TDSIAFuncCheckModeParameter(), "FuncChMode (SIA)", "FCM", "Functionality limit state check mode, only used in case of SIA. Options: fittings with brittle/ductile behaviour, use and operation (comfort).", GH_ParamAccess.item);
            pManager[19].Optional = true;

            pManager.AddNumberParameter("Rho (SIA)", "Rho", "Rho value [-] for fittings with brittle/ductile behaviour. The value may be 1 (= unsupported) or 0 (= supported), only used in case of SIA.", GH_ParamAccess.item, 0.0);
            pManager[20].Optional = true;

            pManager.AddParameter(new ENUM_TimberSLSCreepModeParameter(), "CreepMode (SIA)", "CM", "Only for SIA code. Select whether conditioned (= Code), unconditioned wood (= Code Not Conditioned) or custom setting ( = User) must be considered. (Unconditioned wood is valid only from AXISVM X7R3 on.)", GH_ParamAccess.item);
            pManager[21].Optional = true;

            pManager.AddNumberParameter("CustomCreep (SIA)", "Phi", "Only for SIA code. User-specified value for creep. Considered only if CreepMode input is set to User.", GH_ParamAccess.item);
            pManager[22].Optional = true;

            // Runs after the last input is added, so it sees all 23 registered inputs.
            base.InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first argument is the input index that the value list is tied to. The values 9,
            // 16, 19 and 21 match DeflMode, LengthMode, FuncChMode (SIA) and CreepMode (SIA) in
            // the registration order above.
            Converter.AddItem(9, new GH_ENUM_SLSEMethod_ValueList(), menu, "Deflection interpretations", "deflection modes");
            Converter.AddItem(16, new GH_ENUM_SLSLMethod_ValueList(), menu, "Length interpretations", "member length modes");
            Converter.AddItem(19, new GH_ENUM_TDSIAFuncCheckMode_ValueList(), menu, "Func. limit st. check modes (SIA)", "funcionality limit state check modes (SIA)");
            Converter.AddItem(21, new GH_ENUM_TimberSLSCreepMode_ValueList(), menu, "Creep modes (SIA)", "creep modes (SIA)");

            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxTD_SLSSettingsParameter(), "AXISVM TD SLS Settings", "AxTDSLS", "SLS settings of the timber design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Locals start from fixed defaults, and an optional input that receives no data keeps
            // them. For example, an empty yDeflectionLimit is passed on as 0.0, and an unwired
            // EnhancedMethod takes its registered default false.
            bool CheckFinalDefo = false, CheckInstaDefo = false, yDeflectionAllowed = false, zDeflectionAllowed = false;
            double yDeflectionLimit = 0.0, yInstaDeflLimit = 0.0, zDeflectionLimit = 0.0, zInstaDeflLimit = 0.0;
            bool yPreCamberAllowed = false, zPreCamberAllowed = false, QuadPreCamberCurve = false;
            double Uy_PreCamber = 0.0, Uz_PreCamber = 0.0, xMax = 0.0;
            ENUM_SteelSLSEMethod DeflMode = new ENUM_SteelSLSEMethod(); 
            ENUM_SteelSLSLMethod LengthMode = new ENUM_SteelSLSLMethod();
            double Ly_CustomLength = 0.0, Lz_CustomLength = 0.0;

            ENUM_TDSIAFuncCheckMode FuncChMode = new ENUM_TDSIAFuncCheckMode();
            double Rho = 0.0;
            ENUM_TimberSLSCreepMode CreepMode = new ENUM_TimberSLSCreepMode();
            double CustomCreep = 0.0;
            bool EnhancedMethod = false;

            // Inputs are read by their registered names, so renaming an input in
            // RegisterInputParams needs the same change here.
            DA.GetData("CheckFinalDefo", ref CheckFinalDefo);
            DA.GetData("CheckInstaDefo", ref CheckInstaDefo);
            DA.GetData("yDeflectionAllowed", ref yDeflectionAllowed);
            DA.GetData("zDeflectionAllowed", ref zDeflectionAllowed);

            DA.GetData("yDeflectionLimit", ref yDeflectionLimit);
            DA.GetData("yInstaDeflLimit", ref yInstaDeflLimit);
            DA.GetData("zDeflectionLimit", ref zDeflectionLimit);
            DA.GetData("zInstaDeflLimit", ref zInstaDeflLimit);
            DA.GetData("DeflMode", ref DeflMode);
            DA.GetData("yPreCamberAllowed", ref yPreCamberAllowed);
            DA.GetData("Uy", ref Uy_PreCamber);
            DA.GetData("zPreCamberAllowed", ref zPreCamberAllowed);
            DA.GetData("Uz", ref Uz_PreCamber);
            DA.GetData("xMax", ref xMax);
            DA.GetData("QuadPreCamberCurve", ref QuadPreCamberCurve);
            DA.GetData("LengthMode", ref LengthMode);
            DA.GetData("Ly", ref Ly_CustomLength);
            DA.GetData("Lz", ref Lz_CustomLength);
            DA.GetData("FuncChMode (SIA)", ref FuncChMode);
            DA.GetData("Rho (SIA)", ref Rho);
            DA.GetData("CreepMode (SIA)", ref CreepMode);
            DA.GetData("CustomCreep (SIA)", ref CustomCreep);
            DA.GetData("EnhancedMethod", ref EnhancedMethod);

            // analysis of obtained data

            if (!CheckFinalDefo && !CheckInstaDefo)
            {
                // Returning here leaves the output without data for this solve, so downstream
                // components get nothing rather than settings that check no deformation at all.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "At least one of the final and instantaneous deformations must be checked (set to true).");
                return;
            }

            // This only adds a warning; execution continues and the Null mode is still stored in
            // the settings object.
            if (FuncChMode.Value.t == AxisVM.ESIASLSFuncCheckMode.ESIASLSFCMNull)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Select an other FuncCheckMode, the 'Null' mode is invalid.");

            // These flags reduce the enum inputs to the yes/no questions that the relevance rules
            // below need.
            bool isDeflModeConservative = DeflMode.Value.t == AxisVM.ESteelSLSEMethod.ESteelSLSEM_Conservative;
            bool isDeflModeCurved = DeflMode.Value.t == AxisVM.ESteelSLSEMethod.S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION;
            bool isLengthModeCustom = LengthMode.Value.t == AxisVM.ESteelSLSLMethod.slsLCustom;
            bool isCreepModeCustom = CreepMode.Value.t == AxisVM.ETimberSLSDesignCreepMode.ETimberSLSCrM_User;

            // Each call passes an input name together with the condition under which that input
            // has no effect. All conditions use values already read, so the order of these calls
            // does not matter. For example, yDeflectionLimit matters only when y deflection is
            // active and final deformations are checked.
            this.SetToIrrelevantIf("EnhancedMethod", !CheckFinalDefo);
            this.SetToIrrelevantIf("yDeflectionLimit", !yDeflectionAllowed || !CheckFinalDefo);
            this.SetToIrrelevantIf("yInstaDeflLimit", !yDeflectionAllowed || !CheckInstaDefo);
            this.SetToIrrelevantIf("zDeflectionLimit", !zDeflectionAllowed || !CheckFinalDefo);
            this.SetToIrrelevantIf("zInstaDeflLimit", !zDeflectionAllowed || !CheckInstaDefo);
            this.SetToIrrelevantIf("yPreCamberAllowed", !yDeflectionAllowed);
            this.SetToIrrelevantIf("Uy", !yPreCamberAllowed || !yDeflectionAllowed);
            this.SetToIrrelevantIf("zPreCamberAllowed", !zDeflectionAllowed);
            this.SetToIrrelevantIf("Uz", !zPreCamberAllowed || !zDeflectionAllowed);
            // Because && binds tighter than ||, the curve type is irrelevant when the mode is
            // conservative or when neither direction has active pre-camber. Example:
            // yDeflectionAllowed and yPreCamberAllowed are true, z is off and the mode is not
            // conservative. The y term is false, so the && is false and the input stays relevant.
            this.SetToIrrelevantIf("quadPreCamberCurve", isDeflModeConservative || (!yPreCamberAllowed || !yDeflectionAllowed) && (!zPreCamberAllowed || !zDeflectionAllowed));
            // Uses the same grouping as the line above, but xMax needs the
            // quadratic-with-final-service-situation mode, not merely a non-conservative one.
            this.SetToIrrelevantIf("xMax", !isDeflModeCurved || (!yPreCamberAllowed || !yDeflectionAllowed) && (!zPreCamberAllowed || !zDeflectionAllowed));
            // CreepMode is irrelevant when instantaneous checks are on and the functionality check
            // mode is the creep mode. CustomCreep additionally needs the User creep mode to
            // matter.
            this.SetToIrrelevantIf("CreepMode (SIA)", (CheckInstaDefo && FuncChMode.Value.t == AxisVM.ESIASLSFuncCheckMode.ESIASLSFCMCreep));
            this.SetToIrrelevantIf("CustomCreep (SIA)", (!isCreepModeCustom || (CheckInstaDefo && FuncChMode.Value.t == AxisVM.ESIASLSFuncCheckMode.ESIASLSFCMCreep)));
            this.SetToIrrelevantIf("Ly", !isLengthModeCustom || !yDeflectionAllowed);
            this.SetToIrrelevantIf("Lz", !isLengthModeCustom || !zDeflectionAllowed);
            this.SetToIrrelevantIf("FuncChMode (SIA)", !CheckInstaDefo);
            // Rho is irrelevant without the instantaneous check, or when the functionality mode is
            // the creep mode, leaving it to the fitting modes.
            this.SetToIrrelevantIf("Rho (SIA)", (!CheckInstaDefo || FuncChMode.Value.t == AxisVM.ESIASLSFuncCheckMode.ESIASLSFCMCreep));

            // Arguments are positional and follow a different order from the inputs: limits come
            // right after their switches, and the instantaneous and SIA values come near the end.
            // A new setting must therefore follow the constructor's parameter order. Irrelevant
            // inputs are still passed with whatever value they hold.
            DA.SetData(0, new AxTD_SLSSettings(yDeflectionAllowed, yDeflectionLimit, zDeflectionAllowed, zDeflectionLimit,
                DeflMode?.Value, yPreCamberAllowed, Uy_PreCamber, zPreCamberAllowed, Uz_PreCamber, xMax, QuadPreCamberCurve,
                LengthMode?.Value, Ly_CustomLength, Lz_CustomLength, CreepMode.Value, CustomCreep, CheckFinalDefo,
                CheckInstaDefo, yInstaDeflLimit, zInstaDeflLimit, EnhancedMethod, FuncChMode.Value, Rho));
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxTimberSLS;

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this GUID, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d0d6b8fc-dc3d-4e13-baa1-26fab9a49416");

    }
}
