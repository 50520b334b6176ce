/*
 * Sends Grasshopper meshes to the AxisVM model in one of two forms: as domains built on the mesh
 * faces, or as plain edge lines. Both forms use the axNodes, axLines and axDomains bulk calls. The
 * new-geometry path turns mesh topology vertices into nodes and topology edges into straight lines
 * between those node ids. Each face is then described by the ids of its three or four edge lines
 * plus a per-face line count. When sendOnlyChanges is set and a geometrically equal mesh is found
 * in meshDomains_sent or meshEdges_sent, no geometry is created and only attributes are pushed
 * onto the ids stored on that earlier record. Newly sent meshes are returned as clones carrying
 * the ids AxisVM assigned.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using System.Linq;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using Grasshopper.Kernel.Data;
using Rhino.Commands;
using Rhino.Collections;
using Rhino.Geometry.Collections;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        #region methods

        /// <summary>
        /// For each mesh, either re-applies surface attributes to domains created earlier, or
        /// creates nodes, edge lines and one domain per face. Only meshes taken through the
        /// creation branch are added to the returned list, so updated meshes do not appear in the
        /// result.
        /// </summary>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh> lista)
        {
            List<AxisMember> returnList = new List<AxisMember>();
            foreach (AxisMesh item in lista)
            {
                // Null entries and entries without a mesh are skipped without raising an error and
                // add nothing to the result.
                if (item == null || item.Value.mesh == null) continue;
                // The update branch runs only when change-only sending is on and a previously sent
                // mesh matches by GeometryEquals; Find then takes the first such match.
                if (sendOnlyChanges && meshDomains_sent.FindAll(xx => xx.GeometryEquals(item.Value)).Count > 0)
                {
                    Structs.AxisMesh bb = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(item.Value));
                    RSurfaceAttr surfaceattr1 = new RSurfaceAttr();
                    // A missing material falls back to Structs.Material.Default, and GenMat turns
                    // the chosen material into the id written to the attribute.
                    if (item.Value.material != null)
                    {
                        surfaceattr1.MaterialId = item.Value.material.GenMat(this);
                    } else
                    {
                        surfaceattr1.MaterialId = Structs.Material.Default.GenMat(this);
                    }
                    // A thickness of exactly zero is treated as unset and replaced by the default
                    // mesh thickness; any other value, negative included, is passed through
                    // unchanged.
                    if (item.Value.thickness != 0) {
                        surfaceattr1.Thickness = item.Value.thickness;
                    } else
                    {
                        surfaceattr1.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    surfaceattr1.SurfaceType = item.Value.surfaceType.t;
                    Structs.AxReference refX = item.Value.refX;
                    // A reference id is written only when the reference exists, is not the default
                    // reference and already has a nonzero AxisVM id; otherwise the attribute keeps
                    // its initial RefXId.
                    if (refX != null && !(refX.Equals(Structs.AxReference.Default)) && refX.axisid != 0) surfaceattr1.RefXId = refX.axisid;
                    Structs.AxReference refZ = item.Value.refZ;
                    if (refZ != null && !(refZ.Equals(Structs.AxReference.Default)) && refZ.axisid != 0) surfaceattr1.RefZId = refZ.axisid;
                    // One attribute record is made per stored domain id, all with the same
                    // settings, so every domain of this mesh gets identical material, thickness,
                    // type and references.
                    RSurfaceAttr[] surf = new RSurfaceAttr[bb.axisid_domain.Count];
                    for (int i = 0; i < surf.Length; i++)
                    {
                        surf[i] = surfaceattr1;
                    }
                    // BulkSetDomains is given the stored domain ids, per-face line counts and edge
                    // line ids, so the existing geometry is kept and only the attributes change. A
                    // result of zero or less is reported, and the loop moves on to the next mesh.
                    int res8 = axDomains.BulkSetDomains(bb.axisid_domain.ToArray(), bb.lineCount1.ToArray(), bb.axisid_SPECline.ToArray(), surf);
                    if (res8 <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(res8), "Mesh/Domain", "Mesh Domain attributes have not been set.", "");
                }
                else
                {
                    #region generáljunk vonalakat és ponto    kat  
                    // The same attribute rules as in the update branch apply here; this one record
                    // is shared by every face domain of the mesh.
                    RSurfaceAttr surfaceattr = new RSurfaceAttr();
                    if (item.Value.material != null)
                    {
                        surfaceattr.MaterialId = item.Value.material.GenMat(this);
                    } else
                    {
                        surfaceattr.MaterialId = Structs.Material.Default.GenMat(this);
                    }
                    if (item.Value.thickness != 0)
                    {
                        surfaceattr.Thickness = item.Value.thickness;
                    } else
                    {
                        surfaceattr.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    surfaceattr.SurfaceType = item.Value.surfaceType.t;
                    Structs.AxReference refX = item.Value.refX;
                    if (refX != null && !(refX.Equals(Structs.AxReference.Default)) && refX.axisid != 0) surfaceattr.RefXId = refX.axisid;
                    Structs.AxReference refZ = item.Value.refZ;
                    if (refZ != null && !(refZ.Equals(Structs.AxReference.Default)) && refZ.axisid != 0) surfaceattr.RefZId = refZ.axisid;   

                    // Topology vertices are used instead of raw mesh vertices, so coincident
                    // vertices become a single node. Array position i stays equal to the topology
                    // vertex index that the edge loop later uses.
                    var top_points = item.Value.mesh.TopologyVertices;
                    int top_points_count = top_points.Count;
                    Point3f[] eleje = new Point3f[top_points_count];
                    for (int i = 0; i < top_points_count; i++)
                    {
                        eleje[i] = top_points.ElementAt(i);
                    }
                    // Each single-precision topology point is widened to a double-precision
                    // RPoint3d in the same order, because the node ids come back in that order.
                    RPoint3d[] vegge = new RPoint3d[top_points_count];
                    int k = 0;
                    foreach (var pont in eleje)
                    {
                        Point3d pont3d = pont;
                        RPoint3d pont_axis = new RPoint3d();
                        pont_axis.x = pont3d.X;
                        pont_axis.y = pont3d.Y;
                        pont_axis.z = pont3d.Z;
                        vegge[k] = pont_axis;
                        k++;
                    }
                    Array newPoints = null;
                    // After BulkAdd, newPoints receives the created node ids. A result of zero or
                    // less is reported through AddError, but the following steps still run.
                    int ret3 = axNodes.BulkAdd(vegge, ref newPoints);
                    if (ret3 <= 0) AddError((EGeneralError)ret3, "Mesh/Domain", "Points of Mesh Domain(s) have not been sent.", "");
                    // Old point ids and uids are cleared before the new ones are stored, so the
                    // record reflects only this send.
                    item.Value.ClearPointIDs();
                    item.Value.AddPointIDs(newPoints);
                    item.Value.ClearPointUIDs();
                    item.Value.AddPointUIDs(GetPointUIDs(newPoints));
                    int[] ids = Converter.ToArray(newPoints);

                    #endregion


                    var mesh_faces = item.Value.mesh.Faces;
                    #region topologia legyen

                    // One list per face collects the indices of the topology edges touching it.
                    // The edge loop below fills these lists in ascending edge index order.
                    var faces_connectedEdges_ids = new List<List<int>>();
                    for (int i = 0; i < mesh_faces.Count; i++)
                    {
                        faces_connectedEdges_ids.Add(new List<int>());
                    }
                    var mesh_topology_edges = item.Value.mesh.TopologyEdges;
                    var edges_Lines = new List<RLineData>();
                    // Each topology edge becomes one straight line between the nodes of its two
                    // end vertices. For example, two triangles sharing a diagonal give 4 topology
                    // vertices and 5 edges, hence 5 lines, and the shared edge is listed under
                    // both faces.
                    for (int i = 0; i < mesh_topology_edges.Count; i++)
                    {
                        RLineData tempLine = new RLineData();
                        tempLine.GeomType = ELineGeomType.lgtStraightLine;
                        var connectedFaces = mesh_topology_edges.GetConnectedFaces(i);
                        foreach (var connectedFace in connectedFaces)
                        {
                            faces_connectedEdges_ids[connectedFace].Add(i);
                        }
                        var connectedVertices = mesh_topology_edges.GetTopologyVertices(i);
                        // ids is indexed by topology vertex index, which relies on the node ids
                        // coming back in the same order as vegge.
                        tempLine.NodeId1 = ids[connectedVertices.I];
                        tempLine.NodeId2 = ids[connectedVertices.J];
                        edges_Lines.Add(tempLine);
                    }
                    int kk = 0;
                    // The line list is copied into an array sized by the edge count, keeping the
                    // edge index as the array position, so createdLines can be looked up by edge
                    // index later.
                    RLineData[] edges_AxisLines = new RLineData[mesh_topology_edges.Count];
                    foreach (var line in edges_Lines)
                    {
                        edges_AxisLines[kk] = line;
                        kk++;
                    }
                    Array createdLines = null;
                    int ret = axLines.BulkAdd(edges_AxisLines, ref createdLines);
                    // A failed line send is reported, and the returned createdLines is still
                    // stored and used for the face lookups below.
                    if (ret <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(ret), "Mesh/Domain", "Lines of Mesh Domain(s) have not been sent", "");
                    item.Value.ClearLineIDs();
                    item.Value.AddLineIDs(createdLines);
                    item.Value.ClearLineUIDs();
                    item.Value.AddLineUIDs(GetLineUIDs(createdLines));
                    #endregion

                    kk = 0;
                    var lines_ids = Converter.ToArray(createdLines);
                    List<int> spec_lines = new List<int>();
                    List<int> line_counts = new List<int>();
                    var aaa = new List<RSurfaceAttr>();
                    // Every face produces one domain: its edge line ids are appended to spec_lines
                    // and its edge count to line_counts. The flat spec_lines list is therefore
                    // split into domains by running sums of line_counts. For example, a quad
                    // followed by a triangle gives line_counts [4, 3] and 7 spec_lines entries,
                    // the first four belonging to the quad.
                    for (int i = 0; i < mesh_faces.Count; i++)
                    {
                        MeshFace act_mesh_face = mesh_faces.GetFace(i);
                        List<int> connected_edges = faces_connectedEdges_ids[i];

                        // Quads take their edges from GetEdgesForFace, in the order the face lists
                        // them. Triangles take the first three entries of
                        // faces_connectedEdges_ids, which follow ascending edge index.
                        if (act_mesh_face.IsQuad)
                        {
                            //quad esetén első sarok komponensek
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[0]]);
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[1]]);
                            //második sarok komponensek
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[2]]);
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[3]]);
                            line_counts.Add(4);
                            aaa.Add(surfaceattr);
                        }
                        else
                        {
                            //triangle esetén első sarok komponensek
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(0)]);
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(1)]);
                            //második sarok komponensek
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(2)]);
                            line_counts.Add(3);
                            aaa.Add(surfaceattr);
                        }
                    }

                    Array create = null;
                    // All face domains of the mesh are created in one call, each with the
                    // surfaceattr held in aaa; create receives the new domain ids.
                    int ret2 = axDomains.BulkAdd(line_counts.ToArray(), spec_lines.ToArray(), aaa.ToArray(), ref create);
                    if (ret2 <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(ret2), "Mesh/Domain", "Mesh Domain(s) have not been sent.", "");
                    // lineCount1 and axisid_SPECline are stored next to the domain ids because the
                    // update branch passes exactly these back to BulkSetDomains.
                    item.Value.lineCount1 = line_counts.ToArray();
                    item.Value.ClearDomainIDs();
                    item.Value.AddDomainIDs(create);
                    item.Value.ClearDomainUIDs();
                    item.Value.AddDomainUIDs(GetDomainUIDs(create));
                    item.Value.axisid_SPECline = spec_lines;
                    // The new ids are written to item.Value first, so both the item and the
                    // returned clone carry them.
                    returnList.Add(item.Value.Clone());
                }
            }
            return returnList;
        }

        /// <summary>
        /// Sends each mesh as a network of lines, one per topology edge, without creating domains.
        /// Reused meshes only get their line attributes reset, and only newly sent meshes are
        /// returned.
        /// </summary>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh> lista)
        {
            List<AxisMember> returnList = new List<AxisMember>();
            foreach (AxisMesh item in lista)
            {
                if (item == null || item.Value.mesh == null) continue;
                // The match is looked up in meshEdges_sent, which is kept separate from the domain
                // list, so the same mesh can be matched for edges independently of domains.
                if(sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(item.Value)).Count > 0)
                {
                    Structs.AxisMesh ff = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(item.Value));
                    // One line attribute is made per stored line id, and the array elements are
                    // filled in place by index.
                    RLineAttr_V161[] attr = new RLineAttr_V161[ff.axisid_line.Count];
                    // A structural line type needs both a cross-section and a material. If either
                    // is missing, every line becomes a simple line. A line type other than beam,
                    // rib or truss also gives simple lines even when both are present.
                    if (item.Value.crs != null && item.Value.material != null)
                    {
                        int material = item.Value.material.GenMat(this);
                        int crs = item.Value.crs.GenCrs(this);
                        for (int i = 0; i < ff.axisid_line.Count; i++)
                        {
                            if (item.Value.lineType.t == ELineType.LT_BEAM || item.Value.lineType.t == ELineType.LT_RIB || item.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                attr[i].LineType = item.Value.lineType.t;
                                attr[i].MaterialIndex = material;
                                // The same cross-section id is used at both ends, so every edge
                                // line is prismatic.
                                attr[i].EndCrossSectionIndex = crs;
                                attr[i].StartCrossSectionIndex = crs;
                                Structs.AxReference refZ = item.Value.refZ;
                                // For edge lines, refZ serves as the line reference; refX is not
                                // used in this method.
                                if (refZ != null && !(refZ.Equals(Structs.AxReference.Default)) && refZ.axisid != 0) attr[i].Reference = refZ.axisid;
                            }
                            else attr[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ff.axisid_line.Count(); i++)
                        {
                            attr[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    // The stored line ids are reused, so existing lines keep their end nodes and
                    // only type, material, sections and reference change.
                    int retBulk = axLines.BulkSetAttr_V161(ff.axisid_line.ToArray(), attr);
                    if (retBulk <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(retBulk), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");

                }
                else
                {
                    // Node creation is the same as in DrawMeshDomains, except that errors are
                    // tagged Mesh/Edge.
                    var top_points = item.Value.mesh.TopologyVertices;
                    int top_points_count = top_points.Count;
                    Point3f[] eleje = new Point3f[top_points_count];
                    for (int i = 0; i < top_points_count; i++)
                    {
                        eleje[i] = top_points.ElementAt(i);
                    }
                    RPoint3d[] vegge = new RPoint3d[top_points_count];
                    int k = 0;
                    foreach (var pont in eleje)
                    {
                        Point3d pont3d = pont;
                        RPoint3d pont_axis = new RPoint3d();
                        pont_axis.x = pont3d.X;
                        pont_axis.y = pont3d.Y;
                        pont_axis.z = pont3d.Z;
                        vegge[k] = pont_axis;
                        k++;
                    }
                    Array newPoints = null;
                    int ret3 = axNodes.BulkAdd(vegge, ref newPoints);
                    if (ret3 <= 0) AddError((EGeneralError)ret3, "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.", "");
                    item.Value.ClearPointIDs();
                    item.Value.AddPointIDs(newPoints);
                    item.Value.ClearPointUIDs();
                    item.Value.AddPointUIDs(GetPointUIDs(newPoints));
                    int[] ids = Converter.ToArray(newPoints);

                    var mesh_faces = item.Value.mesh.Faces;
                    #region topologia legyen

                    // Per-face edge lists are gathered here only to order the triangle entries of
                    // spec_lines below.
                    var faces_connectedEdges_ids = new List<List<int>>();
                    for (int i = 0; i < mesh_faces.Count; i++)
                    {
                        faces_connectedEdges_ids.Add(new List<int>());
                    }
                    var mesh_topology_edges = item.Value.mesh.TopologyEdges;
                    var edges_Lines = new List<RLineData>();
                    for (int i = 0; i < mesh_topology_edges.Count; i++)
                    {
                        RLineData tempLine = new RLineData();
                        tempLine.GeomType = ELineGeomType.lgtStraightLine;
                        var connectedFaces = mesh_topology_edges.GetConnectedFaces(i);
                        foreach (var connectedFace in connectedFaces)
                        {
                            faces_connectedEdges_ids[connectedFace].Add(i);
                        }
                        var connectedVertices = mesh_topology_edges.GetTopologyVertices(i);
                        tempLine.NodeId1 = ids[connectedVertices.I];
                        tempLine.NodeId2 = ids[connectedVertices.J];
                        edges_Lines.Add(tempLine);
                    }
                    int kk = 0;
                    RLineData[] edges_AxisLines = new RLineData[mesh_topology_edges.Count];
                    foreach (var line in edges_Lines)
                    {
                        edges_AxisLines[kk] = line;
                        kk++;
                    }
                    Array createdLines = null;
                    int ret = axLines.BulkAdd(edges_AxisLines, ref createdLines);
                    if (ret <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(ret), "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.", "");
                    // The attribute array is indexed by topology edge, matching the order of
                    // edges_AxisLines and therefore of createdLines.
                    RLineAttr_V161[] attr = new RLineAttr_V161[mesh_topology_edges.Count];
                    if (item.Value.crs != null && item.Value.material != null)
                    {
                        int material = item.Value.material.GenMat(this);
                        int crs = item.Value.crs.GenCrs(this);
                        for (int i = 0; i < mesh_topology_edges.Count; i++)
                        {
                            // The same line-type and cross-section rules apply as in the update
                            // branch above.
                            if (item.Value.lineType.t == ELineType.LT_BEAM || item.Value.lineType.t == ELineType.LT_RIB || item.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                attr[i].LineType = item.Value.lineType.t;
                                attr[i].MaterialIndex = material;
                                attr[i].EndCrossSectionIndex = crs;
                                attr[i].StartCrossSectionIndex = crs;
                                Structs.AxReference refZ = item.Value.refZ;
                                if (refZ != null && !(refZ.Equals(Structs.AxReference.Default)) && refZ.axisid != 0) attr[i].Reference = refZ.axisid;
                            }
                            else attr[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                    } else
                    {
                        for(int i = 0;i< mesh_topology_edges.Count; i++) attr[i].LineType = ELineType.LT_SIMPLELINE;
                    }
                    // Attributes are applied right after creation, using the createdLines array
                    // directly instead of a copied id list.
                    int retBulk = axLines.BulkSetAttr_V161(createdLines, attr);
                    if (retBulk <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(retBulk), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");
                    item.Value.ClearLineIDs();
                    item.Value.AddLineIDs(createdLines);
                    item.Value.ClearLineUIDs();
                    item.Value.AddLineUIDs(GetLineUIDs(createdLines));

                    kk = 0;
                    var lines_ids = Converter.ToArray(createdLines);
                    List<int> spec_lines = new List<int>();
                    List<int> line_counts = new List<int>();
                    // No domain is created here. Per-face line counts and edge line ids are
                    // computed the same way as for domains and only stored on the mesh record.
                    for (int i = 0; i < mesh_faces.Count; i++)
                    {
                        MeshFace act_mesh_face = mesh_faces.GetFace(i);
                        List<int> connected_edges = faces_connectedEdges_ids[i];

                        if (act_mesh_face.IsQuad)
                        {
                            //quad esetén első sarok komponensek
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[0]]);
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[1]]);
                            //második sarok komponensek
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[2]]);
                            spec_lines.Add(lines_ids[mesh_topology_edges.GetEdgesForFace(i)[3]]);
                            line_counts.Add(4);
                        }
                        else
                        {
                            //triangle esetén első sarok komponensek
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(0)]);
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(1)]);
                            //második sarok komponensek
                            spec_lines.Add(lines_ids[connected_edges.ElementAt(2)]);
                            line_counts.Add(3);
                        }
                    }
                    item.Value.lineCount1 = line_counts.ToArray();
                    item.Value.axisid_SPECline = spec_lines;
                    // The clone carries the new point and line ids; the domain ids on the record
                    // are left as they were.
                    returnList.Add(item.Value.Clone());
                    #endregion
                }
                
            }
            return returnList;
        }
    }
    #endregion
}
