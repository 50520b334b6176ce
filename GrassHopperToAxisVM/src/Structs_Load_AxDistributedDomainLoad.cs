/*
 * Holds one distributed surface load on a mesh or domain: its coordinate system, distribution
 * type, direction, a single intensity and a window-load flag. Equals compares every field except
 * the id, treating two null members as equal. Clone deep-copies each member through its own Clone
 * and keeps the id. ClippingBox and DrawViewportWires build the preview from the mesh and the
 * domain, and use the mesh only when its inner mesh geometry is set.
 */
using System;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxDistributedDomainLoad : AxisLoad
        {
            public AxisMesh mesh;
            public AxisDomain doma;
            public ENUM_System sys;
            public ENUM_SurfaceDomainDistributionType distrType;
            public ENUM_Axis direction;
            public double intensity;
            public bool windowLoad;

            /// <summary>
            /// The id defaults to -1 and goes straight to the AxisLoad base; all other arguments
            /// are stored as given, with no null checks.
            /// </summary>
            public AxDistributedDomainLoad(AxisMesh mesh, AxisDomain doma, ENUM_System sys, ENUM_SurfaceDomainDistributionType distrType, ENUM_Axis direction, double intensity, bool windowLoad, int id = -1
                ) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.sys = sys;
                this.distrType = distrType;
                this.direction = direction;
                this.intensity = intensity;
                this.windowLoad = windowLoad;
            }
            /// <summary>
            /// One shared instance built from each member type's Default, with zero intensity and
            /// the window flag on. Its fields are public, so a change made through Default is seen
            /// by every caller that reads it.
            /// </summary>
            public static AxDistributedDomainLoad Default { get; } = new AxDistributedDomainLoad(AxisMesh.Default, AxisDomain.Default, ENUM_System.Default, ENUM_SurfaceDomainDistributionType.Default, ENUM_Axis.Default, 0, true, -1);
            public override bool Equals(object obj)
            {
                // Matching on GetType rather than on `is` means an instance of a derived class
                // never equals an AxDistributedDomainLoad, and the reverse also holds.
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDistributedDomainLoad p = (AxDistributedDomainLoad)obj;

                    bool ret = true;

                    // Each reference member counts as equal when both sides are null, or when both
                    // are non-null and their Equals agrees; a null on one side only makes the
                    // loads unequal.
                    ret = ret && ((this.doma != null && p.doma != null && this.doma.Equals(p.doma)) || (this.doma == null && p.doma == null));
                    ret = ret && ((this.mesh != null && p.mesh != null && this.mesh.Equals(p.mesh)) || (this.mesh == null && p.mesh == null));
                    ret = ret && ((this.sys != null && p.sys != null && this.sys.Equals(p.sys)) || (this.sys == null && p.sys == null));
                    ret = ret && ((this.distrType != null && p.distrType != null && this.distrType.Equals(p.distrType)) || (this.distrType == null && p.distrType == null));
                    ret = ret && ((this.direction != null && p.direction != null && this.direction.Equals(p.direction)) || (this.direction == null && p.direction == null));
                    // Intensity is compared with exact ==, so values that differ only by rounding,
                    // such as 0.1+0.2 and 0.3, make the loads unequal.
                    ret = ret && this.intensity == p.intensity && this.windowLoad == p.windowLoad;



                    return ret;
                }
            }

            public override int GetHashCode()
            {
                // Hash uses only intensity and windowLoad, so loads that are equal share a hash
                // whatever their ids.
                return unchecked(this.intensity.GetHashCode() * 31 + this.windowLoad.GetHashCode());
            }


            public override AxisLoad Clone()
            {
                // Null members stay null in the copy, and the id is passed through, so the clone
                // equals the original.
                return new AxDistributedDomainLoad(this.mesh == null ? null : (AxisMesh)this.mesh.Clone(), this.doma == null ? null : (AxisDomain)this.doma.Clone(), this.sys == null ? null : this.sys.Clone(), this.distrType == null ? null : this.distrType.Clone(), this.direction == null ? null : this.direction.Clone(), this.intensity, this.windowLoad, this.id);
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                // Mesh and domain are not printed; the text shows only the load settings.
                sb.Append("Distr. domain load:\n");
                sb.Append("Coord. system: ").Append(this.sys).Append("\n");
                sb.Append("Distr. type: ").Append(this.distrType).Append("\n");
                sb.Append("Directon: ").Append(this.direction).Append(", ");
                sb.Append("Intensity: ").Append(this.intensity).Append("\n");
                sb.Append("Window load: ").Append(this.windowLoad ? "True" : "False");

                return sb.ToString();
            }


            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    // The mesh wrapper is skipped when its inner mesh is null, so an empty
                    // AxisMesh adds nothing to the box.
                    if (this.mesh?.mesh != null) box.Union(this.mesh.ClippingBox);
                    if (this.doma != null) box.Union(this.doma.ClippingBox);
                    return box;
                }

            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                // Drawing follows the same rule as ClippingBox: mesh only with inner geometry,
                // domain whenever it is non-null.
                if (this.mesh?.mesh != null) this.mesh.DrawViewportWires(args);
                if (this.doma != null) this.doma.DrawViewportWires(args);
            }
        }

    }
}
