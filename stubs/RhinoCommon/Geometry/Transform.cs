// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Transform, a 4x4 homogeneous matrix.
using System;

namespace Rhino.Geometry
{
    /// <summary>A 4x4 transformation matrix acting on column vectors (p' = M p).</summary>
    [Serializable]
    public struct Transform : IEquatable<Transform>
    {
        private double m_00, m_01, m_02, m_03, m_10, m_11, m_12, m_13, m_20, m_21, m_22, m_23, m_30, m_31, m_32, m_33;

        public Transform(double diagonalValue) : this()
        {
            m_00 = m_11 = m_22 = diagonalValue; m_33 = 1.0;
        }

        /// <summary>
        /// This stub folds row and column into one index, so a pair such as (0, 5) reads or writes
        /// M11 instead of throwing. RhinoCommon throws IndexOutOfRangeException whenever the row or
        /// the column lies outside 0 to 3.
        /// </summary>
        public double this[int row, int column]
        {
            get
            {
                switch (row * 4 + column)
                {
                    case 0: return m_00;
                    case 1: return m_01;
                    case 2: return m_02;
                    case 3: return m_03;
                    case 4: return m_10;
                    case 5: return m_11;
                    case 6: return m_12;
                    case 7: return m_13;
                    case 8: return m_20;
                    case 9: return m_21;
                    case 10: return m_22;
                    case 11: return m_23;
                    case 12: return m_30;
                    case 13: return m_31;
                    case 14: return m_32;
                    case 15: return m_33;
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (row * 4 + column)
                {
                    case 0: m_00 = value; break;
                    case 1: m_01 = value; break;
                    case 2: m_02 = value; break;
                    case 3: m_03 = value; break;
                    case 4: m_10 = value; break;
                    case 5: m_11 = value; break;
                    case 6: m_12 = value; break;
                    case 7: m_13 = value; break;
                    case 8: m_20 = value; break;
                    case 9: m_21 = value; break;
                    case 10: m_22 = value; break;
                    case 11: m_23 = value; break;
                    case 12: m_30 = value; break;
                    case 13: m_31 = value; break;
                    case 14: m_32 = value; break;
                    case 15: m_33 = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }
        public double M00 { get => m_00; set => m_00 = value; }
        public double M01 { get => m_01; set => m_01 = value; }
        public double M02 { get => m_02; set => m_02 = value; }
        public double M03 { get => m_03; set => m_03 = value; }
        public double M10 { get => m_10; set => m_10 = value; }
        public double M11 { get => m_11; set => m_11 = value; }
        public double M12 { get => m_12; set => m_12 = value; }
        public double M13 { get => m_13; set => m_13 = value; }
        public double M20 { get => m_20; set => m_20 = value; }
        public double M21 { get => m_21; set => m_21 = value; }
        public double M22 { get => m_22; set => m_22 = value; }
        public double M23 { get => m_23; set => m_23 = value; }

        public static Transform Identity => new Transform(1.0);
        public bool IsValid { get { for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) if (!RhinoMath.IsValidDouble(this[r, c])) return false; return true; } }

        /// <summary>Rotation by the right-hand rule about an axis through a center.</summary>
        public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
        {
            var a = rotationAxis;
            if (!a.Unitize()) return Identity;
            double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians), t = 1 - c;
            double x = a.X, y = a.Y, z = a.Z;
            var r = Identity;
            r.M00 = t * x * x + c; r.M01 = t * x * y - s * z; r.M02 = t * x * z + s * y;
            r.M10 = t * x * y + s * z; r.M11 = t * y * y + c; r.M12 = t * y * z - s * x;
            r.M20 = t * x * z - s * y; r.M21 = t * y * z + s * x; r.M22 = t * z * z + c;
            var o = rotationCenter;
            var ro = r * o;
            r.M03 = o.X - ro.X; r.M13 = o.Y - ro.Y; r.M23 = o.Z - ro.Z;
            return r;
        }

        public static Transform operator *(Transform a, Transform b)
        {
            var t = new Transform(0.0);
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    double v = 0;
                    for (int k = 0; k < 4; k++) v += a[r, k] * b[k, c];
                    t[r, c] = v;
                }
            return t;
        }
        public static Point3d operator *(Transform t, Point3d p)
        {
            double x = t[0, 0] * p.X + t[0, 1] * p.Y + t[0, 2] * p.Z + t[0, 3];
            double y = t[1, 0] * p.X + t[1, 1] * p.Y + t[1, 2] * p.Z + t[1, 3];
            double z = t[2, 0] * p.X + t[2, 1] * p.Y + t[2, 2] * p.Z + t[2, 3];
            double w = t[3, 0] * p.X + t[3, 1] * p.Y + t[3, 2] * p.Z + t[3, 3];
            if (w != 0 && w != 1) { x /= w; y /= w; z /= w; }
            return new Point3d(x, y, z);
        }
        public static Vector3d operator *(Transform t, Vector3d v) =>
            new Vector3d(t[0, 0] * v.X + t[0, 1] * v.Y + t[0, 2] * v.Z, t[1, 0] * v.X + t[1, 1] * v.Y + t[1, 2] * v.Z, t[2, 0] * v.X + t[2, 1] * v.Y + t[2, 2] * v.Z);
        public static bool operator ==(Transform a, Transform b) { for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) if (a[r, c] != b[r, c]) return false; return true; }
        public static bool operator !=(Transform a, Transform b) => !(a == b);
        public bool Equals(Transform other) => this == other;
        public override bool Equals(object obj) => obj is Transform t && this == t;
        public override int GetHashCode() { int h = 0; for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) h = h * 31 + this[r, c].GetHashCode(); return h; }
    }
}
