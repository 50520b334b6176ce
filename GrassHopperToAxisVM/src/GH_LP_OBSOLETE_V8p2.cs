/*
 * Turns load panel geometry and edge settings into an `AxLoadPanel` value for downstream
 * components without contacting AXISVM. The contour can come from an AxLine, an AxMesh, an
 * AxDomain or free curves. Curves are exploded into segments and ordered into a contour by
 * `Converter` before use. Items on the ApplyLoadOn input are sorted by type into the member list,
 * and unusable items are counted and reported in a single warning. The panel is built and output
 * even when the run warns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;


namespace GrassHopperToAxisVM
{
    public class GH_LP_OBSOLETE_V8p2 : GH_Component
    {
        public GH_LP_OBSOLETE_V8p2() : base("AXISVM Load Panel-V8p2", "AxLP", "Component to define Load Panels", "AXISVM", "2. Loads")
        {

        }

        /// <summary>
        /// Input positions matter: the edge type menu targets index 5, and `SolveInstance` reads by
        /// index.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "AXISVM Lines that define the closed contour of the load panel", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM mesh (as edges / surfaces or domains) to create load panel on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to create load panel on.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline that defines the contour of a load panel. Contour may contain arcs as well.", GH_ParamAccess.list);
            pManager[3].Optional = true;
            pManager.AddIntegerParameter("SpecEdges", "SE", "List of load panel edges as indeces between 1 and the edge count, to define special edge settings for wind and snow loads (e.g. return corner for free standing wall). Note: be suspicious with the spec. edge preview in GH in case of load panel over AxMesh. Always check in AXISVM whether the edge selection is as proposed.", GH_ParamAccess.list);
            pManager[4].Optional = true;

            pManager.AddParameter(new ENUM_LoadPanelEdgeTypeParameter(), "EdgeType", "LPET", "Edge type of the selected edges of the load panel (none, wall, parapet, return corner...).", GH_ParamAccess.item);
            pManager[5].Optional = false;
            pManager.AddNumberParameter("HeightParam", "h", "Height [m] parameter for edge types: wall with return corner (for wind load of free standing walls), parapet, wall.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("AngleParam", "alpha", "Angle [°] of the roof above the abutting wall (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("WidthParam", "b1", "Width [m] of the taller construction (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            // A generic list, because points, lines, domains and meshes can all be mixed here;
            // they are filtered in `SolveInstance`.
            pManager.AddGenericParameter("ApplyLoadOn", "LoadOn", "Connect the AxPoints, AxLines, AxMeshes, AxDomains to apply the load panel loads on.", GH_ParamAccess.list);
            pManager[9].Optional = true;

        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(5, new GH_ENUM_LoadPanelEdgeType_ValueList(), menu, "Load panel edge types", "load panel edge types (none, wall, parapet...)");


            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter(), "AXISVM LoadPanel", "AxLP", "AXISVM Load Panel", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
           

            // Unconnected inputs leave these defaults in place, so their `Value` is passed to
            // `AxLoadPanel` without any null checks in this method.
            AxisLine _axisLine = new AxisLine();
            AxisMesh _axisMesh = new AxisMesh();
            AxisDomain _axisDomain = new AxisDomain();
            List<Curve> _loadPanelCurves = new List<Curve>();
            List<int> _loadPanelSpecEdges = new List<int>();
            ENUM_LoadPanelEdgeType _edgeType = new ENUM_LoadPanelEdgeType();
            double _heightParam = 0.0;
            double _angleParam = 0.0;
            double _widthParam = 0.0;
            List<object> _applyLoadOn = new List<object>();
            List<AxisMember> _members = new List<AxisMember>();

            if (!DA.GetData(0, ref _axisLine))
            {
            }


            if (!DA.GetData(1, ref _axisMesh))
            {
            }

            if (!DA.GetData(2, ref _axisDomain))
            {
            }

            if (!DA.GetDataList(3, _loadPanelCurves))
            { }
            // The curves are exploded and reordered even when the list is empty, and the reordered
            // list is what goes into the panel.
            List<Curve> explPLs = Converter.ExplodePolylinesInCurveList(_loadPanelCurves, true);
            List<Curve> loadPanelCurvesCorrected = Converter.OrganizeContourCurves(explPLs);
            // The check counts wires, not data, so a connected input that delivers no items still
            // passes.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0 && Params.Input[3].SourceCount == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxLine, AxMesh, AxDomain or Polyline input need to be defined.");
                DA.AbortComponentSolution();
            }

            // Optional numeric inputs keep 0.0 and the edge list stays empty when nothing is
            // supplied.
            if (DA.GetDataList(4, _loadPanelSpecEdges))
            { }

            if (DA.GetData(5, ref _edgeType))
            { }

            if (DA.GetData(6, ref _heightParam))
            { }

            if (DA.GetData(7, ref _angleParam))
            { }

            if (DA.GetData(8, ref _widthParam))
            { }


            if (DA.GetDataList(9, _applyLoadOn))
            { }
            // Each item is tested against the types in a fixed order (point, line, domain, mesh),
            // and the first match adds it. For example, two AxPoints, one AxLine and one mesh with
            // surface ids give three members, `invalid` = 1, and a warning that reports 1.
            int invalid = 0;
            foreach (object item in _applyLoadOn)
            {

                AxisPoint _ap = item as AxisPoint;
                if (_ap != null)
                { _members.Add(_ap.Value); continue; }

                AxisLine _al = item as AxisLine;
                if (_al != null)
                { _members.Add(_al.Value); continue; }

                AxisDomain _ad = item as AxisDomain;
                if (_ad != null)
                { _members.Add(_ad.Value); continue; }

                AxisMesh _am = item as AxisMesh;
                // A mesh is accepted only when `axisid_meshSurface` is empty; a mesh with surface
                // ids counts as invalid.
                if (_am != null && _am.Value.axisid_meshSurface.Count == 0)
                { _members.Add(_am.Value); continue; }

                invalid++;

            }
            if(invalid>0)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"{invalid} items are not valid to apply loads on. Only AxPoints, AxLines, AxMesh and AxDomains are considered.");





            // The corrected contour replaces the raw curve input, and the last two constructor
            // arguments are always null here.
            AxLoadPanel _axLoadPanel = new AxLoadPanel(_axisLine.Value, _axisMesh.Value, _axisDomain.Value, loadPanelCurvesCorrected, _loadPanelSpecEdges, _edgeType.Value, _heightParam, _angleParam, _widthParam, _members, null, null);

            DA.SetData(0, _axLoadPanel);




        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadPanel;

        /// <summary>
        /// Grasshopper uses this GUID to match saved definitions to the component, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8c68cbd5-12ad-4384-bb3a-f210c66d9d89");
    }
}
