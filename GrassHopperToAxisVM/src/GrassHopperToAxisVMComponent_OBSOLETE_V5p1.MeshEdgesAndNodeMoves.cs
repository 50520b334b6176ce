/*
 * Sends Rhino meshes to AxisVM as nodes and edge lines, and moves existing AxisVM nodes to new
 * coordinates. DrawMeshEdges turns each mesh's topology vertices into nodes and each topology edge
 * into a straight line between them, then sets the line attributes. It stores the returned AxisVM
 * ids on the mesh item and builds per-face lists of edge lines for later surface creation. When
 * sendOnlyChanges is set and a geometrically equal mesh is found in meshEdges_sent, it only resets
 * attributes on that entry's stored lines. The _JP methods gather coordinates in a fixed order and
 * pass them to a single BulkSetNodeCoord call, so the caller's ids array must follow that same
 * order.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Rhino.Geometry.Intersect;
using Rhino.Geometry.Collections;
using Rhino.Display;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1:GH_Component
    {
        /// <summary>
        /// Returns clones only of meshes that were newly created in AxisVM; a mesh that takes the
        /// unchanged path is not added to the result. A failed node or line add skips that mesh,
        /// but a failed attribute set is only logged and the mesh is still returned.
        /// </summary>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh_OBSOLETE_V5p0> lista)
        {
            List<AxisMember> memberList = new List<AxisMember>();
            foreach (AxisMesh_OBSOLETE_V5p0 item in lista)
            {
                if (item == null || item.Value.mesh == null) { continue; }
                else if (sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(item.Value)).Count > 0)
                {
                    // The cast entry's axisid_line holds line ids from an earlier send, so those
                    // lines are reused and only their attributes are rewritten.
                    Structs.AxisMesh boog = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(item.Value));

                    // One attribute struct per stored line id; elements start default-initialized
                    // and are filled below.
                    var lineAttrI_V161 = new RLineAttr_V161[boog.axisid_line.Count];
                    if (item.Value.crs != null && item.Value.material != null)
                    {
                        // Material and cross-section indices are generated once per mesh and
                        // shared by every edge line.
                        int nn = GenMat(item.Value.material);
                        int mm = GenCrs(item.Value.crs);

                        for (int k = 0; k < boog.axisid_line.Count; k++)
                        {

                            // Only beam, rib and truss lines get a material and a cross-section,
                            // with the same section at both ends; any other line type is sent as a
                            // simple line.
                            if (item.Value.lineType.t == ELineType.LT_BEAM || item.Value.lineType.t == ELineType.LT_RIB || item.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                lineAttrI_V161[k].LineType = item.Value.lineType.t;
                                lineAttrI_V161[k].MaterialIndex = nn;
                                lineAttrI_V161[k].EndCrossSectionIndex = mm;
                                lineAttrI_V161[k].StartCrossSectionIndex = mm;
                            }
                            else
                            {
                                lineAttrI_V161[k].LineType = ELineType.LT_SIMPLELINE;
                            }

                        }

                    }
                    else
                    {
                        for (int j = 0; j < boog.axisid_line.Count(); j++)
                        {
                            lineAttrI_V161[j].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }

                    // A result of zero or less is an error code, mapped to an ELineError member
                    // for the message.
                    int psd_k = axLines.BulkSetAttr_V161(boog.axisid_line.ToArray(), lineAttrI_V161);

                    if (psd_k <= 0)
                    {
                        
                        AddError(Converter.GetErrorEnumMember<ELineError>(psd_k), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");

                    }
                }
                else
                {
                    //get data from mesh
                    MeshTopologyVertexList meshVert = item.Value.mesh.TopologyVertices;
                    // Topology vertices are used because Rhino merges coincident mesh vertices
                    // there, so shared corners become a single node. The array index matches the
                    // topology vertex index that the edges refer to below.
                    int vCount = meshVert.Count;

                    Rhino.Geometry.Point3f[] pts = new Rhino.Geometry.Point3f[vCount];
                    for (int i = 0; i < vCount; i++)
                    {
                        pts[i] = meshVert.ElementAt(i);
                    }

                    //points
                    RPoint3d[] pts2 = new RPoint3d[vCount];

                    int jj = 0;
                    foreach (var pt in pts)
                    {

                        // Point3f widens to Point3d before the doubles are copied into the AxisVM
                        // point struct.
                        Rhino.Geometry.Point3d pp = (Rhino.Geometry.Point3d)pt;
                        RPoint3d axpt = new RPoint3d();
                        axpt.x = pp.X;
                        axpt.y = pp.Y;
                        axpt.z = pp.Z;

                        pts2[jj] = axpt;
                        jj++;
                    }

                    Array node_ids = null;

                    // node_ids comes back in the same order as pts2, so node_ids[i] is the node
                    // for topology vertex i.
                    int bb = axNodes.BulkAdd(pts2, ref node_ids);
                    if (bb <= 0)
                    {

                        // A failed node add is reported and this mesh is skipped, since node_ids
                        // would be unusable for the line creation below.
                        AddError((EGeneralError)bb, "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.", "");
                        // Lines cannot be built without node ids, so the rest of this mesh is
                        // skipped.
                        continue;


                    }

                    // Old ids are cleared first, so the item holds only the ids from this send.
                    item.Value.ClearPointIDs();
                    item.Value.AddPointIDs(node_ids);
                    item.Value.ClearPointUIDs();
                    item.Value.AddPointUIDs(GetPointUIDs(node_ids));


                    // Converted to int[] so a topology vertex index can look up its node id
                    // directly.
                    int[] nodIdarray = Converter.ToArray(node_ids);

                    MeshFaceList meshFaces = item.Value.mesh.Faces;
                    // anchorMeshEdges[f] collects the topology edge indices that touch face f.
                    // Because edges are visited in ascending order, each list is sorted by edge
                    // index, not by position around the face.
                    List<List<int>> anchorMeshEdges = new List<List<int>>();

                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        anchorMeshEdges.Add(new List<int>());
                    }


                    //edges to create axisvm lines
                    MeshTopologyEdgeList edData = item.Value.mesh.TopologyEdges;

                    var edgdata = new List<RLineData>();

                    for (int ii = 0; ii < edData.Count; ii++)
                    {

                        RLineData line = new RLineData();
                        line.GeomType = ELineGeomType.lgtStraightLine;
                        // A manifold edge has one or two connected faces, and each of them records
                        // this edge index.
                        var facedex = edData.GetConnectedFaces(ii);

                        foreach (var faceIndex in facedex)
                        {
                            anchorMeshEdges[faceIndex].Add(ii);
                        }
                        Rhino.IndexPair stNO = edData.GetTopologyVertices(ii);
                        line.NodeId1 = nodIdarray[stNO.I];
                        line.NodeId2 = nodIdarray[stNO.J];
                        edgdata.Add(line);


                    }

                    int kk = 0;
                    // Sized to edData.Count, which equals edgdata.Count because one RLineData is
                    // added per edge.
                    RLineData[] lin_axisid = new RLineData[edData.Count];
                    foreach (RLineData lini in edgdata)
                    {
                        lin_axisid[kk] = lini;
                        kk++;
                    }

                    Array line_ids = null;

                    // line_ids matches the order of lin_axisid, so line_ids[e] is the AxisVM line
                    // for topology edge e, which the face loop relies on through linID.
                    int ax_line_id = axLines.BulkAdd(lin_axisid, ref line_ids);
                    if (ax_line_id <= 0)
                    {

                        AddError(Converter.GetErrorEnumMember<ELineError>(ax_line_id), "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.", "");
                        // Without line ids there is nothing to attribute or to record, so the mesh
                        // is skipped.
                        continue;


                    }

                    var lineAttrI_V161 = new RLineAttr_V161[edData.Count];
                    if (item.Value.crs != null && item.Value.material != null)
                    {
                        int nn = GenMat(item.Value.material);
                        int mm = GenCrs(item.Value.crs);

                        for (int i = 0; i < edData.Count; i++)
                        {

                            if (item.Value.lineType.t == ELineType.LT_BEAM || item.Value.lineType.t == ELineType.LT_RIB || item.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                lineAttrI_V161[i].LineType = item.Value.lineType.t;
                                lineAttrI_V161[i].MaterialIndex = nn;
                                lineAttrI_V161[i].EndCrossSectionIndex = mm;
                                lineAttrI_V161[i].StartCrossSectionIndex = mm;
                            }
                            else
                            {
                                lineAttrI_V161[i].LineType = ELineType.LT_SIMPLELINE;
                            }

                        }

                    }
                    else
                    {
                        for (int i = 0; i < edData.Count; i++) lineAttrI_V161[i].LineType = ELineType.LT_SIMPLELINE;
                    }

                    // Here line_ids comes straight from the bulk add, unlike the unchanged path,
                    // which uses the stored ids.
                    int ax_line_id2 = axLines.BulkSetAttr_V161(line_ids, lineAttrI_V161);
                    if (ax_line_id2 <= 0)
                    {



                        AddError(Converter.GetErrorEnumMember<ELineError>(ax_line_id2), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");


                    }

                    // Stored even if the attribute call failed, because the lines themselves
                    // already exist in AxisVM.
                    item.Value.ClearLineIDs();
                    item.Value.AddLineIDs(line_ids);
                    item.Value.ClearLineUIDs();
                    item.Value.AddLineUIDs(GetLineUIDs(line_ids));

                    //Surface definition
                    int[] linID = Converter.ToArray(line_ids);

                    // edge_surf is a flat list of line ids and edge_surf_ed_n holds how many
                    // belong to each face. For example, one quad followed by one triangle gives 7
                    // ids and counts [4, 3].
                    List<int> edge_surf = new List<int>();
                    List<int> edge_surf_ed_n = new List<int>();

                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        MeshFace face = meshFaces.GetFace(i);
                        var medges = anchorMeshEdges[i];

                        // For a quad, the sorted edge list is read in order 0, 1, 3, 2. If face
                        // edges are [5, 9, 12, 20], ids for edges 5, 9, 20 and 12 are appended. A
                        // quad needs four recorded edges and a triangle three, or ElementAt
                        // throws.
                        if (face.IsQuad)
                        {
                            edge_surf.Add(linID[medges.ElementAt(0)]);

                            edge_surf.Add(linID[medges.ElementAt(1)]);

                            edge_surf.Add(linID[medges.ElementAt(3)]);

                            edge_surf.Add(linID[medges.ElementAt(2)]);
                            edge_surf_ed_n.Add(4);
                        }
                        else
                        {
                            edge_surf.Add(linID[medges.ElementAt(0)]);

                            edge_surf.Add(linID[medges.ElementAt(1)]);

                            edge_surf.Add(linID[medges.ElementAt(2)]);
                            edge_surf_ed_n.Add(3);
                        }
                    }

                    // lineCount1 must sum to the length of axisid_SPECline, since consumers split
                    // the flat id list by these counts.
                    item.Value.lineCount1 = edge_surf_ed_n.ToArray();
                    item.Value.axisid_SPECline = edge_surf;

                    // The returned member carries the new node and line ids and the face edge
                    // lists set above.
                    memberList.Add(item.Value.Clone());



                }
            }
           




            return memberList;
        }
        /// <summary>
        /// Flattens every point of every item in list order; ids must hold one node id per point in
        /// the same order, and every item must be non-null.
        /// </summary>
        public void DrawPoints_JP(List<AxisPoint_OBSOLETE_V5p0> lista1, Array ids)
        {

            List<RPoint3d> axisVMPoint = new List<RPoint3d>();
            foreach (var item in lista1)
            {
                foreach (var pt in item.Value.point)
                {
                    RPoint3d pp;
                    pp.x = pt.X;
                    pp.y = pt.Y;
                    pp.z = pt.Z;

                    axisVMPoint.Add(pp);
                }
            }

            axNodes.BulkSetNodeCoord(ids, axisVMPoint.ToArray());
        }
        /// <summary>
        /// For each item, all start points are added first and then all end points. An item with
        /// two lines gives s0, s1, e0, e1, and ids must list nodes in that order.
        /// </summary>
        public void DrawLines_JP(List<AxisLine_OBSOLETE_V5p0> lista123, Array ids)
        {
            List<RPoint3d> axisVMLinePoint = new List<RPoint3d>();
            foreach (var line in lista123)
            {
               
                //points

                var cv = line.Value.line;
                // One start and one end coordinate per line in the item, filled in the loop below.
                RPoint3d[] p_strt = new RPoint3d[cv.Count];
                RPoint3d[] p_end = new RPoint3d[cv.Count];

                var lin_axisid = new List<RLineData>();
                int ii = 0;
                foreach (var lin in cv)
                {
                    RPoint3d fromP;
                    fromP.x = lin.FromX;
                    fromP.y = lin.FromY;
                    fromP.z = lin.FromZ;

                    RPoint3d toP;
                    toP.x = lin.ToX;
                    toP.y = lin.ToY;
                    toP.z = lin.ToZ;
                    
                    p_strt[ii] = fromP;
                    p_end[ii] = toP;


                    ii++;

                }

               
                // Start and end blocks are appended per item, so several items give s, e, s, e
                // blocks rather than one global start block.
                axisVMLinePoint.AddRange(p_strt);
                axisVMLinePoint.AddRange(p_end);
                
            }

            axNodes.BulkSetNodeCoord(ids, axisVMLinePoint.ToArray());

        }
        /// <summary>
        /// Concatenates each mesh's topology vertex coordinates in list order, matching the vertex
        /// order used when DrawMeshEdges created the nodes. Items and meshes must be non-null.
        /// </summary>
        public void DrawMeshSurfaces_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> kp = new List<RPoint3d>();

            foreach (var item in lista)
            {
                MeshTopologyVertexList meshVert = item.Value.mesh.TopologyVertices;
                int vCount = meshVert.Count;
                Rhino.Geometry.Point3f[] pts = new Rhino.Geometry.Point3f[vCount];
                for (int i = 0; i < vCount; i++)
                {
                    pts[i] = meshVert.ElementAt(i);
                }


                //points
                RPoint3d[] pts2 = new RPoint3d[vCount];

                var ii = 0;
                foreach (var pt in pts)
                {

                    Rhino.Geometry.Point3d pp = (Rhino.Geometry.Point3d)pt;
                    RPoint3d axpt = new RPoint3d();
                    axpt.x = pp.X;
                    axpt.y = pp.Y;
                    axpt.z = pp.Z;

                    pts2[ii] = axpt;
                    ii++;
                }
                
                // Each mesh adds exactly its topology vertex count, so ids must hold the sum over
                // all meshes.
                kp.AddRange(pts2);
            }


           


            axNodes.BulkSetNodeCoord(ids, kp.ToArray());
        }
        /// <summary>
        /// Gathers coordinates the same way as DrawMeshSurfaces_JP: topology vertices of each mesh,
        /// concatenated in list order.
        /// </summary>
        public void DrawMeshDomains_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> kp = new List<RPoint3d>();

            foreach (var item in lista)
            {
                MeshTopologyVertexList meshVert = item.Value.mesh.TopologyVertices;
                int vCount = meshVert.Count;
                Rhino.Geometry.Point3f[] pts = new Rhino.Geometry.Point3f[vCount];
                for (int i = 0; i < vCount; i++)
                {
                    pts[i] = meshVert.ElementAt(i);
                }

                //points
                RPoint3d[] pts2 = new RPoint3d[vCount];

                var ii = 0;
                foreach (var pt in pts)
                {

                    Rhino.Geometry.Point3d pp = (Rhino.Geometry.Point3d)pt;
                    RPoint3d axpt = new RPoint3d();
                    axpt.x = pp.X;
                    axpt.y = pp.Y;
                    axpt.z = pp.Z;

                    pts2[ii] = axpt;
                    ii++;
                }
                
                kp.AddRange(pts2);
            }



            axNodes.BulkSetNodeCoord(ids, kp.ToArray());
        }
        /// <summary>
        /// Mirrors the node creation in DrawMeshEdges, so the ids returned there can be passed back
        /// here to move those nodes to the mesh's new vertex positions.
        /// </summary>
        public void DrawMeshEdges_JP(List<AxisMesh_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> kp = new List<RPoint3d>();

            foreach (var item in lista)
            {

                //get data from mesh
                MeshTopologyVertexList meshVert = item.Value.mesh.TopologyVertices;
                int vCount = meshVert.Count;
                Rhino.Geometry.Point3f[] pts = new Rhino.Geometry.Point3f[vCount];
                for (int i = 0; i < vCount; i++)
                {
                    pts[i] = meshVert.ElementAt(i);
                }


                //points
                RPoint3d[] pts2 = new RPoint3d[vCount];

                var ii = 0;
                foreach (var pt in pts)
                {

                    Rhino.Geometry.Point3d pp = (Rhino.Geometry.Point3d)pt;
                    RPoint3d axpt = new RPoint3d();
                    axpt.x = pp.X;
                    axpt.y = pp.Y;
                    axpt.z = pp.Z;

                    pts2[ii] = axpt;
                    ii++;
                }
             
                kp.AddRange(pts2);
            }




            // The coordinate count must equal the id count, one topology vertex per node.
            axNodes.BulkSetNodeCoord(ids, kp.ToArray());
        }
        /// <summary>
        /// Null or open outlines are skipped and add no coordinates. Each remaining domain adds its
        /// outline points followed by every hole's points.
        /// </summary>
        public void DrawDomains_JP(List<AxisDomain_OBSOLETE_V5p0> lista, Array ids)
        {
            List<RPoint3d> kp = new List<RPoint3d>();

            foreach (var item in lista)
            {
                if (item.Value.polyline == null || !item.Value.polyline.IsClosed) continue;
                // A closed Rhino polyline repeats its first point at the end. A square outline
                // gives 5 points, and a closed triangular hole adds 4 more, for 9 coordinates.
                List<Rhino.Geometry.Point3d> ff = item.Value.polyline.ToList();
                foreach (var jj in item.Value.holes) ff.AddRange(jj.ToList());

                var pts2 = new RPoint3d[ff.Count()];
                var ii = 0;
                foreach (var pt in ff)
                {
                    RPoint3d axpt;
                    axpt.x = pt.X;
                    axpt.y = pt.Y;
                    axpt.z = pt.Z;

                    pts2[ii] = axpt;
                    ii++;
                }
              
                kp.AddRange(pts2);
            }




            // All domains go in one call, so ids must follow the outline-then-holes order of every
            // domain that was kept.
            axNodes.BulkSetNodeCoord(ids, kp.ToArray());
        }
    }
}
