// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Display, the viewport drawing pipeline, views and viewports.
// Nothing is shown here: drawing calls do nothing, and views only keep their names and settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
    public enum PointStyle
    {
        Simple = 0,
        ControlPoint = 1,
        ActivePoint = 2,
        X = 3,
        RoundSimple = 4,
        RoundControlPoint = 5,
        RoundActivePoint = 6,
    }

    public enum DefinedViewportProjection { None = 0, Top = 1, Bottom = 2, Left = 3, Right = 4, Front = 5, Back = 6, Perspective = 7 }

    /// <summary>The drawing pipeline of a viewport.</summary>
    public class DisplayPipeline
    {
        public void DrawPoint(Point3d point, PointStyle style, int radius, Color color) { }
        public void DrawPoint(Point3d point, PointStyle style, Color strokeColor, Color fillColor, float radius, float strokeWidth, float secondarySize, float rotationRadians, bool diameterIsInPixels, bool autoScaleForDpi) { }
        public void DrawPoints(IEnumerable<Point3d> points, PointStyle style, int radius, Color color) { }
        public void DrawCurve(Curve curve, Color color, int thickness) { }
        public void DrawLine(Line line, Color color, int thickness) { }
        public void DrawLines(IEnumerable<Line> lines, Color color, int thickness) { }
        public void DrawLineArrow(Line line, Color color, int thickness, double size) { }
        public void DrawPatternedLine(Point3d from, Point3d to, Color color, int pattern, int thickness) { }
        public void DrawDottedPolyline(IEnumerable<Point3d> points, Color color, bool close) { }
        public void DrawMeshWires(Mesh mesh, Color color, int thickness) { }
        public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface) { }
        public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified, int height, string fontface) { }

        /// <summary>Screen rectangle of a 2-D text: an estimate of 0.6 height per character.</summary>
        public Rectangle Measure2dText(string text, Point2d screenCoordinate, bool middleJustified, double rotationRadians, int height, string fontFace)
        {
            int w = (int)Math.Ceiling(0.6 * height * (text?.Length ?? 0));
            int x = (int)screenCoordinate.X - (middleJustified ? w / 2 : 0);
            int y = (int)screenCoordinate.Y - (middleJustified ? height / 2 : 0);
            return new Rectangle(x, y, w, height);
        }
    }

    /// <summary>A viewport: name, construction plane and screen port.</summary>
    public class RhinoViewport
    {
        private DocObjects.ConstructionPlane m_cplane = new DocObjects.ConstructionPlane();
        internal Rectangle m_bounds = new Rectangle(0, 0, 600, 600);

        public string Name { get; set; } = "Perspective";
        public DocObjects.ConstructionPlane GetConstructionPlane() => m_cplane;
        public void SetConstructionPlane(DocObjects.ConstructionPlane cplane) { m_cplane = cplane; }
        /// <summary>
        /// Only reports whether the box is valid and leaves the viewport unchanged; in Rhino this
        /// call zooms the viewport's camera to fit the box.
        /// </summary>
        public bool ZoomBoundingBox(BoundingBox box) => box.IsValid;
        /// <summary>
        /// Gives the fixed bounds the view was made with (600 by 600 for the starting view), with
        /// near 0 and far 1, instead of the size of a live viewport window.
        /// </summary>
        public bool GetScreenPort(out int portLeft, out int portRight, out int portBottom, out int portTop, out int portNear, out int portFar)
        {
            portLeft = 0; portTop = 0; portRight = m_bounds.Width; portBottom = m_bounds.Height; portNear = 0; portFar = 1;
            return true;
        }
    }

    /// <summary>A view on the document.</summary>
    public class RhinoView
    {
        internal RhinoView(string name, Rectangle bounds)
        {
            ActiveViewport = new RhinoViewport { Name = name, m_bounds = bounds };
        }
        public RhinoViewport ActiveViewport { get; }
        internal ViewTable Owner { get; set; }
        public void Redraw() { }
        /// <summary>
        /// Only drops the view from its table; there is no window to close. If it was the active
        /// view, the first remaining view becomes active.
        /// </summary>
        public bool Close() { Owner?.Remove(this); return true; }
    }
}

namespace Rhino.Display
{
    /// <summary>The views of a document, starting with one "Perspective" view.</summary>
    public class ViewTable : IEnumerable<RhinoView>
    {
        private readonly List<RhinoView> m_views = new List<RhinoView>();
        private RhinoView m_active;

        internal ViewTable()
        {
            m_active = new RhinoView("Perspective", new Rectangle(0, 0, 600, 600)) { Owner = this };
            m_views.Add(m_active);
        }

        public RhinoView ActiveView
        {
            get => m_active;
            set { if (value != null && m_views.Contains(value)) m_active = value; }
        }
        /// <summary>
        /// The projection and floating arguments are ignored here, so the new view differs only in
        /// title and bounds, whereas Rhino sets up the requested projection.
        /// </summary>
        public RhinoView Add(string title, DefinedViewportProjection projection, Rectangle position, bool floating)
        {
            var v = new RhinoView(title, position) { Owner = this };
            m_views.Add(v);
            return v;
        }
        internal void Remove(RhinoView view)
        {
            m_views.Remove(view);
            if (m_active == view) m_active = m_views.Count > 0 ? m_views[0] : null;
        }
        public void Redraw() { }
        public IEnumerator<RhinoView> GetEnumerator() => m_views.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
