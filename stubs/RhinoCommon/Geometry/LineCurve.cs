// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry line, polyline and arc curves (LineCurve, PolylineCurve, ArcCurve).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    /// <summary>A straight curve; its domain is [0, length] unless set.</summary>
    [Serializable]
    public class LineCurve : Curve
    {
        private Line m_line;
        private Interval m_domain;

        public LineCurve() : this(new Line(Point3d.Origin, new Point3d(1, 0, 0))) { }
        public LineCurve(Line line) : this(line, 0, line.Length) { }
        public LineCurve(Line line, double t0, double t1) { m_line = line; m_domain = new Interval(t0, t1); }
        public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }
        public LineCurve(Point2d from, Point2d to) : this(new Line(new Point3d(from.X, from.Y, 0), new Point3d(to.X, to.Y, 0))) { }
        public LineCurve(LineCurve other) { m_line = other.m_line; m_domain = other.m_domain; }

        public Line Line { get => m_line; set => m_line = value; }
        public override Interval Domain { get => m_domain; set => m_domain = value; }
        public override Point3d PointAt(double t) => m_line.PointAt(m_domain.NormalizedParameterAt(t));
        public override Vector3d TangentAt(double t) => m_line.UnitTangent;
        public override double GetLength() => m_line.Length;
        public override bool IsValid => m_line.IsValid && m_domain.IsIncreasing;
        public override bool IsClosed => false;
        public override bool IsLinear(double tolerance) => m_line.Length > tolerance;
        public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(new[] { m_line.From, m_line.To }); return true; }
        public override bool TryGetArc(out Arc arc, double tolerance) { arc = Arc.Unset; return false; }
        public override bool ClosestPoint(Point3d testPoint, out double t)
        {
            t = m_domain.ParameterAt(Math.Max(0, Math.Min(1, m_line.ClosestParameter(testPoint))));
            return true;
        }
        /// <summary>
        /// Reverse swaps the end points but leaves the domain as it was; RhinoCommon's
        /// Curve.Reverse also changes the domain from [a, b] to [-b, -a].
        /// </summary>
        public override bool Reverse() { m_line = new Line(m_line.To, m_line.From); return true; }
        public override bool Transform(Transform xform) { m_line.Transform(xform); return true; }
        public override GeometryBase Duplicate() => new LineCurve(this);
        public override NurbsCurve ToNurbsCurve() { var n = NurbsCurve.CreateFromLine(m_line); n.Domain = m_domain; return n; }
        public override Curve Trim(double t0, double t1) => t1 > t0 ? new LineCurve(new Line(PointAt(t0), PointAt(t1)), t0, t1) : null;
        public override BoundingBox GetBoundingBox(bool accurate) => m_line.BoundingBox;
    }

    /// <summary>A curve through polyline points; the parameter of point i is i (unless the domain is set).</summary>
    [Serializable]
    public class PolylineCurve : Curve
    {
        private Polyline m_points;
        private double[] m_t;

        public PolylineCurve() { m_points = new Polyline(); m_t = new double[0]; }
        public PolylineCurve(IEnumerable<Point3d> points)
        {
            m_points = new Polyline(points);
            m_t = Enumerable.Range(0, m_points.Count).Select(i => (double)i).ToArray();
        }
        public PolylineCurve(PolylineCurve other) { m_points = new Polyline(other.m_points); m_t = (double[])other.m_t.Clone(); }

        public int PointCount => m_points.Count;
        public Point3d Point(int index) => m_points[index];
        public Polyline ToPolyline() => new Polyline(m_points);
        public double Parameter(int index) => m_t[index];

        public override Interval Domain
        {
            get => m_t.Length > 0 ? new Interval(m_t[0], m_t[m_t.Length - 1]) : new Interval(0, 0);
            set
            {
                var old = Domain;
                for (int i = 0; i < m_t.Length; i++) m_t[i] = value.ParameterAt(old.NormalizedParameterAt(m_t[i]));
            }
        }
        public override int SpanCount => Math.Max(0, m_points.Count - 1);
        internal override double[] SpanParameters() => (double[])m_t.Clone();
        private int SegmentIndex(double t)
        {
            int i = 0;
            while (i < m_t.Length - 2 && t > m_t[i + 1]) i++;
            return i;
        }
        public override Point3d PointAt(double t)
        {
            if (m_points.Count == 0) return Point3d.Unset;
            if (m_points.Count == 1) return m_points[0];
            int i = SegmentIndex(t);
            double s = (t - m_t[i]) / (m_t[i + 1] - m_t[i]);
            return new Line(m_points[i], m_points[i + 1]).PointAt(s);
        }
        public override Vector3d TangentAt(double t)
        {
            if (m_points.Count < 2) return Vector3d.Zero;
            int i = SegmentIndex(t);
            var v = m_points[i + 1] - m_points[i]; v.Unitize();
            return v;
        }
        public override double GetLength() => m_points.Length;
        public override bool ClosestPoint(Point3d testPoint, out double t)
        {
            t = Domain.T0;
            if (m_points.Count < 2) return m_points.Count == 1;
            double bd = double.MaxValue;
            for (int i = 0; i + 1 < m_points.Count; i++)
            {
                var l = new Line(m_points[i], m_points[i + 1]);
                double s = Math.Max(0, Math.Min(1, l.ClosestParameter(testPoint)));
                double d = l.PointAt(s).DistanceToSquared(testPoint);
                if (d < bd) { bd = d; t = m_t[i] + s * (m_t[i + 1] - m_t[i]); }
            }
            return true;
        }
        public override bool IsValid => m_points.Count >= 2 && m_points.Length > 0;
        public override bool IsClosed => m_points.Count > 2 && m_points[0].DistanceTo(m_points[m_points.Count - 1]) <= DefaultTolerance * (1 + m_points[0].MaximumCoordinate);
        public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(m_points); return m_points.Count >= 2; }
        /// <summary>
        /// The parameters are mirrored inside the old interval, so the domain stays [a, b] after
        /// reversing; RhinoCommon's Reverse changes it to [-b, -a].
        /// </summary>
        public override bool Reverse()
        {
            m_points.Reverse();
            var d = Domain;
            m_t = m_t.Select(t => d.T0 + d.T1 - t).Reverse().ToArray();
            return true;
        }
        public override bool Transform(Transform xform) { m_points.Transform(xform); return true; }
        public override GeometryBase Duplicate() => new PolylineCurve(this);
        public override NurbsCurve ToNurbsCurve() { var n = NurbsCurve.CreateFromPoints(m_points, 1, m_t); return n; }
        public override Curve Trim(double t0, double t1)
        {
            if (!(t1 > t0)) return null;
            var pts = new List<Point3d> { PointAt(t0) }; var ts = new List<double> { t0 };
            for (int i = 0; i < m_t.Length; i++) if (m_t[i] > t0 && m_t[i] < t1) { pts.Add(m_points[i]); ts.Add(m_t[i]); }
            pts.Add(PointAt(t1)); ts.Add(t1);
            return new PolylineCurve(pts) { m_t = ts.ToArray() };
        }
        public override BoundingBox GetBoundingBox(bool accurate) => m_points.BoundingBox;
    }

    /// <summary>A curve along an arc or circle; its parameter is the arc's angle (radians).</summary>
    [Serializable]
    public class ArcCurve : Curve
    {
        private Arc m_arc;
        private Interval m_domain;

        public ArcCurve() : this(new Arc(Plane.WorldXY, 1, 2 * Math.PI)) { }
        public ArcCurve(Arc arc) { m_arc = arc; m_domain = arc.AngleDomain; }
        public ArcCurve(Arc arc, double t0, double t1) { m_arc = arc; m_domain = new Interval(t0, t1); }
        public ArcCurve(Circle circle) : this(new Arc(circle, 2 * Math.PI)) { }
        public ArcCurve(Circle circle, double t0, double t1) : this(new Arc(circle, 2 * Math.PI), t0, t1) { }
        public ArcCurve(ArcCurve other) { m_arc = other.m_arc; m_domain = other.m_domain; }

        public Arc Arc => m_arc;
        public double Radius => m_arc.Radius;
        public double AngleDegrees => m_arc.AngleDegrees;

        public override Interval Domain { get => m_domain; set => m_domain = value; }
        public override int Degree => 2;
        internal override int SamplesPerSpan => Math.Max(16, (int)Math.Ceiling(Math.Abs(m_arc.Angle) / (Math.PI / 180.0)));
        private double Angle(double t) => m_arc.AngleDomain.ParameterAt(m_domain.NormalizedParameterAt(t));
        public override Point3d PointAt(double t) => m_arc.PointAt(Angle(t));
        public override Vector3d TangentAt(double t) => m_arc.TangentAt(Angle(t));
        public override double GetLength() => m_arc.Length;
        public override bool IsValid => m_arc.IsValid;
        public override bool IsClosed => m_arc.IsCircle;
        public override bool IsLinear(double tolerance) => false;
        public override bool TryGetPolyline(out Polyline polyline) { polyline = null; return false; }
        public override bool TryGetArc(out Arc arc, double tolerance) { arc = m_arc; return m_arc.IsValid; }
        internal override bool TryGetPlane(out Plane plane, double tolerance) { plane = m_arc.Plane; return m_arc.IsValid; }
        public override bool ClosestPoint(Point3d testPoint, out double t)
        {
            double a = m_arc.ClosestParameter(testPoint);
            t = m_domain.ParameterAt(m_arc.AngleDomain.NormalizedParameterAt(a));
            return true;
        }
        /// <summary>
        /// Only the arc is reversed and the domain is kept; RhinoCommon's Reverse changes the
        /// domain from [a, b] to [-b, -a].
        /// </summary>
        public override bool Reverse()
        {
            m_arc.Reverse();
            return true;
        }
        public override bool Transform(Transform xform) => m_arc.Transform(xform);
        public override GeometryBase Duplicate() => new ArcCurve(this);
        public override NurbsCurve ToNurbsCurve() { var n = NurbsCurve.CreateFromArc(m_arc); n.Domain = m_domain; return n; }
        public override Curve Trim(double t0, double t1)
        {
            if (!(t1 > t0)) return null;
            var a = new Arc(new Circle(m_arc.Plane, m_arc.Radius), new Interval(Angle(t0), Angle(t1)));
            return new ArcCurve(a, t0, t1);
        }
        public override BoundingBox GetBoundingBox(bool accurate) => m_arc.BoundingBox();
    }
}
