// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Vector3d, a vector in 3-D.
using System;
using System.Globalization;

namespace Rhino.Geometry
{
    /// <summary>A vector in 3-D with double coordinates.</summary>
    [Serializable]
    public struct Vector3d : IEquatable<Vector3d>, IComparable<Vector3d>
    {
        private double m_x, m_y, m_z;

        public Vector3d(double x, double y, double z) { m_x = x; m_y = y; m_z = z; }
        public Vector3d(Point3d point) { m_x = point.X; m_y = point.Y; m_z = point.Z; }
        public Vector3d(Vector3d vector) { m_x = vector.m_x; m_y = vector.m_y; m_z = vector.m_z; }

        public double X { get => m_x; set => m_x = value; }
        public double Y { get => m_y; set => m_y = value; }
        public double Z { get => m_z; set => m_z = value; }

        public double this[int index]
        {
            get { switch (index) { case 0: return m_x; case 1: return m_y; case 2: return m_z; default: throw new IndexOutOfRangeException(); } }
            set { switch (index) { case 0: m_x = value; break; case 1: m_y = value; break; case 2: m_z = value; break; default: throw new IndexOutOfRangeException(); } }
        }

        public static Vector3d Zero => new Vector3d(0, 0, 0);
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public static Vector3d Unset => new Vector3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);

        public double Length => Math.Sqrt(SquareLength);
        public double SquareLength => m_x * m_x + m_y * m_y + m_z * m_z;
        public bool IsValid => RhinoMath.IsValidDouble(m_x) && RhinoMath.IsValidDouble(m_y) && RhinoMath.IsValidDouble(m_z);
        public bool IsTiny() => IsTiny(RhinoMath.ZeroTolerance);
        public bool IsTiny(double tolerance) => Math.Abs(m_x) <= tolerance && Math.Abs(m_y) <= tolerance && Math.Abs(m_z) <= tolerance;
        public double MaximumCoordinate => Math.Max(Math.Abs(m_x), Math.Max(Math.Abs(m_y), Math.Abs(m_z)));

        /// <summary>Scales to length 1; false (and unchanged) for a zero or invalid vector.</summary>
        public bool Unitize()
        {
            double len = Length;
            if (!(len > 0) || !IsValid) return false;
            m_x /= len; m_y /= len; m_z /= len;
            return true;
        }
        public void Reverse() { m_x = -m_x; m_y = -m_y; m_z = -m_z; }
        public void Transform(Transform xform) { this = xform * this; }

        /// <summary>Sets this to a unit vector perpendicular to the given one.</summary>
        public bool PerpendicularTo(Vector3d other)
        {
            double ax = Math.Abs(other.m_x), ay = Math.Abs(other.m_y), az = Math.Abs(other.m_z);
            Vector3d v;
            if (ax <= ay && ax <= az) v = new Vector3d(0, -other.m_z, other.m_y);
            else if (ay <= az) v = new Vector3d(-other.m_z, 0, other.m_x);
            else v = new Vector3d(-other.m_y, other.m_x, 0);
            // This stub scales the result to length 1, unlike RhinoCommon, whose PerpendicularTo
            // does not unitize its result.
            if (!v.Unitize()) return false;
            this = v;
            return true;
        }

        public bool EpsilonEquals(Vector3d other, double epsilon) =>
            RhinoMath.EpsilonEquals(m_x, other.m_x, epsilon) && RhinoMath.EpsilonEquals(m_y, other.m_y, epsilon) && RhinoMath.EpsilonEquals(m_z, other.m_z, epsilon);

        public static Vector3d CrossProduct(Vector3d a, Vector3d b) =>
            new Vector3d(a.m_y * b.m_z - a.m_z * b.m_y, a.m_z * b.m_x - a.m_x * b.m_z, a.m_x * b.m_y - a.m_y * b.m_x);

        /// <summary>Angle between two vectors in radians, in [0, pi]; RhinoMath.UnsetValue when one is zero.</summary>
        public static double VectorAngle(Vector3d a, Vector3d b)
        {
            if (!a.Unitize() || !b.Unitize()) return RhinoMath.UnsetValue;
            double d = a * b;
            if (d > 1.0) d = 1.0;
            if (d < -1.0) d = -1.0;
            return Math.Acos(d);
        }
        /// <summary>Angle from a to b measured counter-clockwise about the plane's normal, in [0, 2pi).</summary>
        public static double VectorAngle(Vector3d a, Vector3d b, Plane plane)
        {
            Vector3d n = plane.ZAxis;
            a = a - n * (a * n);
            b = b - n * (b * n);
            double angle = VectorAngle(a, b);
            if (angle == RhinoMath.UnsetValue) return angle;
            if (CrossProduct(a, b) * n < 0) angle = 2.0 * Math.PI - angle;
            return angle;
        }

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.m_x + b.m_x, a.m_y + b.m_y, a.m_z + b.m_z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.m_x - b.m_x, a.m_y - b.m_y, a.m_z - b.m_z);
        public static Vector3d operator -(Vector3d v) => new Vector3d(-v.m_x, -v.m_y, -v.m_z);
        public static Vector3d operator *(Vector3d v, double t) => new Vector3d(v.m_x * t, v.m_y * t, v.m_z * t);
        public static Vector3d operator *(double t, Vector3d v) => new Vector3d(v.m_x * t, v.m_y * t, v.m_z * t);
        /// <summary>Dot product.</summary>
        public static double operator *(Vector3d a, Vector3d b) => a.m_x * b.m_x + a.m_y * b.m_y + a.m_z * b.m_z;
        public static Vector3d operator /(Vector3d v, double t) => new Vector3d(v.m_x / t, v.m_y / t, v.m_z / t);
        public static bool operator ==(Vector3d a, Vector3d b) => a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);

        public int CompareTo(Vector3d other)
        {
            int c = m_x.CompareTo(other.m_x); if (c != 0) return c;
            c = m_y.CompareTo(other.m_y); if (c != 0) return c;
            return m_z.CompareTo(other.m_z);
        }
        public bool Equals(Vector3d other) => this == other;
        public override bool Equals(object obj) => obj is Vector3d v && this == v;
        public override int GetHashCode() => m_x.GetHashCode() ^ (m_y.GetHashCode() * 397) ^ (m_z.GetHashCode() * 7919);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", m_x, m_y, m_z);
    }
}
