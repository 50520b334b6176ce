/*
 * Collects the serviceability (SLS) settings of steel design members and packs them into one
 * AxSD_SLSSettings output. These settings cover deflection limits and pre-camber in y and z, how
 * member length is read, horizontal displacement limits with their height mode, and an angle for
 * inclined members. RegisterInputParams defines 22 inputs by position. SolveInstance reads them
 * back by the same indices, and AppendAdditionalMenuItems refers to the three enum inputs by
 * index, so all three places must be kept in step. After reading, SolveInstance flags inputs by
 * name as irrelevant for the chosen toggles and modes, then emits the settings object.
 */
using System;
using Grasshopper.Kernel;
using System.Windows.Forms;
using AxisVM;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component in the AXISVM tab, "7. Steel Design" panel, built on the shared
    /// AxGH_Component base.
    /// </summary>
    public class GH_SD_SLS_Settings : AxGH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_SD_SLS_Settings()
          : base("AXISVM SD SLS Settings", "AxSLS",
              "Component to define the SLS settings for the steel design members in AXISVM",
              "AXISVM", "7. Steel Design")
        { }

        /// <summary>
        /// Replaces the default attributes with CustomInputParamFontAttributes, which draws the
        /// input parameters.
        /// </summary>
        public override void CreateAttributes()
        {
            // The owner is passed in so the attributes are bound to this component instance.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The indices used here, 0 to 21, are the same indices SolveInstance reads. Inserting
            // or reordering an input shifts every later index.
            pManager.AddBooleanParameter("yDeflectionAllowed", "yDefl", "If true, the allowed deflection limit in y direction is active, otherwise inactive.", GH_ParamAccess.item);
            // The direction toggles are required and have no default value, so the user must
            // supply them.
            pManager[0].Optional = false;
            pManager.AddNumberParameter("yDeflectionLimit", "yLimit", "Allowed deflection limit in y direction [m].", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddBooleanParameter("zDeflectionAllowed", "zDefl", "If true, the allowed deflection limit in z direction is active, otherwise inactive.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddNumberParameter("zDeflectionLimit", "zLimit", "Allowed deflection limit in z direction [m].", GH_ParamAccess.item);
            pManager[3].Optional = true;

            // Optional with no default. When it is not connected, SolveInstance keeps the freshly
            // constructed ENUM_SteelSLSEMethod as the deflection mode.
            pManager.AddParameter(new ENUM_SLSEMethodParameter(), "DeflMode", "Defl", "Deflection interpretation (no /both sides / left side / right side).", GH_ParamAccess.item);
            pManager[4].Optional = true;

            // Defaults to false, so y pre-camber stays off unless it is set explicitly.
            pManager.AddBooleanParameter("yPreCamberAllowed", "yPreC", "If true, pre-camber in y direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("Uy", "Uy", "Pre-camber in y direction [m].", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddBooleanParameter("zPreCamberAllowed", "zPreC", "If true, pre-camber in z direction is active, otherwise inactive.", GH_ParamAccess.item, false);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("Uz", "Uz", "Pre-camber in z direction [m].", GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddNumberParameter("xMax", "xMax", "Position of the maximum value of pre-camber given as ratio [].", GH_ParamAccess.item);
            pManager[9].Optional = true;
            // Defaults to true, so the pre-camber curve is quadratic unless it is set to false.
            pManager.AddBooleanParameter("QuadPreCamberCurve", "QuadPC", "If true, the type of pre-camber curve is considered to be quadratic, otherwise linear.", GH_ParamAccess.item, true);
            pManager[10].Optional = true;

            // Required, because the Custom check in SolveInstance depends on the chosen length
            // mode.
            pManager.AddParameter(new ENUM_SLSLMethodParameter(), "LengthMode", "Length", "Member length interpretation (member length / custom / based on connecting members and supports).", GH_ParamAccess.item);
            pManager[11].Optional = false;
            pManager.AddNumberParameter("Ly", "Ly", "User-specified member length in y direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[12].Optional = true;
            pManager.AddNumberParameter("Lz", "Lz", "User-specified member length in z direction [m]. (Considered only if Length Mode is set to Custom.)", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("xHorizDispl", "xHorD", "If true, the allowed horizontal displacement in x direction is active, otherwise inactive.", GH_ParamAccess.item);
            pManager[14].Optional = false;
            pManager.AddNumberParameter("Hx", "Hx", "Allowed horizontal displacement in x direction [m].", GH_ParamAccess.item);
            pManager[15].Optional = true;

            pManager.AddBooleanParameter("yHorizDispl", "yHorD", "If true, the allowed horizontal displacement in y direction is active, otherwise inactive.", GH_ParamAccess.item);
            pManager[16].Optional = false;
            pManager.AddNumberParameter("Hy", "Hy", "Allowed horizontal displacement in y direction [m].", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddBooleanParameter("GlobalH", "GlobH", "If true, the horizontal displacement is global, else it is local.", GH_ParamAccess.item, true);
            pManager[18].Optional = true;

            pManager.AddParameter(new ENUM_SteelSLSHMethodParameter(), "HeightMode", "Height", "Calculation method of the height used for displacement checks (member / structure / custom are valid inputs).", GH_ParamAccess.item);
            pManager[19].Optional = true;
            pManager.AddNumberParameter("CustomH", "H", "Height value [m] (used for diaplacement checks), if Height mode is set to Custom.", GH_ParamAccess.item);
            pManager[20].Optional = true;
            // Required but defaulted to 45°, so it always carries a value even when nothing is
            // connected.
            pManager.AddNumberParameter("Angle", "A", "Angle (alfa value) for checking inclined members [°].", GH_ParamAccess.item, 45.0);
            pManager[21].Optional = false;

            // Called after every input is registered, so it sees the full parameter list.
            InitialFillNecessityList();
        }

        /// <summary>
        /// Adds context-menu entries that create value lists for the enum inputs. The numbers 4, 11
        /// and 19 must match the registered positions of DeflMode, LengthMode and HeightMode.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(4, new GH_ENUM_SLSEMethod_ValueList(), menu, "Deflection interpretations", "deflection modes");
            Converter.AddItem(11, new GH_ENUM_SLSLMethod_ValueList(), menu, "Length interpretations", "member length modes");
            Converter.AddItem(19, new GH_ENUM_SteelSLSHMethod_ValueList(), menu, "Height interpretations", "member height calculation modes");

            // Calling the base method keeps the menu items that AxGH_Component adds.
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSD_SLSSettingsParameter(), "AXISVM SD SLS Settings", "AxSLS", "SLS settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These locals are the fallbacks. The empty if-bodies below ignore a failed GetData,
            // so an unconnected optional input passes its initial 0.0 or false into the settings
            // object.
            bool yDeflAllowed = false;
            double yDeflLimit = 0.0;
            bool zDeflAllowed = false;
            double zDeflLimit = 0.0;
            // For the enum inputs a new wrapper instance is the fallback when nothing is
            // connected.
            ENUM_SteelSLSEMethod DeflMode = new ENUM_SteelSLSEMethod();
            bool yPreCamberAllowed = false;
            double Uy = 0.0;
            bool zPreCamberAllowed = false;
            double Uz = 0.0;
            double xMax = 0.0;
            bool QuadPrecamberCurve = false;
            ENUM_SteelSLSLMethod LengthMode = new ENUM_SteelSLSLMethod();
            double Ly = 0.0;
            double Lz = 0.0;
            bool xHDispl = false;
            double Hx = 0.0;
            bool yHDispl = false;
            double Hy = 0.0;
            bool GlobalH = false;
            ENUM_SteelSLSHMethod HMethod = new ENUM_SteelSLSHMethod();
            double CustomH = 0.0;
            // The 0.0 start value is overwritten, because the Angle input always has its 45.0
            // default.
            double Angle = 0.0;

            if (!DA.GetData(0, ref yDeflAllowed)) { }
            if (!DA.GetData(1, ref yDeflLimit)) { }
            if (!DA.GetData(2, ref zDeflAllowed)) { }
            if (!DA.GetData(3, ref zDeflLimit)) { }
            if (!DA.GetData(4, ref DeflMode)) { }
            if (!DA.GetData(5, ref yPreCamberAllowed)) { }
            if (!DA.GetData(6, ref Uy)) { }
            if (!DA.GetData(7, ref zPreCamberAllowed)) { }
            if (!DA.GetData(8, ref Uz)) { }
            if (!DA.GetData(9, ref xMax)) { }
            if (!DA.GetData(10, ref QuadPrecamberCurve)) { }
            if (!DA.GetData(11, ref LengthMode)) { }
            if (!DA.GetData(12, ref Ly)) { }
            if (!DA.GetData(13, ref Lz)) { }
            if (!DA.GetData(14, ref xHDispl)) { }
            if (!DA.GetData(15, ref Hx)) { }
            if (!DA.GetData(16, ref yHDispl)) { }
            if (!DA.GetData(17, ref Hy)) { }
            if (!DA.GetData(18, ref GlobalH)) { }
            if (!DA.GetData(19, ref HMethod)) { }
            if (!DA.GetData(20, ref CustomH)) { }
            if (!DA.GetData(21, ref Angle)) { }

            // These flags reduce the three enum choices to the cases that switch other inputs on
            // or off: the conservative and the quadratic-with-final-service-situation deflection
            // modes, custom length, and custom height.
            bool is_E_No = DeflMode.Value.t == ESteelSLSEMethod.ESteelSLSEM_Conservative;
            bool is_E_Both = DeflMode.Value.t == ESteelSLSEMethod.S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION;
            bool is_L_Custom = LengthMode.Value.t == ESteelSLSLMethod.slsLCustom;
            bool is_H_Custom = HMethod.Value.t == ESteelSLSHMethod.SteelSLSH_CustomValue;

            // Each call passes a registered input name and the condition under which that input
            // does not matter. The name string must match the name given in RegisterInputParams.
            SetToIrrelevantIf("yDeflectionLimit", !yDeflAllowed);
            SetToIrrelevantIf("zDeflectionLimit", !zDeflAllowed);
            SetToIrrelevantIf("DeflMode", !yDeflAllowed && !zDeflAllowed);
            // The curve type matters only if the deflection mode is not the conservative one and
            // at least one direction has both deflection and pre-camber enabled. Example:
            // yDefl=true and yPreC=true make the y term false, so the whole && is false. The input
            // is then relevant unless is_E_No is true.
            SetToIrrelevantIf("quadPreCamberCurve", is_E_No || ((!yPreCamberAllowed || !yDeflAllowed) && (!zPreCamberAllowed || !zDeflAllowed)));
            // xMax needs the quadratic-with-final-service-situation mode plus at least one
            // direction with both deflection and pre-camber enabled. Example: yDefl=true,
            // yPreC=false, zDefl=true and zPreC=true give (true && false), which is false, so xMax
            // is relevant when is_E_Both holds.
            SetToIrrelevantIf("xMax", !is_E_Both || ((!yPreCamberAllowed || !yDeflAllowed) && (!zPreCamberAllowed || !zDeflAllowed)));

            // Pre-camber toggles only matter for a direction whose deflection check is on.
            SetToIrrelevantIf("yPreCamberAllowed", !yDeflAllowed);
            SetToIrrelevantIf("zPreCamberAllowed", !zDeflAllowed);
            SetToIrrelevantIf("Uy", !yPreCamberAllowed);
            SetToIrrelevantIf("Uz", !zPreCamberAllowed);

            // A user length per direction is used only under the Custom length mode and only if
            // that direction's deflection check is active.
            SetToIrrelevantIf("Ly", !is_L_Custom || !yDeflAllowed);
            SetToIrrelevantIf("Lz", !is_L_Custom || !zDeflAllowed);

            // The non-short-circuit | on two bools gives the same result as ||. Global/local and
            // height mode matter if either horizontal check is on.
            SetToIrrelevantIf("GlobalH", !(xHDispl | yHDispl));
            SetToIrrelevantIf("HeightMode", !(xHDispl | yHDispl));
            SetToIrrelevantIf("Hx", !xHDispl);
            SetToIrrelevantIf("Hy", !yHDispl);

            SetToIrrelevantIf("CustomH", !is_H_Custom);

            // The null-conditional ?.Value passes null instead of throwing when an enum wrapper is
            // null. The argument order must follow the AxSD_SLSSettings constructor.
            DA.SetData(0, new AxSD_SLSSettings(yDeflAllowed, yDeflLimit, zDeflAllowed, zDeflLimit, DeflMode?.Value, 
                                               yPreCamberAllowed, Uy, zPreCamberAllowed, Uz, xMax, QuadPrecamberCurve,
                                               LengthMode?.Value, Ly, Lz, xHDispl, Hx, yHDispl, Hy, GlobalH, 
                                               HMethod?.Value, CustomH, Angle));
        }

        /// <summary>
        /// Sets where the component appears within its panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The toolbar icon is taken from the embedded project resources.
                return Properties.Resource1.ic_AxSteelSLS;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This fixed GUID is how saved Grasshopper definitions find the component again.
            get { return new Guid("f558b509-2dfe-4ee1-a659-130272f4c9de"); }
        }
    }
}
