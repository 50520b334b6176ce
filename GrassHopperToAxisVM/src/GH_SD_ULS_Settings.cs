using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds the steel design ULS settings. It bundles the design approach, bracing, member
    /// assembly, seismic factor and the three optional buckling settings into one AxSD_ULSSettings
    /// for export.
    /// </summary>
    public class GH_SD_ULS_Settings : AxGH_Component
    {
        // ============================================================
        //                    INITIALIZATION
        // ============================================================

        /// <summary>
        /// Initializes a new instance of the GH_SD_ULS_Settings class.
        /// </summary>
        public GH_SD_ULS_Settings() : base("AXISVM SD ULS Settings", "AxULS", "Component to define the ULS settings for the steel design members in AXISVM", "AXISVM", "7. Steel Design") { }


        // ============================================================
        //                  IMPLEMENTATION OF ABSTRACT METHODS
        // ============================================================

        public override void CreateAttributes()
        {
            // Swaps in custom attributes so that input labels can be drawn in a different font.
            // This is how irrelevant inputs are marked.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // SolveInstance reads inputs by index, 0 to 8, in this order. Adding or reordering
            // inputs means updating every GetData index and the menu index used in
            // AppendAdditionalMenuItems.
            pManager.AddParameter(new ENUM_SteelDesignApproachParameter(), "DesignApproach", "DA", "Steel design apporach (elastic / class).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // A default of 0 means the section class is determined automatically. Any other
            // integer is passed through unchecked.
            pManager.AddIntegerParameter("Class", "C", "Section class. Automatic if input is 0.", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("BraceXY", "BrXY", "Set to true if braced in y direction.", GH_ParamAccess.item, true); // true
            pManager[2].Optional = false;
            pManager.AddBooleanParameter("BraceXZ", "BrXZ", "Set to true if braced in z direction.", GH_ParamAccess.item, true); // true
            pManager[3].Optional = false;
            pManager.AddBooleanParameter("AssyMembers", "Assy", "If true, the member becomes only one structural element (irrespective of other elements) connecting to its nodes. If false, members are broken at side at side element connections or nodal supports.", GH_ParamAccess.item, false);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("SeismicCoeff", "SC", "Load factor for seismic forces (makes no change if set to 1). Note: it was ks before.", GH_ParamAccess.item, 1.0);
            pManager[5].Optional = false;

            // The three buckling inputs have no default. When one is left unconnected, its local
            // stays null, and null is passed for that setting through the ?.Value calls below.
            pManager.AddParameter(new AxSDFlexuralBucklingParameter(), "FlexuralBuckling", "FB", "Flexural buckling settings. Input needs to be feeded to consider flexural buckling in steel design.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddParameter(new AxSDLateralTorsionalParameter(), "LateralTorsionalBuckling", "LTB", "Lateral-torsional buckling settings. Input needs to be feeded to consider lateral-torsional buckling in steel design.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddParameter(new AxSDWebShearBucklingParameter(), "WebShearBuckling", "WSB", "Web shear buckling settings. Input needs to be feeded to consider web shear buckling in steel design.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            // Called only after all nine inputs are registered, so the necessity list covers every
            // input.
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
            // Index 0 ties this value list to the DesignApproach input registered first.
            Converter.AddItem(0, new GH_ENUM_SteelDesignApproach_ValueList(), menu, "Steel design approaches", "steel design approaches (elastic / class)");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSD_ULSSettingsParameter(), "AXISVM SD ULS Settings", "AxULS", "ULS settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaration
            ENUM_SteelDesignApproach designApproach = new ENUM_SteelDesignApproach();
            // These initial values are what reach the output when GetData finds no data, because
            // GetData leaves the ref argument unchanged in that case.
            int sectionClass = 0;
            bool assyMembers = false;
            bool braceXY = false;
            bool braceXZ = false;
            double seismicCoeff = 1.0;
            AxSDFlexuralBuckling flexBuck = null;
            AxSDLateralTorsionalBuckling latTorBuck = null;
            AxSDWebShearBuckling webShearBuck = null;


            // recall data
            DA.GetData(0, ref designApproach);
            // GetData return values are ignored. A missing or unconvertible input falls back to
            // the initial value declared above.
            DA.GetData(1, ref sectionClass);
            DA.GetData(2, ref braceXY);
            DA.GetData(3, ref braceXZ);
            DA.GetData(4, ref assyMembers);
            DA.GetData(5, ref seismicCoeff);
            DA.GetData(6, ref flexBuck);
            DA.GetData(7, ref latTorBuck);
            DA.GetData(8, ref webShearBuck);


            // dependency
            bool elasticStress = designApproach.Value.t == AxisVM.EDesignApproach.S_DA_Elastic;

            // The section class only matters for the non-elastic approach, so the Class input is
            // greyed out for S_DA_Elastic. It is still passed to the output. Below, a seismic
            // coefficient of zero or less only raises a warning, and the settings are still output
            // unchanged.
            SetToIrrelevantIf("Class", elasticStress);

            // warning message
            if (seismicCoeff <= 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seismic coefficient must be higher than 0.");


            // after solving
            // Assign data to output parameter.
            DA.SetData(0, new AxSD_ULSSettings(designApproach.Value, sectionClass, braceXY, braceXZ, assyMembers, seismicCoeff, flexBuck?.Value, latTorBuck?.Value, webShearBuck?.Value));
        }



        // ============================================================
        //                   INHERITED FIELD REALIZATION
        // ============================================================

        /// <summary>
        /// Provides an Exposure enumeration which tells Grasshopper where the component should show up in the UI. 
        /// This is usually a combination of PrimaryRibbon, SecondaryRibbon, Toolbar or VolatileEditor
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        /// <summary>
        /// The icon which should be visible in the Grasshopper component toolbar. 
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxSteelULS;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old Guid will not be able to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("559a65a9-4545-4183-bddf-ac26f9e05dce");

    }
}
