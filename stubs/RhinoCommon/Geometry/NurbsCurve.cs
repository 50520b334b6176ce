// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.NurbsCurve, a (rational) B-spline curve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    /// <summary>A control point with a weight (coordinates not premultiplied).</summary>
    [Serializable]
    internal struct ControlPoint
    {
        public ControlPoint(Point3d pt) { Location = pt; Weight = 1.0; }
        public ControlPoint(Point3d pt, double weight) { Location = pt; Weight = weight; }
        public Point3d Location { get; set; }
        public double Weight { get; set; }
    }

    /// <summary>
    /// A B-spline curve: control points with weights, a degree and a knot vector with
    /// PointCount + Degree - 1 entries (the end knots repeated Degree times).
    /// </summary>
    [Serializable]
    public class NurbsCurve : Curve
    {
        internal readonly List<ControlPoint> m_cv = new List<ControlPoint>();
        internal readonly List<double> m_knots = new List<double>();
        private int m_degree;

        internal NurbsCurve(int degree, int pointCount) : this(3, false, degree + 1, pointCount) { }
        internal NurbsCurve(int dimension, bool rational, int order, int pointCount)
        {
            m_degree = order - 1;
            for (int i = 0; i < pointCount; i++) m_cv.Add(new ControlPoint(Point3d.Origin));
            for (int i = 0; i < pointCount + m_degree - 1; i++) m_knots.Add(0);
        }
        internal NurbsCurve(NurbsCurve other)
        {
            m_degree = other.m_degree; m_cv.AddRange(other.m_cv); m_knots.AddRange(other.m_knots);
        }

        public override int Degree => m_degree;
        public bool IsRational => m_cv.Any(c => c.Weight != 1.0);
        public override int SpanCount => SpanParameters().Length - 1;
        internal override int SamplesPerSpan => m_degree <= 1 ? 1 : 24;

        public override Interval Domain
        {
            get => m_knots.Count == 0 ? new Interval(0, 0) : new Interval(m_knots[m_degree - 1], m_knots[m_knots.Count - m_degree]);
            set
            {
                var old = Domain;
                if (!(old.Length != 0)) return;
                for (int i = 0; i < m_knots.Count; i++) m_knots[i] = value.ParameterAt(old.NormalizedParameterAt(m_knots[i]));
            }
        }

        internal override double[] SpanParameters()
        {
            var d = Domain;
            var r = new List<double>();
            for (int i = m_degree - 1; i <= m_knots.Count - m_degree; i++)
                if (r.Count == 0 || m_knots[i] > r[r.Count - 1]) r.Add(m_knots[i]);
            if (r.Count < 2) r = new List<double> { d.T0, d.T1 };
            return r.ToArray();
        }

        /// <summary>De Boor evaluation in homogeneous coordinates.</summary>
        public override Point3d PointAt(double t)
        {
            int n = m_cv.Count, p = m_degree;
            if (n == 0) return Point3d.Unset;
            if (p < 1 || n < p + 1) return m_cv[0].Location;
            // full knot vector: one extra knot at each end
            var U = new double[m_knots.Count + 2];
            U[0] = m_knots[0]; U[U.Length - 1] = m_knots[m_knots.Count - 1];
            for (int i = 0; i < m_knots.Count; i++) U[i + 1] = m_knots[i];
            var d = Domain;
            if (t < d.T0) t = d.T0;
            if (t > d.T1) t = d.T1;
            int k = p;
            while (k < n - 1 && t >= U[k + 1]) k++;
            var w = new double[p + 1]; var x = new double[p + 1]; var y = new double[p + 1]; var z = new double[p + 1];
            for (int j = 0; j <= p; j++)
            {
                var c = m_cv[j + k - p];
                w[j] = c.Weight; x[j] = c.Location.X * c.Weight; y[j] = c.Location.Y * c.Weight; z[j] = c.Location.Z * c.Weight;
            }
            for (int r = 1; r <= p; r++)
                for (int j = p; j >= r; j--)
                {
                    double den = U[j + 1 + k - r] - U[j + k - p];
                    double a = den == 0 ? 0 : (t - U[j + k - p]) / den;
                    w[j] = (1 - a) * w[j - 1] + a * w[j];
                    x[j] = (1 - a) * x[j - 1] + a * x[j];
                    y[j] = (1 - a) * y[j - 1] + a * y[j];
                    z[j] = (1 - a) * z[j - 1] + a * z[j];
                }
            return new Point3d(x[p] / w[p], y[p] / w[p], z[p] / w[p]);
        }

        /// <summary>Exact for straight pieces (degree 1); from the curve's points otherwise.</summary>
        public override Vector3d TangentAt(double t)
        {
            if (m_degree != 1 || IsRational || m_cv.Count < 2) return base.TangentAt(t);
            int i = 0;
            while (i < m_cv.Count - 2 && t >= m_knots[i + 1]) i++;
            var v = m_cv[i + 1].Location - m_cv[i].Location;
            v.Unitize();
            return v;
        }

        public override bool IsValid => m_degree >= 1 && m_cv.Count >= m_degree + 1 && m_knots.Count == m_cv.Count + m_degree - 1 && Domain.IsIncreasing;
        public override bool TryGetPolyline(out Polyline polyline)
        {
            polyline = null;
            if (m_degree == 1 && !IsRational)
            {
                polyline = new Polyline(m_cv.Select(c => c.Location));
                return polyline.Count >= 2;
            }
            return base.TryGetPolyline(out polyline);
        }
        /// <summary>
        /// The knots are mirrored inside the old domain, so the domain stays [a, b] after
        /// reversing; RhinoCommon's Reverse changes it to [-b, -a].
        /// </summary>
        public override bool Reverse()
        {
            m_cv.Reverse();
            var d = Domain;
            var k = m_knots.Select(v => d.T0 + d.T1 - v).Reverse().ToList();
            m_knots.Clear(); m_knots.AddRange(k);
            return true;
        }
        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < m_cv.Count; i++) m_cv[i] = new ControlPoint(xform * m_cv[i].Location, m_cv[i].Weight);
            return true;
        }
        public override GeometryBase Duplicate() => new NurbsCurve(this);
        public override NurbsCurve ToNurbsCurve() => new NurbsCurve(this);
        /// <summary>The exact piece on [t0, t1], cut out by knot insertion.</summary>
        public override Curve Trim(double t0, double t1)
        {
            var d = Domain;
            t0 = Math.Max(t0, d.T0); t1 = Math.Min(t1, d.T1);
            if (!(t1 > t0)) return null;
            var piece = this;
            if (t0 > d.T0) piece = piece.SplitAt(t0).Item2;
            if (t1 < d.T1) piece = piece.SplitAt(t1).Item1;
            return piece == this ? new NurbsCurve(this) : piece;
        }

        /// <summary>Splits at an interior parameter: the knot is inserted until it has multiplicity Degree.</summary>
        private Tuple<NurbsCurve, NurbsCurve> SplitAt(double u)
        {
            int p = m_degree;
            // full knot vector and homogeneous control points
            var U = new List<double> { m_knots[0] };
            U.AddRange(m_knots);
            U.Add(m_knots[m_knots.Count - 1]);
            var P = m_cv.Select(c => new[] { c.Location.X * c.Weight, c.Location.Y * c.Weight, c.Location.Z * c.Weight, c.Weight }).ToList();
            int mult = U.Count(v => v == u);
            for (int r = mult; r < p; r++)
            {
                int k = U.FindLastIndex(v => v <= u);
                var Q = new List<double[]>();
                for (int i = 0; i <= P.Count; i++)
                {
                    if (i <= k - p) Q.Add(P[i]);
                    else if (i >= k + 1) Q.Add(P[i - 1]);
                    else
                    {
                        double a = (u - U[i]) / (U[i + p] - U[i]);
                        Q.Add(Enumerable.Range(0, 4).Select(j => a * P[i][j] + (1 - a) * P[i - 1][j]).ToArray());
                    }
                }
                P = Q;
                U.Insert(k + 1, u);
            }
            int last = U.FindLastIndex(v => v == u);
            var leftU = U.Take(last + 1).ToList(); leftU.Add(u);
            var leftP = P.Take(last - p + 1).ToList();
            var rightU = new List<double> { u }; rightU.AddRange(U.Skip(last - p + 1));
            var rightP = P.Skip(last - p).ToList();
            return Tuple.Create(FromFull(p, leftU, leftP), FromFull(p, rightU, rightP));
        }
        private static NurbsCurve FromFull(int degree, List<double> U, List<double[]> P)
        {
            var n = new NurbsCurve(degree, P.Count);
            for (int i = 0; i < P.Count; i++)
            {
                double w = P[i][3];
                n.m_cv[i] = new ControlPoint(new Point3d(P[i][0] / w, P[i][1] / w, P[i][2] / w), w);
            }
            for (int i = 0; i < n.m_knots.Count; i++) n.m_knots[i] = U[i + 1];
            return n;
        }
        public override BoundingBox GetBoundingBox(bool accurate) => accurate ? base.GetBoundingBox(true) : new BoundingBox(m_cv.Select(c => c.Location));

        /// <summary>The same straight pieces as a degree-2 curve: a middle control point on each span.</summary>
        internal NurbsCurve RaisedToDegree2()
        {
            var n = new NurbsCurve(2, 2 * m_cv.Count - 1);
            for (int i = 0; i < m_cv.Count; i++)
            {
                n.m_cv[2 * i] = new ControlPoint(m_cv[i].Location);
                if (i + 1 < m_cv.Count)
                {
                    var a = m_cv[i].Location; var b = m_cv[i + 1].Location;
                    n.m_cv[2 * i + 1] = new ControlPoint(new Point3d(0.5 * (a.X + b.X), 0.5 * (a.Y + b.Y), 0.5 * (a.Z + b.Z)));
                }
            }
            for (int i = 0; i < m_knots.Count; i++) { n.m_knots[2 * i] = m_knots[i]; n.m_knots[2 * i + 1] = m_knots[i]; }
            return n;
        }

        /// <summary>Two curves of the same degree, the second starting where the first ends, as one curve.</summary>
        internal static NurbsCurve JoinEnds(NurbsCurve a, NurbsCurve b)
        {
            int p = a.m_degree;
            var n = new NurbsCurve(p, a.m_cv.Count + b.m_cv.Count - 1);
            n.m_cv.Clear(); n.m_cv.AddRange(a.m_cv); n.m_cv.AddRange(b.m_cv.Skip(1));
            double shift = a.Domain.T1 - b.Domain.T0;
            n.m_knots.Clear(); n.m_knots.AddRange(a.m_knots); n.m_knots.AddRange(b.m_knots.Skip(p).Select(k => k + shift));
            return n;
        }

        /// <summary>Clamped curve with uniform knots through control points (degree lowered to fit the count).</summary>
        internal static NurbsCurve CreateFromPoints(IEnumerable<Point3d> points, int degree, IList<double> parameters = null)
        {
            var pts = points.ToList();
            if (pts.Count < 2) return null;
            degree = Math.Max(1, Math.Min(degree, pts.Count - 1));
            var n = new NurbsCurve(degree, pts.Count);
            for (int i = 0; i < pts.Count; i++) n.m_cv[i] = new ControlPoint(pts[i]);
            int kc = pts.Count + degree - 1;
            if (degree == 1 && parameters != null && parameters.Count == pts.Count)
                for (int i = 0; i < kc; i++) n.m_knots[i] = parameters[i];
            else
            {
                int spans = pts.Count - degree;
                for (int i = 0; i < kc; i++)
                {
                    int s = i - (degree - 1);
                    n.m_knots[i] = Math.Max(0, Math.Min(spans, s));
                }
            }
            return n;
        }
        public static NurbsCurve CreateFromLine(Line line)
        {
            var n = CreateFromPoints(new[] { line.From, line.To }, 1);
            n.Domain = new Interval(0, line.Length);
            return n;
        }
        /// <summary>Exact rational quadratic arc, one Bezier piece per quarter turn at most.</summary>
        public static NurbsCurve CreateFromArc(Arc arc)
        {
            if (!arc.IsValid) return null;
            int pieces = Math.Max(1, (int)Math.Ceiling(Math.Abs(arc.Angle) / (0.5 * Math.PI) - 1e-9));
            double step = arc.Angle / pieces;
            double wm = Math.Cos(0.5 * step);
            var n = new NurbsCurve(3, true, 3, 2 * pieces + 1);
            var pl = arc.Plane; double r = arc.Radius;
            for (int i = 0; i <= pieces; i++)
            {
                double a = arc.StartAngle + i * step;
                n.m_cv[2 * i] = new ControlPoint(arc.PointAt(a), 1.0);
                if (i < pieces)
                {
                    double am = a + 0.5 * step;
                    var mid = pl.Origin + (pl.XAxis * Math.Cos(am) + pl.YAxis * Math.Sin(am)) * (r / wm);
                    n.m_cv[2 * i + 1] = new ControlPoint(mid, wm);
                }
            }
            // knots: a0, a0, a1, a1, ..., an, an
            for (int i = 0; i <= pieces; i++)
            {
                double v = arc.StartAngle + i * step;
                n.m_knots[2 * i] = v; n.m_knots[2 * i + 1] = v;
            }
            return n;
        }
        public static NurbsCurve CreateFromCircle(Circle circle) => CreateFromArc(new Arc(circle, 2 * Math.PI));
    }
}
