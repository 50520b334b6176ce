/*
 * Turns a list of Rhino curves into one AxisLine output that carries a shared material,
 * cross-section, line type and member flag. SolveInstance reads the line type first, since it
 * decides whether cross-section and material are required and which inputs are passed to
 * SetToIrrelevantIf as irrelevant. Missing required data raises errors and returns before any
 * output. Otherwise polylines are split into straight segments and other curves pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;



namespace GrassHopperToAxisVM
{
    public class GH_AxLine : AxGH_Component
    {
        public GH_AxLine()
          : base("AXISVM Line", "AxL",
              "Component for transforming lines to AXISVM lines", "AXISVM", "1. Elements")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Lines", "L", "Lines to convert to AXISVM Lines (line elements)", GH_ParamAccess.list); //necessary
            pManager[0].Optional = false;

            pManager.AddParameter(new MaterialParameter(), "Material", "Mat", "Material of the line element", GH_ParamAccess.item);
            pManager.AddParameter(new CrossSectionParameter(), "Cross-Section", "CS", "Cross-Section of the line element", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Type of line element. Supported: Rib, Beam, Truss, Simple Line. It is Simple Line (geometry as straight line) by default.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("CreateMember", "Mem", "If true, lines tried to be set as one common structural element (valid for beams, ribs). If false, each line element is considered as separate structural members.", GH_ParamAccess.item, true); //not necessary

            pManager[1].Optional = true; //not necessary
            pManager[2].Optional = true; //not necessary
            pManager[3].Optional = true; //not necessary
            // Marked required, yet its default of true gives it data even when nothing is wired.
            pManager[4].Optional = false;

            InitialFillNecessityList();

        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 3 matches the LineType input registered above.
            Converter.AddItem(3, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib, truss...)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AXISVM Line", "AxL", "Lines and line elements that can be transferred to AXISVM.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Curve> lines = new List<Curve>();
            Material axMat = new Material();
            CrossSection axCrossSec = new CrossSection();
            ENUM_LineType enumLineType = new ENUM_LineType();

            bool createMember = true;

            // Gate for producing output: it turns false when a required cross-section or material
            // is missing.
            bool crossSectionNotEmpty = true;

            if (!DA.GetDataList(0, lines)) { }

            // With no line type supplied this falls back to a simple line. A supplied type other
            // than truss, rib, beam or simple line raises an error, but solving continues with
            // that type.
            if (!DA.GetData(3, ref enumLineType)) { enumLineType = new ENUM_LineType(AxisVM.ELineType.LT_SIMPLELINE); }
            else if (enumLineType.Value.t != AxisVM.ELineType.LT_TRUSS & enumLineType.Value.t != AxisVM.ELineType.LT_RIB & enumLineType.Value.t != AxisVM.ELineType.LT_BEAM & enumLineType.Value.t != AxisVM.ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");
            }


            // GetData is evaluated first, so the cross-section is read for every line type, while
            // the error applies only to non-simple types. Example: a Beam with nothing in CS gives
            // the error and closes the gate.
            if (!DA.GetData(2, ref axCrossSec) & enumLineType.Value.t != AxisVM.ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cross-Section input is required for the selected line type.");
                crossSectionNotEmpty = false;
            }


            // Each step is null-checked, so an empty or default cross-section counts as not
            // composite.
            bool isComposite = axCrossSec != null && axCrossSec.Value != null && axCrossSec.Value.crs_param != null && axCrossSec.Value.crs_param.IsComposite;

            if (!DA.GetData(1, ref axMat) & enumLineType.Value.t != AxisVM.ELineType.LT_SIMPLELINE)
            {
                // A composite cross-section lets the material stay empty without an error.
                if (!isComposite)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Material input is required for the selected line type.");
                    crossSectionNotEmpty = false;
                }
            }

            if (!DA.GetData(4, ref createMember)) { }

            // These flags are computed before the early return, so inputs are marked even when
            // errors stop output. Material is irrelevant for simple lines or composite sections,
            // cross-section only for simple lines, and CreateMember for truss and simple lines.
            bool irrelevantMaterial = enumLineType.Value.t == AxisVM.ELineType.LT_SIMPLELINE || isComposite;
            bool irrelevantCrossSection = enumLineType.Value.t == AxisVM.ELineType.LT_SIMPLELINE;
            bool irrelevantMember = enumLineType.Value.t == AxisVM.ELineType.LT_TRUSS || enumLineType.Value.t == AxisVM.ELineType.LT_SIMPLELINE;

            SetToIrrelevantIf("Material", irrelevantMaterial);
            SetToIrrelevantIf("Cross-Section", irrelevantCrossSection);
            SetToIrrelevantIf("CreateMember", irrelevantMember);

            if (!crossSectionNotEmpty) { return; }

            List<Curve> lines_tmp = new List<Curve>();

            foreach (var line in lines)
            {
                // Null list entries are skipped.
                if (line == null) { continue; }

                // Each polyline becomes one LineCurve per segment; a polyline through 4 points
                // gives 3.
                if (line.IsPolyline())
                {
                    line.TryGetPolyline(out Polyline polyline); //according to the documentation, Curve.TryGetPolyline() succeds if the curve can be approximated within tolerance with a polyline.
                    Line[] lineSegments = polyline.GetSegments();
                    foreach (var lineSegment in lineSegments)
                        lines_tmp.Add(new LineCurve(lineSegment));
                }
                else
                    lines_tmp.Add(line);
            }

            // All curves share one AxisLine. An invalid line type still reaches here, because its
            // error does not return.
            AxisLine axLine = new AxisLine(lines_tmp, axMat.Value, axCrossSec.Value, enumLineType.Value);
            axLine.Value.createMember = createMember;
            DA.SetData(0, axLine);
        }
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxMember;

        public override Guid ComponentGuid => new Guid("65300d36-f0cb-4f5a-b0e6-98e275bcc147");
    }
}
