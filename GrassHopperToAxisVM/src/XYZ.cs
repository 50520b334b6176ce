/*
 * Wraps a record of three doubles as Grasshopper goo and converts it to and from points, vectors
 * and numbers. CastFrom tries the conversions in a fixed order and keeps the first that works,
 * while CastTo offers a point before a vector. A hidden persistent parameter stores these values,
 * with no viewport preview.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="XYZ"/>
    public class XYZ : GH_Goo<Structs.XYZ>
    {
        public XYZ(XYZ xyzSource)
        {
            // Copies by building a new record from the source's x, y and z.
            Value = new Structs.XYZ(xyzSource.Value.x, xyzSource.Value.y, xyzSource.Value.z);
        }
        public XYZ(double x, double y, double z)
        {
            Value = new Structs.XYZ(x, y, z);
        }

        public XYZ() => Value = Structs.XYZ.Default;
        public override IGH_Goo Duplicate() => new XYZ(this);
        public override bool IsValid => true;
        public override string TypeName => "AxXYZ";
        public override string TypeDescription => "Three numbers (doubles) stored as a struct. Used for stiffness, nonlinearity or resistance definitions and more.";
        public override string ToString() => Value?.ToString();

        public override bool CastFrom(object source)
        {
            // A null source cannot be converted, so Value is left unchanged.
            if (source == null) return false;

            // Targets for the GH_Convert calls below; only the one whose conversion succeeds is
            // read.
            var point = new GH_Point();
            var pt = default(Rhino.Geometry.Point3d);
            var vec = default(Rhino.Geometry.Vector3d);
            var vector = new GH_Vector();
            double num;

            // Point conversions are tried first, so an input that converts to both a point and a
            // vector is read as a point.
            if( GH_Convert.ToGHPoint( source, GH_Conversion.Both, ref point ) ) {
                Value = new Structs.XYZ( point.Value.X, point.Value.Y, point.Value.Z );
                return true;
            }
            if( GH_Convert.ToPoint3d( source, ref pt, GH_Conversion.Both ) ) {
                Value = new Structs.XYZ( pt.X, pt.Y, pt.Z );
                return true;
            }
            // Vector conversions are only reached after both point conversions have failed.
            if( GH_Convert.ToVector3d( source, ref vec, GH_Conversion.Both ) ) {
                Value = new Structs.XYZ( vec.X, vec.Y, vec.Z );
                return true;
            }
            if (GH_Convert.ToGHVector(source, GH_Conversion.Both, ref vector))
            {
                Value = new Structs.XYZ(vector.Value.X, vector.Value.Y, vector.Value.Z);
                return true;
            }
            // Last resort: one number fills all three components, so 5 becomes (5, 5, 5).
            if( GH_Convert.ToDouble( source, out num, GH_Conversion.Both ) ) {
                Value = new Structs.XYZ( num, num, num );
                return true;
            }

            // Nothing matched; Value keeps its earlier contents.
            return false;
        }
        public override bool CastTo<Q>(ref Q target)
        {
            // True whenever Q can hold a GH_Point, which includes general targets such as object
            // or IGH_Goo, so those receive a point, never a vector.
            if (typeof(Q).IsAssignableFrom(typeof(GH_Point)))
            {
                // Boxed as object first, because C# does not allow a direct cast from GH_Point to
                // the unconstrained Q.
                object ptr = new GH_Point(new Rhino.Geometry.Point3d(Value.x, Value.y, Value.z));
                target = (Q)ptr;
                return true;
            }

            if (typeof(Q).IsAssignableFrom(typeof(GH_Vector)))
            {
                object vec = new GH_Vector(new Rhino.Geometry.Vector3d(Value.x, Value.y, Value.z));
                target = (Q)vec;
                return true;
            }

            // Any other target type is refused and target is left as it was.
            return false;
        }
    }

    public class XYZParameter : GH_PersistentParam<XYZ>
    {
        public XYZParameter()
            : base("AXISVM XYZ", "AxXYZ", "AXISVM XYZ Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Hidden from the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxXYZ;
        public override System.Guid ComponentGuid => new System.Guid("a5c54f0f-bc99-443c-ac10-40e2ad05573e");
        protected override GH_GetterResult Prompt_Singular(ref XYZ value) { value = new XYZ(); return GH_GetterResult.success; }

        protected override GH_GetterResult Prompt_Plural(ref List<XYZ> values) { values = new List<XYZ>(); return GH_GetterResult.success; }
        }
}
