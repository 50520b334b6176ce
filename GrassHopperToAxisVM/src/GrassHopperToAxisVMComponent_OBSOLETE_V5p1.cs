/*
 * Sends Grasshopper geometry held in the older point, line and mesh wrappers to an AxisVM model,
 * and returns clones of those wrappers with the new AxisVM indices and UIDs written into them.
 * Each method walks its input list and skips null entries. It then builds in stages: nodes first,
 * then lines built from the returned node indices, then members, surfaces or domains built from
 * the returned line indices, so each stage needs the index array of the stage before it. When
 * sendOnlyChanges is set, a line or mesh whose geometry matches an entry in lines_sent,
 * meshSurfaces_sent or meshDomains_sent gets only its attributes set again on the existing AxisVM
 * objects. Each bulk call's result is checked, a non-positive result goes to AddError, and the
 * method body carries on with the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using Rhino.Geometry.Collections;
using System.Drawing;
using Grasshopper.Kernel.Types;
using Rhino;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        /// <summary>
        /// Adds the points of each non-null point wrapper to AxisVM with one bulk node call per
        /// wrapper, without checking earlier sends. The result holds one clone per non-null input
        /// wrapper, taken after its point IDs and UIDs have been replaced.
        /// </summary>
        public List<Structs.AxisMember> DrawPoints(List<AxisPoint_OBSOLETE_V5p0> lista1)
            {
            List<Structs.AxisMember> OLD_AxisMemberList = new List<Structs.AxisMember>();

            // Drawing nodes (points).
            foreach (AxisPoint_OBSOLETE_V5p0 axisPointGoo in lista1)
            {
                // Null entries are skipped and produce no entry in the returned list.
                if (axisPointGoo == null) continue;

                // The array has one AxisVM point per Rhino point. The counter j_1 keeps the array
                // slot in step with the foreach order, so slot k holds point k of the wrapper.
                AxisVM.RPoint3d[] DataList1 = new AxisVM.RPoint3d[axisPointGoo.Value.point.Count];

                int j_1 = 0;
                foreach (Point3d point3d1 in axisPointGoo.Value.point)
                {
                    AxisVM.RPoint3d rp = new AxisVM.RPoint3d
                    {
                        x = point3d1.X,
                        y = point3d1.Y,
                        z = point3d1.Z
                    };
                    DataList1[j_1] = rp;
                    j_1++;
                }

                System.Array IdxList1 = null;
                // BulkAdd fills IdxList1 with node indices for the array it was given. A result of
                // zero or less counts as failure, and its value is cast to a general error code
                // for AddError.
                int iResult1 = axNodes.BulkAdd(DataList1, ref IdxList1);

                if (iResult1 <= 0)
                {
                    AddError((AxisVM.EGeneralError)iResult1, "Point",
                        "Points have not been sent.");
                }

                // Old IDs and UIDs are cleared before the new ones are added, so a wrapper sent
                // again does not keep indices from an earlier send. The UIDs are looked up from
                // the same index array.
                axisPointGoo.Value.ClearPointIDs();
                axisPointGoo.Value.AddPointIDs(IdxList1);
                axisPointGoo.Value.ClearPointUIDs();
                axisPointGoo.Value.AddPointUIDs(GetPointUIDs(IdxList1));
                // The clone is taken after the IDs are written, so the returned entry carries the
                // new node indices.
                OLD_AxisMemberList.Add(axisPointGoo.Value.Clone());
            }
            // Drawing of nodes (points) is done.

            return OLD_AxisMemberList;
        }

        /// <summary>
        /// Sends line wrappers in one of two ways. A wrapper whose geometry equals an entry in
        /// lines_sent, with sendOnlyChanges on, reuses that entry's IDs, gets its member or line
        /// attributes set again, and is not added to the returned list. Any other wrapper gets new
        /// nodes, new lines and, for beam, rib and truss types, new structural members, and a clone
        /// of it is returned.
        /// </summary>
        public List<Structs.AxisMember> DrawLines(List<AxisLine_OBSOLETE_V5p0> linesToSend) // OLD FUNCTION
        {
            List<Structs.AxisMember> OLD_AxisMemberList = new List<Structs.AxisMember>();
            //// Drawing lines.
            foreach (AxisLine_OBSOLETE_V5p0 lineToSend in linesToSend)
            {
                if (lineToSend == null) continue;

                // FindAll(...).Count > 0 only tests whether a match exists. The Find and FindIndex
                // calls below repeat the same GeometryEquals search to get the first match and its
                // position.
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    Structs.AxisLine_OBSOLETE_V5p0 axisLine = (Structs.AxisLine_OBSOLETE_V5p0)lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    int lineCloned_index = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));

                    // The incoming wrapper takes over the point, line and UID lists of the stored
                    // line, so the attribute calls below address the AxisVM objects made by the
                    // earlier send.
                    lineToSend.Value.axisid_point = axisLine.axisid_point;
                    lineToSend.Value.axisid_line = axisLine.axisid_line;
                    lineToSend.Value.axisUID_point = axisLine.axisUID_point;
                    lineToSend.Value.axisUID_line = axisLine.axisUID_line;

                    // SetAttr
                    AxisVM.RLineAttr_V161 LineAttr = new AxisVM.RLineAttr_V161();
                    // Beam, rib and truss are handled as structural members. Spring, gap and cable
                    // get their attributes set on the lines themselves. Any other type only raises
                    // an error.
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_BEAM
                        || lineToSend.Value.lineType.t == ELineType.LT_RIB
                        || lineToSend.Value.lineType.t == ELineType.LT_TRUSS)
                    {
                        // SetLineExtended fills LineAttr through ref before the loop, so every
                        // member made for this wrapper below gets the same attribute value, one
                        // BulkSetMembers_V161 call per member.
                        SetLineExtended(lineToSend.Value, ref LineAttr);

                        // Create Structure Members.
                        // CreateMember, AddAttr.
                        foreach (int axisid_line in lineToSend.Value.axisid_line)
                        {
                            // CreateMember
                            Array data = (new List<int> { axisid_line }).ToArray();
                            Array data1 = null;

                            // Each AxisVM line gets its own member, built from a one-element line
                            // array. When IndexOf returns a positive index for that array, that
                            // member is reused. Otherwise Add creates one and IndexOf is asked
                            // again for its index.
                            if (axMembers.IndexOf(data) > 0)
                            {
                                data1 = (new List<int> { axMembers.IndexOf(data) }).ToArray();
                            }
                            else
                            {
                                int iResult = axMembers.Add(data);

                                if (iResult <= 0)
                                {
                                    AddError(
                                    Converter.GetErrorEnumMember<AxisVM.EMembersError>(iResult),
                                    "Line", "Structural members have not been created.");
                                }
                                else
                                {
                                    data1 = (new List<int> { axMembers.IndexOf(data) }).ToArray();
                                }
                            }

                            System.Array dataLineAttr = (new List<AxisVM.RLineAttr_V161> { LineAttr }).ToArray();

                            // AddAttr
                            int iResult2 = axMembers.BulkSetMembers_V161(data1, dataLineAttr);
                            if (iResult2 <= 0)
                            {
                                AddError(
                                Converter.GetErrorEnumMember<AxisVM.EMembersError>(iResult2),
                                "Line", "Member attributes have not been set.");
                            }
                        }
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING)
                    {
                        // SetLineSpring and SetLineGap fill LineAttr through ref. The attribute
                        // reaches the lines only in the spring/gap/cable block further down.
                        SetLineSpring(lineToSend.Value, ref LineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref LineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        // A cable needs only its line type; no other field of LineAttr is set for
                        // it.
                        LineAttr.LineType = ELineType.LT_CABLE;
                    }
                    else
                    {
                        // Other line types only raise this error. Because they do not match the
                        // spring/gap/cable test either, no attribute is written for them.
                        AddError(null, "Line",
                            "the selected Line Type is invalid for this operation.");
                    }

                    // spring, gap, coupling
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING
                    || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP
                    || lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        // SetAttr
                        List<AxisVM.RLineAttr_V161> lla1_2 = new List<AxisVM.RLineAttr_V161>();

                        // Adds one copy of LineAttr per stored line ID, so the ID array and the
                        // attribute array passed to BulkSetAttr_V161 are the same length. For
                        // example, a wrapper holding three lines sends three IDs and three equal
                        // attributes.
                        for (int i = 0; i < axisLine.axisid_line.Count(); i++)
                        {
                            lla1_2.Add(LineAttr);
                        }

                        // The stored entry is replaced by a clone of the incoming wrapper, so
                        // lines_sent holds the latest attributes for that geometry. This happens
                        // only for spring, gap and cable types.
                        lines_sent[lineCloned_index] = lineToSend.Value.Clone();

                        int iResult = axLines.BulkSetAttr_V161(axisLine.axisid_line.ToArray(), lla1_2.ToArray());
                        if (iResult <= 0)
                        {
                            AddError(
                                Converter.GetErrorEnumMember<AxisVM.ELineError>(iResult),
                                "Line", "Line attributes have not been set.");
                        }
                    }
                }
                else
                {
                    // Drawing points.
                    List<Line> LineList = lineToSend.Value.line;
                    // Start points and end points go into two parallel arrays sized by the number
                    // of lines, so slot i of each array belongs to line i.
                    AxisVM.RPoint3d[] DataList1 = new AxisVM.RPoint3d[LineList.Count];
                    AxisVM.RPoint3d[] DataList2 = new AxisVM.RPoint3d[LineList.Count];
                    List<AxisVM.RLineData> lrld = new List<AxisVM.RLineData>();

                    int j_1 = 0;
                    foreach (Line line3d in LineList)
                    {
                        AxisVM.RPoint3d rp1 = new AxisVM.RPoint3d
                        {
                            x = line3d.FromX,
                            y = line3d.FromY,
                            z = line3d.FromZ
                        };

                        AxisVM.RPoint3d rp2 = new AxisVM.RPoint3d
                        {
                            x = line3d.ToX,
                            y = line3d.ToY,
                            z = line3d.ToZ
                        };
                        DataList1[j_1] = rp1;
                        DataList2[j_1] = rp2;
                        j_1++;
                    }

                    System.Array IdxList1 = null;
                    System.Array IdxList2 = null;
                    // There are two bulk node calls. The first returns the start-node indices in
                    // IdxList1, the second the end-node indices in IdxList2.
                    int iResult1 = axNodes.BulkAdd(DataList1, ref IdxList1);
                    axNodes.BulkAdd(DataList2, ref IdxList2);

                    if (iResult1 <= 0)
                    {
                        AddError(
                            (AxisVM.EGeneralError)iResult1, "Line",
                            "Points of the line have not been sent.");
                    }

                    // Point IDs end up as all start nodes followed by all end nodes. For two lines
                    // A–C and B–D the list is the indices of A, B, C, D, and the UIDs follow the
                    // same order.
                    lineToSend.Value.ClearPointIDs();
                    lineToSend.Value.AddPointIDs(IdxList1);
                    lineToSend.Value.AddPointIDs(IdxList2);
                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(IdxList1));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(IdxList2));

                    // Drawing lines.
                    int[] nodeNumber1 = Converter.ToArray(IdxList1);
                    // Converting both index arrays to int lets line i join nodeNumber1[i] to
                    // nodeNumber2[i], keeping each line's start and end paired.
                    int[] nodeNumber2 = Converter.ToArray(IdxList2);

                    for (int i = 0; i < LineList.Count; i++)
                    {
                        AxisVM.RLineData rld = new AxisVM.RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine,
                            NodeId1 = nodeNumber1[i],
                            NodeId2 = nodeNumber2[i]
                        };

                        lrld.Add(rld);
                    }

                    System.Array IdxList3 = null;
                    // IdxList3 receives the AxisVM line indices, one per RLineData, and they
                    // become the wrapper's line IDs below.
                    int iResult2 = axLines.BulkAdd(lrld.ToArray(), ref IdxList3);
                    if (iResult2 <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<AxisVM.ELineError>(iResult2),
                            "Line", "Lines have not been sent.");
                    }

                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(IdxList3);
                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(IdxList3));
                    // Member IDs and UIDs are cleared here and refilled only in the beam, rib and
                    // truss branch, so other line types are returned with empty member lists.
                    lineToSend.Value.ClearMemberIDs();
                    lineToSend.Value.ClearMemberUIDs();

                    // SetAttr
                    AxisVM.RLineAttr_V161 LineAttr = new AxisVM.RLineAttr_V161();
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_BEAM
                        || lineToSend.Value.lineType.t == ELineType.LT_RIB
                        || lineToSend.Value.lineType.t == ELineType.LT_TRUSS)
                    {
                        SetLineExtended(lineToSend.Value, ref LineAttr);

                        // Create Structure Members.
                        // CreateMember, AddAttr.
                        foreach (int axisid_line in lineToSend.Value.axisid_line)
                        {
                            // CreateMember
                            Array data = (new List<int> { axisid_line }).ToArray();
                            Array data1 = null;

                            // In this branch a member is added for every new line ID without
                            // looking for an existing one. Its index, found by IndexOf, and its
                            // UID are appended to the wrapper.
                            int iResult = axMembers.Add(data);
                            int iResultMemberIndex = axMembers.IndexOf(data);
                            lineToSend.Value.AddMemberIDs(iResultMemberIndex);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(iResultMemberIndex));

                            if (iResult <= 0)
                            {
                                AddError(
                                Converter.GetErrorEnumMember<AxisVM.EMembersError>(iResult),
                                "Line", "Structural members have not been created.");
                            }
                            else
                            {
                                // Attributes are set only after a successful Add, one member at a
                                // time, using the LineAttr shared by the whole wrapper.
                                data1 = (new List<int> { iResultMemberIndex }).ToArray();
                                System.Array dataLineAttr = (new List<AxisVM.RLineAttr_V161> { LineAttr }).ToArray();

                                // AddAttr
                                int iResult4 = axMembers.BulkSetMembers_V161(data1, dataLineAttr);
                                if (iResult4 <= 0)
                                {
                                    AddError(
                                    Converter.GetErrorEnumMember<AxisVM.EMembersError>(iResult4),
                                    "Line", "Member attributes have not been set.");
                                }
                            }
                        }
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                    {
                        SetLineSpring(lineToSend.Value, ref LineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref LineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        LineAttr.LineType = ELineType.LT_CABLE;
                    }
                    else
                    {
                        AddError(null, "Line",
                            "The selected Line Type is invalid for this operation.");
                    }

                    // spring, gap, cable
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING
                    || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP
                    || lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        // SetAttr
                        List<AxisVM.RLineAttr_V161> lla1_2 = new List<AxisVM.RLineAttr_V161>();

                        // This uses the same pairing as the matched branch: one LineAttr per newly
                        // created line ID, sent in a single BulkSetAttr_V161 call.
                        for (int i = 0; i < lineToSend.Value.axisid_line.Count(); i++)
                        {
                            lla1_2.Add(LineAttr);
                        }

                        int iResult = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), lla1_2.ToArray());
                        if (iResult <= 0)
                        {
                            AddError(
                                Converter.GetErrorEnumMember<AxisVM.ELineError>(iResult),
                                "Line", "Line attributes have not been set.");
                        }
                    }

                    // Each wrapper that reached the new-geometry branch is returned as a clone
                    // carrying its new point, line and member IDs.
                    OLD_AxisMemberList.Add(lineToSend.Value.Clone());
                }
            }
            return OLD_AxisMemberList;
        }
        //// Drawing lines is done.

        public List<Structs.AxisMember> DrawMeshSurfaces(List<AxisMesh_OBSOLETE_V5p0> lista)
        {    
            // Turns each mesh wrapper into AxisVM plate surfaces. Topology vertices become nodes,
            // topology edges become lines, and each face becomes a surface bounded by three or
            // four of those lines. Wrappers matched in meshSurfaces_sent under sendOnlyChanges
            // only get their surface attributes reset and are not returned.
            List<Structs.AxisMember> OLD_AxisMemberList = new List<Structs.AxisMember>();
            // Drawing mesh surfaces.
            foreach (AxisMesh_OBSOLETE_V5p0 x_1 in lista)
            {
                // A null wrapper and a wrapper without a mesh are both skipped.
                if (x_1 == null || x_1.Value.mesh == null) continue;
                Structs.AxisMesh axisMesh = null;
                // SurfAttr is built the same way in both branches: the wrapper's material (or the
                // default material) through GenMat, the wrapper's thickness (or the default
                // thickness when it is exactly zero), and the plate type.
                AxisVM.RSurfaceAttr SurfAttr = new AxisVM.RSurfaceAttr();
                if (sendOnlyChanges && meshSurfaces_sent.FindAll(xx => xx.GeometryEquals(x_1.Value)).Count > 0)
                {
                    axisMesh = (Structs.AxisMesh)meshSurfaces_sent.Find(xx => xx.GeometryEquals(x_1.Value));

                    // Set SurfAttr.
                    // Material.
                    if (x_1.Value.material != null)
                    {
                        SurfAttr.MaterialId = GenMat(x_1.Value.material);
                    }
                    else
                    {
                        SurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    // Thickness.
                    if (x_1.Value.thickness != 0)
                    {
                        SurfAttr.Thickness = x_1.Value.thickness;
                    }
                    else
                    {
                        SurfAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    // Type.
                    SurfAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    // DataList is the array held by the matched mesh, not a copy, so setting Attr
                    // here also changes the stored surface data. The stored surface IDs and this
                    // array are then sent together to BulkSetSurfaces.
                    AxisVM.RSurface[] DataList = axisMesh.rSurfaceDataList;

                    for (int i = 0; i < DataList.Length; i++)
                    {
                        DataList[i].Attr = SurfAttr;
                    }

                    // A non-positive result is reported as a surfaces error. No IDs on the wrapper
                    // are changed in this branch.
                    int iResult = axSurfaces.BulkSetSurfaces(axisMesh.axisid_meshSurface.ToArray(), DataList);
                    if (iResult <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(iResult),
                            "Mesh/Surface", "Mesh Surface attributes have not been set.");
                    }
                }

                else
                {
                    // Set SurfAttr.
                    // Material.
                    if (x_1.Value.material != null)
                    {
                        SurfAttr.MaterialId = GenMat(x_1.Value.material);
                    }
                    else
                    {
                        SurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    // Thickness.
                    if (x_1.Value.thickness != 0)
                    {
                        SurfAttr.Thickness = x_1.Value.thickness;
                    }
                    else
                    {
                        SurfAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    // Type.
                    SurfAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    // Drawing Points.
                    MeshTopologyVertexList mtvl = x_1.Value.mesh.TopologyVertices;

                    // let's get the number of vertices we need to send.
                    int vertCount = mtvl.Count;

                    // fill an array with Point3d objects
                    Point3f[] vertices = new Point3f[vertCount];

                    // and fill the array with the point objects.
                    for (int i = 0; i < vertCount; i++)
                        vertices[i] = mtvl.ElementAt(i);

                    // let's prepare the input parameters. first, we prepare an array of RPoints3d
                    // structures to define the first vertices of all the lines.
                    AxisVM.RPoint3d[] DataList = new AxisVM.RPoint3d[vertCount];

                    // this is a simple array conversion.
                    int j1 = 0;
                    // Topology vertices are used rather than raw mesh vertices, so a corner shared
                    // by several faces becomes a single node. Slot k of DataList is topology
                    // vertex k, and each Point3f is widened to Point3d before its coordinates are
                    // copied.
                    foreach (Point3f point1 in vertices)
                    {
                        var trans1 = (Point3d)point1;
                        AxisVM.RPoint3d rp1 = new AxisVM.RPoint3d
                        {
                            x = trans1.X,
                            y = trans1.Y,
                            z = trans1.Z
                        };
                        DataList[j1] = rp1;
                        j1++;
                    }

                    System.Array IdxList = null;
                    int iResult1 = axNodes.BulkAdd(DataList, ref IdxList);

                    if (iResult1 <= 0)
                    {
                        AddError((AxisVM.EGeneralError)iResult1, "Mesh/Surface",
                            "Points of Mesh Surface(s) have not been sent.");
                    }

                    x_1.Value.ClearPointIDs();
                    x_1.Value.AddPointIDs(IdxList);
                    x_1.Value.ClearPointUIDs();
                    x_1.Value.AddPointUIDs(GetPointUIDs(IdxList));
                    // nodeNumbers maps a topology vertex index to its AxisVM node index. The edge
                    // loop below relies on this to join the right nodes.
                    int[] nodeNumbers = Converter.ToArray(IdxList);

                    // Drawing Lines.
                    MeshFaceList mfl = x_1.Value.mesh.Faces;
                    // One empty list per face is created before the edge loop, so every face index
                    // returned by GetConnectedFaces has a list ready to receive edge indices.
                    List<List<int>> faceIDToLines = new List<List<int>>();
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        faceIDToLines.Add(new List<int>());
                    }

                    MeshTopologyEdgeList mtel = x_1.Value.mesh.TopologyEdges;

                    List<AxisVM.RLineData> lld = new List<AxisVM.RLineData>();
                    // Each topology edge becomes exactly one straight line, so an edge shared by
                    // two faces is sent once and used by both surfaces. Because edges are visited
                    // in order, faceIDToLines[f] ends up listing the edges of face f in ascending
                    // edge index.
                    for (int i = 0; i < mtel.Count; i++)
                    {
                        AxisVM.RLineData rld = new AxisVM.RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine
                        };

                        // get the ID of the two faces that are connected to this edge.
                        int[] lFaces = mtel.GetConnectedFaces(i);

                        // track the edge index on each of the incident face arrays.
                        foreach (int lFace in lFaces)
                        {
                            // Each face connected to edge i gets i appended. A border edge reaches
                            // one face; a shared edge reaches each face that uses it.
                            faceIDToLines[lFace].Add(i);
                        }

                        // get the index pair for the vertices incident to this edge.
                        IndexPair ip = mtel.GetTopologyVertices(i);

                        // add the indices of these vertices to the node number array.
                        rld.NodeId1 = nodeNumbers[ip.I];
                        rld.NodeId2 = nodeNumbers[ip.J];
                        lld.Add(rld);
                    }

                    // let's prepare the input parameters. first, we prepare an array of RPoint3ds
                    // structures to define the first vertices of all the lines.
                    int j2 = 0;
                    // lld already holds one RLineData per edge in edge order. Copying it into an
                    // array of mtel.Count entries keeps entry i of the bulk call equal to edge i.
                    AxisVM.RLineData[] DataList1 = new AxisVM.RLineData[mtel.Count];

                    // this is a simple array conversion.
                    foreach (AxisVM.RLineData rld in lld)
                    {
                        DataList1[j2] = rld;
                        j2++;
                    }

                    System.Array IdxList1 = null;
                    int iResult3 = axLines.BulkAdd(DataList1, ref IdxList1);

                    if (iResult3 <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<AxisVM.ELineError>(iResult3),
                            "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.");
                    }

                    x_1.Value.ClearLineIDs();
                    x_1.Value.AddLineIDs(IdxList1);
                    x_1.Value.ClearLineUIDs();
                    x_1.Value.AddLineUIDs(GetLineUIDs(IdxList1));

                    // lineNumbers maps a topology edge index to its AxisVM line index, just as
                    // nodeNumbers does for vertices.
                    int[] lineNumbers = Converter.ToArray(IdxList1);

                    // Drawing Mesh Surfaces.
                    List<int> lineIdx = new List<int>();
                    // lineIdx collects the boundary line indices of all faces back to back, and N
                    // records how many belong to each face. For a quad followed by a triangle, N
                    // is [4, 3] and lineIdx has seven entries, the first four belonging to the
                    // quad.
                    List<int> N = new List<int>();
                    List<AxisVM.RSurface> lsd = new List<AxisVM.RSurface>();
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        Rhino.Geometry.MeshFace F;
                        List<int> connectedLines;
                        
                        AxisVM.RSurface RSA = new AxisVM.RSurface();
                        RSA.Attr = SurfAttr;

                        F = mfl.GetFace(i);
                        connectedLines = faceIDToLines[i];

                        // For a quad, the edges are taken in the order they run around the face,
                        // so they give a closed loop.
                        if (F.IsQuad == true)
                        {
                            // For a quad, the ascending list from faceIDToLines is replaced by the
                            // edges from GetEdgesForFace.
                            connectedLines = mtel.GetEdgesForFace(i).ToList();
                            RSA.LineIndex1 = lineNumbers[connectedLines.ElementAt(0)];
                            RSA.LineIndex2 = lineNumbers[connectedLines.ElementAt(1)];
                            RSA.LineIndex3 = lineNumbers[connectedLines.ElementAt(2)];
                            RSA.LineIndex4 = lineNumbers[connectedLines.ElementAt(3)];
                            RSA.N = 4;
                            RSA.DomainIndex = 0;
                            lineIdx.Add(RSA.LineIndex1);
                            lineIdx.Add(RSA.LineIndex2);
                            lineIdx.Add(RSA.LineIndex3);
                            lineIdx.Add(RSA.LineIndex4);
                            N.Add(4);
                        }
                        else
                        {
                            // A face whose IsQuad is false is treated as a triangle and keeps the
                            // first three entries of faceIDToLines[i], in ascending edge index
                            // order.
                            RSA.LineIndex1 = lineNumbers[connectedLines.ElementAt(0)];
                            RSA.LineIndex2 = lineNumbers[connectedLines.ElementAt(1)];
                            RSA.LineIndex3 = lineNumbers[connectedLines.ElementAt(2)];
                            RSA.N = 3;
                            RSA.DomainIndex = 0;
                            lineIdx.Add(RSA.LineIndex1);
                            lineIdx.Add(RSA.LineIndex2);
                            lineIdx.Add(RSA.LineIndex3);
                            N.Add(3);
                        }


                        lsd.Add(RSA);
                    }
                    j1 = 0;

                    // DataList2 has one slot per face and lsd holds one surface per face, so the
                    // copy fills it completely.
                    AxisVM.RSurface[] DataList2 = new AxisVM.RSurface[mfl.Count];

                    foreach (AxisVM.RSurface rsa in lsd)
                    {
                        DataList2[j1] = rsa;
                        j1++;
                    }

                    System.Array IdxList2 = null;
                    // IdxList2 receives one AxisVM surface index per face, and these become the
                    // wrapper's surface IDs below.
                    int iResult = axSurfaces.BulkAdd(DataList2, ref IdxList2);
                    if (iResult <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(iResult),
                            "Mesh/Surface", "Mesh Surface(s) have not been sent.");
                    }

                    // The surface array, the per-face line counts and the flat line list are kept
                    // on the wrapper. The matched branch of this method later reuses
                    // rSurfaceDataList from a stored mesh.
                    x_1.Value.rSurfaceDataList = DataList2;
                    x_1.Value.lineCount1 = N.ToArray();
                    x_1.Value.axisid_SPECline = lineIdx;

                    x_1.Value.ClearMeshSurfaceIDs();
                    x_1.Value.AddMeshSurfaceIDs(IdxList2);
                    x_1.Value.ClearMeshSurfaceUIDs();
                    x_1.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(IdxList2));
                    OLD_AxisMemberList.Add(x_1.Value.Clone());
                }
            }
            ////////////////////////////////////////////////////////////////////////////////////////////////
            //// Drawing mesh surfaces is done.

            return OLD_AxisMemberList;
        }

            // Drawing mesh domains.
        public List<Structs.AxisMember> DrawMeshDomains(List<AxisMesh_OBSOLETE_V5p0> lista)
        {
            // Follows the same path as DrawMeshSurfaces, turning the mesh into nodes and lines.
            // Here, though, the faces become AxisVM domains, created in one bulk call from the
            // flat line list and the per-face counts. Wrappers matched in meshDomains_sent under
            // sendOnlyChanges only get their domain attributes reset and are not returned.
            List<Structs.AxisMember> OLD_AxisMemberList = new List<Structs.AxisMember>();
            foreach (AxisMesh_OBSOLETE_V5p0 x_1 in lista)
            {
                if (x_1 == null || x_1.Value.mesh == null) continue;
                Structs.AxisMesh axisMesh = null;
                // DomAttr is filled with the same material, thickness and plate type rules as
                // SurfAttr in DrawMeshSurfaces.
                AxisVM.RSurfaceAttr DomAttr = new AxisVM.RSurfaceAttr();

                if (sendOnlyChanges && meshDomains_sent.FindAll(xx => xx.GeometryEquals(x_1.Value)).Count > 0)
                {
                    axisMesh = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(x_1.Value));

                    // Set DomAttr.
                    // Material.
                    if (x_1.Value.material != null)
                    {
                        DomAttr.MaterialId = GenMat(x_1.Value.material);
                    }
                    else
                    {
                        DomAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    // Thickness.
                    if (x_1.Value.thickness != 0)
                    {
                        DomAttr.Thickness = x_1.Value.thickness;
                    }
                    else
                    {
                        DomAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    // Type.
                    DomAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    // Makes one copy of DomAttr per stored domain ID. It is passed to
                    // BulkSetDomains with the stored lineCount1 and axisid_SPECline, so those
                    // values come from the same earlier send as the domain IDs.
                    AxisVM.RSurfaceAttr[] DataList = new AxisVM.RSurfaceAttr[axisMesh.axisid_domain.Count];

                    for (int i = 0; i < DataList.Length; i++)
                    {
                        DataList[i] = DomAttr;
                    }

                    int iResult = axDomains.BulkSetDomains(
                        axisMesh.axisid_domain.ToArray(),
                        axisMesh.lineCount1.ToArray<int>(),
                        axisMesh.axisid_SPECline.ToArray(),
                        DataList);

                    if (iResult <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(iResult),
                            "Mesh/Domain", "Mesh Domain attributes have not been set.");
                    }
                }

                else
                {
                    // Set DomAttr.
                    // Material.
                    if (x_1.Value.material != null)
                    {
                        DomAttr.MaterialId = GenMat(x_1.Value.material);
                    }
                    else
                    {
                        DomAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    // Thickness.
                    if (x_1.Value.thickness != 0)
                    {
                        DomAttr.Thickness = x_1.Value.thickness;
                    }
                    else
                    {
                        DomAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    // Type.
                    DomAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    // Drawing Points.
                    MeshTopologyVertexList mtvl = x_1.Value.mesh.TopologyVertices;

                    // let's get the number of vertices we need to send.
                    int vertCount = mtvl.Count;

                    // fill an array with Point3d objects
                    Point3f[] vertices = new Point3f[vertCount];

                    // and fill the array with the point objects.
                    for (int i = 0; i < vertCount; i++)
                        vertices[i] = mtvl.ElementAt(i);

                    // let's prepare the input parameters. first, we prepare an array of RPoints3d
                    // structures to define the first vertices of all the lines.
                    AxisVM.RPoint3d[] DataList = new AxisVM.RPoint3d[vertCount];

                    // this is a simple array conversion.
                    int j1 = 0;
                    // Nodes are created as in DrawMeshSurfaces: one node per topology vertex, with
                    // slot k holding vertex k.
                    foreach (Point3f point1 in vertices)
                    {
                        var trans1 = (Point3d)point1;
                        AxisVM.RPoint3d rp1 = new AxisVM.RPoint3d
                        {
                            x = trans1.X,
                            y = trans1.Y,
                            z = trans1.Z
                        };
                        DataList[j1] = rp1;
                        j1++;
                    }

                    System.Array IdxList = null;
                    int iResult1 = axNodes.BulkAdd(DataList, ref IdxList);

                    if (iResult1 <= 0)
                    {
                        AddError((AxisVM.EGeneralError)iResult1, "Mesh/Domain",
                            "Points of Mesh Domain(s) have not been sent.");
                    }

                    x_1.Value.ClearPointIDs();
                    x_1.Value.AddPointIDs(IdxList);
                    x_1.Value.ClearPointUIDs();
                    x_1.Value.AddPointUIDs(GetPointUIDs(IdxList));
                    int[] nodeNumbers = Converter.ToArray(IdxList);

                    // Drawing Lines.
                    MeshFaceList mfl = x_1.Value.mesh.Faces;
                    List<List<int>> faceIDToLines = new List<List<int>>();
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        faceIDToLines.Add(new List<int>());
                    }

                    MeshTopologyEdgeList mtel = x_1.Value.mesh.TopologyEdges;

                    List<AxisVM.RLineData> lld = new List<AxisVM.RLineData>();
                    // As for surfaces, each edge is sent once as a line and its index is recorded
                    // for every face it touches.
                    for (int i = 0; i < mtel.Count; i++)
                    {
                        AxisVM.RLineData rld = new AxisVM.RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine
                        };

                        // get the ID of the two faces that are connected to this edge.
                        int[] lFaces = mtel.GetConnectedFaces(i);

                        // track the edge index on each of the incident face arrays.
                        foreach (int lFace in lFaces)
                        {
                            faceIDToLines[lFace].Add(i);
                        }

                        // get the index pair for the vertices incident to this edge.
                        IndexPair ip = mtel.GetTopologyVertices(i);

                        // add the indices of these vertices to the node number array.
                        rld.NodeId1 = nodeNumbers[ip.I];
                        rld.NodeId2 = nodeNumbers[ip.J];
                        lld.Add(rld);
                    }

                    // let's prepare the input parameters. first, we prepare an array of RPoint3ds
                    // structures to define the first vertices of all the lines.
                    int j2 = 0;
                    AxisVM.RLineData[] DataList1 = new AxisVM.RLineData[mtel.Count];

                    // this is a simple array conversion.
                    foreach (AxisVM.RLineData rld in lld)
                    {
                        DataList1[j2] = rld;
                        j2++;
                    }

                    System.Array IdxList1 = null;
                    int iResult3 = axLines.BulkAdd(DataList1, ref IdxList1);

                    if (iResult3 <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<AxisVM.ELineError>(iResult3),
                            "Mesh/Domain", "Lines of Mesh Domain(s) have not been sent");
                    }

                    x_1.Value.ClearLineIDs();
                    x_1.Value.AddLineIDs(IdxList1);
                    x_1.Value.ClearLineUIDs();
                    x_1.Value.AddLineUIDs(GetLineUIDs(IdxList1));

                    int[] lineNumbers = Converter.ToArray(IdxList1);

                    // Drawing Mesh Domains.
                    List<int> lineIdx = new List<int>();
                    List<int> N = new List<int>();
                    List<AxisVM.RSurfaceAttr> lsad = new List<AxisVM.RSurfaceAttr>();

                    // No RSurface is built here. Each face only adds its line indices to lineIdx,
                    // its line count to N and one DomAttr to lsad, so lsad ends with one attribute
                    // per face.
                    for (int i = 0; i < mfl.Count; i++)
                    {
                        Rhino.Geometry.MeshFace F;
                        List<int> connectedLines;

                        F = mfl.GetFace(i);
                        connectedLines = faceIDToLines[i];

                        if (F.IsQuad == true)
                        {
                            connectedLines = mtel.GetEdgesForFace(i).ToList();
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(0)]);
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(1)]);
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(2)]);
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(3)]);
                            N.Add(4);
                            lsad.Add(DomAttr);
                        }

                        else
                        {
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(0)]);
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(1)]);
                            lineIdx.Add(lineNumbers[connectedLines.ElementAt(2)]);
                            N.Add(3);
                            lsad.Add(DomAttr);
                        }
                    }

                    System.Array IdxList2 = null;
                    // The three arrays are laid out in step. With N = [4, 3], the first four
                    // entries of lineIdx belong to face 0 and the next three to face 1, each with
                    // one DomAttr. IdxList2 receives the new domain indices.
                    int iResult = axDomains.BulkAdd(N.ToArray(), lineIdx.ToArray(), lsad.ToArray(), ref IdxList2);
                    if (iResult <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<AxisVM.EDomainsError>(iResult),
                            "Mesh/Domain", "Mesh Domain(s) have not been sent.");
                    }

                    // The counts, domain IDs, UIDs and flat line list stored here are what the
                    // matched branch of a later call passes to BulkSetDomains.
                    x_1.Value.lineCount1 = N.ToArray();
                    x_1.Value.ClearDomainIDs();
                    x_1.Value.AddDomainIDs(IdxList2);
                    x_1.Value.ClearDomainUIDs();
                    x_1.Value.AddDomainUIDs(GetDomainUIDs(IdxList2));
                    x_1.Value.axisid_SPECline = lineIdx;
                    OLD_AxisMemberList.Add(x_1.Value.Clone());
                }
            }
            return OLD_AxisMemberList;
            ////////////////////////////////////////////////////////////////////////////////////////////////
            //// Drawing mesh domains is done.
        }
    }
}
