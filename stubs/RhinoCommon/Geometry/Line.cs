// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Line, a bounded straight segment.
using System;

namespace Rhino.Geometry
{
    /// <summary>A straight segment From - To, parametrised on [0, 1].</summary>
    [Serializable]
    public struct Line : IEquatable<Line>
    {
        private Point3d m_from, m_to;

        public Line(Point3d from, Point3d to) { m_from = from; m_to = to; }
        public Line(Point3d start, Vector3d span) { m_from = start; m_to = start + span; }

        public Point3d From { get => m_from; set => m_from = value; }
        public Point3d To { get => m_to; set => m_to = value; }
        public double FromX { get => m_from.X; set => m_from.X = value; }
        public double FromY { get => m_from.Y; set => m_from.Y = value; }
        public double FromZ { get => m_from.Z; set => m_from.Z = value; }
        public double ToX { get => m_to.X; set => m_to.X = value; }
        public double ToY { get => m_to.Y; set => m_to.Y = value; }
        public double ToZ { get => m_to.Z; set => m_to.Z = value; }

        public static Line Unset => new Line(Point3d.Unset, Point3d.Unset);

        public bool IsValid => m_from.IsValid && m_to.IsValid && m_from != m_to;
        public double Length => m_from.DistanceTo(m_to);
        public Vector3d Direction => m_to - m_from;
        public Vector3d UnitTangent { get { var d = Direction; d.Unitize(); return d; } }
        public BoundingBox BoundingBox => new BoundingBox(new[] { m_from, m_to });

        public Point3d PointAt(double t) => m_from + (m_to - m_from) * t;
        public Point3d PointAtLength(double distance) => m_from + UnitTangent * distance;

        /// <summary>Parameter of the closest point on the infinite line.</summary>
        public double ClosestParameter(Point3d testPoint)
        {
            Vector3d d = Direction;
            double l2 = d.SquareLength;
            return l2 > 0 ? ((testPoint - m_from) * d) / l2 : 0.0;
        }
        public Point3d ClosestPoint(Point3d testPoint, bool limitToFiniteSegment)
        {
            double t = ClosestParameter(testPoint);
            if (limitToFiniteSegment) t = Math.Max(0, Math.Min(1, t));
            return PointAt(t);
        }
        public double DistanceTo(Point3d testPoint, bool limitToFiniteSegment) => ClosestPoint(testPoint, limitToFiniteSegment).DistanceTo(testPoint);

        public bool Transform(Transform xform) { m_from = xform * m_from; m_to = xform * m_to; return true; }
        public NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromLine(this);

        public static bool operator ==(Line a, Line b) => a.m_from == b.m_from && a.m_to == b.m_to;
        public static bool operator !=(Line a, Line b) => !(a == b);
        public bool EpsilonEquals(Line other, double epsilon) => m_from.EpsilonEquals(other.m_from, epsilon) && m_to.EpsilonEquals(other.m_to, epsilon);
        public bool Equals(Line other) => this == other;
        public override bool Equals(object obj) => obj is Line l && this == l;
        public override int GetHashCode() => m_from.GetHashCode() ^ (m_to.GetHashCode() * 31);
        public override string ToString() => $"{m_from},{m_to}";
    }
}
