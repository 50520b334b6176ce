/*
 * Builds an AXISVM domain or surface fluid load from Grasshopper inputs and outputs it as one
 * item. SolveInstance reads the target mesh and domain, then the direction, the two coordinates
 * and the two intensities. Each check either stops the solution early or only adds a warning. Only
 * when every error check passes is the AxDomainPanelFluidLoad constructed. That object carries a
 * linear pressure between two global coordinates along the chosen axis.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Special;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component that turns one set of inputs into one fluid-load object per solution.
    /// </summary>
    public class GH_DFL : GH_Component
    {
        public GH_DFL() : base("AXISVM Domain Fluid Load", "AxDFL",
            "Component for creating Domain/Surface Fluid Load", "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Inputs 0 and 1 are each optional, but SolveInstance rejects the case where neither
            // has a wire. Both may be wired together, and both values are passed on to the load.
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_D",
                "AXISVM meshes as domains or surfaces to apply the load on. Valid finite element types: plate, shell.",
                GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD",
                "AXISVM Domains to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            // SolveInstance accepts only the X, Y or Z values of this enum and rejects any other
            // axis.
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir",
                "Load direction. (Only X,Y,Z is valid input.)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            // Coord1 and Coord2 both default to 0.0, so leaving both unwired makes them equal and
            // triggers the equality error in SolveInstance.
            pManager.AddNumberParameter("Coord1", "C1",
                "Global coordinate of the 1st point in the selected direction.", GH_ParamAccess.item, 0.0);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("Coord2", "C2",
                "Global coordinate of the 2nd point in the selected direction.", GH_ParamAccess.item, 0.0);
            pManager[4].Optional = true;

            // The two intensities pair with Coord1 and Coord2 to give a load that varies between
            // the two points.
            pManager.AddNumberParameter("Intensity1", "P1", "Fluid load intensity in the 1st point [kN/m^2].",
                GH_ParamAccess.item, 0.0);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("Intensity2", "P2", "Fluid load intensity in the 1st point [kN/m^2].",
                GH_ParamAccess.item, 0.0);
            pManager[6].Optional = true;
        }


        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument, 2, matches the index of the Direction input.
            Converter.AddItem(2, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelFluidLoadParameter(), "AXISVM Domain Fluid Load", "AxDFL",
                "AXISVM Domain/Surface Fluid Loads", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisMesh mesh = new AxisMesh();
            AxisDomain domain = new AxisDomain();
            ENUM_Axis direction = new ENUM_Axis();
            double c1 = 0.0, c2 = 0.0;
            double intensity1 = 0.0, intensity2 = 0.0;

            // These reads have empty branches: a missing mesh or domain keeps the default object
            // created above.
            if (!DA.GetData(0, ref mesh))
            {
            }

            if (!DA.GetData(1, ref domain))
            {
            }

            // The check counts wires, not data, so a wired but empty input still gets past it.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "AxMesh or AxDomain requires an input.");
                DA.AbortComponentSolution();
                return;
            }

            // A mesh or a domain whose surface type is neither plate nor shell triggers this
            // warning. It is only a warning, so the load is still built.
            if ((mesh != null && mesh.Value != null && mesh.Value.surfaceType.t != ESurfaceType.ST_PLATE &&
                 mesh.Value.surfaceType.t != ESurfaceType.ST_SHELL) ||
                (domain != null && domain.Value != null && domain.Value.surfaceType.t != ESurfaceType.ST_PLATE &&
                 domain.Value.surfaceType.t != ESurfaceType.ST_SHELL))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Fluid load can be applied only on plates or shells.");
            }

            if (!DA.GetData(2, ref direction) || Params.Input[2].SourceCount == 0)
            {
                // A missing or unwired direction falls back to global Z.
                direction = new ENUM_Axis(EAxis.A_Z);
            }

            // The return here does not abort the solution; the component simply sets no output.
            if (direction.Value.t != EAxis.A_X && direction.Value.t != EAxis.A_Y && direction.Value.t != EAxis.A_Z)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Invalid direction. Choose from amongst: X, Y and Z.");
                return;
            }

            if (!DA.GetData(3, ref c1))
            {
            }

            if (!DA.GetData(4, ref c2))
            {
            }

            // Equal coordinates leave no span to vary the load over. For example, c1 = c2 = 0.0
            // reaches this error.
            if (c1 == c2)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Coord1 and Coord2 input can not be equal.");
                return;
            }

            if (!DA.GetData(5, ref intensity1))
            {
                intensity1 = 0.0;
            }

            if (!DA.GetData(6, ref intensity2))
            {
                intensity2 = 0.0;
            }

            // One nonzero intensity is enough: P1 = 10, P2 = 0 passes this check.
            if (intensity1 == 0.0 && intensity2 == 0.0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Load intensity need to be defined.");
                DA.AbortComponentSolution();
                return;
            }


            // Not reached after the target, direction, coordinate or intensity errors above; an
            // unconnected mesh or domain input leaves its default object here.
            AxDomainPanelFluidLoad axdfl =
                new AxDomainPanelFluidLoad(mesh.Value, domain.Value, direction.Value, c1, c2, intensity1, intensity2);
            DA.SetData(0, axdfl);
        }

        /// <summary>
        /// Places the component in the fourth group of its ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxFluidLoad;
            }
        }

        /// <summary>
        /// Saved Grasshopper definitions find the component by this GUID, so it has to stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("71373fb9-a361-4e54-a755-b13b8b1fa60d"); }
        }
    }
}
