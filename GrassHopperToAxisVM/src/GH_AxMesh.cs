/*
 * Wraps one Rhino mesh into a single AxisMesh output together with surface type, thickness,
 * material, local axis references, cross-section and line type. Every read in SolveInstance
 * ignores failure, so unwired inputs keep their initial local values. Only a supplied line type is
 * checked, and an invalid one raises an error without stopping output. Menu items add value lists
 * for the surface type and line type inputs.
 */
using System;

using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;

using GrassHopperToAxisVM.Properties;
using System.Windows.Forms;



namespace GrassHopperToAxisVM
{
    public class GH_AxMesh : GH_Component
    {
        public GH_AxMesh()
          : base("AXISVM Mesh", "AxMesh",
              "Component for transforming meshes to AXISVM meshes", "AXISVM", "1. Elements")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddMeshParameter("Mesh", "M", "Meshes to convert", GH_ParamAccess.item); //necessary
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of surface elements: membrane, plate or shell. Considered for mesh surfaces and mesh domains.", GH_ParamAccess.item);
            // The default thickness in metres is the x entry of the default domain thickness, so
            // an unwired thickness matches that default.
            pManager.AddNumberParameter("Thickness", "T", "Thickness [m] for mesh surfaces / mesh domains", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager.AddParameter(new MaterialParameter(new Material()), "Material", "Mat", "Material for mesh edges / mesh surfaces / mesh domains", GH_ParamAccess.item);
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager.AddParameter(new CrossSectionParameter(), "Cross-Section", "CS", "Cross-Section for mesh edges", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Line type of mesh edges (beam, rib, truss...)", GH_ParamAccess.item);

            // Only the mesh must hold data; the other seven inputs may stay empty.
            pManager[0].Optional = false;
            pManager[1].Optional = true; //not necessary
            pManager[2].Optional = true; //not necessary
            pManager[3].Optional = true; //not necessary
            pManager[4].Optional = true; //not necessary
            pManager[5].Optional = true; //not necessary
            pManager[6].Optional = true; //not necessary
            pManager[7].Optional = true; //not necessary
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Indices 1 and 7 match the SurfaceType and LineType inputs registered above.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib, truss...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter(), "AXISVM Mesh", "AxMesh", "Mesh with AXISVM parameters. AXISVM Mesh can be transferred to AXISVM as edges, surface elements or domains.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double thickness = 0.0;
            Mesh mesh = null;
            ENUM_SurfaceType axSurfType = new ENUM_SurfaceType();
            // Material and cross-section start as null and are passed to the Material and
            // CrossSection constructors, with Value read from those new objects.
            Material axMat = null;
            AxReference axRefX = new AxReference();
            AxReference axRefZ = new AxReference();
            CrossSection axCrossSec = null;
            ENUM_LineType axLineType = new ENUM_LineType();

            if (!DA.GetData(0, ref mesh)) { }
            if (!DA.GetData(1, ref axSurfType)) { }
            // Because the thickness input has a default, the 0.0 above is kept only if the read
            // fails.
            if (!DA.GetData(2, ref thickness)) { }
            if (!DA.GetData(3, ref axMat)) { }
            if (!DA.GetData(4, ref axRefX)) { }
            if (!DA.GetData(5, ref axRefZ)) { }
            if (!DA.GetData(6, ref axCrossSec)) { }
            // An unwired line type keeps the default ENUM_LineType and skips validation.
            if (!DA.GetData(7, ref axLineType)) { }
            else if (axLineType.Value.t != AxisVM.ELineType.LT_TRUSS & axLineType.Value.t != AxisVM.ELineType.LT_RIB & axLineType.Value.t != AxisVM.ELineType.LT_BEAM & axLineType.Value.t != AxisVM.ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");
            }

            // Output is set even after a line type error, so the invalid type still reaches the
            // AxisMesh.
            DA.SetData(0, new AxisMesh(mesh, axSurfType.Value, thickness, new Material(axMat).Value, new CrossSection(axCrossSec).Value, axLineType.Value, axRefX.Value, axRefZ.Value));
        }


        /// <summary>
        /// Secondary exposure puts the component in the second group of its tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxMesh;

        public override Guid ComponentGuid => new Guid("57ac43ae-57f1-4fe4-852d-35b112a2de9a");
    }
}
