using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;

using AxisVM;
using Grasshopper;
using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Runtime;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// This function is the main function of the entire component, which represents
        /// all Rhino geometries in AxisVM.
        /// The function queues the geometries. If there had been no changes since the last drawing,
        /// then the appropriate AxisVM API function continues to run. Otherwise drawing operations are created
        /// for new geometries and geometries with altered geometric data.
        /// This function handles the meshdomain member type of AxisVM.
        /// </summary>
        /// <param name="lista">List of Rhino geometries represented as AxisVM members.</param>
        /// <returns>Container for Rhino geometries after they are drawn.</returns>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh> lista)
        {
            // Only newly created meshes are added here. Meshes whose attributes were only updated
            // are not returned.
            List<AxisMember> result1 = new List<AxisMember>();

            foreach (AxisMesh m in lista)
            {
                //Discard null meshes and meshdomains.
                if (m is null || m.Value.mesh is null) continue;

                // We confirm only those geometries are to be sent, which are new or different from those sent in the
                // previous cycle.
                if (sendOnlyChanges &&
                    meshDomains_sent.FindAll(xx => xx.GeometryEquals(m.Value)).Count > 0)
                {
                    // The matching item sent earlier supplies the AxisVM ids. Only the attributes
                    // are rewritten, and the nodes, lines and domains stay as they are.
                    Structs.AxisMesh mm = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(m.Value));

                    RSurfaceAttr surfaceAttr = new RSurfaceAttr();

                    if (!(m.Value.material is null))
                        surfaceAttr.MaterialId = m.Value.material.GenMat(this);
                    else
                        surfaceAttr.MaterialId = Structs.Material.Default.GenMat(this);

                    // A zero thickness counts as unset and falls back to the default mesh
                    // thickness.
                    if (m.Value.thickness != 0.0)
                        surfaceAttr.Thickness = m.Value.thickness;
                    else
                        surfaceAttr.Thickness = Structs.AxisMesh.Default.thickness;

                    surfaceAttr.SurfaceType = m.Value.surfaceType.t;

                    Structs.AxReference refX = m.Value.refX;
                    // A reference is applied only when it is set, is not the default reference,
                    // and has a nonzero AxisVM id. Otherwise the surface attribute keeps its unset
                    // reference.
                    if (!(refX is null) && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0) surfaceAttr.RefXId = refX.axisid;

                    Structs.AxReference refZ = m.Value.refZ;
                    if (!(refZ is null) && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) surfaceAttr.RefZId = refZ.axisid;

                    // Every domain of one mesh gets the same attribute value, one entry per stored
                    // domain id.
                    RSurfaceAttr[] surfaceAttrs = new RSurfaceAttr[mm.axisid_domain.Count];
                    for (int i = 0; i < surfaceAttrs.Length; i++)
                    {
                        surfaceAttrs[i] = surfaceAttr;
                    }

                    // The stored lineCount1 and axisid_SPECline are passed back unchanged, so the
                    // domain boundaries stay as they were first created.
                    int result = axDomains.BulkSetDomains(mm.axisid_domain.ToArray(), mm.lineCount1.ToArray(), mm.axisid_SPECline.ToArray(), surfaceAttrs);
                    if (result <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(result),
                            "Mesh/Domain", "Mesh Domain attributes have not been set.", "");
                }
                //We queue the mesh domain.
                else
                {
                    #region Mesh: Domains

                    RSurfaceAttr surfaceAttr = new RSurfaceAttr();

                    if (!(m.Value.material is null))
                        surfaceAttr.MaterialId = m.Value.material.GenMat(this);
                    else
                        surfaceAttr.MaterialId = Structs.Material.Default.GenMat(this);

                    if (m.Value.thickness != 0.0)
                        surfaceAttr.Thickness = m.Value.thickness;
                    else
                        surfaceAttr.Thickness = Structs.AxisMesh.Default.thickness;

                    surfaceAttr.SurfaceType = m.Value.surfaceType.t;

                    Structs.AxReference refX = m.Value.refX;
                    if (!(refX is null) && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0) surfaceAttr.RefXId = refX.axisid;

                    Structs.AxReference refZ = m.Value.refZ;
                    if (!(refZ is null) && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) surfaceAttr.RefZId = refZ.axisid;

                    MeshTopologyVertexList mtvl = m.Value.mesh.TopologyVertices;
                    int i1 = mtvl.Count;
                    Point3f[] points = new Point3f[i1];

                    for (int k = 0; k < i1; k++)
                    {
                        points[k] = mtvl.ElementAt(k);
                    }

                    RPoint3d[] p3d = new RPoint3d[i1];

                    int m1 = 0;
                    foreach (Point3f p3 in points)
                    {
                        Point3d p3d1 = p3;
                        RPoint3d p3d2 = new RPoint3d();
                        p3d2.x = p3d1.X;
                        p3d2.y = p3d1.Y;
                        p3d2.z = p3d1.Z;
                        p3d[m1] = p3d2;
                        m1++;
                    }

                    System.Array ids0 = null;
                    int resultnodes = axNodes.BulkAdd(p3d, ref ids0);
                    if (resultnodes <= 0) AddError((EGeneralError)resultnodes,
                            "Mesh/Domain", "Points of Mesh Domain(s) have not been sent.", "");

                    // Old ids are cleared before the new ones are added, so each id list reflects
                    // only this send.
                    m.Value.ClearPointIDs();
                    m.Value.AddPointIDs(ids0);
                    m.Value.ClearPointUIDs();
                    m.Value.AddPointUIDs(GetPointUIDs(ids0));

                    int[] ids = Converter.ToArray(ids0);

                    MeshFaceList mfl = m.Value.mesh.Faces;
                    List<List<int>> facesConnectedEdges = new List<List<int>>();
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        facesConnectedEdges.Add(new List<int>());
                    }

                    MeshTopologyEdgeList mtel = m.Value.mesh.TopologyEdges;
                    List<RLineData> listRLineData = new List<RLineData>();

                    for (int i = 0; i < mtel.Count; i++)
                    {
                        RLineData rld = new RLineData();
                        rld.GeomType = ELineGeomType.lgtStraightLine;
                        int[] faces = mtel.GetConnectedFaces(i);
                        // Every edge is registered with each face that uses it. An edge shared by
                        // two faces is created once as an AxisVM line and then referenced by both
                        // domains.
                        foreach (int j in faces) facesConnectedEdges[j].Add(i);
                        IndexPair ip = mtel.GetTopologyVertices(i);
                        // Topology vertex indices match positions in ids, because the nodes were
                        // added in topology vertex order. Reordering the point array would attach
                        // lines to the wrong nodes.
                        rld.NodeId1 = ids[ip.I];
                        rld.NodeId2 = ids[ip.J];
                        listRLineData.Add(rld);
                    }
                    int m3 = 0;
                    RLineData[] rldarr = new RLineData[mtel.Count];
                    foreach (RLineData rld in listRLineData)
                    {
                        rldarr[m3] = rld;
                        m3++;
                    }

                    System.Array lineids = null;
                    int resultlines = axLines.BulkAdd(rldarr, ref lineids);
                    if (resultlines <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(resultlines),
                            "Mesh/Domain", "Lines of Mesh Domain(s) have not been sent", "");

                    m.Value.ClearLineIDs();
                    m.Value.AddLineIDs(lineids);
                    m.Value.ClearLineUIDs();
                    m.Value.AddLineUIDs(GetLineUIDs(lineids));

                    m3 = 0;
                    int[] edgeids = Converter.ToArray(lineids);

                    List<int> lineCount1 = new List<int>();
                    List<int> axisid_SPECline = new List<int>();
                    List<RSurfaceAttr> surfaceAttrs = new List<RSurfaceAttr>();

                    for (int i = 0; i < mfl.Count; i++)
                    {
                        MeshFace mf = mfl.GetFace(i);
                        List<int> ints = facesConnectedEdges[i];
                        if (mf.IsQuad)
                        {
                            // Each face's edge list holds topology edge indices in ascending
                            // order, because edges are visited in index order, not in the face's
                            // boundary order. For quads the edges are therefore taken from the
                            // topology in boundary order.
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[0]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[1]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[2]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[3]]);
                            lineCount1.Add(4);
                            surfaceAttrs.Add(surfaceAttr);
                        }
                        else
                        {
                            axisid_SPECline.Add(edgeids[ints.ElementAt(0)]);
                            axisid_SPECline.Add(edgeids[ints.ElementAt(1)]);
                            axisid_SPECline.Add(edgeids[ints.ElementAt(2)]);
                            lineCount1.Add(3);
                            surfaceAttrs.Add(surfaceAttr);
                        }
                    }

                    System.Array domids = null;
                    // The lineCount1 entries split the flat axisid_SPECline array into per-face
                    // groups. With two quads and one triangle, lineCount1 is [4,4,3] and
                    // axisid_SPECline holds 11 line ids in that order.
                    int result = axDomains.BulkAdd(lineCount1.ToArray(), axisid_SPECline.ToArray(), surfaceAttrs.ToArray(), ref domids);
                    if (result <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(result),
                            "Mesh/Domain", "Mesh Domain(s) have not been sent.", "");

                    // The line groups and domain ids are stored so that a later unchanged pass can
                    // call BulkSetDomains with the same ids without recreating any geometry.
                    m.Value.lineCount1 = lineCount1.ToArray();
                    m.Value.ClearDomainIDs();
                    m.Value.AddDomainIDs(domids);
                    m.Value.ClearDomainUIDs();
                    m.Value.AddDomainUIDs(GetDomainUIDs(domids));
                    m.Value.axisid_SPECline = axisid_SPECline;
                    // A clone goes into the result, so later edits to m.Value do not change the
                    // recorded sent state.
                    result1.Add(m.Value.Clone());
                    #endregion
                }
            }

            return result1;
        }

        /// <summary>
        /// This function is the main function of the entire component, which represents
        /// all Rhino geometries in AxisVM.
        /// The function queues the geometries. If there had been no changes since the last drawing,
        /// then the appropriate AxisVM API function continues to run. Otherwise drawing operations are created
        /// for new geometries and geometries with altered geometric data.
        /// This function handles the meshedge member type of AxisVM.
        /// </summary>
        /// <param name="lista">List of Rhino geometries represented as AxisVM members.</param>
        /// <returns>Container for Rhino geometries after they are drawn.</returns>
        public List<AxisMember> DrawMeshEdges(List<AxisMesh> lista)
        {
            List<AxisMember> result1 = new List<AxisMember>();

            foreach (AxisMesh m in lista)
            {
                //Discard null meshes and meshedges.
                if (m is null || m.Value.mesh is null) continue;

                //We confirm only those geometries are to be sent, which are new or different from those sent in the
                //previous cycle.
                if (sendOnlyChanges &&
                    meshEdges_sent.FindAll(xx => xx.GeometryEquals(m.Value)).Count > 0)
                {
                    Structs.AxisMesh mm = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(m.Value));

                    // This array is sized by the stored line ids, one attribute entry per line
                    // created earlier.
                    RLineAttr_V161[] r1 = new RLineAttr_V161[mm.axisid_line.Count];

                    // Material and cross-section are applied only when both are present. Otherwise
                    // every edge becomes a simple line.
                    if (!(m.Value.crs is null) && !(m.Value.material is null))
                    {
                        int matid = m.Value.material.GenMat(this);
                        int crsid = m.Value.crs.GenCrs(this);


                        for (int i = 0; i < mm.axisid_line.Count; i++)
                        {
                            // Only beam, rib and truss line types carry material and section.
                            // Any other requested type is sent as a simple line.
                            if (m.Value.lineType.t == ELineType.LT_BEAM ||
                                m.Value.lineType.t == ELineType.LT_RIB ||
                                m.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                r1[i].LineType = m.Value.lineType.t;
                                r1[i].MaterialIndex = matid;
                                // The same section is used at both ends, so the member is
                                // prismatic.
                                r1[i].EndCrossSectionIndex = crsid;
                                r1[i].StartCrossSectionIndex = crsid;

                                Structs.AxReference refZ = m.Value.refZ;
                                if (!(refZ is null) && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) r1[i].Reference = refZ.axisid;
                            }
                            else
                                r1[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < mm.axisid_line.Count(); i++)
                        {
                            r1[i].LineType = ELineType.LT_SIMPLELINE;

                        }
                    }
                    int result = axLines.BulkSetAttr_V161(mm.axisid_line.ToArray(), r1);
                    if (result <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(result),
                            "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");
                }
                else
                {
                    #region Mesh: Edges
                    MeshTopologyVertexList mtvl = m.Value.mesh.TopologyVertices;
                    int i1 = mtvl.Count;
                    Point3f[] points = new Point3f[i1];

                    for (int i = 0; i < i1; i++)
                    {
                        points[i] = mtvl.ElementAt(i);
                    }

                    RPoint3d[] p3d = new RPoint3d[i1];

                    int m1 = 0;
                    foreach (Point3f p3 in points)
                    {
                        Point3d p3d1 = p3;
                        RPoint3d p3d2 = new RPoint3d();
                        p3d2.x = p3d1.X;
                        p3d2.y = p3d1.Y;
                        p3d2.z = p3d1.Z;
                        p3d[m1] = p3d2;
                        m1++;
                    }

                    System.Array ids0 = null;
                    int resultnodes = axNodes.BulkAdd(p3d, ref ids0);
                    if (resultnodes <= 0) AddError((EGeneralError)resultnodes,
                            "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.", "");

                    m.Value.ClearPointIDs();
                    m.Value.AddPointIDs(ids0);
                    m.Value.ClearPointUIDs();
                    m.Value.AddPointUIDs(GetPointUIDs(ids0));

                    int[] ids = Converter.ToArray(ids0);
                    MeshFaceList mfl = m.Value.mesh.Faces;
                    List<List<int>> facesConnectedEdges = new List<List<int>>();
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        facesConnectedEdges.Add(new List<int>());
                    }

                    MeshTopologyEdgeList mtel = m.Value.mesh.TopologyEdges;
                    List<RLineData> listRLineData = new List<RLineData>();

                    for (int i = 0; i < mtel.Count; i++)
                    {
                        RLineData rld = new RLineData();
                        rld.GeomType = ELineGeomType.lgtStraightLine;
                        int[] faces = mtel.GetConnectedFaces(i);
                        foreach (int j in faces) facesConnectedEdges[j].Add(i);
                        IndexPair ip = mtel.GetTopologyVertices(i);
                        rld.NodeId1 = ids[ip.I];
                        rld.NodeId2 = ids[ip.J];
                        listRLineData.Add(rld);
                    }
                    int m3 = 0;
                    RLineData[] rldarr = new RLineData[mtel.Count];
                    foreach (RLineData rld in listRLineData)
                    {
                        rldarr[m3] = rld;
                        m3++;
                    }

                    System.Array lineids = null;
                    int resultlines = axLines.BulkAdd(rldarr, ref lineids);
                    if (resultlines <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(resultlines),
                            "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.", "");

                    // The attributes are indexed like the topology edges, which matches the order
                    // of lineids returned by BulkAdd.
                    RLineAttr_V161[] r1 = new RLineAttr_V161[mtel.Count];

                    if (!(m.Value.crs is null) && !(m.Value.material is null))
                    {
                        int matid = m.Value.material.GenMat(this);
                        int crsid = m.Value.crs.GenCrs(this);


                        for (int i = 0; i < mtel.Count; i++)
                        {
                            if (m.Value.lineType.t == ELineType.LT_BEAM ||
                                m.Value.lineType.t == ELineType.LT_RIB ||
                                m.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                r1[i].LineType = m.Value.lineType.t;
                                r1[i].MaterialIndex = matid;
                                r1[i].EndCrossSectionIndex = crsid;
                                r1[i].StartCrossSectionIndex = crsid;

                                Structs.AxReference refZ = m.Value.refZ;
                                if (!(refZ is null) && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) r1[i].Reference = refZ.axisid;
                            }
                            else
                                r1[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < mtel.Count; i++)
                        {
                            r1[i].LineType = ELineType.LT_SIMPLELINE;

                        }
                    }
                    int result = axLines.BulkSetAttr_V161(lineids, r1);
                    if (result <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(result),
                            "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");

                    m.Value.ClearLineIDs();
                    m.Value.AddLineIDs(lineids);
                    m.Value.ClearLineUIDs();
                    m.Value.AddLineUIDs(GetLineUIDs(lineids));

                    // Face-to-edge groups are recorded for edges as well, even though no domains
                    // are created from them here.
                    int[] edgeids = Converter.ToArray(lineids);

                    List<int> lineCount1 = new List<int>();
                    List<int> axisid_SPECline = new List<int>();

                    for (int i = 0; i < mfl.Count; i++)
                    {
                        MeshFace mf = mfl.GetFace(i);
                        List<int> ints = facesConnectedEdges[i];
                        if (mf.IsQuad)
                        {
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[0]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[1]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[2]]);
                            axisid_SPECline.Add(edgeids[mtel.GetEdgesForFace(i)[3]]);
                            lineCount1.Add(4);
                        }
                        else
                        {
                            axisid_SPECline.Add(edgeids[ints.ElementAt(0)]);
                            axisid_SPECline.Add(edgeids[ints.ElementAt(1)]);
                            axisid_SPECline.Add(edgeids[ints.ElementAt(2)]);
                            lineCount1.Add(3);
                        }
                    }

                    m.Value.lineCount1 = lineCount1.ToArray();
                    m.Value.axisid_SPECline = axisid_SPECline;
                    result1.Add(m.Value.Clone());
                    #endregion
                }
            }

            return result1;
        }

        /// <summary>
        /// Moves and scales all AxisVMNode objects found in a specified group of items.
        /// </summary>
        /// <param name="lista1">Grasshopper list parameter representing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM node ids of all points found in the group.</param>
        public void DrawPoints_JP(List<AxisPoint> lista1, Array ids)
        {
            List<RPoint3d> listPoints = new List<RPoint3d>();
            foreach (AxisPoint m in lista1)
            {
                List<Point3d> listP3d = m.Value.point;
                foreach (Point3d p3d in listP3d)
                {
                    RPoint3d r = new RPoint3d();
                    r.x = p3d.X;
                    r.y = p3d.Y;
                    r.z = p3d.Z;
                    listPoints.Add(r);
                }
            }
            // The ids must list nodes in the same order the points are flattened here: items in
            // list order, then points within each item.
            axNodes.BulkSetNodeCoord(ids, listPoints.ToArray());
        }

        /// <summary>
        /// Moves and scales all AxisVMLine objects found in a specified group of items.
        /// </summary>
        /// <param name="lista123">Grasshopper list parameter containing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM start and end point ids of all lines found in the group.</param>
        public void DrawLines_JP(List<AxisLine> lista123, Array ids)
        {
            List<RPoint3d> listPoints = new List<RPoint3d>();
            foreach (AxisLine m in lista123)
            {
                List<Curve> listCurves = m.Value.line;

                // The start points of all curves of an item are added first, followed by all of
                // their end points. The ids are expected in that same order.
                RPoint3d[] rp3d = new RPoint3d[listCurves.Count];
                RPoint3d[] rp3d1 = new RPoint3d[listCurves.Count];

                List<RLineData> listrld = new List<RLineData>();

                int i = 0;
                foreach (Curve crv in listCurves)
                {
                    // Only valid lines, arcs and circles contribute coordinates.
                    if (!(crv.IsLinear() || crv.IsArc() || crv.IsCircle()) || !crv.IsValid) continue;
                    RPoint3d r = new RPoint3d
                    {
                        x = crv.PointAtStart.X,
                        y = crv.PointAtStart.Y,
                        z = crv.PointAtStart.Z
                    };
                    RPoint3d r1 = new RPoint3d
                    {
                        x = crv.PointAtEnd.X,
                        y = crv.PointAtEnd.Y,
                        z = crv.PointAtEnd.Z
                    };
                    rp3d[i] = r;
                    rp3d1[i] = r1;
                    i++;
                }
                listPoints.AddRange(rp3d.Take(i));
                listPoints.AddRange(rp3d1.Take(i));
            }
            axNodes.BulkSetNodeCoord(ids, listPoints.ToArray());
        }

        /// <summary>
        /// Moves and scales all AxisVMSurface objects found in a specified group of items.
        /// </summary>
        /// <param name="lista">Grasshopper list parameter containing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM point ids of all surfaces found in the group.</param>
        public void DrawMeshSurfaces_JP(List<AxisMesh> lista, Array ids)
        {
            // Points are flattened in topology vertex order for each mesh, which is the order the
            // nodes were created in when the mesh was first sent.
            List<RPoint3d> listPoints = new List<RPoint3d>();
            foreach (AxisMesh m in lista)
            {
                MeshTopologyVertexList mtvl = m.Value.mesh.TopologyVertices;
                int i1 = mtvl.Count;
                Point3f[] points = new Point3f[i1];

                for (int i = 0; i < i1; i++)
                {
                    points[i] = mtvl.ElementAt(i);
                }

                RPoint3d[] p3d = new RPoint3d[i1];

                int m1 = 0;
                foreach (Point3f p3 in points)
                {
                    Point3d p3d1 = p3;
                    RPoint3d p3d2 = new RPoint3d();
                    p3d2.x = p3d1.X;
                    p3d2.y = p3d1.Y;
                    p3d2.z = p3d1.Z;
                    p3d[m1] = p3d2;
                    m1++;
                }

                listPoints.AddRange(p3d);
            }
            axNodes.BulkSetNodeCoord(ids, listPoints.ToArray());
        }

        /// <summary>
        /// Moves and scales all AxisVM mesh domain objects found in a specified group of items.
        /// </summary>
        /// <param name="lista">Grasshopper list parameter containing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM point ids of all mesh domains found in the group.</param>
        public void DrawMeshDomains_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> listPoints = new List<RPoint3d>();
            foreach (AxisMesh m in lista)
            {
                MeshTopologyVertexList mtvl = m.Value.mesh.TopologyVertices;
                int i1 = mtvl.Count;
                Point3f[] points = new Point3f[i1];

                for (int i = 0; i < i1; i++)
                {
                    points[i] = mtvl.ElementAt(i);
                }

                RPoint3d[] p3d = new RPoint3d[i1];

                int m1 = 0;
                foreach (Point3f p3 in points)
                {
                    Point3d p3d1 = p3;
                    RPoint3d p3d2 = new RPoint3d();
                    p3d2.x = p3d1.X;
                    p3d2.y = p3d1.Y;
                    p3d2.z = p3d1.Z;
                    p3d[m1] = p3d2;
                    m1++;
                }

                listPoints.AddRange(p3d);
            }
            axNodes.BulkSetNodeCoord(ids, listPoints.ToArray());
        }

        /// <summary>
        /// Moves and scales all AxisVM mesh edge objects found in a specified group of items.
        /// </summary>
        /// <param name="lista">Grasshopper list parameter containing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM point ids of all mesh edges found in the group.</param>
        public void DrawMeshEdges_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> listPoints = new List<RPoint3d>();
            foreach (AxisMesh m in lista)
            {
                MeshTopologyVertexList mtvl = m.Value.mesh.TopologyVertices;
                int i1 = mtvl.Count;
                Point3f[] points = new Point3f[i1];

                for (int i = 0; i < i1; i++)
                {
                    points[i] = mtvl.ElementAt(i);
                }

                RPoint3d[] p3d = new RPoint3d[i1];

                int m1 = 0;
                foreach (Point3f p3 in points)
                {
                    Point3d p3d1 = p3;
                    RPoint3d p3d2 = new RPoint3d();
                    p3d2.x = p3d1.X;
                    p3d2.y = p3d1.Y;
                    p3d2.z = p3d1.Z;
                    p3d[m1] = p3d2;
                    m1++;
                }

                listPoints.AddRange(p3d);
            }
            axNodes.BulkSetNodeCoord(ids, listPoints.ToArray());
        }

        /// <summary>
        /// Moves and scales all AxisVMDomain objects found in a specified group of items.
        /// </summary>
        /// <param name="lista">Grasshopper list parameter containing the selected group of items.</param>
        /// <param name="ids">Integer list of the AxisVM point ids of all domains found in the group.</param>
        public void DrawDomains_JP(List<AxisDomain> lista, Array ids)
        {
            List<RPoint3d> listRP3d = new List<RPoint3d>();
            foreach (AxisDomain m in lista)
            {
                // Empty or open outlines are skipped, so they contribute no coordinates. The ids
                // must leave them out as well.
                if (m.Value.polyline.Count == 0 ||
                    !Converter.IsClosedCurveList(m.Value.polyline))
                    continue;

                List<Point3d> p3dl = new List<Point3d>();

                // Each boundary segment contributes only its start point. On a closed outline the
                // end point repeats the next segment's start.
                foreach (Curve crv in m.Value.polyline) p3dl.Add(crv.PointAtStart);

                // Hole vertices follow the outer boundary vertices, one start point per segment.
                foreach (PolyCurve plc in m.Value.holes)
                {
                    for (int i = 0; i < plc.SegmentCount; i++) p3dl.Add(plc.SegmentCurve(i).PointAtStart);
                }

                RPoint3d[] rar = new RPoint3d[p3dl.Count];
                int i2 = 0;
                foreach (Point3d p3d in p3dl)
                {
                    RPoint3d r = new RPoint3d();
                    r.x = p3d.X;
                    r.y = p3d.Y;
                    r.z = p3d.Z;
                    rar[i2] = r;
                    i2++;
                }
                listRP3d.AddRange(rar);
            }
            axNodes.BulkSetNodeCoord(ids, listRP3d.ToArray());
        }
    }
}
