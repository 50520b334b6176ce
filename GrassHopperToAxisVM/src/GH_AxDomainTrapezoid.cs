/*
 * Builds one AxisVM trapezoidal steel deck domain from a closed contour, optional hole contours,
 * the deck profile dimensions, the materials, the reference directions and the colour overrides,
 * and outputs it as a single AxisDomain. SolveInstance reads every input and rejects membrane and
 * unknown surface types. It then explodes and checks the contour, groups the hole curves into
 * closed hole loops, and passes everything to the AxisDomain constructor. Errors about materials,
 * unmatched holes or missing closed holes are reported, but the domain is still produced. Only a
 * rejected surface type or an open contour stops the solve with no output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomainTrapezoid : GH_Component
    {
        public GH_AxDomainTrapezoid()
          : base("AXISVM Domain - Trapezoid", "AxD_T", "AXISVM Domain - Trapezoidal steel deck", "AXISVM", "1. Elements")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. For more domains, use Graft modifier (each domain contour must have a separate data tree branch). Vertices must be in-plane.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddParameter(new MaterialParameter(), "InfillMaterial", "InMat", "Concrete material for filling", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new MaterialParameter(new Material()), "PlateMaterial", "PMat", "Steel material for plate", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;
            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).", GH_ParamAccess.list);
            pManager[5].Optional = true;
            pManager.AddPointParameter("Origin", "O", "Origin of grid", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;
            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Direction", "Dir", "Trapeziodal axis direction", GH_ParamAccess.item);
            pManager[7].Optional = false;
            pManager.AddNumberParameter("h", "h", "Total height of the slab [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.2);
            pManager[8].Optional = false;
            pManager.AddNumberParameter("t", "t", "Height of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.04);
            pManager[9].Optional = false;
            pManager.AddNumberParameter("v", "v", "Thickness of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.005);
            pManager[10].Optional = false;
            pManager.AddNumberParameter("d", "d", "Distance between ridges [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.2);
            pManager[11].Optional = false;
            pManager.AddNumberParameter("b", "b", "Top width of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.14);
            pManager[12].Optional = false;
            pManager.AddNumberParameter("w", "w", "Bottom width of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0.07);
            pManager[13].Optional = false;
            pManager.AddNumberParameter("p", "p", "Width of the rolled mechanical embossments [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0);
            pManager[14].Optional = false;
            pManager.AddNumberParameter("eta", "eta", "Effectiveness of shear connection [-]", GH_ParamAccess.item, 1);
            pManager[15].Optional = false;
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[16].Optional = true;
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[17].Optional = true;
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[18].Optional = true;
            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[19].Optional = true;

            // Index 6 is the Origin input, so its point preview is hidden in the Rhino viewport.
            pManager.HideParameter(6);
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The indices 1 and 7 are the positions of the SurfaceType and Direction inputs
            // registered above, so reordering the inputs means updating them here.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "XY directions");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain - Trapezoid", "AxD_T", "AXISVM Domain - Trapezoidal steel deck", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Curve> contourCurves = new List<GH_Curve>();
            List<GH_Curve> holeCurves = new List<GH_Curve>();

            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double offset = 0.0;

            Material infillMaterial = new Material();
            Material plateMaterial = null;

            Point3d origin = Point3d.Unset;
            ENUM_XYDirection direction = new ENUM_XYDirection();

            double h = 0; double t = 0; double v = 0; double d = 0; double b = 0; double w = 0; double p = 0; double eta = 0;

            AxReference referenceX = new AxReference();
            AxReference referenceZ = new AxReference();

            Color materialColor = new Color();
            Color contourColor = new Color();

            if (!DA.GetDataList(0, contourCurves)) { }
            // Membrane stress, membrane strain and unknown types are refused, and the solve
            // returns before any output is set, so only plate and shell types reach the domain.
            if (!DA.GetData(1, ref surfaceType)) { }
            else if (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain || surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                return;
            }

            if (!DA.GetData(2, ref plateMaterial)) { }

            if (!DA.GetData(3, ref infillMaterial)) { }

            if (!DA.GetData(4, ref offset)) { }
            if (!DA.GetDataList(5, holeCurves)) { }

            if (!DA.GetData(6, ref origin)) { }
            if (!DA.GetData(7, ref direction)) { }

            if (!DA.GetData(8, ref h)) { }
            if (!DA.GetData(9, ref t)) { }
            if (!DA.GetData(10, ref v)) { }
            if (!DA.GetData(11, ref d)) { }
            if (!DA.GetData(12, ref b)) { }
            if (!DA.GetData(13, ref w)) { }
            if (!DA.GetData(14, ref p)) { }
            if (!DA.GetData(15, ref eta)) { }

            if (!DA.GetData(16, ref referenceX)) { }
            if (!DA.GetData(17, ref referenceZ)) { }

            // A missing colour falls back to opaque white, which the conversion below turns into
            // the no-override value.
            if (!DA.GetData(18, ref materialColor)) { materialColor = Color.FromArgb(255, 255, 255, 255); }
            if (!DA.GetData(19, ref contourColor)) { contourColor = Color.FromArgb(255, 255, 255, 255); }

            // ColorTranslator.ToWin32 packs the colour as R | G<<8 | B<<16 and drops alpha. White
            // gives 0x00FFFFFF and maps to -1, while red (255,0,0) gives 255 and is passed on. An
            // explicitly wired white is therefore treated as no override too.
            int mtColorOut = System.Drawing.ColorTranslator.ToWin32(materialColor) == 0x00FFFFFF
              ? -1
              : System.Drawing.ColorTranslator.ToWin32(materialColor);
            int cnColorOut = System.Drawing.ColorTranslator.ToWin32(contourColor) == 0x00FFFFFF
              ? -1
              : System.Drawing.ColorTranslator.ToWin32(contourColor);

            if (plateMaterial?.Value?.matProps != null && plateMaterial.Value.matProps.MatType != AxisVM.EMaterialType.mtConcrete)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Infill material must be concrete.");
            }

            if (infillMaterial?.Value?.matProps != null && infillMaterial.Value.matProps.MatType != AxisVM.EMaterialType.mtSteel)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Trapezoid plate material must be steel.");
            }

            List<Curve> rhinoCurves = new List<Curve>();
            // Null curves are kept as null entries rather than skipped, so the converter receives
            // the same count as the input list.
            foreach (GH_Curve curve in contourCurves) rhinoCurves.Add(curve?.Value);

            var contourCurveList = Converter.ExplodePolylinesInCurveList(rhinoCurves, false);

            // An open or empty contour is fatal: the message is raised and no domain is output.
            if (Converter.IsClosedCurveList(contourCurveList) == false) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed."); return; }

            // The contour's combined bounding box, built from tight boxes of each piece, is the
            // only yardstick used below to decide whether a hole belongs to this domain.
            var mainCrv_BBox = new BoundingBox();
            foreach (var curve in contourCurveList)
            {
                mainCrv_BBox.Union(curve.GetBoundingBox(true));
            }

            List<Curve> holeCrvList = new List<Curve>();
            foreach (GH_Curve curve in holeCurves) holeCrvList.Add(curve?.Value);

            var holeCurveList = Converter.ExplodePolylinesInCurveList(holeCrvList, false);

            var holePolycurveList = new List<PolyCurve>();
            var tempCrv = new PolyCurve();
            bool UnMatchedHole = false;
            // Hole pieces are appended in input order to one polycurve until it closes, and then a
            // fresh one is started. For example, four lines forming a rectangle produce one hole,
            // while a single closed circle produces one hole on its own. Pieces left over that
            // never close are dropped without a message.
            foreach (var crv in holeCurveList)
            {
                tempCrv.Append(crv);
                if (tempCrv.IsClosed)
                {
                    // The test compares bounding boxes only, not the curves themselves, so a hole
                    // whose box lies inside the contour's box is accepted.
                    if (mainCrv_BBox.Contains(tempCrv.GetBoundingBox(true))) { holePolycurveList.Add(tempCrv); }
                    else if (UnMatchedHole == false)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Hole is out of domain contour in one or more cases. The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). Cross-check the input data structure and/or geometry.");
                        // The flag keeps the out-of-domain error to a single message however many
                        // holes fail, and it also suppresses the no-closed-hole error below.
                        UnMatchedHole = true;
                    }
                    tempCrv = new PolyCurve();
                }
            }

            // This fires only when real hole curves were supplied, none was null, no loop closed,
            // and no out-of-domain error was raised already.
            if (holeCurves.Count > 0 && holeCurves.TrueForAll(x => x != null) && holePolycurveList.Count == 0 && UnMatchedHole == false)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no closed hole contour detected. Review the Holes input.");
            }

            // The plate material is passed through ?. and may be null. The -1 colour sentinel
            // becomes 0xFFFFFFFF through the unchecked UInt32 cast.
            var output = new AxisDomain(contourCurveList, surfaceType.Value, plateMaterial?.Value, infillMaterial.Value, offset, holePolycurveList, origin, direction.Value, h, t, v, d, b, w, p, eta, (UInt32)mtColorOut, (UInt32)cnColorOut, referenceX.Value, referenceZ.Value);

            DA.SetData(0, output);
        }
        public override GH_Exposure Exposure
        {
            // Obscure keeps the component off the ribbon, so it is found by search, while
            // secondary places it in the second group of its panel.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxDomainTrap;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component in saved definitions by this GUID, so changing
            // it breaks existing files that use it.
            get { return new Guid("2a6cb33d-735e-46ea-bcd7-83d4c7c2af0f"); }
        }
    }
}
