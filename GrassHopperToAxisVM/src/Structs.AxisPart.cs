// The viewport preview of a part (Structs.AxisPart), which AxisPart.cs and
// AxisPartFolder (Structs.LinksAndParts.cs) call; a part draws the items it groups, as those items draw
// themselves.
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisPart
        {
            /// <summary>
            /// Box of the items of the part that have geometry (members, diaphragms, rigid
            /// elements and links); empty when there are none.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox bbox = BoundingBox.Empty;
                    foreach (object o in axItems)
                    {
                        if (o is AxisMember am) bbox.Union(am.ClippingBox);
                        else if (o is AxDiaphragm ad) bbox.Union(ad.ClippingBox);
                        else if (o is AxRigidBody ar && ar.lines != null) bbox.Union(ar.lines.ClippingBox);
                        else if (o is AxLink al) bbox.Union(al.ClippingBox);
                    }
                    return bbox;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                foreach (object o in axItems)
                {
                    if (o is AxisMember am) am.DrawViewportWires(args);
                    else if (o is AxDiaphragm ad) ad.DrawViewportWires(args);
                    else if (o is AxRigidBody ar && ar.lines != null) ar.lines.DrawViewportWires(args);
                    else if (o is AxLink al) al.DrawViewportWires(args);
                }
            }
        }
    }
}
