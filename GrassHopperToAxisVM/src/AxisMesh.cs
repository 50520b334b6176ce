/*
 * Describes a mesh for AxisVM that carries either surface data (thickness, material and surface
 * type) or a cross-section with a line type, plus optional X and Z axis references. The shorter
 * constructors fill unset parts from the Default objects of the related types. The static Default
 * holds no mesh and the default domain thickness. Equals compares every field plus the base
 * member, GeometryEquals compares only the mesh and the base, and ClippingBox and
 * DrawViewportWires add a reference only when its type carries points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxisMesh : AxisMember
        {
            public Rhino.Geometry.Mesh mesh;
            public Material material;
            public Structs.ENUM_LineType lineType = new ENUM_LineType(7);       // LineType - only if crossSection is defined
            public Structs.ENUM_SurfaceType surfaceType = new ENUM_SurfaceType(0);       // Element type based on geometry - default is T (thin). Only used if crossSection is defined.
            public double thickness;
            public CrossSection crs;
            public AxReference refX, refZ;

            /// <summary>
            /// Clone assigns these three by reference, so a clone and its source share the same
            /// array and list objects.
            /// </summary>
            public RSurface[] rSurfaceDataList = null;
            public int[] lineCount1 = null;
            public List<int> axisid_SPECline = new List<int>();

            // Constructors

            public AxisMesh(Mesh mesh, ENUM_SurfaceType surfaceType, double thickness, Material material, CrossSection crs, ENUM_LineType lineType, AxReference refX, AxReference refZ, int id = -1) : base(id)
            {
                // id goes to the base member, and every shorter constructor below passes -1.
                this.mesh = mesh;
                this.surfaceType = surfaceType;
                this.thickness = thickness;
                this.material = material;
                this.crs = crs;
                this.lineType = lineType;
                this.refX = refX;
                this.refZ = refZ;
            }

            /// <summary>
            /// Mesh only: no thickness, material or cross-section, default surface and line types,
            /// and the shared AxReference.Default for both axes.
            /// </summary>
            public AxisMesh(Mesh mesh) : this(mesh, ENUM_SurfaceType.Default, 0, null, null, ENUM_LineType.Default, AxReference.Default, AxReference.Default, -1)
            {
            }

            /// <summary>
            /// Surface form: thickness and material with explicit references and no cross-section.
            /// </summary>
            public AxisMesh(Mesh mesh, double thickness, Material material, AxReference refX, AxReference refZ) : this(mesh, ENUM_SurfaceType.Default, thickness, material, null, ENUM_LineType.Default, refX, refZ, -1)
            {
            }

            /// <summary>
            /// Cross-section form: thickness 0 and default references, with the line type that goes
            /// with the section.
            /// </summary>
            public AxisMesh(Mesh mesh, CrossSection crossSection, Material material, ENUM_LineType lineType) : this(mesh, ENUM_SurfaceType.Default, 0, material, crossSection, lineType, AxReference.Default, AxReference.Default, -1)
            {
            }

            // Static members

            public static AxisMesh Default { get; }

            static AxisMesh()
            {
                // Uses the x component of the default domain thickness, which is also what
                // ToString prints when thickness is 0.
                Default = new AxisMesh(null, ENUM_SurfaceType.Default, Structs.AxDomainThickness.Default.thicknesses.x, null, null, ENUM_LineType.Default, AxReference.Default, AxReference.Default);
            }

                // Inherited members
                public override bool Equals(Object obj)
                {
                    // If parameter is null or types don't equal, return false.
                    if ( obj == null || !this.GetType().Equals(obj.GetType()) )
                        return false;

                    // If parameter cannot be cast to Structs.AxisMesh return false.
                    AxisMesh p = (AxisMesh)obj;

                    // Return true if the fields match:
                    bool res = true;

                    // Each object field matches when both sides are null, or when both are set and
                    // equal. Meshes are compared through Converter.MeshEquals rather than by
                    // reference.
                    res = res && (crs == null && p.crs == null || crs != null && p.crs != null && crs.Equals(p.crs));
                    res = res && (material == null && p.material == null || material != null && p.material != null && material.Equals(p.material));
                    res = res && (mesh == null && p.mesh == null || mesh != null && p.mesh != null && Converter.MeshEquals(mesh, p.mesh));
                    res = res && (surfaceType == null && p.surfaceType == null || surfaceType != null && p.surfaceType != null && surfaceType.Equals(p.surfaceType));
                    res = res && (lineType == null && p.lineType == null || lineType != null && p.lineType != null && lineType.Equals(p.lineType));
                    res = res && (refX == null && p.refX == null || refX != null && p.refX != null && refX.Equals(p.refX));
                    res = res && (refZ == null && p.refZ == null || refZ != null && p.refZ != null && refZ.Equals(p.refZ));

                    // Thickness is compared exactly, so 0.2 and 0.2000001 differ.
                    return res && base.Equals(p) && thickness == p.thickness;
                }

                public override bool GeometryEquals(Object obj)
                {
                    // If parameter is null or types don't equal, return false.
                    if ( obj == null || !this.GetType().Equals(obj.GetType()) )
                        return false;

                    // If parameter cannot be cast to Structs.AxisMesh return false.
                    AxisMesh p = (AxisMesh)obj;

                    bool res = true;
                    // Only the mesh and the base member are compared. Material, section, types,
                    // references and thickness are ignored.
                    res = res && (mesh == null && p.mesh == null || mesh != null && p.mesh != null && Converter.MeshEquals(mesh, p.mesh));

                    return res && base.Equals(p);
                }

                public override int GetHashCode()
                {
                    return id;
                }

                public override AxisMember Clone()
                {
                    // Mesh, material, section, types and references are cloned, so edits on the
                    // copy do not reach the source. surfaceType and lineType are cloned without a
                    // null check, so both must be set.
                    AxisMesh axM = new AxisMesh(mesh == null ? null : mesh.DuplicateMesh(), surfaceType.Clone(), thickness,
                        material == null ? null : material.Clone(), crs == null ? null : crs.Clone(), lineType.Clone(), refX?.Clone(), refZ?.Clone(), this.id);
                    // AxisVM ids and UIDs are copied, so the clone refers to the same model
                    // entities.
                    axM.axisid_point = axisid_point;
                    axM.axisid_line = axisid_line;
                    axM.axisid_meshSurface = axisid_meshSurface;
                    axM.axisid_domain = axisid_domain;

                    axM.axisUID_point = axisUID_point;
                    axM.axisUID_line = axisUID_line;
                    axM.axisUID_meshSurface = axisUID_meshSurface;
                    axM.axisUID_domain = axisUID_domain;

                    axM.rSurfaceDataList = rSurfaceDataList;
                    axM.lineCount1 = lineCount1;
                    axM.axisid_SPECline = axisid_SPECline;

                    return axM;
                }

                public override String ToString()
                {
                    StringBuilder str = new StringBuilder();
                    str.Append("Mesh: ").Append(this.mesh).Append("\n");
                    if ( material == null )
                        str.Append("Material: ").Append(Material.Default).Append("\n");
                    else
                        str.Append("Material: ").Append(material).Append("\n");

                    // A section named Default is treated as no section, and the surface element
                    // type is shown instead.
                    if ( crs != null && crs.csName != "Default" )   // CrS only exists if it is not Default
                    {
                        str.Append("CS: ").Append(crs).Append("\n").Append("LineType: ").Append(lineType).Append("\n");
                    }
                    else
                    {
                        str.Append("Surface element type: ").Append(surfaceType).Append("\n");
                    }

                    // A thickness of 0 counts as unset and is shown as the default domain
                    // thickness.
                    if ( thickness == 0 )
                        str.Append("Thickness: ").Append(Structs.AxDomainThickness.Default.thicknesses.x).Append(" m").Append("\n");
                    else
                        str.Append("Thickness: ").Append(thickness).Append(" m").Append("\n");

                    // References equal to AxReference.Default are left out. Because Equals ignores
                    // axisid, any reference with no type, origin points and a zero angle is
                    // hidden, whatever its axisid.
                    if ( refX != null && !refX.Equals(AxReference.Default) )
                        str.Append("Ref. X: ").Append(refX.ToString()).Append(" \n");
                    if ( refZ != null && !refZ.Equals(AxReference.Default) )
                        str.Append("Ref. Z: ").Append(refZ.ToString()).Append(" \n");

                    return str.ToString();
                }

                public override Rhino.Geometry.BoundingBox ClippingBox
                {
                    get
                    {
                        BoundingBox box = new BoundingBox();
                        // Without a mesh the box is empty, and the references are not added
                        // either.
                        if ( mesh == null )
                        {
                            return Rhino.Geometry.BoundingBox.Empty;
                        }
                        box.Union(mesh.GetBoundingBox(true));
                        // RT_NONE means no reference, and RT_ANGLE has no points. Neither adds anything
                        // to the box, and both are skipped again when drawing.
                        if ( refX != null && refX.refType.t != EReferenceType.RT_NONE && !(refX.refType.t == EReferenceType.RT_ANGLE) )
                            box.Union(refX.ClippingBox);
                        if ( refZ != null && refZ.refType.t != EReferenceType.RT_NONE && !(refZ.refType.t == EReferenceType.RT_ANGLE) )
                            box.Union(refZ.ClippingBox);

                        return box;
                    }
                }

                public override void DrawViewportWires(GH_PreviewWireArgs args)
                {
                    if ( mesh == null )
                    {
                        return;
                    }

                    // Mesh wires are drawn in the preview colour at thickness 2, and then each
                    // reference that has points draws itself.
                    args.Pipeline.DrawMeshWires(mesh, args.Color, 2);
                    if ( refX != null && refX.refType.t != EReferenceType.RT_NONE && !(refX.refType.t == EReferenceType.RT_ANGLE) )
                        refX.DrawViewportWires(args);
                    if ( refZ != null && refZ.refType.t != EReferenceType.RT_NONE && !(refZ.refType.t == EReferenceType.RT_ANGLE) )
                        refZ.DrawViewportWires(args);
                }
            }
    }
}
