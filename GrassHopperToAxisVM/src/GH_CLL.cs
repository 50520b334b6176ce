/*
 * Builds a concentrated load on AXISVM line elements or mesh edges from Grasshopper inputs and
 * emits it as one output item. SolveInstance reads inputs by the slot order fixed at registration:
 * line and mesh targets at 0 and 1, coordinate system at 2, position at 3, force and moment
 * vectors at 4 and 5, ratio flag at 6. It collects all inputs first and then validates them.
 * Blocking problems go into a stop flag, so several warnings can be reported in one pass before it
 * returns without output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using Utils = GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_CLL : GH_Component
    {
        public GH_CLL()
          : base("AXISVM Concentrated Line Load", "AxCLL",
              "Component to define Concentrated Line Loads",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM line elements to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            // Each target is optional on its own; SolveInstance instead checks that at least one
            // of them has a source.
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_E", "AXISVM meshes as edges to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddNumberParameter("Position", "Pos", "Position of the concentrated load inside the line element, edge or structural member. " +
                "If By ratio is True: starting position must be in [0; 1]. " +
                "If By ratio is False, the starting position must be in [0; L] where L [m] is the length of the referred line element, edge or structural member.",
                GH_ParamAccess.item, 0);
            pManager[3].Optional = false;
            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN].", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Moments", "M", "moment components about the X, Y and Z axes [kNm].", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("ByRatio", "R/L", "Position: by ratio (= TRUE, default) or by length (= FALSE)", GH_ParamAccess.item, true);
            pManager[6].Optional = false;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Passes index 2, the CSys input slot, with a new coordinate-system value list; the
            // index must match the registration order above.
            Utils.Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLineConcentratedLoadParameter(),
              "AXISVM Concentrated Line Load",
              "AxCLL",
              "AXISVM Concentrated Line Load",
              GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine line = new AxisLine();
            AxisMesh mesh = new AxisMesh();
            ENUM_System csys = new ENUM_System();
            double pos = 0;
            XYZ f = new XYZ();
            XYZ m = new XYZ();
            bool byRatio = true;

            if (!DA.GetData(0, ref line)) { }
            if (!DA.GetData(1, ref mesh)) { }
            // SourceCount checks wiring rather than data, so a connected input that delivers
            // nothing still passes this test.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxLine or AxMesh (edge) requires an input."); DA.AbortComponentSolution(); }
            // A Reference CSys only produces a warning here and does not set the stop flag, so the
            // load is still built.
            if (!DA.GetData(2, ref csys)) { }
            else if (csys.Value.t == AxisVM.ESystem.S_REFERENCE) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"This CSys is not valid for this component. Select Global or Local.");
            if (!DA.GetData(3, ref pos)) { pos = 0; }
            // Missing vectors become zero, so the all-zero test below treats an unconnected input
            // like an explicit zero.
            if (!DA.GetData(4, ref f)) { f = new XYZ(0, 0, 0); }
            if (!DA.GetData(5, ref m)) { m = new XYZ(0, 0, 0); }
            if (!DA.GetData(6, ref byRatio)) { }

            bool stop = false;
            // Output is blocked only when all six components are zero; e.g. F = (0, 0, -10) with
            // no M passes.
            if (f.Value.x == 0 && f.Value.y == 0 && f.Value.z == 0 && m.Value.x == 0 && m.Value.y == 0 && m.Value.z == 0)
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"At least one force or moment component must be non-zero"); stop = true; }
            if (byRatio && (pos < 0 || pos > 1)) // ByRatio is True --> Position must be in [0; 1]
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Position must be in the interval [0;1] if ByRatio is True."); stop = true; }

            List<double> lengths = new List<double>();
            // The null-conditional makes the comparison false when Value is null, so a missing
            // line skips the block instead of throwing.
            if (line != null && line.Value?.line.Count > 0)
            {
                List<double> lin = line.Value.line.ConvertAll(x => x.GetLength());
                // With createMember the segments count as one member, so lengths 3 m and 5 m give
                // a single 8 m entry; otherwise they stay separate as 3 and 5.
                if (line.Value.createMember) lengths.Add(lin.Sum());
                else lengths.AddRange(lin);
            }
            if (mesh?.Value?.mesh != null)
            {
                var tel = mesh.Value.mesh.TopologyEdges;
                int nedges = tel.Count;
                for (int i = 0; i < nedges; i++)
                {
                    lengths.Add(tel.EdgeLine(i).Length);
                }
            }
            // With no lines or edges minLength is 0, so in length mode any position above 0
            // triggers the warning.
            double minLength = lengths.Count > 0 ? lengths.Min() : 0;
            // Unlike the ratio check this only warns and leaves stop unchanged; with members of 3
            // m and 5 m, pos 4 warns yet the load is still created.
            if (!byRatio && (pos < 0 || pos > minLength)) // ByRatio is False --> Position must be in [0; L]
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Position must be positive and less than the length of the shortest line/edge ({minLength} m) if ByRatio is False.");
            if (stop) return;

            // Reached only when no blocking check set stop.
            AxLineConcentratedLoad outt = new AxLineConcentratedLoad(line.Value, mesh.Value, csys.Value, pos, f.Value, m.Value, byRatio, true);
            DA.SetData(0, outt);
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadLineConc;
        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so it must stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("1451c936-c8c8-41d5-8fad-0f62f12b0544");
    }
}
