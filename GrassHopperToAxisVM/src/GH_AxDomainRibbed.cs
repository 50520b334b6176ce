/*
 * Builds a ribbed AxisDomain. It uses the same contour, hole, reference and colour handling as the
 * plain domain, plus a numeric constant thickness and eccentricity, a rib origin, and height,
 * width, spacing and eccentricity settings for ribs in x and y. SolveInstance reads inputs by the
 * indices fixed in RegisterInputParams. It returns early with a warning and no output for a
 * membrane or unknown surface type, for the Mid auto-eccentricity type in either direction, or for
 * an open contour. Hole pieces are grouped into closed PolyCurves and filtered by the contour's
 * bounding box before all values go to the ribbed AxisDomain constructor.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;
using AxisVM;
using System.Runtime.CompilerServices;


namespace GrassHopperToAxisVM
{
    public class GH_AxDomainRibbed : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxDomainRibbed class.
        /// </summary>
        public GH_AxDomainRibbed()
          : base("AXISVM Domain - Ribbed", "AxD_R", "AXISVM Ribbed Domain",
                 "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The trailing index comments must match the DA.GetData indices in SolveInstance and
            // the Optional flags below; inserting an input shifts every later index.
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. " +
                 "For more domains, use Graft modifier (each domain contour must have a separate data tree branch). " +
                 "Vertices must be in-plane.", GH_ParamAccess.list); //0
            
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", 
                 GH_ParamAccess.item); //1

            // The default comes from Structs.AxDomainThickness.Default, so an unconnected T yields
            // that thickness rather than the 0 that SolveInstance starts with.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain",
                 GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x); //2

            pManager.AddParameter(new MaterialParameter(), "Material", "Mat", "Material of the domain. Concrete material is required.",
                 GH_ParamAccess.item); //3

            // No default is registered, so an unconnected DEcc leaves ec at its initial 0 in
            // SolveInstance.
            pManager.AddNumberParameter("DomConstEcc", "DEcc", "Constant eccentricity of the domain [m]",
                                                      GH_ParamAccess.item); //4

            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. " +
                "Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. " +
                "For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).",
                GH_ParamAccess.list); //5

            // The origin defaults to the world origin and is hidden from the viewport preview by
            // HideParameter(6) below.
            pManager.AddPointParameter("Origin", "O", "Origin considered when generating ribs", GH_ParamAccess.item, Point3d.Origin); //6

            // Rib heights, widths and spacings default to 0 in both directions, and this component
            // passes them to AxisDomain without any range check.
            pManager.AddNumberParameter("xh", "xh", "Height of the rib (including slab) [m] - x", GH_ParamAccess.item, 0); //7

            pManager.AddNumberParameter("xb", "xb", "Width of the rib [m] - x", GH_ParamAccess.item, 0); //8

            pManager.AddNumberParameter("xd", "xd", "Spacing of the ribs [m] - x", GH_ParamAccess.item, 0); //9

            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter() , "xRibAutoEccType", "xAET", 
                     "Eccentricity of x directional ribs", GH_ParamAccess.item); //10

            // Custom rib eccentricities have no registered default, so unconnected they stay at
            // the initial 0.
            pManager.AddNumberParameter("xRibEcc", "xREcc", "Custom eccentricity (only if AutoEccentricityType is custom) [m] - x direction", 
                                                     GH_ParamAccess.item); //11

            pManager.AddNumberParameter("yh", "yh", "Height of the rib (including slab) [m] - y ", GH_ParamAccess.item, 0); //12

            pManager.AddNumberParameter("yb", "yb", "Width of the rib [m] - y", GH_ParamAccess.item, 0); //13

            pManager.AddNumberParameter("yd", "yd", "Spacing of the ribs [m] - y", GH_ParamAccess.item, 0); //14

            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(), "yRibAutoEccType", "yAET",
                     "Eccentricity of y directional ribs", GH_ParamAccess.item); //15

            pManager.AddNumberParameter("yRibEcc", "yEcc", "Custom eccentricity (only if AutoEccentricityType is custom) [m] - y direction", 
                                                    GH_ParamAccess.item); //16

            // The default is false, so ribs are virtual unless this is set.
            pManager.AddBooleanParameter("ActualRibs", "AR", "Is the rib actual (=true) or virtual (=false)?", GH_ParamAccess.item, false); //17

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.",
                                                     GH_ParamAccess.item); //18

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.",
                     GH_ParamAccess.item); //19

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item); //20

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item); //21

            // Only the first four inputs are required; every rib, reference and colour input may
            // be left unconnected.
            pManager[0].Optional = false; // contour curve
            pManager[1].Optional = false; // surface type
            pManager[2].Optional = false; // constant thickness
            pManager[3].Optional = false; // material
            pManager[4].Optional = true; // domain constant eccentricity
            pManager[5].Optional = true; // hole curves
            pManager[6].Optional = true; // origin
            pManager[7].Optional = true; // xh
            pManager[8].Optional = true; // xb
            pManager[9].Optional = true; // xd
            pManager[10].Optional = true; // xRibAutoEccType
            pManager[11].Optional = true; // xRibEcc
            pManager[12].Optional = true; // yh 
            pManager[13].Optional = true; // yb
            pManager[14].Optional = true; // yd
            pManager[15].Optional = true; // yRibAutoEccType
            pManager[16].Optional = true; // yRibEcc
            pManager[17].Optional = true; // actual ribs
            pManager[18].Optional = true; // Reference X
            pManager[19].Optional = true; // Reference Z
            pManager[20].Optional = true; // Material Color
            pManager[21].Optional = true; // Contour Color

            // Hiding the origin keeps its point out of the Rhino preview while it still feeds the
            // solve.
            pManager.HideParameter(6); // origin
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            // Indices 10 and 15 match the x and y rib eccentricity type inputs, so each menu value
            // list pairs with its own input.
            Converter.AddItem(10, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Eccentricity types of ribs (x)", 
                "auto eccentricity types of ribs");
            Converter.AddItem(15, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Eccentricity types of ribs (y)",
                "auto eccentricity types of ribs");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Ribbed Domain", "AxD_R", "AXISVM ribbed domain", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // INPUT LISTS
            List<GH_Curve> contours = new List<GH_Curve>();
            List<GH_Curve> holes = new List<GH_Curve>();

            // Unlike the plain domain, the surface type starts as a default-constructed value. If
            // input 1 yields nothing, the membrane check below is skipped and this value is passed
            // on unchanged.
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double thickness = 0;

            // Unset is only a starting value, since the registered world-origin default normally
            // replaces it when input 6 is read.
            Point3d origin = Point3d.Unset;

            ENUM_AutoExcentricityType xAutoEccType = new ENUM_AutoExcentricityType();
            ENUM_AutoExcentricityType yAutoEccType = new ENUM_AutoExcentricityType();

            Material material = null;

            double ec = 0;
            
            double xh = 0;
            double xb = 0;
            double xd = 0;

            double yh = 0;
            double yb = 0;
            double yd = 0;

            double xRibEcc = 0;
            double yRibEcc = 0;
            bool actualRibs = false;

            AxReference xAxReference = new AxReference();
            AxReference zAxReference = new AxReference();

            System.Drawing.Color MaterialColor = System.Drawing.Color.FromArgb(0,0,0,0);
            System.Drawing.Color ContourColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);

            // INPUTS
            // Contours
             // 0. Contour
            DA.GetDataList(0, contours);

            // 1. Surface Type
            if (DA.GetData(1, ref surfaceType))
            {
                // Membrane and unknown surface types are rejected before any other input is read,
                // so the component returns with no output for them.
                if (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress
                    || surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Surface element type is invalid for this domain type.");
                    return;
                }
            }

            // 2. Constant thickness
            DA.GetData(2, ref thickness);

            // 3. Material
            DA.GetData(3, ref material);

            // 4. Domain const Eccentricity
            DA.GetData(4, ref ec);

            // 5. Holes
            DA.GetDataList(5, holes);

            // Ribs
            // 6. Origin
            DA.GetData(6, ref origin);

            // 7. xh
            DA.GetData(7, ref xh);
            // 8. xb
            DA.GetData(8, ref xb);
            // 9. xd
            DA.GetData(9, ref xd);
            // 10. xAutoEccType
            DA.GetData(10, ref xAutoEccType);
            // 11. xEcc
            DA.GetData(11, ref xRibEcc);
            // 12. yh 
            DA.GetData(12, ref yh);
            // 13. yb
            DA.GetData(13, ref yb);
            // 14. yd
            DA.GetData(14, ref yd);
            // 15. yAutoEccType
            DA.GetData(15, ref yAutoEccType);
            // This runs after both type inputs are read and before yRibEcc. Mid in either
            // direction stops the solve with no output, and the check also applies to the
            // default-constructed values when input 10 or 15 yields nothing.
            if (xAutoEccType.Value.t == AxisVM.EAutoExcentricityType.AUTO_ECC_MID_MID || yAutoEccType.Value.t == AxisVM.EAutoExcentricityType.AUTO_ECC_MID_MID)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Auto Eccentricity Type: Mid. Choose an other type.");
                return;
            }
            // 16. yEcc
            DA.GetData(16, ref yRibEcc);

            // 17. Actual Ribs
            DA.GetData(17, ref actualRibs);

            // 18-19. References
            DA.GetData(18, ref xAxReference);
            DA.GetData(19, ref zAxReference);

            // 20-21. Colours
            if (!DA.GetData(20, ref MaterialColor))
            {
                // As in the plain domain, unconnected colours become opaque white, which maps to
                // -1 below.
                MaterialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }
            if (!DA.GetData(21, ref ContourColor))
            {
                ContourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }

            // The Win32 value is R + G·256 + B·65536 with alpha dropped. White (16777215) becomes
            // -1, while green (0,255,0) gives 65280 and is kept.
            int MaterialColorConv = System.Drawing.ColorTranslator.ToWin32(MaterialColor) == 16777215 ? -1
                : System.Drawing.ColorTranslator.ToWin32(MaterialColor);
            int ContourColorConv = System.Drawing.ColorTranslator.ToWin32(ContourColor) == 16777215 ? -1
                : System.Drawing.ColorTranslator.ToWin32(ContourColor);

            // OUTPUT

            List<Curve> curves = new List<Curve>();
            // Null items stay as null so Converter sees the input's full item count.
            foreach (GH_Curve contour in contours) curves.Add(contour != null ? contour.Value : null);
            List<Curve> contourCurves = Converter.ExplodePolylinesInCurveList(curves);

            // An open or missing contour ends the solve here, after all other inputs have already
            // been read.
            if (!Converter.IsClosedCurveList(contourCurves))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Polyline: input is missing / not closed.");
                return;
            }

            // Holes are later checked only against this axis-aligned box around all contour
            // pieces.
            BoundingBox contourBoundingBox = new BoundingBox();
            foreach (Curve contourCurve in contourCurves)
            {
                contourBoundingBox.Union(contourCurve.GetBoundingBox(true));
            }

            List<Curve> curves1 = new List<Curve>();
            foreach (GH_Curve hole in holes) curves1.Add(hole != null ? hole.Value : null);
            List<Curve> holeCurvesList = Converter.ExplodePolylinesInCurveList(curves1);
            List<PolyCurve> PolyCurvesSeparated = new List<PolyCurve>();

            // Explode hole curves and separate per PolyCurves
            PolyCurve par = new PolyCurve();
            bool outside_flag = false;
            // Pieces are appended in list order until par closes, then it is kept or rejected and
            // a new PolyCurve is started. Trailing pieces that never close are dropped, so pieces
            // A, B, C where A+B closes give one hole, and C is ignored.
            foreach (var hole in holeCurvesList)
            {
                par.Append(hole);
                if (par.IsClosed)
                {
                    if (contourBoundingBox.Contains(par.GetBoundingBox(true)))
                    {
                        PolyCurvesSeparated.Add(par);
                    }
                    else
                    {
                        // The flag keeps this warning to a single message and also blocks the
                        // no-closed-hole warning below.
                        if (!outside_flag)
                        {
                            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Hole is out of domain contour in one or more cases. " +
                                    "The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). " +
                                    "Cross-check the input data structure and/or geometry.");
                            outside_flag = true;
                        }
                    }
                    par = new PolyCurve();
                }
            }

            /// Issue a warning, if hole list is not empty and contains proper data but no PolyCurve has been defined
            if (holes.Count > 0 && holes.TrueForAll(x => x != null) && PolyCurvesSeparated.Count == 0 && !outside_flag)
            {
                // The condition fails when any Holes item is null, so a list containing a null
                // never raises this message.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no closed hole contour detected. Review the Holes input.");
            }

            // Unlike the plain domain, material is passed with ?., so a missing material reaches
            // the constructor as null. Thickness and eccentricities go in as plain doubles, and
            // the uint casts turn a -1 colour into 4294967295.
            AxisDomain ribbedDomain = new AxisDomain(contourCurves, surfaceType.Value, thickness, material?.Value, ec, PolyCurvesSeparated, origin, xAutoEccType.Value, yAutoEccType.Value, xh, xb, xd, xRibEcc, yh, yb, yd,
                                          yRibEcc, actualRibs, (uint)MaterialColorConv, (uint)ContourColorConv, xAxReference.Value, zAxReference.Value);

            DA.SetData(0, ribbedDomain);
        }

        /// <summary>
        /// Tertiary section, flagged obscure so that Grasshopper keeps the component out of the
        /// normal toolbar display.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDomainRibbed;
            }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions locate this component by this GUID, so it must not change.
            get { return new Guid("{6df008cd-e081-425c-b5ad-9cc2d395e4e8}"); }
        }
    }
}
