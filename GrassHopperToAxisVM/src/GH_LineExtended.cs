/*
 * Grasshopper component that builds an AXISVM line parameter for beams, ribs, trusses or simple
 * lines from curves and a long list of structural inputs. RegisterInputParams fixes 21 inputs at
 * positions 0 to 20. SolveInstance reads them back by those positions, and the menu indices in
 * AppendAdditionalMenuItems use them too, so all three must change together. SolveInstance first
 * reads every input, fills defaults and collects warnings. It stops only afterwards, if a required
 * cross-section or material is missing. Otherwise it splits polylines into straight segments,
 * passes everything to the AxisLine constructor and sets createMember on the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_LineExtended : GH_Component
    {   
        public GH_LineExtended() : base("AXISVM Line - Extended", "AxL", "AXISVM Line Component with extended parameter list",
            "AXISVM", "1. Elements") {}

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Curves rather than lines are accepted so that polylines can arrive; SolveInstance
            // splits them into single segments.
            pManager.AddCurveParameter("Line", "L", "List of Rhino Lines (note: many segments with the same properties can be stored within one AXISVM Line Parameter).",
                GH_ParamAccess.list);
            pManager[pManager.ParamCount-1].Optional = false;

            pManager.AddParameter(new MaterialParameter(), "Material", "AxMat", "Material of the line / structural member.",
                GH_ParamAccess.item);
            // Material is optional at registration because SolveInstance decides whether it is
            // needed, based on the line type and on whether both cross-sections are composite.
            pManager[pManager.ParamCount - 1].Optional = true;

            //Service Class
            pManager.AddIntegerParameter("ServiceClass", "SC", "Service class (moisture content) of timber. Valid values are 1, 2, 3.", GH_ParamAccess.item);
            // This input has no default, so when it is unconnected serviceClass stays 0. That
            // skips the kdef defaults and, for timber, triggers the ServiceClass/kdef warning.
            pManager[pManager.ParamCount - 1].Optional = true;

            //Deformation factor
            pManager.AddNumberParameter("kdef", "kdef", "Deformation factor [-] for timber members.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            //Cross-Section start
            pManager.AddParameter(new CrossSectionParameter(), "CS_Start", "CS1", "Cross-section at the lower index node. Note: this cross-section is considered all along the line/member unless the CS_End is also filled.",
                GH_ParamAccess.item);
            // The cross-section is optional at registration, but SolveInstance stops when it is
            // missing for any line type other than simple line.
            pManager[pManager.ParamCount - 1].Optional = true;

            // Cross-Section end
            pManager.AddParameter(new CrossSectionParameter(), "CS_End", "CS2",
                "Cross-section at the higher index node. Not required if the same cross-section is used along the line/member.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            // Line type
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LT", "Type of line element. Supported: Beam, Rib, Truss, Simple Line. Type is Simple Line by Default.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            // This defaults to true, so the segments are grouped into one member unless switched
            // off. The flag is written onto the AxisLine after construction, not passed to the
            // constructor.
            pManager.AddBooleanParameter("CreateMember", "Mem", "If true, lines tried to be set as one common structural element (valid for beams, ribs). If false, each line element is considered as separate structural members.", GH_ParamAccess.item, true);
            pManager[pManager.ParamCount - 1].Optional = false;

            // Beam7DOF
            pManager.AddBooleanParameter("Beam7DOF", "7DOF", "Taken into account only for LineType = Beam. Controls whether the beam has 7DOF (warping).", GH_ParamAccess.item, false);
            pManager[pManager.ParamCount - 1].Optional = false;

            // Local X Orientation
            pManager.AddParameter(new ENUM_MemberLocXOrientationParameter(), "LocalXOrientation", "LXO", "Local x direction with respect to the node with the lower index", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            // Reference
            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref",
                "Local z reference or reference index. Use zero value or no input for auto. Note: not all z references are valid for a given line. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;
            
            // Line NonLinearity - only for Truss Elements
            pManager.AddParameter(new ENUM_LineNonLinearityParameter(), "TrussNonLinType", "NL", "Nonlinear behaviour of the truss.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true; // Getting the rest of truss properties is optional

            pManager.AddNumberParameter("Resistance", "Res", "Axial resistance [kN] (absolute value) only for TrussTypes of TensionOnly and CompressionOnly.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;
            
            //Eccentricity - only for Beam or Rib Elements
            pManager.AddParameter(new AxLineEccentricityParameter(), "Eccentricity", "Ecc", "AXISVM line eccentricity settings.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            // AxisDomain 1 - Only for Rib type
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain1", "AxD1",
                "Domain index (filled if the rib connects to a domain).",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;
            
            // AxisDomain 2 - Only for Rib type
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain2", "AxD2",
                "Domain index (filled if 2 domains are required to determine the rib’s orientation, or as a backup domain, if a domain should still remain after theother one gets deleted).",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            // Friction resistance - Only for rib type
            pManager.AddNumberParameter("kx", "kx", "Friction resistance [kN/m/m] between rib and surface.",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            // Releases
            pManager.AddParameter(new AxReleasesParameter(), "StartRelease", "Rls1", "Releases at the lower index node.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            pManager.AddParameter(new AxReleasesParameter(), "EndRelease", "Rls2", "Releases at the higher index node.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;

            // Colors
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1 (default).",
                GH_ParamAccess.item);
            // The colour inputs have no Grasshopper default. SolveInstance substitutes white and
            // then maps white to -1, the no-override value.
            pManager[pManager.ParamCount - 1].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the contour color. For no override use -1 (default).",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // LineType ValList
            Converter.AddItem(6, new GH_ENUM_LineType_ValueList(), menu, "Line types", "line types (beam, rib...)");
            // The first arguments, 6, 9 and 11, are the positions of the LineType,
            // LocalXOrientation and TrussNonLinType inputs, so they must track any reordering of
            // inputs.
            Converter.AddItem(9, new GH_ENUM_MemberLocXOrientation_ValueList(), menu, "Local X directions", "member local X axis directons");
            Converter.AddItem(11, new GH_ENUM_LineNonLinearity_ValueList(), menu, "Truss nonlinearity types", "truss nonlinearity types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(),"AXISVM Line","AxL",
                "Lines and line elements that can be transferred to AXISVM",GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input parameters

            var curves = new List<Curve>();

            var lineType = new ENUM_LineType();
            var material = new Material();
            var csStart = new CrossSection();
            var csEnd = new CrossSection();
            var createMemberFlag = true;
            var lxOrientation = new ENUM_MemberLocXOrientation();
            var startLineRelease = new AxReleases();
            var endLineRelease = new AxReleases();
            var reference = new AxReference();
            // This stays null when no eccentricity is connected. The rib-eccentricity warning
            // therefore relies on && short-circuiting before it reads Value, and the constructor
            // receives lineEccentricity?.Value. Only the start eccentricity type is checked
            // against the line type.
            AxLineEccentricity lineEccentricity = null;
            var lineNonLinType = new ENUM_LineNonLinearity();
            var resistance = 0.0;
            var serviceClass = 0;
            var kdef = 0.0;
            var kx = 0.0;
            var eccDomain1 = new AxisDomain();
            var eccDomain2 = new AxisDomain();
            var beam7DOF = false;
            Color materialCol = new Color();
            Color contourCol = new Color();
            // This is set when a required cross-section or material is missing. Reading and
            // warnings still continue, and the method returns just before building anything, so
            // the output stays empty.
            bool componentExit = false;
            
            DA.GetDataList(0, curves);

            // An unsupported line type only raises a warning; processing goes on with that type.
            if (DA.GetData(6, ref lineType))
            {
                if (lineType.Value.t != ELineType.LT_TRUSS &&
                    lineType.Value.t != ELineType.LT_RIB &&
                    lineType.Value.t != ELineType.LT_BEAM &&
                    lineType.Value.t != ELineType.LT_SIMPLELINE)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Selected line type is not valid for this component. Choose truss, rib, beam or simple line.");
            }


            DA.GetData(2, ref serviceClass);

            // Getting kdef
            if (!DA.GetData(3, ref kdef))
            {
                //If DA.GetData turns "false" - meaning, the parameter was not filled: control for service class for Defaults
                if(serviceClass == 1) kdef = 0.6;
                // Example: ServiceClass 2 with kdef unconnected gives kdef 0.8. A service class of
                // 0 or 4 leaves kdef at 0.0.
                if (serviceClass == 2) kdef = 0.8;
                if (serviceClass == 3) kdef = 2.0;
            }

            // check whether beam section is compositesection
            bool isComposite_s = false;
            bool isComposite_e = false;
            // GetData returning false tells a missing input apart from a supplied one. A simple
            // line may omit the cross-section; any other type sets componentExit.
            if (!DA.GetData(4, ref csStart))
            {
                if (lineType.Value.t != ELineType.LT_SIMPLELINE)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-Section input is required for the selected line type.");
                    componentExit = true;
                }
            }
            // After an exit, composite detection is skipped and isComposite_s stays false. The
            // chained null checks guard against a missing Value or crs_param.
            if(!componentExit)
            {
                isComposite_s = csStart != null && csStart.Value != null && csStart.Value.crs_param != null && csStart.Value.crs_param.IsComposite;
            }
            // check if end section is composite or not
            if (!DA.GetData(5, ref csEnd))
            {
                // With no end section the member counts as uniform, so the end takes the start's
                // composite status.
                isComposite_e = isComposite_s;
            }
            else
            {
                isComposite_e = csEnd != null && csEnd.Value != null && csEnd.Value.crs_param != null && csEnd.Value.crs_param.IsComposite;
            }

            if (!DA.GetData(1, ref material) )
            {
                if (lineType.Value.t != ELineType.LT_SIMPLELINE)
                {
                    // Material may be omitted only when both ends are composite. Example: start
                    // composite and end not gives a mismatch, so warn and exit. Neither composite
                    // makes !isComposite_s true, so warn and exit. Both composite gives no
                    // warning.
                    if (isComposite_s != isComposite_e || !isComposite_s)  
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material input is required for the selected line type.");
                        componentExit = true;
                    }
                }
            }
            
            // Null-conditional access keeps this check from failing when no material was read.
            // Because kdef may already hold a service-class default, the warning fires only when
            // the service class is 0 or kdef is still 0.0, for example ServiceClass 4 with kdef
            // unconnected.
            if (material?.Value?.matProps != null && material.Value.matProps.MatType == EMaterialType.mtTimber && (serviceClass == 0 || kdef==0.0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"AxLine with timber material needs valid ServiceClass and kdef input.");
            }
            // Getting the rest of the parameters - Member parameter
            DA.GetData(7, ref createMemberFlag);

            DA.GetData(8, ref beam7DOF);
            
            //Getting the rest of the parameters - Line Local Orientation
            DA.GetData(9, ref lxOrientation);

            // Getting the rest of the parameters - Z Reference
            DA.GetData(10, ref reference);
            
            // Getting the rest of truss line nonlinearity parameters
            if (!DA.GetData(11, ref lineNonLinType))
            {
                // An unconnected nonlinearity input becomes ELNLT_UNDEFINED instead of keeping the
                // default-constructed enum.
                lineNonLinType = new ENUM_LineNonLinearity(ELineNonLinearity.ELNLT_UNDEFINED);
            }

            // Resistance is sent as 0.0 if no input provided
            DA.GetData(12, ref resistance);

            //Getting the rest of the parameters - Line Eccentricity
            // Warning for wrong eccentricity type
            if (DA.GetData(13, ref lineEccentricity) &&
                lineEccentricity.Value.startEccentricityType.t == ELEEccType.EccentricityType_Rib && lineType.Value.t != ELineType.LT_RIB)
            {
                //Give a warning message in the command line if wrong eccentricity type
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Eccentricity type RibDomain is valid only for Rib line type.");
            }
            
            // Getting the rest of the parameters - Axis domains, 1st and 2nd, optional inputs for Rib
            DA.GetData(14, ref eccDomain1);

            // The domains, kx and releases are read for every line type, and unconnected ones pass
            // their default-constructed values on to AxisLine.
            DA.GetData(15, ref eccDomain2);

            DA.GetData(16, ref kx);

            // Getting the rest of the parameters - Start and End Line Release
            DA.GetData(17, ref startLineRelease);

            DA.GetData(18, ref endLineRelease);

            // Getting the rest of the parameters - Colors
            if (!DA.GetData(19, ref materialCol))
            {
                materialCol = Color.FromArgb(255, 255, 255, 255); //Default no material color override value
            }

            if (!DA.GetData(20, ref contourCol))
            {
                contourCol = Color.FromArgb(255, 255, 255, 255); //Default no material color override value
            }

            // Convert colors to int values
            var matColorInt = System.Drawing.ColorTranslator.ToWin32(materialCol);
            // ToWin32 packs a colour as 0x00BBGGRR and ignores alpha, so white gives 16777215
            // (0xFFFFFF). This catches the substituted default and also turns any white input into
            // -1.
            matColorInt = matColorInt == 16777215 ? -1 : matColorInt; // Set -1 as default value if non selected
            
            var contColorInt = System.Drawing.ColorTranslator.ToWin32(contourCol);
            contColorInt = contColorInt == 16777215 ? -1 : contColorInt; // Set -1 as default value if non selected

            //---------------------------------------------------------------------------------
            // Here starts the algorithm
            if (componentExit == true) return;

            // Polylines are split into their segments so each piece becomes a straight LineCurve;
            // a three-segment polyline yields three LineCurves. Curves that are not polylines,
            // such as arcs, are added unchanged.
            var curvesList = new List<Curve>();

            // No polygon option as stated in defining the function, gh converts them to curves
            // Need to convert polyline to lines inside
            foreach (var curve in curves)
            {
                if (curve.IsPolyline())
                {
                    curve.TryGetPolyline(out Polyline crvPolyline);
                    var polyLines = crvPolyline.GetSegments();
                    foreach (var polyLine in polyLines) curvesList.Add(new LineCurve(polyLine));
                }
                else curvesList.Add(curve);
            }

            // Determine warning message for Warping releases
            
            if (!beam7DOF &&
                (startLineRelease.Value.ew.release.t != EReleaseType.ERT_RIGID ||
                 endLineRelease.Value.ew.release.t != EReleaseType.ERT_RIGID))
            {
                //Give a warning message in the command line if wrong line type
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "The beam is not 7DOF, therefore the the warping release settings will not be considered in AXISVM.");
            }

            // The ew-release warning above only informs and does not stop output. Each wrapper is
            // unwrapped to its Value here, and the colours go in as the integers computed above.
            var lineParams = new AxisLine(curvesList, lineType.Value, material.Value, csStart.Value, csEnd.Value, lxOrientation.Value, startLineRelease.Value,endLineRelease.Value, reference.Value,
                lineEccentricity?.Value,lineNonLinType.Value,resistance,serviceClass, kdef, kx, eccDomain1.Value,eccDomain2.Value, beam7DOF, matColorInt,contColorInt);
            
            // createMember is not a constructor argument, so it is set on the built object before
            // output.
            lineParams.Value.createMember = createMemberFlag;
            DA.SetData(0, lineParams);
        }

        /// <summary>
        /// Secondary exposure puts the component in the second section of its panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxLine;

        /// <summary>
        /// Grasshopper identifies the component in saved documents by this GUID, so it must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("502fd5b5-3778-4c93-af96-4e12477c0052");
    }
}
