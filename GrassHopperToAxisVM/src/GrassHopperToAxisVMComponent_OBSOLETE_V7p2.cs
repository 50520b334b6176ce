/*
 * Converts Grasshopper point, line and mesh items into AxisVM nodes, lines, structural members and
 * surfaces through the bulk calls on axNodes, axLines, axMembers and axSurfaces. Each Draw method
 * walks its input list, skips null or empty items, sends the geometry, writes the returned AxisVM
 * IDs and UIDs back into the item's Value, and returns clones of what it sent. When
 * sendOnlyChanges is set, DrawLines and DrawMeshSurfaces compare each item by geometry with
 * lines_sent or meshSurfaces_sent. For a match they reuse the stored IDs and only update
 * attributes. Members are made through CreateMembers and SetMemberAttributes, directly or through
 * SetUpStructuralMembers. Failed calls are reported through AddError and the loops go on.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using ELoadCoordinateSystem_V161 = AxisVM.ELoadCoordinateSystem_V161;
using Point3d = Rhino.Geometry.Point3d;
using ELineType = AxisVM.ELineType;
using ELoadCoordinateSystem = AxisVM.ELoadCoordinateSystem;
using ELoadCoordinateSystem_V17 = AxisVM.ELoadCoordinateSystem_V17;
using static GrassHopperToAxisVM.Structs;
using static GrassHopperToAxisVM.Converter;
using Rhino.Collections;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Grasshopper;
using Grasshopper.Kernel.Special;
using System.Collections.Concurrent;
using Grasshopper.Kernel.Undo;
using Grasshopper.Kernel.Undo.Actions;
using IndexPair = Rhino.IndexPair;

// Suppress obsolete warnings for internal usage of deprecated classes
#pragma warning disable CS0612, CS0618

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2: AxGH_Component
    {
        #region geometry

        /// <summary>
        /// Sends each non-null AxisPoint's coordinates in one BulkAdd call per item. It then
        /// replaces the item's point IDs and UIDs with the returned ones, sets nodal DOF when one
        /// is given, and returns a clone of each item. There is no sendOnlyChanges check here, so
        /// every call sends the nodes again.
        /// </summary>
        public List<AxisMember> DrawPoints(List<AxisPoint> lista1)
        {
            List<AxisMember> toSend = new List<AxisMember>();
            foreach (AxisPoint point in lista1)
            {
                if (point == null)
                {
                    continue;
                }
                // Sized to the item's point count so index i matches the i-th vertex; three
                // vertices fill bulk[0] to bulk[2].
                RPoint3d[] bulk = new RPoint3d[point.Value.point.Count];
                int i = 0;
                // Starts null; BulkAdd fills it through the ref argument with the IDs of the added
                // nodes.
                Array newIDs = null;

                // Points
                foreach (Point3d vertex in point.Value.point)
                {
                    RPoint3d rpoint = new RPoint3d();
                    rpoint.x = vertex.X;
                    rpoint.y = vertex.Y;
                    rpoint.z = vertex.Z;
                    bulk[i] = rpoint;
                    i++;
                }
                
                // Only zero or negative results are treated as failure. Even then the code goes on
                // to store newIDs and set DOF.
                int result = axNodes.BulkAdd(bulk, ref newIDs);
                if(result <= 0) 
                    AddError((EGeneralError)result, "Point", "Points have not been sent.", "");
                // assigning point IDs to not generate new ones
                point.Value.ClearPointIDs();
                // The cleared list is refilled from this send's IDs, so the item carries these
                // AxisVM node numbers and none from an earlier send.
                point.Value.AddPointIDs(newIDs);
                point.Value.ClearPointUIDs();
                // UIDs are looked up from the same ID array, which keeps the ID and UID lists in
                // step.
                point.Value.AddPointUIDs(GetPointUIDs(newIDs));

                // Nodal DOF
                if (point.Value.dof.t != EDegreeOfFreedom.DOF_NOT_RELEVANT)
                {
                    // BulkSetDOF takes parallel arrays, so one DOF code is added per point, all
                    // equal to the item's single dof setting.
                    List<int> dofs = new List<int>();
                    for (int j = 0; j < point.Value.point.Count; j++)
                    {
                        dofs.Add((int)point.Value.dof.t);
                    }
                    // Reads axisid_point, which was refilled just above, so this step has to stay
                    // after AddPointIDs.
                    int err = axNodes.BulkSetDOF(point.Value.axisid_point.ToArray(), dofs.ToArray());
                    if (err <= 0) AddError((EGeneralError)err, "Point", string.Format("Nodal degree of freedom ({0}) has not been set.", point.Value.dof.ToString()), "");
                        
                }
                // A clone of the updated value is returned for each non-null item, including items
                // whose BulkAdd failed.
                toSend.Add(point.Value.Clone());
            }
            return toSend;
        }

        /// <summary>
        /// Handles each non-empty AxisLine in one of two ways. A line already in lines_sent by
        /// geometry, when sendOnlyChanges is set, is updated in place. Any other line is sent fresh
        /// as nodes, then lines, then members or line attributes depending on its line type. Only
        /// freshly sent lines go into the returned list; matched lines instead overwrite their
        /// lines_sent entry.
        /// </summary>
        public List<AxisMember> DrawLines(List<AxisLine> linesToSend)
        {
            List<AxisMember> toSend = new List<AxisMember>();

            foreach (AxisLine lineToSend in linesToSend)
            {
                if(lineToSend == null || lineToSend.Value.line.Count == 0)
                {
                    continue;
                }

                // Matching is by GeometryEquals. The count test only checks that a match exists,
                // and Find and FindIndex below both take the first one.
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    #region already sent lines
                    //create member and update member ids, or update member attributes
                    Structs.AxisLine foundLine = (Structs.AxisLine)lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    // pos is kept so the matching lines_sent entry can be replaced with the
                    // updated value at the end of this branch.
                    int pos = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));
                    // Reusing the stored point and line IDs means no new nodes or lines are
                    // created for unchanged geometry.
                    lineToSend.Value.axisid_point = foundLine.axisid_point;
                    lineToSend.Value.axisid_line = foundLine.axisid_line;
                    lineToSend.Value.axisUID_point = foundLine.axisUID_point;
                    lineToSend.Value.axisUID_line = foundLine.axisUID_line;
                    // One attribute record is built and shared by every line or member of this
                    // item.
                    RLineAttr_V161 lineAttr = new RLineAttr_V161();
                    // Beam, rib, truss and cable are the types turned into structural members;
                    // spring and gap only get line attributes further down.
                    if (lineToSend.Value.lineType.t == ELineType.LT_BEAM || lineToSend.Value.lineType.t == ELineType.LT_RIB || lineToSend.Value.lineType.t == ELineType.LT_TRUSS || lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        SetLineExtended(lineToSend.Value, ref lineAttr);
                        // wasZero records whether any line reported member ID 0, which this code
                        // reads as a line with no member yet.
                        Array memberArray = null, allIDs;
                        bool wasZero = false;
                        int result = -1;
                        Array newMemberIds = null;
                        List<int> memberIds = new List<int>();
                        List<int> ids = new List<int>();
                        // Trusses, and lines without createMember, get one member per line. Other
                        // beam-like types are joined into one member over all their lines.
                        if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != ELineType.LT_TRUSS)
                        {
                            // All line IDs of the item go into one array so they are handled as
                            // one member.
                            memberArray = lineToSend.Value.axisid_line.ToArray();

                            // Only negative results are reported here; allIDs is read either way.
                            int result2 = axLines.BulkGetMemberIds(memberArray, out allIDs);
                            if (result2 < 0) 
                                AddError((EGeneralError)result2, "", "Error during getting the structural member IDs of some AXISVM lines.", "");
                            // Collapses the per-line member IDs into distinct values. For example,
                            // lines whose member IDs come back as [5,5,5] give memberIds [5],
                            // while [5,0,5] also sets wasZero.
                            foreach (int i in allIDs)
                            {
                                if (i == 0)
                                    wasZero = true;
                                else if (!memberIds.Contains(i))
                                    memberIds.Add(i);
                            }
                            // A line previously sent as a truss got one member per line. Switching
                            // it to a merged member therefore recreates members instead of reusing
                            // the old IDs.
                            if(wasZero || foundLine.lineType.t == ELineType.LT_TRUSS)
                            {
                                lineToSend.Value.ClearMemberIDs();
                                lineToSend.Value.ClearMemberUIDs();
                                // One member is created over all the item's lines, then its ID is
                                // read back from the lines rather than taken from the result of
                                // Add.
                                result = CreateMembers(memberArray);
                                axLines.BulkGetMemberIds(memberArray, out newMemberIds);
                            }
                            else
                                newMemberIds = memberIds.ToArray();
                            // SetMemberAttributes applies lineAttr to the distinct member IDs and
                            // returns them for the ID update below.
                            ids = SetMemberAttributes(newMemberIds, lineAttr);
                        }
                        else
                        {
                            // Each line ID becomes its own single-line member, which is how
                            // trusses and lines without createMember are kept separate.
                            foreach (int id in lineToSend.Value.axisid_line)
                            {

                                // Wraps the single ID as an Array so it can be passed to the
                                // AxisVM calls.
                                memberArray = new int[] { id }.ToList().ToArray();
                                
                                // creating members if not yet exist
                                if (axMembers.IndexOf(memberArray) > 0)
                                {
                                    // A positive IndexOf result is used as the ID of the existing
                                    // member, so no new member is made for this line.
                                    newMemberIds = new int[] { axMembers.IndexOf(memberArray) }.ToList().ToArray();
                                }
                                else
                                {
                                    // Clearing drops the stored member IDs. The final list is
                                    // rebuilt from ids after the loop, so clearing again for later
                                    // lines loses nothing collected so far.
                                    lineToSend.Value.ClearMemberIDs();
                                    lineToSend.Value.ClearMemberUIDs();
                                    result = CreateMembers(memberArray);
                                    if (result < 0)
                                    {
                                        // If creation fails, this line gets no member ID and the
                                        // loop moves on to the next line.
                                        continue;
                                    }
                                    axLines.BulkGetMemberIds(memberArray, out newMemberIds);
                                }

                                // Member IDs from every single-line member are gathered into ids
                                // before any are stored on the item.
                                ids.AddRange(SetMemberAttributes(newMemberIds, lineAttr));
                            }
                        }

                        // updating member ids
                        foreach (int mID in ids)
                        {
                            // Each member's UID is fetched from AxisVM by its ID, so the member ID
                            // and UID lists are filled pairwise.
                            lineToSend.Value.AddMemberIDs(mID);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(mID));
                        }
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                        SetLineSpring(lineToSend.Value, ref lineAttr);
                    else if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                        SetLineGap(lineToSend.Value, ref lineAttr);
                    else
                        AddError(null, "Line", "the selected Line Type is invalid for this operation.", "");
                    #endregion
                    
                    /* attr beallitasa*/
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING || lineToSend.Value.lineType.t == ELineType.LT_GAP || lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {
                        // updating line attributes
                        List<RLineAttr_V161> lineAttrs = new List<RLineAttr_V161>();
                        // BulkSetAttr_V161 takes parallel arrays, so one copy of lineAttr is added
                        // per stored line ID. Cable lines fall in both groups: they had member
                        // attributes set above and also get line attributes here.
                        for (int i = 0; i < foundLine.axisid_line.Count(); i++)
                        {
                            lineAttrs.Add(lineAttr);
                        }
                        // The log entry is replaced here before the attributes are set, and below
                        // for every type, so the stored copy keeps the new type and member IDs.
                        lines_sent[pos] = lineToSend.Value.Clone();
                        // foundLine's line IDs are the same ones copied into lineToSend.Value at
                        // the start of this branch.
                        int err = axLines.BulkSetAttr_V161(foundLine.axisid_line.ToArray(), lineAttrs.ToArray());
                        if (err <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(err), "Line", "Line attributes have not been set.", "");
                    }
                    // Stores the updated value at the matched position, so later calls compare
                    // against and reuse this state.
                    lines_sent[pos] = lineToSend.Value.Clone();
                }
                else
                {
                    #region sending lines
                    var lines = lineToSend.Value.line;
                    // Both arrays start at lines.Count and are trimmed later, because unsupported
                    // or invalid curves are skipped.
                    RPoint3d[] startPoints = new RPoint3d[lines.Count];
                    RPoint3d[] endPoints = new RPoint3d[lines.Count];
                    List<RLineData> bulkLines = new List<RLineData>();
                    int j = 0;
                    foreach (Rhino.Geometry.Curve line in lines)
                    {
                        // Only valid straight, arc or circle curves are sent; any other curve gets
                        // no nodes and no line.
                        if (!((line.IsLinear() || line.IsArc() || line.IsCircle()) && line.IsValid))
                        {
                            continue;
                        }

                        RPoint3d startPoint = new RPoint3d(), endPoint = new RPoint3d();
                        startPoint.x = line.PointAtStart.X;
                        startPoint.y = line.PointAtStart.Y;
                        startPoint.z = line.PointAtStart.Z;
                        endPoint.x = line.PointAtEnd.X;
                        endPoint.y = line.PointAtEnd.Y;
                        endPoint.z = line.PointAtEnd.Z;

                        // j counts only accepted curves, so it is also the number of entries
                        // actually filled.
                        startPoints[j] = startPoint;
                        endPoints[j] = endPoint;
                        j++;
                    }

                    // Trims the arrays to the j accepted curves so the unfilled trailing entries
                    // are not sent.
                    Array.Resize(ref startPoints, j);
                    Array.Resize(ref endPoints, j);
                    Array idsStart = null, idsEnd = null;
                    // Start and end nodes are added in two separate calls; the code below pairs
                    // idsStart[k] with idsEnd[k] for the k-th accepted curve.
                    int errStart = axNodes.BulkAdd(startPoints, ref idsStart);
                    if (errStart <= 0)
                        AddError((EGeneralError)errStart, "Line", "Points of the line have not been sent.", "");
                    int errEnd = axNodes.BulkAdd(endPoints, ref idsEnd);
                    if (errEnd <= 0)
                        AddError((EGeneralError)errEnd, "Line", "Points of the line have not been sent.", "");

                    // The point ID list holds all starts and then all ends. Two curves give [s0,
                    // s1, e0, e1].
                    lineToSend.Value.ClearPointIDs();
                    lineToSend.Value.AddPointIDs(idsStart);
                    lineToSend.Value.AddPointIDs(idsEnd);
                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(idsStart));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(idsEnd));
                    // The node ID arrays are converted to plain int arrays indexed from 0, so that
                    // index k lines up with the k-th sent curve when the start and end nodes are paired below.
                    int[] nodeIds1 = Converter.ToArray(idsStart), nodeIds2 = Converter.ToArray(idsEnd);
                    int k = 0;
                    // Applies the same filter as the first loop so k advances only for curves that
                    // got nodes. Without it, nodes would be paired with the wrong curves.
                    for (int i = 0; i < lines.Count; i++)
                    {
                        Rhino.Geometry.Curve line = lines[i];
                        if (!((line.IsLinear() || line.IsArc() || line.IsCircle()) && line.IsValid))
                        {
                            continue;
                        }
                        RLineData data = new RLineData();
                        data.NodeId1 = nodeIds1[k];
                        data.NodeId2 = nodeIds2[k];
                        k++;
                        // Linear is tested first, so any curve that passes IsLinear is sent as a
                        // straight line.
                        if (line.IsLinear())
                            data.GeomType = ELineGeomType.lgtStraightLine;
                        else if (line.IsArc() || line.IsCircle())
                        {
                            data.GeomType = ELineGeomType.lgtCircleArc;
                            RCircleArcGeomData circleData = new RCircleArcGeomData();
                            Rhino.Geometry.Arc arc;
                            // If TryGetArc fails, CircleArc keeps its default data. Alfa takes
                            // Arc.Angle, which RhinoCommon gives in radians.
                            if (line.TryGetArc(out arc))
                            {
                                circleData.Center.x = arc.Center.X;
                                circleData.Center.y = arc.Center.Y;
                                circleData.Center.z = arc.Center.Z;
                                circleData.NormalVector.x = arc.Plane.Normal.X;
                                circleData.NormalVector.y = arc.Plane.Normal.Y;
                                circleData.NormalVector.z = arc.Plane.Normal.Z;
                                circleData.Alfa = arc.Angle;
                            }
                            data.CircleArc = circleData;
                        }
                        else
                            continue;
                        bulkLines.Add(data);
                    }

                    Array idsLine = null;

                    // All accepted curves of the item are added in one call, in the order their
                    // RLineData entries were built.
                    int err = axLines.BulkAdd(bulkLines.ToArray(), ref idsLine);
                    if (err <= 0)
                        AddError(Converter.GetErrorEnumMember<ELineError>(err), "Line", "Lines have not been sent.", "");

                    // Line IDs are replaced and member IDs cleared before members are built, so
                    // the item holds only this send's results.
                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(idsLine);
                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(idsLine));
                    lineToSend.Value.ClearMemberIDs();
                    lineToSend.Value.ClearMemberUIDs();
                    // Shared by every line or member of this item, as in the branch for lines
                    // already sent.
                    RLineAttr_V161 lineAttr = new RLineAttr_V161();
                    if (lineToSend.Value.lineType.t == ELineType.LT_BEAM || lineToSend.Value.lineType.t == ELineType.LT_RIB || lineToSend.Value.lineType.t == ELineType.LT_TRUSS || lineToSend.Value.lineType.t == ELineType.LT_CABLE )
                    {
                        SetLineExtended(lineToSend.Value, ref lineAttr);
                        Array memberArray = null;
                        List<int> ids = new List<int>();
                        // Same rule as for resent lines: trusses are never merged, so each truss
                        // line becomes its own member.
                        if(lineToSend.Value.createMember && lineToSend.Value.lineType.t != ELineType.LT_TRUSS)
                        {
                            memberArray = lineToSend.Value.axisid_line.ToArray();
                            // Creates one member over all the item's lines. The result is its
                            // distinct member IDs, or an empty list if creation failed.
                            ids = SetUpStructuralMembers(memberArray, lineAttr);
                        }
                        else
                        {
                            foreach (int id in lineToSend.Value.axisid_line)
                            {
                                // Each line is passed alone, so each gets its own member and its
                                // IDs are appended to ids.
                                memberArray = new int[] { id }.ToList().ToArray();
                                ids.AddRange(SetUpStructuralMembers(memberArray, lineAttr));
                            }
                        }

                        // updating member ids
                        foreach (int mID in ids)
                        {
                            // Member UIDs are read back from AxisVM one ID at a time, in step with
                            // the IDs.
                            lineToSend.Value.AddMemberIDs(mID);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(mID));
                        }
                        
                    }
                    else if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                        SetLineSpring(lineToSend.Value, ref lineAttr);
                    else if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                        SetLineGap(lineToSend.Value, ref lineAttr);
                    else
                        AddError(null, "Line", "The selected Line Type is invalid for this operation.", "");

                    /* attr beallitasa*/
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING || lineToSend.Value.lineType.t == ELineType.LT_GAP)
                    {
                        // updating line attributes
                        List<RLineAttr_V161> lineAttrs = new List<RLineAttr_V161>();
                        // Only spring and gap lines get line attributes here; the member types had
                        // theirs set through SetMemberAttributes.
                        for (int i = 0; i < lineToSend.Value.axisid_line.Count(); i++)
                        {
                            lineAttrs.Add(lineAttr);
                        }
                        // err is reused from the line BulkAdd. A failure here is reported
                        // separately with its own message.
                        err = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), lineAttrs.ToArray());
                        if (err <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(err), "Line", "Line attributes have not been set.", "");
                    }

                    // Only this freshly sent branch adds to the returned list.
                    toSend.Add(lineToSend.Value.Clone());
                    #endregion
                }

            }
            
            return toSend;
        }


        /// <summary>
        /// Creates members from the given lines, then reads the member IDs back from those lines
        /// and applies lineAttr. Attributes are set only when CreateMembers returned a positive
        /// result. Otherwise the returned list is empty.
        /// </summary>
        public List<int> SetUpStructuralMembers(Array lineIDArray, RLineAttr_V161 lineAttr)
        {
            var result = CreateMembers(lineIDArray);
            List<int> result2 = new List<int>();
            if (result > 0)
            {
                // attr
                Array memberIDArray;
                axLines.BulkGetMemberIds(lineIDArray, out memberIDArray);
                result2 = SetMemberAttributes(memberIDArray, lineAttr);
            }
            return result2;
        }

        /// <summary>
        /// axMembers.Add makes members from the given line IDs. A result of zero or below is
        /// reported through the EMembersError mapping and passed back unchanged for the caller to
        /// test.
        /// </summary>
        public int CreateMembers(Array lineIDArray)
        {
            int result = axMembers.Add(lineIDArray);
            if (result <= 0)
            {
                AddError(Converter.GetErrorEnumMember<EMembersError>(result), "Line", "Structural members have not been created.", "");
            }
            return result;
        }


        /// <summary>
        /// Removes duplicate member IDs and pairs each one with a copy of lineAttr. The pairs are
        /// sent in one BulkSetMembers_V161 call, and the members are assembled only if that call
        /// succeeds. Input [7,7,8] gives ids [7,8] with two attribute copies.
        /// </summary>
        public List<int> SetMemberAttributes(Array bulkMemberIDArray, RLineAttr_V161 lineAttr)
        {
            List<int> ids = new List<int>();
            List<RLineAttr_V161> attrs = new List<RLineAttr_V161>();
            Array ids_temp;
            Array attrs_temp;
            int result;

            // Iterating an Array with an int loop variable casts each element at run time.
            foreach (int id in bulkMemberIDArray)
            {
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                    attrs.Add(lineAttr);
                }
            }
            ids_temp = ids.ToArray();
            attrs_temp = attrs.ToArray();
            result = axMembers.BulkSetMembers_V161(ids_temp, attrs_temp);
            if (result <= 0)
                AddError(Converter.GetErrorEnumMember<EMembersError>(result), "Line", "Member attributes have not been set.", "");
            else
                axMembers.AssembleMembers(ids_temp);

            // The distinct IDs are returned even when setting attributes failed, so callers still
            // record them on the item.
            return ids;
        }

        /// <summary>
        /// Handles each mesh in one of two ways. A mesh already in meshSurfaces_sent, when
        /// sendOnlyChanges is set, has its surface attributes rebuilt and set on the logged
        /// surfaces, with no new geometry. Any other mesh is sent fresh: topology vertices become
        /// nodes, topology edges become straight lines, and each face becomes a surface of three or
        /// four of those lines. Only freshly sent meshes are returned.
        /// </summary>
        public List<AxisMember> DrawMeshSurfaces(List<AxisMesh> lista)
        {
            List<AxisMember> toSend = new List<AxisMember>();
            foreach (AxisMesh item in lista)
            {
                if (item == null || item.Value.mesh == null)
                {
                    continue;
                }

                if (sendOnlyChanges && meshSurfaces_sent.FindAll(xx => xx.GeometryEquals(item.Value)).Count > 0)
                {
                    #region already sent meshsurfaces
                    // The first logged mesh with equal geometry supplies the surface IDs and
                    // surface records reused below.
                    Structs.AxisMesh loggedAxisMesh = (Structs.AxisMesh)meshSurfaces_sent.Find(xx => xx.GeometryEquals(item.Value));
                    RSurfaceAttr rSurfaceAttr = new RSurfaceAttr();
                    if (item.Value.material != null)
                    {
                        // GenMat is given this component and its result is used as the surface's
                        // material ID.
                        rSurfaceAttr.MaterialId = (item.Value.material.GenMat(this));
                    }
                    else
                    {
                        // A missing material falls back to Structs.Material.Default, so the
                        // surface still gets a material ID.
                        Structs.Material defaultMat = Structs.Material.Default;
                        rSurfaceAttr.MaterialId = (defaultMat.GenMat(this));
                    }
                    // Zero thickness is treated as unset and replaced by the default mesh
                    // thickness.
                    if (item.Value.thickness != 0.0)
                    {
                        rSurfaceAttr.Thickness = item.Value.thickness;
                    }
                    else
                    {
                        rSurfaceAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    rSurfaceAttr.SurfaceType = item.Value.surfaceType.t;
                    Structs.AxReference referX = item.Value.refX;
                    // A reference is used only when it is non-null, not the default and has a
                    // nonzero axisid; otherwise RefXId keeps its default.
                    if (referX != null && !referX.Equals(Structs.AxReference.Default) && referX.axisid != 0)
                        rSurfaceAttr.RefXId = referX.axisid;
                    Structs.AxReference referZ = item.Value.refZ;
                    if (referZ != null && !referZ.Equals(Structs.AxReference.Default) && referZ.axisid != 0)
                        rSurfaceAttr.RefZId = referZ.axisid;
                    // Only Attr is replaced in each logged record; the line indices from the
                    // earlier send are kept.
                    RSurface[] rSurfaceDatas = loggedAxisMesh.rSurfaceDataList;

                    for (int i = 0; i < rSurfaceDatas.Length; i++)
                    {
                        rSurfaceDatas[i].Attr = rSurfaceAttr;
                    }

                    // Updates the logged surface IDs with the new records in one call.
                    int err = axSurfaces.BulkSetSurfaces(loggedAxisMesh.axisid_meshSurface.ToArray(), rSurfaceDatas);
                    if (err <= 0) AddError(Converter.GetErrorEnumMember<ESurfacesError>(err), "Mesh/Surface", "Mesh Surface attributes have not been set.", "");
                    #endregion
                }
                else
                {
                    #region sending meshsurfaces

                    // setting up m_attr
                    RSurfaceAttr rSurfaceAttr = new RSurfaceAttr();
                    // Same attribute rules as for a mesh already sent: default material, default
                    // thickness when zero, references only when set.
                    if (item.Value.material != null)
                    {
                        rSurfaceAttr.MaterialId = (item.Value.material.GenMat(this));
                    }
                    else
                    {
                        Structs.Material defaultMat = Structs.Material.Default;
                        rSurfaceAttr.MaterialId = (defaultMat.GenMat(this));
                    }
                    if (item.Value.thickness != 0.0)
                    {
                        rSurfaceAttr.Thickness = item.Value.thickness;
                    }
                    else
                    {
                        rSurfaceAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    rSurfaceAttr.SurfaceType = item.Value.surfaceType.t;
                    Structs.AxReference referX = item.Value.refX;
                    if (referX != null && !referX.Equals(Structs.AxReference.Default) && referX.axisid != 0) 
                        rSurfaceAttr.RefXId = referX.axisid;
                    Structs.AxReference referZ = item.Value.refZ;
                    if (referZ != null && !referZ.Equals(Structs.AxReference.Default) && referZ.axisid != 0)
                        rSurfaceAttr.RefZId = referZ.axisid;


                    // SENDING POINTS

                    MeshTopologyVertexList vertices = item.Value.mesh.TopologyVertices;
                    // Topology vertices merge coincident mesh vertices, so a corner shared by
                    // several faces becomes one node.
                    int vertexCount = vertices.Count;
                    Point3f[] vertices2 = new Point3f[vertexCount];
                    for (int i = 0; i < vertexCount; ++i)
                    {
                        vertices2[i] = vertices.ElementAt(i);
                    }
                    RPoint3d[] rVertices2 = new RPoint3d[vertexCount];
                    int j = 0;
                    foreach (Point3f vertex in vertices2)
                    {
                        // Converts the single-precision vertex to double precision before copying
                        // its coordinates.
                        Point3d p = (Point3d)vertex;
                        RPoint3d bulk = new RPoint3d();
                        bulk.x = p.X;
                        bulk.y = p.Y;
                        bulk.z = p.Z;
                        rVertices2[j] = bulk;
                        j++;
                    }

                    Array ids = null;

                    // All vertices of the mesh are sent in one call, in topology vertex order.
                    int err = axNodes.BulkAdd(rVertices2, ref ids);
                    if (err <= 0) AddError((EGeneralError)err, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.", "");

                    item.Value.ClearPointIDs();
                    item.Value.AddPointIDs(ids);
                    item.Value.ClearPointUIDs();
                    item.Value.AddPointUIDs(GetPointUIDs(ids));
                    // EZ EGY FONTOS LEPES!
                    int[] pointIDs = Converter.ToArray(ids); // <- ezt meg kell hívnom, mert Rhinos Indexbe pakolta be az id-ket al. 1, 3, 4 ezt Rhinoba, tehát nem lesz jó az id

                    // SENDING LINES

                    MeshFaceList faces = item.Value.mesh.Faces;
                    // One list per face collects the indices of that face's edges, filled from the
                    // edge side in the loop below.
                    List<List<int>> edgeIDsForFace = new List<List<int>>();
                    for (int i = 0; i < faces.Count; ++i)
                    {
                        edgeIDsForFace.Add(new List<int>());
                    }
                    MeshTopologyEdgeList edges = item.Value.mesh.TopologyEdges;
                    List<RLineData> rLines = new List<RLineData>();
                    // Each topology edge becomes one straight line, so an edge shared by two faces
                    // is sent once and both surfaces use the same line.
                    for (int i = 0; i < edges.Count; i++)
                    {
                        RLineData edge = new RLineData();
                        edge.GeomType = ELineGeomType.lgtStraightLine;

                        // Every face touching this edge gets the edge index, so after the loop
                        // each face's list holds its edges in ascending edge index.
                        int[] connectedFaceIDs = edges.GetConnectedFaces(i);

                        foreach (int connectedFaceID in connectedFaceIDs)
                        {
                            edgeIDsForFace[connectedFaceID].Add(i);
                        }
                        IndexPair vertexIndex = edges.GetTopologyVertices(i);
                        // Topology vertex indices are turned into node IDs through pointIDs, which
                        // follows the order the vertices were sent in.
                        edge.NodeId1 = pointIDs[vertexIndex.I];
                        edge.NodeId2 = pointIDs[vertexIndex.J];
                        rLines.Add(edge);
                    }

                    // One RLineData was added per edge, so the copy fills _bulkLine exactly.
                    j = 0;
                    //rlinedata
                    RLineData[] _bulkLine = new RLineData[edges.Count];
                    foreach (RLineData ed in rLines)
                    {
                        _bulkLine[j] = ed;
                        j++;
                    }
                    Array idsLine = null;

                    // The returned line IDs come in edge order, so _bulk below maps a topology
                    // edge index to its AxisVM line ID.
                    int err3 = axLines.BulkAdd(_bulkLine, ref idsLine);
                    if (err3 <= 0) 
                        AddError(Converter.GetErrorEnumMember<ELineError>(err3), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.", "");

                    item.Value.ClearLineIDs();
                    item.Value.AddLineIDs(idsLine);
                    item.Value.ClearLineUIDs();
                    item.Value.AddLineUIDs(GetLineUIDs(idsLine));

                    // SENDING SURFACES
                    int[] _bulk = Converter.ToArray(idsLine);
                    // splines collects every surface's line IDs in face order, and desired the
                    // line count per face. One quad and one triangle give desired [4,3] and seven
                    // entries in splines.
                    List<int> splines = new List<int>();
                    List<int> desired = new List<int>(); // lineCOunt1 list
                    List<RSurface> lal = new List<RSurface>();
                    for (int i = 0; i < faces.Count; ++i)
                    {
                        MeshFace face = faces.GetFace(i);
                        List<int> getEdgesById = edgeIDsForFace[i];
                        RSurface rSurfaceData = new RSurface();
                        rSurfaceData.Attr = rSurfaceAttr;
                        // For quads the edges come from the topology for that face, not from the
                        // edges collected above.
                        if (face.IsQuad)
                        {
                            // For quads the edges are taken from the topology in boundary order,
                            // not from the collected edge indices.
                            rSurfaceData.LineIndex1 = _bulk[edges.GetEdgesForFace(i)[0]];
                            rSurfaceData.LineIndex2 = _bulk[edges.GetEdgesForFace(i)[1]];
                            rSurfaceData.LineIndex3 = _bulk[edges.GetEdgesForFace(i)[2]];
                            rSurfaceData.LineIndex4 = _bulk[edges.GetEdgesForFace(i)[3]];
                            rSurfaceData.N = 4;
                            // DomainIndex is set to 0 for every surface of the mesh.
                            rSurfaceData.DomainIndex = 0;
                            splines.Add(rSurfaceData.LineIndex1);
                            splines.Add(rSurfaceData.LineIndex2);
                            splines.Add(rSurfaceData.LineIndex3);
                            splines.Add(rSurfaceData.LineIndex4);
                            desired.Add(4);
                        }
                        else
                        {
                            // A triangle takes the first three collected edges, which are in edge
                            // index order rather than boundary order.
                            rSurfaceData.LineIndex1 = _bulk[getEdgesById.ElementAt(0)];
                            rSurfaceData.LineIndex2 = _bulk[getEdgesById.ElementAt(1)];
                            rSurfaceData.LineIndex3 = _bulk[getEdgesById.ElementAt(2)];
                            rSurfaceData.N = 3;
                            rSurfaceData.DomainIndex = 0;
                            splines.Add(rSurfaceData.LineIndex1);
                            splines.Add(rSurfaceData.LineIndex2);
                            splines.Add(rSurfaceData.LineIndex3);
                            desired.Add(3);
                        }
                        lal.Add(rSurfaceData);
                    }
                    // Copies the surface records into an array for BulkAdd, in face order.
                    RSurface[] rAr = new RSurface[lal.Count];
                    j = 0;
                    
                    foreach (RSurface rrs in lal)
                    {
                        rAr[j] = rrs;
                        j++;
                    }

                    Array testIDs = null;
                    // All faces are added in one call; testIDs receives the new surface IDs.
                    int err4 = axSurfaces.BulkAdd(rAr, ref testIDs);
                    if (err4 <= 0) 
                        AddError(Converter.GetErrorEnumMember<ESurfacesError>(err4), "Mesh/Surface", "Mesh Surface(s) have not been sent.", "");

                    // The records, line counts and line IDs are stored on the item. A later call
                    // with equal geometry uses the records and surface IDs to update attributes
                    // only.
                    item.Value.rSurfaceDataList = rAr;
                    item.Value.lineCount1 = desired.ToArray();
                    item.Value.axisid_SPECline = splines;
                    item.Value.ClearMeshSurfaceIDs();
                    item.Value.AddMeshSurfaceIDs(testIDs);
                    item.Value.ClearMeshSurfaceUIDs();
                    item.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(testIDs));
                    // The clone with the new surface IDs and UIDs is returned.
                    toSend.Add(item.Value.Clone());
                    #endregion
                }
            }
            return toSend;
        }
    #endregion
        
    }
}
