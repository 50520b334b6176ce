/*
 * Packs a single Rhino mesh with a thickness, a material, a cross-section and an edge line type
 * into one AxisMesh_OBSOLETE_V5p0 value. As the output description states, this value can be
 * transferred as edges, surface elements or domains. Only the mesh is required, and the other
 * inputs keep their defaults when absent. An unsupported line type raises a warning, but the value
 * is still output.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_AxMesh_OBSOLETE_V5p0 : GH_Component
    {

        public GH_AxMesh_OBSOLETE_V5p0() : base("AXISVM Mesh_V5p0", "AxMesh", "Component for transforming meshes to AXISVM meshes", "AXISVM", "Elements")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddMeshParameter("Mesh", "M", "Meshes to convert", GH_ParamAccess.item);
            // Thickness has a registered default taken from the x thickness of the default domain
            // thickness, so an unconnected input still reads a number.
            pManager.AddNumberParameter("Thickness", "T", "Thickness [m] for mesh surfaces / mesh domains", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            // The material parameter is given a default-constructed material.
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(new Material_OBSOLETE_V5p0()), "Material", "Mat", "Material for mesh edges / mesh surfaces / mesh domains", GH_ParamAccess.item);
            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "Cross-Section", "CS", "Cross-Section for mesh edges", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Line type of mesh edges (beam, rib, truss...)", GH_ParamAccess.item);

            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 4 matches the LineType input.
            Converter.AddItem(4, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib, truss...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AXISVM Mesh", "AxMesh", "Mesh with AXISVM parameters. AXISVM Mesh can be transferred to AXISVM as edges, surface elements or domains.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Material and cross-section start as null rather than as default instances. When they
            // are not read, that null is what reaches the wrapper constructors used for the
            // output.
            double GHThickness = 0;
            Mesh GHMesh = null;
            Material_OBSOLETE_V5p0 GHMaterial = null;
            CrossSection_OBSOLETE_V5p0 GHCrossSection = null;
            // The line type starts default-constructed and is passed on unchanged when absent. No
            // simple-line fallback is substituted here.
            ENUM_LineType GHLineType = new ENUM_LineType();

            if (!DA.GetData(0, ref GHMesh)) { }
            if (!DA.GetData(1, ref GHThickness)) { }
            if (!DA.GetData(2, ref GHMaterial)) { }
            if (!DA.GetData(3, ref GHCrossSection)) { }
            if (!DA.GetData(4, ref GHLineType)) { }
            else if (GHLineType.Value.t != ELineType.LT_BEAM && GHLineType.Value.t != ELineType.LT_TRUSS && GHLineType.Value.t != ELineType.LT_RIB && GHLineType.Value.t != ELineType.LT_SIMPLELINE) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");

            // A null material or cross-section from an unread input is handed to the wrapper
            // constructors here. The value is set whatever warnings came before.
            DA.SetData(0, new AxisMesh_OBSOLETE_V5p0(GHMesh, GHThickness, new Material_OBSOLETE_V5p0(GHMaterial).Value, new CrossSection_OBSOLETE_V5p0(GHCrossSection).Value, GHLineType.Value));
        }

        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMesh;

        public override Guid ComponentGuid => new Guid("a2f6e467-da9b-4e8a-b516-1b510c0e9523");
    }
}
