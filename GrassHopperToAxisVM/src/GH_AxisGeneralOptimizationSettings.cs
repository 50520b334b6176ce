/*
 * Gathers the general cross-section optimization settings into one AxGeneralOptSettings value: the
 * objective, a utilization limit, and whether flexural, lateral-torsional and web buckling and SLS
 * are checked. SolveInstance reads each input into a local default and passes them all to the
 * settings constructor. A context menu entry offers a value list of objectives.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxisGeneralOptimizationSettings : AxGH_Component
    {
        public GH_AxisGeneralOptimizationSettings()
          : base("AXISVM Cross-Section Optimization - General Settings", "AxCSO_GS", "Component to define the general settings of cross-section optimization process in AXISVM", "AXISVM", "9. Optimization")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The objective uses a custom parameter type; the three buckling flags and SLS default
            // to true, while MaxUtilization has no default value.
            pManager.AddParameter(new ENUM_CSOptimizationObjectiveParameter(), "OptObjective", "OptObj", "Objective of cross-section optimization (min. weight / height / width).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddNumberParameter("MaxUtilization", "MaxUt", "Limiting the utilization can help when optimizing statically indeterminate structures where cross - section modifications can cause big changes in internal forces.", GH_ParamAccess.item); pManager[1].Optional = false;
            pManager.AddBooleanParameter("OptFlexuralBuckling", "OptFB", "If true (default), flexural buckling is considered in the optimization, otherwise neglected.", GH_ParamAccess.item, true); pManager[2].Optional = false;
            pManager.AddBooleanParameter("OptLateralBuckling", "OptLB", "If true (default), lateral-torsional buckling is considered in the optimization, otherwise neglected.", GH_ParamAccess.item, true); pManager[3].Optional = false;
            pManager.AddBooleanParameter("OptWebBuckling", "OptWB", "If true (default), web buckling is considered in the optimization, otherwise neglected.", GH_ParamAccess.item, true); pManager[4].Optional = false;
            pManager.AddBooleanParameter("OptSLS", "OptSLS", "If true (default), SLS (service limit state) is considered in the optimization, otherwise neglected.", GH_ParamAccess.item, true); pManager[5].Optional = false;

            InitialFillNecessityList(); // needed for CustomInputParamFontAttributes
        }
        /// <summary>
        /// The objective value-list entry is added before the base class's menu items.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_CSOptimizationObjective_ValueList(), menu, "Optimization objectives", "optimization objectives (min. weight / height / width)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxGeneralOptSettingsParameter(), "AXISVM Gen. Opt. Settings", "AxGOS", "AXISVM general optimization settings for cross-section optmization of steel and timber design members.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These locals stay unchanged when an input has no data, since the GetData results are
            // not checked; an empty MaxUtilization therefore passes 0.
            ENUM_CSOptimizationObjective objectiveObjective = new ENUM_CSOptimizationObjective();
            double maxUtilization = 0;
            bool optFlexuralBuckling = true;
            bool optLateralBuckling = true;
            bool optWebBuckling = true;
            bool optSLS = true;

            DA.GetData(0, ref objectiveObjective);
            DA.GetData(1, ref maxUtilization);
            DA.GetData(2, ref optFlexuralBuckling);
            DA.GetData(3, ref optLateralBuckling);
            DA.GetData(4, ref optWebBuckling);
            DA.GetData(5, ref optSLS);

            // The third argument is always true rather than taken from an input; the others follow
            // the inputs in order.
            DA.SetData(0, new AxGeneralOptSettings(objectiveObjective.Value, maxUtilization, true, optFlexuralBuckling,
                optLateralBuckling, optWebBuckling, optSLS));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxXSOptGeneral; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("be92ee70-4cc6-42c0-9b75-bb950cd205bd"); }
        }
    }
}
