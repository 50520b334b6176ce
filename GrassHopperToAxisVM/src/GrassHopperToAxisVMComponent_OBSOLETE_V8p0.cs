/*
 * Sends Grasshopper points, curves and meshes to an AxisVM model through the component's node,
 * line, member and surface collections. It writes the AxisVM IDs and UIDs that come back onto each
 * input item and returns clones of the items it sends. Points become nodes, with an optional
 * degree of freedom. Curves become end nodes, then lines, then line attributes or structural
 * members. Meshes become nodes from topology vertices, lines from topology edges and surfaces from
 * faces. When sendOnlyChanges is set, lines and meshes whose geometry matches an entry in
 * lines_sent or meshSurfaces_sent reuse the stored IDs and only get their attributes rewritten.
 * Most AxisVM calls report a non-positive return through AddError, and the loop carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Each AxisPoint's point list is added as nodes in one bulk call per item. The node IDs
        /// and UIDs are stored on the item, one degree of freedom is optionally set on all of its
        /// nodes, and a clone of each item goes into the result. Null entries are skipped and add
        /// nothing, so the result can be shorter than the input.
        /// </summary>
        public List<Structs.AxisMember> DrawPoints(List<AxisPoint> lista1)
        {


            List<Structs.AxisMember> bePoints = new List<Structs.AxisMember> { };

            foreach (var pPoint in lista1)
            {



                if (pPoint == null) continue;

                // The array is sized from the item's point count and filled in order, so node i
                // belongs to point i of the item.
                AxisVM.RPoint3d[] axArray = new AxisVM.RPoint3d[pPoint.Value.point.Count];

                int count = 0;

                foreach (var p in pPoint.Value.point)
                {
                    AxisVM.RPoint3d pAdd = new AxisVM.RPoint3d();

                    pAdd.x = p.X;
                    pAdd.y = p.Y;
                    pAdd.z = p.Z;

                    axArray[count] = pAdd;

                    count += 1;

                }

                // BulkAdd hands back the created node IDs through this ref array. Its return value
                // is the number of nodes created.
                Array axisIDPointArray = null;

                int iCreatedPoints = axNodes.BulkAdd(axArray, ref axisIDPointArray);
                // A return of zero or less is cast to a general error code and reported. The item
                // is still given IDs and cloned into the result.
                if (!(iCreatedPoints > 0)) AddError((AxisVM.EGeneralError)iCreatedPoints, "Point", "Points have not been sent.", "");

                // IDs are cleared before adding, so an item sent again holds only the IDs from
                // this send.
                pPoint.Value.ClearPointIDs();
                pPoint.Value.AddPointIDs(axisIDPointArray);

                pPoint.Value.ClearPointUIDs();
                pPoint.Value.AddPointUIDs(GetPointUIDs(axisIDPointArray));

                // DOF_NOT_RELEVANT means no support is set. Any other value is applied to every
                // node of the item; for example, three points give a list of three identical codes
                // matched one to one with axisid_point.
                if (pPoint.Value.dof.t != AxisVM.EDegreeOfFreedom.DOF_NOT_RELEVANT)
                {
                    List<int> dofList = new List<int>();
                    for (int e = 0; e < pPoint.Value.point.Count; e++)
                    {
                        dofList.Add((int)pPoint.Value.dof.t);
                    }

                    // axisid_point was just refilled from this item's BulkAdd, so its length
                    // matches dofList.
                    int iCreatedDOFs = axNodes.BulkSetDOF(pPoint.Value.axisid_point.ToArray(), dofList.ToArray());
                    if (!(iCreatedDOFs > 0)) AddError((AxisVM.EGeneralError)iCreatedDOFs, "Point", string.Format("Nodal degree of freedom ({0}) has not been set.", pPoint.Value.dof.ToString()), "");
                }

                bePoints.Add(pPoint.Value.Clone());

            }



            return bePoints;
        }

        /// <summary>
        /// Creates lines.
        /// </summary>
        public List<Structs.AxisMember> DrawLines(List<AxisLine> linesToSend)
        {
            // Each line item takes one of two paths. If sendOnlyChanges finds a match in
            // lines_sent, only attributes are updated on the stored lines. Otherwise nodes, lines
            // and attributes are all sent. Only the full-send path adds the item to the returned
            // list.
            List<Structs.AxisMember> bations = new List<Structs.AxisMember> { };

            foreach (AxisLine lineToSend in linesToSend)
            {
                // Items that are null or hold no curves are skipped entirely.
                if (lineToSend == null || lineToSend.Value.line.Count == 0) continue;
                // A match in lines_sent through GeometryEquals sends no new geometry. The stored
                // AxisVM IDs are reused and only attributes or members are rewritten.
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    // Find and FindIndex use the same predicate, so prevLine is the entry at
                    // prevIndexLine, which is the first match.
                    Structs.AxisLine prevLine = (Structs.AxisLine)lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    int prevIndexLine = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));

                    // Copying the stored IDs lets the rest of this branch address the nodes, lines
                    // and members already in the model.
                    lineToSend.Value.axisid_point = prevLine.axisid_point;
                    lineToSend.Value.axisid_line = prevLine.axisid_line;
                    lineToSend.Value.axisUID_point = prevLine.axisUID_point;
                    lineToSend.Value.axisUID_line = prevLine.axisUID_line;

                    AxisVM.RLineAttr_V161 currLineAttr = new AxisVM.RLineAttr_V161();

                    // Beam, rib, truss and cable lines get extended attributes from
                    // SetLineExtended and may be grouped into structural members.
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_BEAM
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_RIB
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_TRUSS
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        SetLineExtended(lineToSend.Value, ref currLineAttr);
                        // This placeholder is replaced in both member branches before it is read.
                        int[] axisId_lineArray = new int[] { 0 };
                        // This flag is set when BulkGetMemberIds reports 0 for any of the item's
                        // lines. In that case members are rebuilt over all of them.
                        bool anyLineCarriesNoMember = false;
                        int MemberListLockedID = -1;

                        Array axisId_memberArray = new Array[] { };
                        List<int> memberedLines = new List<int>();
                        List<int> newMembers = new List<int>();

                        // With createMember set on a non-truss line, all of the item's lines are
                        // queried together. Otherwise each line is handled on its own further
                        // down.
                        if (lineToSend.Value.createMember == true && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        {
                            axisId_lineArray = lineToSend.Value.axisid_line.ToArray();
                            // Only a negative count is reported as an error for this query.
                            int memCountLine = axLines.BulkGetMemberIds(axisId_lineArray, out axisId_memberArray);
                            if (memCountLine < 0) AddError((EGeneralError)memCountLine, "", "Error during getting the structural member IDs of some AXISVM lines.", "");

                            // Non-zero member IDs are collected once each. For example, IDs {5, 5,
                            // 0} give memberedLines {5} and set anyLineCarriesNoMember.
                            foreach (int i in axisId_memberArray)
                            {
                                if (i == 0) anyLineCarriesNoMember = true;
                                else
                                {
                                    if (!memberedLines.Contains(i)) memberedLines.Add(i);
                                }
                            }

                            // If any line had member ID 0, or the stored line was a truss, the
                            // item's member IDs and UIDs are cleared. A member is then created
                            // over all of its lines and the member IDs are read again. Otherwise
                            // the distinct existing IDs are reused.
                            if (anyLineCarriesNoMember || prevLine.lineType.t == AxisVM.ELineType.LT_TRUSS)
                            {
                                lineToSend.Value.ClearMemberIDs();
                                lineToSend.Value.ClearMemberUIDs();
                                MemberListLockedID = CreateMembers(axisId_lineArray);
                                axLines.BulkGetMemberIds(axisId_lineArray, out axisId_memberArray);
                            }
                            else axisId_memberArray = memberedLines.ToArray();

                            // SetMemberAttributes writes currLineAttr to each distinct member and
                            // returns those IDs, which are then recorded on the item.
                            newMembers = SetMemberAttributes(axisId_memberArray, currLineAttr);
                        }
                        else
                        {
                            // On the per-line path each line ID is looked up alone. A member found
                            // through axMembers.IndexOf is reused; otherwise a member is created
                            // for that single line.
                            foreach (int i in lineToSend.Value.axisid_line)
                            {
                                axisId_lineArray = new List<int> { i }.ToArray();
                                // Only an index greater than 0 is treated as an existing member.
                                if (axMembers.IndexOf(axisId_lineArray) > 0)
                                {
                                    axisId_memberArray = new List<int> { axMembers.IndexOf(axisId_lineArray) }.ToArray();
                                }
                                else
                                {
                                    lineToSend.Value.ClearMemberIDs();
                                    lineToSend.Value.ClearMemberUIDs();
                                    MemberListLockedID = CreateMembers(axisId_lineArray);
                                    // If member creation fails, this line is skipped and no member
                                    // attributes are set for it.
                                    if (MemberListLockedID < 0) continue;
                                    axLines.BulkGetMemberIds(axisId_lineArray, out axisId_memberArray);
                                }

                                newMembers.AddRange(SetMemberAttributes(axisId_memberArray, currLineAttr));
                            }

                        }

                        // Each member ID from above is recorded on the item together with the UID
                        // that axMembers reports for it.
                        foreach (int i in newMembers)
                        {
                            lineToSend.Value.AddMemberIDs(i);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(i));
                        }

                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING)
                    {
                        // Spring and gap lines only fill the attribute record here. It is written
                        // to the lines in the block below.
                        SetLineSpring(lineToSend.Value, ref currLineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref currLineAttr);
                    }
                    else AddError(null, "Line", "the selected Line Type is invalid for this operation.", "");

                    // Spring, gap and cable lines have their line attributes rewritten with one
                    // copy of currLineAttr per stored line ID. For example, three line IDs give
                    // three identical entries.
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        List<AxisVM.RLineAttr_V161> lineAttrList = new List<AxisVM.RLineAttr_V161> { };
                        for (int i = 0; i < prevLine.axisid_line.Count(); i++)
                        {
                            lineAttrList.Add(currLineAttr);
                        }
                        lines_sent[prevIndexLine] = lineToSend.Value.Clone();
                        int iLineAttrCount = axLines.BulkSetAttr_V161(prevLine.axisid_line.ToArray(), lineAttrList.ToArray());
                        if (!(iLineAttrCount > 0)) AddError(Converter.GetErrorEnumMember<ELineError>(iLineAttrCount), "Line", "Line attributes have not been set.", "");
                    }

                    // The stored entry is replaced by a clone of the updated item, so the next
                    // comparison sees its current state.
                    lines_sent[prevIndexLine] = lineToSend.Value.Clone();
                    continue;

                }

                // Only valid linear, arc or circle curves are kept. Other curves are dropped
                // without an error.
                List<Curve> points = lineToSend.Value.line.FindAll(c => (c.IsLinear() || c.IsArc() || c.IsCircle()) && c.IsValid);

                // Start and end points go into two parallel arrays, so curve i gets the nodes at
                // index i of each array.
                AxisVM.RPoint3d[] axPointArray1 = new AxisVM.RPoint3d[points.Count];
                AxisVM.RPoint3d[] axPointArray2 = new AxisVM.RPoint3d[points.Count];

                List<AxisVM.RLineData> lineDataList = new List<AxisVM.RLineData> { };

                int count = 0;

                foreach (var point in points)
                {
                    // Only linear, arc or circle curves that are valid are sent. Other curves are
                    // already left out of points, so both point arrays hold only sent curves.
                    if (!(point.IsLinear() || point.IsArc() || point.IsCircle()) || !point.IsValid) continue;

                    AxisVM.RPoint3d axStart = new AxisVM.RPoint3d();
                    AxisVM.RPoint3d axEnd = new AxisVM.RPoint3d();

                    axStart.x = point.PointAtStart.X;
                    axStart.y = point.PointAtStart.Y;
                    axStart.z = point.PointAtStart.Z;

                    axEnd.x = point.PointAtEnd.X;
                    axEnd.y = point.PointAtEnd.Y;
                    axEnd.z = point.PointAtEnd.Z;

                    axPointArray1[count] = axStart;
                    axPointArray2[count] = axEnd;

                    count += 1;
                }

                Array axisIDPointArray1 = null;
                Array axisIDPointArray2 = null;

                // Start and end nodes are sent in two bulk calls. The item's point ID list then
                // holds all start IDs followed by all end IDs; for example, two curves give [s0,
                // s1, e0, e1].
                int iCreatedsPoints1 = axNodes.BulkAdd(axPointArray1, ref axisIDPointArray1);
                if (!(iCreatedsPoints1 > 0)) AddError((AxisVM.EGeneralError)iCreatedsPoints1, "Line", "Points of the line have not been sent.", "");

                int iCreatedsPoints2 = axNodes.BulkAdd(axPointArray2, ref axisIDPointArray2);
                if (!(iCreatedsPoints2 > 0)) AddError((AxisVM.EGeneralError)iCreatedsPoints2, "Line", "Points of the line have not been sent.", "");

                lineToSend.Value.ClearPointIDs();
                lineToSend.Value.AddPointIDs(axisIDPointArray1);
                lineToSend.Value.AddPointIDs(axisIDPointArray2);

                lineToSend.Value.ClearPointUIDs();
                lineToSend.Value.AddPointUIDs(GetPointUIDs(axisIDPointArray1));
                lineToSend.Value.AddPointUIDs(GetPointUIDs(axisIDPointArray2));

                // The returned ID arrays are turned into int arrays that are indexed the same way
                // as the curves in points.
                int[] intArr1 = Converter.ToArray(axisIDPointArray1);
                int[] intArr2 = Converter.ToArray(axisIDPointArray2);

                // points holds only the sent curves, so index i into the node ID arrays matches
                // curve i.
                for (int i = 0; i < points.Count; i++)
                {
                    Curve pCurve = points[i];
                    AxisVM.RLineData axLine = new AxisVM.RLineData();

                    axLine.NodeId1 = intArr1[i];
                    axLine.NodeId2 = intArr2[i];

                    // A straight curve needs only its two nodes. Arcs and circles also carry a
                    // center, a plane normal and an angle.
                    if (pCurve.IsLinear())
                    {
                        axLine.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                    }
                    else if (pCurve.IsArc() || pCurve.IsCircle())
                    {
                        axLine.GeomType = AxisVM.ELineGeomType.lgtCircleArc;

                        AxisVM.RCircleArcGeomData circleArc = new AxisVM.RCircleArcGeomData();

                        // If TryGetArc fails, the arc record is sent with the default field values
                        // it was created with.
                        if (pCurve.TryGetArc(out Arc circle))
                        {
                            circleArc.Center.x = circle.Center.X;
                            circleArc.Center.y = circle.Center.Y;
                            circleArc.Center.z = circle.Center.Z;

                            circleArc.NormalVector.x = circle.Plane.Normal.X;
                            circleArc.NormalVector.y = circle.Plane.Normal.Y;
                            circleArc.NormalVector.z = circle.Plane.Normal.Z;

                            // Alfa takes Arc.Angle, which is the arc's sweep angle in radians.
                            circleArc.Alfa = circle.Angle;
                         }

                        axLine.CircleArc = circleArc;
                    }
                    else continue;
                    // Every kept curve is linear, arc or circle, so each one reaches this line and
                    // lineDataList stays aligned with the node arrays.
                    lineDataList.Add(axLine);
                }

                Array axisIDLineArray = null;
                // All of the item's lines are created in one bulk call. A non-positive return is
                // mapped to a line error and reported.
                int iLineCount = axLines.BulkAdd(lineDataList.ToArray(), ref axisIDLineArray);
                if (!(iLineCount > 0)) AddError(Converter.GetErrorEnumMember<ELineError>(iLineCount), "Line", "Lines have not been sent.", "");

                lineToSend.Value.ClearLineIDs();
                lineToSend.Value.AddLineIDs(axisIDLineArray);

                lineToSend.Value.ClearLineUIDs();
                lineToSend.Value.AddLineUIDs(GetLineUIDs(axisIDLineArray));

                // Member IDs and UIDs are cleared because these are new lines. The switch below
                // adds any members it creates.
                lineToSend.Value.ClearMemberIDs();
                lineToSend.Value.ClearMemberUIDs();

                AxisVM.RLineAttr_V161 attributes = new AxisVM.RLineAttr_V161();

                // Beam, rib, truss and cable get extended attributes and structural members.
                // Spring and gap get attributes that are written after the switch. Rigid links and
                // simple lines need nothing more.
                switch (lineToSend.Value.lineType.t)
                {
                    case AxisVM.ELineType.LT_BEAM:
                    case AxisVM.ELineType.LT_RIB:
                    case AxisVM.ELineType.LT_TRUSS:
                    case AxisVM.ELineType.LT_CABLE:
                        SetLineExtended(lineToSend.Value, ref attributes);
                        Array linesArray = new Array[] { };
                        List<int> newMemberlist = new List<int> { };
                        // createMember on a non-truss line builds one member over all of the
                        // item's lines. Otherwise each line gets its own member.
                        if (lineToSend.Value.createMember == true && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        {
                            linesArray = lineToSend.Value.axisid_line.ToArray();
                            newMemberlist = SetUpStructuralMembers(linesArray, attributes);
                        }
                        else
                        {
                            foreach (int i in lineToSend.Value.axisid_line)
                            {
                                linesArray = new List<int> { i }.ToArray();
                                newMemberlist.AddRange(SetUpStructuralMembers(linesArray, attributes));
                            }
                        }

                        foreach (int i in newMemberlist)
                        {
                            lineToSend.Value.AddMemberIDs(i);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(i));
                        }

                        break;
                    case AxisVM.ELineType.LT_SPRING:
                        SetLineSpring(lineToSend.Value, ref attributes);
                        break;
                    case AxisVM.ELineType.LT_GAP:
                        SetLineGap(lineToSend.Value, ref attributes);
                        break;
                    case AxisVM.ELineType.LT_RIGIDLINK:
                    case AxisVM.ELineType.LT_SIMPLELINE:
                        break;
                    default:
                        AddError(null, "Line", "The selected Line Type is invalid for this operation.", "");
                        break;


                }

                // Spring and gap attributes are written to every new line, one copy of attributes
                // per line ID.
                if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING 
                    || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                {
                    List<AxisVM.RLineAttr_V161> lineAttrList = new List<AxisVM.RLineAttr_V161> { };
                    for (int i = 0; i < lineToSend.Value.axisid_line.Count(); i++)
                    {
                        lineAttrList.Add(attributes);
                    }
                    int iLineAttrCount = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), lineAttrList.ToArray());
                    if (!(iLineAttrCount > 0)) AddError(Converter.GetErrorEnumMember<ELineError>(iLineAttrCount), "Line", "Line attributes have not been set.", "");
                }

                // Each fully sent item is cloned into the result.
                bations.Add(lineToSend.Value.Clone());
            }
            return bations;
        }

        /// <summary>
        /// A member is created over the given lines, then the member IDs are read back and lineAttr
        /// is applied to them. The result is the list of distinct member IDs, or an empty list if
        /// member creation did not return a positive value.
        /// </summary>
        public List<int> SetUpStructuralMembers(Array lineIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            int iMemberListLockID = CreateMembers(lineIDArray);

            List<int> markedMembers = new List<int>();

            if (iMemberListLockID > 0)
            {
                Array memberIDarray;
                axLines.BulkGetMemberIds(lineIDArray, out memberIDarray);

                markedMembers = SetMemberAttributes(memberIDarray, lineAttr);
            }

            return markedMembers;
        }

        /// <summary>
        /// One structural member is added over the given line IDs. A positive return is the lock
        /// ID; any other value is reported and returned unchanged so callers can test it.
        /// </summary>
        public int CreateMembers(Array lineIDArray)
        {
            int iMemberListLockID = axMembers.Add(lineIDArray);
            if(!(iMemberListLockID > 0))
            {
                AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(iMemberListLockID), "Line", "Structural members have not been created.", "");
            }
            return iMemberListLockID;
        }

        /// <summary>
        /// Member IDs are deduplicated in first-seen order, each is paired with the same
        /// attributes, and all are written in one bulk call. The members are assembled only when
        /// that call succeeds. For example, {7, 7, 9} sets members 7 and 9 and returns [7, 9]. The
        /// list is returned even when the bulk set fails.
        /// </summary>
        public List<int> SetMemberAttributes(Array bulkMemberIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            List<int> setMembers = new List<int>();

            List<AxisVM.RLineAttr_V161> memberIDLineArray = new List<AxisVM.RLineAttr_V161>();
            foreach (int member in bulkMemberIDArray)
            {
                if (!setMembers.Contains(member))
                {
                    setMembers.Add(member);
                    memberIDLineArray.Add(lineAttr);
                }
            }

            Array memberIDArray = setMembers.ToArray();
            Array memberAttrArray = memberIDLineArray.ToArray();

            int memberIDArrayCount_V161 = axMembers.BulkSetMembers_V161(memberIDArray, memberAttrArray);
            if (!(memberIDArrayCount_V161 > 0)) AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(memberIDArrayCount_V161), "Line", "Member attributes have not been set.", "");
            else axMembers.AssembleMembers(memberIDArray);

            return setMembers;
        }

        /// <summary>
        /// Creates surfaces.
        /// </summary>
        public List<Structs.AxisMember> DrawMeshSurfaces(List<AxisMesh> lista)
        {
            // Each mesh item either updates surface attributes on a matching entry already sent,
            // or sends nodes, edge lines and face surfaces. Only newly sent items are returned.
            List<Structs.AxisMember> MS = new List<Structs.AxisMember>();

            foreach (AxisMesh m in lista)
            {
                // Null items and items without a mesh are skipped.
                if (m == null || m.Value.mesh == null) continue;

                // The update path reuses the surface records and surface IDs stored in
                // meshSurfaces_sent and rewrites only their attributes.
                if (sendOnlyChanges && meshSurfaces_sent.FindAll(x => x.GeometryEquals(m.Value)).Count > 0)
                {

                    Structs.AxisMesh prevMesh = (Structs.AxisMesh)meshSurfaces_sent.Find(x => x.GeometryEquals(m.Value));

                    AxisVM.RSurfaceAttr currformulaAttr = new AxisVM.RSurfaceAttr();

                    // A missing material falls back to the default material, and a thickness of
                    // zero falls back to the default thickness. GenMat(this) supplies the material
                    // ID.
                    if (m.Value.material != null)
                    {
                        currformulaAttr.MaterialId = m.Value.material.GenMat(this); ;
                    }
                    else
                    {
                        currformulaAttr.MaterialId = Structs.Material.Default.GenMat(this); ;
                    }
                    if (m.Value.thickness != 0)
                    {
                        currformulaAttr.Thickness = m.Value.thickness;
                    }
                    else
                    {
                        currformulaAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    currformulaAttr.SurfaceType = m.Value.surfaceType.t;

                    Structs.AxReference currRefX = m.Value.refX;
                    // A reference is applied only if it is set, is not the default reference and
                    // already has a non-zero AxisVM ID. Otherwise the reference field keeps its
                    // initial value.
                    if (currRefX != null && !currRefX.Equals(Structs.AxReference.Default) && currRefX.axisid != 0) currformulaAttr.RefXId = currRefX.axisid;

                    Structs.AxReference currRefZ = m.Value.refZ;
                    if (currRefZ != null && !currRefZ.Equals(Structs.AxReference.Default) && currRefZ.axisid != 0) currformulaAttr.RefZId = currRefZ.axisid;

                    // currarray is the stored array itself, so setting Attr here also changes the
                    // records kept in prevMesh.
                    AxisVM.RSurface[] currarray = prevMesh.rSurfaceDataList;

                    for (int e = 0; e < currarray.Length; e++)
                    {
                        currarray[e].Attr = currformulaAttr;
                    }

                    // Each stored surface ID is paired with the record at the same index, as they
                    // were saved when the mesh was first sent.
                    int setCount = axSurfaces.BulkSetSurfaces(prevMesh.axisid_meshSurface.ToArray(), currarray);
                    if (!(setCount > 0)) AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(setCount), "Mesh/Surface", "Mesh Surface attributes have not been set.", "");
                    continue;

                }

                // The attributes are built the same way as on the update path and are shared by
                // every face of this mesh.
                AxisVM.RSurfaceAttr formulaAttr = new AxisVM.RSurfaceAttr();

                if (m.Value.material != null)
                {
                    formulaAttr.MaterialId = m.Value.material.GenMat(this); ;
                }
                else
                {
                    formulaAttr.MaterialId = Structs.Material.Default.GenMat(this); ;
                }
                if (m.Value.thickness != 0)
                {
                    formulaAttr.Thickness = m.Value.thickness;
                }
                else
                {
                    formulaAttr.Thickness = Structs.AxisMesh.Default.thickness;
                }

                formulaAttr.SurfaceType = m.Value.surfaceType.t;

                Structs.AxReference refX = m.Value.refX;
                if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0) formulaAttr.RefXId = refX.axisid;

                // refY holds the mesh's Z reference and feeds RefZId.
                Structs.AxReference refY = m.Value.refZ;
                if (refY != null && !refY.Equals(Structs.AxReference.Default) && refY.axisid != 0) formulaAttr.RefZId = refY.axisid;

                #region POINTS
                // Topology vertices merge coincident mesh vertices, so one node is sent per shared
                // corner, in topology vertex order.
                var meshPoints = m.Value.mesh.TopologyVertices;
                var count = meshPoints.Count;
                Point3f[] meshPointsArray = new Point3f[count];

                for (int i = 0; i < count; i++)
                {
                    meshPointsArray[i] = meshPoints.ElementAt(i);
                }

                AxisVM.RPoint3d[] axPointArray = new AxisVM.RPoint3d[count];
                int Pcount = 0;
                foreach (var p in meshPointsArray)
                {
                    // Point3f converts implicitly to Point3d, which gives the double coordinates
                    // that RPoint3d needs.
                    Point3d pepe = p;
                    AxisVM.RPoint3d pAdd = new AxisVM.RPoint3d();

                    pAdd.x = pepe.X;
                    pAdd.y = pepe.Y;
                    pAdd.z = pepe.Z;

                    axPointArray[Pcount] = pAdd;

                    Pcount += 1;
                }

                Array axisIDPointArray = null;

                int iCreatedsPoints = axNodes.BulkAdd(axPointArray, ref axisIDPointArray);
                if (!(iCreatedsPoints > 0)) AddError((AxisVM.EGeneralError)iCreatedsPoints, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.", "");

                m.Value.ClearPointIDs();

                m.Value.AddPointIDs(axisIDPointArray);

                m.Value.ClearPointUIDs();
                m.Value.AddPointUIDs(GetPointUIDs(axisIDPointArray));

                // intArr maps each topology vertex index to its AxisVM node ID and is used by the
                // edge lines below.
                int[] intArr = Converter.ToArray(axisIDPointArray);

                #endregion


                #region LINES

                // facelinesid will hold, for each face, the indices of the topology edges that
                // border it.
                var meshFaces = m.Value.mesh.Faces;
                var faceCount = meshFaces.Count;
                List<List<int>> facelinesid = new List<List<int>> { };
                for (int i = 0; i < faceCount; i++)
                {
                    facelinesid.Add(new List<int>());
                }


                var meshEdges = m.Value.mesh.TopologyEdges;

                List<AxisVM.RLineData> brations = new List<AxisVM.RLineData> { };

                // Each topology edge becomes one straight line between the nodes of its two
                // topology vertices. The edge is also recorded for every face it borders; for
                // example, an inner edge shared by faces 2 and 5 is appended to both lists.
                for (int i = 0; i < meshEdges.Count; i++)
                {
                    AxisVM.RLineData pLine = new AxisVM.RLineData();

                    pLine.GeomType = AxisVM.ELineGeomType.lgtStraightLine;

                    var connfaces = meshEdges.GetConnectedFaces(i);
                    foreach (int c in connfaces)
                    {
                        facelinesid[c].Add(i);
                    }

                    var numbr = meshEdges.GetTopologyVertices(i);

                    pLine.NodeId1 = intArr[numbr.I];
                    pLine.NodeId2 = intArr[numbr.J];

                    brations.Add(pLine);
                }

                int Lcount = 0;

                // The array has one entry per topology edge, so line i comes from edge i.
                AxisVM.RLineData[] lineDataArray = new AxisVM.RLineData[meshEdges.Count];

                foreach (var p in brations)
                {
                    lineDataArray[Lcount] = p;

                    Lcount += 1;
                }

                Array axisIDLineArray = null;
                int iCreatedLines = axLines.BulkAdd(lineDataArray, ref axisIDLineArray);
                if (!(iCreatedLines > 0)) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(iCreatedLines), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.", "");

                m.Value.ClearLineIDs();
                m.Value.AddLineIDs(axisIDLineArray);

                m.Value.ClearLineUIDs();
                m.Value.AddLineUIDs(GetLineUIDs(axisIDLineArray));

                // lintIDarr maps each topology edge index to its AxisVM line ID, which the faces
                // below look up.
                int[] lintIDarr = Converter.ToArray(axisIDLineArray);

                #endregion

                #region MESH SURFACE
                // SPECLines collects the line IDs of every face in face order, and count1 holds
                // each face's side count. For example, a quad then a triangle give count1 [4, 3]
                // and seven line IDs.
                List<int> SPECLines = new List<int>();
                List<int> count1 = new List<int>();
                List<AxisVM.RSurface> generalList = new List<AxisVM.RSurface> { };
                for (int i = 0; i < meshFaces.Count; i++)
                {
                    var face = meshFaces.GetFace(i);
                    var faceLines = facelinesid[i];

                    AxisVM.RSurface surface1 = new AxisVM.RSurface();
                    surface1.Attr = formulaAttr;

                    // facelinesid lists the edges of a face in topology-edge order, not in order
                    // around the face, so a quad takes its edges from the topology in boundary order.
                    if (face.IsQuad)
                    {
                        surface1.LineIndex1 = lintIDarr[meshEdges.GetEdgesForFace(i)[0]];
                        surface1.LineIndex2 = lintIDarr[meshEdges.GetEdgesForFace(i)[1]];
                        surface1.LineIndex3 = lintIDarr[meshEdges.GetEdgesForFace(i)[2]];
                        surface1.LineIndex4 = lintIDarr[meshEdges.GetEdgesForFace(i)[3]];
                        surface1.N = 4;
                        surface1.DomainIndex = 0;

                        SPECLines.Add(surface1.LineIndex1);
                        SPECLines.Add(surface1.LineIndex2);
                        SPECLines.Add(surface1.LineIndex3);
                        SPECLines.Add(surface1.LineIndex4);
                        count1.Add(4);
                    }
                    else
                    {
                        // A triangle takes its three line IDs from the first three edges listed
                        // for it in facelinesid.
                        surface1.LineIndex1 = lintIDarr[faceLines.ElementAt(0)];
                        surface1.LineIndex2 = lintIDarr[faceLines.ElementAt(1)];
                        surface1.LineIndex3 = lintIDarr[faceLines.ElementAt(2)];
                        surface1.N = 3;
                        surface1.DomainIndex = 0;

                        SPECLines.Add(surface1.LineIndex1);
                        SPECLines.Add(surface1.LineIndex2);
                        SPECLines.Add(surface1.LineIndex3);
                        count1.Add(3);
                    }




                    generalList.Add(surface1);
                }

                // surfaceArr holds one record per face, in face order, and all of them are added
                // in one bulk call.
                AxisVM.RSurface[] surfaceArr = new AxisVM.RSurface[meshFaces.Count];

                int counter = 0;

                foreach (var p in generalList)
                {
                    surfaceArr[counter] = p;

                    counter += 1;
                }

                Array surfaceIDArray = null;
                int surfaceCount = axSurfaces.BulkAdd(surfaceArr, ref surfaceIDArray);
                if (!(surfaceCount > 0)) AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(surfaceCount), "Mesh/Surface", "Mesh Surface(s) have not been sent.", "");

                // The surface records, side counts and line IDs are stored on the item so that a
                // later update path can rewrite attributes on the same surfaces.
                m.Value.rSurfaceDataList = surfaceArr;
                m.Value.lineCount1 = count1.ToArray();
                m.Value.axisid_SPECline = SPECLines;

                m.Value.ClearMeshSurfaceIDs();
                m.Value.AddMeshSurfaceIDs(surfaceIDArray);

                m.Value.ClearMeshSurfaceUIDs();
                m.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(surfaceIDArray));
                #endregion

                MS.Add(m.Value.Clone());
            }
            return MS;
        }


    }
}
