/*
 * Grasshopper component that gathers a contour, surface type, thickness, material, hollow-core
 * grid and hole parameters, optional holes, references and colour overrides, and outputs one
 * AxisDomain. Inputs are registered by position, and SolveInstance, the context menu and
 * HideParameter all refer to them by those same indices, so reordering inputs means updating every
 * index. SolveInstance checks the surface type, the hole-size inputs for the chosen hole type and
 * the contour closure; each failed check adds an error and sets no output. Holes are then
 * assembled into closed loops, filtered by bounding box, and passed with the other values to the
 * AxisDomain constructor.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using System.Windows.Forms;

using static GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component with one output parameter holding the built domain; all work happens in each
    /// SolveInstance call, and no fields are kept between calls.
    /// </summary>
    public class GH_AxDomainHollowCore : GH_Component
    {

        #region Constructors
        /// <summary>
        /// Passes display name, nickname and description, then the tab "AXISVM" and panel "1.
        /// Elements" under which the component appears in the Grasshopper ribbon.
        /// </summary>
        public GH_AxDomainHollowCore() : base("AXISVM Domain - Hollow Core",
            "AxD_HC",
            "AXISVM Hollow Core Domain",
            "AXISVM", "1. Elements")
        { }


        /// <summary>
        /// Registers 17 inputs, indices 0 to 16, in the order SolveInstance reads them; each
        /// Optional flag is set through pManager[i] right after its Add call, so that index must
        /// equal the position just added.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. For more domains, use Graft modifier (each domain contour must have a separate data tree branch). Vertices must be in-plane.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            // The default thickness comes from the x value of the default thickness struct, so an
            // unconnected T still yields a number.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;
            pManager.AddParameter(new MaterialParameter(), "Material", "Mat", "Material of the domain. Concrete material is required.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).", GH_ParamAccess.list);
            pManager[5].Optional = true;
            pManager.AddPointParameter("Origin", "O", "Origin of the grid", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;
            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Direction", "Dir", "Direction", GH_ParamAccess.item);
            pManager[7].Optional = false;
            pManager.AddNumberParameter("D_distance", "D", "Hole interax distance [m]", GH_ParamAccess.item);
            pManager[8].Optional = false;
            pManager.AddParameter(new ENUM_HollowHoleTypeParameter(), "HoleType", "HT", "Hollow hole type (circular / rectangular shape)", GH_ParamAccess.item);
            pManager[9].Optional = false;
            pManager.AddNumberParameter("Fi_diameter", "Fi", "Hole diameter [m] (for HoleType = Circular)", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("b_width", "b", "Hole width [m] (for HoleType = Rectangular)", GH_ParamAccess.item);
            pManager[11].Optional = true;
            pManager.AddNumberParameter("h_height", "h", "Hole height [m] (for HoleType = Rectangular)", GH_ParamAccess.item);
            pManager[12].Optional = true;
            // RefX and RefZ are optional; when missing, SolveInstance keeps the freshly
            // constructed AxReference objects it starts with.
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[13].Optional = true;
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[14].Optional = true;
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[15].Optional = true;
            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[16].Optional = true;
            // Hides the preview of input 6, the grid origin point, which defaults to the world
            // origin.
            pManager.HideParameter(6);
        }

        // Return a Menu including a user defined list of all possible values for this component
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument matches the index of the enum input each list belongs to: 1
            // surface type, 7 direction, 9 hole type; these must follow any change to input order.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "XY directions");
            Converter.AddItem(9, new GH_ENUM_HollowHoleType_ValueList(), menu, "Hollow hole types", "hollow hole types (circular, rectangular)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The single output at index 0 receives the AxisDomain set at the end of
            // SolveInstance.
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain - Hollow Core", "AxD_HC", "AXISVM Hollow Core Domain", GH_ParamAccess.item);
        }
        #endregion

        #region Solve
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Locals start at defaults that several inputs keep when GetData returns false, e.g.
            // refX and refZ stay new AxReference values and gridOrigin stays at the world origin.
            List<GH_Curve> contourCurves = new List<GH_Curve>();
            List<GH_Curve> holesCurves = new List<GH_Curve>();
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double thickness = 0;
            double eccentricity = 0;
            Material material = null;
            Point3d gridOrigin = Point3d.Origin;
            ENUM_XYDirection gridDir = new ENUM_XYDirection();
            double D = 0;
            ENUM_HollowHoleType holeType = new ENUM_HollowHoleType();
            double Fi = 0;
            double b = 0;
            double h = 0;
            AxReference refX = new AxReference();
            AxReference refZ = new AxReference();
            System.Drawing.Color colorOverrideMaterial = new System.Drawing.Color();
            System.Drawing.Color colorOverrideContour = new System.Drawing.Color();

            // Contour is registered as list access and is read as a list. Each call therefore
            // receives all curves of the current branch.
            if (!DA.GetDataList<GH_Curve>(0, contourCurves)) { }
            // Rejects membrane strain, membrane stress and unknown types: the negated conjunction
            // is true exactly when the type is one of the two membrane types, so plate and shell
            // types pass. The method returns before any output is set.
            if (!DA.GetData<ENUM_SurfaceType>(1, ref surfaceType)) { }
            else if (!(surfaceType.Value.t != AxisVM.ESurfaceType.ST_MembraneStrain && surfaceType.Value.t != AxisVM.ESurfaceType.ST_MembraneStress) || surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                return;
            }
            if (!DA.GetData<double>(2, ref thickness)) { }
            // Everything after this runs only when a material was read; without it the method ends
            // with no output and no message of its own.
            if (!DA.GetData<Material>(3, ref material)) { }
            else
            {
                if (!DA.GetData<double>(4, ref eccentricity)) { eccentricity = 0; } // If Grasshopper returns false here, there's no input data, so we set default value for this variable.
                if (!DA.GetDataList<GH_Curve>(5, holesCurves)) { } // certain holes inputs are not necessarily required; if no holesInput the structure is as usual with holes=null
                if (!DA.GetData<Point3d>(6, ref gridOrigin))
                {// Use the origin if grid origin input is missing.
                }
                if (!DA.GetData<ENUM_XYDirection>(7, ref gridDir)) { }
                if (!DA.GetData<double>(8, ref D)) { }
                if (!DA.GetData<ENUM_HollowHoleType>(9, ref holeType)) { }
                // The && makes a missing Fi an error only for circular holes; for rectangular
                // holes the else branch runs with Fi left at 0. The same pattern guards b and h
                // below.
                if (!DA.GetData<double>(10, ref Fi) && holeType.Value.t == AxisVM.EHollowHoleType.EHHTCircle) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Fi_diameter input is required for circular hole type."); }
                else
                {
                    if (!DA.GetData<double>(11, ref b) && holeType.Value.t == AxisVM.EHollowHoleType.EHHTRectangle) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "b_width input is required for rectangular hole type."); }
                    // A missing width for a rectangular hole also ends the solve, before the
                    // height is read, so no domain is built with b = 0.
                    else if (!DA.GetData<double>(12, ref h) && holeType.Value.t == AxisVM.EHollowHoleType.EHHTRectangle) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "h_height input is required for rectangular hole type."); }
                    else
                    {
                        if (!DA.GetData<AxReference>(13, ref refX))
                        {// Automatic reference at inserting
                        }
                        if (!DA.GetData<AxReference>(14, ref refZ))
                        {//Automatic reference at inserting
                        }
                        // Missing colour inputs default to opaque white, which the next lines turn
                        // into the no-override value.
                        if (!DA.GetData<System.Drawing.Color>(15, ref colorOverrideMaterial)) { colorOverrideMaterial = System.Drawing.Color.FromArgb(255, 255, 255, 255); }
                        if (!DA.GetData<System.Drawing.Color>(16, ref colorOverrideContour)) { colorOverrideContour = System.Drawing.Color.FromArgb(255, 255, 255, 255); }

                        // ColorTranslator.ToWin32 packs the colour as R | G<<8 | B<<16 and drops
                        // alpha, so white gives 0x00FFFFFF and is mapped to -1, while pure red
                        // gives 0x000000FF = 255. A white input is therefore treated the same as
                        // no input.
                        int winColorMaterial = System.Drawing.ColorTranslator.ToWin32(colorOverrideMaterial) == 0x00FFFFFF ? -1 : System.Drawing.ColorTranslator.ToWin32(colorOverrideMaterial);
                        int winColorContour = System.Drawing.ColorTranslator.ToWin32(colorOverrideContour) == 0x00FFFFFF ? -1 : System.Drawing.ColorTranslator.ToWin32(colorOverrideContour);
                        // variables for test and validation
                        List<Curve> contourCrv = new List<Curve>();
                        // A null GH_Curve entry adds null to the list rather than being skipped.
                        foreach (GH_Curve gh_crv in contourCurves) { contourCrv.Add(gh_crv?.Value); }

                        // The exploded list, not the raw input, is what is checked for closure and
                        // passed to AxisDomain.
                        List<Curve> contourExplCrv = Converter.ExplodePolylinesInCurveList(contourCrv, false);

                        // A failed closure test adds an error and sets no output.
                        if (!Converter.IsClosedCurveList(contourExplCrv)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed."); }
                        else
                        {
                            // test if any holes is out of contour
                            var boundingBoxOfContour = new BoundingBox();
                            // The union of the accurate bounding boxes of all contour pieces is
                            // the only bound holes are tested against; a hole is kept when its box
                            // lies within this box, which is a box test and not a test against the
                            // contour curve itself.
                            foreach (var curveCntr in contourExplCrv)
                                boundingBoxOfContour.Union(curveCntr.GetBoundingBox(true));
                            // put holes (may consist of more curves) together
                            List<Curve> curveHoles = new List<Curve>();
                            foreach (var gh_curvHoles in holesCurves) curveHoles.Add(gh_curvHoles?.Value);
                            List<Curve> curveHolesExt = Converter.ExplodePolylinesInCurveList(curveHoles, false);
                            List<PolyCurve> testHoles = new List<PolyCurve>();

                            var runtimeErrorProvided = false;
                            var tempPolyCrv = new PolyCurve();
                            // Pieces are appended in input order to one PolyCurve until it closes;
                            // that loop is tested, then a new PolyCurve is started. For example, a
                            // rectangular hole given as four lines closes after the fourth append
                            // and yields one hole; pieces left after the last closure never reach
                            // testHoles.
                            foreach (var curveHole in curveHolesExt)
                            {
                                tempPolyCrv.Append(curveHole);
                                if (tempPolyCrv.IsClosed)
                                {
                                    // An out-of-box hole is dropped and, through
                                    // runtimeErrorProvided, reported once however many holes fail;
                                    // the loop and the domain build still go on.
                                    if (boundingBoxOfContour.Contains(tempPolyCrv.GetBoundingBox(true))) testHoles.Add(tempPolyCrv);
                                    else if (!runtimeErrorProvided) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Hole is out of domain contour in one or more cases. The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). Cross-check the input data structure and/or geometry."); runtimeErrorProvided = true; }

                                    // A fresh PolyCurve is needed because the closed one is now
                                    // referenced from testHoles.
                                    tempPolyCrv = new PolyCurve();
                                }
                            }

                            // Reported only when holes were given, none of them null, none closed
                            // and no out-of-box error already issued; e.g. a single open arc never
                            // closes, leaves testHoles empty and triggers this. The domain is
                            // still built afterwards, without holes.
                            if (holesCurves.Count > 0 && (holesCurves.TrueForAll(x => x != null) && testHoles.Count == 0 && !runtimeErrorProvided)) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no closed hole contour detected. Review the Holes input.");

                            // The int colours are cast to uint, so -1 becomes 0xFFFFFFFF; Fi, b
                            // and h are all passed whatever the hole type, each as read or left at
                            // 0.
                            AxisDomain de = new AxisDomain(contourExplCrv, surfaceType.Value, thickness, material?.Value, eccentricity, testHoles, gridOrigin, gridDir.Value, D, holeType.Value, Fi, b, h, (uint)winColorMaterial, (uint)winColorContour, refX.Value, refZ.Value);
                            DA.SetData(0, de);
                        }
                    }
                }  // END: Component solve-up
            }
        }


        #endregion


        #region Overrides
        /// <summary>
        /// Places the component in the secondary group of its panel and, being obscure, shows it
        /// only in the panel's dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomainHollow;


 

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this GUID, so changing it
        /// stops existing definitions from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4eb3a033-9670-4a63-939c-ca66b8318b10");
        #endregion
    }
}
