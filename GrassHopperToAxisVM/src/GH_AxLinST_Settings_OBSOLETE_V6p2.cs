using System;
using System.Drawing;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Class representing Grasshopper component to perform Linear Static FE analysis.
    /// </summary>
    public class GH_AxLinST_Settings_OBSOLETE_V6p2 : GH_Component
    {
        /// <summary>
        /// Main constructor of the component, it inherits from its base.
        /// </summary>
        public GH_AxLinST_Settings_OBSOLETE_V6p2()
          : base("AXISVM Linear Static FEA Settings-V6p2", "AxLINSTS",
              "Component to set linear static FEA in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        #region Overriden methods

        /// <summary>
        /// Registering all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        /// <summary>
        /// Registering all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM LinST Settings", "AxLINSTS", "AXISVM Analysis settings of the linear static FEA simulation.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // There are no inputs, so this always outputs a new default linear static settings
            // item.
            DA.SetData(0, new AxAnalysisSettings_OBSOLETE_V6p2 { Value = new AxLinsST_Settings_OBSOLETE_V6p2() });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Allows the grasshopper component to be exposed in the grasshopper tab
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Icon of the component. 
        /// </summary>
        protected override Bitmap Icon => Properties.Resource1.ic_Linear;

        /// <summary>
        /// Unique component identifier.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f5543c4b-91d9-4b39-b7ef-2b1bf09e9b1e");

        #endregion
    }
}
