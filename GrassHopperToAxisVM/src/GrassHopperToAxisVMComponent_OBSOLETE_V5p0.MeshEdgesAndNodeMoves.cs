/*
 * Creates AxisVM nodes and lines from the edges of Rhino meshes, and moves existing AxisVM nodes
 * to new coordinates taken from points, lines, meshes and domains. DrawMeshEdges either reapplies
 * line attributes to the lines already stored for a matching mesh in meshEdges_sent, when
 * sendOnlyChanges is set, or adds the mesh's topology vertices as nodes and its topology edges as
 * lines. In the second case it then stores the returned node and line ids on the mesh record. Each
 * _JP method flattens its inputs into one coordinate list and passes it, with a caller-supplied
 * ids array, to axNodes.BulkSetNodeCoord. Coordinates go out in the order collected, so ids has to
 * list the nodes in that same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        #region Drawing functions
        /// <summary>
        /// Returns clones of only the meshes that were newly added; meshes that take the
        /// only-changes path get their attributes updated but are left out of the returned list.
        /// </summary>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh_OBSOLETE_V5p0> lista)
        {
            var operationResult1 = new List<AxisMember>();


            foreach (var aMesh in lista)
            {
                if (aMesh == null || aMesh.Value.mesh == null) continue;

                // A mesh counts as already sent when any stored record has equal geometry; the
                // matching record's line ids are reused instead of adding new nodes and lines.
                if (sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(aMesh.Value)).Count > 0) //only changes
                {
                    Structs.AxisMesh_OBSOLETE_V5p0 aMesh_First = (Structs.AxisMesh_OBSOLETE_V5p0)meshEdges_sent.Find(xx => xx.GeometryEquals(aMesh.Value));

                    // The array is sized to the stored line ids, so entry k is the attribute for
                    // axisid_line[k]; fields left unset keep their struct defaults.
                    RLineAttr_V161[] lineattrs = new RLineAttr_V161[aMesh_First.axisid_line.Count];
                    // Material and cross-section are set only when both crs and material are
                    // present; otherwise every line is a simple line.
                    if (aMesh.Value.crs != null && aMesh.Value.material != null)
                    {
                        // GenMat and GenCrs run once per mesh, and every line of the mesh shares
                        // the resulting indices.
                        int ikmat = GenMat(aMesh.Value.material);
                        int ikcs = GenCrs(aMesh.Value.crs);

                        for (int k = 0; k < aMesh_First.axisid_line.Count; k++) // number of lines são lines de 2 nodes  
                        {
                            // Only beam, rib and truss lines carry material and cross-section
                            // indices; any other line type is sent as a simple line.
                            if (aMesh.Value.lineType.t == ELineType.LT_BEAM || aMesh.Value.lineType.t == ELineType.LT_RIB || aMesh.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                lineattrs[k].LineType = aMesh.Value.lineType.t;
                                lineattrs[k].MaterialIndex = ikmat;
                                lineattrs[k].EndCrossSectionIndex = ikcs;
                                lineattrs[k].StartCrossSectionIndex = ikcs;
                            }
                            else
                            {
                                lineattrs[k].LineType = ELineType.LT_SIMPLELINE;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < aMesh_First.axisid_line.Count(); k++) // number of lines são lines de 2 nodes  
                        {
                            lineattrs[k].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }

                    int operationResult2 = axLines.BulkSetAttr_V161(aMesh_First.axisid_line.ToArray(), lineattrs);

                    // A result that is zero or negative is treated as a failure and mapped to an
                    // ELineError member for the error message.
                    if (!(operationResult2 > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(operationResult2), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");
                }
                else
                {
                    //execute only if this is the first time or we either don't know if it was sent or we don't care.

                    var domaintopology = aMesh.Value.mesh.TopologyVertices; //Gets vertices and connectivity indexes.
                    // Topology vertices merge coincident mesh vertices, so a corner shared by
                    // several faces becomes a single AxisVM node.
                    int n_points = domaintopology.Count;
                    Point3f[] point3fs = new Point3f[n_points];

                    for (int i = 0; i < domaintopology.Count; i++)
                    {
                        point3fs[i] = domaintopology.ElementAt(i);

                    }

                    RPoint3d[] rPoints = new RPoint3d[n_points];
                    Array ids = null;

                    var m = 0;
                    foreach (var point3f in point3fs)
                    {
                        // Widens each single-precision vertex to double precision before copying
                        // x, y and z into the AxisVM point struct.
                        var point3d = (Point3d)point3f;
                        RPoint3d p;
                        p.x = point3d.X;
                        p.y = point3d.Y;
                        p.z = point3d.Z;
                        rPoints[m] = p;
                        m++;
                    }

                    // ids receives one AxisVM node id per point, in the same order as rPoints, so
                    // topology vertex i maps to ids[i].
                    var operationResult1_3 = axNodes.BulkAdd(rPoints, ref ids);
                    if (!(operationResult1_3 > 0))
                        AddError((EGeneralError)operationResult1_3, "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.", "");



                    // Existing ids are cleared before new ones are added, so the record holds only
                    // the nodes from this send.
                    aMesh.Value.ClearPointIDs();
                    aMesh.Value.AddPointIDs(ids);
                    aMesh.Value.ClearPointUIDs();
                    aMesh.Value.AddPointUIDs(GetPointUIDs(ids));


                    // index_nodes_in_axis[v] is the AxisVM node id of topology vertex v; the line
                    // endpoints below are looked up through it.
                    int[] index_nodes_in_axis = Converter.ToArray(ids);
                    //TERCEIRO ALGORITMO
                    var meshfaces = aMesh.Value.mesh.Faces;

                    // faces[f] collects the indices of the topology edges that touch face f,
                    // filled in ascending edge order by the loop below.
                    List<List<int>> faces = new List<List<int>>();
                    for (int i = 0; i < meshfaces.Count; i++)
                    {
                        faces.Add(new List<int>());
                    }

                    var facelines = aMesh.Value.mesh.TopologyEdges;
                    List<RLineData> lines = new List<RLineData>();

                    // Each topology edge is visited once, so an edge shared by two faces becomes
                    // one AxisVM line that both faces refer to.
                    for (int i = 0; i < facelines.Count; i++) // iterar em todas as linhas
                    {
                        RLineData line = new RLineData();
                        line.GeomType = ELineGeomType.lgtStraightLine;  // required to give line geometry property
                        // The edge index is appended to the list of every face that uses this
                        // edge.
                        var facess = facelines.GetConnectedFaces(i); //esta devolve-me as faces a que pertence esta linha
                        foreach (var face in facess) // para cada face 
                        {
                            faces[face].Add(i); //adiciono a esta face mais uma linha
                        }
                        var nodes = facelines.GetTopologyVertices(i); // isto devolve os 2 nodos para esta linha


                        // nodes.I and nodes.J are topology vertex indices; for example, edge (3,
                        // 7) becomes a line from index_nodes_in_axis[3] to index_nodes_in_axis[7].
                        line.NodeId1 = index_nodes_in_axis[nodes.I];
                        line.NodeId2 = index_nodes_in_axis[nodes.J];
                        lines.Add(line);
                    }
                    int u = 0;
                    // lines holds exactly one entry per topology edge, so it fills lines_inp
                    // completely.
                    RLineData[] lines_inp = new RLineData[facelines.Count];
                    foreach (var add in lines)
                    {
                        lines_inp[u] = add;
                        u++;
                    }
                    Array olineids = null;
                    var operationResult2 = axLines.BulkAdd(lines_inp, ref olineids);
                    if (!(operationResult2 > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(operationResult2), "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.", "");

                    // Entry k is the attribute for olineids[k], which is the line created from
                    // topology edge k.
                    RLineAttr_V161[] lineattrs = new RLineAttr_V161[facelines.Count];
                    if (aMesh.Value.crs != null && aMesh.Value.material != null)
                    {
                        int ikmat = GenMat(aMesh.Value.material);
                        int ikcs = GenCrs(aMesh.Value.crs);
                        for (int k = 0; k < facelines.Count; k++) // number of lines são lines de 2 nodes  
                        {
                            if (aMesh.Value.lineType.t == ELineType.LT_BEAM || aMesh.Value.lineType.t == ELineType.LT_RIB || aMesh.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                lineattrs[k].LineType = aMesh.Value.lineType.t;
                                lineattrs[k].MaterialIndex = ikmat;
                                lineattrs[k].EndCrossSectionIndex = ikcs;
                                lineattrs[k].StartCrossSectionIndex = ikcs;
                            }
                            else
                            {
                                lineattrs[k].LineType = ELineType.LT_SIMPLELINE;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < facelines.Count; k++) lineattrs[k].LineType = ELineType.LT_SIMPLELINE; // number of lines são lines de 2 nodes  
                    }
                    // ñg holds the result code of setting attributes on the newly added lines.
                    int ñg = axLines.BulkSetAttr_V161(olineids, lineattrs);

                    if (!(ñg > 0))
                        AddError(Converter.GetErrorEnumMember<ELineError>(ñg), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");

                    aMesh.Value.ClearLineIDs();
                    aMesh.Value.AddLineIDs(olineids);
                    aMesh.Value.ClearLineUIDs();
                    aMesh.Value.AddLineUIDs(GetLineUIDs(olineids));
                    // index_lines_in_axis[e] is the AxisVM line id of topology edge e.
                    int[] index_lines_in_axis = Converter.ToArray(olineids);

                    List<int> lista_refs_linhas_axis = new List<int>();
                    //while por todas as faces 
                    List<int> lineCount1 = new List<int>();

                    // Builds a flat list of AxisVM line ids, face after face, together with the
                    // number of lines each face contributes.
                    for (int i = 0; i < meshfaces.Count; i++)
                    {
                        var face = meshfaces.GetFace(i);
                        var facecontrol = faces[i];


                        // A quad takes the lines at positions 0, 1, 3, 2 of its edge list; for
                        // edges [2, 5, 7, 9] it adds the line ids of edges 2, 5, 9, 7 in that
                        // order. A triangle takes positions 0, 1, 2 in order.
                        if (face.IsQuad)
                        {
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(0)]);
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(1)]);
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(3)]);
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(2)]);
                            lineCount1.Add(4); // i.e. QUAD

                        }
                        else
                        {
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(0)]);
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(1)]);
                            lista_refs_linhas_axis.Add(index_lines_in_axis[facecontrol.ElementAt(2)]);
                            lineCount1.Add(3); // i.e. TRI               
                        }
                    }

                    // lineCount1[f] tells how many consecutive entries of axisid_SPECline belong
                    // to face f; for example, [4, 3] means the first four ids belong to face 0 and
                    // the next three to face 1.
                    aMesh.Value.lineCount1 = lineCount1.ToArray();
                    aMesh.Value.axisid_SPECline = lista_refs_linhas_axis;

                    // A clone of the updated record goes into the result, so the caller gets a
                    // separate copy of the record.
                    operationResult1.Add(aMesh.Value.Clone());
                }

            }

            return operationResult1;

        }
        /// <summary>
        /// Collects every point of every item in input order and moves the nodes in ids to them;
        /// the number of ids is expected to equal the total number of points.
        /// </summary>
        public void DrawPoints_JP(List<AxisPoint_OBSOLETE_V5p0> lista1, Array ids)
        {
            List<RPoint3d> ns = new List<RPoint3d>();
            foreach (AxisPoint_OBSOLETE_V5p0 axispoint_ in lista1)
            {
                foreach (Point3d point in axispoint_.Value.point)
                {
                    RPoint3d np3;
                    np3.x = point.X;
                    np3.y = point.Y;
                    np3.z = point.Z;
                    ns.Add(np3);
                }
            }
            axNodes.BulkSetNodeCoord(ids, ns.ToArray());

        }
        /// <summary>
        /// For each item it adds all start points and then all end points; for lines A and B that
        /// gives A.from, B.from, A.to, B.to, and ids must follow that order.
        /// </summary>
        public void DrawLines_JP(List<AxisLine_OBSOLETE_V5p0> lista123, Array ids)
        {
            List<RPoint3d> allnodes = new List<RPoint3d>();
            foreach (AxisLine_OBSOLETE_V5p0 axisline_ in lista123)
            {
                List<Line> lines_ = axisline_.Value.line;
                RPoint3d[] nodes_1 = new RPoint3d[lines_.Count];
                RPoint3d[] nodes_2 = new RPoint3d[lines_.Count];
                List<RLineData> lines = new List<RLineData>();

                int i = 0;
                foreach (Line line in lines_)
                {
                    RPoint3d n1;
                    RPoint3d n2;

                    n1.x = line.FromX;
                    n1.y = line.FromY;
                    n1.z = line.FromZ;

                    n2.x = line.ToX;
                    n2.y = line.ToY;
                    n2.z = line.ToZ;

                    nodes_1[i] = n1;
                    nodes_2[i] = n2;

                    i++;
                }
                // Start points and end points are appended per item, so coordinates from different
                // items are never interleaved.
                allnodes.AddRange(nodes_1);
                allnodes.AddRange(nodes_2);
            }
            axNodes.BulkSetNodeCoord(ids, allnodes.ToArray());
        }
        /// <summary>
        /// Uses the same topology-vertex order as the node creation in DrawMeshEdges, so point ids
        /// stored from that step line up with these coordinates.
        /// </summary>
        public void DrawMeshSurfaces_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> allnodes = new List<RPoint3d>();

            foreach (AxisMesh_OBSOLETE_V5p0 axismesh_ in lista)
            {
                var domaintopology1 = axismesh_.Value.mesh.TopologyVertices;
                int n_points = domaintopology1.Count;
                Point3f[] point3fs = new Point3f[n_points];

                // Copies the topology vertices first; the loop below converts each copied vertex
                // to the AxisVM point struct.
                for (int i = 0; i < domaintopology1.Count; i++)
                {
                    point3fs[i] = domaintopology1.ElementAt(i);
                }

                RPoint3d[] rPoints = new RPoint3d[n_points];

                var m = 0;
                foreach (var point3f in point3fs)
                {
                    var point3d = (Point3d)point3f;
                    RPoint3d p;
                    p.x = point3d.X;
                    p.y = point3d.Y;
                    p.z = point3d.Z;
                    rPoints[m] = p;
                    m++;
                }
                allnodes.AddRange(rPoints);
            }
            axNodes.BulkSetNodeCoord(ids, allnodes.ToArray());
        }
        /// <summary>
        /// Produces the same per-mesh topology-vertex sequence as DrawMeshSurfaces_JP, one mesh
        /// after another.
        /// </summary>
        public void DrawMeshDomains_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> allnodes = new List<RPoint3d>();

            foreach (AxisMesh_OBSOLETE_V5p0 axisdomain_ in lista)
            {
                var domaintopology2 = axisdomain_.Value.mesh.TopologyVertices;
                int n_points = domaintopology2.Count;
                Point3f[] point3fs = new Point3f[n_points];

                for (int i = 0; i < domaintopology2.Count; i++)
                {
                    point3fs[i] = domaintopology2.ElementAt(i);
                }

                RPoint3d[] rPoints = new RPoint3d[n_points];

                var m = 0;
                foreach (var point3f in point3fs)
                {
                    var point3d = (Point3d)point3f;
                    RPoint3d p;
                    p.x = point3d.X;
                    p.y = point3d.Y;
                    p.z = point3d.Z;
                    rPoints[m] = p;
                    m++;
                }
                allnodes.AddRange(rPoints);
            }
            axNodes.BulkSetNodeCoord(ids, allnodes.ToArray());
        }
        /// <summary>
        /// Coordinates follow the order in which DrawMeshEdges created nodes, so the point ids it
        /// stored can be passed as ids here.
        /// </summary>
        public void DrawMeshEdges_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> allnodes = new List<RPoint3d>();
            foreach (AxisMesh_OBSOLETE_V5p0 aMesh in lista)
            {
                var domaintopology = aMesh.Value.mesh.TopologyVertices; //Gets vertices and connectivity indexes.
                int n_points = domaintopology.Count;
                Point3f[] point3fs = new Point3f[n_points];

                for (int i = 0; i < domaintopology.Count; i++)
                {
                    point3fs[i] = domaintopology.ElementAt(i);
                }
                RPoint3d[] rPoints = new RPoint3d[n_points];
                var m = 0;
                foreach (var point3f in point3fs)
                {
                    var point3d = (Point3d)point3f;
                    RPoint3d p;
                    p.x = point3d.X;
                    p.y = point3d.Y;
                    p.z = point3d.Z;
                    rPoints[m] = p;
                    m++;
                }
                allnodes.AddRange(rPoints);
            }
            axNodes.BulkSetNodeCoord(ids, allnodes.ToArray());
        }

        /// <summary>
        /// Each domain contributes its outline points followed by the points of each hole, in
        /// order; a closed polyline repeats its first point at the end, so a closed square adds
        /// five coordinates.
        /// </summary>
        public void DrawDomains_JP(List<AxisDomain_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> allnodes = new List<RPoint3d>();
            foreach (AxisDomain_OBSOLETE_V5p0 adomain in lista)
            {

                // Domains with no polyline or an open one are skipped and add no coordinates, so
                // ids must leave out their nodes as well.
                if ((adomain.Value.polyline == null) || !adomain.Value.polyline.IsClosed) { continue; }

                var polyline = adomain.Value.polyline;

                var points = polyline.ToList();

                // Hole points come after the outline points of the same domain and before the next
                // domain's points.
                foreach (var hole in adomain.Value.holes)
                    points.AddRange(hole.ToList());

                RPoint3d[] axp3d_arr = new RPoint3d[points.Count];

                int k = 0;
                foreach (Point3d pts in points)
                {
                    RPoint3d p;
                    p.x = pts.X;
                    p.y = pts.Y;
                    p.z = pts.Z;
                    axp3d_arr[k] = p;
                    k++;
                }
                allnodes.AddRange(axp3d_arr);
            }
            // All domains are moved in one call, with coordinates paired with ids in the order
            // they were collected.
            axNodes.BulkSetNodeCoord(ids, allnodes.ToArray());
        }
        #endregion
    }

}
