/*
 * Builds a load on a domain that is independent of the mesh and runs along a planar polyline, with
 * force intensities in three directions and a torsional moment at each end. The target plane can
 * come from an AxisVM mesh, an AxisVM domain or just a normal vector, and SolveInstance reports an
 * error only when none of the three is wired. The input curve is turned into a Rhino Polyline
 * before the load object is built and sent to the single output. A context-menu value list is
 * offered for the distribution type input.
 */
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Rhino.Geometry;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Every input uses item access, so SolveInstance runs once per matching set of mesh, domain,
    /// vector, curve and intensity values.
    /// </summary>
    public class GH_DPLL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_DPLL_OBSOLETE_V5p0()
          : base("AXISVM Domain Polyline Load_V5p0", "AxDPLL",
              "Mesh-independent polyline load on a part of domain defined by load polygon",
              "AXISVM", "Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each of the first three inputs is optional, because any one of them is meant to
            // identify the loaded plane.
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM", "Mesh surfaces or mesh domains to apply the load on. All mesh faces must be in-plane.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "Domain to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the domain to apply the load on. Rhino Vector is also accepted as input.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            // The polyline is the only required geometry input.
            pManager.AddCurveParameter("Polyline", "P", "Planar polyline. The load will be applied along this polyline.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // The distribution type also carries the coordinate system, so this component has no
            // separate CSys input.
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[4].Optional = false;


            // The force and moment inputs are all optional; SolveInstance requires only that at
            // least one of the eight numbers (six force components and two moments) is non-zero.
            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensity (force) in x,y,z direction [kN/m] at the starting point of the polyline.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensity (force) in x,y,z direction [kN/m] at the end point of the polyline.", GH_ParamAccess.item);
            pManager[6].Optional = true;


            pManager.AddNumberParameter("DistrMoment1", "Mtor1", "Distributed torsional moment [kNm/m] at the starting point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddNumberParameter("DistrMoment2", "Mtor2", "Distributed torsional moment [kNm/m] at the end point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            pManager[8].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            var octype1 = new GH_ENUM_DistributionType_ValueList();
            // Index 4 matches the DistrType input.
            Converter.AddItem(4, octype1, menu, "Distribution types", "distribution types (global/local/projected)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0(), "AXISVM Domain Polyline Load", "AxDPLL", "AXISVM Domain Polyline Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var intDomain = new AxisDomain_OBSOLETE_V5p0();
            var mesh = new AxisMesh_OBSOLETE_V5p0();
            var fInt1 = new XYZ();
            var fInt2 = new XYZ();
            // The moments stay 0.0 when their inputs are empty, and that counts as zero in the
            // check below.
            double d1 = 0.0, d2 = 0.0;

            var DT = new ENUM_DistributionType();
            // An unwired NormalVector stays the zero vector and is passed on as such.
            var normVect = new Vector3d();
            Curve curve = null;
            // poly starts as an empty Polyline and keeps that value when no curve arrives.
            Polyline poly = new Polyline();

            if (!DA.GetData<AxisMesh_OBSOLETE_V5p0>(0, ref mesh)) { }
            if (!DA.GetData<AxisDomain_OBSOLETE_V5p0>(1, ref intDomain)) { }

            if (!DA.GetData<Vector3d>(2, ref normVect)) { }
            // The check is on wiring, not on values, and it only adds a message; the load is still
            // built afterwards.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either AxDomain, AxMesh (surface or domain) or NormalVector input is required.");

            if (DA.GetData<Curve>(3, ref curve))
            {
                // TryGetPolyline succeeds for curves that RhinoCommon can represent as a polyline,
                // and its Boolean result is not used here.
                curve.TryGetPolyline(out poly);
            }

            if (!DA.GetData<ENUM_DistributionType>(4, ref DT)) { }


            if (!DA.GetData<XYZ>(5, ref fInt1)) { }
            if (!DA.GetData<XYZ>(6, ref fInt2)) { }

            if (!DA.GetData<double>(7, ref d1)) { }
            if (!DA.GetData<double>(8, ref d2)) { }

            // The error appears only when all six force components and both moments are exactly
            // zero; Int1 = (0, 0, -5) with nothing else set passes.
            if (fInt1.Value.x == 0 && fInt1.Value.y == 0 && fInt1.Value.z == 0 && fInt2.Value.x == 0 && fInt2.Value.y == 0 && fInt2.Value.z == 0 && d1 == 0 && d2 == 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");

            // The mesh, domain, normal vector and polyline are passed; no load panel is given.
            var pll = new AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(mesh.Value, intDomain.Value, null, fInt1.Value, fInt2.Value, d1, d2, DT.Value, normVect, poly);

            DA.SetData(0, pll);

        }

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomainPolyLineLoad;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// This Guid links saved definitions to the component and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e3b48405-e3a5-79c4-fae8-d4869728b582");


    }
}
