/*
 * Describes a concentrated force-and-moment load placed at one position along lines, mesh edges or
 * both, in a chosen coordinate system. The position is a fraction of each line's length when
 * byRatio is true and a length otherwise, and ToString and DrawViewportWires both follow that
 * choice. Equals compares geometry, system, vectors, position and flags but not the id passed to
 * the AxisLoad base, while Clone carries every field including the id and leaves null members
 * null.
 */
using System.Collections.Generic;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxLineConcentratedLoad : AxisLoad
        {

            public AxisLine lines;
            public AxisMesh edges;
            public ENUM_System system;
            public double position;
            public XYZ forces = new XYZ();
            public XYZ moments = new XYZ();
            /// <summary>
            /// True reads position as a fraction of line length, false as a distance along the
            /// line.
            /// </summary>
            public bool byRatio = true;
            /// <summary>
            /// Within this class it only picks the closing line of ToString: structural members or
            /// line elements.
            /// </summary>
            public bool memberLoad = true;


            public AxLineConcentratedLoad(AxisLine lines, AxisMesh edges, ENUM_System system,
                double position, XYZ forces, XYZ moments, bool byRatio, bool memberLoad = true, int id = -1) : base( id)
            {
                this.lines = lines;
                this.edges = edges;
                this.system = system;
                this.position = position;
                this.forces = forces;
                this.moments = moments;
                this.byRatio = byRatio;
                this.memberLoad = memberLoad;
            }

            /// <summary>
            /// Default places the load by ratio at position 0 and, through the optional parameters,
            /// sets memberLoad true and id -1.
            /// </summary>
            public static AxLineConcentratedLoad Default { get; } = new AxLineConcentratedLoad(
                     AxisLine.Default, AxisMesh.Default, ENUM_System.Default,
                     0, XYZ.Default, XYZ.Default, true);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxLineConcentratedLoad o = (AxLineConcentratedLoad)obj;

                var is_equal = true;
                // Each reference field matches when both sides are null, or both are set and their
                // Equals agrees.
                is_equal = is_equal && ((edges != null && o.edges != null && edges.Equals(o.edges)) || (edges == null && o.edges == null));
                is_equal = is_equal && ((lines != null && o.lines != null && lines.Equals(o.lines)) || (lines == null && o.lines == null));
                is_equal = is_equal && ((system != null && o.system != null && system.Equals(o.system)) || (system == null && o.system == null));
                is_equal = is_equal && ((forces != null && o.forces != null && forces.Equals(o.forces)) || (forces == null && o.forces == null));
                is_equal = is_equal && ((moments != null && o.moments != null && moments.Equals(o.moments)) || (moments == null && o.moments == null));
                is_equal = is_equal && position == o.position;
                is_equal = is_equal && byRatio == o.byRatio;
                is_equal = is_equal && memberLoad == o.memberLoad;

                return is_equal;

            }

            public override int GetHashCode()
            {
                // The hash uses only value fields that Equals also compares, so equal loads hash
                // alike whatever their ids.
                unchecked
                {
                    int hash = 17;
                    // The ternary turns -0.0 into 0.0, so the two zeros, which == treats as equal
                    // in Equals, enter the hash as one value.
                    hash = hash * 31 + (position == 0 ? 0.0 : position).GetHashCode();
                    hash = hash * 31 + byRatio.GetHashCode();
                    hash = hash * 31 + memberLoad.GetHashCode();
                    return hash;
                }
            }

            public override AxisLoad Clone()
            {
                // The null-conditional calls keep a null member null in the copy instead of
                // throwing.
                return new AxLineConcentratedLoad((AxisLine)lines?.Clone(),
                    (AxisMesh)edges?.Clone(), system?.Clone(), position, forces?.Clone(), moments?.Clone(), byRatio, memberLoad, id);
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();

                // Example: byRatio false with position 2 prints "By length" and "Position: 2m ";
                // byRatio true with 0.5 prints "Position: 0.5" with no unit.
                s.Append("Coord. system: ").Append(system).Append("\n").Append(byRatio ? "By ratio" : "By length").Append("\n").Append("Position: ").
                    Append(position).Append(byRatio ? "\n" : "m \n").
                    Append("Forces: ").Append(forces).Append("\n").
                    Append("Moments: ").Append(moments).Append("\n");

                if (memberLoad) s.Append("Applied on structural members.").Append(" \n");
                else s.Append("Applied on line elements.").Append(" \n");

                return s.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    if (lines != null) box.Union(lines.ClippingBox);
                    // Edges count only when their mesh is set, the same test the drawing below
                    // uses.
                    if (edges?.mesh != null) box.Union(edges.ClippingBox);
                    return box;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (lines != null) lines.DrawViewportWires(args);
                if (edges?.mesh != null) edges.DrawViewportWires(args);
                var points = new List<Point3d>();
                if (lines != null)
                {
                    // Only lines get a load marker; edges are drawn but get none. Example: on a
                    // line of length 10 with position 0.3 the marker sits 3 along when byRatio is
                    // true and 0.3 along when false.
                    foreach (var item in lines.line)
                    {
                        if (byRatio) points.Add(item.PointAtNormalizedLength(position)); else points.Add(item.PointAtLength(position));
                    }
                }
                // Nothing is drawn when no markers were made, such as when lines is null.
                if (points.Count > 0) args.Pipeline.DrawPoints(points,Rhino.Display.PointStyle.RoundSimple, 3, args.Color);
            }
        }

        
    }
}
