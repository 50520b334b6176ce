/*
 * Collects steel design ULS settings from nine inputs into one settings object for the steel
 * design member component. Each solve reads every input, flags Class as irrelevant for the elastic
 * approach, warns on a non-positive seismic coefficient and outputs the settings. The three
 * buckling inputs are optional, and an unconnected one is passed as null, which switches that
 * check off when the member parameters are built.
 */
using System;
using System.Dynamic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Grasshopper.Kernel.Attributes;
using System.Drawing;
using Params = GrassHopperToAxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_SD_ULS_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        public GH_SD_ULS_Settings_OBSOLETE_V6p2()
          : base("AXISVM SD ULS Settings-V6p2", "AxULS",
              "Component to define the ULS settings for the steel design members in AXISVM",
          "AXISVM", "6. Steel Design")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {



            // The design approach value decides whether the Class input is flagged as irrelevant
            // in SolveInstance.
            pManager.AddParameter(new ENUM_SteelDesignApproachParameter(), "DesignApproach", "DA", "Steel design apporach (elastic / class).", GH_ParamAccess.item);
            pManager[0].Optional = false;

            // 0 selects the section class automatically.
            pManager.AddIntegerParameter("Class", "C", "Section class. Automatic if input is 0.", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;


            pManager.AddBooleanParameter("BraceXY", "BrXY", "Set to true if braced in y direction.", GH_ParamAccess.item, true);
            pManager[2].Optional = false;

            pManager.AddBooleanParameter("BraceXZ", "BrXZ", "Set to true if braced in z direction.", GH_ParamAccess.item, true);
            pManager[3].Optional = false;

            // Stored as assembleMembers and mapped inversely to BreakAtElements when members are
            // created.
            pManager.AddBooleanParameter("AssyMembers", "Assy", "If true, the member becomes only one structural element (irrespective of other elements) connecting to its nodes. If false, members are broken at side at side element connections or nodal supports.", GH_ParamAccess.item, false);
            pManager[4].Optional = false;

            // The default of 1 leaves seismic forces unchanged.
            pManager.AddNumberParameter("SeismicCoeff", "SC", "Load factor for seismic forces (makes no change if set to 1). Note: it was ks before.", GH_ParamAccess.item, 1.0);
            pManager[5].Optional = false;

            // An unconnected buckling input yields null and disables that check.
            pManager.AddParameter(new AxSDFlexuralBucklingParameter_OBSOLETE_V6p2(), "FlexuralBuckling", "FB", "Flexural buckling settings. Input needs to be feeded to consider flexural buckling in steel design.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddParameter(new AxSDLateralTorsionalParameter_OBSOLETE_V6p2(), "LateralTorsionalBuckling", "LTB", "Lateral-torsional buckling settings. Input needs to be feeded to consider lateral-torsional buckling in steel design.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddParameter(new AxSDWebShearBucklingParameter(), "WebShearBuckling", "WSB", "Web shear buckling settings. Input needs to be feeded to consider web shear buckling in steel design.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            InitialFillNecessityList();

        }



        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            
            // Adds a value list for the design approach input at index 0 to the context menu.
            Converter.AddItem(0, new Params.GH_ENUM_SteelDesignApproach_ValueList(), menu, "Steel design approaches", "steel design approaches (elastic / class)");
            
            base.AppendAdditionalMenuItems(menu);
        }




        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSD_ULSSettingsParameter_OBSOLETE_V6p2(), "AXISVM Steel Design ULS Settings", "AxULS", "ULS settings of the steel design module.", GH_ParamAccess.item);
        }



        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // These defaults are used when an input yields no data.
            ENUM_SteelDesignApproach steelDesignApproach = new ENUM_SteelDesignApproach();
            int crsClass = 0;
            bool braceXY = false;
            bool braceXZ = false;
            bool assembleMembers = false;
            double seismicCoefficient = 1;
            AxSDFlexuralBuckling_OBSOLETE_V6p2 flexuralBuckling = null;
            AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 lateralBuckling = null;
            AxSDWebShearBuckling webShearBuckling = null;

            if (!DA.GetData(0, ref steelDesignApproach)) { }
            if (!DA.GetData(1, ref crsClass)) { }
            if (!DA.GetData(2, ref braceXY)) { }
            if (!DA.GetData(3, ref braceXZ)) { }
            if (!DA.GetData(4, ref assembleMembers)) { }
            if (!DA.GetData(5, ref seismicCoefficient)) { }
            if (!DA.GetData(6, ref flexuralBuckling)) { }
            if (!DA.GetData(7, ref lateralBuckling)) { }
            if (!DA.GetData(8, ref webShearBuckling)) { }


            // Class is flagged irrelevant exactly when the elastic approach is chosen.
            bool isElastic = steelDesignApproach.Value.t == AxisVM.EDesignApproach.S_DA_Elastic;
            SetToIrrelevantIf("Class", isElastic);

            // A non-positive coefficient only triggers a warning, and the value is still output.
            if(seismicCoefficient <= 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seismic coefficient must be higher than 0.");

            // The buckling goo objects are unwrapped, so a missing input becomes null in the
            // settings.
            DA.SetData(0,
                new AxSD_ULSSettings_OBSOLETE_V6p2(steelDesignApproach.Value,
                crsClass,
                braceXY,
                braceXZ,
                assembleMembers,
                seismicCoefficient,
                flexuralBuckling?.Value,
                lateralBuckling?.Value,
                webShearBuckling?.Value));
        }



        public override GH_Exposure Exposure
        {
            // Hidden from the toolbar, but still available to existing definitions.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxSteelULS;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Fixed id by which saved definitions find this component.
                return new Guid("fb74b394-8a5a-4a91-bf9a-0ed7f8a2c222");
            }
        }





       
    }
}
