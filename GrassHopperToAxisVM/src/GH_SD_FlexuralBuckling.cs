using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds flexural buckling settings for both local axes. Each axis has a length mode, a factor
    /// or length value, a nonlinear-with-imperfection switch and a buckling curve.
    /// </summary>
    public class GH_SD_FlexuralBuckling : AxGH_Component
    {
        // ============================================================
        //                    INITIALIZATION
        // ============================================================

        /// <summary>
        /// Initializes a new instance of the GH_SD_FlexuralBuckling class.
        /// </summary>
        public GH_SD_FlexuralBuckling() : base("AXISVM SD Flexural Buckling", "AxFB", "Component to define the flexural buckling settings for the steel design members in AXISVM", "AXISVM", "7. Steel Design") { }


        // ============================================================
        //                  IMPLEMENTATION OF ABSTRACT METHODS
        // ============================================================

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are read by index in SolveInstance, and value lists are attached by index in
            // AppendAdditionalMenuItems. Keep all three places in step when changing the order.
            pManager.AddParameter(new ENUM_SteelBucklingLengthModeParameter(), "yBuckLengthMode", "yBLM", "Buckling length calculation mode related to y-y axis (factor / length / auto).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // There is no default, so when this input is unconnected yBuckL stays 0. Depending on
            // the mode, the value is a factor or a length.
            pManager.AddNumberParameter("Ky|Ly", "y", "This value is considered as buckling length factor or buckling length about local y axis depending on the selected buckling length mode. (This input is not required for mode: auto.)", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("yGeomNL+Imp", "yNL", "Set to true to take into account buckling in local XZ plane by running nonlinear analysis on imperfect geometry.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;
            pManager.AddParameter(new ENUM_SteelBucklingCurvesParameter(), "yCurve", "yC", "Buckling curve about the y axis.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new ENUM_SteelBucklingLengthModeParameter(), "zBuckLengthMode", "zBLM", "Buckling length calculation mode related to z-z axis (factor / length / auto).", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // As with the y input, an unconnected value leaves zBuckL at 0.
            pManager.AddNumberParameter("Kz|Lz", "z", "This value is considered as buckling length factor or buckling length about local y axis depending on the selected buckling length mode. (This input is not required for mode: auto.)", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("zGeomNL+Imp", "zNL", "Set to true to take into account buckling in local XY plane by running nonlinear analysis on imperfect geometry.", GH_ParamAccess.item, false);
            pManager[6].Optional = false;
            pManager.AddParameter(new ENUM_SteelBucklingCurvesParameter(), "zCurve", "zC", "Buckling curve about the z axis.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            // Only meaningful when at least one axis uses the auto length mode. See the dependency
            // step in SolveInstance.
            pManager.AddBooleanParameter("ConsiderN", "N", "Set to true to consider the effect of normal force.", GH_ParamAccess.item, false);
            pManager[8].Optional = true;
            InitialFillNecessityList();
        }

        /// <summary>
        /// Adds in additional menu items which are specific to this component
        /// This method is a good place to include any additional functionality that
        /// only applies to this object.
        /// </summary>
        /// <param name="menu">Menu to which the items must be added.</param>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is the input index that the generated value list is wired to.
            Converter.AddItem(0, new GH_ENUM_SteelBucklingLengthMode_ValueList(), menu, "Buckling length calculation modes for y", "buckling length calculation modes related to y-y axis");
            Converter.AddItem(4, new GH_ENUM_SteelBucklingLengthMode_ValueList(), menu, "Buckling length calculation modes for z", "buckling length calculation modes related to z-z axis");
            Converter.AddItem(3, new GH_ENUM_SteelBucklingCurves_ValueList(), menu, "Buckling curves for y", "buckling curves for y");
            Converter.AddItem(7, new GH_ENUM_SteelBucklingCurves_ValueList(), menu, "Buckling curves for z", "buckling curves for z");

            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDFlexuralBucklingParameter(), "AXISVM Flexural Buckling", "AxFB", "Flexural buckling settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaration
            ENUM_SteelBucklingLengthMode yBuckLMode = new ENUM_SteelBucklingLengthMode();
            // Zero and false are the values exported when an input provides no data.
            double yBuckL = 0;
            bool ygeomNLImp = false;
            ENUM_SteelBucklingCurves yCurve = new ENUM_SteelBucklingCurves();
            ENUM_SteelBucklingLengthMode zBuckLMode = new ENUM_SteelBucklingLengthMode();
            double zBuckL = 0;
            bool zGeomNLImp = false;
            ENUM_SteelBucklingCurves zCurve = new ENUM_SteelBucklingCurves();
            bool considerN = false;


            // recall data
            DA.GetData(0, ref yBuckLMode);
            DA.GetData(1, ref yBuckL);
            DA.GetData(2, ref ygeomNLImp);
            DA.GetData(3, ref yCurve);
            DA.GetData(4, ref zBuckLMode);
            DA.GetData(5, ref zBuckL);
            DA.GetData(6, ref zGeomNLImp);
            DA.GetData(7, ref zCurve);
            DA.GetData(8, ref considerN);


            // dependency
            bool yBuckLAuto = yBuckLMode.Value.t == AxisVM.ESteelBucklingLengthMode.S_BLM_Auto;
            // Auto mode lets the length be derived, so the numeric value for that axis is ignored.
            bool zBuckLAuto = zBuckLMode.Value.t == AxisVM.ESteelBucklingLengthMode.S_BLM_Auto;

            // The factor or length input is marked irrelevant only in auto mode. In factor or
            // length mode it is used as typed.
            SetToIrrelevantIf("Ky|Ly", yBuckLAuto);
            // With nonlinear analysis on imperfect geometry, the buckling curve for that axis is
            // not used.
            SetToIrrelevantIf("yCurve", ygeomNLImp);
            SetToIrrelevantIf("Kz|Lz", zBuckLAuto);
            SetToIrrelevantIf("zCurve", zGeomNLImp);
            // ConsiderN is relevant as soon as either axis is auto. For example, y by factor and z
            // auto leaves it relevant, while both by factor greys it out.
            SetToIrrelevantIf("ConsiderN", !(yBuckLAuto || zBuckLAuto));


            // after solving
            // Assign data to output parameter.
            DA.SetData(0, new AxSDFlexuralBuckling(yBuckLMode.Value, yBuckL, ygeomNLImp, yCurve.Value, zBuckLMode.Value, zBuckL, zGeomNLImp, zCurve.Value, considerN));
        }



        // ============================================================
        //                   INHERITED FIELD REALIZATION
        // ============================================================

        /// <summary>
        /// Provides an Exposure enumeration which tells Grasshopper where the component should show up in the UI. 
        /// This is usually a combination of PrimaryRibbon, SecondaryRibbon, Toolbar or VolatileEditor
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// The icon which should be visible in the Grasshopper component toolbar. 
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxSteelFlexB;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old Guid will not be able to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("21c2a152-a48d-4e10-884a-bf29610dcc52");


    }
}
