/*
 * Packs a list of Rhino lines and their structural properties into one AXISVM line object, so
 * every segment shares the same material, cross-sections, type and settings. SolveInstance
 * validates the line type against the four supported kinds and requires a material and a start
 * cross-section unless the type is simple line. It fills defaults: a deformation factor from the
 * moisture class, tension-and-compression truss behaviour, and colour overrides in which white
 * maps to -1. Every input after the start cross-section is read, and the output is set, only in
 * the branch reached when a start cross-section arrived or the type is simple line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;

using AxisVM;


namespace GrassHopperToAxisVM
{

    /// <summary>
    /// AXG component for grasshopper.
    /// </summary>
    public class GH_LineExtended_OBSOLETE_V5p0 : GH_Component
    {

        public GH_LineExtended_OBSOLETE_V5p0()
            : base("AXISVM Line - Extended_V5p0", "AxL",
                    "AXISVM Line Component with extended parameter list",
                    "AXISVM", "Elements")
        {
        }

        /// <summary>
        /// Inputs are read by index in SolveInstance, and the menu helpers use indexes 6, 8 and 10,
        /// so the registration order here has to stay in step with both.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // List access collects all lines in a single solve, and the single item output holds
            // them all in one AXISVM line object.
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines (note: many segments with the same properties can be stored within one AXISVM Line Parameter)", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "AxMat", "Material", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddIntegerParameter("MoistureContent", "MoC", "Moisture content (service class) of timber. Valid values are 1, 2, 3.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddNumberParameter("kdef", "kdef", "Deformation factor [-] for timber members.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "CS_Start", "CS1", "Cross-section at the lower index node.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "CS_End", "CS2", "Cross-section at the higher index node.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Type of line element. Supported: Beam, Rib, Truss, Simple Line. Type is Simple Line by Default.", GH_ParamAccess.item);
            pManager[6].Optional = false;

            pManager.AddBooleanParameter("Beam7DOF", "7DOF", "Taken into account only for LineType = Beam. Controls whether the beam has 7DOF (warping).", GH_ParamAccess.item, false);
            pManager[7].Optional = false;

            pManager.AddParameter(new ENUM_MemberLocXOrientationParameter(), "LocalXOrientation", "LXO", "Local x direction with respect to the node with the lower index", GH_ParamAccess.item);
            pManager[8].Optional = false;

            pManager.AddIntegerParameter("ReferenceID", "RefID", "Local z reference index, 0 for auto. Note: not all z references are valid for a given line. The indeces start from 1. Reference must be created in AXISVM.", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddParameter(new ENUM_LineNonLinearityParameter(), "TrussNonLinType", "NL", "Nonlinear behaviour of the truss", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddNumberParameter("Resistance", "Res", "Axial resistance [kN] (absolute value) only for TrussTypes of TensionOnly and CompressionOnly", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddParameter(new AxLineEccentricityParameter_OBSOLETE_V5p0(), "Eccentricity", "Ecc", "AXISVM line eccentricity settings", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain1", "AxD1", "Domain index (filled if the rib connects to a domain)", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain2", "AxD2", "Domain index (filled if 2 domains are required to determine the rib’s orientation, or as a backup domain, if a domain should still remain after theother one gets deleted)", GH_ParamAccess.item);
            pManager[14].Optional = true;

            pManager.AddNumberParameter("kx", "kx", "Friction resistance [kN/m/m] between rib and surface.", GH_ParamAccess.item);
            pManager[15].Optional = true;

            pManager.AddParameter(new AxReleasesParameter_OBSOLETE_V5p0(), "StartRelease", "Rls1", "Releases at the lower index node", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddParameter(new AxReleasesParameter_OBSOLETE_V5p0(), "EndRelease", "Rls2", "Releases at the higher index node", GH_ParamAccess.item);
            pManager[17].Optional = true;

            // The "-1" in this help text is the integer the component produces. White, including
            // the default used when nothing is wired, is turned into -1 in SolveInstance.
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1 (default).", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the contour color. For no override use -1 (default).", GH_ParamAccess.item);
            pManager[19].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The numbers match the indexes of the LineType, LocalXOrientation and TrussNonLinType
            // inputs registered above.
            Converter.AddItem(6, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib...)");
            Converter.AddItem(8, new GH_ENUM_MemberLocXOrientation_ValueList(), menu, "Local X directions", "member local X axis directons");
            Converter.AddItem(10, new GH_ENUM_LineNonLinearity_ValueList(), menu, "Truss nonlinearity types", "truss nonlinearity types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AXISVM Line", "AxL", "Lines and line elements that can be transferred to AXISVM", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Line> InRhinoLines = new List<Line>();
            ENUM_LineType LineType = new ENUM_LineType();
            Material_OBSOLETE_V5p0 Material = new Material_OBSOLETE_V5p0();
            CrossSection_OBSOLETE_V5p0 CsStart = new CrossSection_OBSOLETE_V5p0(), CsEnd = new CrossSection_OBSOLETE_V5p0();
            ENUM_MemberLocXOrientation LocalXOrientation = new ENUM_MemberLocXOrientation();
            AxReleases_OBSOLETE_V5p0 StartRelease = new AxReleases_OBSOLETE_V5p0(), EndRelease = new AxReleases_OBSOLETE_V5p0();
            int ReferenceID = 0;
            // Eccentricity starts as null rather than as a fresh object and stays null when the
            // input is empty, which is why the constructor call tests it before reading Value.
            AxLineEccentricity_OBSOLETE_V5p0 Eccentricity = null;
            ENUM_LineNonLinearity TrussNonLinType = new ENUM_LineNonLinearity();
            double Resistance = 0.0;

            int MC = 0;
            double kdef = 0.0;
            double kx = 0.0;
            AxisDomain_OBSOLETE_V5p0 dom1 = new AxisDomain_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 dom2 = new AxisDomain_OBSOLETE_V5p0();
            bool Beam7DOF = false;

            Color MaterialColor = default(Color);
            Color ContourColor = default(Color);

            if (!DA.GetDataList(0, InRhinoLines)) { }
            // The type check runs only when a type was read. It rejects any type other than simple
            // line, rib, beam or truss with an error message, but the solve continues.
            if (!DA.GetData(6, ref LineType)) { }
            else if (LineType.Value.t != ELineType.LT_SIMPLELINE && LineType.Value.t != ELineType.LT_RIB && LineType.Value.t != ELineType.LT_BEAM && LineType.Value.t != ELineType.LT_TRUSS)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");
            // Only a simple line may omit the material; for the other types, a missing material
            // adds an error message.
            if (!DA.GetData(1, ref Material) && LineType.Value.t != ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Material input is required for the selected line type.");
            }
            if (!DA.GetData(2, ref MC)) { }
            // An explicit kdef always wins. Otherwise the moisture class picks it: MC 2 gives 0.8
            // and MC 3 gives 2.0, while an unwired MC (still 0) or any value outside 1 to 3 leaves
            // kdef at 0.0.
            if (!DA.GetData(3, ref kdef))
            {
                // default values
                if (MC == 1) kdef = 0.6;
                if (MC == 2) kdef = 0.8;
                if (MC == 3) kdef = 2.0;
            }
            // A missing start cross-section is an error except for simple lines. In that error
            // case the else branch is skipped, so no later inputs are read and no output is set. A
            // simple line without CS1 still enters the else branch.
            if (!DA.GetData(4, ref CsStart) && LineType.Value.t != ELineType.LT_SIMPLELINE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cross-Section input is required for the selected line type.");
            }
            else
            {
                // An unsupplied end cross-section stays the freshly constructed default; nothing
                // here copies the start section into it.
                if (!DA.GetData(5, ref CsEnd)) { }
                if (!DA.GetData(7, ref Beam7DOF)) { }
                if (!DA.GetData(8, ref LocalXOrientation)) { }
                if (!DA.GetData(9, ref ReferenceID)) { }
                // Truss nonlinearity defaults to tension and compression whatever the line type,
                // so non-truss lines also carry this value into the constructor.
                if (!DA.GetData(10, ref TrussNonLinType))
                {
                    // default value
                    TrussNonLinType = new ENUM_LineNonLinearity(ELineNonLinearity.lnlTensionAndCompression);
                }

                if (!DA.GetData(11, ref Resistance)) { }

                // The check reads startEccentricityType: a start eccentricity of rib type combined
                // with any line type other than rib reports an error.
                if (!DA.GetData(12, ref Eccentricity)) { }
                else if (Eccentricity.Value.startEccentricityType.t == ELEEccType.EccentricityType_Rib && LineType.Value.t != ELineType.LT_RIB)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Eccentricity type RibDomain is valid only for Rib line type.");
                if (!DA.GetData(13, ref dom1)) { }
                if (!DA.GetData(14, ref dom2)) { }
                if (!DA.GetData(15, ref kx)) { }

                if(!DA.GetData(16, ref StartRelease)) { }
                if(!DA.GetData(17, ref EndRelease)) { }

                // Unwired colours fall back to opaque white, which the conversion below turns into
                // -1, the same result as choosing white explicitly.
                if (!DA.GetData(18, ref MaterialColor)) 
                    MaterialColor = Color.FromArgb(255,255,255,255);
                if (!DA.GetData(19, ref ContourColor))
                    ContourColor = Color.FromArgb(255,255,255,255);

                // ToWin32 packs the colour as 0x00BBGGRR and drops alpha, so white gives 16777215
                // and becomes -1, while pure red (255,0,0) gives 255 and is passed on unchanged.
                // Any white, even a semi-transparent one, therefore reads as no override.
                int materialColor = ColorTranslator.ToWin32(MaterialColor) == 16777215 ? -1 : ColorTranslator.ToWin32(MaterialColor);
                int contourColor = ColorTranslator.ToWin32(ContourColor) == 16777215 ? -1 : ColorTranslator.ToWin32(ContourColor);
                // Note: -1 is iInvisibleColor, however, no matter how white is set, result will be viewed as white in every instance (material color, save all ...)
                // So, -1 is considered as white for the component and AxisLine.

                AxisLine_OBSOLETE_V5p0 OutRhinoLines = new AxisLine_OBSOLETE_V5p0(
                    InRhinoLines, LineType.Value, Material.Value, CsStart.Value, CsEnd.Value, 
                    LocalXOrientation.Value, StartRelease.Value, EndRelease.Value, ReferenceID,
                    Eccentricity != null ? Eccentricity.Value : null, TrussNonLinType.Value, Resistance, MC, kdef, kx,
                    dom1.Value, dom2.Value, Beam7DOF, materialColor, contourColor);

                DA.SetData(0, OutRhinoLines);
            }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxLine;
            }
        }

        public override Guid ComponentGuid
        {
            // The GUID identifies this component in saved definitions, so it has to stay fixed.
            get { return new Guid("c7cd6116-e23e-a8af-424a-aff16437e560"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps the component off the toolbar while existing definitions
                // can still load it.
                return GH_Exposure.hidden;
            }
        }
    }
}
