// Stand-in for Grasshopper: conversions between plain values, Rhino geometry and goo.
using System;
using System.Drawing;
using System.Globalization;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
    /// <summary>
    /// Each To* method looks through goo to the value inside. Primary accepts only the target's
    /// own kind (an int for ToInt32, an integer goo, ...); Secondary and Both also convert from
    /// other kinds (numbers from text, integers from whole or rounded numbers, text from anything).
    /// </summary>
    public static class GH_Convert
    {
        internal static object Unwrap(object data)
        {
            while (data is IGH_Goo goo)
            {
                object inner = goo.ScriptVariable();
                if (ReferenceEquals(inner, data)) break;
                data = inner;
            }
            return data;
        }

        #region plain values
        public static bool ToDouble(object data, out double destination, GH_Conversion conversion_level)
        {
            destination = 0.0;
            object value = Unwrap(data);
            if (value is double d) { destination = d; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            switch (value)
            {
                case float f: destination = f; return true;
                case int i: destination = i; return true;
                case long l: destination = l; return true;
                case short s: destination = s; return true;
                case bool b: destination = b ? 1.0 : 0.0; return true;
                case Enum e: destination = Convert.ToDouble(e, CultureInfo.InvariantCulture); return true;
                case string text:
                    return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out destination)
                        || double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out destination);
            }
            return false;
        }

        public static bool ToInt32(object data, out int destination, GH_Conversion conversion_level)
        {
            destination = 0;
            object value = Unwrap(data);
            if (value is int i) { destination = i; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            switch (value)
            {
                case short s: destination = s; return true;
                case long l when l >= int.MinValue && l <= int.MaxValue: destination = (int)l; return true;
                case bool b: destination = b ? 1 : 0; return true;
                case Enum e: destination = Convert.ToInt32(e, CultureInfo.InvariantCulture); return true;
                case double d when !double.IsNaN(d) && d >= int.MinValue && d <= int.MaxValue:
                    destination = (int)Math.Round(d, MidpointRounding.AwayFromZero); return true;
                case float f when !float.IsNaN(f) && f >= int.MinValue && f <= int.MaxValue:
                    destination = (int)Math.Round(f, MidpointRounding.AwayFromZero); return true;
                case string text:
                    if (int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out destination)) return true;
                    if (ToDouble(text, out double parsed, GH_Conversion.Both)) return ToInt32(parsed, out destination, GH_Conversion.Both);
                    return false;
            }
            return false;
        }

        public static bool ToBoolean(object data, out bool destination, GH_Conversion conversion_level)
        {
            destination = false;
            object value = Unwrap(data);
            if (value is bool b) { destination = b; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            switch (value)
            {
                case int i: destination = i != 0; return true;
                case double d: destination = d != 0.0; return true;
                case string text:
                    switch (text.Trim().ToLowerInvariant())
                    {
                        case "true": case "yes": case "1": destination = true; return true;
                        case "false": case "no": case "0": destination = false; return true;
                    }
                    return false;
            }
            return false;
        }

        public static bool ToString(object data, out string destination, GH_Conversion conversion_level)
        {
            destination = null;
            object value = Unwrap(data);
            if (value is string s) { destination = s; return true; }
            if (conversion_level == GH_Conversion.Primary || value == null) return false;
            switch (value)
            {
                case double d: destination = d.ToString(CultureInfo.InvariantCulture); return true;
                case float f: destination = f.ToString(CultureInfo.InvariantCulture); return true;
                case IFormattable formattable: destination = formattable.ToString(null, CultureInfo.InvariantCulture); return true;
            }
            destination = data is IGH_Goo goo ? goo.ToString() : value.ToString();
            return true;
        }

        internal static bool ToColor(object data, out Color destination, GH_Conversion conversion_level)
        {
            destination = Color.Black;
            object value = Unwrap(data);
            if (value is Color c) { destination = c; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            if (value is int argb) { destination = Color.FromArgb(argb); return true; }
            if (value is string text)
            {
                var parts = text.Split(',');
                if (parts.Length == 3 || parts.Length == 4)
                {
                    var channels = new int[parts.Length];
                    for (int k = 0; k < parts.Length; k++)
                        if (!int.TryParse(parts[k].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out channels[k]) || channels[k] < 0 || channels[k] > 255) return false;
                    destination = parts.Length == 3 ? Color.FromArgb(channels[0], channels[1], channels[2]) : Color.FromArgb(channels[3], channels[0], channels[1], channels[2]);
                    return true;
                }
                var named = Color.FromName(text.Trim());
                if (named.IsKnownColor) { destination = named; return true; }
            }
            return false;
        }
        #endregion

        #region geometry
        public static bool ToPoint3d(object data, ref Point3d destination, GH_Conversion conversion_level)
        {
            object value = Unwrap(data);
            if (value is Point3d p) { destination = p; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            if (value is Vector3d v) { destination = new Point3d(v.X, v.Y, v.Z); return true; }
            if (value is string text && ParseTriple(text, out double x, out double y, out double z)) { destination = new Point3d(x, y, z); return true; }
            return false;
        }

        public static bool ToVector3d(object data, ref Vector3d destination, GH_Conversion conversion_level)
        {
            object value = Unwrap(data);
            if (value is Vector3d v) { destination = v; return true; }
            if (conversion_level == GH_Conversion.Primary) return false;
            if (value is Point3d p) { destination = new Vector3d(p.X, p.Y, p.Z); return true; }
            if (value is string text && ParseTriple(text, out double x, out double y, out double z)) { destination = new Vector3d(x, y, z); return true; }
            return false;
        }

        private static bool ParseTriple(string text, out double x, out double y, out double z)
        {
            x = y = z = 0;
            var parts = text.Trim().Trim('{', '}', '(', ')').Split(',');
            return parts.Length == 3
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                && double.TryParse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out z);
        }

        public static Rectangle ToRectangle(RectangleF rectangle)
            => new Rectangle((int)Math.Round(rectangle.X), (int)Math.Round(rectangle.Y), (int)Math.Round(rectangle.Width), (int)Math.Round(rectangle.Height));

        public static Point ToPoint(PointF point)
            => new Point((int)Math.Round(point.X), (int)Math.Round(point.Y));
        #endregion

        #region goo
        public static bool ToGHNumber(object data, GH_Conversion conversion_level, ref GH_Number target)
        {
            if (!ToDouble(data, out double d, conversion_level)) return false;
            target = new GH_Number(d);
            return true;
        }

        public static bool ToGHInteger(object data, GH_Conversion conversion_level, ref GH_Integer target)
        {
            if (!ToInt32(data, out int i, conversion_level)) return false;
            target = new GH_Integer(i);
            return true;
        }

        public static bool ToGHBoolean(object data, GH_Conversion conversion_level, ref GH_Boolean target)
        {
            if (!ToBoolean(data, out bool b, conversion_level)) return false;
            target = new GH_Boolean(b);
            return true;
        }

        public static bool ToGHPoint(object data, GH_Conversion conversion_level, ref GH_Point target)
        {
            var p = Point3d.Origin;
            if (!ToPoint3d(data, ref p, conversion_level)) return false;
            target = new GH_Point(p);
            return true;
        }

        public static bool ToGHVector(object data, GH_Conversion conversion_level, ref GH_Vector target)
        {
            var v = Vector3d.Zero;
            if (!ToVector3d(data, ref v, conversion_level)) return false;
            target = new GH_Vector(v);
            return true;
        }

        public static bool ToGHCurve(object data, GH_Conversion conversion_level, ref GH_Curve target)
        {
            object value = Unwrap(data);
            Curve curve = null;
            switch (value)
            {
                case Curve c: curve = c; break;
                case Line line when conversion_level != GH_Conversion.Primary: curve = new LineCurve(line); break;
                case Polyline polyline when conversion_level != GH_Conversion.Primary: curve = new PolylineCurve(polyline); break;
                case Circle circle when conversion_level != GH_Conversion.Primary: curve = circle.ToNurbsCurve(); break;
                case Arc arc when conversion_level != GH_Conversion.Primary: curve = arc.ToNurbsCurve(); break;
            }
            if (curve == null) return false;
            target = new GH_Curve(curve);
            return true;
        }

        /// <summary>
        /// This stub ignores conversion_level and converts only a value that is already a Mesh,
        /// whereas Grasshopper at its Secondary and Both levels also turns Breps into meshes by
        /// meshing them.
        /// </summary>
        public static bool ToGHMesh(object data, GH_Conversion conversion_level, ref GH_Mesh target)
        {
            if (Unwrap(data) is Mesh mesh)
            {
                target = new GH_Mesh(mesh);
                return true;
            }
            return false;
        }

        public static bool ToGHRectangle(object data, GH_Conversion conversion_level, ref GH_Rectangle target)
        {
            if (Unwrap(data) is Rectangle3d rec)
            {
                target = new GH_Rectangle(rec);
                return true;
            }
            return false;
        }
        #endregion

        #region casts of the standard goo
        /// <summary>Casts a plain value to the target type of a CastTo: plain values or the standard goo.</summary>
        internal static bool CastValueTo<Q>(object value, ref Q target)
        {
            Type q = typeof(Q);
            object result = null;
            if (q == typeof(double) || q == typeof(GH_Number)) { if (ToDouble(value, out double d, GH_Conversion.Both)) result = q == typeof(double) ? (object)d : new GH_Number(d); }
            else if (q == typeof(int) || q == typeof(GH_Integer)) { if (ToInt32(value, out int i, GH_Conversion.Both)) result = q == typeof(int) ? (object)i : new GH_Integer(i); }
            else if (q == typeof(bool) || q == typeof(GH_Boolean)) { if (ToBoolean(value, out bool b, GH_Conversion.Both)) result = q == typeof(bool) ? (object)b : new GH_Boolean(b); }
            else if (q == typeof(string) || q == typeof(GH_String)) { if (ToString(value, out string s, GH_Conversion.Both)) result = q == typeof(string) ? (object)s : new GH_String(s); }
            else if (q.IsEnum && ToInt32(value, out int e, GH_Conversion.Both)) result = Enum.ToObject(q, e);
            if (result == null) return false;
            target = (Q)result;
            return true;
        }

        /// <summary>Casts geometry to the target type of a CastTo: the geometry itself, its goo, or a curve.</summary>
        internal static bool CastGeometryTo<Q>(object value, ref Q target)
        {
            Type q = typeof(Q);
            object result = null;
            if (value is Point3d p)
            {
                if (q == typeof(GH_Point)) result = new GH_Point(p);
                else if (q == typeof(Vector3d)) result = new Vector3d(p.X, p.Y, p.Z);
                else if (q == typeof(GH_Vector)) result = new GH_Vector(new Vector3d(p.X, p.Y, p.Z));
            }
            else if (value is Line line)
            {
                if (q == typeof(GH_Line)) result = new GH_Line(line);
                else if (q == typeof(Curve) || q == typeof(LineCurve)) result = new LineCurve(line);
                else if (q == typeof(GH_Curve)) result = new GH_Curve(new LineCurve(line));
            }
            else if (value is Curve curve)
            {
                if (q == typeof(GH_Curve)) result = new GH_Curve(curve);
                else if (q == typeof(Line) && curve is LineCurve lc) result = lc.Line;
                else if (q == typeof(GH_Line) && curve is LineCurve lc2) result = new GH_Line(lc2.Line);
            }
            if (result == null) return false;
            target = (Q)result;
            return true;
        }
        #endregion
    }
}
