// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Interval, a numeric domain T0..T1.
using System;
using System.Globalization;

namespace Rhino.Geometry
{
    /// <summary>An interval of numbers from T0 to T1 (possibly decreasing).</summary>
    [Serializable]
    public struct Interval : IEquatable<Interval>
    {
        public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
        public double T0 { get; set; }
        public double T1 { get; set; }
        public double Min => Math.Min(T0, T1);
        public double Max => Math.Max(T0, T1);
        public double Mid => 0.5 * (T0 + T1);
        public double Length => T1 - T0;
        public bool IsIncreasing => T0 < T1;
        public bool IsDecreasing => T0 > T1;
        public bool IsValid => RhinoMath.IsValidDouble(T0) && RhinoMath.IsValidDouble(T1);
        public static Interval Unset => new Interval(RhinoMath.UnsetValue, RhinoMath.UnsetValue);

        public double ParameterAt(double normalizedParameter) => T0 + (T1 - T0) * normalizedParameter;
        public double NormalizedParameterAt(double value) => T1 != T0 ? (value - T0) / (T1 - T0) : 0.0;

        public static bool operator ==(Interval a, Interval b) => a.T0 == b.T0 && a.T1 == b.T1;
        public static bool operator !=(Interval a, Interval b) => !(a == b);
        public bool EpsilonEquals(Interval other, double epsilon) => RhinoMath.EpsilonEquals(T0, other.T0, epsilon) && RhinoMath.EpsilonEquals(T1, other.T1, epsilon);
        public bool Equals(Interval other) => this == other;
        public override bool Equals(object obj) => obj is Interval i && this == i;
        public override int GetHashCode() => T0.GetHashCode() ^ (T1.GetHashCode() * 397);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", T0, T1);
    }
}
