/*
 * Builds a polyline load on a load panel. It reads the panel's normal vector, a load path given as
 * curves and/or AxisLine objects, a distribution type, start and end force vectors, and start and
 * end torsional moments, and outputs one AxDomainPanelPolyLineLoad. Problems are collected in the
 * hasIssue flag, and the method returns before building the load, so invalid inputs leave the
 * output empty. Curve explosion and line conversion run before that return either way.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using RVector3d = Rhino.Geometry.Vector3d;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_PPLL : GH_Component
    {
        public GH_PPLL()
          : base("AXISVM Panel Polyline Load", "AxPPLL", "Component to define Polyline Loads on Load Panels", "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the load panel (or domain) to apply the load on.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            // Either path input may be empty but not both; when both are filled, the curves and
            // the lines are both passed to the load.
            pManager.AddCurveParameter("Polyline", "PL", "Polyline may contain arcs as well. The distributed load will be applied along this polyline. Either this input or the AxLine input must be filled to define the load path.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Lines to assign the panel polyline loads to. The load will be applied along these structural members. Either this input or the Polyline input must be filled to define the load path.", GH_ParamAccess.list);
            pManager[2].Optional = true;

            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // Each XYZParameter carries three force components: Int1 at the start of the path and
            // Int2 at its end.
            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensity (force components) in x,y,z direction [kN/m] at the starting point of the polyline.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensity (force components) in x,y,z direction [kN/m] in the end point of the polyline.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            // Unset moments stay 0 and count as zero in the all-zero check.
            pManager.AddNumberParameter("DistrMoment1", "Mtor1", "Torsional moment [kNm/m] about the local x axis of polyline [kNm/m] in the starting point of the polyline.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("DistrMoment2", "Mtor2", "Torsional moment [kNm/m] about the local x axis of polyline [kNm/m] in the end point of the polyline.", GH_ParamAccess.item);
            pManager[7].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 3 is DistrType here, because the normal vector and the two path inputs are
            // registered before it.
            Converter.AddItem(3, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AXISVM Panel Polyline Load", "AxPPLL", "AXISVM Polyline Load on Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            //Get the ghost data from the inputs
            XYZ fx1 = new XYZ();
            XYZ fx2 = new XYZ();
            double momx1 = 0;
            double momx2 = 0;
            RVector3d normalVector = new RVector3d();
            ENUM_DistributionType distrType = new ENUM_DistributionType();
            List<Curve> polyLine = new List<Curve>();
            List<AxisLine> axlines = new List<AxisLine>();
            // axlines receives the Grasshopper wrapper objects, while axLines collects their
            // Structs.AxisLine values, which are what the load receives.
            List<Structs.AxisLine> axLines = new List<Structs.AxisLine>();
            bool hasIssue = false;

            if (!DA.GetData(0, ref normalVector)) { }
            if (DA.GetDataList(1, polyLine)) { }
            if (DA.GetDataList(2, axlines)) { }

            // This checks collected item counts, not wires, so wired inputs that deliver nothing
            // also fail; an empty curve list with one AxLine passes.
            if (polyLine.Count == 0 && axlines.Count == 0) {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either the Polyline or the AxLines input must be filled to define the load path.");
                hasIssue = true;
            }
            if (!DA.GetData(3, ref distrType)) { }
            if (!DA.GetData(4, ref fx1)) { }
            if (!DA.GetData(5, ref fx2)) { }
            if (!DA.GetData(6, ref momx1)) { }
            if (!DA.GetData(7, ref momx2)) { }

            // All eight values must be zero for the error; for example, Int1 = (0,0,-2) with
            // everything else zero passes.
            if (fx1.Value.x == 0 && fx1.Value.y == 0 && fx1.Value.z == 0 && 
                fx2.Value.x == 0 && fx2.Value.y == 0 && fx2.Value.z == 0 &&
                momx1 == 0 && momx2 == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
                hasIssue = true;
            }

            List<Curve> polyLine_ = Converter.ExplodePolylinesInCurveList(polyLine, true);
            AxDomainPanelPolyLineLoad loadObject;

            //converting the axislines to the structs
            foreach (AxisLine l in axlines) {
                // Null wrappers and wrappers with a null Value are skipped, so the struct list can
                // be shorter than the input list.
                if (l?.Value != null) {
                    axLines.Add(l.Value);
                }
            }

            // Returning before SetData leaves the output empty, and the messages added above tell
            // the user why.
            if (hasIssue) return;

            // The normal vector and distribution type are passed on exactly as read.
            loadObject = new AxDomainPanelPolyLineLoad(null, null, null, fx1.Value, fx2.Value, momx1, momx2, distrType.Value, normalVector, polyLine_, axLines);

            DA.SetData(0, loadObject);
        }

        /// <summary>
        /// Quinary places it beside the panel area load component in the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxLoadPanelPolyLine;
        public override Guid ComponentGuid => new Guid("ef2bf738-804d-40c0-bded-699e3af3604e");
    }
}
