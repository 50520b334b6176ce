// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.PolyCurve, curves joined end to end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    /// <summary>
    /// Segments joined end to end. Segment i keeps the length of its own domain and occupies the
    /// next stretch of the polycurve's domain, which starts at the first segment's start.
    /// </summary>
    [Serializable]
    public class PolyCurve : Curve
    {
        private readonly List<Curve> m_segments = new List<Curve>();
        private readonly List<double> m_breaks = new List<double> { 0.0 };

        public PolyCurve() { }
        public PolyCurve(PolyCurve other)
        {
            foreach (var s in other.m_segments) m_segments.Add(s.DuplicateCurve());
            m_breaks.Clear(); m_breaks.AddRange(other.m_breaks);
        }

        public int SegmentCount => m_segments.Count;
        public Curve SegmentCurve(int index) => index >= 0 && index < m_segments.Count ? m_segments[index] : null;
        public Interval SegmentDomain(int segmentIndex) => new Interval(m_breaks[segmentIndex], m_breaks[segmentIndex + 1]);
        public int SegmentIndex(double polycurveParameter) { int i = 0; while (i < m_segments.Count - 1 && polycurveParameter > m_breaks[i + 1]) i++; return i; }
        public double SegmentCurveParameter(double polycurveParameter)
        {
            int i = SegmentIndex(polycurveParameter);
            var sd = m_segments[i].Domain;
            return sd.ParameterAt(SegmentDomain(i).NormalizedParameterAt(polycurveParameter));
        }
        public double PolyCurveParameter(int segmentIndex, double segmentCurveParameter) =>
            SegmentDomain(segmentIndex).ParameterAt(m_segments[segmentIndex].Domain.NormalizedParameterAt(segmentCurveParameter));

        private void AddSegment(Curve c)
        {
            if (m_segments.Count == 0) { m_breaks.Clear(); m_breaks.Add(c.Domain.T0); }
            m_segments.Add(c);
            m_breaks.Add(m_breaks[m_breaks.Count - 1] + c.Domain.Length);
        }
        /// <summary>
        /// This stub adds the curve wherever it lies. It does not check that the curve starts at
        /// the polycurve's end, and it does not move the curve's start onto that end. RhinoCommon's
        /// Append matches the start to the end, and it fails when the polycurve is closed or when a
        /// closed curve is added to a polycurve that already has segments.
        /// </summary>
        public bool Append(Curve curve)
        {
            if (curve == null || !curve.IsValid) return false;
            if (curve is PolyCurve pc) { foreach (var s in pc.m_segments) AddSegment(s.DuplicateCurve()); return true; }
            AddSegment(curve.DuplicateCurve());
            return true;
        }
        public bool Append(Line line) => Append(new LineCurve(line));
        public bool Append(Arc arc) => Append(new ArcCurve(arc));
        public Curve[] Explode() => m_segments.Select(s => s.DuplicateCurve()).ToArray();

        public override Interval Domain
        {
            get => m_segments.Count == 0 ? new Interval(0, 0) : new Interval(m_breaks[0], m_breaks[m_breaks.Count - 1]);
            set
            {
                var old = Domain;
                if (!(old.Length != 0)) return;
                for (int i = 0; i < m_breaks.Count; i++) m_breaks[i] = value.ParameterAt(old.NormalizedParameterAt(m_breaks[i]));
            }
        }
        public override int SpanCount => m_segments.Sum(s => s.SpanCount);
        internal override int SamplesPerSpan => 1;
        internal override double[] SpanParameters()
        {
            var r = new List<double>();
            for (int i = 0; i < m_segments.Count; i++)
            {
                var ts = m_segments[i].SampleParameters();
                foreach (var t in ts)
                {
                    double pt = PolyCurveParameter(i, t);
                    if (r.Count == 0 || pt > r[r.Count - 1]) r.Add(pt);
                }
            }
            if (r.Count < 2) { var d = Domain; return new[] { d.T0, d.T1 }; }
            return r.ToArray();
        }
        public override Point3d PointAt(double t)
        {
            if (m_segments.Count == 0) return Point3d.Unset;
            int i = SegmentIndex(t);
            return m_segments[i].PointAt(SegmentCurveParameter(t));
        }
        public override Vector3d TangentAt(double t)
        {
            if (m_segments.Count == 0) return Vector3d.Zero;
            int i = SegmentIndex(t);
            return m_segments[i].TangentAt(SegmentCurveParameter(t));
        }
        public override double GetLength() => m_segments.Sum(s => s.GetLength());
        public override bool IsValid => m_segments.Count > 0 && m_segments.All(s => s.IsValid);
        public override bool TryGetPolyline(out Polyline polyline)
        {
            polyline = null;
            var pl = new Polyline();
            foreach (var s in m_segments)
            {
                if (!s.TryGetPolyline(out Polyline sp)) return false;
                foreach (var p in sp) if (pl.Count == 0 || pl[pl.Count - 1].DistanceTo(p) > 0) pl.Add(p);
            }
            polyline = pl;
            return pl.Count >= 2;
        }
        public override bool TryGetArc(out Arc arc, double tolerance)
        {
            if (m_segments.Count == 1) return m_segments[0].TryGetArc(out arc, tolerance);
            return base.TryGetArc(out arc, tolerance);
        }
        public override bool Reverse()
        {
            var d = Domain;
            m_segments.Reverse();
            foreach (var s in m_segments) s.Reverse();
            var b = m_breaks.Select(v => d.T0 + d.T1 - v).Reverse().ToList();
            m_breaks.Clear(); m_breaks.AddRange(b);
            return true;
        }
        public override bool Transform(Transform xform) { foreach (var s in m_segments) s.Transform(xform); return true; }
        public override GeometryBase Duplicate() => new PolyCurve(this);
        public PolyCurve DuplicatePolyCurve() => new PolyCurve(this);
        /// <summary>The segments' NURBS forms joined into one (lines are raised to degree 2 next to arcs).</summary>
        public override NurbsCurve ToNurbsCurve()
        {
            if (TryGetPolyline(out Polyline pl)) return NurbsCurve.CreateFromPoints(pl, 1);
            var parts = m_segments.Select(s => s.ToNurbsCurve()).ToList();
            if (parts.Count == 0 || parts.Any(n => n == null || n.Degree > 2)) return base.ToNurbsCurve();
            parts = parts.Select(n => n.Degree == 1 ? n.RaisedToDegree2() : n).ToList();
            var joined = parts[0];
            for (int i = 1; i < parts.Count; i++) joined = NurbsCurve.JoinEnds(joined, parts[i]);
            return joined;
        }
        public override Curve Trim(double t0, double t1)
        {
            if (!(t1 > t0)) return null;
            var r = new PolyCurve();
            for (int i = 0; i < m_segments.Count; i++)
            {
                var sd = SegmentDomain(i);
                double a = Math.Max(t0, sd.T0), b = Math.Min(t1, sd.T1);
                if (b <= a) continue;
                var segd = m_segments[i].Domain;
                var piece = m_segments[i].Trim(segd.ParameterAt(sd.NormalizedParameterAt(a)), segd.ParameterAt(sd.NormalizedParameterAt(b)));
                if (piece != null) r.Append(piece);
            }
            return r.SegmentCount > 0 ? r : null;
        }
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            var b = BoundingBox.Empty;
            foreach (var s in m_segments) b.Union(s.GetBoundingBox(accurate));
            return b;
        }
    }
}
