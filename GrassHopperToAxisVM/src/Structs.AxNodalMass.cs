// The nodal mass data that the AxNodalMass goo wraps, laid out like Structs.AxNodalLoad.
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Masses lumped at the nodes of a point, one per global direction. The sender adds one
        /// nodal mass per node of the point, independent of the load case.
        /// </summary>
        public class AxNodalMass : AxisLoad
        {
            public AxisPoint points;
            /// <summary>
            /// Masses in global X, Y and Z. The constructor may store null.
            /// </summary>
            public XYZ masses = new XYZ();

            public AxNodalMass(AxisPoint points, XYZ masses, int id = -1) : base(id)
            {
                this.points = points;
                this.masses = masses;
            }

            /// <summary>
            /// AxNodalMass default type
            /// </summary>
            public static AxNodalMass Default { get; }

            static AxNodalMass()
            {
                Default = new AxNodalMass(AxisPoint.Default, XYZ.Default, -1);
            }

            public override bool Equals(object obj)
            {
                if (obj is not AxNodalMass || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxNodalMass x = (AxNodalMass)obj;
                bool isEqual = true;
                isEqual &= points != null && x.points != null && points.Equals(x.points) || points == null && x.points == null;
                isEqual &= masses != null && x.masses != null && masses.Equals(x.masses) || masses == null && x.masses == null;
                return isEqual;
            }

            public override int GetHashCode()
            {
                return id;
            }

            public override AxisLoad Clone()
            {
                // The copy keeps the same id.
                return new AxNodalMass((AxisPoint)points?.Clone(), masses?.Clone(), id);
            }

            public override string ToString()
            {
                return string.Format("{0}Masses: {1}, {2}, {3}",
                    points?.ToString(), masses?.x, masses?.y, masses?.z);
            }

            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox bb = new();
                    if (points != null) bb.Union(points.ClippingBox);
                    return bb;
                }
            }

            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (points != null) points.DrawViewportWires(args);
            }
        }
    }
}
