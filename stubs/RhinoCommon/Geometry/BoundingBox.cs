// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.BoundingBox, an axis-aligned box.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
    /// <summary>An axis-aligned box Min..Max; Empty (invalid) until something is added.</summary>
    [Serializable]
    public struct BoundingBox : IEquatable<BoundingBox>
    {
        private Point3d m_min, m_max;

        public BoundingBox(Point3d min, Point3d max) { m_min = min; m_max = max; }
        public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        { m_min = new Point3d(minX, minY, minZ); m_max = new Point3d(maxX, maxY, maxZ); }
        public BoundingBox(IEnumerable<Point3d> points)
        {
            this = Empty;
            if (points != null) foreach (var p in points) Union(p);
        }
        public BoundingBox(IEnumerable<Point3d> points, Transform xform)
        {
            this = Empty;
            if (points != null) foreach (var p in points) Union(xform * p);
        }

        public static BoundingBox Empty => new BoundingBox(new Point3d(1, 0, 0), new Point3d(-1, 0, 0));
        public static BoundingBox Unset => new BoundingBox(Point3d.Unset, Point3d.Unset);

        public Point3d Min { get => m_min; set => m_min = value; }
        public Point3d Max { get => m_max; set => m_max = value; }
        public bool IsValid => m_min.IsValid && m_max.IsValid && m_min.X <= m_max.X && m_min.Y <= m_max.Y && m_min.Z <= m_max.Z;
        public Point3d Center => new Point3d(0.5 * (m_min.X + m_max.X), 0.5 * (m_min.Y + m_max.Y), 0.5 * (m_min.Z + m_max.Z));
        public Vector3d Diagonal => m_max - m_min;
        public double Area { get { var d = Diagonal; return IsValid ? 2 * (d.X * d.Y + d.Y * d.Z + d.Z * d.X) : 0; } }

        public void Union(Point3d point)
        {
            if (!point.IsValid) return;
            if (!IsValid) { m_min = point; m_max = point; return; }
            m_min = new Point3d(Math.Min(m_min.X, point.X), Math.Min(m_min.Y, point.Y), Math.Min(m_min.Z, point.Z));
            m_max = new Point3d(Math.Max(m_max.X, point.X), Math.Max(m_max.Y, point.Y), Math.Max(m_max.Z, point.Z));
        }
        public void Union(BoundingBox other)
        {
            if (!other.IsValid) return;
            if (!IsValid) { this = other; return; }
            Union(other.m_min); Union(other.m_max);
        }
        public static BoundingBox Union(BoundingBox a, BoundingBox b) { var r = a; r.Union(b); return r; }
        public static BoundingBox Union(BoundingBox box, Point3d point) { var r = box; r.Union(point); return r; }

        public bool Contains(Point3d point) => Contains(point, false);
        public bool Contains(Point3d point, bool strict)
        {
            if (!IsValid || !point.IsValid) return false;
            if (strict) return point.X > m_min.X && point.X < m_max.X && point.Y > m_min.Y && point.Y < m_max.Y && point.Z > m_min.Z && point.Z < m_max.Z;
            return point.X >= m_min.X && point.X <= m_max.X && point.Y >= m_min.Y && point.Y <= m_max.Y && point.Z >= m_min.Z && point.Z <= m_max.Z;
        }
        public bool Contains(BoundingBox box) => Contains(box, false);
        public bool Contains(BoundingBox box, bool strict) => box.IsValid && Contains(box.m_min, strict) && Contains(box.m_max, strict);

        public Point3d ClosestPoint(Point3d point)
        {
            if (!IsValid) return Point3d.Unset;
            return new Point3d(Math.Max(m_min.X, Math.Min(m_max.X, point.X)), Math.Max(m_min.Y, Math.Min(m_max.Y, point.Y)), Math.Max(m_min.Z, Math.Min(m_max.Z, point.Z)));
        }
        public Point3d PointAt(double tx, double ty, double tz) =>
            new Point3d(m_min.X + tx * (m_max.X - m_min.X), m_min.Y + ty * (m_max.Y - m_min.Y), m_min.Z + tz * (m_max.Z - m_min.Z));
        public Point3d Corner(bool minX, bool minY, bool minZ) =>
            new Point3d(minX ? m_min.X : m_max.X, minY ? m_min.Y : m_max.Y, minZ ? m_min.Z : m_max.Z);

        /// <summary>The eight corners: bottom counter-clockwise from Min, then top.</summary>
        public Point3d[] GetCorners()
        {
            if (!IsValid) return null;
            return new[]
            {
                new Point3d(m_min.X, m_min.Y, m_min.Z), new Point3d(m_max.X, m_min.Y, m_min.Z), new Point3d(m_max.X, m_max.Y, m_min.Z), new Point3d(m_min.X, m_max.Y, m_min.Z),
                new Point3d(m_min.X, m_min.Y, m_max.Z), new Point3d(m_max.X, m_min.Y, m_max.Z), new Point3d(m_max.X, m_max.Y, m_max.Z), new Point3d(m_min.X, m_max.Y, m_max.Z),
            };
        }
        public void Inflate(double amount) => Inflate(amount, amount, amount);
        public void Inflate(double xAmount, double yAmount, double zAmount)
        {
            if (!IsValid) return;
            m_min = new Point3d(m_min.X - xAmount, m_min.Y - yAmount, m_min.Z - zAmount);
            m_max = new Point3d(m_max.X + xAmount, m_max.Y + yAmount, m_max.Z + zAmount);
        }
        /// <summary>Replaces the box by the box of its transformed corners.</summary>
        public bool Transform(Transform xform)
        {
            var c = GetCorners();
            if (c == null) return false;
            this = new BoundingBox(c, xform);
            return true;
        }

        public static bool operator ==(BoundingBox a, BoundingBox b) => a.m_min == b.m_min && a.m_max == b.m_max;
        public static bool operator !=(BoundingBox a, BoundingBox b) => !(a == b);
        public bool Equals(BoundingBox other) => this == other;
        public override bool Equals(object obj) => obj is BoundingBox b && this == b;
        public override int GetHashCode() => m_min.GetHashCode() ^ (m_max.GetHashCode() * 31);
        public override string ToString() => $"{m_min} - {m_max}";
    }
}
