/*
 * Builds a distributed load over a segment of AXISVM line elements or mesh edges and emits it as
 * one output item. The segment runs from Position1 to Position2, given either as ratios of the
 * member length or in metres. It carries six-component intensities at each end, plus flags for
 * ratio mode and trapezoid distribution. SolveInstance reads inputs by registration index and
 * substitutes defaults for missing values. Its checks collect blocking errors in a stop flag, so
 * all warnings surface together before it returns without output, while length-based positions are
 * compared against the shortest target length but only warned about.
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
    public class GH_DLL_Extended : GH_Component
    {
        public GH_DLL_Extended()
          : base("AXISVM Distributed Line Load - Extended", "AxDLL",
              "Component to define Distributed Line Loads",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Lines (structural members) to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_E", "AXISVM meshes as edges to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            pManager[1].Optional = true; 

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // Distribution type sits at index 3, the slot the second menu item in
            // AppendAdditionalMenuItems refers to.
            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "DistrType", "DT", "Distribution type: length or projected", GH_ParamAccess.item);
            pManager[3].Optional = false;
            // Defaults 0 and 1 cover the whole member when ByRatio is True; SolveInstance restores
            // the same pair if reading fails.
            pManager.AddNumberParameter("Position1", "Pos1", "Starting point of the loaded segment. If By ratio is True: starting position must be in [0; 1]. If By ratio is False, the starting position must be in [0; L] where L [m] is the length of the structural member.",
                GH_ParamAccess.item, 0);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("Position2", "Pos2", "End point of the loaded segment. If By ratio is True: end position must be in [0; 1]. If By ratio is False, the end position must be in [0; L] where L [m] is the length of the structural member.",
                GH_ParamAccess.item, 1);
            pManager[5].Optional = false;

            pManager.AddParameter(new XYZXXYYZZParameter(), "Intensities1", "Int1", "Load intensities, distributed forces [kN/m] and moments [kNm/m] at starting position.", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Intensities2", "Int2", "Load intensities, distributed forces [kN/m] and moments [kNm/m] at end position.", GH_ParamAccess.item);
            pManager[7].Optional = false;

            pManager.AddBooleanParameter("ByRatio", "R/L", "Position: by ratio (= TRUE, default) or by length (= FALSE)", GH_ParamAccess.item, true);
            pManager[8].Optional = false;
            // Passed straight through to the load; no check in this component depends on it.
            pManager.AddBooleanParameter("Trapezoid", "T", "Use trapezoid load distribution (should load intensity drop to zero at the beginning and end of the structural member)? False by default.", GH_ParamAccess.item, false);
            pManager[9].Optional = false;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Utils.Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            // Indices 2 and 3 must match the CSys and DistrType slots registered above.
            Utils.Converter.AddItem(3, new GH_ENUM_BeamRibDistrType_ValueList(), menu, "Distribution types", "distribution types on beams, ribs (by length / projected)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistributedLineLoadParameter(),
              "AXISVM Distributed Line Load",
              "AxDLL",
              "AXISVM Distributed Line Load",
              GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine line = new AxisLine();
            AxisMesh mesh = new AxisMesh();
            ENUM_System csys = new ENUM_System();
            ENUM_BeamRibDistributionType distrType = new ENUM_BeamRibDistributionType();
            double pos1 = 0; double pos2 = 1;
            XYZXXYYZZ intensities1 = new XYZXXYYZZ();
            XYZXXYYZZ intensities2 = new XYZXXYYZZ();
            bool byRatio = true;
            bool trapezoid = false;

            if (!DA.GetData(0, ref line)) { }
            if (!DA.GetData(1, ref mesh)) { }
            // Tests wiring only; a connected but empty input is not caught here.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxLine or AxMesh (edge) requires an input."); DA.AbortComponentSolution(); }
            bool stop = false;
            // Here a Reference CSys blocks output, unlike the concentrated line load component,
            // which only warns.
            if (!DA.GetData(2, ref csys)) { }
            else if (csys.Value.t == AxisVM.ESystem.S_REFERENCE) { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"This CSys is not valid for this component. Select Global or Local."); stop = true; }
            if (!DA.GetData(3, ref distrType)) { }
            if (!DA.GetData(4, ref pos1)) { pos1 = 0; }
            if (!DA.GetData(5, ref pos2)) { pos2 = 1; }            
            // Missing intensities become explicit zero sets, so the equality test below can
            // compare both ends.
            if (!DA.GetData(6, ref intensities1)) { intensities1 = new XYZXXYYZZ(0, 0, 0, 0, 0, 0); }
            if (!DA.GetData(7, ref intensities2)) { intensities2 = new XYZXXYYZZ(0, 0, 0, 0, 0, 0); }
            if (!DA.GetData(8, ref byRatio)) { }
            if (!DA.GetData(9, ref trapezoid)) { }

            // Blocks only when both ends equal XYZXXYYZZ.Default; a load that differs from the
            // default at only one end still passes.
            if (intensities1.Value.Equals(Structs.XYZXXYYZZ.Default) && intensities2.Value.Equals(Structs.XYZXXYYZZ.Default))
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"At least one load intensity component must be non-zero."); stop = true; }
            // Both positions must lie in [0; 1]; e.g. 0.2 and 1.3 stops the solution.
            if (byRatio && ((pos1 < 0 || pos1 > 1) || (pos2 < 0 || pos2 > 1))) // ByRatio is True --> Position must be in [0; 1]
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Positions must be in the interval [0;1] if ByRatio is True."); stop = true; }
            // Applies in both modes: a zero-length segment such as 0.5 to 0.5 is rejected.
            if (pos1 == pos2) // they are not allowed to be equal
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Positions must be different from each other."); stop = true; }
            // Reversed ranges are rejected rather than swapped, so 0.8 to 0.2 stops even though
            // both values are in range.
            if(pos2 < pos1) // pos1 cannot be greater than pos2!
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Position1 must be smaller than Position2."); stop = true; }

            List<double> lengths = new List<double>();
            if (line != null && line.Value?.line.Count > 0)
            {
                List<double> lin = line.Value.line.ConvertAll(x => x.GetLength());
                // A member built from several segments is measured as their sum, e.g. 2 m + 4 m
                // gives one 6 m entry; otherwise each segment's length is checked on its own.
                if (line.Value.createMember) lengths.Add(lin.Sum());
                else lengths.AddRange(lin); 
            }
            if (mesh?.Value?.mesh != null)
            {
                // Every topology edge of the mesh is counted, so the shortest edge sets the upper
                // bound.
                var tel = mesh.Value.mesh.TopologyEdges;
                int nedges = tel.Count;
                for (int i = 0; i < nedges; i++)
                {
                    lengths.Add(tel.EdgeLine(i).Length);
                }
            }
            double minLength = lengths.Count > 0 ? lengths.Min() : 0;
            // This check only warns; with targets of 4 m and 6 m, Pos2 = 5 warns but the load is
            // still built because stop stays unchanged.
            if (!byRatio && (pos1 < 0 || pos1 > minLength || pos2 < 0 || pos2 > minLength)) // ByRatio is False --> Position must be in [0; L]
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Positions must be positive and less than the length of the shortest line/edge ({minLength} m) if ByRatio is False.");
            // All blocking checks have run by this point, so every relevant warning is already
            // shown before returning.
            if (stop) return;

            AxDistributedLineLoad outt = new AxDistributedLineLoad(line.Value, mesh.Value, csys.Value, distrType.Value, pos1, pos2, intensities1.Value, intensities2.Value, byRatio, trapezoid);
            DA.SetData(0, outt);
        }
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadLineExtended;
        /// <summary>
        /// Must stay fixed, because saved Grasshopper definitions locate this component by its
        /// GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ef8501b5-74cd-41be-93e5-71edd26bd047");
    }
}
