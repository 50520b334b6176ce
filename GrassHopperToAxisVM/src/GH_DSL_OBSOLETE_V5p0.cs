/*
 * Builds a distributed surface load with constant intensity in one direction on AxisVM mesh
 * surface elements and outputs it. SolveInstance reads four inputs by index: the mesh, the
 * coordinate system, the axis direction and the intensity in kN/m^2. Value lists for the system
 * and axis inputs are offered in the context menu, and the component is hidden from the toolbar.
 */
using System;
using Grasshopper.Kernel;
using System.Drawing;
using static GrassHopperToAxisVM.Structs;
using GH_IO.Serialization;

namespace GrassHopperToAxisVM
{
    public class GH_DSL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_DSL_OBSOLETE_V5p0()
          : base("AXISVM Distributed Surface Load_V5p0", "AxDSL",
              "Component to define Distributed Surface Loads (with constant intensity in one direction)",
              "AXISVM", "Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Unlike the line-load components, the mesh input is required here, and SolveInstance
            // calls AbortComponentSolution when no mesh arrives.
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_S", "AXISVM mesh as surface elements to apply the load on.", GH_ParamAccess.item);
            pManager[0].Optional = false;


            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[1].Optional = false;


            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Direction of the distributed load (X or Y or Z).", GH_ParamAccess.item);
            pManager[2].Optional = false;


            // No default is registered, so an unset intensity becomes 0.0 in SolveInstance.
            pManager.AddNumberParameter("Intensity", "Int", "Constant intensity of the load [kN/m^2].", GH_ParamAccess.item);
            pManager[3].Optional = false;

        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            var octype1 = new GH_ENUM_System_ValueList();
            // Indices 1 and 2 in these calls match the CSys and Direction inputs.
            Converter.AddItem(1, octype1, menu, "Coordinate systems", "coordinate systems (global, local)");

            var octype2 = new GH_ENUM_Axis_ValueList();
            Converter.AddItem(2, octype2, menu, "Axis", "axis directions (X,Y...)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistributedSurfaceLoadParameter_OBSOLETE_V5p0(), "AXISVM Distributed Surface Load", "AxDSL", "AXISVM Distributed Surface Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var axMesh = new AxisMesh_OBSOLETE_V5p0();
            var cSys = new ENUM_System();
            var dir = new ENUM_Axis();
            double m1 = 0.0;

            // Only the mesh read is checked for failure; the other reads keep their defaults when
            // empty.
            if (!DA.GetData<AxisMesh_OBSOLETE_V5p0>(0, ref axMesh)) { DA.AbortComponentSolution(); }
            if (DA.GetData<ENUM_System>(1, ref cSys))
            {
                // The reference system is reported as an error, but the load is still created with
                // it.
                if (cSys.Value.t == AxisVM.ESystem.S_REFERENCE) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This CSys is not valid for this component. Select Global or Local.");
            }

            if (!DA.GetData<ENUM_Axis>(2, ref dir)) { }
            if (!DA.GetData<double>(3, ref m1)) { m1 = 0.0; }

            // The single value m1 is passed on, in line with the constant intensity this component
            // describes.
            var axsll = new AxDistributedSurfaceLoad_OBSOLETE_V5p0(axMesh.Value, cSys.Value, dir.Value, m1);


            DA.SetData(0, axsll);
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadDistSurface;

        /// <summary>
        /// Saved definitions refer to the component by this Guid.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2f6747fc-6d37-4861-8bfe-fd134c8de097");
    }
}
