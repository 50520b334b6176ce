/*
 * Collects the timber design ultimate limit state (ULS) inputs and emits one AxTD_ULSSettings
 * object. The inputs are glulam layer thickness, grain direction in tapered members, the flexural
 * and lateral torsional buckling switches with their factors, load position and member assembly.
 * AppendAdditionalMenuItems attaches value lists to inputs 1 and 7 by index. SolveInstance reads
 * inputs by name, marks the buckling factors irrelevant when their switch is off, and passes every
 * value on.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    public class GH_TD_ULS_Settings : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_TD_ULS_Settings class.
        /// </summary>
        public GH_TD_ULS_Settings()
          : base("AXISVM TD ULS Settings", "AxTDULS",
              "Component to define the ULS settings for the timber design members in AXISVM",
              "AXISVM", "8. Timber Design")
        {
        }

        public override void CreateAttributes()
        {
            base.m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // LayerThickness has no default, so when it is left empty it reaches the settings as
            // the 0.0 its local starts with.
            pManager.AddNumberParameter("LayerThickness", "LT", "Thickness of layers of glued laminated timber (Glulam) [m].", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new ENUM_TimberGrainParameter(), "GrainDirection", "GD", "Arrangement of grains in tapered members (parallel to top edge or bottom edge).", GH_ParamAccess.item);
            pManager[1].Optional = true;

            // The buckling switches are non-optional but carry a default, so an unwired switch
            // supplies true.
            pManager.AddBooleanParameter("ConsiderFBuckling", "FB_on", "Set to true (default) to consider flexural buckling in timber design settings. (False value is valid only from AXISVM X7R3 on.)", GH_ParamAccess.item, true);
            pManager[2].Optional = false;

            // An unwired factor yields the registered 1.0 default, not the 0.0 its local in
            // SolveInstance starts with.
            pManager.AddNumberParameter("Kyy", "Kyy", "Flexural buckling factor [] about local y axis.", GH_ParamAccess.item, 1.0);
            pManager[3].Optional = true;

            pManager.AddNumberParameter("Kzz", "Kzz", "Flexural buckling factor [] about local z axis.", GH_ParamAccess.item, 1.0);
            pManager[4].Optional = true;

            pManager.AddBooleanParameter("ConsiderLTBuckling", "LTB_on", "Set to true (default) to consider lateral torsional buckling in timber design settings. (False value is valid only from AXISVM X7R3 on.)", GH_ParamAccess.item, true);
            pManager[5].Optional = false;

            pManager.AddNumberParameter("KLT", "KLT", "Lateral torsional buckling factor [].", GH_ParamAccess.item, 1.0);
            pManager[6].Optional = true;

            pManager.AddParameter(new ENUM_TimberLoadPositionTypeParameter(), "LoadPosition", "LP", "Load position (upper, COG or lower), used for lateral torsional buckling.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            // Has a default of false and is non-optional, so an unwired input yields false.
            pManager.AddBooleanParameter("AssyMembers", "Assy", "If true, the member becomes only one structural element (irrespective of other elements) connecting to its nodes. If false, members are broken at side at side element connections or nodal supports.", GH_ParamAccess.item, false);
            pManager[8].Optional = false;

            base.InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Indices 1 and 7 must match GrainDirection and LoadPosition, so reordering the inputs
            // breaks these value lists.
            Converter.AddItem(1, new GH_ENUM_TimberGrain_ValueList(), menu, "Grain directions", "grain directions (parallel to top or bottom edge)");
            Converter.AddItem(7, new GH_ENUM_TimberLoadPositionType_ValueList(), menu, "Load position types", "load position types (upper /COG / lower)");

            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxTD_ULSSettingsParameter(), "AXISVM TD ULS Settings", "AxTDULS", "ULS settings of the timber design member.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double LayerThickness = 0.0;
            ENUM_TimberGrain GrainDirection = new ENUM_TimberGrain();
            bool ConsiderFBuckling = true;
            double Kyy = 0.0, Kzz = 0.0;
            bool ConsiderLTBuckling = true;
            double KLT = 0.0;
            ENUM_TimberLoadPositionType LoadPosition = new ENUM_TimberLoadPositionType();
            bool AssyMembers = false;

            // Added on every solve, whatever the input values are.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Layer thickness and grain direction are relevant only for some specific timber design members.");

            DA.GetData("LayerThickness", ref LayerThickness);

            DA.GetData("GrainDirection", ref GrainDirection);

            DA.GetData("ConsiderFBuckling", ref ConsiderFBuckling);

            DA.GetData("Kyy", ref Kyy);
            DA.GetData("Kzz", ref Kzz);

            DA.GetData("ConsiderLTBuckling", ref ConsiderLTBuckling);

            DA.GetData("KLT", ref KLT);
            DA.GetData("LoadPosition", ref LoadPosition);
            DA.GetData("AssyMembers", ref AssyMembers);

            // Each buckling factor depends only on its own switch. With ConsiderLTBuckling false,
            // for example, both KLT and LoadPosition are marked irrelevant but are still passed to
            // the output.
            this.SetToIrrelevantIf("Kyy", !ConsiderFBuckling);
            this.SetToIrrelevantIf("Kzz", !ConsiderFBuckling);
            this.SetToIrrelevantIf("KLT", !ConsiderLTBuckling);
            this.SetToIrrelevantIf("LoadPosition", !ConsiderLTBuckling);

            // The argument order matches the registration order, so a new input can go at the same
            // position in both places.
            DA.SetData(0, new AxTD_ULSSettings(LayerThickness, GrainDirection?.Value, ConsiderFBuckling, Kyy, Kzz, ConsiderLTBuckling, KLT, LoadPosition?.Value, AssyMembers));

        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxTimberULS;

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this GUID, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a04899f9-d953-4fe4-9236-7466376ea105");

    }
}
