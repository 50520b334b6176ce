// The support displacement data that the AxSupportDisplacement goo wraps, laid out like
// Structs.AxNodalLoad.
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A prescribed displacement and rotation of a nodal support. The sender adds one load per
        /// AXISVM id of the support, in the load case it belongs to; all six components zero adds
        /// nothing.
        /// </summary>
        public class AxSupportDisplacement : AxisLoad
        {
            public AxisNodalSupport nodalSupport;
            /// <summary>
            /// Translations in global X, Y and Z. The constructor may store null.
            /// </summary>
            public XYZ displacements = new XYZ();
            /// <summary>
            /// Rotations about global X, Y and Z. The constructor may store null.
            /// </summary>
            public XYZ rotations = new XYZ();

            public AxSupportDisplacement(AxisNodalSupport nodalSupport, XYZ displacements, XYZ rotations, int id = -1) : base(id)
            {
                this.nodalSupport = nodalSupport;
                this.displacements = displacements;
                this.rotations = rotations;
            }

            /// <summary>
            /// AxSupportDisplacement default type
            /// </summary>
            public static AxSupportDisplacement Default { get; }

            static AxSupportDisplacement()
            {
                Default = new AxSupportDisplacement(AxisNodalSupport.Default, XYZ.Default, XYZ.Default, -1);
            }

            public override bool Equals(object obj)
            {
                if (obj is not AxSupportDisplacement || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxSupportDisplacement x = (AxSupportDisplacement)obj;
                bool isEqual = true;
                isEqual &= nodalSupport != null && x.nodalSupport != null && nodalSupport.Equals(x.nodalSupport) || nodalSupport == null && x.nodalSupport == null;
                isEqual &= displacements != null && x.displacements != null && displacements.Equals(x.displacements) || displacements == null && x.displacements == null;
                isEqual &= rotations != null && x.rotations != null && rotations.Equals(x.rotations) || rotations == null && x.rotations == null;
                return isEqual;
            }

            public override int GetHashCode()
            {
                return id;
            }

            public override AxisLoad Clone()
            {
                // The copy keeps the same id.
                return new AxSupportDisplacement(nodalSupport?.Clone(), displacements?.Clone(), rotations?.Clone(), id);
            }

            public override string ToString()
            {
                return string.Format("{0}Displacements: {1}, {2}, {3}, Rotations: {4}, {5}, {6}",
                    nodalSupport?.ToString(), displacements?.x, displacements?.y, displacements?.z,
                    rotations?.x, rotations?.y, rotations?.z);
            }

            /// <summary>
            /// The preview is the supported point.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox bb = new();
                    if (nodalSupport?.point != null) bb.Union(nodalSupport.point.ClippingBox);
                    return bb;
                }
            }

            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (nodalSupport?.point != null) nodalSupport.point.DrawViewportWires(args);
            }
        }
    }
}
