// Stand-in for Rhino's SDK (RhinoCommon): the Rhino namespace (RhinoApp, RhinoDoc, RhinoMath, IndexPair).
using System;

namespace Rhino
{
    /// <summary>Numeric constants and helpers.</summary>
    public static class RhinoMath
    {
        public const double UnsetValue = -1.23432101234321e+308;
        public const float UnsetSingle = -1.234321e+38f;
        public const double ZeroTolerance = 2.3283064365386963e-10;

        public static bool IsValidDouble(double x) => x != UnsetValue && !double.IsNaN(x) && !double.IsInfinity(x);
        public static bool IsValidSingle(float x) => x != UnsetSingle && !float.IsNaN(x) && !float.IsInfinity(x);
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
        public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
        public static bool EpsilonEquals(double x, double y, double epsilon)
        {
            if (double.IsNaN(x) || double.IsNaN(y)) return false;
            if (double.IsPositiveInfinity(x)) return double.IsPositiveInfinity(y);
            if (double.IsNegativeInfinity(x)) return double.IsNegativeInfinity(y);
            return Math.Abs(x - y) <= epsilon;
        }
    }

    /// <summary>A pair of indices.</summary>
    public struct IndexPair
    {
        public IndexPair(int i, int j) { I = i; J = j; }
        public int I { get; set; }
        public int J { get; set; }
        public override string ToString() => $"{I},{J}";
    }

    /// <summary>The application: text goes to standard output.</summary>
    public static class RhinoApp
    {
        public static void Write(string message) { Console.Write(message); }
        public static void WriteLine(string message) { Console.WriteLine(message); }
        /// <summary>There is no UI thread here: the call runs at once.</summary>
        public static void InvokeOnUiThread(Delegate method, params object[] args) { method?.DynamicInvoke(args); }
    }

    /// <summary>A document: one is open, with one view.</summary>
    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; set; } = new RhinoDoc();
        public Display.ViewTable Views { get; } = new Display.ViewTable();
    }
}
