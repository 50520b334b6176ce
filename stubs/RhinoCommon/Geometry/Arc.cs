// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry circles and arcs (Circle, Arc).
using System;

namespace Rhino.Geometry
{
    /// <summary>A circle: plane (origin = center) and radius, parametrised by angle in radians from the plane's X axis.</summary>
    [Serializable]
    public struct Circle : IEquatable<Circle>
    {
        private Plane m_plane;
        private double m_radius;

        public Circle(double radius) : this(Plane.WorldXY, radius) { }
        public Circle(Plane plane, double radius) { m_plane = plane; m_radius = radius; }
        public Circle(Point3d center, double radius) : this(new Plane(center, Vector3d.ZAxis), radius) { }
        public Circle(Plane plane, Point3d center, double radius) { m_plane = plane; m_plane.Origin = center; m_radius = radius; }
        /// <summary>Circle through three points, turning from the first towards the second.</summary>
        public Circle(Point3d point1, Point3d point2, Point3d point3)
        {
            m_plane = Plane.Unset; m_radius = RhinoMath.UnsetValue;
            Vector3d ab = point2 - point1, ac = point3 - point1;
            Vector3d n = Vector3d.CrossProduct(ab, ac);
            double n2 = n.SquareLength;
            if (n2 <= 1e-24 * Math.Max(1, ab.SquareLength * ac.SquareLength)) return;
            // circumcenter: a + ((|ac|^2 (n x ab)) + (|ab|^2 (ac x n))) / (2 |n|^2)
            Vector3d off = (Vector3d.CrossProduct(n, ab) * ac.SquareLength + Vector3d.CrossProduct(ac, n) * ab.SquareLength) / (2 * n2);
            Point3d center = point1 + off;
            Vector3d x = point1 - center;
            m_plane = new Plane(center, x, Vector3d.CrossProduct(n, x));
            m_radius = x.Length;
        }

        public static Circle Unset => new Circle(Plane.Unset, RhinoMath.UnsetValue);

        public Plane Plane { get => m_plane; set => m_plane = value; }
        public double Radius { get => m_radius; set => m_radius = value; }
        public double Diameter { get => 2 * m_radius; set => m_radius = 0.5 * value; }
        public Point3d Center { get => m_plane.Origin; set => m_plane.Origin = value; }
        public Vector3d Normal => m_plane.ZAxis;
        public bool IsValid => m_plane.IsValid && RhinoMath.IsValidDouble(m_radius) && m_radius > 0;
        public BoundingBox BoundingBox
        {
            get
            {
                var c = Center; var n = Normal;
                double ex = m_radius * Math.Sqrt(Math.Max(0, 1 - n.X * n.X)), ey = m_radius * Math.Sqrt(Math.Max(0, 1 - n.Y * n.Y)), ez = m_radius * Math.Sqrt(Math.Max(0, 1 - n.Z * n.Z));
                return new BoundingBox(c.X - ex, c.Y - ey, c.Z - ez, c.X + ex, c.Y + ey, c.Z + ez);
            }
        }

        public Point3d PointAt(double t) => m_plane.Origin + m_plane.XAxis * (m_radius * Math.Cos(t)) + m_plane.YAxis * (m_radius * Math.Sin(t));
        public Vector3d TangentAt(double t) { var v = m_plane.XAxis * -Math.Sin(t) + m_plane.YAxis * Math.Cos(t); v.Unitize(); return v; }
        /// <summary>Angle in [0, 2pi) of the point's projection.</summary>
        public bool ClosestParameter(Point3d testPoint, out double t)
        {
            m_plane.ClosestParameter(testPoint, out double u, out double v);
            t = (u == 0 && v == 0) ? 0 : Math.Atan2(v, u);
            if (t < 0) t += 2 * Math.PI;
            return IsValid;
        }
        public Point3d ClosestPoint(Point3d testPoint) => ClosestParameter(testPoint, out double t) ? PointAt(t) : Point3d.Unset;
        public bool Transform(Transform xform)
        {
            var p0 = xform * PointAt(0); var p1 = xform * PointAt(0.5 * Math.PI); var c = xform * Center;
            var pl = new Plane(c, p0 - c, p1 - c);
            if (!pl.IsValid) return false;
            m_plane = pl; m_radius = c.DistanceTo(p0);
            return true;
        }
        public NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromCircle(this);

        public bool Equals(Circle other) => m_plane == other.m_plane && m_radius == other.m_radius;
        public override bool Equals(object obj) => obj is Circle c && Equals(c);
        public override int GetHashCode() => m_plane.GetHashCode() ^ m_radius.GetHashCode();
    }

    /// <summary>A circular arc: a circle and an increasing angle interval (radians).</summary>
    [Serializable]
    public struct Arc : IEquatable<Arc>
    {
        private Plane m_plane;
        private double m_radius;
        private Interval m_angle;

        public Arc(Circle circle, double angleRadians) : this(circle, new Interval(0, angleRadians)) { }
        public Arc(Circle circle, Interval angleIntervalRadians) { m_plane = circle.Plane; m_radius = circle.Radius; m_angle = angleIntervalRadians; }
        public Arc(Plane plane, double radius, double angleRadians) { m_plane = plane; m_radius = radius; m_angle = new Interval(0, angleRadians); }
        public Arc(Point3d center, double radius, double angleRadians) : this(new Plane(center, Vector3d.ZAxis), radius, angleRadians) { }
        public Arc(Plane plane, Point3d center, double radius, double angleRadians) : this(plane, radius, angleRadians) { m_plane.Origin = center; }
        /// <summary>Arc from a start point through an interior point to an end point.</summary>
        public Arc(Point3d startPoint, Point3d pointOnInterior, Point3d endPoint)
        {
            var c = new Circle(startPoint, pointOnInterior, endPoint);
            m_plane = c.Plane; m_radius = c.Radius; m_angle = Interval.Unset;
            if (!c.IsValid) return;
            double a = Vector3d.VectorAngle(startPoint - c.Center, endPoint - c.Center, c.Plane);
            m_angle = new Interval(0, a);
        }
        /// <summary>Arc from a start point with a start tangent to an end point.</summary>
        public Arc(Point3d pointA, Vector3d tangentA, Point3d pointB)
        {
            m_plane = Plane.Unset; m_radius = RhinoMath.UnsetValue; m_angle = Interval.Unset;
            Vector3d chord = pointB - pointA;
            var n = Vector3d.CrossProduct(tangentA, chord);
            if (!n.Unitize()) return;
            var toCenter = Vector3d.CrossProduct(n, tangentA); toCenter.Unitize();
            double r = chord.SquareLength / (2 * (chord * toCenter));
            var center = pointA + toCenter * r;
            var x = pointA - center;
            m_plane = new Plane(center, x, Vector3d.CrossProduct(n, x));
            m_radius = Math.Abs(r);
            m_angle = new Interval(0, Vector3d.VectorAngle(pointA - center, pointB - center, m_plane));
        }

        public static Arc Unset => new Arc(Circle.Unset, Interval.Unset);

        public Plane Plane { get => m_plane; set => m_plane = value; }
        public double Radius { get => m_radius; set => m_radius = value; }
        public double Diameter { get => 2 * m_radius; set => m_radius = 0.5 * value; }
        public Point3d Center { get => m_plane.Origin; set => m_plane.Origin = value; }
        public Interval AngleDomain { get => m_angle; set => m_angle = value; }
        public double StartAngle { get => m_angle.T0; set => m_angle.T0 = value; }
        public double Angle { get => m_angle.Length; set => m_angle = new Interval(m_angle.T0, m_angle.T0 + value); }
        public double AngleDegrees { get => RhinoMath.ToDegrees(Angle); set => Angle = RhinoMath.ToRadians(value); }
        public double Length => Math.Abs(Angle * m_radius);
        public Point3d StartPoint => PointAt(m_angle.T0);
        public Point3d MidPoint => PointAt(m_angle.Mid);
        public Point3d EndPoint => PointAt(m_angle.T1);
        public bool IsValid => m_plane.IsValid && RhinoMath.IsValidDouble(m_radius) && m_radius > 0 && m_angle.IsValid && m_angle.IsIncreasing && m_angle.Length <= 2 * Math.PI + 1e-12;
        public bool IsCircle => Math.Abs(Math.Abs(Angle) - 2 * Math.PI) <= RhinoMath.ZeroTolerance;

        private Circle AsCircle => new Circle(m_plane, m_radius);
        public Point3d PointAt(double t) => AsCircle.PointAt(t);
        public Vector3d TangentAt(double t) => AsCircle.TangentAt(t);
        public double ClosestParameter(Point3d testPoint)
        {
            AsCircle.ClosestParameter(testPoint, out double t);
            // bring into the angle domain, else take the nearer end
            while (t < m_angle.T0) t += 2 * Math.PI;
            while (t > m_angle.T0 + 2 * Math.PI) t -= 2 * Math.PI;
            if (t <= m_angle.T1) return t;
            return PointAt(m_angle.T0).DistanceTo(testPoint) <= PointAt(m_angle.T1).DistanceTo(testPoint) ? m_angle.T0 : m_angle.T1;
        }
        public Point3d ClosestPoint(Point3d testPoint) => PointAt(ClosestParameter(testPoint));
        /// <summary>
        /// Takes the ends and 65 evenly spaced angles, so the box can fall slightly inside the
        /// arc's true extent between samples; Rhino computes the exact box.
        /// </summary>
        public BoundingBox BoundingBox()
        {
            var b = new BoundingBox(new[] { StartPoint, EndPoint });
            for (int i = 0; i <= 64; i++) b.Union(PointAt(m_angle.ParameterAt(i / 64.0)));
            return b;
        }
        public void Reverse()
        {
            // same points, opposite direction: flip the plane about X, negate the angles
            m_plane = new Plane(m_plane.Origin, m_plane.XAxis, -m_plane.YAxis);
            m_angle = new Interval(-m_angle.T1, -m_angle.T0);
        }
        public bool Transform(Transform xform)
        {
            var c = AsCircle;
            var s = xform * StartPoint; var e = xform * EndPoint; var m = xform * MidPoint;
            var a = new Arc(s, m, e);
            if (!a.IsValid) return false;
            if (IsCircle) { c.Transform(xform); this = new Arc(c, m_angle); return true; }
            this = a;
            return true;
        }
        public NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromArc(this);

        public bool Equals(Arc other) => m_plane == other.m_plane && m_radius == other.m_radius && m_angle == other.m_angle;
        public override bool Equals(object obj) => obj is Arc a && Equals(a);
        public override int GetHashCode() => m_plane.GetHashCode() ^ m_radius.GetHashCode() ^ m_angle.GetHashCode();
        public static bool operator ==(Arc a, Arc b) => a.Equals(b);
        public static bool operator !=(Arc a, Arc b) => !a.Equals(b);
    }
}
