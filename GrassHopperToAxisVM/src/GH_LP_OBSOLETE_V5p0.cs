/*
 * Builds an AXISVM load panel from up to three optional inputs: a line contour, a mesh or a
 * domain. SolveInstance reads each input into a freshly constructed wrapper, so an input that
 * supplies nothing still hands that wrapper's Value to the load panel constructor. If no input is
 * wired at all, it adds an error message. It then builds the panel from the three values and sets
 * it as the single output.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// AXG component for grasshopper.
    /// </summary>
    public class GH_LP_OBSOLETE_V5p0 : GH_Component
    {

        public GH_LP_OBSOLETE_V5p0()
            : base("AXISVM Load Panel_V5p0", "AxLP",
                    "Component to define AXISVM Load Panels",
                    "AXISVM", "Loads")
        {
        }

        /// <summary>
        /// All three inputs are optional, so any combination is accepted here. The rule that at
        /// least one input must be wired is checked in SolveInstance.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM Lines that define the closed contour of the load panel", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM", "AXISVM mesh (as edges / surfaces or domains) to create load panel on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM Domain to create load panel on.", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter_OBSOLETE_V5p0(), "AXISVM LoadPanel", "AxLP", "AXISVM Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine_OBSOLETE_V5p0 line = new AxisLine_OBSOLETE_V5p0();
            if (!DA.GetData(0, ref line)) { }
            AxisMesh_OBSOLETE_V5p0 mesh = new AxisMesh_OBSOLETE_V5p0();
            if (!DA.GetData(1, ref mesh)) { }

            AxisDomain_OBSOLETE_V5p0 domain = new AxisDomain_OBSOLETE_V5p0();
            if (!DA.GetData(2, ref domain)) { }

            // SourceCount counts wires, not data, so an input connected to a source that delivers
            // nothing still passes this check. For example, a wired AxLine with unwired AxMesh and
            // AxDomain raises no error.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine, AxMesh or AxDomain input need to be defined.");
                DA.AbortComponentSolution();
            }

            AxLoadPanel_OBSOLETE_V5p0 OutRhinoLines = new AxLoadPanel_OBSOLETE_V5p0(line.Value, mesh.Value, domain.Value);

            DA.SetData(0, OutRhinoLines);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadPanel;
            }
        }

        public override Guid ComponentGuid
        {
            // The GUID identifies this component in saved definitions, so it has to stay fixed.
            get { return new Guid("dec5314e-206d-4ac4-962d-6d6882abe39e"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps the component off the toolbar, while definitions that
                // already contain it can still load it by its GUID.
                return GH_Exposure.hidden;
            }
        }
    }
}
