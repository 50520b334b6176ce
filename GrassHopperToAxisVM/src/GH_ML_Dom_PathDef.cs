/*
 * Turns a polyline load path into the per-segment data a moving load needs: the path vertices, one
 * normal vector per segment, and the midpoints, curves and planes found for those segments.
 * SolveInstance clears the shared result lists and checks the inputs. For each segment it then
 * tests the midpoint, end and start in turn against domain contours, mesh face edges and load
 * panel outlines. GetNormalVectorForPointInsidePolyline returns the normal of the matching
 * contour's plane and also appends that contour and plane to the shared lists. A segment with no
 * hit gets zero or unset placeholders, so every per-segment list keeps one entry per segment.
 * CreateVectorPreviewLines turns the normals it finds into arrows, which ClippingBox and
 * DrawViewportWires use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Collections;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Geometry.Collections;


namespace GrassHopperToAxisVM
{
    public class GH_ML_Dom_PathDef : AxGH_Component
    {
        /// <summary>
        /// Used when the Tolerance input gives no value, and also serves as that input's default.
        /// </summary>
        private const double defaultTolerance = 0.001;

        /// <summary>
        /// Read by GetNormalVectorForPointInsidePolyline, so SolveInstance must set it before any
        /// containment test runs.
        /// </summary>
        private double currentTolerance = defaultTolerance;
        
        /// <summary>
        /// These lists are fields so the containment helper can append to them and the preview can
        /// read them after solving. midPoints, normalVectors, curves and planes hold one entry per
        /// path segment; pathPts holds one more.
        /// </summary>
        private List<GH_Point> midPoints = new List<GH_Point>();
        private List<GH_Curve> curves = new List<GH_Curve>();
        private List<GH_Plane> planes = new List<GH_Plane>();
        private List<GH_Point> pathPts = new List<GH_Point>();
        private List<GH_Vector> normalVectors = new List<GH_Vector>();
        /// <summary>
        /// One arrow per segment that has a non-zero normal, so its indices need not match segment
        /// indices.
        /// </summary>
        private List<Line> vectorPrevLines = new List<Line>();

        public GH_ML_Dom_PathDef() : base("AXISVM Moving Load Path - Domain", "AxMLPD", "Component to convert a polyline path to points and normal vectors, thus serve input for Moving Load - Domain components.", "AXISVM", "2. Loads") { }

        public override void CreateAttributes() { m_attributes = new CustomInputParamFontAttributes(this); }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "List of AXISVM Meshes (as domains) that may fall in the path of the moving load.", GH_ParamAccess.list);
            // Each of the three contour inputs is optional on its own; SolveInstance reports an
            // error only when all three are empty.
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "List of AXISVM Domains that may fall in the path of the moving load.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanel", "AxLP", "List of AXISVM Load Panels that may fall in the path of the moving load.", GH_ParamAccess.list);
            pManager[2].Optional = true;

            pManager.AddCurveParameter("Polyline", "PL", "A polyline describing the path of the moving load. The path may go over openings and over the space between domains and/or load panels. The complete polyline is not necessarily in-plane.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // SolveInstance rejects values at or below zero. A larger value accepts points farther
            // from a contour's plane and edges.
            pManager.AddNumberParameter("Tolerance", "T", "Tolerance tells the component how accurately to check whether a point is inside a domain or load panel contour. If user has polyline segments with start and end point outside the loaded domains/panels, user may need to increase the tolerance significantly to get valuable outcome.", GH_ParamAccess.item, defaultTolerance);
            pManager[pManager.ParamCount - 1].Optional = false;

            InitialFillNecessityList();

            // Turns on preview for every preview-capable input, so the input geometry is drawn in
            // the viewport.
            for (int i = 0, ip = Params.Input.Count; i < ip; i++)
            {
                var param = Params.Input[i];

                if (param is IGH_PreviewObject preview && preview.IsPreviewCapable)
                {
                    preview.Hidden = false;
                }
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddPointParameter("Path", "P", "Points of the moving load path. May be used as input for the AXISVM Moving Load - Domain component (input parameter Path).", GH_ParamAccess.list);
            pManager.AddVectorParameter("NormalVectors", "Norm", "Normal vectors of the moving load path (separate normal vector for each segment of the path). May be used as input for the AXISVM Moving Load - Domain component (input parameter NormalVectors).", GH_ParamAccess.list);
            pManager.AddPointParameter("MidPts", "Mids", "Mid-points of the moving load path segments. Locations of the displayed normal vectors in Rhino preview.", GH_ParamAccess.list);
            pManager.AddCurveParameter("Curves", "C", "Curves detected to meet the moving load path segments.", GH_ParamAccess.list);
            pManager.AddPlaneParameter("Planes", "Pl", "Planes of curves detected to meet the moving load path segments.", GH_ParamAccess.list);

            // Starts at index 3, so only Curves and Planes are hidden by default; Path,
            // NormalVectors and MidPts keep their preview.
            for (int i = 3, ip = Params.Output.Count; i < ip; i++)
            {
                var param = Params.Output[i];

                if (param is IGH_PreviewObject preview && preview.IsPreviewCapable)
                {
                    preview.Hidden = true;
                }
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {            
            // Without this clearing, the lists would keep growing on every solve and lose their
            // one-entry-per-segment alignment.
            this.midPoints.Clear();
            this.curves.Clear();
            this.planes.Clear();
            this.pathPts.Clear();
            this.normalVectors.Clear();

            this.vectorPrevLines.Clear();



            var AxMeshes = new List<AxisMesh>();
            var AxDomains = new List<AxisDomain>();
            var AxLoadPanels = new List<AxLoadPanel>();
            Curve rhinoPath = default;
            int failureCounter = 0;
            bool hasInputError = false;


            // A missing optional list simply stays empty; the checks below decide whether the run
            // continues.
            if (!DA.GetDataList(0, AxMeshes)) { }
            if (!DA.GetDataList(1, AxDomains)) { }
            if (!DA.GetDataList(2, AxLoadPanels)) { }
            if (!DA.GetData(3, ref rhinoPath)) { }

            // When no value arrives, the default is restored instead of keeping the previous run's
            // value.
            if (!DA.GetData(4, ref currentTolerance)) { currentTolerance = defaultTolerance; }
            
            if (currentTolerance <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Tolerance must have a positive value.");
                hasInputError = true;
            }

            // Checks the raw inputs. The check after filtering also catches lists that hold only
            // null or empty items.
            if (AxMeshes.Count == 0 && AxDomains.Count == 0 && AxLoadPanels.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Provide at least one input for either AxMesh, AxDomain or AxLoadPanel.");
                hasInputError = true;
            }



            // Keeps only items that can be tested: meshes that have a mesh, domains whose contour
            // has at least one curve, and non-null load panels.
            var axMeshes = AxMeshes.FindAll(x => x?.Value?.mesh != null).ConvertAll(x => x.Value);
            var axDomains = AxDomains.FindAll(x => x?.Value?.polyline.Count > 0).ConvertAll(x => x.Value);
            var axLoadPanels = AxLoadPanels.FindAll(x => x?.Value != null).ConvertAll(x => x.Value);


            // No message is added here or for an invalid path; the run ends without setting any
            // output.
            if (axMeshes.Count == 0 && axDomains.Count == 0 && axLoadPanels.Count == 0) hasInputError = true;

            if (rhinoPath == null || !rhinoPath.IsValid) hasInputError = true;



            // Every check runs before this return, so all applicable messages appear together.
            if (hasInputError) return;

            // Curves that cannot be read as a polyline are rejected with an error.
            if (!rhinoPath.TryGetPolyline(out Polyline pathPL))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The path must be a polyline.");
                return;
            }

            var segments = pathPL.GetSegments();

            // The path points are each segment's start plus the last segment's end. A polyline
            // with 4 vertices gives 3 segments and 4 points.
            foreach (var line in segments)
            {
                this.pathPts.Add(new GH_Point(line.From));
            }

            this.pathPts.Add(new GH_Point(segments[segments.Length - 1].To));

            foreach (var line in segments)
            {
                Point3d from = line.From;
                Point3d to = line.To;
                // Example: from (0,0,0) to (2,4,6) gives the midpoint (1,2,3). The midpoint is
                // stored as the MidPts entry even when the hit came from the end or start point.
                Point3d mid = new Point3d((from.X + to.X) / 2, (from.Y + to.Y) / 2, (from.Z + to.Z) / 2);

                bool hasCoincidence = false;

                // Test points are tried in the order midpoint, end, start. The first one found
                // inside any contour decides the normal, so a segment that reaches a domain only
                // at one end can still get a normal.
                for (int j = 0; j < 3; j++)
                {
                    Point3d testPoint = default;

                    switch (j)
                    {
                        case 0:
                            testPoint = mid;
                            break;
                        case 1:
                            testPoint = to;
                            break;
                        case 2:
                            testPoint = from;
                            break;
                        default:
                            break;
                    }


                    // For one test point, sources are searched in a fixed order: domains, then
                    // AxMesh faces, then load panels. The first contour that contains the point
                    // wins and later ones are not tried.
                    foreach (var domain in axDomains)
                    {
                        var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, domain.polyline);
                        if (normalVector != Vector3d.Zero)
                        {
                            this.normalVectors.Add(new GH_Vector(normalVector));
                            this.midPoints.Add(new GH_Point(mid));
                            hasCoincidence = true;
                            break;
                        }
                    }
                    // Leaving the test-point loop here keeps exactly one normal per segment.
                    if (hasCoincidence) { break; }


                    foreach (var mesh in axMeshes)
                    {
                        var meshFaces = mesh.mesh.Faces;

                        // Each face is tested on its own edge contour, so the normal follows the
                        // face the point falls in.
                        for (int i = 0; i < meshFaces.Count; i++)
                        {
                            var contours = GetMeshfaceContours(meshFaces, i);

                            var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, contours);
                            if(normalVector != Vector3d.Zero)
                            {
                                this.normalVectors.Add(new GH_Vector(normalVector));
                                this.midPoints.Add(new GH_Point(mid));
                                hasCoincidence = true;
                                break;
                            }
                        }
                        if(hasCoincidence) { break; }
                    }
                    if (hasCoincidence) { break; }


                    // For each panel, its lines, its domain contour, its mesh faces and its own
                    // polyline are tried in that order; a hit ends the panel loop.
                    foreach (var panel in axLoadPanels)
                    {
                        if (panel.lines != null && panel.lines.line.Count > 0)
                        {
                            var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, panel.lines.line);
                            if (normalVector != Vector3d.Zero)
                            {
                                this.normalVectors.Add(new GH_Vector(normalVector));
                                this.midPoints.Add(new GH_Point(mid));
                                hasCoincidence = true;
                                break;
                            }
                        }
                        if (panel.domain != null && panel.domain.polyline.Count > 0)
                        {
                            var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, panel.domain.polyline);
                            if (normalVector != Vector3d.Zero)
                            {
                                this.normalVectors.Add(new GH_Vector(normalVector));
                                this.midPoints.Add(new GH_Point(mid));
                                hasCoincidence = true;
                                break;
                            }
                        }
                        if (panel.mesh?.mesh != null)
                        {
                            var meshFaces = panel.mesh.mesh.Faces;

                            for (int i = 0; i < meshFaces.Count; i++)
                            {
                                var contours = GetMeshfaceContours(meshFaces, i);

                                var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, contours);
                                if (normalVector != Vector3d.Zero)
                                {
                                    this.normalVectors.Add(new GH_Vector(normalVector));
                                    this.midPoints.Add(new GH_Point(mid));
                                    hasCoincidence = true;
                                    break;
                                }
                            }
                            if (hasCoincidence) { break; }
                        }
                        if (panel.polyline.Count > 0)
                        {
                            var normalVector = GetNormalVectorForPointInsidePolyline(testPoint, panel.polyline);
                            if (normalVector != Vector3d.Zero)
                            {
                                this.normalVectors.Add(new GH_Vector(normalVector));
                                this.midPoints.Add(new GH_Point(mid));
                                hasCoincidence = true;
                                break;
                            }
                        }
                    }
                    if (hasCoincidence) { break; }
                }


                // Placeholders keep index i pointing at segment i in every per-segment output. The
                // zero vector also makes CreateVectorPreviewLines skip this segment.
                if (!hasCoincidence)
                {
                    this.normalVectors.Add(new GH_Vector(Vector3d.Zero));
                    this.midPoints.Add(new GH_Point(Point3d.Unset));
                    this.curves.Add(new GH_Curve());
                    this.planes.Add(new GH_Plane(Plane.Unset));
                    failureCounter++;
                }

            }


            if (normalVectors.Count > 0) CreateVectorPreviewLines();
            // The outputs are still set after this error, so the lists can be edited by hand as
            // the message suggests.
            if (failureCounter > 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Normal vector is not found for {failureCounter} segment(s). Increase the Tolerance, or adjust the output lists manually before using it for moving load definition.");
            DA.SetDataList(0, pathPts);
            DA.SetDataList(1, normalVectors);
            DA.SetDataList(2, midPoints);
            DA.SetDataList(3, curves);
            DA.SetDataList(4, planes);
        }

        public override GH_Exposure Exposure
        {
            // Puts the component in the fourth section of its toolbar panel.
            get { return GH_Exposure.quarternary; }
        }

        public override BoundingBox ClippingBox
        {
            get
            {
                // Adds the normal arrows to the base box so the viewport does not clip them.
                var bbox = base.ClippingBox;

                foreach (var line in this.vectorPrevLines)
                {
                    bbox.Union(line.BoundingBox);
                }

                return bbox;
            }
        }

        public override void DrawViewportWires(IGH_PreviewArgs args) 
        {
            foreach (var param in Params)
            {
                // Only visible, preview-capable parameters are drawn, and outputs are identified
                // by nickname.
                if (param is IGH_PreviewObject preview && !preview.Hidden && preview.IsPreviewCapable)
                {
                    // Inputs and the Path output draw their own geometry. For the MidPts output,
                    // the normal arrows are drawn instead of the midpoints. Any other output draws
                    // nothing here.
                    if (param.Kind == GH_ParamKind.input) { preview.DrawViewportWires(args); }
                    else if (param.NickName == Params.Output[0].NickName) { preview.DrawViewportWires(args); }
                    else if (param.NickName == Params.Output[2].NickName)
                    {
                        foreach (var line in vectorPrevLines)
                        {
                            // Arrows follow the component's selection color.
                            Color color = Attributes.Selected ? args.WireColour_Selected : args.WireColour;
                            args.Display.DrawLineArrow(line, color, 2, 0.3);
                        }
                    }
                }
            }            
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxMovingLoadPath; }
        }

        public override Guid ComponentGuid
        {
            // Saved Grasshopper files identify the component by this fixed value; changing it
            // breaks the link to existing definitions.
            get { return new Guid("51856d74-4925-43bc-aa10-f56e67744950"); }
        }

        /// <summary>
        /// Builds the closed edge contour of one mesh face as line curves in vertex order: three
        /// for a triangle, four for a quad, and an empty list for an invalid face.
        /// </summary>
        public List<Curve> GetMeshfaceContours(MeshFaceList meshFaces, int index)
        {
            var curves = new List<Curve>();

            meshFaces.GetFaceVertices(index, out var point1, out var point2, out var point3, out var point4);
            
            if (meshFaces[index].IsValid() && meshFaces[index].IsTriangle)
            {
                curves.Add(new Line(point1, point2).ToNurbsCurve());
                curves.Add(new Line(point2, point3).ToNurbsCurve());
                curves.Add(new Line(point3, point1).ToNurbsCurve());
            }
            else if (meshFaces[index].IsValid() && meshFaces[index].IsQuad)
            {
                curves.Add(new Line(point1, point2).ToNurbsCurve());
                curves.Add(new Line(point2, point3).ToNurbsCurve());
                curves.Add(new Line(point3, point4).ToNurbsCurve());
                curves.Add(new Line(point4, point1).ToNurbsCurve());
            }

            return curves;
        }

        /// <summary>
        /// Joins the contour curves, takes their plane, and returns the plane's normal when
        /// pointToTest lies in that plane and inside or on the contour within currentTolerance;
        /// otherwise it returns the zero vector. On success it also appends the joined curve and
        /// plane to the curves and planes fields, which is how those outputs are filled.
        /// </summary>
        public Vector3d GetNormalVectorForPointInsidePolyline(Point3d pointToTest, List<Curve> polyline)
        {
            var curve = new PolyCurve();
            Plane plane;
            PointContainment contains;

            foreach (var pl in polyline)
            {
                curve.Append(pl);
            }

            plane = new Plane();
            if (polyline.Count > 1)
            {
                // The plane runs through the first curve's start and the second curve's start and
                // end. For a contour (0,0,0)-(1,0,0)-(1,1,0)-… this gives the XY plane with normal
                // (0,0,1); reversing the contour direction flips the normal.
                plane = new Plane(polyline[0].PointAtStart, polyline[1].PointAtStart, polyline[1].PointAtEnd);
            }
            else
            {
                // A single curve gets a plane only when it is a circle.
                if (polyline[0].TryGetCircle(out Circle circle))
                {
                    plane = circle.Plane;
                }
            }

            // A point farther from the plane than the Tolerance fails. Tolerance also applies to
            // the in-plane test below.
            if (Math.Abs(plane.DistanceTo(pointToTest)) > currentTolerance) return Vector3d.Zero;

            // Containment is tested in the plane, so the distance check above is still needed to
            // reject points off the plane.
            contains = curve.ToNurbsCurve().Contains(pointToTest, plane, currentTolerance);

            // Coincident means on the contour within tolerance, so points on an edge also count as
            // a hit.
            if (contains == PointContainment.Inside || contains == PointContainment.Coincident)
            {
                curves.Add(new GH_Curve(curve));
                planes.Add(new GH_Plane(plane));
                return plane.Normal;
            }
            else return Vector3d.Zero;
        }
        
        /// <summary>
        /// Builds one arrow line per segment with a non-zero normal, running from the segment
        /// midpoint to midpoint plus normal. It relies on normalVectors[i] belonging to the segment
        /// between pathPts[i] and pathPts[i+1].
        /// </summary>
        public void CreateVectorPreviewLines()
        {
            var count = pathPts.Count;

            for (int i = 0; i < count - 1; i++)
            {
                var vector = normalVectors[i];

                if (vector.Value == Vector3d.Zero) continue;

                var pt1 = pathPts[i];
                var pt2 = pathPts[i + 1];
                var pt3 = new Point3d((pt1.Value.X + pt2.Value.X) / 2, (pt1.Value.Y + pt2.Value.Y) / 2, (pt1.Value.Z + pt2.Value.Z) / 2);

                // The arrow length equals the normal's length, so a unit plane normal gives an
                // arrow one model unit long.
                this.vectorPrevLines.Add(new Line(pt3, vector.Value + pt3));
            }
        }
    }
}
