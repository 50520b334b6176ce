/*
 * Sends Grasshopper point, line and mesh structs to AxisVM through the axNodes, axLines, axMembers
 * and axSurfaces objects, and writes the returned AxisVM IDs and UIDs back onto each struct. Each
 * Draw method returns clones of the structs it created. For lines and meshes, when sendOnlyChanges
 * is set and a geometrically equal struct is already in lines_sent or meshSurfaces_sent, nothing
 * is re-created: the stored IDs are reused and only attributes are set again. On the create path,
 * nodes are added first, then lines, then structural members or surfaces, because each step needs
 * the IDs returned by the one before. API errors are reported through AddError and processing goes
 * on with the next step.
 */
using System.Collections.Generic;
using GH_IO.Serialization;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Ez a Metódus megnézi az egyes Point Struktúrákat, majd ha azok nem nullák, akkor elküldi a pontokat az AxisVM felé,
        /// és a structon belül eltárolja a pontok ID-ját és UID-ját.
        /// Majd ha az adott pontstruktúrának a dof értéke != 0, akkor belerak minden pont dof-ját egy listába, és beállítja a pontokon.
        /// </summary>
        public List<AxisMember> DrawPoints(List<AxisPoint> lista1)
        {
            // Collects clones of the processed point structs, not the input wrappers.
            var returnable = new List<AxisMember>();
            foreach (AxisPoint item in lista1)
            {
                // Null wrappers are skipped and add nothing to the returned list.
                if (item == null)
                {
                    continue;
                }
                // One RPoint3d per Rhino point, in list order, so index k here matches index k of
                // the node ID array that BulkAdd fills in.
                var nodeDataList = new AxisVM.RPoint3d[item.Value.point.Count];
                int k = 0;
                foreach (var point in item.Value.point)
                {
                    AxisVM.RPoint3d p = new AxisVM.RPoint3d();
                    p.x = point.X;
                    p.y = point.Y;
                    p.z = point.Z;
                    nodeDataList[k] = p;
                    k++;
                }

                Array temp = null;
                // BulkAdd fills temp with the new node IDs. A non-positive return is an error code
                // and is cast to EGeneralError for the report. Execution continues after an error,
                // and the struct's IDs are replaced with whatever temp holds.
                int nodeID = this.axNodes.BulkAdd(nodeDataList, ref temp);
                if (nodeID <= 0)
                {
                    AddError((AxisVM.EGeneralError)nodeID, "Point", "Points have not been sent.", "");
                }
                // IDs are cleared before adding, so a struct that is sent again does not keep IDs
                // from an earlier run. The UIDs are looked up from the same ID array, so both
                // lists stay index-aligned.
                item.Value.ClearPointIDs();
                item.Value.AddPointIDs(temp);
                item.Value.ClearPointUIDs();
                item.Value.AddPointUIDs(GetPointUIDs(temp));

                // A dof value of 0 means no nodal degree of freedom is set. Any other value is
                // applied to every point of the struct.
                if ((int)item.Value.dof.t != 0)
                {
                    List<int> degreeArray = new List<int>();
                    for (int i = 0; i < item.Value.point.Count; i++)
                    {
                        // The same DOF code is repeated once per point. For example, 3 points with
                        // dof code d give [d, d, d], matched by position to the three IDs in
                        // axisid_point.
                        degreeArray.Add((int)item.Value.dof.t);
                    }
                    // Uses axisid_point, which was filled just above, so this must stay after
                    // AddPointIDs.
                    var success = this.axNodes.BulkSetDOF(item.Value.axisid_point.ToArray(), degreeArray.ToArray());
                    if (success <= 0)
                    {
                        AddError((AxisVM.EGeneralError)success, "Point", "Nodal degree of freedom (" + item.Value.dof.ToString() + ") has not been set.", "");
                    }
                }
                // A clone is returned, so later changes to the input struct do not affect the
                // returned member.
                returnable.Add(item.Value.Clone());
            }
            return returnable;
        }

        /// <summary>
        /// Ez a metódus végiglépked a kapott AxisLine-okon, majd ha a benne lévő vonalak listája != 0, akkor az egyenes,
        /// illetve ív vonalakból csomópontokat és vonalakat hoz létre az AxisVM-ben.
        /// 
        /// Ezután megnézi a kapott vonalak LineType-ját, és ez alapján rúdelemeket hoz létre és beállítja az attribútumaikat,
        /// illetve rugó vagy gap vonalakat állít be. Ha csak a változásokat kell küldeni, a már elküldött vonalaknál csak az attribútumokat frissíti.
        /// </summary>
        public List<AxisMember> DrawLines(List<AxisLine> linesToSend)
        {
            // Only lines created on the full send path are added to this list. Lines handled on
            // the update path are written back into lines_sent instead.
            var returnable = new List<AxisMember>();
            foreach (var lineToSend in linesToSend)
            {
                // Null wrappers and structs with no curves are skipped entirely.
                if (lineToSend == null || lineToSend.Value.line.Count == 0)
                {
                    continue;
                }
                else if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    // The search is repeated to get both the position i in lines_sent, which is
                    // used for the write-back, and the stored struct that holds the AxisVM IDs
                    // from the earlier send.
                    var i = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));
                    var sendLine = (Structs.AxisLine)this.lines_sent.Find(x => x.GeometryEquals(lineToSend.Value));
                    // The geometry is unchanged, so the new struct takes over the node and line
                    // IDs and UIDs of the earlier send, and all later calls on this path address
                    // the existing AxisVM lines.
                    lineToSend.Value.axisid_point = sendLine.axisid_point;
                    lineToSend.Value.axisid_line = sendLine.axisid_line;
                    lineToSend.Value.axisUID_point = sendLine.axisUID_point;
                    lineToSend.Value.axisUID_line = sendLine.axisUID_line;

                    // Filled by SetLineExtended, SetLineSpring or SetLineGap depending on the line
                    // type, and then applied to members or lines.
                    var lineAttr = new AxisVM.RLineAttr_V161();
                    // This is true for beam, rib and truss lines, and also for cable lines. All
                    // of these go down the member path.
                    if (!(lineToSend.Value.lineType.t != AxisVM.ELineType.LT_BEAM && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_RIB && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS) || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        SetLineExtended(lineToSend.Value, ref lineAttr);
                        Array memberIDArray = null;
                        bool zeroExists = false;
                        int getBulkLineMemberID = -1;
                        Array getBulkLineMemberArray = null;
                        var bulkTempArrayList = new List<int>();
                        var setMemberArrayList = new List<int>();

                        // With createMember set, non-truss lines of one struct are meant to form a
                        // single member. The current member IDs of all its lines are read to see
                        // whether that member still exists.
                        if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        {
                            memberIDArray = lineToSend.Value.axisid_line.ToArray();
                            int getBulkLineMemberIDArray = this.axLines.BulkGetMemberIds(memberIDArray, out getBulkLineMemberArray);
                            if (getBulkLineMemberIDArray < 0)
                            {
                                AddError((AxisVM.EGeneralError)getBulkLineMemberIDArray, "", "Error during getting the structural member IDs of some AXISVM lines.");
                            }
                            // A 0 in the result marks a line that belongs to no member. Nonzero
                            // IDs are collected without duplicates. For example, [5, 5, 7] gives
                            // [5, 7], while [5, 0] sets zeroExists.
                            foreach (int num in getBulkLineMemberArray)
                            {
                                if (num == 0) zeroExists = true;
                                else if (!bulkTempArrayList.Contains(num)) bulkTempArrayList.Add(num);
                            }

                            // The member is rebuilt over all lines if any line has no member, or
                            // if the earlier send was a truss, which was given one member per
                            // line. The member IDs are then read again so that they point at the
                            // new member.
                            if (zeroExists || sendLine.lineType.t == AxisVM.ELineType.LT_TRUSS)
                            {
                                lineToSend.Value.ClearMemberIDs();
                                lineToSend.Value.ClearMemberUIDs();
                                getBulkLineMemberID = CreateMembers(memberIDArray);
                                this.axLines.BulkGetMemberIds(memberIDArray, out getBulkLineMemberArray);
                            }
                            else
                            {
                                // Otherwise the distinct existing member IDs are reused and no
                                // member is created.
                                getBulkLineMemberArray = bulkTempArrayList.ToArray();
                            }
                            // Applies lineAttr once to each distinct member and returns the member
                            // IDs that were processed.
                            setMemberArrayList = SetMemberAttributes(getBulkLineMemberArray, lineAttr);
                        }
                        else
                        {
                            // Truss lines, and lines without createMember, are handled one line at
                            // a time as single-element arrays, so each line gets its own member.
                            foreach (var axisID in lineToSend.Value.axisid_line)
                            {
                                memberIDArray = new List<int>() { axisID }.ToArray();
                                // A positive IndexOf result is taken as the ID of the member
                                // already built on this line, and that ID is passed on directly.
                                if (this.axMembers.IndexOf(memberIDArray) > 0)
                                {
                                    getBulkLineMemberArray = new List<int>() { this.axMembers.IndexOf(memberIDArray) }.ToArray();
                                }
                                else
                                {
                                    // Member IDs are attached only after the loop, from
                                    // setMemberArrayList, so clearing here does not drop IDs
                                    // gathered earlier in this loop.
                                    lineToSend.Value.ClearMemberIDs();
                                    lineToSend.Value.ClearMemberUIDs();
                                    getBulkLineMemberID = CreateMembers(memberIDArray);
                                    if (getBulkLineMemberID < 0)
                                    {
                                        // If member creation fails for this line, its attributes
                                        // are skipped and the loop moves on to the next line.
                                        continue;
                                    }
                                    getBulkLineMemberID = this.axLines.BulkGetMemberIds(memberIDArray, out getBulkLineMemberArray);
                                }
                                setMemberArrayList.AddRange(SetMemberAttributes(getBulkLineMemberArray, lineAttr));
                            }
                        }

                        // Each member ID is stored together with its UID from axMembers, so the
                        // two lists stay aligned.
                        foreach (var item in setMemberArrayList)
                        {
                            lineToSend.Value.AddMemberIDs(item);
                            lineToSend.Value.AddMemberUIDs(this.axMembers.get_UID(item));
                        }
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING)
                    {
                        // Springs and gaps have no members. Only lineAttr is filled here, and it
                        // is applied below.
                        SetLineSpring(lineToSend.Value, ref lineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref lineAttr);
                    }
                    else
                    {
                        // The error is reported without an AxisVM error code.
                        AddError(null, "Line", "the selected Line Type is invalid for this operation.");
                    }
                    // Cables also reach this point, so they get the line attributes as well
                    // as the member attributes.
                    if ((lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP) || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        // BulkSetAttr_V161 takes one attribute record per line ID, so the same
                        // record is repeated once per stored line.
                        var tempAttrList = new List<AxisVM.RLineAttr_V161>();
                        for (int h = 0; h < sendLine.axisid_line.Count(); h++)
                        {
                            tempAttrList.Add(lineAttr);
                        }
                        this.lines_sent[i] = lineToSend.Value.Clone();
                        // Uses the stored line IDs. These are the same IDs copied onto lineToSend
                        // above.
                        int setAttr = axLines.BulkSetAttr_V161(sendLine.axisid_line.ToArray(), tempAttrList.ToArray());
                        if (setAttr <= 0)
                        {
                            AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(setAttr), "Line", "Line attributes have not been set.");
                        }
                    }
                    // The stored entry is replaced by a clone of the updated struct, so the next
                    // send compares against this state and reuses its IDs.
                    this.lines_sent[i] = lineToSend.Value.Clone();
                }
                else
                {
                    // The start and end arrays are sized for every curve and trimmed after skipped
                    // curves are dropped.
                    var linesList = lineToSend.Value.line;
                    var p1List = new AxisVM.RPoint3d[linesList.Count];
                    var p2List = new AxisVM.RPoint3d[linesList.Count];
                    var lineDataList = new List<AxisVM.RLineData>();
                    var x = 0;
                    foreach (var item in linesList)
                    {
                        // Curves that are not lines, arcs or circles, and invalid curves, are
                        // skipped. The point arrays are trimmed to the kept curves afterwards.
                        if (!(item.IsLinear() || item.IsArc() || item.IsCircle()) || !item.IsValid)
                        {
                            continue;
                        }
                        // Only the curve end points are sent as nodes. The arc shape is described
                        // separately in the line data below.
                        var p1 = new AxisVM.RPoint3d()
                        {
                            x = item.PointAtStart.X,
                            y = item.PointAtStart.Y,
                            z = item.PointAtStart.Z
                        };
                        var p2 = new AxisVM.RPoint3d()
                        {
                            x = item.PointAtEnd.X,
                            y = item.PointAtEnd.Y,
                            z = item.PointAtEnd.Z
                        };
                        p1List[x] = p1;
                        p2List[x] = p2;
                        x++;
                    }
                    // x counts the kept curves. For example, 5 curves with one skipped spline give
                    // x = 4, and both arrays shrink to 4.
                    Array.Resize(ref p1List, x);
                    Array.Resize(ref p2List, x);
                    Array getDataArray1 = null;
                    // Start points and end points are added in two separate bulk calls. Index i of
                    // each result belongs to the i-th kept curve.
                    int temp = this.axNodes.BulkAdd(p1List, ref getDataArray1);
                    if (temp <= 0)
                    {
                        AddError((AxisVM.EGeneralError)temp, "Line", "Points of the line have not been sent.", "");
                    }
                    Array getDataArray2 = null;
                    int temp2 = this.axNodes.BulkAdd(p2List, ref getDataArray2);
                    if (temp2 <= 0)
                    {
                        AddError((AxisVM.EGeneralError)temp2, "Line", "Points of the line have not been sent.", "");
                    }
                    // Point IDs are stored as all start nodes followed by all end nodes. For
                    // example, 3 curves give [s0, s1, s2, e0, e1, e2].
                    lineToSend.Value.ClearPointIDs();
                    lineToSend.Value.AddPointIDs(getDataArray1);
                    lineToSend.Value.AddPointIDs(getDataArray2);
                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(getDataArray1));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(getDataArray2));

                    // These arrays are indexed by kept-curve position n when the line records are
                    // built below.
                    var lineData1Array = Converter.ToArray(getDataArray1);
                    var lineData2Array = Converter.ToArray(getDataArray2);

                    // This loop goes over every curve, skipping the same curves as above, and
                    // reads the packed node arrays with a separate counter.
                    var n = 0;
                    for (int i = 0; i < linesList.Count; i++)
                    {
                        Rhino.Geometry.Curve item = linesList[i];
                        if (!(item.IsLinear() || item.IsArc() || item.IsCircle()) || !item.IsValid)
                        {
                            continue;
                        }
                        var line = new AxisVM.RLineData()
                        {
                            NodeId1 = lineData1Array[n],
                            NodeId2 = lineData2Array[n]
                        };
                        n++;
                        // Linear curves become straight lines. Arcs and closed circles become
                        // circle-arc lines with a center, a plane normal and a sweep angle.
                        if (item.IsLinear() == true)
                        {
                            line.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        }
                        else if (item.IsArc() || item.IsCircle())
                        {
                            line.GeomType = AxisVM.ELineGeomType.lgtCircleArc;
                            AxisVM.RCircleArcGeomData circleArc = new AxisVM.RCircleArcGeomData();
                            // If TryGetArc fails, the arc data stays at its default values and is
                            // still attached to the line.
                            if (item.TryGetArc(out Rhino.Geometry.Arc arc))
                            {
                                circleArc.Center.x = arc.Center.X;
                                circleArc.Center.y = arc.Center.Y;
                                circleArc.Center.z = arc.Center.Z;
                                circleArc.NormalVector.x = arc.Plane.Normal.X;
                                circleArc.NormalVector.y = arc.Plane.Normal.Y;
                                circleArc.NormalVector.z = arc.Plane.Normal.Z;
                                // Arc.Angle is the sweep of the arc in radians. For a full circle
                                // it is 2π.
                                circleArc.Alfa = arc.Angle;
                            }
                            line.CircleArc = circleArc;
                        }
                        else continue;
                        lineDataList.Add(line);
                    }

                    Array getlineIDArray = null;
                    // getlineIDArray receives one line ID per record, in the order of
                    // lineDataList, so it matches the kept curves.
                    int a1 = this.axLines.BulkAdd(lineDataList.ToArray(), ref getlineIDArray);
                    if (a1 <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(a1), "Line", "Lines have not been sent.", "");
                    }
                    // The new lines have no members yet, so any member IDs left from before are
                    // cleared here and refilled below.
                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(getlineIDArray);
                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(getlineIDArray));
                    lineToSend.Value.ClearMemberIDs();
                    lineToSend.Value.ClearMemberUIDs();
                    var lineAttr = new AxisVM.RLineAttr_V161();

                    // This is the same type test as for already-sent lines. Beam, rib, truss and
                    // cable all get member attributes.
                    if (!(lineToSend.Value.lineType.t != AxisVM.ELineType.LT_BEAM && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_RIB && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS) || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_CABLE)
                    {
                        SetLineExtended(lineToSend.Value, ref lineAttr);
                        Array memberIDArray = null;
                        var setStructMembers = new List<int>();
                        // With createMember set, a non-truss struct becomes one member spanning
                        // all its lines. Otherwise each line becomes its own member. For example,
                        // 3 truss lines lead to 3 separate SetUpStructuralMembers calls.
                        if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != AxisVM.ELineType.LT_TRUSS)
                        {
                            memberIDArray = lineToSend.Value.axisid_line.ToArray();
                            setStructMembers = SetUpStructuralMembers(memberIDArray, lineAttr);
                        }
                        else
                        {
                            foreach (var axisID in lineToSend.Value.axisid_line)
                            {
                                memberIDArray = new List<int>() { axisID }.ToArray();
                                setStructMembers.AddRange(SetUpStructuralMembers(memberIDArray, lineAttr));
                            }
                        }
                        // Member IDs and their UIDs are appended in the order returned by
                        // SetMemberAttributes.
                        foreach (var item in setStructMembers)
                        {
                            lineToSend.Value.AddMemberIDs(item);
                            lineToSend.Value.AddMemberUIDs(this.axMembers.get_UID(item));
                        }
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING)
                    {
                        // Springs and gaps get no members. lineAttr is applied to their lines just
                        // below.
                        SetLineSpring(lineToSend.Value, ref lineAttr);
                    }
                    else if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                    {
                        SetLineGap(lineToSend.Value, ref lineAttr);
                    }
                    else
                    {
                        AddError(null, "Line", "The selected Line Type is invalid for this operation.");
                    }

                    // Unlike the update path, cables are left out here, so they get member
                    // attributes only.
                    if (lineToSend.Value.lineType.t == AxisVM.ELineType.LT_SPRING || lineToSend.Value.lineType.t == AxisVM.ELineType.LT_GAP)
                    {
                        // The attribute record is repeated once per new line ID, as
                        // BulkSetAttr_V161 expects one record per line.
                        var tempAttrList = new List<AxisVM.RLineAttr_V161>();
                        for (int h = 0; h < lineToSend.Value.axisid_line.Count(); h++)
                        {
                            tempAttrList.Add(lineAttr);
                        }
                        var setAttr = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), tempAttrList.ToArray());
                        if (setAttr <= 0)
                        {
                            AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(setAttr), "Line", "Line attributes have not been set.");
                        }
                    }
                    // A clone of the struct, now carrying its node, line and member IDs, is
                    // returned.
                    returnable.Add(lineToSend.Value.Clone());
                }
            }
            return returnable;
        }

        /// <summary>
        /// Creates a member from the given lines and, only if creation returns a positive ID, reads
        /// back the member IDs of those lines and applies lineAttr. On failure it returns an empty
        /// list, so the caller attaches no member IDs.
        /// </summary>
        public List<int> SetUpStructuralMembers(Array lineIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            var memberID = CreateMembers(lineIDArray);
            var setMemberArrayList = new List<int>();
            if (memberID > 0)
            {
                Array getLineMemberArray;
                this.axLines.BulkGetMemberIds(lineIDArray, out getLineMemberArray);
                setMemberArrayList = SetMemberAttributes(getLineMemberArray, lineAttr);
            }
            return setMemberArrayList;
        }

        /// <summary>
        /// Returns the raw result of axMembers.Add. Callers treat a positive value as success and a
        /// non-positive value as an error code, which is reported here as an EMembersError.
        /// </summary>
        public int CreateMembers(Array lineIDArray)
        {
            var memberID = this.axMembers.Add(lineIDArray);
            if (memberID <= 0)
            {
                AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(memberID), "Line", "Structural members have not been created.");
            }
            return memberID;
        }

        /// <summary>
        /// Applies the same attribute record to each distinct member ID in the input, then
        /// assembles those members. It returns the distinct IDs even when setting the attributes
        /// failed.
        /// </summary>
        public List<int> SetMemberAttributes(Array bulkMemberIDArray, AxisVM.RLineAttr_V161 lineAttr)
        {
            var setMemberArrayList = new List<int>();
            var setMemberAttrList = new List<AxisVM.RLineAttr_V161>();

            // Duplicates are removed and first-seen order is kept, with one attribute record per
            // kept ID. For example, [8, 8, 9] gives [8, 9] with two copies of lineAttr.
            foreach (var setMember in bulkMemberIDArray)
            {
                if (!setMemberArrayList.Contains(((int)setMember)))
                {
                    setMemberArrayList.Add((int)setMember);
                    setMemberAttrList.Add(lineAttr);
                }
            }
            Array getMemberArray = setMemberArrayList.ToArray();
            Array getMemberAttrArray = setMemberAttrList.ToArray();
            int settingMemberResult = this.axMembers.BulkSetMembers_V161(getMemberArray, getMemberAttrArray);
            if (settingMemberResult <= 0)
            {
                AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(settingMemberResult), "Line", "Member attributes have not been set.");
            }
            else
            {
                // Assembly runs only after the attributes were set successfully, and on the same
                // ID array.
                this.axMembers.AssembleMembers(getMemberArray);
            }
            return setMemberArrayList;
        }

        /// <summary>
        /// Meshes created here are returned. Meshes on the update path only have their surface
        /// attributes refreshed in AxisVM and are not added to the result.
        /// </summary>
        public List<AxisMember> DrawMeshSurfaces(List<AxisMesh> lista)
        {
            var returnable = new List<AxisMember>();
            foreach (var meshToSend in lista)
            {
                // Null wrappers and structs without a mesh are skipped.
                if (meshToSend == null || meshToSend.Value.mesh == null)
                {
                    continue;
                }
                else if(sendOnlyChanges && meshSurfaces_sent.FindAll(x => x.GeometryEquals(meshToSend.Value)).Count > 0)
                {
                    // The stored struct from the earlier send supplies the surface IDs and the
                    // surface records to update.
                    var sendMesh = (Structs.AxisMesh)this.meshSurfaces_sent.Find(x => x.GeometryEquals(meshToSend.Value));
                    var surfaceAttributes = new AxisVM.RSurfaceAttr();

                    // A missing material falls back to the default material. GenMat receives this
                    // component and returns the AxisVM material ID.
                    if (meshToSend.Value.material != null)
                    {
                        surfaceAttributes.MaterialId = meshToSend.Value.material.GenMat(this);
                    }
                    else
                    {
                        surfaceAttributes.MaterialId = Structs.Material.Default.GenMat(this);
                    }

                    // A thickness of exactly 0 is treated as unset and replaced by the default
                    // mesh thickness.
                    if (meshToSend.Value.thickness != 0.0)
                    {
                        surfaceAttributes.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        surfaceAttributes.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    surfaceAttributes.SurfaceType = meshToSend.Value.surfaceType.t;

                    Structs.AxReference refX = meshToSend.Value.refX;
                    // A reference is used only when it is set, differs from the default reference
                    // and has a nonzero AxisVM ID. Otherwise RefXId keeps its default value.
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        surfaceAttributes.RefXId = refX.axisid;

                    Structs.AxReference refZ = meshToSend.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        surfaceAttributes.RefZId = refZ.axisid;

                    // This is the array held by the stored struct, so the new attributes are
                    // written into that struct's records as well. The line indices in each record
                    // are kept, and only Attr changes.
                    AxisVM.RSurface[] attrUpgradeSurfaceStruct = sendMesh.rSurfaceDataList;
                    for (var i = 0; i < attrUpgradeSurfaceStruct.Length; i++)
                    {
                        attrUpgradeSurfaceStruct[i].Attr = surfaceAttributes;
                    }
                    // The stored surface IDs are used, with one record per surface in matching
                    // order.
                    int surface_attr_upgrade_error = this.axSurfaces.BulkSetSurfaces(sendMesh.axisid_meshSurface.ToArray(), attrUpgradeSurfaceStruct);
                    if (surface_attr_upgrade_error <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(surface_attr_upgrade_error), "Mesh/Surface", "Mesh Surface attributes have not been set.");
                    }
                }
                else
                {
                    // Same attribute rules as on the update path: default material, default
                    // thickness and optional references.
                    var surfaceAttributes = new AxisVM.RSurfaceAttr();
                    if (meshToSend.Value.material != null)
                    {
                        surfaceAttributes.MaterialId = meshToSend.Value.material.GenMat(this);
                    }
                    else
                    {
                        surfaceAttributes.MaterialId = Structs.Material.Default.GenMat(this);
                    }

                    if (meshToSend.Value.thickness != 0.0)
                    {
                        surfaceAttributes.Thickness = meshToSend.Value.thickness;
                    }
                    else
                    {
                        surfaceAttributes.Thickness = Structs.AxisMesh.Default.thickness;
                    }
                    surfaceAttributes.SurfaceType = meshToSend.Value.surfaceType.t;
                    Structs.AxReference refX = meshToSend.Value.refX;
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        surfaceAttributes.RefXId = refX.axisid;

                    Structs.AxReference refZ = meshToSend.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        surfaceAttributes.RefZId = refZ.axisid;

                    // Topology vertices merge mesh vertices at the same location, so faces that
                    // share a corner share one AxisVM node.
                    var topVertices = meshToSend.Value.mesh.TopologyVertices;
                    var vertexCount = topVertices.Count;
                    var points3f = new Point3f[vertexCount];
                    for (int i = 0; i < vertexCount; i++)
                    {
                        points3f[i] = topVertices.ElementAt(i);
                    }

                    // Index i is topology vertex i, so the node IDs returned below can be looked
                    // up by topology vertex index.
                    var nodeDataList = new AxisVM.RPoint3d[vertexCount];
                    int k = 0;
                    foreach (var ap in points3f)
                    {
                        Point3d pointTempP = ap;
                        AxisVM.RPoint3d p = new AxisVM.RPoint3d();
                        p.x = pointTempP.X;
                        p.y = pointTempP.Y;
                        p.z = pointTempP.Z;
                        nodeDataList[k] = p;
                        k++;
                    }
                    Array temp1 = null;
                    int nodeID = this.axNodes.BulkAdd(nodeDataList, ref temp1);
                    if (nodeID <= 0)
                    {
                        AddError((AxisVM.EGeneralError)nodeID, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.", "");
                    }

                    meshToSend.Value.ClearPointIDs();
                    meshToSend.Value.AddPointIDs(temp1);
                    meshToSend.Value.ClearPointUIDs();
                    meshToSend.Value.AddPointUIDs(GetPointUIDs(temp1));

                    // nodeDataArray[v] is the AxisVM node ID of topology vertex v.
                    var nodeDataArray = Converter.ToArray(temp1);
                    var facesOfMesh = meshToSend.Value.mesh.Faces;
                    // One list per face, filled with the indices of the topology edges that touch
                    // that face.
                    var lineIndexesToNodeFaces = new List<List<int>>();
                    for (int i = 0; i < facesOfMesh.Count; i++)
                    {
                        lineIndexesToNodeFaces.Add(new List<int>());
                    }
                    var edgesOfMesh = meshToSend.Value.mesh.TopologyEdges;
                    var lineDataList = new List<AxisVM.RLineData>();
                    // Each topology edge becomes one straight line, so an edge shared by two faces
                    // is sent only once.
                    for (int i = 0; i < edgesOfMesh.Count; i++)
                    {
                        AxisVM.RLineData line = new AxisVM.RLineData();
                        line.GeomType = AxisVM.ELineGeomType.lgtStraightLine;
                        int[] connectedFaces = edgesOfMesh.GetConnectedFaces(i);
                        // Edge indices are added in increasing order, so each face's list ends up
                        // sorted by edge index.
                        foreach (int connectedFace in connectedFaces)
                        {
                            lineIndexesToNodeFaces[connectedFace].Add(i);
                        }                        
                        IndexPair nodesOfEdge = edgesOfMesh.GetTopologyVertices(i);
                        // The edge's two topology vertex indices are mapped to their node IDs.
                        line.NodeId1 = nodeDataArray[nodesOfEdge.I];
                        line.NodeId2 = nodeDataArray[nodesOfEdge.J];
                        lineDataList.Add(line);
                    }
                    // The lines keep edge order, so the returned temp2[e] is the line ID of
                    // topology edge e.
                    var lines = new AxisVM.RLineData[edgesOfMesh.Count];
                    int j = 0;
                    foreach (var ap in lineDataList)
                    {
                        lines[j] = ap;
                        j++;
                    }
                    Array temp2 = null;
                    var lineID = this.axLines.BulkAdd(lines, ref temp2);
                    if (lineID <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(lineID), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.");
                    }
                    meshToSend.Value.ClearLineIDs();
                    meshToSend.Value.AddLineIDs(temp2);
                    meshToSend.Value.ClearLineUIDs();
                    meshToSend.Value.AddLineUIDs(GetLineUIDs(temp2));

                    // lineDataArray[e] converts an edge index into its AxisVM line ID for the
                    // surface records below.
                    var lineDataArray = Converter.ToArray(temp2);
                    var surfaceSpecLineList = new List<int>();
                    var surfaceLineCountList = new List<int>();
                    var surfaceDataList = new List<AxisVM.RSurface>();
                    var surface = new AxisVM.RSurface();

                    for (int i = 0; i < facesOfMesh.Count; i++)
                    {
                        var face = facesOfMesh.GetFace(i);
                        var getFacesLineIndexes = lineIndexesToNodeFaces[i];
                        surface = new AxisVM.RSurface();
                        surface.Attr = surfaceAttributes;
                        // Quads list their lines in boundary order from the topology. Triangles use
                        // 0, 1, 2 from the edge list, sorted by edge index.
                        if (face.IsQuad)
                        {
                            // GetEdgesForFace returns the quad's edges in face order, which gives
                            // the four boundary lines in sequence.
                            surface.LineIndex1 = lineDataArray[edgesOfMesh.GetEdgesForFace(i)[0]];
                            surface.LineIndex2 = lineDataArray[edgesOfMesh.GetEdgesForFace(i)[1]];
                            surface.LineIndex3 = lineDataArray[edgesOfMesh.GetEdgesForFace(i)[2]];
                            surface.LineIndex4 = lineDataArray[edgesOfMesh.GetEdgesForFace(i)[3]];
                            surface.N = 4;
                            surface.DomainIndex = 0;
                            // surfaceSpecLineList holds every face's line IDs in one flat list,
                            // and surfaceLineCountList holds how many belong to each face. For
                            // example, a quad followed by a triangle gives 7 IDs and counts [4,
                            // 3].
                            surfaceSpecLineList.Add(surface.LineIndex1);
                            surfaceSpecLineList.Add(surface.LineIndex2);
                            surfaceSpecLineList.Add(surface.LineIndex3);
                            surfaceSpecLineList.Add(surface.LineIndex4);
                            surfaceLineCountList.Add(4);
                        }
                        else
                        {
                            // Triangles take the first three entries of the face's edge list,
                            // which is sorted by edge index rather than by boundary order.
                            surface.LineIndex1 = lineDataArray[getFacesLineIndexes.ElementAt(0)];
                            surface.LineIndex2 = lineDataArray[getFacesLineIndexes.ElementAt(1)];
                            surface.LineIndex3 = lineDataArray[getFacesLineIndexes.ElementAt(2)];
                            surface.N = 3;
                            surface.DomainIndex = 0;
                            surfaceSpecLineList.Add(surface.LineIndex1);
                            surfaceSpecLineList.Add(surface.LineIndex2);
                            surfaceSpecLineList.Add(surface.LineIndex3);
                            surfaceLineCountList.Add(3);
                        }
                        surfaceDataList.Add(surface);
                    }
                    // The surfaces keep face order, so the returned temp3[f] is the surface ID of
                    // face f.
                    var surfaces = new AxisVM.RSurface[facesOfMesh.Count];
                    j = 0;
                    foreach (AxisVM.RSurface ap in surfaceDataList)
                    {
                        surfaces[j] = ap;
                        j++;
                    }
                    Array temp3 = null;
                    // BulkAdd fills temp3 with the new surface IDs. A non-positive result is
                    // reported as an ESurfacesError.
                    var surfaceID = this.axSurfaces.BulkAdd(surfaces, ref temp3);
                    if (surfaceID <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ESurfacesError>(surfaceID), "Mesh/Surface", "Mesh Surface(s) have not been sent.");
                    }

                    // The surface records are kept on the struct, so a later update-path send can
                    // reuse them through rSurfaceDataList.
                    meshToSend.Value.rSurfaceDataList = surfaces;
                    meshToSend.Value.lineCount1 = surfaceLineCountList.ToArray();
                    meshToSend.Value.axisid_SPECline = surfaceSpecLineList;
                    // Surface IDs are cleared and refilled, and their UIDs are looked up from the
                    // same ID array so both lists stay aligned.
                    meshToSend.Value.ClearMeshSurfaceIDs();
                    meshToSend.Value.AddMeshSurfaceIDs(temp3);
                    meshToSend.Value.ClearMeshSurfaceUIDs();
                    meshToSend.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(temp3));
                    returnable.Add(meshToSend.Value.Clone());
                }
            }
            return returnable;
        }
    }
}
