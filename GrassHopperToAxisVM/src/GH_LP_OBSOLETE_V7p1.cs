/*
 * Defines a hidden Grasshopper component that gathers a load panel's outline source (an AXISVM
 * line, mesh, domain or a curve list) together with edge settings and wraps them in a single
 * AxLoadPanel output. Inputs are registered by position, and SolveInstance reads them back by
 * those same indices, so the registration order and the read indices must stay aligned. Unwired
 * inputs keep the local defaults set at the start of SolveInstance. When none of the four outline
 * inputs has a wire, the component posts a warning and aborts the solution.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;
using Helpers = GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden component whose fixed GUID lets saved definitions that reference it keep resolving to
    /// this class.
    /// </summary>
    public class GH_LP_OBSOLETE_V7p1 : GH_Component
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the GH_LP_OBSOLETE_V7p1 class.
        /// </summary>
        public GH_LP_OBSOLETE_V7p1()
          : base("AXISVM Load Panel-V7p1", "AxLP",
              "Component to define AXISVM Load Panels",
              "AXISVM", "2. Loads")
        {
        }
        #endregion CONSTRUCTORS

        #region REGISTER PARAMS

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each Optional assignment indexes pManager by the position just added, so inserting
            // or reordering a parameter would shift these indices and also the ones used in
            // SolveInstance and in the menu code.
            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "AXISVM Lines that define the closed contour of the load panel", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM mesh (as edges / surfaces or domains) to create load panel on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to create load panel on.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline that defines the contour of a load panel. Contour may contain arcs as well.", GH_ParamAccess.list);
            pManager[3].Optional = true;
            pManager.AddIntegerParameter("SpecEdges", "SE", "List of load panel edges as indeces between 1 and the edge count, to define special edge settings for wind and snow loads (e.g. return corner for free standing wall).", GH_ParamAccess.list);
            pManager[4].Optional = true;
            pManager.AddParameter(new ENUM_LoadPanelEdgeTypeParameter(), "EdgeType", "LPET", "Edge type of the selected edges of the load panel (none, wall, parapet, return corner...).", GH_ParamAccess.item);
            // EdgeType is the only required input; when it collects no data, Grasshopper does not
            // run SolveInstance for this component.
            pManager[5].Optional = false;
            pManager.AddNumberParameter("HeightParam", "h", "Height [m] parameter for edge types: wall with return corner (for wind load of free standing walls), parapet, wall.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("AngleParam", "alpha", "Angle [°] of the roof above the abutting wall (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("WidthParam", "b1", "Width [m] of the taller construction (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[8].Optional = true;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The index 5 refers to the EdgeType input registered above and must follow it if the
            // inputs are reordered.
            Converter.AddItem(5, new GH_ENUM_LoadPanelEdgeType_ValueList(), menu, "Load panel edge types", "load panel edge types (none, wall, parapet...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter(), "AXISVM LoadPanel", "AxLP", "AXISVM Load Panel", GH_ParamAccess.item);
        }
        #endregion

        #region SOLVE INSTANCE
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //INITIATE INPUT VARIABLES
            AxisLine _axLine = new AxisLine();
            AxisMesh _axMesh = new AxisMesh();
            AxisDomain _axDomain = new AxisDomain();
            List<Curve> _polyline = new List<Curve>();
            List<int> _specEdges = new List<int>();
            ENUM_LoadPanelEdgeType _edgeType = new ENUM_LoadPanelEdgeType();
            // These defaults are what the panel receives when the matching optional input is
            // unwired, so an unset height, angle or width arrives as 0.0.
            double _heigthParam = 0.0;
            double _angleParam = 0.0;
            double _widthParam = 0.0;

            //EXTRACT DATA FROM INPUT
            if (!(DA.GetData(0, ref _axLine))) { };
            if (!(DA.GetData(1, ref _axMesh))) { };
            if (!(DA.GetData(2, ref _axDomain))) { };
            if (!(DA.GetDataList(3, _polyline))) { };
            // The curve list passes through the converter helper, and its result, not the raw
            // input list, becomes the panel contour; with no curves wired the list is empty.
            List<Curve> _contour = Helpers.Converter.ExplodePolylinesInCurveList(_polyline, true);

            // SourceCount counts wires, not values, so an outline input that is connected but
            // delivers nothing still passes this check.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0 && Params.Input[3].SourceCount == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxLine, AxMesh, AxDomain or Polyline input need to be defined.");
                DA.AbortComponentSolution();
            }
            if (DA.GetDataList(4, _specEdges)) { };
            if (DA.GetData(5, ref _edgeType)) { };
            if (DA.GetData(6, ref _heigthParam)) { };
            if (DA.GetData(7, ref _angleParam)) { };
            if (DA.GetData(8, ref _widthParam)) { };

            //FORM THE OBJECT 
            AxLoadPanel _axLoadPanel = new AxLoadPanel(_axLine.Value, _axMesh.Value, _axDomain.Value, _contour, _specEdges, _edgeType.Value, _heigthParam, _angleParam, _widthParam, new List<Structs.AxisMember>(),null,null);

            //PASS OUTPUT TO GH
            DA.SetData(0, _axLoadPanel);

        }
        #endregion
        public override GH_Exposure Exposure
        {
            // Hidden keeps the component out of the toolbar while documents that already contain
            // it can still open it.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxLoadPanel;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("e3708af4-c8a0-4da9-8394-c571d2422e5c"); }
        }

    }
}
