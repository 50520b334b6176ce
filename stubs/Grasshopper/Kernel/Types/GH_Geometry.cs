// Stand-in for Grasshopper: goo for Rhino geometry (points, vectors, lines, curves, meshes, planes, rectangles, circles, arcs, matrices).
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
    /// <summary>
    /// This stub derives the geometry goo from plain goo. Grasshopper's point, line, curve, mesh
    /// and similar goo derive from its geometric goo, which adds transform, morph and bounding box
    /// members that these classes lack.
    /// </summary>
    public class GH_Point : GH_Goo<Point3d>, IGH_PreviewData
    {
        public GH_Point() { m_value = Point3d.Origin; }
        public GH_Point(Point3d internal_data) : base(internal_data) { }
        public GH_Point(GH_Point other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Point";
        public override string TypeDescription => "A 3D point";
        public override IGH_Goo Duplicate() => new GH_Point(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{{{0}, {1}, {2}}}", Value.X, Value.Y, Value.Z);

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToPoint3d(source, ref m_value, GH_Conversion.Both)) return true;
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastGeometryTo(Value, ref target) || base.CastTo(ref target);

        public override bool Write(GH_IWriter writer) { writer.SetDoubleArray("point", new[] { Value.X, Value.Y, Value.Z }); return true; }
        public override bool Read(GH_IReader reader) { var p = reader.GetDoubleArray("point"); Value = new Point3d(p[0], p[1], p[2]); return true; }

        public BoundingBox ClippingBox => new BoundingBox(Value, Value);
        public void DrawViewportWires(GH_PreviewWireArgs args) => args.Pipeline.DrawPoint(Value, Rhino.Display.PointStyle.X, 2, args.Color);
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    public class GH_Vector : GH_Goo<Vector3d>
    {
        public GH_Vector() { m_value = Vector3d.Zero; }
        public GH_Vector(Vector3d internal_data) : base(internal_data) { }
        public GH_Vector(GH_Vector other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Vector";
        public override string TypeDescription => "A 3D vector";
        public override IGH_Goo Duplicate() => new GH_Vector(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{{{0}, {1}, {2}}}", Value.X, Value.Y, Value.Z);

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToVector3d(source, ref m_value, GH_Conversion.Both)) return true;
            return false;
        }
    }

    public class GH_Line : GH_Goo<Line>, IGH_PreviewData
    {
        public GH_Line() { }
        public GH_Line(Line internal_data) : base(internal_data) { }
        public GH_Line(GH_Line other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Line";
        public override string TypeDescription => "A straight line segment";
        public override IGH_Goo Duplicate() => new GH_Line(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "Line (L:{0})", Value.Length);

        /// <summary>
        /// Only a Line or a LineCurve is taken here. Grasshopper's GH_Line also converts other
        /// curves that are straight.
        /// </summary>
        public override bool CastFrom(object source)
        {
            object value = GH_Convert.Unwrap(source);
            if (value is Line line) { Value = line; return true; }
            if (value is LineCurve lc) { Value = lc.Line; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastGeometryTo(Value, ref target) || base.CastTo(ref target);

        public BoundingBox ClippingBox => Value.BoundingBox;
        public void DrawViewportWires(GH_PreviewWireArgs args) => args.Pipeline.DrawLine(Value, args.Color, args.Thickness);
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    public class GH_Curve : GH_Goo<Curve>, IGH_PreviewData
    {
        public GH_Curve() { }
        public GH_Curve(Curve internal_data) : base(internal_data) { }
        public GH_Curve(GH_Curve other) : base(other) { m_value = other.Value?.DuplicateCurve(); }

        public override bool IsValid => Value != null && Value.IsValid;
        public override string TypeName => "Curve";
        public override string TypeDescription => "A curve";
        public override IGH_Goo Duplicate() => new GH_Curve(this);
        public override string ToString() => Value == null ? "Null Curve" : (Value.IsClosed ? "Closed Curve" : "Curve");

        public override bool CastFrom(object source)
        {
            GH_Curve curve = null;
            if (GH_Convert.ToGHCurve(source, GH_Conversion.Both, ref curve)) { Value = curve.Value; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastGeometryTo(Value, ref target) || base.CastTo(ref target);

        /// <summary>The curve as it is, its type and all, written as text (Grasshopper writes the curve's bytes).</summary>
        public override bool Write(GH_IWriter writer)
        {
            if (Value != null) using (var stream = new MemoryStream()) { new BinaryFormatter().Serialize(stream, Value); writer.SetString("curve", Convert.ToBase64String(stream.ToArray())); }
            return true;
        }
        public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("curve")) using (var stream = new MemoryStream(Convert.FromBase64String(reader.GetString("curve")))) Value = (Curve)new BinaryFormatter().Deserialize(stream);
            return true;
        }

        public BoundingBox ClippingBox => Value?.GetBoundingBox(true) ?? BoundingBox.Empty;
        public void DrawViewportWires(GH_PreviewWireArgs args) => args.Pipeline.DrawCurve(Value, args.Color, args.Thickness);
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    /// <summary>
    /// Unlike Grasshopper's GH_Mesh, this stub does not implement IGH_PreviewData, so a mesh held
    /// in it is not drawn in the viewport.
    /// </summary>
    public class GH_Mesh : GH_Goo<Mesh>
    {
        public GH_Mesh() { }
        public GH_Mesh(Mesh internal_data) : base(internal_data) { }
        public GH_Mesh(GH_Mesh other) : base(other) { }

        public override bool IsValid => Value != null && Value.IsValid;
        public override string TypeName => "Mesh";
        public override string TypeDescription => "A polygon mesh";
        public override IGH_Goo Duplicate() => new GH_Mesh(this);
        public override string ToString() => Value == null ? "Null Mesh" : $"Mesh (V:{Value.Vertices.Count} F:{Value.Faces.Count})";

        public override bool CastFrom(object source)
        {
            GH_Mesh mesh = null;
            if (GH_Convert.ToGHMesh(source, GH_Conversion.Both, ref mesh)) { Value = mesh.Value; return true; }
            return false;
        }
    }

    /// <summary>
    /// Unlike Grasshopper's GH_Plane, this stub does not implement IGH_PreviewData, so planes get
    /// no viewport preview here.
    /// </summary>
    public class GH_Plane : GH_Goo<Plane>
    {
        public GH_Plane() { m_value = Plane.WorldXY; }
        public GH_Plane(Plane internal_data) : base(internal_data) { }
        public GH_Plane(GH_Plane other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Plane";
        public override string TypeDescription => "A 3D plane";
        public override IGH_Goo Duplicate() => new GH_Plane(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "Plane (O:{{{0}, {1}, {2}}})", Value.Origin.X, Value.Origin.Y, Value.Origin.Z);
    }

    public class GH_Rectangle : GH_Goo<Rectangle3d>
    {
        public GH_Rectangle() { }
        public GH_Rectangle(Rectangle3d internal_data) : base(internal_data) { }
        public GH_Rectangle(GH_Rectangle other) : base(other) { }

        /// <summary>
        /// Always true in this stub. Grasshopper's GH_Rectangle reports the validity of the
        /// rectangle itself.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeName => "Rectangle";
        public override string TypeDescription => "A rectangle on a plane";
        public override IGH_Goo Duplicate() => new GH_Rectangle(Value);
        public override string ToString() => "Rectangle";

        public override bool CastFrom(object source)
        {
            GH_Rectangle rec = null;
            if (GH_Convert.ToGHRectangle(source, GH_Conversion.Both, ref rec)) { Value = rec.Value; return true; }
            return false;
        }
    }

    /// <summary>
    /// This class has no CastFrom override, so it relies on the base goo's casting. Grasshopper's
    /// GH_Circle also converts curves that are circles.
    /// </summary>
    public class GH_Circle : GH_Goo<Circle>, IGH_PreviewData
    {
        public GH_Circle() { }
        public GH_Circle(Circle internal_data) : base(internal_data) { }
        public GH_Circle(GH_Circle other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Circle";
        public override string TypeDescription => "A circle on a plane";
        public override IGH_Goo Duplicate() => new GH_Circle(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "Circle (R:{0})", Value.Radius);

        public BoundingBox ClippingBox => Value.BoundingBox;
        public void DrawViewportWires(GH_PreviewWireArgs args) => args.Pipeline.DrawCurve(Value.ToNurbsCurve(), args.Color, args.Thickness);
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    public class GH_Arc : GH_Goo<Arc>, IGH_PreviewData
    {
        public GH_Arc() { }
        public GH_Arc(Arc internal_data) : base(internal_data) { }
        public GH_Arc(GH_Arc other) : base(other) { }

        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Arc";
        public override string TypeDescription => "A circular arc";
        public override IGH_Goo Duplicate() => new GH_Arc(Value);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "Arc (R:{0})", Value.Radius);

        public BoundingBox ClippingBox => Value.BoundingBox();
        public void DrawViewportWires(GH_PreviewWireArgs args) => args.Pipeline.DrawCurve(Value.ToNurbsCurve(), args.Color, args.Thickness);
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    public class GH_Matrix : GH_Goo<Matrix>
    {
        public GH_Matrix() { }
        public GH_Matrix(Matrix internal_data) : base(internal_data) { }
        public GH_Matrix(GH_Matrix other) : base(other) { }

        public override bool IsValid => Value != null;
        public override string TypeName => "Matrix";
        public override string TypeDescription => "A rectangular matrix of numbers";
        public override IGH_Goo Duplicate() => new GH_Matrix(Value?.Duplicate());
        public override string ToString() => Value == null ? "Null Matrix" : $"Matrix [{Value.RowCount}x{Value.ColumnCount}]";
    }
}
