/*
 * Grasshopper component that turns a closed contour, optional hole curves, slab properties and a
 * rib layout (origin, direction, spacing, rib material, cross-section, eccentricity and shear
 * options) into one AxisDomain value on its single output. RegisterInputParams sets up twenty
 * input slots by position, and SolveInstance reads them back by the same indices, so the two
 * methods must change together. SolveInstance first rejects membrane and unknown surface types. It
 * then turns the colors into override values, checks the contour, groups hole pieces into closed
 * polycurves tested against the contour's bounding box, and builds the domain. A contour error
 * stops the solve, but hole errors only add a message and the domain is still output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomainCompositeRib : GH_Component
    {
        /// <summary>
        /// The base call passes name, nickname, description, then the "AXISVM" tab and the "1.
        /// Elements" panel where Grasshopper lists the component.
        /// </summary>
        public GH_AxDomainCompositeRib()
          : base("AXISVM Domain - Composite Rib", "AxD_CR", "AXISVM Domain with composite ribs", "AXISVM", "1. Elements")
        {

        }

        /// <summary>
        /// Each pManager[n] right after an Add refers to the slot just registered, and
        /// SolveInstance reads the same numbers, so inserting or reordering a parameter shifts
        /// every later index in both methods.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. For more domains, use Graft modifier (each domain contour must have a separate data tree branch). Vertices must be in-plane.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The default thickness comes from Structs.AxDomainThickness.Default, so the slot
            // carries a value even when nothing is connected.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;

            pManager.AddParameter(new MaterialParameter(), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddNumberParameter("DomConstEcc", "DEcc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddPointParameter("Origin", "O", "Origin of the grid (coordinates in [m])", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Directions", "Dir", "Axis direction", GH_ParamAccess.item);
            pManager[7].Optional = false;

            pManager.AddNumberParameter("Distance", "D", "Distance between ribs [m]", GH_ParamAccess.item);
            pManager[8].Optional = false;

            pManager.AddParameter(new MaterialParameter(new Material()), "RibMaterial", "RMat", "Material of the rib", GH_ParamAccess.item);
            pManager[9].Optional = false;

            pManager.AddParameter(new CrossSectionParameter(), "RibCrossSection", "RCS", "Cross-section of the rib", GH_ParamAccess.item);
            pManager[10].Optional = false;

            pManager.AddParameter(new ENUM_DomainCompRibEccTypeParameter(), "RibEccType", "REccT", "Type of the rib eccentricity", GH_ParamAccess.item);
            pManager[11].Optional = false;

            pManager.AddNumberParameter("RibConstEcc", "REcc", "Constant eccentricity for ribs [m]", GH_ParamAccess.item, 0);
            pManager[12].Optional = true;

            pManager.AddBooleanParameter("ActualRibs", "AR", "If True, actual rib elements will be created, otherwise virtual ribs are considered.", GH_ParamAccess.item, false);
            pManager[13].Optional = true;

            // SolveInstance passes HasCustomShear and CustomShear to AxisDomain as they are,
            // whatever ActualRibs holds.
            pManager.AddBooleanParameter("HasCustomShear", "HCSh", "Has custom Shear (considered only if Actual Ribs = True)", GH_ParamAccess.item, false);
            pManager[14].Optional = true;

            pManager.AddNumberParameter("CustomShear", "Sh", "Value of the custom shear [kN/m/m] (only if Actual Ribs = True and HasCustomShear = True)", GH_ParamAccess.item, 0);
            pManager[15].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[19].Optional = true;


            // Hides the preview of the Origin input (index 6), so the grid origin point is not
            // drawn in the viewport.
            pManager.HideParameter(6);

        }

        /// <summary>
        /// Each menu entry is tied by index to an enumerated input: 1 surface type, 7 direction, 11
        /// rib eccentricity type, so these numbers must follow the order in RegisterInputParams.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "axis directions");
            Converter.AddItem(11, new GH_ENUM_DomainCompRibEccType_ValueList(), menu, "Rib eccentricity types", "rib eccentricity types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain - Composite Rib", "AxD_CR", "AXISVM Domain with composite ribs", GH_ParamAccess.item);
        }

        /// <summary>
        /// If a GetData call finds no value, the local keeps its initial value, so empty numeric
        /// inputs fall back to 0 and the colors are replaced below.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Curve> gh_contour = new List<GH_Curve>();
            List<GH_Curve> gh_holes = new List<GH_Curve>();
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double thickConst = 0;
            Material material = null;
            double domEcc = 0;
            Point3d origin = Point3d.Unset;
            ENUM_XYDirection directions = new ENUM_XYDirection();
            double distance = 0;
            Material rMaterial = new Material();
            CrossSection rCrossSection = new CrossSection();
            ENUM_DomainCompRibEccType rEccType = new ENUM_DomainCompRibEccType();
            bool hasCustomShear = false;
            double customShear = 0;
            bool actualRibs = false;
            double rEcc = 0;
            AxReference refX = new AxReference();
            AxReference refZ = new AxReference();
            Color _materialColor = new Color();
            Color _contourColor = new Color();

            DA.GetDataList(0, gh_contour);
            // The surface type is checked before any other input is read, and membrane strain,
            // membrane stress or unknown stop the solve with no output. If the input gives no
            // value, GetData returns false and the check is skipped.
            if (DA.GetData(1, ref surfaceType)
                && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress || surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                return;
            }
            DA.GetData(2, ref thickConst);
            DA.GetData(3, ref material);
            DA.GetData(4, ref domEcc);
            DA.GetDataList(5, gh_holes);
            DA.GetData(6, ref origin);
            DA.GetData(7, ref directions);
            DA.GetData(8, ref distance);
            DA.GetData(9, ref rMaterial);
            DA.GetData(10, ref rCrossSection);
            DA.GetData(11, ref rEccType);
            DA.GetData(12, ref rEcc);
            DA.GetData(13, ref actualRibs);
            DA.GetData(14, ref hasCustomShear);
            DA.GetData(15, ref customShear);
            DA.GetData(16, ref refX);
            DA.GetData(17, ref refZ);
            // An unset color falls back to opaque white, which the next lines treat as no
            // override.
            if (!DA.GetData<Color>(18, ref _materialColor))
                _materialColor = Color.FromArgb(255, 255, 255, 255);
            if (!DA.GetData<Color>(19, ref _contourColor))
                _contourColor = Color.FromArgb(255, 255, 255, 255);

            // ToWin32 drops alpha and packs the color as 0x00BBGGRR, so white gives 0xFFFFFF =
            // 16777215 and maps to -1, while pure red (255,0,0) gives 255 and is kept. A connected
            // white color is therefore also read as no override.
            int materialColor = ColorTranslator.ToWin32(_materialColor) == 16777215 ? -1 : ColorTranslator.ToWin32(_materialColor);
            int contourColor = ColorTranslator.ToWin32(_contourColor) == 16777215 ? -1 : ColorTranslator.ToWin32(_contourColor);

            // Null wrappers become null entries via c?.Value. The list then goes through
            // Converter.ExplodePolylinesInCurveList and Converter.IsClosedCurveList, and a failed
            // check ends the solve before any hole is handled.
            List<Curve> contour = new List<Curve>();
            foreach (GH_Curve c in gh_contour)
                contour.Add(c?.Value);
            contour = Converter.ExplodePolylinesInCurveList(contour, false);
            if (!Converter.IsClosedCurveList(contour))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed.");
                return;
            }
            // The union of each contour piece's bounding box gives an axis-aligned box used only
            // as a coarse test for holes, so a hole inside the box but outside the real contour
            // still passes.
            BoundingBox domainBB = BoundingBox.Empty;
            foreach (Curve c in contour)
            {
                domainBB.Union(c.GetBoundingBox(true));
            }
            List<Curve> holes = new List<Curve>();
            foreach (GH_Curve c in gh_holes)
                holes.Add(c?.Value);

            holes = Converter.ExplodePolylinesInCurveList(holes, false);
            List<PolyCurve> holesPolyCurves = new List<PolyCurve>();
            PolyCurve tempPC = new PolyCurve();
            bool outOfDomainError = false;
            // Pieces are appended in input order until the running PolyCurve closes. For example,
            // the four segments of a rectangle close on the fourth append and become one hole.
            // Pieces left after the last closure never form a hole and are dropped, with no
            // message if any hole was found.
            foreach (Curve c in holes)
            {
                tempPC.Append(c);
                if (tempPC.IsClosed)
                {
                    if (domainBB.Contains(tempPC.GetBoundingBox(true)))
                    {
                        holesPolyCurves.Add(tempPC);
                    }
                    else
                    {
                        // The flag limits the out-of-domain error to one message per solve.
                        // Rejected holes are left out, but the domain is still built.
                        if (!outOfDomainError)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Hole is out of domain contour in one or more cases. The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). Cross-check the input data structure and/or geometry.");
                            outOfDomainError = true;
                        }
                    }
                    tempPC = new PolyCurve(); // Reset tempPC for the next closed polycurve
                }
            }
            
            // The missing-hole error fires only when Holes had items, none of them null, no closed
            // group formed and no out-of-domain error was raised. It does not stop the output.
            if (gh_holes.Count > 0//Ensure the input exists
                && (gh_holes.TrueForAll(x => x != null)//Ensure all items in the wrapper/component are not null
                && holesPolyCurves.Count == 0// Ensure no closed hole
                && !outOfDomainError)// Ensure the error is not raised by the previous validation
                   )
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no closed hole contour detected. Review the Holes input.");

            // material?.Value passes null when no domain material arrived. The color ints are cast
            // to uint, which turns -1 into 0xFFFFFFFF under C#'s default unchecked arithmetic.
            AxisDomain axD = new AxisDomain(contour, surfaceType.Value, thickConst, material?.Value, domEcc, holesPolyCurves, origin, directions.Value, distance, rMaterial.Value, rCrossSection.Value, rEccType.Value, hasCustomShear, customShear, actualRibs, rEcc, (uint)materialColor, (uint)contourColor, refX.Value, refZ.Value);
            DA.SetData(0, axD);
        }

        /// <summary>
        /// Places the component in the tertiary group of its panel, with the obscure flag added.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;
        protected override Bitmap Icon => Properties.Resource1.ic_AxDomainComposite;

        /// <summary>
        /// Grasshopper uses this GUID to match saved definitions to this class, so changing it
        /// breaks loading of existing files that use the component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("d13807a8-7d49-4643-b052-729c1ea4ffd2"); }
        }
    }
}
