/*
 * Builds a polyline load on a load panel from a panel normal vector, a polyline, a distribution
 * type, start and end force intensities, and start and end torsional moments. SolveInstance reads
 * each input into a local that already holds a default and converts the curve input to a Rhino
 * polyline. It then passes the intensities and moments in start, end order, then the distribution
 * type, vector and polyline, to one load object set on the only output, with the first three
 * constructor arguments given as null. No value is checked, so unconnected optional inputs reach
 * the load as their defaults.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class GH_PPLL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_PPLL_OBSOLETE_V5p0() : base(
            "AXISVM Panel Polyline Load_V5p0",
            "AxPPLL",
            "Component to define polyline load on load panels",
            "AXISVM", "Loads")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs 0 to 2 are required, so Grasshopper skips solving while any of them has no
            // data. The defaults below matter mainly for inputs 3 to 6.
            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the load panel to apply the load on. Rhino Vector is also accepted as input.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddCurveParameter("Polyline", "PL", "The distributed load will be applied along this polyline.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensity (force components) in x,y,z direction [kN/m] at the starting point of the polyline.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensity (force components) in x,y,z direction [kN/m] in the end point of the polyline.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddNumberParameter("DistrMoment1", "Mtor1", "Torsional moment [kNm/m] about the local x axis of polyline [kNm/m] in the starting point of the polyline.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddNumberParameter("DistrMoment2", "Mtor2", "Torsional moment [kNm/m] about the local x axis of polyline [kNm/m] in the end point of the polyline.", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The index 2 matches the position of the DistrType input.
            Converter.AddItem((short)2, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0(), "AXISVM Panel Polyline Load", "AxPPLL", "AXISVM Polyline Load on Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //get input params
            XYZ Intensities1 = new XYZ();
            XYZ Intensities2 = new XYZ();
            // Moments that are not connected stay 0, and the vector two lines down starts as the
            // zero vector.
            double DistrMoment1 = 0;
            double DistrMoment2 = 0;
            ENUM_DistributionType ENUM_CoordSystem = new ENUM_DistributionType();
            Vector3d Vector = new Vector3d();
            Polyline RhinoPolyline = new Polyline();
            Curve Polyline_Curve = null;
            if (!DA.GetData(0, ref Vector)) { };
            // The polyline is replaced only when a curve arrives and converts. A curve that is not
            // a polyline, such as an arc, resets it to an empty Polyline rather than whatever the
            // failed out argument left. A polyline curve with three segments yields four vertices.
            if (DA.GetData(1, ref Polyline_Curve) && !Polyline_Curve.TryGetPolyline(out RhinoPolyline)) RhinoPolyline = new Polyline(); //convert polylinecurve to rhino.polyline because rhino.curve gives 2 points
            if (!DA.GetData(2, ref ENUM_CoordSystem)) { };
            if (!DA.GetData(3, ref Intensities1)) { };
            if (!DA.GetData(4, ref Intensities2)) { };
            if (!DA.GetData(5, ref DistrMoment1)) { };
            if (!DA.GetData(6, ref DistrMoment2)) { };

            
            //create panel polyline load object and set values
            AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 output =
                new AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(null, null, null, Intensities1.Value, Intensities2.Value, DistrMoment1, DistrMoment2, ENUM_CoordSystem.Value, Vector, RhinoPolyline);

            //assign output
            DA.SetData(0, output);
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxLoadPanelPolyLine;
        public override Guid ComponentGuid
        {
            // The Guid ties saved definitions to this component and must stay unchanged for them
            // to load.
            get { return new Guid("2012d91d-b4b7-7dd6-b330-60ecfef27f7a"); }
        }
    }
}
