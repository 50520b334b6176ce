/*
 * Builds an AxisDomain from Grasshopper inputs: a closed contour, surface type, thickness,
 * material, eccentricity, optional holes, local axis references and colour overrides.
 * SolveInstance reads each input by the index that RegisterInputParams gives it. It then converts
 * the colours to Win32 integers, with white meaning no override, and explodes the contour and hole
 * curves through Converter. It stops with a warning if the contour is not closed, and groups hole
 * pieces into closed PolyCurves, keeping only those whose bounding box lies within the contour's.
 * The finished domain goes to the single output registered in RegisterOutputParams.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;
using AxisVM;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomain : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxDomain class.
        /// </summary>
        public GH_AxDomain()
          : base("AXISVM Domain", "AxD", "Component for changing PolyLine to normal AXISVM domains",
                 "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // List access lets one contour be made of several curves. The trailing index numbers
            // are the ones SolveInstance reads with DA.GetData, so reordering registrations needs
            // matching changes there and in the Optional flags below.
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. " +
                "For more domains, use Graft modifier (each domain contour must have a separate data tree branch). " +
                "Vertices must be in-plane.", GH_ParamAccess.list); //0

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: membrane, plate or shell.", 
                GH_ParamAccess.item); //1
            
            pManager.AddParameter(new AxDomainThicknessParameter(new AxDomainThickness()), "Thickness", "T", 
                "Constant or variable thickness [m] for domains. Simply connect a number to define constant thickness.", GH_ParamAccess.item); //2

            pManager.AddParameter(new MaterialParameter(new Material()), "Material", "Mat", "Material of the domain.",
                GH_ParamAccess.item); //3

            pManager.AddParameter(new AxDomainEccentricityParameter(), "Eccentricity", "Ecc", 
                "Custom domain eccentricity (constant or variable) [m]. Simply connect a number to define constant eccentricity.", GH_ParamAccess.item); //4

            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. " +
                "Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. " +
                "For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).",
                GH_ParamAccess.list); //5

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.",
                                                      GH_ParamAccess.item); //6

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.",
                     GH_ParamAccess.item); //7
            
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item); //8

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item); //9
            
            // Indices follow registration order. Contour, surface type, thickness and material are
            // required; the rest may stay unconnected and keep the initial values set in
            // SolveInstance.
            pManager[0].Optional = false; // contour curve
            pManager[1].Optional = false; // surface type
            pManager[2].Optional = false; // thickness
            pManager[3].Optional = false; // material
            pManager[4].Optional = true; // eccentricity
            pManager[5].Optional = true; // hole curves
            pManager[6].Optional = true; // Reference X
            pManager[7].Optional = true; // Reference Z
            pManager[8].Optional = true; // Material Color
            pManager[9].Optional = true; // Contour Color
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 matches the SurfaceType input, so the value list offered from the context
            // menu is paired with that input.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain", "AxD", "Domain with AXISVM parameters", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // INPUT LIST
            List<GH_Curve> contours = new List<GH_Curve>();
            List<GH_Curve> holes = new List<GH_Curve>();

            // These initial values are what remain when an optional input is unconnected, because
            // GetData leaves the ref variable unchanged when it returns false. Plate is the
            // fallback surface type.
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType(AxisVM.ESurfaceType.ST_PLATE);
            Material material = null;

            AxDomainThickness thickness = new AxDomainThickness();
            AxDomainEccentricity ec = new AxDomainEccentricity();

            AxReference xAxReference = new AxReference();
            AxReference zAxReference = new AxReference();

            System.Drawing.Color MaterialColor = System.Drawing.Color.FromArgb(0,0,0,0);
            System.Drawing.Color ContourColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);

            // INPUTS
            // Contours
            // 0. Contours
            DA.GetDataList(0, contours);

            // 1. Surface Type
            DA.GetData(1, ref surfaceType);

            // 2. Thickness
            DA.GetData(2, ref thickness);

            // 3. Material
            DA.GetData(3, ref material);

            // 4. Domain Eccentricity
            DA.GetData(4, ref ec);

            // 5. Holes
            DA.GetDataList(5, holes);

            // 6-7. References
            DA.GetData(6, ref xAxReference);
            DA.GetData(7, ref zAxReference);

            // 8-9. Colours
            if (!DA.GetData(8, ref MaterialColor))
            {
                MaterialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }
            if (!DA.GetData(9, ref ContourColor))
            {
                ContourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }

            // ToWin32 packs the colour as R + G·256 + B·65536 and drops alpha, so white gives
            // 16777215 and is replaced by -1. Pure red gives 255 and pure blue 16711680, and both
            // are kept. A white colour that is wired in on purpose is also treated as no override.
            int MaterialColorConv = System.Drawing.ColorTranslator.ToWin32(MaterialColor) == 16777215 ? -1
                : System.Drawing.ColorTranslator.ToWin32(MaterialColor);
            int ContourColorConv = System.Drawing.ColorTranslator.ToWin32(ContourColor) == 16777215 ? -1
                : System.Drawing.ColorTranslator.ToWin32(ContourColor);

            // OUTPUT
            // Convert contour curves to curves, make single
            List<Curve> curves = new List<Curve>();
            // Null items stay in the list as null, so Converter receives the same item count as
            // the input.
            foreach (GH_Curve contour in contours) curves.Add(contour != null ? contour.Value : null);
            List<Curve> contourCurves = Converter.ExplodePolylinesInCurveList(curves);

            // Returning here leaves the output empty for this solve iteration.
            if (!Converter.IsClosedCurveList(contourCurves))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Polyline: input is missing / not closed.");
                return;
            }

            // Hole placement is later tested only against this axis-aligned union of the contour
            // pieces' boxes, not against the contour curve itself.
            BoundingBox contourBoundingBox = new BoundingBox();
            foreach (Curve contourCurve in contourCurves)
            {
                contourBoundingBox.Union(contourCurve.GetBoundingBox(true));
            }

            // Convert hole curves to PolyCurves
            List<Curve> curves1 = new List<Curve>();
            foreach (GH_Curve hole in holes) curves1.Add(hole != null ? hole.Value : null);
            List<Curve> holeCurvesList = Converter.ExplodePolylinesInCurveList(curves1);
            List<PolyCurve> PolyCurvesSeparated = new List<PolyCurve>();

            // Explode hole curves and separate per PolyCurves
            PolyCurve par = new PolyCurve();
            bool outside_flag = false;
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
                        // outside_flag limits this warning to one message per solve and also
                        // suppresses the no-hole warning below.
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
                // The condition requires every Holes item to be non-null, so a single null item
                // also suppresses this message.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no closed hole contour detected. Review the Holes input.");
            }

            // The colours are cast to uint, so -1 arrives as 4294967295 (all bits set) under the
            // default unchecked conversion. Only the holes that passed the bounding-box test are
            // passed on, not the raw Holes input.
            AxisDomain basicDomain = new AxisDomain(contourCurves, surfaceType.Value, new Material(material).Value, thickness.Value, ec.Value,
                                            PolyCurvesSeparated, (uint)MaterialColorConv, (uint)ContourColorConv,
                                            xAxReference.Value, zAxReference.Value);

            DA.SetData(0, basicDomain);
        }
        /// <summary>
        /// Tertiary places the component in the third section of its panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDomain;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved instances of this component by this GUID, so changing
            // it stops existing definitions from loading the component.
            get { return new Guid("{ae930ecd-26b2-4926-aac1-89e171b25584}"); }
        }
    }
}
