/*
 * Sends Rhino meshes to AxisVM, either as surface domains or as edge lines. When sendOnlyChanges
 * is on and a mesh's geometry matches one already sent, only the attributes of the AxisVM objects
 * stored on that earlier mesh are rewritten. Otherwise the mesh's topology vertices become nodes
 * and its topology edges become straight lines. For domains, each face then becomes a domain
 * bounded by three or four of those lines. The ids returned at each step are written back onto the
 * mesh value, together with per-face line counts and a flat line id list that a later
 * attribute-only pass reads back. AxisVM failures are recorded through AddError and processing
 * carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using static GrassHopperToAxisVM.Structs;
using System.Timers;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        #region Draw

        /// <summary>
        /// Returns clones only of meshes sent as new geometry; meshes handled by the attribute-only
        /// branch update AxisVM but are not added to the result.
        /// </summary>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh> lista)
        {
            List<AxisMember> axisSent = new List<AxisMember>();

            foreach (AxisMesh m in lista)
            {
                // Null entries and meshes without geometry are skipped and produce nothing in
                // AxisVM or in the result.
                if (m == null || m.Value.mesh == null)
                    continue;

                // Matches by geometry against meshDomains_sent; when several earlier meshes match,
                // the Find below takes the first one.
                if (sendOnlyChanges && meshDomains_sent.FindAll(xx => xx.GeometryEquals(m.Value)).Count > 0)
                {
                    Structs.AxisMesh old = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(m.Value));

                    // One attribute set is built per mesh and applied to every domain of it. A
                    // null material falls back to Material.Default, and a thickness of exactly
                    // zero falls back to the default mesh thickness.
                    RSurfaceAttr r = new RSurfaceAttr();
                    if (m.Value.material != null)
                        r.MaterialId = m.Value.material.GenMat(this);
                    else
                        r.MaterialId = Structs.Material.Default.GenMat(this);
                    if (m.Value.thickness != 0)
                        r.Thickness = m.Value.thickness;
                    else
                        r.Thickness = Structs.AxisMesh.Default.thickness;
                    r.SurfaceType = m.Value.surfaceType.t;
                    Structs.AxReference refX = m.Value.refX;
                    // A reference id is set only when the reference exists, is not the default
                    // reference and already has a nonzero AxisVM id; otherwise the field keeps its
                    // initial value.
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        r.RefXId = refX.axisid;
                    Structs.AxReference refZ = m.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        r.RefZId = refZ.axisid;

                    // One entry per stored domain id, all the same r, so the arrays passed to
                    // BulkSetDomains have matching lengths.
                    RSurfaceAttr[] rs = new RSurfaceAttr[old.axisid_domain.Count];
                    for (int k = 0; k < rs.Length; k++)
                        rs[k] = r;

                    // Reuses the old mesh's domain ids, per-domain line counts and flat line id
                    // list, so the existing domains keep their boundaries and only their
                    // attributes change; no nodes, lines or domains are added.
                    int hiba = axDomains.BulkSetDomains(old.axisid_domain.ToArray(), old.lineCount1.ToArray(), old.axisid_SPECline.ToArray(), rs);
                    // A result above zero counts as success; zero or a negative code is reported
                    // and the loop moves on to the next mesh.
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(hiba), "Mesh/Domain", 
                        $"Mesh Domain attributes have not been set.");
                }
                else
                {
                    // Same attribute rules as the update branch above: default material and
                    // thickness fallbacks, and references only when they carry a nonzero id.
                    RSurfaceAttr r = new RSurfaceAttr();
                    if (m.Value.material != null)
                        r.MaterialId = m.Value.material.GenMat(this);
                    else
                        r.MaterialId = Structs.Material.Default.GenMat(this);
                   
                    if (m.Value.thickness != 0)
                        r.Thickness = m.Value.thickness;
                    else
                        r.Thickness = Structs.AxisMesh.Default.thickness;
                    
                    r.SurfaceType = m.Value.surfaceType.t;
                    Structs.AxReference refX = m.Value.refX;
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        r.RefXId = refX.axisid;
                    Structs.AxReference refZ = m.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        r.RefZId = refZ.axisid;

                    // Topology vertices merge coincident mesh vertices, so a corner shared by
                    // several faces becomes a single node and neighbouring faces can share lines.
                    // For example, two quads sharing an edge give 6 topology vertices and 7
                    // topology edges.
                    var vertices = m.Value.mesh.TopologyVertices;

                    int p_count = vertices.Count;
                    Point3f[] p_list = new Point3f[p_count];

                    for (int kk = 0; kk < p_count; kk++)
                    {
                        p_list[kk] = vertices.ElementAt(kk);
                    }

                    // ps[k] holds topology vertex k, which lets the returned node ids be indexed
                    // by topology vertex index when the lines are built.
                    RPoint3d[] ps = new RPoint3d[p_count];
                    int j = 0;
                    foreach (var p in p_list)
                    {
                        Point3d temp = p;
                        RPoint3d rp = new RPoint3d();
                        rp.x = temp.X;
                        rp.y = temp.Y;
                        rp.z = temp.Z;
                        ps[j] = rp;
                        j++;
                    }

                    Array nodes_ids = null;
                    // On failure the error is recorded and execution continues with whatever
                    // nodes_ids holds.
                    int hiba = axNodes.BulkAdd(ps, ref nodes_ids);
                    if (!(hiba > 0))
                        AddError((EGeneralError)hiba, "Mesh/Domain",
                        $"Points of Mesh Domain(s) have not been sent.");

                    // Clearing before adding replaces ids from an earlier send instead of
                    // appending to them.
                    m.Value.ClearPointIDs();
                    m.Value.AddPointIDs(nodes_ids);
                    m.Value.ClearPointUIDs();
                    m.Value.AddPointUIDs(GetPointUIDs(nodes_ids));

                    int[] nids = Converter.ToArray(nodes_ids);

                    var faces = m.Value.mesh.Faces;
                    // faceEdges[f] collects the topology edge indices of face f; the edge loop
                    // below fills each list in ascending edge index order.
                    List<List<int>> faceEdges = new List<List<int>>();
                    for (int k = 0; k < faces.Count; k++)
                    {
                        faceEdges.Add(new List<int>());
                    }

                    var edges = m.Value.mesh.TopologyEdges;
                    List<RLineData> lines = new List<RLineData>();
                    for (int i = 0; i < edges.Count; i++)
                    {                      
                        RLineData curve = new RLineData();
                        curve.GeomType = ELineGeomType.lgtStraightLine;

                        // An interior edge reports two connected faces, so it is listed under both
                        // and its single AxisVM line bounds both domains.
                        var e_faces = edges.GetConnectedFaces(i);
                        foreach (var ef in e_faces)
                            faceEdges[ef].Add(i);

                        var indices = edges.GetTopologyVertices(i);

                        // The edge's two topology vertex indices are mapped to the node ids
                        // created for them.
                        curve.NodeId1 = nids[indices.I];
                        curve.NodeId2 = nids[indices.J];
                        lines.Add(curve);
                    }

                    j = 0;
                    // Line k in this array corresponds to topology edge k, which is what
                    // lids[edgeIndex] relies on when the face boundaries are assembled.
                    RLineData[] ls = new RLineData[edges.Count];
                    foreach (var line in lines)
                    {
                        ls[j] = line;
                        j++;
                    }

                    Array lineIds = null;
                    hiba = axLines.BulkAdd(ls, ref lineIds);
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(hiba), "Mesh/Domain",
                        $"Lines of Mesh Domain(s) have not been sent");

                    m.Value.ClearLineIDs();
                    m.Value.AddLineIDs(lineIds);
                    m.Value.ClearLineUIDs();
                    m.Value.AddLineUIDs(GetLineUIDs(lineIds));

                    j = 0;
                    int[] lids = Converter.ToArray(lineIds);

                    // line_SPECs is a flat list, and ls_count gives how many consecutive entries
                    // belong to each face. For two quads sharing an edge, ls_count is [4,4] and
                    // line_SPECs holds 8 ids, with the shared edge's line appearing twice.
                    List<int> line_SPECs = new List<int>();
                    List<int> ls_count = new List<int>();
                    List<RSurfaceAttr> rs = new List<RSurfaceAttr>();

                    for (int i = 0; i < faces.Count; i++)
                    {
                        MeshFace face = faces.GetFace(i);

                        List<int> eds = faceEdges[i];

                        if (face.IsQuad)
                        {
                            // The quad's edges are added in the order they run around the face
                            // boundary, so the domain's lines follow one another.
                            eds = edges.GetEdgesForFace(i).ToList();
                            line_SPECs.Add(lids[eds.ElementAt(0)]);
                            line_SPECs.Add(lids[eds.ElementAt(1)]);
                            line_SPECs.Add(lids[eds.ElementAt(2)]);
                            line_SPECs.Add(lids[eds.ElementAt(3)]);
                            ls_count.Add(4);
                            rs.Add(r);
                        }
                        else
                        {
                            // Triangles use faceEdges as collected, in ascending edge index. Any
                            // two edges of a triangle share a vertex, so any order still lists
                            // lines that follow one another.
                            line_SPECs.Add(lids[eds.ElementAt(0)]);
                            line_SPECs.Add(lids[eds.ElementAt(1)]);
                            line_SPECs.Add(lids[eds.ElementAt(2)]);
                            ls_count.Add(3);
                            rs.Add(r);
                        }
                    }

                    Array domainIds = null;
                    // Creates one domain per face, every one with the same attributes r.
                    hiba = axDomains.BulkAdd(ls_count.ToArray(), line_SPECs.ToArray(), rs.ToArray(), ref domainIds);
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(hiba), "Mesh/Domain",
                        $"Mesh Domain(s) have not been sent.");

                    // The line counts, the flat line id list and the domain ids recorded here are
                    // what the update branch reads from an earlier matching mesh.
                    m.Value.lineCount1 = ls_count.ToArray();

                    m.Value.ClearDomainIDs();
                    m.Value.AddDomainIDs(domainIds);
                    m.Value.ClearDomainUIDs();
                    m.Value.AddDomainUIDs(GetDomainUIDs(domainIds));

                    m.Value.axisid_SPECline = line_SPECs;
                    axisSent.Add(m.Value.Clone());
                }
            }
            return axisSent;
        }

        /// <summary>
        /// Builds nodes and lines the same way as DrawMeshDomains but creates no domains; instead
        /// every edge line gets line attributes. Only meshes sent as new geometry are returned.
        /// </summary>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh> lista)
        {
            List<AxisMember> axisSent = new List<AxisMember>();

            foreach (AxisMesh m in lista)
            {
                if (m == null || m.Value.mesh == null)
                    continue;

                // Matches against meshEdges_sent, a separate list from the one used for domains,
                // and again takes the first geometric match.
                if (sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(m.Value)).Count > 0)
                {
                    Structs.AxisMesh old = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(m.Value));

                    // One attribute entry per line id stored on the earlier mesh.
                    RLineAttr_V161[] attrs = new RLineAttr_V161[old.axisid_line.Count];
                    // Structural line types need both a cross-section and a material; if either is
                    // missing, every line becomes a simple line.
                    if (m.Value.crs != null && m.Value.material != null)
                    {
                        // Material and cross-section ids are generated once per mesh, not per
                        // line. Start and end use the same section, so each line has a uniform
                        // section.
                        int matid = m.Value.material.GenMat(this);
                        int mid = m.Value.crs.GenCrs(this);

                        // The line type test does not depend on i, so all lines of one mesh get
                        // identical attributes: beam, rib and truss keep their type, and any other
                        // type becomes a simple line.
                        for (int i = 0; i < old.axisid_line.Count; i++)
                            if (m.Value.lineType.t == ELineType.LT_BEAM || m.Value.lineType.t == ELineType.LT_RIB ||
                                m.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                attrs[i].LineType = m.Value.lineType.t;
                                attrs[i].MaterialIndex = matid;
                                attrs[i].EndCrossSectionIndex = mid;
                                attrs[i].StartCrossSectionIndex = mid;

                                Structs.AxReference refZ = m.Value.refZ;
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    attrs[i].Reference = refZ.axisid;
                            }
                            else attrs[i].LineType = ELineType.LT_SIMPLELINE;
                    }
                    else
                    {
                        for (int i = 0; i < old.axisid_line.Count(); i++)
                            attrs[i].LineType = ELineType.LT_SIMPLELINE;
                    }

                    // Only the attributes of the stored line ids are rewritten; the nodes and
                    // lines already in AxisVM stay as they are.
                    int hiba = axLines.BulkSetAttr_V161(old.axisid_line.ToArray(), attrs);
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(hiba), "Mesh/Edge",
                        $"Line attributes of Mesh Edge(s) have not been set.");
                }
                else
                {
                    // Node and line creation repeats the domain path: topology vertex k becomes
                    // node k, and topology edge k becomes line k.
                    var vertices = m.Value.mesh.TopologyVertices;

                    int p_count = vertices.Count;
                    Point3f[] p_list = new Point3f[p_count];

                    for (int k = 0; k < p_count; k++)
                    {
                        p_list[k] = vertices.ElementAt(k);
                    }

                    RPoint3d[] ps = new RPoint3d[p_count];
                    int j = 0;
                    foreach (var p in p_list)
                    {
                        Point3d temp = p;
                        RPoint3d rp = new RPoint3d();
                        rp.x = temp.X;
                        rp.y = temp.Y;
                        rp.z = temp.Z;
                        ps[j] = rp;
                        j++;
                    }

                    Array nodes_ids = null;
                    int hiba = axNodes.BulkAdd(ps, ref nodes_ids);
                    if (!(hiba > 0))
                        AddError((EGeneralError)hiba, "Mesh/Edge",
                        $"Points of Mesh Edge(s) have not been sent.");

                    m.Value.ClearPointIDs();
                    m.Value.AddPointIDs(nodes_ids);
                    m.Value.ClearPointUIDs();
                    m.Value.AddPointUIDs(GetPointUIDs(nodes_ids));

                    int[] nids = Converter.ToArray(nodes_ids);

                    var faces = m.Value.mesh.Faces;
                    List<List<int>> faceEdges = new List<List<int>>();
                    for (int k = 0; k < faces.Count; k++)
                    {
                        faceEdges.Add(new List<int>());
                    }

                    var edges = m.Value.mesh.TopologyEdges;
                    List<RLineData> lines = new List<RLineData>();
                    for (int i = 0; i < edges.Count; i++)
                    {
                        RLineData curve = new RLineData();
                        curve.GeomType = ELineGeomType.lgtStraightLine;

                        var e_faces = edges.GetConnectedFaces(i);
                        foreach (var ef in e_faces)
                            faceEdges[ef].Add(i);

                        var indices = edges.GetTopologyVertices(i);

                        curve.NodeId1 = nids[indices.I];
                        curve.NodeId2 = nids[indices.J];
                        lines.Add(curve);
                    }

                    j = 0;
                    RLineData[] ls = new RLineData[edges.Count];
                    foreach (var line in lines)
                    {
                        ls[j] = line;
                        j++;
                    }

                    Array lineIds = null;
                    hiba = axLines.BulkAdd(ls, ref lineIds);
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(hiba), "Mesh/Edge",
                        $"Line(s) as Mesh Edge(s) have not been sent.");

                    // One attribute entry per topology edge, in the same order as lineIds, so
                    // entry k applies to the line of edge k.
                    RLineAttr_V161[] attrs = new RLineAttr_V161[edges.Count];
                    if (m.Value.crs != null && m.Value.material != null)
                    {
                        int matid = m.Value.material.GenMat(this);
                        int mid = m.Value.crs.GenCrs(this);

                        for (int i = 0; i < edges.Count; i++)
                            if (m.Value.lineType.t == ELineType.LT_BEAM || m.Value.lineType.t == ELineType.LT_RIB ||
                                m.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                attrs[i].LineType = m.Value.lineType.t;
                                attrs[i].MaterialIndex = matid;
                                attrs[i].EndCrossSectionIndex = mid;
                                attrs[i].StartCrossSectionIndex = mid;

                                Structs.AxReference refZ = m.Value.refZ;
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    attrs[i].Reference = refZ.axisid;
                            }
                            else attrs[i].LineType = ELineType.LT_SIMPLELINE;
                    }
                    else
                    {
                        for (int i = 0; i < edges.Count; i++)
                            attrs[i].LineType = ELineType.LT_SIMPLELINE;
                    }

                    // Attributes are applied to the freshly created line ids straight after the
                    // lines are added.
                    hiba = axLines.BulkSetAttr_V161(lineIds, attrs);
                    if (!(hiba > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(hiba), "Mesh/Edge",
                        $"Line attributes of Mesh Edge(s) have not been set.");

                    // Line ids are stored after the attributes are set, replacing any ids from an
                    // earlier send.
                    m.Value.ClearLineIDs();
                    m.Value.AddLineIDs(lineIds);
                    m.Value.ClearLineUIDs();
                    m.Value.AddLineUIDs(GetLineUIDs(lineIds));

                    int[] lids = Converter.ToArray(lineIds);

                    List<int> line_SPECs = new List<int>();
                    List<int> ls_count = new List<int>();

                    for (int i = 0; i < faces.Count; i++)
                    {
                        MeshFace face = faces.GetFace(i);

                        // Unlike the domain path, quads here take faceEdges in ascending edge
                        // index and store entries 0, 1, 3, 2. These lists are only stored on the
                        // mesh below and are not sent to AxisVM by this method.
                        List<int> eds = faceEdges[i];

                        if (face.IsQuad)
                        {
                            line_SPECs.Add(lids[eds.ElementAt(0)]);
                            line_SPECs.Add(lids[eds.ElementAt(1)]);
                            line_SPECs.Add(lids[eds.ElementAt(3)]);
                            line_SPECs.Add(lids[eds.ElementAt(2)]);
                            ls_count.Add(4);
                        }
                        else
                        {
                            line_SPECs.Add(lids[eds.ElementAt(0)]);
                            line_SPECs.Add(lids[eds.ElementAt(1)]);
                            line_SPECs.Add(lids[eds.ElementAt(2)]);
                            ls_count.Add(3);
                        }
                    }

                    // Per-face counts and the flat line id list are kept on the mesh value in the
                    // same layout as the domain path.
                    m.Value.lineCount1 = ls_count.ToArray();
                    m.Value.axisid_SPECline = line_SPECs;
                    // Only newly sent meshes are returned; meshes that only had their attributes
                    // rewritten are left out.
                    axisSent.Add(m.Value.Clone());
                }
            }
            return axisSent;
        }
        #endregion
    }
}
