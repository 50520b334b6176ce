/*
 * Sends Rhino and Grasshopper geometry held in wrapper objects into an AxisVM model and records
 * the IDs the model returns. Each method follows the same order: it adds nodes first, then lines
 * between those nodes, then surfaces or domains built from those lines. For lines and meshes, when
 * sendOnlyChanges is set and an input's geometry equals an object in lines_sent, meshSurfaces_sent
 * or meshDomains_sent, the IDs stored on that earlier object are reused and only attributes are
 * rewritten. The methods share the axNodes, axLines, axMembers, axSurfaces and axDomains
 * collections and report each non-positive API result through AddError.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Collections;

using static GrassHopperToAxisVM.Structs;

using AxisVM;
using Converter = GrassHopperToAxisVM.Converter;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        #region additional code
        #region Draw
        /// <summary>
        /// Makes one axNodes.BulkAdd call per input item, covering all of that item's points, then
        /// stores the returned IDs and UIDs on the item. The result holds one clone per non-null
        /// item. Unlike the line and mesh methods, this one does not consult sendOnlyChanges, so
        /// every call creates new nodes.
        /// </summary>
        public List<AxisMember> DrawPoints(List<AxisPoint_OBSOLETE_V5p0> lista1)
        {
            List<AxisMember> returnedList1 = new List<AxisMember>();

            foreach (var pointToSend in lista1)
            {
                // Null entries are skipped and produce nothing in the returned list.
                if (pointToSend == null) continue;

                #region send Points
                // The array is sized to the item's point count and filled in list order, so the
                // i-th returned node ID belongs to the i-th point; an item with 3 points yields 3
                // IDs.
                RPoint3d[] rPoint3dArray = new RPoint3d[pointToSend.Value.point.Count];
                int index = 0;
                foreach (var point in pointToSend.Value.point)
                {
                    RPoint3d rPoint3d = new RPoint3d
                    {
                        x = point.X,
                        y = point.Y,
                        z = point.Z
                    };

                    rPoint3dArray[index] = rPoint3d;
                    index++;
                }

                Array pointIDs = null;
                // pointIDs comes back through the ref parameter, and a result of zero or less
                // counts as failure. The error is reported, but the code still goes on to store
                // whatever pointIDs holds.
                int errorID = axNodes.BulkAdd(rPoint3dArray, ref pointIDs);
                if (errorID <= 0) AddError((EGeneralError)errorID, "Point", "Points have not been sent.");
                #endregion

                #region save pointIDs
                // Clearing before adding keeps IDs from an earlier send of the same wrapper from
                // piling up next to the new ones.
                pointToSend.Value.ClearPointIDs();
                pointToSend.Value.AddPointIDs(pointIDs);

                pointToSend.Value.ClearPointUIDs();
                // The UIDs are looked up from the same pointIDs, so the ID list and the UID list
                // line up entry for entry.
                pointToSend.Value.AddPointUIDs(GetPointUIDs(pointIDs));
                #endregion

                // The clone is taken after the IDs are stored, so the returned object carries the
                // new IDs.
                returnedList1.Add(pointToSend.Value.Clone());
            }

            return returnedList1;
        }

        /// <summary>
        /// Turns each line item either into new nodes, lines and, for truss, beam and rib types,
        /// structural members, or, when it matches an already sent line, into attribute updates on
        /// the existing objects. Only items that take the new-geometry path are added to the
        /// returned list.
        /// </summary>
        public List<AxisMember> DrawLines(List<AxisLine_OBSOLETE_V5p0> linesToSend)
        {
            // These ID arrays are declared once, outside the loop, and each BulkAdd call refills
            // them by ref for the current item.
            Array pointIDs1 = null, pointIDs2 = null, lineIDs = null;
            List<AxisMember> returnedList1 = new List<AxisMember>();

            foreach (var lineToSend in linesToSend)
            {
                if (lineToSend == null) continue;

                #region change Attr Only
                // A match means at least one entry in lines_sent has equal geometry. In that case
                // no nodes or lines are added, and the stored IDs are reused.
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    // Find and FindIndex both return the first match, so objectToSendAgain and
                    // geometryIndex refer to the same entry in lines_sent.
                    var objectToSendAgain = (Structs.AxisLine_OBSOLETE_V5p0)lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    var geometryIndex = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));

                    //set lineToSend to same id as objektToSendAgain
                    lineToSend.Value.axisid_point = objectToSendAgain.axisid_point;
                    // Copying every ID and UID list from the earlier object makes the input point
                    // at the model objects that already exist. The later attribute calls and the
                    // lines_sent update depend on these IDs.
                    lineToSend.Value.axisid_line = objectToSendAgain.axisid_line;

                    lineToSend.Value.axisUID_point = objectToSendAgain.axisUID_point;
                    lineToSend.Value.axisUID_line = objectToSendAgain.axisUID_line;

                    #region set Member Line attribute
                    // One attribute record is built from the input's line type and is then shared
                    // by all of its lines or members.
                    RLineAttr_V161 rAttr = new RLineAttr_V161();

                    // Truss, beam and rib lines get their attributes through structural members.
                    // Each stored line ID is handled on its own, using a one-element index array.
                    if (lineToSend.Value.lineType.t == ELineType.LT_TRUSS ||
                        lineToSend.Value.lineType.t == ELineType.LT_BEAM ||
                        lineToSend.Value.lineType.t == ELineType.LT_RIB)
                    {
                        SetLineExtended(lineToSend.Value, ref rAttr);

                        foreach (var item in lineToSend.Value.axisid_line)
                        {
                            var indexArray = new int[] { item };
                            int[] memberIndices = null;

                            // An IndexOf result above zero is treated as an existing member for
                            // that line, and its index is reused. Any other result leads to a new
                            // member being added.
                            if (axMembers.IndexOf(indexArray) > 0)
                            {
                                memberIndices = new int[] { axMembers.IndexOf(indexArray) };
                            }
                            else
                            {
                                // A result of zero or less from Add is reported. In that case
                                // memberIndices keeps its null value when it reaches
                                // BulkSetMembers_V161 below.
                                var addedindex = axMembers.Add(indexArray);

                                if (addedindex <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMembersError>(addedindex), "Line", "Structural members have not been created.");
                                else
                                    memberIndices = new int[] { axMembers.IndexOf(indexArray) };
                            }

                            // The call takes parallel arrays of member indices and attributes,
                            // each of length one here.
                            var MemberAttr = new RLineAttr_V161[] { rAttr };
                            var errorID = axMembers.BulkSetMembers_V161(memberIndices, MemberAttr);
                            if (errorID <= 0) AddError(Converter.GetErrorEnumMember<EMembersError>(errorID), "Line", "Member attributes have not been set.");
                        }
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                    {
                        // Spring, gap and cable types only fill rAttr in this chain. They are
                        // written to the lines in the block further down.
                        SetLineSpring(lineToSend.Value, ref rAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref rAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        rAttr.LineType = ELineType.LT_CABLE;
                    }
                    else
                    {
                        // For any other line type nothing is written in this branch, and only an
                        // error is recorded.
                        AddError(null, "Line", "the selected Line Type is invalid for this operation.");
                    }
                    #endregion

                    #region set Line attribute
                    // The bulk call needs one attribute per line ID, so rAttr is repeated. An item
                    // with 3 stored line IDs produces 3 identical entries.
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING ||
                        lineToSend.Value.lineType.t == ELineType.LT_GAP ||
                        lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        var lineAttrList = new List<RLineAttr_V161>();
                        for (int lineLenght = 0; lineLenght < lineToSend.Value.axisid_line.Count(); lineLenght++)
                        {
                            lineAttrList.Add(rAttr);
                        }
                        // The stored copy in lines_sent is replaced, so the next comparison works
                        // against the latest attributes while keeping the same geometry and IDs.
                        lines_sent[geometryIndex] = lineToSend.Value.Clone();
                        // The line IDs come from the earlier object, which match the ones just
                        // copied onto lineToSend.
                        var errorID = axLines.BulkSetAttr_V161(objectToSendAgain.axisid_line.ToArray(), lineAttrList.ToArray());
                        if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errorID), "Line", "Line attributes have not been set.");
                    }
                    #endregion
                }
                #endregion

                else
                {
                    // New geometry: each Rhino line becomes two fresh nodes and one straight line
                    // between them.
                    var wantedLines = lineToSend.Value.line;

                    #region convert to RPoint3d
                    // Start points and end points go into two parallel arrays, so index i in both
                    // belongs to the i-th input line.
                    RPoint3d[] rPoint3d1 = new RPoint3d[wantedLines.Count];
                    RPoint3d[] rPoint3d2 = new RPoint3d[wantedLines.Count];
                    var lineData = new List<RLineData>();
                    int index = 0;
                    foreach (var lines in wantedLines)
                    {
                        RPoint3d rPoint3dFrom = new RPoint3d
                        {
                            x = lines.FromX,
                            y = lines.FromY,
                            z = lines.FromZ
                        };

                        RPoint3d rPoint3dTo = new RPoint3d
                        {
                            x = lines.ToX,
                            y = lines.ToY,
                            z = lines.ToZ
                        };

                        rPoint3d1[index] = rPoint3dFrom;
                        rPoint3d2[index] = rPoint3dTo;
                        index++;
                    }
                    #endregion

                    #region send Points of line
                    // Two bulk calls follow. For 2 lines, pointIDs1 holds the 2 start nodes and
                    // pointIDs2 the 2 end nodes, and line i later joins pointIDs1[i] to
                    // pointIDs2[i]. Only the first call's result is checked.
                    var errorID = axNodes.BulkAdd(rPoint3d1, ref pointIDs1);
                    axNodes.BulkAdd(rPoint3d2, ref pointIDs2);
                    if (errorID <= 0) AddError((EGeneralError)errorID, "Line", "Points of the line have not been sent.");
                    #endregion

                    #region save pointIDs
                    // The point ID list holds every start node first and then every end node, and
                    // the UIDs follow the same order.
                    lineToSend.Value.ClearPointIDs();
                    lineToSend.Value.AddPointIDs(pointIDs1);
                    lineToSend.Value.AddPointIDs(pointIDs2);

                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(pointIDs1));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(pointIDs2));
                    #endregion

                    #region combine pointIDs
                    // Converter.ToArray turns the returned Array objects into indexable integer
                    // arrays, which supply the node pairs for each line.
                    var pointIDs1_int = Converter.ToArray(pointIDs1);
                    var pointIDs2_int = Converter.ToArray(pointIDs2);
                    // This builds one straight-line record per input line, in input order, so
                    // lineIDs from the next call line up with the input lines.
                    for (int i = 0; i < wantedLines.Count; i++)
                    {
                        RLineData lineData1 = new RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine,
                            NodeId1 = pointIDs1_int[i],
                            NodeId2 = pointIDs2_int[i]
                        };
                        lineData.Add(lineData1);
                    }
                    #endregion

                    #region send Lines
                    errorID = axLines.BulkAdd(lineData.ToArray(), ref lineIDs);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errorID), "Line", "Lines have not been sent.");
                    #endregion

                    #region save lineIDs
                    // Line IDs are stored before the attribute step, which walks axisid_line.
                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(lineIDs);

                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(lineIDs));
                    #endregion

                    #region set Line attribute
                    // A fresh attribute record is used here, so nothing from an earlier item
                    // carries over.
                    var geoAttr = new RLineAttr_V161();
                    if (lineToSend.Value.lineType.t == ELineType.LT_TRUSS ||
                        lineToSend.Value.lineType.t == ELineType.LT_BEAM ||
                        lineToSend.Value.lineType.t == ELineType.LT_RIB)
                    {
                        SetLineExtended(lineToSend.Value, ref geoAttr);

                        // Each new line gets its own member through Add. The member index is then
                        // found with IndexOf, and the attributes are set on that member alone.
                        foreach (var item in lineToSend.Value.axisid_line)
                        {
                            var indexArray1 = new int[] { item };
                            int[] memberIndices = null;

                            var addError = axMembers.Add(indexArray1);
                            if (addError <= 0)
                                AddError(Converter.GetErrorEnumMember<EMembersError>(addError), "Line", "Structural members have not been created.");
                            else
                            {
                                memberIndices = new int[] { axMembers.IndexOf(indexArray1) };

                                var memberAttr = new RLineAttr_V161[] { geoAttr };
                                var errorID2 = axMembers.BulkSetMembers_V161(memberIndices, memberAttr);
                                if (errorID2 <= 0) AddError(Converter.GetErrorEnumMember<EMembersError>(errorID2), "Line", "Member attributes have not been set.");
                            }
                        }
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                    {
                        SetLineSpring(lineToSend.Value, ref geoAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref geoAttr);
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        geoAttr.LineType = ELineType.LT_CABLE;
                    }
                    else
                    {
                        // The lines and nodes have already been created at this point, so an
                        // invalid type leaves geometry in the model that has no type attributes.
                        AddError(null, "Line", "The selected Line Type is invalid for this operation.");
                    }

                    // Truss, beam and rib types get their attributes through members above.
                    // Only spring, gap and cable types have their attributes written to the lines
                    // directly.
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING ||
                        lineToSend.Value.lineType.t == ELineType.LT_GAP ||
                        lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        // The attribute is repeated once per stored line ID, matching the length
                        // of the ID array passed with it.
                        var lineAttrList = new List<RLineAttr_V161>();
                        for (int lineLenght = 0; lineLenght < lineToSend.Value.axisid_line.Count(); lineLenght++)
                        {
                            lineAttrList.Add(geoAttr);
                        }

                        errorID = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), lineAttrList.ToArray());
                        if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errorID), "Line", "Line attributes have not been set.");
                    }
                    #endregion

                    // The returned clone carries the node IDs, line IDs and their UIDs set above.
                    returnedList1.Add(lineToSend.Value.Clone());
                }
            }

            return returnedList1;
        }

        /// <summary>
        /// Sends each mesh either as new nodes, edge lines and one plate surface per face, or, when
        /// it matches an entry in meshSurfaces_sent, as an attribute update on the surfaces sent
        /// earlier. Only newly sent meshes are added to the returned list.
        /// </summary>
        public List<AxisMember> DrawMeshSurfaces(List<AxisMesh_OBSOLETE_V5p0> lista)
        {
            List<AxisMember> returnedList1 = new List<AxisMember>();

            #region Set MeshSurface Material
            //_________MESH
            foreach (var meshToSend in lista)
            {
                // A null item or an item without a mesh is skipped.
                if (meshToSend == null || meshToSend.Value.mesh == null) continue;

                // On a geometry match, no nodes, lines or surfaces are added. The surface records
                // kept on the earlier object are reused with new attributes.
                if (sendOnlyChanges && meshSurfaces_sent.FindAll(x => x.GeometryEquals(meshToSend.Value)).Count > 0)
                {
                    var objectToSendAgain = (Structs.AxisMesh_OBSOLETE_V5p0)meshSurfaces_sent.Find(x => x.GeometryEquals(meshToSend.Value));

                    #region MeshSurface Attributes
                    RSurfaceAttr rSurfAttr = new RSurfaceAttr();
                    // A missing material falls back to the default material, and GenMat turns
                    // either one into the material ID used by the model.
                    if (meshToSend.Value.material != null)
                    {
                        rSurfAttr.MaterialId = GenMat(meshToSend.Value.material);
                    }
                    else
                    {
                        rSurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    // A thickness of exactly zero is read as unset and replaced by the default
                    // thickness.
                    if (meshToSend.Value.thickness != 0)
                    {
                        rSurfAttr.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        rSurfAttr.Thickness = Structs.AxisMesh_OBSOLETE_V5p0.Default.thickness;
                    }

                    // Every surface is sent as a plate, whatever the input.
                    rSurfAttr.SurfaceType = ESurfaceType.ST_PLATE;
                    #endregion

                    #region Set attribute
                    // This is the array kept on the earlier object, so setting Attr here changes
                    // that stored array as well as the records sent in the bulk call.
                    var rSurfArray = objectToSendAgain.rSurfaceDataList;

                    for (int i = 0; i < rSurfArray.Length; i++)
                    {
                        rSurfArray[i].Attr = rSurfAttr;
                    }

                    // Surface IDs and surface records are passed as parallel lists. Both come from
                    // the same earlier send, so they have matching length and order.
                    var errorID = axSurfaces.BulkSetSurfaces(objectToSendAgain.axisid_meshSurface.ToArray(), rSurfArray);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ESurfacesError>(errorID), "Mesh/Surface", "Mesh Surface attributes have not been set.");
                    #endregion
                }
                else
                {
                    #region MeshSurface Attributes
                    // New geometry: the attribute record is built the same way as in the reuse
                    // branch above.
                    RSurfaceAttr rSurfAttr = new RSurfaceAttr();
                    if (meshToSend.Value.material != null)
                    {
                        rSurfAttr.MaterialId = GenMat(meshToSend.Value.material);
                    }
                    else
                    {
                        rSurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    if (meshToSend.Value.thickness != 0)
                    {
                        rSurfAttr.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        rSurfAttr.Thickness = Structs.AxisMesh_OBSOLETE_V5p0.Default.thickness;
                    }

                    rSurfAttr.SurfaceType = ESurfaceType.ST_PLATE;
                    #endregion

                    #region send Points of MeshSurface
                    // Topology vertices combine coincident mesh vertices. Each one becomes exactly
                    // one node, so faces that share a corner also share its node.
                    var verticesCollection = meshToSend.Value.mesh.TopologyVertices;
                    var verticesCount = verticesCollection.Count;
                    var pointList = new Point3f[verticesCount];
                    for (int meshVerticesIndex = 0; meshVerticesIndex < verticesCount; meshVerticesIndex++)
                    {
                        pointList[meshVerticesIndex] = verticesCollection.ElementAt(meshVerticesIndex);
                    }

                    RPoint3d[] rPoint3d = new RPoint3d[verticesCount];
                    int index = 0;
                    foreach (var point in pointList)
                    {
                        // Mesh vertices are single-precision Point3f values, and they are widened
                        // to Point3d before being copied into the model's point type.
                        Point3d point3d = (Point3d)point;
                        RPoint3d rPoint3d1 = new RPoint3d
                        {
                            x = point3d.X,
                            y = point3d.Y,
                            z = point3d.Z
                        };

                        rPoint3d[index] = rPoint3d1;
                        index++;
                    }

                    // The node IDs come back in topology-vertex order, so pointID[v] is the node
                    // for topology vertex v.
                    Array pointIDs = null;
                    var errorID = axNodes.BulkAdd(rPoint3d, ref pointIDs);
                    if (errorID <= 0) AddError((EGeneralError)errorID, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.");
                    #endregion

                    #region save pointIDs
                    meshToSend.Value.ClearPointIDs();
                    meshToSend.Value.AddPointIDs(pointIDs);

                    meshToSend.Value.ClearPointUIDs();
                    meshToSend.Value.AddPointUIDs(GetPointUIDs(pointIDs));
                    #endregion

                    var pointID = Converter.ToArray(pointIDs);

                    #region Faces
                    var faceCollection = meshToSend.Value.mesh.Faces;

                    //edge indices of each face
                    List<List<int>> faceNumbersOfVertices = new List<List<int>>();
                    // This keeps one list per face. The edge loop below adds to each list the
                    // indices of the topology edges that touch that face.
                    for (int index1 = 0; index1 < faceCollection.Count; index1++)
                    {
                        faceNumbersOfVertices.Add(new List<int>());
                    }
                    #endregion

                    #region Edges/New Lines
                    var lineCollection = meshToSend.Value.mesh.TopologyEdges;
                    var lineCount = lineCollection.Count;
                    var lineData = new List<RLineData>();

                    // Each topology edge becomes one straight line between the nodes of its two
                    // end vertices. For two triangles sharing a side there are 5 edges and 5
                    // lines, and the shared edge index goes into both faces' lists.
                    for (int meshLinesIndex = 0; meshLinesIndex < lineCount; meshLinesIndex++)
                    {
                        RLineData lineToSend = new RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine
                        };

                        // Edge indices are added in increasing order, so each face's list ends up
                        // sorted by edge index.
                        var connectedFaces = lineCollection.GetConnectedFaces(meshLinesIndex);
                        foreach (var connectedFace in connectedFaces)
                        {
                            faceNumbersOfVertices[connectedFace].Add(meshLinesIndex);
                        }

                        var pointIndexes = lineCollection.GetTopologyVertices(meshLinesIndex);
                        lineToSend.NodeId1 = pointID[pointIndexes.I];
                        lineToSend.NodeId2 = pointID[pointIndexes.J];

                        lineData.Add(lineToSend);
                    }
                    // This copies the list into an array of exactly lineCount entries for the bulk
                    // call.
                    index = 0;
                    var lineData2 = new RLineData[lineCount];
                    foreach (var line in lineData)
                    {
                        lineData2[index] = line;
                        index++;
                    }
                    #endregion

                    #region send Lines for MeshSurface
                    Array lineIDs = null;
                    errorID = axLines.BulkAdd(lineData2, ref lineIDs);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errorID), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.");
                    #endregion

                    #region save lineIDs
                    meshToSend.Value.ClearLineIDs();
                    meshToSend.Value.AddLineIDs(lineIDs);

                    meshToSend.Value.ClearLineUIDs();
                    meshToSend.Value.AddLineUIDs(GetLineUIDs(lineIDs));
                    #endregion

                    #region combine SurfaceIndices, LineIndices
                    // lineIndexAscending collects the line IDs of all faces one after another, and
                    // lineCountList records how many of those IDs belong to each face.
                    List<int> lineIndexAscending = new List<int>();
                    List<int> lineCountList = new List<int>();
                    // lineIDsIntArray[e] is the model line ID for topology edge e, because lines
                    // were sent in edge order.
                    var lineIDsIntArray = Converter.ToArray(lineIDs);

                    List<RSurface> rSurfaces = new List<RSurface>();

                    #region save SPEC Lines
                    for (int i = 0; i < faceCollection.Count; i++)
                    {
                        var meshFace = faceCollection.GetFace(i);
                        var faceVertices = faceNumbersOfVertices[i];
                        var rSurface = new RSurface
                        {
                            Attr = rSurfAttr
                        };
                        // Quad faces use four edges and N = 4, while every other face is handled
                        // as a triangle with three edges and N = 3.
                        if (meshFace.IsQuad)
                        {
                            // Quad faces take their edges in the order they run around the face
                            // boundary, so the four lines form a closed loop.
                            faceVertices = lineCollection.GetEdgesForFace(i).ToList();
                            rSurface.LineIndex1 = lineIDsIntArray[faceVertices.ElementAt(0)];
                            rSurface.LineIndex2 = lineIDsIntArray[faceVertices.ElementAt(1)];
                            rSurface.LineIndex3 = lineIDsIntArray[faceVertices.ElementAt(2)];
                            rSurface.LineIndex4 = lineIDsIntArray[faceVertices.ElementAt(3)];
                            rSurface.N = 4;
                            // Every surface is created with domain index 0.
                            rSurface.DomainIndex = 0;

                            // The flat list takes the quad's four line IDs in boundary order. For
                            // a quad followed by a triangle, lineCountList becomes {4, 3} and the
                            // flat list holds 7 IDs.
                            lineIndexAscending.Add(rSurface.LineIndex1);
                            lineIndexAscending.Add(rSurface.LineIndex2);
                            lineIndexAscending.Add(rSurface.LineIndex3);
                            lineIndexAscending.Add(rSurface.LineIndex4);
                            lineCountList.Add(4);
                        }
                        else
                        {
                            // Triangles take their three edges from the per-face list, in
                            // ascending edge index order. With only three edges, every pair among
                            // them shares a vertex.
                            rSurface.LineIndex1 = lineIDsIntArray[faceVertices.ElementAt(0)];
                            rSurface.LineIndex2 = lineIDsIntArray[faceVertices.ElementAt(1)];
                            rSurface.LineIndex3 = lineIDsIntArray[faceVertices.ElementAt(2)];
                            rSurface.N = 3;
                            rSurface.DomainIndex = 0;

                            lineIndexAscending.Add(rSurface.LineIndex1);
                            lineIndexAscending.Add(rSurface.LineIndex2);
                            lineIndexAscending.Add(rSurface.LineIndex3);
                            lineCountList.Add(3);
                        }

                        rSurfaces.Add(rSurface);
                    }
                    #endregion
                    #endregion

                    // This copies the list into an array with one surface per mesh face, in face
                    // order.
                    var rSurfaces1 = new RSurface[faceCollection.Count];
                    index = 0;
                    foreach (var rSurface in rSurfaces)
                    {
                        rSurfaces1[index] = rSurface;
                        index++;
                    }

                    #region sending MeshSurface
                    // The returned surface IDs follow face order, so ID i belongs to face i.
                    Array meshSurfaceIDs = null;
                    errorID = axSurfaces.BulkAdd(rSurfaces1, ref meshSurfaceIDs);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ESurfacesError>(errorID), "Mesh/Surface", "Mesh Surface(s) have not been sent.");
                    #endregion

                    // The surface records are kept for the reuse branch, which writes new
                    // attributes into them and sends them with BulkSetSurfaces.
                    meshToSend.Value.rSurfaceDataList = rSurfaces1;
                    meshToSend.Value.lineCount1 = lineCountList.ToArray();           //SPEC
                    // The per-face counts and flat line ID list are stored on the mesh for later
                    // domain updates, which read them back as lineCount1 and axisid_SPECline.
                    meshToSend.Value.axisid_SPECline = lineIndexAscending;          //SPEC

                    #region save meshSurfaceIDs
                    // Surface IDs and UIDs are replaced rather than added to, so they describe
                    // only this send.
                    meshToSend.Value.ClearMeshSurfaceIDs();
                    meshToSend.Value.AddMeshSurfaceIDs(meshSurfaceIDs);

                    meshToSend.Value.ClearMeshSurfaceUIDs();
                    meshToSend.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(meshSurfaceIDs));
                    #endregion

                    returnedList1.Add(meshToSend.Value.Clone());
                }
            }
            #endregion

            return returnedList1;
        }

        /// <summary>
        /// Sends each mesh either as nodes, edge lines and domains built from face edge loops, or,
        /// when it matches an entry in meshDomains_sent, as an attribute update on the domains sent
        /// earlier. Node and line creation follows the same steps as DrawMeshSurfaces. Only newly
        /// sent meshes are added to the returned list.
        /// </summary>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh_OBSOLETE_V5p0> lista)
        {
            List<AxisMember> returnedList1 = new List<AxisMember>();

            #region MeshDomain

            foreach (var meshToSend in lista)
            {
                if (meshToSend == null || meshToSend.Value.mesh == null) continue;

                // Matching here uses meshDomains_sent, which is separate from the list used for
                // surfaces, so the same mesh can be a surface match without being a domain match.
                if (sendOnlyChanges && meshDomains_sent.FindAll(x => x.GeometryEquals(meshToSend.Value)).Count > 0)
                {
                    var objectToSendAgain = (Structs.AxisMesh_OBSOLETE_V5p0)meshDomains_sent.Find(x => x.GeometryEquals(meshToSend.Value));

                    #region MeshDomain Attributes
                    RSurfaceAttr rSurfAttr = new RSurfaceAttr();
                    if (meshToSend.Value.material != null)
                    {
                        rSurfAttr.MaterialId = GenMat(meshToSend.Value.material);
                    }
                    else
                    {
                        rSurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    if (meshToSend.Value.thickness != 0)
                    {
                        rSurfAttr.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        rSurfAttr.Thickness = Structs.AxisMesh_OBSOLETE_V5p0.Default.thickness;
                    }

                    rSurfAttr.SurfaceType = ESurfaceType.ST_PLATE;
                    #endregion

                    #region Set attribute
                    // One attribute per stored domain ID, all equal, so the attribute array
                    // matches the length of the domain ID array.
                    var rSurfArray = new RSurfaceAttr[objectToSendAgain.axisid_domain.Count];

                    for (int i = 0; i < rSurfArray.Length; i++)
                    {
                        rSurfArray[i] = rSurfAttr;
                    }

                    // The update sends the stored domain IDs together with the per-face line
                    // counts and flat line ID list saved when the domains were created, so the
                    // domain boundaries stay the same and only the attributes change.
                    var errorID = axDomains.BulkSetDomains(objectToSendAgain.axisid_domain.ToArray(), objectToSendAgain.lineCount1.ToArray(), objectToSendAgain.axisid_SPECline.ToArray(), rSurfArray);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(errorID), "Mesh/Domain", "Mesh Domain attributes have not been set.");
                    #endregion
                }
                else
                {
                    #region MeshDomain Attributes
                    // New geometry: nodes and edge lines are created exactly as in the surface
                    // method, and domains are built from the same edge lists afterwards.
                    RSurfaceAttr rSurfAttr = new RSurfaceAttr();
                    if (meshToSend.Value.material != null)
                    {
                        rSurfAttr.MaterialId = GenMat(meshToSend.Value.material);
                    }
                    else
                    {
                        rSurfAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                    }

                    if (meshToSend.Value.thickness != 0)
                    {
                        rSurfAttr.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        rSurfAttr.Thickness = Structs.AxisMesh_OBSOLETE_V5p0.Default.thickness;
                    }

                    rSurfAttr.SurfaceType = ESurfaceType.ST_PLATE;
                    #endregion

                    #region send Points of MeshSurface
                    // Each topology vertex becomes one node, so pointID[v] below is the node of
                    // topology vertex v.
                    var verticesCollection = meshToSend.Value.mesh.TopologyVertices;
                    var verticesCount = verticesCollection.Count;
                    var pointList = new Point3f[verticesCount];
                    for (int meshVerticesIndex = 0; meshVerticesIndex < verticesCount; meshVerticesIndex++)
                    {
                        pointList[meshVerticesIndex] = verticesCollection.ElementAt(meshVerticesIndex);
                    }

                    RPoint3d[] rPoint3d = new RPoint3d[verticesCount];
                    int index = 0;
                    foreach (var point in pointList)
                    {
                        Point3d point3d = (Point3d)point;
                        RPoint3d rPoint3d1 = new RPoint3d
                        {
                            x = point3d.X,
                            y = point3d.Y,
                            z = point3d.Z
                        };

                        rPoint3d[index] = rPoint3d1;
                        index++;
                    }

                    // The node IDs come back in topology-vertex order, which the edge lines below
                    // rely on.
                    Array pointIDs = null;
                    var errorID = axNodes.BulkAdd(rPoint3d, ref pointIDs);
                    if (errorID <= 0) AddError((EGeneralError)errorID, "Mesh/Domain", "Points of Mesh Domain(s) have not been sent.");
                    #endregion

                    #region save pointIDs
                    meshToSend.Value.ClearPointIDs();
                    meshToSend.Value.AddPointIDs(pointIDs);

                    meshToSend.Value.ClearPointUIDs();
                    meshToSend.Value.AddPointUIDs(GetPointUIDs(pointIDs));
                    #endregion

                    var pointID = Converter.ToArray(pointIDs);

                    #region Faces
                    // One edge list is created per face and filled while the topology edges are
                    // walked.
                    var faceCollection = meshToSend.Value.mesh.Faces;

                    //edge indices of each face
                    List<List<int>> faceNumbersOfVertices = new List<List<int>>();
                    for (int index1 = 0; index1 < faceCollection.Count; index1++)
                    {
                        faceNumbersOfVertices.Add(new List<int>());
                    }
                    #endregion

                    #region Edges/New Lines
                    // Each topology edge becomes one straight line between the nodes of its two
                    // end vertices, and its index is added to the list of every face it touches.
                    var lineCollection = meshToSend.Value.mesh.TopologyEdges;
                    var lineCount = lineCollection.Count;
                    var lineData = new List<RLineData>();

                    for (int meshLinesIndex = 0; meshLinesIndex < lineCount; meshLinesIndex++)
                    {
                        RLineData lineToSend = new RLineData
                        {
                            GeomType = ELineGeomType.lgtStraightLine
                        };

                        var connectedFaces = lineCollection.GetConnectedFaces(meshLinesIndex);
                        foreach (var connectedFace in connectedFaces)
                        {
                            faceNumbersOfVertices[connectedFace].Add(meshLinesIndex);
                        }

                        var pointIndexes = lineCollection.GetTopologyVertices(meshLinesIndex);
                        lineToSend.NodeId1 = pointID[pointIndexes.I];
                        lineToSend.NodeId2 = pointID[pointIndexes.J];

                        lineData.Add(lineToSend);
                    }
                    index = 0;
                    var lineData2 = new RLineData[lineCount];
                    foreach (var line in lineData)
                    {
                        lineData2[index] = line;
                        index++;
                    }
                    #endregion

                    #region send Lines for MeshSurface
                    Array lineIDs = null;
                    errorID = axLines.BulkAdd(lineData2, ref lineIDs);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errorID), "Mesh/Domain", "Lines of Mesh Domain(s) have not been sent");
                    #endregion

                    #region save lineIDs
                    meshToSend.Value.ClearLineIDs();
                    meshToSend.Value.AddLineIDs(lineIDs);

                    meshToSend.Value.ClearLineUIDs();
                    meshToSend.Value.AddLineUIDs(GetLineUIDs(lineIDs));
                    #endregion

                    index = 0;
                    // lineIDsIntArray[e] is the line ID of topology edge e, because lines were
                    // sent in edge order.
                    var lineIDsIntArray = Converter.ToArray(lineIDs);
                    List<int> lineIndexAscending = new List<int>();
                    List<int> lineCountList = new List<int>();
                    List<RSurfaceAttr> attributeList = new List<RSurfaceAttr>();
                    #region save SPEC Lines
                    // Every face adds its line IDs to the flat list, its edge count to
                    // lineCountList, and one attribute to attributeList. The three lists therefore
                    // describe the faces in the same order.
                    for (int i = 0; i < faceCollection.Count; i++)
                    {
                        var meshFace = faceCollection.GetFace(i);
                        var faceVertices = faceNumbersOfVertices[i];
                        if (meshFace.IsQuad)
                        {
                            // Same boundary edge order as the surface path. This makes
                            // lineIndexAscending list each quad's edges in the order the domain is
                            // built from, and lineCount1 gives how many entries each face uses.
                            faceVertices = lineCollection.GetEdgesForFace(i).ToList();
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(0)]);
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(1)]);
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(2)]);
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(3)]);
                            lineCountList.Add(4);
                            attributeList.Add(rSurfAttr);
                        }
                        else
                        {
                            // Triangles use the per-face list, which is in ascending edge index
                            // order.
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(0)]);
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(1)]);
                            lineIndexAscending.Add(lineIDsIntArray[faceVertices.ElementAt(2)]);
                            lineCountList.Add(3);
                            attributeList.Add(rSurfAttr);
                        }
                    }
                    #endregion

                    #region sending MeshDomain
                    Array domainIDs = null;
                    // The domain call takes three parallel inputs: per-domain line counts, the
                    // flat line ID list, and one attribute per domain. A quad and a triangle give
                    // counts {4, 3}, 7 line IDs and 2 attributes.
                    errorID = axDomains.BulkAdd(lineCountList.ToArray(), lineIndexAscending.ToArray(), attributeList.ToArray(), ref domainIDs);
                    if (errorID <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(errorID), "Mesh/Domain", "Mesh Domain(s) have not been sent.");
                    #endregion

                    // The counts are kept so the reuse branch can pass them back unchanged to
                    // BulkSetDomains.
                    meshToSend.Value.lineCount1 = lineCountList.ToArray();           //SPEC
                    #region save domainIDs
                    meshToSend.Value.ClearDomainIDs();
                    meshToSend.Value.AddDomainIDs(domainIDs);

                    meshToSend.Value.ClearDomainUIDs();
                    meshToSend.Value.AddDomainUIDs(GetDomainUIDs(domainIDs));

                    #endregion

                    // The flat line ID list is kept for the same reuse call, and its order matches
                    // lineCount1.
                    meshToSend.Value.axisid_SPECline = lineIndexAscending;          //SPEC

                    // The returned clone carries the node, line and domain IDs and UIDs along with
                    // the kept counts and line list.
                    returnedList1.Add(meshToSend.Value.Clone());
                }
            }
            #endregion

            return returnedList1;
        }

        #endregion
        #endregion
    }
}
