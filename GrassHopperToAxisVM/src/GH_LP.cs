/*
 * Builds an AXISVM load panel from up to four contour sources (an AxLine, an AxMesh, an AxDomain
 * or closed curves), optional local X and Z references, special edge settings for wind and snow,
 * and a list of members the panel's loads act on. Curves are exploded and then reorganized through
 * Converter before use. Every input is then gathered into one AxLoadPanel item. SolveInstance
 * reads inputs by the indices fixed in RegisterInputParams, and the edge-type context menu relies
 * on the same indices.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_LP : GH_Component
    {
        public GH_LP() : base("AXISVM Load Panel", "AxLP", "Component to define Load Panels", "AXISVM", "2. Loads") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            //AxLine input for closed contour
            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "AXISVM Lines that define the closed contour of the load panel", GH_ParamAccess.item);
            // Each geometry input is optional on its own; SolveInstance warns only when none of
            // the four is wired.
            pManager[0].Optional = true;

            //AxMesh, AxDomain (alternatively) inputs for load panels
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM mesh (as edges / surfaces or domains) to create load panel on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to create load panel on.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            //Polyline input for closed contour
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline that defines the contour of a load panel. Contour may contain arcs as well.", GH_ParamAccess.list);
            pManager[3].Optional = true;

            //directions
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            //edges
            pManager.AddIntegerParameter("SpecEdges", "SE", "List of load panel edges as indeces between 1 and the edge count, to define special edge settings for wind and snow loads (e.g. return corner for free standing wall). Note: be suspicious with the spec. edge preview in GH in case of load panel over AxMesh. Always check in AXISVM whether the edge selection is as proposed.", GH_ParamAccess.list);
            pManager[6].Optional = true;

            pManager.AddParameter(new ENUM_LoadPanelEdgeTypeParameter(), "EdgeType", "LPET", "Edge type of the selected edges of the load panel (none, wall, parapet, return corner...).", GH_ParamAccess.item);
            // EdgeType is required even when SpecEdges is empty.
            pManager[7].Optional = false;

            pManager.AddNumberParameter("HeightParam", "h", "Height [m] parameter for edge types: wall with return corner (for wind load of free standing walls), parapet, wall.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddNumberParameter("AngleParam", "alpha", "Angle [°] of the roof above the abutting wall (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddNumberParameter("WidthParam", "b1", "Width [m] of the taller construction (for edge type: wall). Applicable for snow load definition.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddGenericParameter("ApplyLoadOn", "LoadOn", "Connect the AxPoints, AxLines, AxMeshes, AxDomains to apply the load panel loads on.", GH_ParamAccess.list);
            pManager[11].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 7 ties this value list to the EdgeType input.
            Converter.AddItem(7, new GH_ENUM_LoadPanelEdgeType_ValueList(), menu, "Load panel edge types", "load panel edge types (none, wall, parapet...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter(), "AXISVM LoadPanel", "AxLP", "AXISVM Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine axLine = new AxisLine();
            AxisMesh axMesh = new AxisMesh();
            AxisDomain axDomain = new AxisDomain();
            List<Curve> ContourCurves = new List<Curve>();
            List<int> specEdge = new List<int>();

            ENUM_LoadPanelEdgeType enumLoadPanelEdgeType = new ENUM_LoadPanelEdgeType();
            
            double heightParam = 0.0;
            double angleParam = 0.0;
            double widthParam = 0.0;

            AxReference refX = new AxReference();
            AxReference refZ = new AxReference();

            List<object> loadOnObjects = new List<object>();
            List<Structs.AxisMember> loadOnAxisMembers = new List<Structs.AxisMember>();

            //get inputs
            if (DA.GetData(0, ref axLine)) { };
            if (DA.GetData(1, ref axMesh)) { };
            if (DA.GetData(2, ref axDomain)) { };
            if (DA.GetDataList(3, ContourCurves)) { };

            #region checks

            // The curves are first exploded and then reordered by Converter. The organized list,
            // not the raw input, is what the load panel receives.
            List<Curve> contourCurves = Converter.ExplodePolylinesInCurveList(ContourCurves, true);
            List<Curve> contourCurvesOrganized = Converter.OrganizeContourCurves(contourCurves);
            //if no input was specified
            if (base.Params.Input[0].SourceCount == 0
                && base.Params.Input[1].SourceCount == 0
                && base.Params.Input[2].SourceCount == 0
                && base.Params.Input[3].SourceCount == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxLine, AxMesh, AxDomain or Polyline input need to be defined.");
                    DA.AbortComponentSolution();
                }

            #endregion

            if (DA.GetData(4, ref refX)) { };
            if (DA.GetData(5, ref refZ)) { };

            if (DA.GetDataList(6, specEdge)) { };
            if (DA.GetData(7, ref enumLoadPanelEdgeType)) { };

            // Unwired height, angle and width stay at 0.0 and are passed to AxLoadPanel as such.
            if (DA.GetData(8, ref heightParam)) { };
            if (DA.GetData(9, ref angleParam)) { };
            if (DA.GetData(10, ref widthParam)) { };

            if (DA.GetDataList(11, loadOnObjects)) { };

            //create AxisMembers from the input (count the invalid items)
            int messageCounter = 0;
            // Each generic item is sorted by its runtime type into the member it wraps, and
            // anything else is counted. A mesh is accepted only when its axisid_meshSurface list
            // is empty, so a mesh carrying surface IDs counts as invalid. For example, three
            // AxisPoints plus one such mesh give three members and a messageCounter of 1.
            loadOnObjects.ForEach(o =>
            {
                if (o is AxisPoint axisPoint)
                    loadOnAxisMembers.Add(axisPoint.Value);
                else if (o is AxisLine axisLine)
                    loadOnAxisMembers.Add(axisLine.Value);
                else if (o is AxisDomain axisDomain)
                    loadOnAxisMembers.Add(axisDomain.Value);
                else if (o is AxisMesh axisMesh2 && axisMesh2.Value.axisid_meshSurface.Count == 0)
                    loadOnAxisMembers.Add(axisMesh2.Value);
                else messageCounter += 1;
            });
            // The warning does not stop the solution; invalid items are only left out of
            // loadOnAxisMembers.
            if (messageCounter > 0) base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, string.Format("{0} items are not valid to apply loads on. Only AxPoints, AxLines, AxMesh and AxDomains are considered.", messageCounter));

            // Unwired geometry inputs contribute the Value of their freshly constructed wrappers,
            // so the constructor always receives all four contour sources alongside the organized
            // curves.
            AxLoadPanel axLP = new AxLoadPanel(axLine.Value, axMesh.Value, axDomain.Value, contourCurvesOrganized, specEdge, enumLoadPanelEdgeType.Value, heightParam, angleParam, widthParam, loadOnAxisMembers, refX.Value, refZ.Value);

            DA.SetData(0, axLP);
        }

        /// <summary>
        /// Quinary places the component in the fifth exposure group of its panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadPanel;
        /// <summary>
        /// Grasshopper identifies saved instances by this GUID, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("47988aa2-5b11-4e3b-9b1d-10a52b4a9cca");
    }
}
