/*
 * Turns a panel normal vector, a set of curves, a distribution type, start and end intensities and
 * start and end torsional moments into one AxDomainPanelPolyLineLoad for load panels. Every input
 * read ignores its result, so anything not supplied keeps its default. The curves are exploded
 * into simple segments before they are stored.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;


using System.Windows.Forms;
using COMTypes = System.Runtime.InteropServices.ComTypes;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_PPLL_OBSOLETE_V7p2 : GH_Component
    {
        public GH_PPLL_OBSOLETE_V7p2()
          : base("AXISVM Panel Polyline Load-V7p2", "AxPPLL",
              "Component to define polyline load on load panels",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the load panel to apply the load on. Rhino Vector is also accepted as input.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddCurveParameter("Polyline", "PL", "Polyline may contain arcs as well. The distributed load will be applied along this polyline.", GH_ParamAccess.list);
            pManager[1].Optional = false;
            // The DistrType input sits at index 2, which the value-list menu item below also
            // relies on.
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
            // The 2 ties the distribution type value list to input index 2.
            Converter.AddItem(2, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AXISVM Panel Polyline Load", "AxPPLL", "AXISVM Polyline Load on Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The intersect variables hold the intensity inputs. When the optional inputs 3 to 6
            // are left empty, the intensities keep their default XYZ and the moments stay 0.
            XYZ intersect1 = new XYZ();
            XYZ intersect2 = new XYZ();

            double moment1 = 0;
            double moment2 = 0;

            ENUM_DistributionType distrType = new ENUM_DistributionType();
            Vector3d normVect = new Vector3d();

            List<Curve> topologyCurves = new List<Curve>();

            // The empty branches discard the results of GetData, so a missing required input
            // leaves its default, such as a zero vector or an empty curve list, instead of
            // stopping the solution.
            if (!DA.GetData(0, ref normVect)) { } // panel
            if (DA.GetDataList(1, topologyCurves)) { }
            if (!DA.GetData(2, ref distrType)) { }

            if (!DA.GetData(3, ref intersect1)) { }
            if (!DA.GetData(4, ref intersect2)) { }
            if (!DA.GetData(5, ref moment1)) { }
            if (!DA.GetData(6, ref moment2)) { }

            // single polyline - complex polylines are divided into simple lines
            var divCurves = Converter.ExplodePolylinesInCurveList(topologyCurves, true);

            // The intensities are unwrapped through .Value before construction. The three leading
            // arguments are null and the axis-line list is empty. Only the intensities, moments,
            // distribution type, normal vector and exploded curves come from the inputs.
            AxDomainPanelPolyLineLoad pl = new AxDomainPanelPolyLineLoad(null, null, null, intersect1.Value, intersect2.Value, moment1, moment2, distrType.Value, normVect, divCurves, new List<Structs.AxisLine> { });
            DA.SetData(0, pl);
        }

        /// <summary>
        /// Hidden keeps the component off the toolbar, while saved definitions that contain it can
        /// still load it by its GUID.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;


        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxLoadPanelPolyLine; }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("4b94ff86-b7c5-4c33-a9fe-9dba64e0733c"); }
        }
    }
}
