/*
 * Holds a domain's thickness setting: up to three thickness values in an XYZ, three reference
 * points and a variable-thickness type. The type decides which values and points ToString reports,
 * while ClippingBox and DrawViewportWires use every point that is not Point3d.Unset whatever the
 * type. Equals compares all five fields, and Default gives a thickness of 0.025 in x with all
 * points unset.
 */
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxDomainThickness
        {
            /// <summary>
            /// ToString reads x for the constant type, x and y for one-way, and x, y and z for
            /// two-way.
            /// </summary>
            public XYZ thicknesses;
            /// <summary>
            /// A point equal to Point3d.Unset counts as absent: printing, boxing and drawing all
            /// skip it.
            /// </summary>
            public Point3d P1;
            public Point3d P2;
            public Point3d P3;
            public ENUM_DomainVariableThicknessType type;

            public AxDomainThickness(XYZ thicknesses, Point3d P1, Point3d P2, Point3d P3, ENUM_DomainVariableThicknessType type)
            {
                this.thicknesses = thicknesses;
                this.P1 = P1;
                this.P2 = P2;
                this.P3 = P3;
                this.type = type;
            }

            public static AxDomainThickness Default { get; } = new AxDomainThickness(
                    new XYZ(0.025,0,0), new Point3d(Point3d.Unset), new Point3d(Point3d.Unset),
                    new Point3d(Point3d.Unset), ENUM_DomainVariableThicknessType.Default);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxDomainThickness o = (AxDomainThickness)obj;

                var is_equal = true;
                is_equal = is_equal && (P1 == o.P1);
                is_equal = is_equal && (P2 == o.P2);
                is_equal = is_equal && (P3 == o.P3);
                // Null on both sides counts as equal; null on one side only counts as unequal.
                is_equal = is_equal && ((thicknesses != null && o.thicknesses != null && thicknesses.Equals(o.thicknesses)) || (thicknesses == null && o.thicknesses == null));
                is_equal = is_equal && ((type != null && o.type != null && type.Equals(o.type)) || (type == null && o.type == null));
                
                return is_equal;

            }

            public override int GetHashCode()
            {
                // Every instance hashes to 1, so objects that Equals matches always share a hash,
                // and hash lookups are settled by Equals.
                int hash = 1;

                return hash;
            }

            public AxDomainThickness Clone()
            {
                // Point3d is a struct, so the points are copied by assignment; thicknesses and
                // type go through their own Clone methods.
                return new AxDomainThickness(thicknesses.Clone(), P1 , P2, P3, type.Clone());
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder("");
                // Example: a two-way type with thicknesses (0.2, 0.3, 0.25) and all points set
                // prints this part, then ", Thicknesses:  0.2, 0.3", then ", 0.25", then the three
                // points; a type not tested below prints only this part.
                s.Append($"Var. thickness type: {type}");
                if (type.t == AxisVM.EDomainVariableThicknessType.DVTT_Constant) s.Append($", Thickness: {thicknesses.x}");
                if (type.t == AxisVM.EDomainVariableThicknessType.DVTT_OneWay || type.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay) s.Append($", Thicknesses:  {thicknesses.x}, {thicknesses.y}");
                if (type.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay) s.Append($", {thicknesses.z}");
                if (type.t == AxisVM.EDomainVariableThicknessType.DVTT_OneWay ||
                    type.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay)
                {
                    if (!P1.Equals(Point3d.Unset)) s.Append($", Points: ({P1.X},{P1.Y},{P1.Z}) ");
                    if (!P2.Equals(Point3d.Unset)) s.Append($"({P2.X},{P2.Y},{P2.Z}) ");
                }
                if (type.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay)
                { 
                    if (!P3.Equals(Point3d.Unset)) s.Append($"({P3.X},{P3.Y},{P3.Z})");
                }
                        

                return s.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    // Each set point adds a box grown by 1 on every side, so a point at (5,5,5)
                    // adds (4,4,4)-(6,6,6) to the union.
                    if (P1 != Point3d.Unset) { BoundingBox box1 = new BoundingBox(P1, P1); box1.Inflate(1); box.Union(box1); }
                    if (P2 != Point3d.Unset) { BoundingBox box2 = new BoundingBox(P2, P2); box2.Inflate(1); box.Union(box2); }
                    if (P3 != Point3d.Unset) { BoundingBox box3 = new BoundingBox(P3, P3); box3.Inflate(1); box.Union(box3); }
                    return box;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {

                // Set points are drawn as round dots of size 3 in the preview colour.
                if (P1 != Point3d.Unset) {  args.Pipeline.DrawPoint(P1, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);     }
                if (P2 != Point3d.Unset) { args.Pipeline.DrawPoint(P2, Rhino.Display.PointStyle.RoundSimple, 3, args.Color); }
                if (P3 != Point3d.Unset) { args.Pipeline.DrawPoint(P3, Rhino.Display.PointStyle.RoundSimple, 3, args.Color); }
            }
        }
    }
}
