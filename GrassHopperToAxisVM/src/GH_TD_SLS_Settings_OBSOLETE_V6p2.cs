/*
 * Grasshopper component that gathers serviceability settings for timber design members into one
 * AxTD_SLSSettings_OBSOLETE_V6p2 item. RegisterInputParams defines twenty-one inputs, and
 * SolveInstance and AppendAdditionalMenuItems refer to them by position. SolveInstance reads them
 * all and stops with an error when neither final nor instantaneous deformations are checked.
 * Otherwise it marks the inputs that do not apply to the current combination and outputs the
 * settings, passing the values in the constructor's order rather than the input order.
 */
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public class GH_TD_SLS_Settings_OBSOLETE_V6p2: AxGH_Component
    {
        public GH_TD_SLS_Settings_OBSOLETE_V6p2(): base("AXISVM TD SLS Settings-V6p2", "AxTDSLS", "Component to define the SLS settings for the timber design members in AXISVM", "AXISVM", "7. Timber Design")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // By default the final deformation check, the z deflection check and the quadratic
            // pre-camber curve are on and every other switch is off; no number input has a
            // default.
            pManager.AddBooleanParameter("CheckFinalDefo", "FinalDefo", "If true, the final deformations are checked, otherwise not.", GH_ParamAccess.item, true);
            pManager[0].Optional = false;
            pManager.AddBooleanParameter("EnhancedMethod", "EnM", "If true, the final deformations (creep) are checked with an enhanced method, otherwise with the conservative method (if false, by default).", GH_ParamAccess.item, false);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("CheckInstaDefo", "InstaDefo", "If true, the instantaneous deformations are checked, otherwise not.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;
            pManager.AddBooleanParameter("yDeflectionAllowed", "yDefl", "If true, the allowed deflection limit in y direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;
            // Each direction has a final and an instantaneous limit; each limit matters only when
            // its own check and its direction's deflection switch are on.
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
            pManager.AddBooleanParameter("quadPreCamberCurve", "quadPC", "If true, the type of pre-camber curve is considered to be quadratic, otherwise linear.", GH_ParamAccess.item, true);
            pManager[15].Optional = true;

            pManager.AddParameter(new ENUM_SLSLMethodParameter(), "LengthMode", "Length", "Member length interpretation (member length / custom / based on connecting members and supports).", GH_ParamAccess.item);
            pManager[16].Optional = true;
            pManager.AddNumberParameter("Ly", "Ly", "User-specified member length in y direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[17].Optional = true;
            pManager.AddNumberParameter("Lz", "Lz", "User-specified member length in z direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddBooleanParameter("UseCustomCreep (SIA)", "IsCC", "Only for SIA code. If true, user-defined creep value is considered. If false, the creep is considered as specified in the code.", GH_ParamAccess.item, false);
            pManager[19].Optional = true;
            pManager.AddNumberParameter("CustomCreep (SIA)", "Phi", "Only for SIA code. User-specified value for creep. Considered only if UseCustomCreep input is set to true.", GH_ParamAccess.item);
            pManager[20].Optional = true;

            InitialFillNecessityList();
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is the index of the input the value list attaches to: 9 is
            // DeflMode and 16 is LengthMode, so both must follow the registration order.
            Converter.AddItem(9, new GH_ENUM_SLSEMethod_ValueList(), menu, "Deflection interpretations", "deflection modes");
            Converter.AddItem(16, new GH_ENUM_SLSLMethod_ValueList(), menu, "Length interpretations", "member length modes");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxTD_SLSSettingsParameter_OBSOLETE_V6p2(), "AXISVM Timber Design SLS Settings", "AxTDSLS", "SLS settings of the timber design module.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //INPUTS
            bool finalDefo = false;
            // Inputs left empty with no default keep these initial values, e.g. an unconnected
            // yDeflectionLimit gives 0.
            bool instaDefo = false;
            bool yDefl = false;
            double yL = 0;
            double yIL = 0;
            bool enhancedMethod = false;
            bool zDefl = false;
            double zL = 0;
            double zIL = 0;
            ENUM_SteelSLSEMethod defMode = new ENUM_SteelSLSEMethod();
            bool yPrec = false;
            double yPreCamber = 0;
            bool zPrec = false;
            double zPreCamber = 0;
            double xmax = 0;
            bool quadPrec = false;
            ENUM_SteelSLSLMethod lenMode = new ENUM_SteelSLSLMethod();
            double Ly = 0, Lz = 0;
            bool isCuustomCreep = false;
            double customCreep = 0;

            //Get INPUTS
            if (!DA.GetData(0, ref finalDefo)) { }
            // The indices follow the registration order, and the if bodies are empty, so missing
            // data is not an error here.
            if (!DA.GetData(1, ref enhancedMethod)) { }
            if (!DA.GetData(2, ref instaDefo)) { }
            if (!DA.GetData(3, ref yDefl)) { }
            if (!DA.GetData(4, ref yL)) { }
            if (!DA.GetData(5, ref yIL)) { }
            if (!DA.GetData(6, ref zDefl)) { }
            if (!DA.GetData(7, ref zL)) { }
            if (!DA.GetData(8, ref zIL)) { }
            if (!DA.GetData(9, ref defMode)) { }
            if (!DA.GetData(10, ref yPrec)) { }
            if (!DA.GetData(11, ref yPreCamber)) { }
            if (!DA.GetData(12, ref zPrec)) { }
            if (!DA.GetData(13, ref zPreCamber)) { }
            if (!DA.GetData(14, ref xmax)) { }
            if (!DA.GetData(15, ref quadPrec)) { }
            if (!DA.GetData(16, ref lenMode)) { }
            if (!DA.GetData(17, ref Ly)) { }
            if (!DA.GetData(18, ref Lz)) { }
            if (!DA.GetData(19, ref isCuustomCreep)) { }
            if (!DA.GetData(20, ref customCreep)) { }

            //one of the final and instantaneous deformations must be true
            if (!finalDefo && !instaDefo)
            {
                // With both checks off no settings are output; because instaDefo defaults to
                // false, turning off only finalDefo is enough to reach this.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one of the final and instantaneous deformations must be checked (set to true).");
                return;
            }

            //Set the relevancy
            bool isCreepEnhanced = defMode.Value.t == AxisVM.ESteelSLSEMethod.ESteelSLSEM_Conservative;
            // isCreepEnhanced and isCreepSemi come from DeflMode and decide whether
            // quadPreCamberCurve and xMax apply; isLengthCustom decides Ly and Lz.
            bool isCreepSemi = defMode.Value.t == AxisVM.ESteelSLSEMethod.S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION;
            bool isLengthCustom = lenMode.Value.t == AxisVM.ESteelSLSLMethod.slsLCustom;

            // Each call pairs a registered input name with the condition under which that input
            // does not apply, so renaming an input means changing its string here too. E.g. yDefl
            // true, finalDefo false and instaDefo true mark yDeflectionLimit but not
            // yInstaDeflLimit.
            SetToIrrelevantIf("EnhancedMethod", !finalDefo);
            SetToIrrelevantIf("yDeflectionLimit", !yDefl || !finalDefo);
            SetToIrrelevantIf("yInstaDeflLimit", !yDefl || !instaDefo);
            SetToIrrelevantIf("zDeflectionLimit", !zDefl || !finalDefo);
            SetToIrrelevantIf("zInstaDeflLimit", !zDefl || !instaDefo);

            // The pre-camber switches matter only for a direction whose deflection check is on,
            // and Uy and Uz only when their own switch is on as well.
            SetToIrrelevantIf("yPreCamberAllowed", !yDefl);
            SetToIrrelevantIf("Uy", !yPrec || !yDefl);
            SetToIrrelevantIf("zPreCamberAllowed", !zDefl);
            SetToIrrelevantIf("Uz", !zPrec || !zDefl);
            // && binds tighter than ||, so this reads isCreepEnhanced || (no active y pre-camber
            // && no active z pre-camber). One active direction keeps the curve type relevant
            // unless isCreepEnhanced holds.
            SetToIrrelevantIf("quadPreCamberCurve", (isCreepEnhanced)
                || (!yPrec || !yDefl) && (!zPrec || !zDefl));
            // With the same grouping, xMax applies only when isCreepSemi holds and at least one
            // direction has active pre-camber.
            SetToIrrelevantIf("xMax", !isCreepSemi
                || (!yPrec || !yDefl) && (!zPrec || !zDefl));
                   
            // Only the switch decides here; the design code in use is not checked.
            SetToIrrelevantIf("CustomCreep (SIA)", !isCuustomCreep);

            // Custom lengths apply only in custom length mode and only for a direction whose
            // deflection check is on.
            SetToIrrelevantIf("Ly", !isLengthCustom || !yDefl);
            SetToIrrelevantIf("Lz", !isLengthCustom || !zDefl);

            //OUTPUTS
            DA.SetData(0, new AxTD_SLSSettings_OBSOLETE_V6p2(yDefl, yL,
                zDefl, zL, defMode != null ? defMode.Value : null, yPrec,
                yPreCamber, zPrec, zPreCamber,
                xmax, quadPrec, lenMode != null ? lenMode.Value : null,
                Ly, Lz, isCuustomCreep,
                customCreep, finalDefo, instaDefo, yIL, zIL, enhancedMethod));
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxTimberSLS; } }
        /// <summary>
        /// Saved definitions find the component by this GUID, so it must stay fixed.
        /// </summary>
        public override System.Guid ComponentGuid { get { return new System.Guid("50556275-ca74-42f5-abae-5996ca120e01"); } }
    }
}
