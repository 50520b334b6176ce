using System;
using System.Linq;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden component that combines one line, one mesh and one domain into a single self-weight
    /// load; any of the three may be left unconnected.
    /// </summary>
    public class GH_SW_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_SW_OBSOLETE_V5p0 class.
        /// </summary>
        public GH_SW_OBSOLETE_V5p0()
          : base("AXISVM Self-Weight-V5p0", "AxSW",
              "Component for creating self-weight Load on line elements, surface elements and domains.",
              "AXISVM", "Loads")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM lines to consider the self-weight of.", GH_ParamAccess.item);
            // All three element inputs are optional here; the rule that at least one must be wired
            // is enforced in SolveInstance instead.
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM", "AXISVM mesh (as edge, surface or domain) to consider the self-weight of.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM domains to consider the self-weight of.", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSelfWeightParameter_OBSOLETE_V5p0(), "AXISVM Self-Weight", "AxSW", "AXISVM Self-Weight Load.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine_OBSOLETE_V5p0 AxLine = new AxisLine_OBSOLETE_V5p0();
            AxisMesh_OBSOLETE_V5p0 AxMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 AxDomain = new AxisDomain_OBSOLETE_V5p0();
            // A missing input leaves the default-constructed wrapper in place, so the load
            // constructor below still receives its Value for unconnected slots.
            if (!DA.GetData(0, ref AxLine)) { }
            if (!DA.GetData(1, ref AxMesh)) { }
            if (!DA.GetData(2, ref AxDomain)) { }

            // Add error if no parameters are defined
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                // This check uses SourceCount, so it reacts to unwired inputs only; a wired input
                // carrying no data passes and falls back to the default wrapper.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one input need to be filled.");
                DA.AbortComponentSolution();
            }

            // Execution continues after the abort request, so the load is still built and set;
            // with nothing wired all three arguments come from the default wrappers.
            AxSelfWeight_OBSOLETE_V5p0 SWLoad = new AxSelfWeight_OBSOLETE_V5p0(AxLine.Value, AxMesh.Value, AxDomain.Value);
            DA.SetData(0, SWLoad);
        }

        /// <summary>
        /// Gets the exposure.
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Hidden keeps the component out of the toolbar while files that already contain it
            // still open; the Guid below must stay fixed for that to work.
            get { return GH_Exposure.hidden; }
        }
       
        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxLoadSelfWeight;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("24b9d217-cdb7-43f3-9126-d3035278549a"); }
        }
    }
}
