/*
 * Sends Grasshopper meshes to an AxisVM model, either as surface domains or as edge lines. Each
 * input mesh's topology vertices become AxisVM nodes, and its topology edges become straight lines
 * joining those nodes. DrawMeshDomains then builds one domain per face from those lines.
 * DrawMeshEdges instead gives the lines beam, rib, truss or simple-line attributes. When
 * sendOnlyChanges is set and a geometrically equal mesh is found in meshDomains_sent or
 * meshEdges_sent, no new geometry is created: only the attributes of the objects recorded on that
 * earlier entry are rewritten. Each newly sent mesh gets its AxisVM ids written back onto it, and
 * a clone of it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using IndexPair = Rhino.IndexPair;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Returns clones only of meshes whose geometry was newly sent; meshes handled in the
        /// attribute-only path are updated in AxisVM but not added to the result.
        /// </summary>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh> lista)
        {
            List<AxisMember> result = new List<AxisMember>();
            foreach (AxisMesh mesh in lista)
            {
                // Null wrappers and wrappers without Rhino mesh geometry are skipped silently and
                // produce nothing.
                if (mesh == null || mesh.Value.mesh == null)
                    continue;
                // Attribute-only path: the earlier entry already holds domain ids, per-domain line
                // counts and the flattened line ids, so the existing domains are reassigned rather
                // than re-created.
                if (sendOnlyChanges && meshDomains_sent.FindAll(xx => xx.GeometryEquals(mesh.Value)).Count > 0)
                {
                    Structs.AxisMesh axisMesh = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(mesh.Value));

                    // One attribute value is built from the current mesh, not the stored one, so
                    // new material, thickness, surface type or references take effect on the
                    // existing domains.
                    AxisVM.RSurfaceAttr attr = new AxisVM.RSurfaceAttr();
                    if (mesh.Value.material!=null)
                        attr.MaterialId = mesh.Value.material.GenMat(this);
                    else
                        attr.MaterialId = Structs.Material.Default.GenMat(this);
                    // A thickness of exactly zero is treated as unset and falls back to the
                    // default mesh thickness.
                    if (mesh.Value.thickness != 0)
                        attr.Thickness = mesh.Value.thickness;
                    else
                        attr.Thickness = Structs.AxisMesh.Default.thickness;
                    attr.SurfaceType = mesh.Value.surfaceType.t;
                    Structs.AxReference xRef = mesh.Value.refX;
                    // A reference is applied only if it is present, differs from the default
                    // reference and has a nonzero AxisVM id; otherwise RefXId keeps whatever the
                    // new attribute starts with.
                    if (xRef != null && !xRef.Equals(Structs.AxReference.Default) && xRef.axisid != 0)
                        attr.RefXId = xRef.axisid;
                    Structs.AxReference zRef = mesh.Value.refZ;
                    if (zRef != null && !zRef.Equals(Structs.AxReference.Default) && zRef.axisid != 0)
                        attr.RefZId = zRef.axisid;
                    // Every domain of the mesh receives the same attribute, so the array length
                    // matches the stored domain id count one-to-one.
                    AxisVM.RSurfaceAttr[] attrs = new AxisVM.RSurfaceAttr[axisMesh.axisid_domain.Count];
                    for (int i=0; i<attrs.Length; i++)
                    {
                        attrs[i] = attr;
                    }

                    // The stored line counts and line ids are passed back in the same flattened
                    // layout they were recorded in by the full-send path below.
                    int err = axDomains.BulkSetDomains(axisMesh.axisid_domain.ToArray(), axisMesh.lineCount1.ToArray(), axisMesh.axisid_SPECline.ToArray(), attrs);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(err), "Mesh/Domain", "Mesh Domain attributes have not been set.");
                }
                else
                {
                    // Full-send path: the attributes are resolved the same way as above, then
                    // nodes, lines and domains are created in that order, because each step needs
                    // the ids returned by the one before.
                    AxisVM.RSurfaceAttr attr = new AxisVM.RSurfaceAttr();
                    if (mesh.Value.material != null)
                        attr.MaterialId = mesh.Value.material.GenMat(this);
                    else
                        attr.MaterialId = Structs.Material.Default.GenMat(this);
                    if (mesh.Value.thickness != 0)
                        attr.Thickness = mesh.Value.thickness;
                    else
                        attr.Thickness = Structs.AxisMesh.Default.thickness;
                    attr.SurfaceType = mesh.Value.surfaceType.t;
                    Structs.AxReference xRef = mesh.Value.refX;
                    if (xRef != null && !xRef.Equals(Structs.AxReference.Default) && xRef.axisid != 0)
                        attr.RefXId = xRef.axisid;
                    Structs.AxReference zRef = mesh.Value.refZ;
                    if (zRef != null && !zRef.Equals(Structs.AxReference.Default) && zRef.axisid != 0)
                        attr.RefZId = zRef.axisid;
                    // Topology vertices are used instead of raw mesh vertices, so coincident
                    // vertices shared by neighbouring faces become a single AxisVM node.
                    MeshTopologyVertexList vers = mesh.Value.mesh.TopologyVertices;
                    int vers_count = vers.Count;
                    Point3f[] pts = new Point3f[vers_count];
                    for (int i=0; i< vers_count;i++)
                    {
                        pts[i] = vers.ElementAt(i);
                    }
                    AxisVM.RPoint3d[] rs = new AxisVM.RPoint3d[vers_count];
                    int i2 = 0;
                    foreach (Point3f pt in pts)
                    {
                        // Each single-precision Rhino point is widened to double before its
                        // coordinates are copied into the AxisVM point record.
                        Point3d temp = new Point3d(pt);
                        AxisVM.RPoint3d pt1 = new AxisVM.RPoint3d();
                        pt1.x = temp.X;
                        pt1.y = temp.Y;
                        pt1.z = temp.Z;
                        rs[i2] = pt1;
                        i2++;
                    }
                    Array ids = null;
                    // The code relies on the returned ids being in the same order as rs, so that
                    // ids[k] is the node for topology vertex k.
                    int err = axNodes.BulkAdd(rs, ref ids);
                    if (err <= 0)
                        AddError((AxisVM.EGeneralError)err, "Mesh/Domain", "Points of Mesh Domain(s) have not been sent.");
                    // Stored point ids and UIDs are cleared first, so a mesh sent again carries
                    // only the ids from this send.
                    mesh.Value.ClearPointIDs();
                    mesh.Value.AddPointIDs(ids);
                    mesh.Value.ClearPointUIDs();
                    mesh.Value.AddPointUIDs(GetPointUIDs(ids));

                    // ids_int maps a topology vertex index to its AxisVM node id; the edge loop
                    // below indexes it with each edge's vertex pair.
                    int[] ids_int = Converter.ToArray(ids);
                    MeshFaceList faces = mesh.Value.mesh.Faces;
                    // faceitems collects, for each face, the indices of the topology edges that
                    // touch it. Because edges are visited in increasing index order, each list is
                    // sorted by edge index and does not follow the face boundary.
                    List<List<int>> faceitems = new List<List<int>>();
                    for (int i3=0; i3< faces.Count; i3++)
                    {
                        faceitems.Add(new List<int>());
                    }
                    MeshTopologyEdgeList edges = mesh.Value.mesh.TopologyEdges;
                    List<AxisVM.RLineData> rLineDatas = new List<AxisVM.RLineData>();
                    for (int i4 = 0; i4 < edges.Count; i4++)
                    {
                        AxisVM.RLineData rLineData = new AxisVM.RLineData();
                        rLineData.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        // An interior edge is added to the lists of both faces that share it. For
                        // two triangles sharing one edge there are 4 vertices and 5 edges, and
                        // each face list ends up with 3 entries, one of them shared.
                        int[] conFaces = edges.GetConnectedFaces(i4);
                        foreach (int i5 in conFaces)
                        {
                            faceitems[i5].Add(i4);
                        }
                        IndexPair indPair = edges.GetTopologyVertices(i4);
                        // Each line joins the two AxisVM nodes of the edge's topology vertices, so
                        // shared edges give a single line used by both adjacent domains.
                        rLineData.NodeId1 = ids_int[indPair.I];
                        rLineData.NodeId2 = ids_int[indPair.J];
                        rLineDatas.Add(rLineData);
                    }
                    i2 = 0;
                    AxisVM.RLineData[] rs2 = new AxisVM.RLineData[edges.Count];
                    foreach (AxisVM.RLineData pt1 in rLineDatas)
                    {
                        rs2[i2] = pt1;
                        i2++;
                    }
                    Array ids2 = null;
                    // ids2 is expected in the same order as rs2, so that ids2_int[k] is the line
                    // created for topology edge k.
                    err = axLines.BulkAdd(rs2, ref ids2);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(err), "Mesh/Domain", "Lines of Mesh Domain(s) have not been sent");
                    mesh.Value.ClearLineIDs();
                    mesh.Value.AddLineIDs(ids2);
                    mesh.Value.ClearLineUIDs();
                    mesh.Value.AddLineUIDs(GetLineUIDs(ids2));

                    int[] ids2_int = Converter.ToArray(ids2);

                    // spec is the flat list of line ids for all domains, and domain holds each
                    // domain's line count. With two triangles, domain is [3,3] and spec has 6
                    // entries, and the shared line's id appears twice.
                    List<int> spec = new List<int>();
                    List<int> domain = new List<int>();
                    List<AxisVM.RSurfaceAttr> attrs = new List<AxisVM.RSurfaceAttr>();
                    for (int i4=0; i4<faces.Count; i4++)
                    {
                        MeshFace face = faces.GetFace(i4);
                        List<int> edge = faceitems[i4];
                        if (face.IsQuad)
                        {
                            // Quad face edges are taken from the topology in boundary order rather
                            // than in list order, because faceitems lists a face's edges by
                            // topology edge index and not in boundary order; this gives a closed
                            // loop of four lines.
                            int[] quadEdges = edges.GetEdgesForFace(i4);
                            spec.Add(ids2_int[quadEdges[0]]);
                            spec.Add(ids2_int[quadEdges[1]]);
                            spec.Add(ids2_int[quadEdges[2]]);
                            spec.Add(ids2_int[quadEdges[3]]);
                            domain.Add(4);
                            attrs.Add(attr);
                        }
                        else
                        {
                            // Triangles take the first three entries of their edge list. With
                            // three edges these form the whole closed boundary whatever their
                            // order.
                            spec.Add(ids2_int[edge.ElementAt(0)]);
                            spec.Add(ids2_int[edge.ElementAt(1)]);
                            spec.Add(ids2_int[edge.ElementAt(2)]);
                            domain.Add(3);
                            attrs.Add(attr);
                        }
                    }
                    Array ids3 = null;
                    // All faces go to AxisVM in one call, and every domain uses the same surface
                    // attribute.
                    err = axDomains.BulkAdd(domain.ToArray(), spec.ToArray(), attrs.ToArray(), ref ids3);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(err), "Mesh/Domain", "Mesh Domain(s) have not been sent.");
                    
                    // lineCount1, the domain ids and axisid_SPECline are what the attribute-only
                    // path reads back from a stored entry on a later run.
                    mesh.Value.lineCount1 = domain.ToArray();
                    mesh.Value.ClearDomainIDs();
                    mesh.Value.AddDomainIDs(ids3);
                    mesh.Value.ClearDomainUIDs();
                    mesh.Value.AddDomainUIDs(GetDomainUIDs(ids3));
                    mesh.Value.axisid_SPECline = spec;
                    
                    // The clone is taken after all ids are written, so the returned member carries
                    // the node, line and domain ids of this send.
                    result.Add(mesh.Value.Clone());
                }
            }
            return result;
        }

        /// <summary>
        /// Sends each mesh's topology edges as AxisVM lines without creating domains, and returns
        /// clones of the newly sent meshes only.
        /// </summary>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh> lista)
        {
            List<AxisMember> result = new List<AxisMember>();
            foreach (AxisMesh mesh in lista)
            {
                if (mesh == null || mesh.Value.mesh == null)
                    continue;
                // Attribute-only path: the matched earlier entry supplies the existing line ids,
                // and only their line attributes are rewritten from the current mesh settings.
                if (sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(mesh.Value)).Count > 0)
                {
                    Structs.AxisMesh axisMesh = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(mesh.Value));
                    AxisVM.RLineAttr_V161[] lineAttrs = new AxisVM.RLineAttr_V161[axisMesh.axisid_line.Count];
                    // Structural attributes are used only when both a cross-section and a material
                    // are present; otherwise every line is reset to a simple line.
                    if (mesh.Value.crs != null && mesh.Value.material != null)
                    {
                        int mat = 0;
                        mat = mesh.Value.material.GenMat(this);
                        // The same cross-section index goes to both ends of each line, so every
                        // edge member has a uniform section.
                        int crs = mesh.Value.crs.GenCrs(this);
                        for (int i = 0; i < axisMesh.axisid_line.Count; i++)
                        {
                            // Only beam, rib and truss line types carry material, section and
                            // reference. Any other requested type is written as a simple line,
                            // even when a material and cross-section are given.
                            if (mesh.Value.lineType.t == AxisVM.ELineType.LT_BEAM || mesh.Value.lineType.t == AxisVM.ELineType.LT_RIB || mesh.Value.lineType.t == AxisVM.ELineType.LT_TRUSS)
                            {
                                lineAttrs[i].LineType = mesh.Value.lineType.t;
                                lineAttrs[i].MaterialIndex = mat;
                                lineAttrs[i].EndCrossSectionIndex = crs;
                                lineAttrs[i].StartCrossSectionIndex = crs;
                                Structs.AxReference refZ = mesh.Value.refZ;
                                // The z reference is applied only when it is present, differs from
                                // the default and has a nonzero AxisVM id.
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    lineAttrs[i].Reference = refZ.axisid;
                            }
                            else
                                lineAttrs[i].LineType = AxisVM.ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < axisMesh.axisid_line.Count(); i++)
                        {
                            lineAttrs[i].LineType = AxisVM.ELineType.LT_SIMPLELINE;
                        }
                    }
                    // The stored line ids and lineAttrs are paired by position, since both are
                    // sized from axisid_line.
                    int err = axLines.BulkSetAttr_V161(axisMesh.axisid_line.ToArray(), lineAttrs);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(err), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.");
                }
                else
                {
                    // Full-send path: nodes and lines are built exactly as in DrawMeshDomains, so
                    // each topology vertex becomes one node and each topology edge becomes one
                    // straight line.
                    MeshTopologyVertexList vers = mesh.Value.mesh.TopologyVertices;
                    int vers_count = vers.Count;
                    Point3f[] pts = new Point3f[vers_count];
                    for (int i=0;i<vers_count;i++)
                    {
                        pts[i] = vers.ElementAt(i);
                    }
                    AxisVM.RPoint3d[] rs = new AxisVM.RPoint3d[vers_count];
                    int i2 = 0;
                    foreach (Point3f pt in pts)
                    {
                        Point3d temp = new Point3d(pt);
                        AxisVM.RPoint3d pt1 = new AxisVM.RPoint3d();
                        pt1.x = temp.X;
                        pt1.y = temp.Y;
                        pt1.z = temp.Z;
                        rs[i2] = pt1;
                        i2++;
                    }
                    Array ids = null;
                    // The returned node ids are assumed to follow the order of rs, so topology
                    // vertex k maps to ids[k].
                    int err = axNodes.BulkAdd(rs, ref ids);
                    if (err <= 0)
                        AddError((AxisVM.EGeneralError)err, "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.");
                    mesh.Value.ClearPointIDs();
                    mesh.Value.AddPointIDs(ids);
                    mesh.Value.ClearPointUIDs();
                    mesh.Value.AddPointUIDs(GetPointUIDs(ids));

                    int[] ids_int = Converter.ToArray(ids);
                    MeshFaceList faces = mesh.Value.mesh.Faces;
                    // faceitems is built in the same way as in DrawMeshDomains; here it is only
                    // used to record per-face line lists, and no domain is created.
                    List<List<int>> faceitems = new List<List<int>>();
                    for (int i3 = 0; i3 < faces.Count; i3++)
                    {
                        faceitems.Add(new List<int>());
                    }
                    MeshTopologyEdgeList edges = mesh.Value.mesh.TopologyEdges;
                    List<AxisVM.RLineData> rLineDatas = new List<AxisVM.RLineData>();
                    for (int i4 = 0; i4 < edges.Count; i4++)
                    {
                        AxisVM.RLineData rLineData = new AxisVM.RLineData();
                        rLineData.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        int[] conFaces = edges.GetConnectedFaces(i4);
                        foreach (int i5 in conFaces)
                        {
                            faceitems[i5].Add(i4);
                        }
                        IndexPair indPair = edges.GetTopologyVertices(i4);
                        // Vertex pair indices are looked up in ids_int, which links each line to
                        // the nodes just created for its topology vertices.
                        rLineData.NodeId1 = ids_int[indPair.I];
                        rLineData.NodeId2 = ids_int[indPair.J];
                        rLineDatas.Add(rLineData);
                    }
                    i2 = 0;
                    AxisVM.RLineData[] rs2 = new AxisVM.RLineData[edges.Count];
                    foreach (AxisVM.RLineData pt1 in rLineDatas)
                    {
                        rs2[i2] = pt1;
                        i2++;
                    }
                    Array ids2 = null;
                    err = axLines.BulkAdd(rs2, ref ids2);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(err), "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.");
                    // One attribute entry per topology edge, matching the order of rs2 and
                    // therefore of the ids2 line ids.
                    AxisVM.RLineAttr_V161[] lineAttrs = new AxisVM.RLineAttr_V161[edges.Count];
                    if (mesh.Value.crs != null && mesh.Value.material != null)
                    {
                        int mat = 0;
                        mat = mesh.Value.material.GenMat(this);
                        int crs = mesh.Value.crs.GenCrs(this);
                        for (int i = 0; i < edges.Count; i++)
                        {
                            if (mesh.Value.lineType.t == AxisVM.ELineType.LT_BEAM || mesh.Value.lineType.t == AxisVM.ELineType.LT_RIB || mesh.Value.lineType.t == AxisVM.ELineType.LT_TRUSS)
                            {
                                lineAttrs[i].LineType = mesh.Value.lineType.t;
                                lineAttrs[i].MaterialIndex = mat;
                                lineAttrs[i].EndCrossSectionIndex = crs;
                                lineAttrs[i].StartCrossSectionIndex = crs;
                                Structs.AxReference refZ = mesh.Value.refZ;
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    lineAttrs[i].Reference = refZ.axisid;
                            }
                            else
                                lineAttrs[i].LineType = AxisVM.ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < edges.Count; i++)
                            lineAttrs[i].LineType = AxisVM.ELineType.LT_SIMPLELINE;
                    }
                    // Attributes are set on the new lines in a separate call after they exist,
                    // because they need the line ids returned by BulkAdd.
                    err = axLines.BulkSetAttr_V161(ids2, lineAttrs);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(err), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.");

                    // Line ids are stored on the mesh so that a later attribute-only pass can find
                    // these lines through axisid_line.
                    mesh.Value.ClearLineIDs();
                    mesh.Value.AddLineIDs(ids2);
                    mesh.Value.ClearLineUIDs();
                    mesh.Value.AddLineUIDs(GetLineUIDs(ids2));

                    int[] ids2_int = Converter.ToArray(ids2);

                    // The face-to-line layout is recorded in the same form as for domains: 3 or 4
                    // line ids per face in spec, and their counts in domain.
                    List<int> spec = new List<int>();
                    List<int> domain = new List<int>();

                    for (int i4 = 0; i4 < faces.Count; i4++)
                    {
                        MeshFace face = faces.GetFace(i4);
                        List<int> edge = faceitems[i4];
                        if (face.IsQuad)
                        {
                            // Quad edges come from GetEdgesForFace, which returns them in boundary
                            // order, instead of from faceitems, which is sorted by edge index.
                            int[] quadEdges = edges.GetEdgesForFace(i4);
                            spec.Add(ids2_int[quadEdges[0]]);
                            spec.Add(ids2_int[quadEdges[1]]);
                            spec.Add(ids2_int[quadEdges[2]]);
                            spec.Add(ids2_int[quadEdges[3]]);
                            domain.Add(4);
                        }
                        else
                        {
                            // Triangles take the first three collected edges. These are the whole
                            // boundary, so their order does not matter for a closed loop.
                            spec.Add(ids2_int[edge.ElementAt(0)]);
                            spec.Add(ids2_int[edge.ElementAt(1)]);
                            spec.Add(ids2_int[edge.ElementAt(2)]);
                            domain.Add(3);
                        }
                    }

                    // Only lineCount1 and axisid_SPECline are written back, and no domain ids are
                    // set, since this path creates no domains.
                    mesh.Value.lineCount1 = domain.ToArray();
                    mesh.Value.axisid_SPECline = spec;
                    // The clone is taken after the ids and face layout are stored, so the returned
                    // member reflects this send.
                    result.Add(mesh.Value.Clone());
                }
            }
            return result;
        }
    }
}
