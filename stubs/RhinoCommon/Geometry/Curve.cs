// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Curve, the base of the curve classes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public enum PointContainment { Unset, Inside, Outside, Coincident }

    /// <summary>
    /// A parametric curve on Domain. Subclasses give PointAt and Domain; the rest is computed here,
    /// exactly for straight pieces and from a fine sampling otherwise.
    /// </summary>
    [Serializable]
    public abstract class Curve : GeometryBase
    {
        /// <summary>Default closedness/linearity tolerance when none is given.</summary>
        internal const double DefaultTolerance = 1e-8;

        public abstract Interval Domain { get; set; }
        public abstract Point3d PointAt(double t);
        /// <summary>
        /// The base reports degree 1 and a single span for any shape unless a subclass overrides
        /// these, while RhinoCommon gives each curve its real degree and span count.
        /// </summary>
        public virtual int Degree => 1;
        public virtual int SpanCount => 1;
        public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Curve;
        public override bool IsValid => Domain.IsIncreasing && PointAtStart.IsValid;

        public Point3d PointAtStart => PointAt(Domain.T0);
        public Point3d PointAtEnd => PointAt(Domain.T1);
        public virtual bool IsClosed => PointAtStart.DistanceTo(PointAtEnd) <= DefaultTolerance * (1 + PointAtStart.MaximumCoordinate);

        /// <summary>Parameters at which the curve has a kink or a span break, increasing, including the ends.</summary>
        internal virtual double[] SpanParameters()
        {
            var d = Domain;
            return new[] { d.T0, d.T1 };
        }
        /// <summary>Samples per span for curved pieces.</summary>
        internal virtual int SamplesPerSpan => 1;

        /// <summary>Parameters sampled along the curve, increasing, including the ends.</summary>
        internal double[] SampleParameters()
        {
            var spans = SpanParameters();
            int n = SamplesPerSpan;
            var ts = new List<double>();
            for (int i = 0; i + 1 < spans.Length; i++)
                for (int k = 0; k < n; k++) ts.Add(spans[i] + (spans[i + 1] - spans[i]) * k / n);
            ts.Add(spans[spans.Length - 1]);
            return ts.ToArray();
        }
        internal Point3d[] SamplePoints() => SampleParameters().Select(PointAt).ToArray();

        /// <summary>
        /// The tangent comes from a finite-difference chord over a small step clamped to the
        /// domain, while RhinoCommon evaluates the derivative exactly.
        /// </summary>
        public virtual Vector3d TangentAt(double t)
        {
            var d = Domain;
            double h = Math.Max(1e-7 * Math.Max(1.0, Math.Abs(d.Length)), 1e-12);
            double a = Math.Max(d.Min, t - h), b = Math.Min(d.Max, t + h);
            if (a == b) return Vector3d.Zero;
            var v = PointAt(b) - PointAt(a);
            if (d.IsDecreasing) v = -v;
            v.Unitize();
            return v;
        }
        public Vector3d TangentAtStart => TangentAt(Domain.T0);
        public Vector3d TangentAtEnd => TangentAt(Domain.T1);

        public virtual double GetLength()
        {
            // chord lengths at n and 2n samples per span, extrapolated (the error goes as 1/n^2)
            double l1 = ChordLength(SamplesPerSpan);
            if (SamplesPerSpan <= 1) return l1;
            double l2 = ChordLength(2 * SamplesPerSpan);
            return l2 + (l2 - l1) / 3.0;
        }
        private double ChordLength(int perSpan)
        {
            var spans = SpanParameters();
            double l = 0;
            for (int i = 0; i + 1 < spans.Length; i++)
            {
                var prev = PointAt(spans[i]);
                for (int k = 1; k <= perSpan; k++)
                {
                    var p = PointAt(spans[i] + (spans[i + 1] - spans[i]) * k / perSpan);
                    l += prev.DistanceTo(p);
                    prev = p;
                }
            }
            return l;
        }

        /// <summary>Parameter at an arc length from the start (interpolated along the samples, scaled to GetLength).</summary>
        public bool LengthParameter(double segmentLength, out double t)
        {
            var ts = SampleParameters();
            var ps = ts.Select(PointAt).ToArray();
            t = Domain.T0;
            if (segmentLength < 0) return false;
            var cum = new double[ps.Length];
            for (int i = 1; i < ps.Length; i++) cum[i] = cum[i - 1] + ps[i - 1].DistanceTo(ps[i]);
            double length = GetLength(), chords = cum[cum.Length - 1];
            if (segmentLength > length * (1 + 1e-9) + 1e-12) { t = Domain.T1; return false; }
            double target = length > 0 ? segmentLength * chords / length : 0;
            for (int i = 1; i < ps.Length; i++)
            {
                if (cum[i] >= target)
                {
                    double l = cum[i] - cum[i - 1];
                    double f = l > 0 ? (target - cum[i - 1]) / l : 0;
                    t = ts[i - 1] + (ts[i] - ts[i - 1]) * f;
                    return true;
                }
            }
            t = Domain.T1;
            return true;
        }
        public bool NormalizedLengthParameter(double s, out double t) => LengthParameter(s * GetLength(), out t);
        public Point3d PointAtLength(double length) => LengthParameter(length, out double t) ? PointAt(t) : Point3d.Unset;
        public Point3d PointAtNormalizedLength(double length) => NormalizedLengthParameter(length, out double t) ? PointAt(t) : Point3d.Unset;

        /// <summary>Closest point by sampling and refinement.</summary>
        public virtual bool ClosestPoint(Point3d testPoint, out double t)
        {
            var ts = SampleParameters();
            int best = 0; double bd = double.MaxValue;
            for (int i = 0; i < ts.Length; i++) { double d = PointAt(ts[i]).DistanceToSquared(testPoint); if (d < bd) { bd = d; best = i; } }
            double lo = ts[Math.Max(0, best - 1)], hi = ts[Math.Min(ts.Length - 1, best + 1)];
            for (int it = 0; it < 100 && hi - lo > 1e-14 * (1 + Math.Abs(hi)); it++)
            {
                double m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
                if (PointAt(m1).DistanceToSquared(testPoint) <= PointAt(m2).DistanceToSquared(testPoint)) hi = m2; else lo = m1;
            }
            t = 0.5 * (lo + hi);
            // a few Gauss-Newton steps: move along the tangent by the projection of the offset
            double a0 = ts[Math.Max(0, best - 1)], a1 = ts[Math.Min(ts.Length - 1, best + 1)];
            double h = 1e-6 * Math.Max(1e-9, a1 - a0);
            for (int it = 0; it < 5; it++)
            {
                double ta = Math.Max(a0, t - h), tb = Math.Min(a1, t + h);
                if (tb <= ta) break;
                Vector3d d = (PointAt(tb) - PointAt(ta)) / (tb - ta);
                double dd = d * d;
                if (!(dd > 0)) break;
                double tn = Math.Max(a0, Math.Min(a1, t + ((testPoint - PointAt(t)) * d) / dd));
                if (PointAt(tn).DistanceToSquared(testPoint) > PointAt(t).DistanceToSquared(testPoint)) break;
                t = tn;
            }
            if (PointAt(ts[best]).DistanceToSquared(testPoint) < PointAt(t).DistanceToSquared(testPoint)) t = ts[best];
            return true;
        }

        public bool IsLinear() => IsLinear(DefaultTolerance);
        public virtual bool IsLinear(double tolerance)
        {
            var a = PointAtStart; var b = PointAtEnd;
            if (a.DistanceTo(b) <= tolerance) return false;
            var l = new Line(a, b);
            return SamplePoints().All(p => l.DistanceTo(p, true) <= tolerance);
        }

        public bool IsPolyline() => TryGetPolyline(out _);
        /// <summary>True when the curve is made of straight pieces only (a line counts).</summary>
        public virtual bool TryGetPolyline(out Polyline polyline)
        {
            // The base accepts only a single straight piece and returns it as a two-point
            // polyline, while RhinoCommon also accepts curves made of several straight segments.
            polyline = null;
            if (!IsLinear(DefaultTolerance)) return false;
            polyline = new Polyline(new[] { PointAtStart, PointAtEnd });
            return true;
        }

        public bool IsArc() => TryGetArc(out _, DefaultTolerance);
        public bool TryGetArc(out Arc arc) => TryGetArc(out arc, DefaultTolerance);
        /// <summary>True when every sample lies on the arc through start, middle and end.</summary>
        public virtual bool TryGetArc(out Arc arc, double tolerance)
        {
            arc = Arc.Unset;
            if (IsLinear(tolerance)) return false;
            var d = Domain;
            var ts = SampleParameters();
            Point3d a = PointAt(d.T0), m = PointAt(d.ParameterAt(0.5)), b = PointAt(d.T1);
            Arc cand;
            if (a.DistanceTo(b) <= tolerance)
            {
                // closed: circle through three spread points, turning the way the curve runs
                var c = new Circle(a, PointAt(d.ParameterAt(1.0 / 3.0)), PointAt(d.ParameterAt(2.0 / 3.0)));
                if (!c.IsValid) return false;
                var x = a - c.Center;
                var pl = new Plane(c.Center, x, Vector3d.CrossProduct(c.Normal, x));
                cand = new Arc(new Circle(pl, c.Radius), 2 * Math.PI);
            }
            else cand = new Arc(a, m, b);
            if (!cand.IsValid) return false;
            // test the samples and the points halfway between them, so that chords do not pass
            var test = new List<double>();
            for (int i = 0; i < ts.Length; i++) { test.Add(ts[i]); if (i + 1 < ts.Length) test.Add(0.5 * (ts[i] + ts[i + 1])); }
            foreach (var t in test)
            {
                var p = PointAt(t);
                if (Math.Abs(p.DistanceTo(cand.Center) - cand.Radius) > tolerance) return false;
                if (Math.Abs(cand.Plane.DistanceTo(p)) > tolerance) return false;
            }
            arc = cand;
            return true;
        }
        public bool IsCircle() => TryGetCircle(out _, DefaultTolerance);
        public bool TryGetCircle(out Circle circle) => TryGetCircle(out circle, DefaultTolerance);
        internal bool TryGetCircle(out Circle circle, double tolerance)
        {
            circle = Circle.Unset;
            if (!TryGetArc(out Arc arc, tolerance) || !arc.IsCircle) return false;
            circle = new Circle(arc.Plane, arc.Radius);
            return true;
        }

        public bool IsPlanar() => TryGetPlane(out _, DefaultTolerance);
        /// <summary>The plane of a planar curve; a line gets a plane that contains it.</summary>
        internal virtual bool TryGetPlane(out Plane plane, double tolerance)
        {
            var pts = SamplePoints();
            plane = Plane.Unset;
            if (pts.Length < 2) return false;
            var a = pts[0];
            Vector3d dir = pts.Select(p => p - a).OrderByDescending(v => v.SquareLength).First();
            if (dir.IsTiny(tolerance)) return false;
            Vector3d n = Vector3d.Zero;
            double bestArea = 0;
            foreach (var p in pts)
            {
                var c = Vector3d.CrossProduct(dir, p - a);
                if (c.Length > bestArea) { bestArea = c.Length; n = c; }
            }
            if (bestArea <= tolerance * dir.Length)
            {
                // straight: the horizontal plane through it, else the vertical one
                var x = dir; x.Unitize();
                Vector3d y;
                if (Math.Abs(x.Z) < 1e-12) y = Vector3d.CrossProduct(Vector3d.ZAxis, x);
                else
                {
                    var side = Vector3d.CrossProduct(x, Vector3d.ZAxis);
                    if (side.IsTiny(1e-12)) side = Vector3d.XAxis;
                    y = Vector3d.CrossProduct(side, x);
                }
                plane = new Plane(a, x, y);
                return true;
            }
            Plane.FitPlaneToPoints(pts, out Plane fit, out _);
            // the fitted normal, turned to the side of the first spanning cross product
            var cand = new Plane(a, n);
            if (fit.IsValid && fit.Normal * n < 0) fit = new Plane(fit.Origin, -fit.Normal);
            if (fit.IsValid) cand = new Plane(a, fit.Normal);
            if (pts.Any(p => Math.Abs(cand.DistanceTo(p)) > tolerance)) return false;
            plane = cand;
            return true;
        }

        /// <summary>Point in closed planar curve test on the given plane.</summary>
        public PointContainment Contains(Point3d testPoint, Plane plane, double tolerance)
        {
            if (!IsClosed) return PointContainment.Unset;
            var pts = SamplePoints();
            ClosestPoint(testPoint, out double t);
            if (PointAt(t).DistanceTo(plane.ClosestPoint(testPoint)) <= tolerance || PointAt(t).DistanceTo(testPoint) <= tolerance) return PointContainment.Coincident;
            return GeometryMath.PointInPolygon(pts, testPoint, plane) ? PointContainment.Inside : PointContainment.Outside;
        }

        /// <summary>
        /// The base always returns false and leaves the curve unchanged, while RhinoCommon reverses
        /// the direction and returns true on success.
        /// </summary>
        public virtual bool Reverse() => false;
        /// <summary>
        /// The base builds a degree-1 curve through the sample points, so curved pieces come out
        /// approximated, while RhinoCommon returns an exact NURBS form.
        /// </summary>
        public virtual NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromPoints(SamplePoints(), 1);
        public NurbsCurve ToNurbsCurve(Interval subdomain) => Trim(subdomain)?.ToNurbsCurve();

        public Curve DuplicateCurve() => (Curve)Duplicate();

        /// <summary>The part of the curve on a subdomain, as a curve of the same kind where possible.</summary>
        public virtual Curve Trim(double t0, double t1)
        {
            // Unless a subclass overrides this, the result is a PolylineCurve through the samples
            // inside t0..t1, so curved pieces become chords, while RhinoCommon keeps the curve's
            // kind and exact shape.
            if (!(t1 > t0)) return null;
            var ts = new List<double> { t0 };
            foreach (var t in SampleParameters()) if (t > t0 && t < t1) ts.Add(t);
            ts.Add(t1);
            return new PolylineCurve(ts.Select(PointAt));
        }
        public Curve Trim(Interval domain) => Trim(domain.Min, domain.Max);
        public Curve[] Split(double t)
        {
            var d = Domain;
            if (!(t > d.T0 && t < d.T1)) return null;
            return new[] { Trim(d.T0, t), Trim(t, d.T1) };
        }
        public Curve[] Split(IEnumerable<double> t)
        {
            var d = Domain;
            var ts = t.Where(x => x > d.T0 && x < d.T1).Distinct().OrderBy(x => x).ToList();
            ts.Insert(0, d.T0); ts.Add(d.T1);
            var r = new List<Curve>();
            for (int i = 0; i + 1 < ts.Count; i++) r.Add(Trim(ts[i], ts[i + 1]));
            return r.ToArray();
        }

        /// <summary>
        /// The accurate flag is ignored and the box spans only the sample points, so a curved piece
        /// can bulge past it, while RhinoCommon's accurate box encloses the whole curve.
        /// </summary>
        public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(SamplePoints());
    }
}
