/*
 * Grasshopper component that bundles ultimate limit state settings for timber design members into
 * one AxTD_ULSSettings_OBSOLETE_V6p2 item. SolveInstance reads the seven inputs by their
 * registration index and passes them straight to the constructor, without checking the values.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_TD_ULS_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        public GH_TD_ULS_Settings_OBSOLETE_V6p2(): base("AXISVM TD ULS Settings-V6p2", "AxTDULS", "Component to define the ULS settings for the timber design members in AXISVM", "AXISVM", "7. Timber Design")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("LayerThickness", "LT", "Thickness of layers of glued laminated timber (Glulam) [m].", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new ENUM_TimberGrainParameter(), "GrainDirection", "GD", "Arrangement of grains in tapered members (parallel to top edge or bottom edge).", GH_ParamAccess.item);
            pManager[1].Optional = true;
            // The buckling factors default to 1; LayerThickness has no default and stays 0 when
            // unconnected.
            pManager.AddNumberParameter("Kyy", "Kyy", "Flexural buckling factor [] about local y axis.", GH_ParamAccess.item,1);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("Kzz", "Kzz", "Flexural buckling factor [] about local z axis.", GH_ParamAccess.item,1);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("KLT", "KLT", "Lateral torsional buckling factor [].", GH_ParamAccess.item,1);
            pManager[4].Optional = true;
            pManager.AddParameter(new ENUM_TimberLoadPositionTypeParameter(), "LoadPosition", "LP", "Load position (upper, COG or lower), used for lateral torsional buckling.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            // This is the only required input, and it defaults to false.
            pManager.AddBooleanParameter("AssyMembers", "Assy", "If true, the member becomes only one structural element (irrespective of other elements) connecting to its nodes. If false, members are broken at side at side element connections or nodal supports.", GH_ParamAccess.item,false);
            pManager[6].Optional = false;
            InitialFillNecessityList();
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Indices 1 and 5 attach the value lists to GrainDirection and LoadPosition, so they
            // must follow the registration order.
            Converter.AddItem(1, new GH_ENUM_TimberGrain_ValueList(), menu, "Grain directions", "grain directions (parallel to top or bottom edge)");
            Converter.AddItem(5, new GH_ENUM_TimberLoadPositionType_ValueList(), menu, "Load position types", "load position types (upper /COG / lower)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxTD_ULSSettingsParameter_OBSOLETE_V6p2(), "AXISVM Timber Design ULS Settings", "AxTDULS", "ULS settings of the timber design member.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //INPUTS
            CrossSection crs = null;
            double LayerThickness = 0;
            ENUM_TimberGrain grainDirection = new ENUM_TimberGrain();
            double Kyy = 0;
            double Kzz = 0;
            double KLT=0;
            ENUM_TimberLoadPositionType loadPositionType = new ENUM_TimberLoadPositionType();
            bool assy = false;

            //Get INPUTS
            AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Layer thickness and grain direction are relevant only for some specific timber design members.");
            // The remark above is added on every solution, whatever the inputs. The if bodies are
            // empty, so missing data keeps the initial values.
            if (!DA.GetData(0, ref LayerThickness)) { }
            if (!DA.GetData(1, ref grainDirection)) { }
            if (!DA.GetData(2, ref Kyy)) { }
            if (!DA.GetData(3, ref Kzz)) { }
            if (!DA.GetData(4, ref KLT)) { }
            if (!DA.GetData(5, ref loadPositionType)) { }
            if (!DA.GetData(6, ref assy)) { }

            //OUTPUTS
            DA.SetData(0, new AxTD_ULSSettings_OBSOLETE_V6p2(LayerThickness, grainDirection.Value==null? null: grainDirection.Value, Kyy, Kzz, KLT, loadPositionType.Value==null? null: loadPositionType.Value,assy));
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxTimberULS; } }
        /// <summary>
        /// Saved definitions find the component by this GUID, so it must stay fixed.
        /// </summary>
        public override System.Guid ComponentGuid { get { return new System.Guid("59e93a05-ecf5-47a4-aba9-fed8baece8d6"); } }
    }
}
