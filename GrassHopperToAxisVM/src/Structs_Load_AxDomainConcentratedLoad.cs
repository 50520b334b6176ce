/*
 * Holds one concentrated force-and-moment load at a point on a mesh or domain, together with its
 * coordinate system type and an optional reference. Equals compares every field except the id,
 * with null checks on the object members, and Clone deep-copies them while keeping the id.
 * ClippingBox and DrawViewportWires combine the mesh (when it has inner geometry), the domain, the
 * reference and the load point.
 */
using System;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Point force and moment on a domain at one position; when the system is S_REFERENCE,
        /// a reference gives the member axes.
        /// </summary>
        public class AxDomainConcentratedLoad : AxisLoad
        {
            public AxisMesh mesh;
            public AxisDomain doma;
            public XYZ forces = new XYZ();
            public XYZ moments = new XYZ();
            /// <summary>
            /// Point3d.Unset marks a missing position: Default uses it, and DrawViewportWires then
            /// draws no point.
            /// </summary>
            public Point3d positions;
            public AxReference reference;
            /// <summary>
            /// When the constructor is not used, the system defaults to the global coordinate
            /// system.
            /// </summary>
            public ENUM_System type = new ENUM_System(AxisVM.ESystem.S_GLOBAL);

            public AxDomainConcentratedLoad(AxisMesh mesh, AxisDomain doma, XYZ forces, XYZ moments, Point3d positions, AxReference reference, ENUM_System type, int id = -1
                ) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.forces = forces;
                this.moments = moments;
                this.positions = positions;
                this.reference = reference;
                this.type = type;
            }
            /// <summary>
            /// Shared instance with no position (Point3d.Unset) and each member's Default.
            /// </summary>
            public static AxDomainConcentratedLoad Default { get; } = new AxDomainConcentratedLoad(AxisMesh.Default, AxisDomain.Default, XYZ.Default, XYZ.Default, Point3d.Unset, AxReference.Default, ENUM_System.Default, -1);


            public override bool Equals(object obj)
            {
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDomainConcentratedLoad p = (AxDomainConcentratedLoad)obj;

                    bool ret = true;
                    ret = ret && ((this.doma != null && p.doma != null && this.doma.Equals(p.doma)) || (this.doma == null && p.doma == null));
                    ret = ret && ((this.mesh != null && p.mesh != null && this.mesh.Equals(p.mesh)) || (this.mesh == null && p.mesh == null));
                    ret = ret && ((this.type != null && p.type != null && this.type.Equals(p.type)) || (this.type == null && p.type == null));
                    ret = ret && ((this.reference != null && p.reference != null && this.reference.Equals(p.reference)) || (this.reference == null && p.reference == null));
                    // Unlike the members above, forces and moments are used without a null check,
                    // so this.forces and this.moments must be non-null. The position must match
                    // exactly, coordinate by coordinate.
                    ret = ret && this.forces.Equals(p.forces) && this.moments.Equals(p.moments) && this.positions.Equals(p.positions);
                    return ret;
                }
            }

            public override int GetHashCode()
            {
                return this.id;
            }
            public override AxisLoad Clone()
            {
                // Null forces, moments and reference stay null through ?.Clone, the point is
                // copied by value, and the id is kept.
                return new AxDomainConcentratedLoad(this.mesh == null ? null : (AxisMesh)this.mesh.Clone(), this.doma == null ? null : (AxisDomain)this.doma.Clone(), this.forces?.Clone(), this.moments?.Clone(), new Point3d(this.positions), this.reference?.Clone(), this.type == null ? null : this.type.Clone(), this.id);
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                sb.Append("Load position: ").Append(this.positions).Append("\n"); ;
                sb.Append("Forces: ").Append(this.forces).Append("\n");
                sb.Append("Moments: ").Append(this.moments).Append('\n');
                // The coordinate system is printed through its own ToString; a null type prints
                // empty, but the check below then needs it non-null.
                sb.Append("Coord. system: ").Append(this.type).Append("\n");
                // type must be non-null here, and reference must be set when the system is
                // S_REFERENCE, since only then is its axisid printed.
                if (this.type.t == AxisVM.ESystem.S_REFERENCE)
                    sb.Append("Ref. ID: ").Append(this.reference.axisid);
                return sb.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    if (this.mesh?.mesh != null) box.Union(this.mesh.ClippingBox);
                    if (this.doma != null) box.Union(this.doma.ClippingBox);
                    // The reference's geometry also widens the box, so its axes appear in the
                    // preview extents.
                    if (this.reference != null) box.Union(this.reference.ClippingBox);
                    return box;
                }

            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (this.mesh?.mesh != null) this.mesh.DrawViewportWires(args);
                if (this.doma != null) this.doma.DrawViewportWires(args);
                if (this.reference != null) this.reference.DrawViewportWires(args);
                // The point is drawn only when a real position was given, as a round dot of size 3
                // in the preview colour.
                if (this.positions != Point3d.Unset) args.Pipeline.DrawPoint(this.positions, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);
            }

        }



    }
}
