/*
 * Sends Grasshopper geometry to an AxisVM model. Point sets become nodes. Curves become nodes plus
 * straight or arc lines, with optional structural members. Meshes become nodes, one line per edge,
 * and triangular or quadrilateral surfaces. Each Draw method pushes its items through bulk calls
 * on the node, line, member and surface collections, and writes the returned IDs and UIDs back
 * into the item's value. Each step feeds its IDs to the next: lines are built from node IDs, and
 * surfaces and members from line IDs. With sendOnlyChanges set, lines and meshes whose geometry
 * matches an entry in the component's lines_sent or meshSurfaces_sent list keep their stored IDs
 * and only have attributes applied again. Failures are reported through AddError, and processing
 * goes on with the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;
using Grasshopper;
using Grasshopper.Kernel.Data;

using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        #region Sending Procedures

        #region sending points
        /// <summary>
        /// Adds each non-null point set as one batch of AxisVM nodes and replaces the set's stored
        /// point IDs and UIDs with the new ones. It then applies the set's degree-of-freedom code
        /// to every node of the set, unless that code is DOF_NOT_RELEVANT. The returned list holds
        /// a clone of every non-null input, including sets whose nodes failed to send.
        /// </summary>
        public List<Structs.AxisMember> DrawPoints(List<AxisPoint> lista1)
        {
            List<Structs.AxisMember> points_sent = new List<Structs.AxisMember>();
            AxisVM.RPoint3d[] rPointArray;
            AxisVM.RPoint3d newRPoint3d;
            int bulkError;
            // Output array for the node IDs returned by BulkAdd; it is declared once and passed by
            // ref for every point set in turn.
            System.Array axIdArray = default(System.Array);
            foreach (var item in lista1)
            {
                if (item == null) continue;
                // One slot per point, filled in the order of item.Value.point, so an empty set
                // sends an empty array.
                rPointArray = new AxisVM.RPoint3d[item.Value.point.Count];
                int iter = 0;
                
                foreach (var p in item.Value.point)
                {
                    newRPoint3d = new AxisVM.RPoint3d();
                    newRPoint3d.x = p.X;
                    newRPoint3d.y = p.Y;
                    newRPoint3d.z = p.Z;
                    rPointArray[iter] = newRPoint3d;
                    iter++;
                }

                bulkError = axNodes.BulkAdd(rPointArray, ref axIdArray);

                // A result of zero or less is an error code, cast to the general error enum for
                // the report; the IDs below are written back either way.
                if (bulkError <= 0) AddError((AxisVM.EGeneralError)bulkError, "Point", "Points have not been sent.");

                // Clearing before adding replaces IDs from any earlier send, so the value ends up
                // holding only this run's nodes.
                item.Value.ClearPointIDs();
                item.Value.AddPointIDs(axIdArray);
                item.Value.ClearPointUIDs();
                item.Value.AddPointUIDs(GetPointUIDs(axIdArray));

                // This must run after AddPointIDs, because BulkSetDOF pairs the freshly stored
                // axisid_point entries with this list. For example, three points give three copies
                // of the same DOF code against their three node IDs.
                if (item.Value.dof.t != AxisVM.EDegreeOfFreedom.DOF_NOT_RELEVANT)
                {
                    List<int> bulkSetList = new List<int>();
                    for (int i = 0; i < item.Value.point.Count; i++)
                    {
                        bulkSetList.Add((int)item.Value.dof.t);
                    }
                    int bulkSetError = axNodes.BulkSetDOF(item.Value.axisid_point.ToArray(), bulkSetList.ToArray());
                    if (bulkSetError <= 0) AddError((AxisVM.EGeneralError)bulkSetError, "Point", "Nodal degree of freedom (" + item.Value.dof.ToString() + ") has not been set.");
                }

                points_sent.Add(item.Value.Clone());
            }
            return points_sent;
        }
        #endregion

        #region sending lines
        /// <summary>
        /// Sends lines in one of two ways. If sendOnlyChanges is set and the geometry matches an
        /// entry in the component's lines_sent field, it reuses that entry's IDs, applies
        /// attributes and members again, and overwrites the entry in place; such lines are not
        /// returned. Otherwise it creates nodes, lines and members, and the value is returned. The
        /// local lines_sent hides the field, so this.lines_sent is the stored history and the bare
        /// name is the result list.
        /// </summary>
        public List<Structs.AxisMember> DrawLines(List<AxisLine> linesToSend)
        {
            List<Structs.AxisMember> lines_sent = new List<Structs.AxisMember>();
            foreach (var lineToSend in linesToSend)
            {
                if (lineToSend == null || lineToSend.Value.line.Count == 0) continue;
                // FindAll with Count > 0 tests whether any earlier-sent line has the same
                // geometry; the Find and FindIndex calls below then take the first such match.
                if (sendOnlyChanges && this.lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    // Existing Lines
                    Structs.AxisLine currentLine = (Structs.AxisLine)this.lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    // Slot in the stored list that receives the updated value at the end of this
                    // branch.
                    int index = this.lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));
                    // Copying the stored IDs makes this value point at the AxisVM nodes and lines
                    // already in the model instead of adding new ones.
                    lineToSend.Value.axisid_point = currentLine.axisid_point;
                    lineToSend.Value.axisid_line = currentLine.axisid_line;
                    lineToSend.Value.axisUID_point = currentLine.axisUID_point;
                    lineToSend.Value.axisUID_line = currentLine.axisUID_line;

                    // Line Attributes
                    AxisVM.RLineAttr_V161 lineAttr = new AxisVM.RLineAttr_V161();

                    // The negated conjunction reads as: the type is LT_BEAM, LT_RIB or
                    // LT_TRUSS, or it is LT_CABLE. These four types get extended line attributes and
                    // structural members.
                    if (!(lineToSend.Value.lineType.t != AxisVM.ELineType.LT_BEAM
                        && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_RIB
                        && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        // Fills lineAttr for these types before it is handed to the member
                        // attribute calls below.
                        SetLineExtended(lineToSend.Value, ref lineAttr);

                        System.Array bulkMemberIDArray = null;
                        bool resultContainsZero = false;
                        int numMembersCreated = -1;

                        // Receives, for each line ID, the ID of the structural member it belongs
                        // to; a 0 entry means that line has no member.
                        System.Array bulkLineIDArrayLinking = default(System.Array);

                        List<int> linesMemberAttributesList = new List<int>();
                        List<int> otherLinesAssociatedMembers = new List<int>();

                        // With createMember on, and the line not a truss, all lines of the value
                        // are handled together. Otherwise each line gets its own member in the
                        // else branch.
                        if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        {
                            bulkMemberIDArray = lineToSend.Value.axisid_line.ToArray();
                            int bulkGetMemberIDsError = axLines.BulkGetMemberIds(bulkMemberIDArray, out bulkLineIDArrayLinking);
                            if (bulkGetMemberIDsError < 0) AddError((AxisVM.EGeneralError)bulkGetMemberIDsError, "", "Error during getting the structural member IDs of some AXISVM lines.");

                            //checks if the lines has a member associated!
                            foreach (int bulkLineIDArray in bulkLineIDArrayLinking)
                            {
                                // Gathers the distinct non-zero member IDs. For example, results
                                // [12, 12, 0] set resultContainsZero and leave the list as [12].
                                if (bulkLineIDArray == 0) resultContainsZero = true;
                                else if (!otherLinesAssociatedMembers.Contains(bulkLineIDArray)) otherLinesAssociatedMembers.Add(bulkLineIDArray);
                            }

                            // Members are rebuilt when any line lacks one, or when the stored
                            // version was a truss, since trusses go through the per-line branch.
                            if (resultContainsZero || currentLine.lineType.t == AxisVM.ELineType.LT_TRUSS)
                            {
                                lineToSend.Value.ClearMemberIDs();
                                lineToSend.Value.ClearMemberUIDs();
                                // Creating members and then querying again yields the member ID of
                                // each line, which replaces the earlier lookup result.
                                numMembersCreated = CreateMembers(bulkMemberIDArray);

                                int bulkGetMemberIDsError1 = axLines.BulkGetMemberIds(bulkMemberIDArray, out bulkLineIDArrayLinking);
                            }
                            else bulkLineIDArrayLinking = otherLinesAssociatedMembers.ToArray();

                            // Applies lineAttr to each distinct member and returns those member
                            // IDs.
                            linesMemberAttributesList = SetMemberAttributes(bulkLineIDArrayLinking, lineAttr);
                        }
                        else
                        {
                            // Per-line path. A single-element array is passed to
                            // axMembers.IndexOf, and any result above zero is used directly as the
                            // member ID. Otherwise a member is made for that line alone.
                            foreach (int line in lineToSend.Value.axisid_line)
                            {
                                bulkMemberIDArray = new List<int>() { line }.ToArray();

                                if (axMembers.IndexOf(bulkMemberIDArray) > 0)
                                {
                                    bulkLineIDArrayLinking = new List<int>() { axMembers.IndexOf(bulkMemberIDArray) }.ToArray();
                                }
                                else
                                {
                                    // Member IDs gathered in linesMemberAttributesList are only
                                    // written to the value after this loop, so this clear does not
                                    // drop the IDs of earlier lines.
                                    lineToSend.Value.ClearMemberIDs();
                                    lineToSend.Value.ClearMemberUIDs();
                                    numMembersCreated = CreateMembers(bulkMemberIDArray);
                                    if (numMembersCreated < 0)
                                    {
                                        // When member creation returns an error code, only this
                                        // line is skipped, and no attributes are set for it.
                                        continue;
                                    }
                                    int bulkGetMemberIDsError = axLines.BulkGetMemberIds(bulkMemberIDArray, out bulkLineIDArrayLinking);

                                }

                                linesMemberAttributesList.AddRange(SetMemberAttributes(bulkLineIDArrayLinking, lineAttr));
                            }
                        }
                        // Writes each member ID together with the UID looked up from the members
                        // collection.
                        foreach (int member in linesMemberAttributesList)
                        {
                            lineToSend.Value.AddMemberIDs(member);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(member));
                        }

                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING) SetLineSpring(lineToSend.Value, ref lineAttr);
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP) SetLineGap(lineToSend.Value, ref lineAttr);
                    else AddError(null, "Line", "the selected Line Type is invalid for this operation.");

                    // Spring, gap and cable lines also get line attributes set directly. For a
                    // cable, lineAttr is the one SetLineExtended filled above.
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP
                        || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {

                        List<AxisVM.RLineAttr_V161> bulkSpringAttrList = new List<AxisVM.RLineAttr_V161>();
                        // One copy of lineAttr per stored line ID, so the ID and attribute arrays
                        // passed to BulkSetAttr_V161 have equal length.
                        for (int i = 0; i < currentLine.axisid_line.Count(); i++)
                        {
                            bulkSpringAttrList.Add(lineAttr);
                        }
                        this.lines_sent[index] = lineToSend.Value.Clone();

                        int changingPropWorked = axLines.BulkSetAttr_V161(currentLine.axisid_line.ToArray(), bulkSpringAttrList.ToArray());

                        // Line-level codes are mapped to the line error enum through
                        // Converter.GetErrorEnumMember.
                        if (changingPropWorked <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(changingPropWorked), "Line", "Line attributes have not been set.");
                    }
                    // Replaces the matched entry, so later comparisons against the stored list see
                    // the current attributes and member IDs.
                    this.lines_sent[index] = lineToSend.Value.Clone();
                }
                else
                {
                    // New geometry: each supported curve gets a start node and an end node, then
                    // one AxisVM line between them.
                    List<Rhino.Geometry.Curve> curves = lineToSend.Value.line;
                    AxisVM.RPoint3d[] rPoint3dArrayStart = new AxisVM.RPoint3d[curves.Count];
                    AxisVM.RPoint3d[] rPoint3dArrayEnd = new AxisVM.RPoint3d[curves.Count];
                    System.Array start_points = default, end_points = default, axis_lines = default;
                    List<AxisVM.RLineData> lines = new List<AxisVM.RLineData>();

                    int iter = 0;
                    foreach (Rhino.Geometry.Curve crv in curves)
                    {
                        // Only valid straight lines, arcs and circles are sent, and a skipped
                        // curve takes no slot. For example, with curves [line, freeform, arc],
                        // iter ends at 2.
                        if ((!crv.IsLinear() && !crv.IsArc() && !crv.IsCircle()) || !crv.IsValid) continue;

                        AxisVM.RPoint3d startPt = new AxisVM.RPoint3d 
                        {
                            x = crv.PointAtStart.X,
                            y = crv.PointAtStart.Y,
                            z = crv.PointAtStart.Z
                        };
                        AxisVM.RPoint3d endPt = new AxisVM.RPoint3d 
                        {
                            x = crv.PointAtEnd.X,
                            y = crv.PointAtEnd.Y,
                            z = crv.PointAtEnd.Z
                        };

                        rPoint3dArrayStart[iter] = startPt;
                        rPoint3dArrayEnd[iter] = endPt;

                        iter++;
                    }

                    // Trims both arrays to the number of kept curves, so no unfilled default
                    // points are sent as nodes.
                    Array.Resize(ref rPoint3dArrayStart, iter);
                    Array.Resize(ref rPoint3dArrayEnd, iter);

                    // Start nodes and end nodes are added in two separate bulk calls, so the k-th
                    // ID of each result belongs to the k-th kept curve.
                    int bulkNodesErrorStart = axNodes.BulkAdd(rPoint3dArrayStart, ref start_points);
                    if (bulkNodesErrorStart <= 0) AddError((AxisVM.EGeneralError)bulkNodesErrorStart, "Line", "Points of the line have not been sent.");

                    int bulkNodesErrorEnd = axNodes.BulkAdd(rPoint3dArrayEnd, ref end_points);
                    if (bulkNodesErrorEnd <= 0) AddError((AxisVM.EGeneralError)bulkNodesErrorEnd, "Line", "Points of the line have not been sent.");

                    lineToSend.Value.ClearPointIDs();
                    // Point IDs are stored as all start IDs followed by all end IDs; two curves
                    // give [s0, s1, e0, e1].
                    lineToSend.Value.AddPointIDs(start_points);
                    lineToSend.Value.AddPointIDs(end_points);
                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(start_points));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(end_points));

                    int[] startPointsInt = Converter.ToArray(start_points);
                    int[] endPointsInt = Converter.ToArray(end_points);

                    // nodeIter counts only kept curves while j walks over all curves, which keeps
                    // it aligned with the start and end ID arrays. This loop must use the same
                    // filter as the first pass, or the node pairs shift.
                    int nodeIter = 0;
                    for (int j = 0; j < curves.Count; j++)
                    {
                        Rhino.Geometry.Curve crv = curves[j];
                        if ((!crv.IsLinear() && !crv.IsArc() && !crv.IsCircle()) || !crv.IsValid) continue;

                        AxisVM.RLineData newLine = new AxisVM.RLineData 
                        {
                            NodeId1 = startPointsInt[nodeIter],
                            NodeId2 = endPointsInt[nodeIter]
                        };
                        nodeIter++;

                        if (crv.IsLinear())
                        {
                            newLine.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        }
                        else
                        {
                            // Arcs and circles are both sent as circle arcs, described by centre,
                            // plane normal and Arc.Angle, which RhinoCommon gives in radians. If
                            // TryGetArc fails, circleArc keeps its default values.
                            newLine.GeomType = AxisVM.ELineGeomType.lgtCircleArc;
                            AxisVM.RCircleArcGeomData circleArc = default(AxisVM.RCircleArcGeomData);
                            if (crv.TryGetArc(out Rhino.Geometry.Arc circleOrArc))
                            {
                                circleArc.Center.x = circleOrArc.Center.X;
                                circleArc.Center.y = circleOrArc.Center.Y;
                                circleArc.Center.z = circleOrArc.Center.Z;
                                circleArc.NormalVector.x = circleOrArc.Plane.Normal.X;
                                circleArc.NormalVector.y = circleOrArc.Plane.Normal.Y;
                                circleArc.NormalVector.z = circleOrArc.Plane.Normal.Z;
                                circleArc.Alfa = circleOrArc.Angle;
                            }
                            newLine.CircleArc = circleArc;
                        }

                        lines.Add(newLine);
                    }

                    // One AxisVM line per kept curve, in curve order; the returned IDs replace the
                    // value's line IDs and UIDs.
                    int bulkLinesError = axLines.BulkAdd(lines.ToArray(), ref axis_lines);
                    if (bulkLinesError <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(bulkLinesError), "Line", "Lines have not been sent.");

                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(axis_lines);
                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(axis_lines));
                    // A newly added line has no members yet; beam, rib, truss and cable lines get
                    // them in the block below.
                    lineToSend.Value.ClearMemberIDs();
                    lineToSend.Value.ClearMemberUIDs();
                    // Starts from default attributes, which rigid links and simple lines keep,
                    // because the empty branch below sets nothing for them.
                    AxisVM.RLineAttr_V161 lineAttr = default(AxisVM.RLineAttr_V161);
                    AxisVM.ELineType lineType = lineToSend.Value.lineType.t;
                    if (lineType == AxisVM.ELineType.LT_BEAM || lineType == AxisVM.ELineType.LT_RIB || lineType == AxisVM.ELineType.LT_TRUSS || lineType == AxisVM.ELineType.LT_CABLE)
                    {
                        SetLineExtended(lineToSend.Value, ref lineAttr);

                        System.Array membersToSendArray = null;
                        List<int> membersToSend = new List<int>();

                        // Same split as in the existing-line path: one SetUpStructuralMembers call
                        // over all lines, or one call per line for trusses and when createMember
                        // is off.
                        if (lineToSend.Value.createMember && lineType != AxisVM.ELineType.LT_TRUSS)
                        {
                            membersToSendArray = lineToSend.Value.axisid_line.ToArray();
                            membersToSend = SetUpStructuralMembers(membersToSendArray, lineAttr);
                        }
                        else
                        {
                            foreach (var line in lineToSend.Value.axisid_line)
                            {
                                membersToSendArray = new List<int>() { line }.ToArray();
                                membersToSend.AddRange(SetUpStructuralMembers(membersToSendArray, lineAttr));
                            }
                        }

                        foreach (var mem in membersToSend)
                        {
                            lineToSend.Value.AddMemberIDs(mem);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(mem));
                        }
                    }
                    else if (lineType == AxisVM.ELineType.LT_SPRING) SetLineSpring(lineToSend.Value, ref lineAttr);
                    else if (lineType == AxisVM.ELineType.LT_GAP) SetLineGap(lineToSend.Value, ref lineAttr);
                    else if (lineType == AxisVM.ELineType.LT_RIGIDLINK || lineType == AxisVM.ELineType.LT_SIMPLELINE)
                    {
                    }
                    else AddError(null, "Line", "The selected Line Type is invalid for this operation.");

                    // Only springs and gaps have line attributes set here; for new cables,
                    // lineAttr reaches AxisVM through the member attribute call.
                    if (lineType == AxisVM.ELineType.LT_SPRING || lineType == AxisVM.ELineType.LT_GAP)
                    {

                        List<AxisVM.RLineAttr_V161> min_V161list = new List<AxisVM.RLineAttr_V161>();
                        for (int i = 0; i < lineToSend.Value.axisid_line.Count(); i++)
                        {
                            min_V161list.Add(lineAttr);
                        }

                        int bulkSetAttrError = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), min_V161list.ToArray());

                        if (bulkSetAttrError <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(bulkSetAttrError), "Line", "Line attributes have not been set.");

                        // This code is tested after the general report, to add a specific message
                        // about spring characteristics whose DOF does not fit their component.
                        if (bulkSetAttrError == -100047) AddError(null, "Spring Characteristics", "One or more spring char DOF is not in accordance with its role (for example a translational spring char. received for a rotational component).");
                    }

                    
                    // Only lines created in this branch go into the returned list.
                    lines_sent.Add(lineToSend.Value.Clone());
                }
            }

            return lines_sent;
        }

        /// <summary>
        /// Creates members from the given line IDs, looks up each line's member, and applies
        /// lineAttr to the distinct members. When creation returns zero or an error code, it
        /// returns an empty list and sets no attributes.
        /// </summary>
        public List<int> SetUpStructuralMembers(System.Array lineIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            int numMembersCreated = CreateMembers(lineIDArray);
            List<int> membersToSend = new List<int>();


            if (numMembersCreated > 0)
            {
                System.Array lineIDArrayMembs;
                int bulkGetMemberIDsError = axLines.BulkGetMemberIds(lineIDArray, out lineIDArrayMembs);

                membersToSend = SetMemberAttributes(lineIDArrayMembs, lineAttr);
            }

            return membersToSend;
        }

        #region structural member stuff
        /// <summary>
        /// axMembers.Add returns the number of members created, or a code of zero or less, which is
        /// reported. The value is returned unchanged: SetUpStructuralMembers proceeds only when it
        /// is above zero, and the per-line path in DrawLines skips a line only when it is negative.
        /// </summary>
        public int CreateMembers(System.Array lineIDArray)
        {
            int numMembersCreated = axMembers.Add(lineIDArray);
            if (numMembersCreated <= 0)
            {
                AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(numMembersCreated), "Line", "Structural members have not been created.");
            }
            return numMembersCreated;
        }

        /// <summary>
        /// Removes repeated member IDs while keeping first-seen order, which happens when several
        /// lines map to one member; [5, 5, 7] becomes [5, 7] with two copies of lineAttr. It
        /// returns that list whether or not the bulk set succeeds.
        /// </summary>
        public List<int> SetMemberAttributes(System.Array bulkMemberIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            List<int> toSendListOfMembers = new List<int>();
            List<AxisVM.RLineAttr_V161> toSendListLineProperties = new List<AxisVM.RLineAttr_V161>();

            foreach (int mtest in bulkMemberIDArray)
            {
                if (!toSendListOfMembers.Contains(mtest))
                {
                    toSendListOfMembers.Add(mtest);
                    toSendListLineProperties.Add(lineAttr);
                }
            }
            System.Array mToSendArray = toSendListOfMembers.ToArray();
            System.Array mToSendPropArray = toSendListLineProperties.ToArray();
            int bulkMembersError;
            bulkMembersError = axMembers.BulkSetMembers_V161(mToSendArray, mToSendPropArray);
            
            // AssembleMembers runs only after the member attributes were set without an error
            // code.
            if (bulkMembersError <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(bulkMembersError), "Line", "Member attributes have not been set.");
            else axMembers.AssembleMembers(mToSendArray);

            return toSendListOfMembers;
        }
        #endregion

        #region sending meshSurfaces
        /// <summary>
        /// Sends meshes. A geometry match in meshSurfaces_sent with sendOnlyChanges only resets
        /// surface attributes on the stored surfaces, and these meshes are neither returned nor
        /// stored again. Otherwise every topology vertex becomes a node, every topology edge a
        /// line, and every face a three- or four-line surface. Null entries and null meshes are
        /// skipped.
        /// </summary>
        public List<Structs.AxisMember> DrawMeshSurfaces(List<AxisMesh> lista)
        {
            List<Structs.AxisMember> meshSurface_sent = new List<Structs.AxisMember>();
            foreach (var item in lista)
            {
                if (item == null || item.Value.mesh == null) continue;
                // Existing mesh: its nodes, lines and surfaces stay in place, and only the surface
                // attributes are rebuilt and sent.
                if (sendOnlyChanges && this.meshSurfaces_sent.FindAll(x => x.GeometryEquals(item.Value)).Count > 0)
                {
                    // Existing Meshes
                    Structs.AxisMesh currentMesh = (Structs.AxisMesh)this.meshSurfaces_sent.Find(x => x.GeometryEquals(item.Value));

                    AxisVM.RSurfaceAttr surfaceAttributes = new AxisVM.RSurfaceAttr();
                    if (item.Value.material != null)
                    {
                        // GenMat(this) turns the material into an AxisVM material ID;
                        // Material.Default is used when none is set.
                        surfaceAttributes.MaterialId = item.Value.material.GenMat(this);
                    }
                    else
                    {
                        surfaceAttributes.MaterialId = Structs.Material.Default.GenMat(this);
                    }

                    // A thickness of exactly zero counts as unset and is replaced by the default
                    // mesh thickness.
                    if (item.Value.thickness != 0d)
                    {
                        surfaceAttributes.Thickness = item.Value.thickness;
                    }
                    else
                    {
                        surfaceAttributes.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    surfaceAttributes.SurfaceType = item.Value.surfaceType.t;

                    Structs.AxReference refX = item.Value.refX;
                    // A reference is applied only when it is present, differs from the default and
                    // has a non-zero axisid; otherwise the field keeps the value it had from new
                    // RSurfaceAttr().
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0) surfaceAttributes.RefXId = refX.axisid;
                    Structs.AxReference refZ = item.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) surfaceAttributes.RefZId = refZ.axisid;

                    // The surface records saved by the first send still hold their line indices;
                    // only Attr is replaced before they are sent back under the stored surface
                    // IDs.
                    AxisVM.RSurface[] meshSurfaces = currentMesh.rSurfaceDataList;

                    for (int j = 0; j < meshSurfaces.Length; j++)
                    {
                        meshSurfaces[j].Attr = surfaceAttributes;
                    }

                    int meshSurfacesChanged = axSurfaces.BulkSetSurfaces(currentMesh.axisid_meshSurface.ToArray(), meshSurfaces);

                    if (meshSurfacesChanged <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(meshSurfacesChanged), "Mesh/Surface", "Mesh Surface attributes have not been set.");
                }
                else
                {
                    // New mesh: the attributes are built exactly as in the branch above and then
                    // copied into every surface created below.
                    AxisVM.RSurfaceAttr surfaceAttributes = new AxisVM.RSurfaceAttr();
                    if (item.Value.material != null)
                    {
                        surfaceAttributes.MaterialId = item.Value.material.GenMat(this);
                    }
                    else
                    {
                        surfaceAttributes.MaterialId = Structs.Material.Default.GenMat(this);
                    }

                    if (item.Value.thickness != 0d)
                    {
                        surfaceAttributes.Thickness = item.Value.thickness;
                    }
                    else
                    {
                        surfaceAttributes.Thickness = Structs.AxisMesh.Default.thickness;
                    }

                    surfaceAttributes.SurfaceType = item.Value.surfaceType.t;

                    Structs.AxReference refX = item.Value.refX;
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0) surfaceAttributes.RefXId = refX.axisid;
                    Structs.AxReference refZ = item.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0) surfaceAttributes.RefZId = refZ.axisid;

                    ///////////////////////////////////////////////////////////////////////////////////////////////////
                    // Send nodes, lines, surfaces //
                    ///////////////////////////////////////////////////////////////////////////////////////////////////

                    // Nodes //

                    MeshTopologyVertexList meshVex = item.Value.mesh.TopologyVertices;
                    // Topology vertices merge coincident mesh vertices, so a corner shared by
                    // several faces becomes a single node.
                    int numPoints = meshVex.Count;
                    Point3f[] rPointArray = new Point3f[numPoints];


                    for (int i = 0; i < numPoints; i++)
                    {
                        // Get the XYZ coord
                        rPointArray[i] = meshVex.ElementAt(i);
                    }

                    AxisVM.RPoint3d[] rPointArray_new = new AxisVM.RPoint3d[numPoints];

                    int meshCounter = 0;
                    foreach (var mtest in rPointArray)
                    {

                        // Point3f is widened to Point3d before its coordinates are copied into
                        // AxisVM's point struct.
                        Rhino.Geometry.Point3d pt = (Rhino.Geometry.Point3d)mtest;

                        AxisVM.RPoint3d rPoint = new AxisVM.RPoint3d();
                        rPoint.x = pt.X;
                        rPoint.y = pt.Y;
                        rPoint.z = pt.Z;
                        rPointArray_new[meshCounter] = rPoint;
                        meshCounter++;
                    }


                    // Send them to AxisVM and retrieve the corresponding ID
                    System.Array indices = default(System.Array);
                    int bulkNodesError;

                    // The code uses indices[k] as the node ID of topology vertex k when it builds
                    // the edge lines.
                    bulkNodesError = axNodes.BulkAdd(rPointArray_new, ref indices);



                    if (bulkNodesError <= 0) AddError((AxisVM.EGeneralError)bulkNodesError, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.");

                    item.Value.ClearPointIDs();
                    item.Value.AddPointIDs(indices);
                    item.Value.ClearPointUIDs();
                    item.Value.AddPointUIDs(GetPointUIDs(indices));

                    // Lines //
                    int[] idsInt = Converter.ToArray(indices);


                    // Get Ids for lines
                    MeshFaceList meshFaces = item.Value.mesh.Faces;
                    // One edge list per face, filled while the lines are built and later used for
                    // triangle faces.
                    List<List<int>> edgeListInFaceList = new List<List<int>>();
                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        edgeListInFaceList.Add(new List<int>());
                    }

                    // Lines
                    MeshTopologyEdgeList meshEdges = item.Value.mesh.TopologyEdges;
                    List<AxisVM.RLineData> lines = new List<AxisVM.RLineData>();

                    // One straight line per topology edge, so an edge shared by two faces becomes
                    // one line. For example, two triangles sharing an edge give 4 nodes and 5
                    // lines, and the shared edge index is added to both faces' lists.
                    for (int i = 0; i < meshEdges.Count; i++)
                    {
                        AxisVM.RLineData newLine = new AxisVM.RLineData();
                        newLine.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        int[] connectedFaces = meshEdges.GetConnectedFaces(i);
                        //the next step is to check which faces are connected via this edgeId, it returns a list of indexes!
                        foreach (var face in connectedFaces)
                        {
                            // Each face collects the indices of its edges in ascending edge order,
                            // because edges are visited from 0 upward; the triangle branch below
                            // relies on this list having 3 entries.
                            edgeListInFaceList[face].Add(i);
                        }

                        Rhino.IndexPair tempIndPair = meshEdges.GetTopologyVertices(i);

                        // Both ends of the edge are topology vertex indices, mapped to AxisVM node
                        // IDs through idsInt.
                        newLine.NodeId1 = idsInt[tempIndPair.I];
                        newLine.NodeId2 = idsInt[tempIndPair.J];

                        lines.Add(newLine);
                    }

                    int counterLinesList = 0;

                    // The lines keep edge index order, so after BulkAdd, idsForSurfaces[e] is the
                    // AxisVM line ID of topology edge e.
                    AxisVM.RLineData[] rLineDataArray = new AxisVM.RLineData[meshEdges.Count];
                    foreach (var mtest in lines)
                    {
                        rLineDataArray[counterLinesList] = mtest;
                        counterLinesList++;
                    }

                    System.Array linePts = default(System.Array);
                    int bulkLinesError;

                    bulkLinesError = axLines.BulkAdd(rLineDataArray, ref linePts);

                    if (bulkLinesError <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(bulkLinesError), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.");

                    item.Value.ClearLineIDs();
                    item.Value.AddLineIDs(linePts);
                    item.Value.ClearLineUIDs();
                    item.Value.AddLineUIDs(GetLineUIDs(linePts));

                    // Triangulate and Quad //

                    int[] idsForSurfaces = Converter.ToArray(linePts);
                    List<int> tempLineIndex = new List<int>();
                    List<int> numOfVerticesPerSurface = new List<int>();


                    List<AxisVM.RSurface> CustomSurface = new List<AxisVM.RSurface>();
                    // Builds one surface per mesh face, in face order, each carrying the shared
                    // surfaceAttributes.
                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        Rhino.Geometry.MeshFace face = meshFaces.GetFace(i);

                        List<int> edgesConnectedToFaces = edgeListInFaceList[i];

                        AxisVM.RSurface newSurface = new AxisVM.RSurface();
                        newSurface.Attr = surfaceAttributes;


                        if (face.IsQuad)
                        {
                            // GetEdgesForFace returns the four topology edge indices of the quad,
                            // and each one is mapped to its AxisVM line.
                            int[] quadEdges = meshEdges.GetEdgesForFace(i);
                            newSurface.LineIndex1 = idsForSurfaces[quadEdges[0]];
                            newSurface.LineIndex2 = idsForSurfaces[quadEdges[1]];
                            // The four edges are taken in the order they run around the face
                            // boundary, so the lines follow one another in AxisVM's quad layout.
                            newSurface.LineIndex3 = idsForSurfaces[quadEdges[2]];
                            newSurface.LineIndex4 = idsForSurfaces[quadEdges[3]];
                            newSurface.N = 4;
                            newSurface.DomainIndex = 0;


                            // tempLineIndex flattens the line IDs of all surfaces, and
                            // numOfVerticesPerSurface records 3 or 4 per face so the list can be
                            // split again. For example, [quad, triangle] gives counts [4, 3] and
                            // seven IDs.
                            tempLineIndex.Add(newSurface.LineIndex1);
                            tempLineIndex.Add(newSurface.LineIndex2);
                            tempLineIndex.Add(newSurface.LineIndex3);
                            tempLineIndex.Add(newSurface.LineIndex4);
                            numOfVerticesPerSurface.Add(4);
                        }
                        else
                        {
                            // A triangle takes the first three edge indices gathered for it in the
                            // topology edge loop.
                            newSurface.LineIndex1 = idsForSurfaces[edgesConnectedToFaces.ElementAt(0)];
                            newSurface.LineIndex2 = idsForSurfaces[edgesConnectedToFaces.ElementAt(1)];
                            newSurface.LineIndex3 = idsForSurfaces[edgesConnectedToFaces.ElementAt(2)];
                            newSurface.N = 3;
                            newSurface.DomainIndex = 0;

                            tempLineIndex.Add(newSurface.LineIndex1);
                            tempLineIndex.Add(newSurface.LineIndex2);
                            tempLineIndex.Add(newSurface.LineIndex3);
                            numOfVerticesPerSurface.Add(3);
                        }

                        CustomSurface.Add(newSurface);
                    }



                    // Surfaces are copied in face order, so the k-th returned surface ID belongs
                    // to face k.
                    AxisVM.RSurface[] surfaceAxis = new AxisVM.RSurface[meshFaces.Count];
                    int surfCounter = 0;
                    foreach (var surf in CustomSurface)
                    {
                        surfaceAxis[surfCounter] = surf;
                        surfCounter++;
                    }

                    System.Array surfacePts = default(System.Array);
                    int bulkMeshSurfacesError;

                    bulkMeshSurfacesError = axSurfaces.BulkAdd(surfaceAxis, ref surfacePts);

                    if (bulkMeshSurfacesError <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(bulkMeshSurfacesError), "Mesh/Surface", "Mesh Surface(s) have not been sent.");



                    // Stored so that the existing-mesh branch of a later call can reuse these
                    // surface records and only replace their attributes.
                    item.Value.rSurfaceDataList = surfaceAxis;
                    item.Value.lineCount1 = numOfVerticesPerSurface.ToArray();
                    item.Value.axisid_SPECline = tempLineIndex;




                    item.Value.ClearMeshSurfaceIDs();
                    item.Value.AddMeshSurfaceIDs(surfacePts);
                    item.Value.ClearMeshSurfaceUIDs();
                    item.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(surfacePts));


                    // Only meshes created in this branch go into the returned list.
                    meshSurface_sent.Add(item.Value.Clone());
                }
            }

            return meshSurface_sent;
        }
        #endregion

        #endregion
        #endregion
    }
}
