// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Polyline, an ordered list of points joined by segments.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Collections;

namespace Rhino.Geometry
{
    /// <summary>Points joined by straight segments; closed when the last point equals the first.</summary>
    [Serializable]
    public class Polyline : Point3dList
    {
        public Polyline() { }
        public Polyline(int initialCapacity) : base(initialCapacity) { }
        public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

        public bool IsValid => Count >= 2 && this.All(p => p.IsValid) && Length > 0;
        public int SegmentCount => Math.Max(0, Count - 1);
        /// <summary>
        /// Three points ending at the first count as closed here, but RhinoCommon treats any
        /// polyline with fewer than four points as open.
        /// </summary>
        public bool IsClosed => Count > 2 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.ZeroTolerance;
        public double Length
        {
            get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; }
        }

        public Line SegmentAt(int index) => index < 0 || index >= SegmentCount ? Line.Unset : new Line(this[index], this[index + 1]);
        public Line[] GetSegments()
        {
            if (Count < 2) return null;
            var r = new Line[SegmentCount];
            for (int i = 0; i < r.Length; i++) r[i] = new Line(this[i], this[i + 1]);
            return r;
        }
        public NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromPoints(this, 1);
        public Polyline Duplicate() => new Polyline(this);
    }
}
