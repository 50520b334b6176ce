/*
 * Emits a fresh linear static analysis settings object, wrapped for the analysis-settings
 * parameter, with no inputs to configure it.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_AxLinST_Settings : GH_Component
    {
        public GH_AxLinST_Settings()
          : base("AXISVM Linear Static FEA Settings", "AxLINSTS",
            "Component to set linear static FEA in AXISVM", "AXISVM", "5. FEA")
        {

        }

        /// <summary>
        /// No inputs are registered, so every solve produces a default settings object.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM LinST Settings", "AxLINSTS", "AXISVM Analysis settings of the linear static FEA simulation.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A new object is built on each solve, so separate solves never hand out the same
            // instance.
            DA.SetData(0, new AxAnalysisSettings() { Value = new AxLinsST_Settings() });
        }
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_Linear;
        /// <summary>
        /// Saved definitions find the component by this GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("6e5210de-42be-4da7-9d74-a99e1c889b45");
    }
}
