/*
 * Holds one area load on a mesh or domain, or on a load panel, optionally limited to the inside of
 * polygon curves. With a constant load distribution, int1 to int3 are the X, Y and Z intensities.
 * Otherwise they are the intensities at points p1 to p3 along direction dir. Equals compares all
 * fields except the id, and Clone deep-copies the members, duplicating each polygon curve. The
 * preview combines the mesh, domain, panel, polygon and the three points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxDomainPanelAreaLoad : AxisLoad
        {
            public AxisMesh mesh;
            public AxisDomain doma;
            /// <summary>
            /// A null panel makes ToString label the load as a domain area load, and a non-null
            /// panel labels it as a panel area load.
            /// </summary>
            public AxLoadPanel loadPanel;
            /// <summary>
            /// Points that define a varying load; Point3d.Unset means unused, and such points are
            /// not drawn.
            /// </summary>
            public Point3d p1;
            public Point3d p2;
            public Point3d p3;
            /// <summary>
            /// In LDT_CONSTANT mode these are the X, Y and Z intensities; in the other modes each
            /// is the intensity at the point with the same number.
            /// </summary>
            public double int1;
            public double int2;
            public double int3;
            public bool windowLoad;
            public ENUM_DistributionType  distrType;
            public ENUM_LoadDistributionType  loadDistrType;
            public ENUM_Axis dir;
            /// <summary>
            /// An empty list means the load is not limited to a polygon. Clone, ClippingBox and
            /// DrawViewportWires read Count or Select on it without a null check, so it must be
            /// non-null there.
            /// </summary>
            public List<Curve> polygon;
            

            public AxDomainPanelAreaLoad(AxisMesh mesh, AxisDomain doma, AxLoadPanel loadPanel,  Point3d p1, Point3d p2, Point3d p3, double int1, double int2, double int3, ENUM_DistributionType typ,ENUM_LoadDistributionType ltyp, ENUM_Axis dir, List<Curve> polygon, bool windowLoad, int id = -1
                ) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.loadPanel = loadPanel;
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
                this.int1 = int1;
                this.int2 = int2;
                this.int3 = int3;
                this.loadDistrType = ltyp;
                this.dir = dir;
                this.distrType = typ;
                this.polygon = polygon;
                this.windowLoad = windowLoad;
            }
            /// <summary>
            /// Default gets its own empty polygon list and unset points, with the window flag off.
            /// </summary>
            public static AxDomainPanelAreaLoad Default { get; } = new AxDomainPanelAreaLoad(AxisMesh.Default, AxisDomain.Default, AxLoadPanel.Default, new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), 0, 0, 0, ENUM_DistributionType.Default, ENUM_LoadDistributionType.Default, ENUM_Axis.Default,  new List<Curve>() , false,-1);


            public override bool Equals(object obj)
            {
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDomainPanelAreaLoad asa = (AxDomainPanelAreaLoad)obj;
                    bool ret = true;
                    ret = ret && ((this.doma != null && asa.doma != null && this.doma.Equals(asa.doma)) || (this.doma == null && asa.doma == null));
                    ret = ret && ((this.mesh != null && asa.mesh != null && this.mesh.Equals(asa.mesh)) || (this.mesh == null && asa.mesh == null));
                    ret = ret && ((this.loadPanel != null && asa.loadPanel != null && this.loadPanel.Equals(asa.loadPanel)) || (this.loadPanel == null && asa.loadPanel == null));
                    // The curves are compared in order, element by element, so the same curves in
                    // another order make the loads unequal.
                    ret = ret && ((this.polygon != null && asa.polygon != null && this.polygon.SequenceEqual(asa.polygon)) || (this.polygon == null && asa.polygon == null));
                    // The three points must match exactly.
                    ret = ret && this.p1.Equals(asa.p1) && this.p2.Equals(asa.p2) && this.p3.Equals(asa.p3);
                    ret = ret && this.int1 == asa.int1 && this.int2 == asa.int2 && this.int3 == asa.int3;
                    ret = ret && this.windowLoad == asa.windowLoad;
                    ret = ret && ((this.distrType != null && asa.distrType != null && this.distrType.Equals(asa.distrType)) || (this.distrType == null && asa.distrType == null));
                    ret = ret && ((this.loadDistrType != null && asa.loadDistrType != null && this.loadDistrType.Equals(asa.loadDistrType)) || (this.loadDistrType == null && asa.loadDistrType == null));
                    ret = ret && ((this.dir != null && asa.dir != null && this.dir.Equals(asa.dir)) || (this.dir == null && asa.dir == null));
                    return ret;
                }
            }

            public override int GetHashCode()
            {
                // The hash is taken from int1, which Equals also compares, so equal loads hash
                // alike.
                return this.int1.GetHashCode();
            }


            public override AxisLoad Clone()
            {
                // Each polygon curve is duplicated, so the clone's curves are separate objects
                // from the original's.
                List<Curve> cols = this.polygon.Select(t => t.DuplicateCurve()).ToList<Curve>();
                // The points are structs and are copied by assignment. The distribution type comes
                // before the load distribution type, in the constructor's order.
                return new AxDomainPanelAreaLoad(this.mesh == null ? null : (AxisMesh)this.mesh.Clone(), this.doma == null ? null : (AxisDomain)this.doma.Clone(), this.loadPanel == null ? null : this.loadPanel.Clone(), this.p1, this.p2, this.p3, this.int1, this.int2, this.int3, this.distrType == null ? null : this.distrType.Clone(), this.loadDistrType == null ? null : this.loadDistrType.Clone(), this.dir == null ? null : this.dir.Clone(), cols , this.windowLoad, this.id);
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                sb.Append((this.loadPanel == null ? "Domain Area Load:\n" : "Panel Area Load:\n"));
                // The note is printed only for a non-empty polygon list; a null or empty list
                // prints nothing.
                if (this.polygon != null && this.polygon.Count != 0)
                    sb.Append("(Load is applied inside a polyline)\n");
                // The distribution type appears under the "Coord. system" label.
                sb.Append("Coord. system: ").Append(this.distrType).Append("\n");
                sb.Append("Window load: ").Append(this.windowLoad ? "True" : "False").Append("\n");
                sb.Append("Type: ").Append(this.loadDistrType).Append("\n");
                // loadDistrType must be non-null here; any type other than LDT_CONSTANT prints the
                // direction and the three points.
                if (this.loadDistrType.t == AxisVM.ELoadDistributionType.LDT_CONSTANT)
                {
                    sb.Append($"Intensities: X={this.int1}, Y={this.int2}, Z={this.int3}\n");
                }
                else
                {
                    sb.Append("Load direction: ").Append(this.dir).Append("\n");
                    sb.Append($"Points: {{{this.p1}}}, {{{this.p2}}}, {{{this.p3}}}\n");
                    sb.Append($"Intensities at the points: {this.int1}, {this.int2}, {this.int3}");
                }



                return sb.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    if (this.mesh?.mesh != null) box.Union(this.mesh.ClippingBox);
                    if (this.doma != null) box.Union(this.doma.ClippingBox);
                    if (this.loadPanel != null) box.Union(this.loadPanel.ClippingBox);
                    // Each curve adds its bounding box from GetBoundingBox(true), the accurate
                    // form of the call.
                    if (this.polygon.Count > 0) foreach (var c in this.polygon) box.Union(c.GetBoundingBox(true));
                    return box;
                }

            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (this.mesh?.mesh != null) this.mesh.DrawViewportWires(args);
                if (this.doma != null) this.doma.DrawViewportWires(args);
                if (this.loadPanel != null) this.loadPanel.DrawViewportWires(args);
                // Polygon curves are drawn with thickness 2.
                if (this.polygon.Count > 0) foreach (var c in this.polygon) args.Pipeline.DrawCurve(c, args.Color, 2);
                // Each point is drawn only when it is set, as a round dot of size 3.
                if (this.p1 != Point3d.Unset) args.Pipeline.DrawPoint(this.p1, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);
                if (this.p2 != Point3d.Unset) args.Pipeline.DrawPoint(this.p2, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);
                if (this.p3 != Point3d.Unset) args.Pipeline.DrawPoint(this.p3, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);
            }
        }

    }
}
