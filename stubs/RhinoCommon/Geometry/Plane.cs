// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Plane, an origin with an orthonormal frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    /// <summary>A plane: origin and right-handed orthonormal frame (XAxis, YAxis, ZAxis = normal).</summary>
    [Serializable]
    public struct Plane : IEquatable<Plane>
    {
        private Point3d m_origin;
        private Vector3d m_x, m_y, m_z;

        /// <summary>Plane through origin with the given normal; the X axis is chosen perpendicular to it.</summary>
        public Plane(Point3d origin, Vector3d normal)
        {
            m_origin = origin;
            m_z = normal;
            if (!m_z.Unitize()) { m_x = m_y = m_z = Vector3d.Zero; return; }
            // Horizontal X axis (world X when the plane is horizontal).
            Vector3d x;
            if (Math.Abs(m_z.X) < 1e-12 && Math.Abs(m_z.Y) < 1e-12) x = Vector3d.XAxis;
            else
            {
                x = Vector3d.CrossProduct(Vector3d.ZAxis, m_z);
                if (!x.Unitize()) x.PerpendicularTo(m_z);
            }
            m_x = x;
            m_y = Vector3d.CrossProduct(m_z, m_x);
            m_y.Unitize();
        }

        /// <summary>Plane through origin with X along xDirection and Y in the xDirection/yDirection plane.</summary>
        public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
        {
            m_origin = origin;
            m_x = xDirection; m_x.Unitize();
            m_z = Vector3d.CrossProduct(xDirection, yDirection);
            if (!m_z.Unitize()) { m_x = m_y = m_z = Vector3d.Zero; return; }
            m_y = Vector3d.CrossProduct(m_z, m_x);
            m_y.Unitize();
        }

        /// <summary>Plane through three points: origin, a point on the X axis, a point in the plane.</summary>
        public Plane(Point3d origin, Point3d xPoint, Point3d planePoint) : this(origin, xPoint - origin, planePoint - origin) { }

        public Point3d Origin { get => m_origin; set => m_origin = value; }
        public Vector3d XAxis { get => m_x; set => m_x = value; }
        public Vector3d YAxis { get => m_y; set => m_y = value; }
        public Vector3d ZAxis { get => m_z; set => m_z = value; }
        public Vector3d Normal => m_z;

        public static Plane WorldXY => new Plane { m_origin = Point3d.Origin, m_x = Vector3d.XAxis, m_y = Vector3d.YAxis, m_z = Vector3d.ZAxis };
        public static Plane Unset => new Plane { m_origin = Point3d.Unset, m_x = Vector3d.Unset, m_y = Vector3d.Unset, m_z = Vector3d.Unset };

        /// <summary>
        /// This checks the origin, the X and Z axes, and that the three axes have unit length, but
        /// not that the axes are perpendicular or that Y is valid; RhinoCommon's Plane.IsValid also
        /// requires an orthonormal frame.
        /// </summary>
        public bool IsValid => m_origin.IsValid && m_x.IsValid && m_z.IsValid && Math.Abs(m_x.Length - 1) < 1e-6 && Math.Abs(m_y.Length - 1) < 1e-6 && Math.Abs(m_z.Length - 1) < 1e-6;

        public Point3d PointAt(double u, double v) => m_origin + m_x * u + m_y * v;
        public Point3d ClosestPoint(Point3d p) => p - m_z * ((p - m_origin) * m_z);
        public bool ClosestParameter(Point3d p, out double s, out double t)
        {
            Vector3d d = p - m_origin;
            s = d * m_x; t = d * m_y;
            return IsValid;
        }
        /// <summary>Signed distance above the plane.</summary>
        public double DistanceTo(Point3d p) => (p - m_origin) * m_z;

        public bool Transform(Transform xform)
        {
            Point3d o = xform * m_origin;
            Vector3d x = xform * m_x, y = xform * m_y;
            var p = new Plane(o, x, y);
            if (!p.IsValid) return false;
            this = p;
            return true;
        }

        /// <summary>Least-squares plane through points (centroid and smallest principal direction).</summary>
        internal static PlaneFitResult FitPlaneToPoints(IEnumerable<Point3d> points, out Plane plane, out double maximumDeviation)
        {
            plane = Unset; maximumDeviation = 0;
            var pts = points?.ToList() ?? new List<Point3d>();
            if (pts.Count < 2) return PlaneFitResult.Failure;
            var c = new Point3d(pts.Average(p => p.X), pts.Average(p => p.Y), pts.Average(p => p.Z));
            double[,] m = new double[3, 3];
            foreach (var p in pts)
            {
                Vector3d d = p - c;
                for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) m[i, j] += d[i] * d[j];
            }
            var normal = GeometryMath.SmallestEigenvector(m);
            plane = new Plane(c, normal);
            foreach (var p in pts) maximumDeviation = Math.Max(maximumDeviation, Math.Abs(plane.DistanceTo(p)));
            return PlaneFitResult.Success;
        }

        public static bool operator ==(Plane a, Plane b) => a.m_origin == b.m_origin && a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z;
        public static bool operator !=(Plane a, Plane b) => !(a == b);
        public bool Equals(Plane other) => this == other;
        public override bool Equals(object obj) => obj is Plane p && this == p;
        public override int GetHashCode() => m_origin.GetHashCode() ^ (m_z.GetHashCode() * 31);
        public override string ToString() => $"Origin={m_origin} XAxis={m_x}, YAxis={m_y}, ZAxis={m_z}";
    }

    internal enum PlaneFitResult { Failure = -1, Success = 0, Inconclusive = 1 }

    /// <summary>Small numeric helpers shared by the geometry types.</summary>
    internal static class GeometryMath
    {
        /// <summary>Eigenvector of the smallest eigenvalue of a symmetric 3x3 matrix (Jacobi rotations).</summary>
        public static Vector3d SmallestEigenvector(double[,] a)
        {
            double[,] m = (double[,])a.Clone();
            double[,] v = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
            for (int sweep = 0; sweep < 50; sweep++)
            {
                double off = Math.Abs(m[0, 1]) + Math.Abs(m[0, 2]) + Math.Abs(m[1, 2]);
                if (off < 1e-15) break;
                for (int p = 0; p < 2; p++)
                    for (int q = p + 1; q < 3; q++)
                    {
                        if (Math.Abs(m[p, q]) < 1e-300) continue;
                        double theta = (m[q, q] - m[p, p]) / (2 * m[p, q]);
                        double t = Math.Sign(theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                        if (theta == 0) t = 1;
                        double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
                        for (int k = 0; k < 3; k++)
                        {
                            double mkp = m[k, p], mkq = m[k, q];
                            m[k, p] = c * mkp - s * mkq; m[k, q] = s * mkp + c * mkq;
                        }
                        for (int k = 0; k < 3; k++)
                        {
                            double mpk = m[p, k], mqk = m[q, k];
                            m[p, k] = c * mpk - s * mqk; m[q, k] = s * mpk + c * mqk;
                        }
                        for (int k = 0; k < 3; k++)
                        {
                            double vkp = v[k, p], vkq = v[k, q];
                            v[k, p] = c * vkp - s * vkq; v[k, q] = s * vkp + c * vkq;
                        }
                    }
            }
            int best = 0;
            for (int i = 1; i < 3; i++) if (m[i, i] < m[best, best]) best = i;
            var r = new Vector3d(v[0, best], v[1, best], v[2, best]);
            r.Unitize();
            return r;
        }

        /// <summary>Even-odd test of a point against a closed loop, both projected on a plane.</summary>
        public static bool PointInPolygon(IList<Point3d> loop, Point3d point, Plane plane)
        {
            plane.ClosestParameter(point, out double px, out double py);
            bool inside = false;
            int n = loop.Count;
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                plane.ClosestParameter(loop[i], out double xi, out double yi);
                plane.ClosestParameter(loop[j], out double xj, out double yj);
                if ((yi > py) != (yj > py) && px < (xj - xi) * (py - yi) / (yj - yi) + xi) inside = !inside;
            }
            return inside;
        }
    }
}
