/*
 * Turns a list of Rhino lines, plus an optional material, cross-section and line type, into one
 * AxisLine_OBSOLETE_V5p0 value. SolveInstance settles the line type first, because the type
 * decides whether material and cross-section are required. Simple line is the fallback when no
 * type is given, and it needs neither. A missing material only warns. A missing cross-section for
 * any other type warns and leaves the output unset.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_AxLine_OBSOLETE_V5p0 : GH_Component
    {

        public GH_AxLine_OBSOLETE_V5p0() : base("AXISVM Line_V5p0", "AxL", "Component for transforming lines to AXISVM lines", "AXISVM", "Elements")
        { }

        /// <summary>
        /// Only the line list at position 0 is required. Positions 1 to 3 are read by number in
        /// SolveInstance and in the menu.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Lines", "L", "Lines to convert to AXISVM Lines (line elements)", GH_ParamAccess.list);
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "Mat", "Material of the line element", GH_ParamAccess.item);
            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "Cross-Section", "CS", "Cross-Section of the line element", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Type of line element. Supported: Rib, Beam, Truss, Simple Line. It is Simple Line (geometry as straight line) by default.", GH_ParamAccess.item);


            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 3 matches the LineType input.
            Converter.AddItem(3, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib, truss...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AXISVM Line", "AxL", "Lines and line elements that can be transferred to AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These defaults let missing optional inputs fall through to the constructor. A
            // missing line list leaves GHLines empty.
            List<Line> GHLines = new List<Line>();
            Material_OBSOLETE_V5p0 GHMaterial = new Material_OBSOLETE_V5p0();
            CrossSection_OBSOLETE_V5p0 GHCrosSection = new CrossSection_OBSOLETE_V5p0();
            ENUM_LineType GHLineType = new ENUM_LineType();

            AxisLine_OBSOLETE_V5p0 axisLine = new AxisLine_OBSOLETE_V5p0();

            if (!DA.GetDataList(0, GHLines)) { }

            // With no line type given, a simple line is used. This is the type that needs
            // neither material nor cross-section.
            if (!DA.GetData(3, ref GHLineType))
            {
                GHLineType = new ENUM_LineType(ELineType.LT_SIMPLELINE);
            }
            else if (GHLineType.Value.t != ELineType.LT_BEAM && GHLineType.Value.t != ELineType.LT_TRUSS && GHLineType.Value.t != ELineType.LT_RIB && GHLineType.Value.t != ELineType.LT_SIMPLELINE) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");

            // Material and cross-section are only required for types other than simple line. A
            // missing material only warns, and the default-constructed material is still used.
            if (!DA.GetData(1, ref GHMaterial) && GHLineType.Value.t != ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material input is required for the selected line type.");
            }

            // The else branch runs when a cross-section was read or when the type is simple line.
            // For example, a simple line with no cross-section still produces output, built with
            // the default cross-section.
            if (!DA.GetData(2, ref GHCrosSection) && GHLineType.Value.t != ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-Section input is required for the selected line type.");
            }
            else
            {
                // Fresh wrappers are built from the read or default objects, and their .Value is
                // passed together with the whole line list and the chosen type.
                axisLine = new AxisLine_OBSOLETE_V5p0(GHLines, new Material_OBSOLETE_V5p0(GHMaterial).Value, new CrossSection_OBSOLETE_V5p0(GHCrosSection).Value, GHLineType.Value);
                DA.SetData(0, axisLine);
            }
        }

        /// <summary>
        /// The hidden flag keeps the component off the toolbar, while saved definitions can still
        /// load it through ComponentGuid.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMember;

        public override Guid ComponentGuid => new Guid("3bb2a0ae-63f0-423b-9537-135faaf5941d");
    }
}
