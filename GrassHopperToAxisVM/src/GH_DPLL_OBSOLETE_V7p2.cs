/*
 * Grasshopper component that builds an AxDomainPanelPolyLineLoad, a line load with start and end
 * intensities and torsional moments applied along planar curves on an AXISVM mesh, a domain, or a
 * plane given by a normal vector. SolveInstance reads the nine inputs and raises an error when
 * none of AxMesh, AxDomain or NormalVector is wired, and another when every force and moment value
 * is zero. The curves pass through Converter.ExplodePolylinesInCurveList before everything is
 * handed to the load constructor. These errors do not return from the method, so a load object is
 * output even when they appear. The context menu offers a distribution-type value list for input
 * 4.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;
using System.Collections.Generic;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;

using Structs = GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public class GH_DPLL_OBSOLETE_V7p2:GH_Component
    {
        public GH_DPLL_OBSOLETE_V7p2 ():base("AXISVM Domain Polyline Load-V7p2","AxDPLL","Mesh-independent polyline load on a part of domain defined by load polygon","AXISVM","2. Loads"){}

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // AxMesh, AxDomain and NormalVector are each optional; SolveInstance only needs one of
            // the three to be wired.
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "Mesh surfaces or mesh domains to apply the load on. All mesh faces must be in-plane.", GH_ParamAccess.item); //OPTIONAL
            pManager[0].Optional = true; 

            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "Domain to apply the load on.", GH_ParamAccess.item); //OPTIONAL
            pManager[1].Optional = true;

            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the domain to apply the load on. Rhino Vector is also accepted as input.", GH_ParamAccess.item); //OPTIONAL
            pManager[2].Optional = true; 

            // Polyline is the only list input; several curves may be connected and are processed
            // together.
            pManager.AddCurveParameter("Polyline", "P", "Planar polyline that may contain arcs as well. The load will be applied along this polyline.", GH_ParamAccess.list);
            pManager[3].Optional = false;
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[4].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensity (force) in x,y,z direction [kN/m] at the starting point of the polyline.", GH_ParamAccess.item);
            pManager[5].Optional = true; 

            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensity (force) in x,y,z direction [kN/m] at the end point of the polyline.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // Torsional moment
            pManager.AddNumberParameter("DistrMoment1", "Mtor1", "Distributed torsional moment [kNm/m] at the starting point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            // The two torsional moments default to 0 when unwired, which counts as no moment in
            // the zero-load check below.
            pManager[7].Optional = true;

            pManager.AddNumberParameter("DistrMoment2", "Mtor2", "Distributed torsional moment [kNm/m] at the end point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            pManager[8].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The value 4 is the position of the DistrType input, which this distribution-type
            // value list is paired with.
            Converter.AddItem(4, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "distribution types (global/local/projected)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AXISVM Domain Polyline Load", "AxDPLL", "AXISVM Domain Polyline Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input variables
            AxisDomain axDomain = new AxisDomain();
            AxisMesh axMesh = new AxisMesh();
            XYZ intensities1 = new XYZ();
            XYZ intensities2 = new XYZ();
            double distrMoment1 = 0;
            double distrMoment2 = 0;


            ENUM_DistributionType distributionType = new ENUM_DistributionType();

            // When NormalVector is unwired, this stays the zero vector (0,0,0) and is passed on as
            // is.
            Vector3d normalVector = new Vector3d();

            if (!DA.GetData(0, ref axMesh)) { /*It's okay to not define an AxisMesh */ }
            if (!DA.GetData(1, ref axDomain)) { /*It's okay to not define an AxisDomain */ }
            if (!DA.GetData(2, ref normalVector)) { /*It's okay to not define a Normal vector */ }
            // The check looks at wiring only; a wired input with no data still satisfies it.
            if ((Params.Input[0].SourceCount == 0) && (Params.Input[1].SourceCount == 0) && (Params.Input[2].SourceCount == 0))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either AxDomain, AxMesh (surface or domain) or NormalVector input is required.");

            List<Curve> polyLines = new List<Curve>();
            // The list is filled in place; its return value has no effect on what follows.
            if (DA.GetDataList(3, polyLines)) { /*It's okay to not define a polyline */ }
            if (!DA.GetData(4, ref distributionType)) { /*It's okay to not define a distribution type */ }
            if (!DA.GetData(5, ref intensities1)) { /*It's okay to not define intensities1 */ }
            if (!DA.GetData(6, ref intensities2)) { /*It's okay to not define intensities2 */ }
            if (!DA.GetData(7, ref distrMoment1)) { /*It's okay to not define distributed moment1*/ }
            if (!DA.GetData(8, ref distrMoment2)) { /*It's okay to not define distributed moment2*/ }


            // The error appears only when all eight values are exactly zero, e.g. Int1=(0,0,0),
            // Int2=(0,0,0) and Mtor1=Mtor2=0. A single nonzero value such as Int2 z=-3 is enough
            // to pass.
            if ((intensities1.Value.x == 0) && (intensities1.Value.y == 0) && (intensities1.Value.z == 0) &&
                (intensities2.Value.x == 0) && (intensities2.Value.y == 0) && (intensities2.Value.z == 0) &&
                (distrMoment1 == 0) && (distrMoment2 == 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
            }

            // The explode helper is called with true, and its result, not the raw input list, is
            // what the load receives.
            List<Curve> polyLinesFinal = Converter.ExplodePolylinesInCurveList(polyLines, true);

            // This AxisLine list is passed empty; nothing in this method adds to it.
            List<Structs.AxisLine> lineVector = new List<Structs.AxisLine>();
            // Unwired AxMesh or AxDomain inputs contribute the Value of their default-constructed
            // wrappers, and the start and end intensities and moments keep their order as given.
            AxDomainPanelPolyLineLoad axDomPaPolyLineLoadOut = new AxDomainPanelPolyLineLoad(axMesh.Value, axDomain.Value, null, intensities1.Value, intensities2.Value, distrMoment1, distrMoment2, distributionType.Value, normalVector, polyLinesFinal, lineVector);

            DA.SetData(0, axDomPaPolyLineLoadOut);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDomainPolyLineLoad;
            }
        }

        public override Guid ComponentGuid
        {
            // This fixed GUID identifies the component type in saved definitions, so it must not
            // change.
            get { return new Guid("{98b28b40-2222-4310-b2a0-26aa8ad913c2}"); }
        }

    }


}
