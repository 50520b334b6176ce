/*
 * Converts points, curves and meshes held in Grasshopper wrappers into AxisVM model objects
 * through the axNodes, axLines, axMembers and axSurfaces COM interfaces. Each method walks its
 * input list and skips null entries. Geometry is built bottom-up: nodes first, then lines from
 * node ids, then surfaces or structural members from line ids. The new AxisVM ids and UIDs are
 * written back onto the wrapper's Value. With sendOnlyChanges set, lines and meshes whose geometry
 * equals an entry in lines_sent or meshSurfaces_sent reuse the stored ids, and only their
 * attributes are resent. Failures are reported through AddError and the loop carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// Grasshopper
using Grasshopper;
using Grasshopper.Kernel;

// Rhino
using Rhino;
using Rhino.Geometry;
using Rhino.Runtime;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Collections;
using Rhino.Geometry.Collections;

// COM
using System.Runtime.InteropServices.ComTypes;

// Windows forms
using System.Windows.Forms;

// AxisVM COM library
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        #region DrawAxMember Functions
        /// <summary>
        /// Sends each AxisPoint's coordinates to AxisVM as nodes in one bulk call per wrapper and
        /// stores the returned node ids and UIDs on the wrapper. It optionally applies one nodal
        /// degree-of-freedom value to every node of that wrapper, and returns a clone for each
        /// processed wrapper. Unlike DrawLines and DrawMeshSurfaces it does not consult
        /// sendOnlyChanges, so every point set goes through BulkAdd on each call.
        /// </summary>
        public List<Structs.AxisMember> DrawPoints(List<AxisPoint> lista1)
        {
            List<Structs.AxisMember> axmlist = new List<Structs.AxisMember>();

            foreach (AxisPoint axpoint in lista1)
            {
                // Null entries are skipped and produce no clone, so the returned list can be
                // shorter than the input.
                if (axpoint == null) continue;

                // One RPoint3d per Rhino point, in the same order, so the code pairs the i-th
                // returned id with the i-th point.
                RPoint3d[] nodes = new RPoint3d[axpoint.Value.point.Count];

                // collect nodes
                int i = 0;
                foreach (Point3d p in axpoint.Value.point)
                {
                    RPoint3d point = new RPoint3d();
                    point.x = p.X; point.y = p.Y; point.z = p.Z;
                    nodes[i++] = point;
                }

                // send nodes to axisVM
                int a;
                // Filled by BulkAdd through ref with the new node ids.
                Array bulkids = null;
                // A result of zero or below is reported through AddError as an EGeneralError;
                // execution continues and the ids below are stored from whatever bulkids then
                // holds.
                if ((a = axNodes.BulkAdd(nodes, ref bulkids)) <= 0) AddError((EGeneralError)a, "Point", "Points have not been sent.","");

                // Previous ids are cleared before adding, so a wrapper sent again does not keep
                // ids from an earlier run alongside the new ones.
                axpoint.Value.ClearPointIDs();
                axpoint.Value.AddPointIDs(bulkids);

                // UIDs are derived from the same returned id array that was just stored as point
                // ids.
                axpoint.Value.ClearPointUIDs();
                axpoint.Value.AddPointUIDs(GetPointUIDs(bulkids));

                // set degree of freedom
                if ((int)axpoint.Value.dof.t != 0)
                {
                    // A zero dof value means no DOF is set. Otherwise the same value is repeated
                    // once per point, e.g. three points give a three-element dof array paired with
                    // the three node ids stored above.
                    List<int> dofs = new List<int>();
                    for (int i1 = 0; i1 < axpoint.Value.point.Count; i1++)
                    {
                        dofs.Add((int)axpoint.Value.dof.t);
                    }
                    // Relies on axisid_point having just been refilled; the id array and the dof
                    // array must have equal length.
                    if ((a = axNodes.BulkSetDOF(axpoint.Value.axisid_point.ToArray(), dofs.ToArray())) <= 0)
                        AddError((EGeneralError)a, "Point", $"Nodal degree of freedom ({axpoint.Value.dof.ToString()}) has not been set.","");
                }

                axmlist.Add(axpoint.Value.Clone());

            }

            return axmlist;
            
        }
        /// <summary>
        /// Sends each AxisLine's curves to AxisVM. When sendOnlyChanges is set and an equal
        /// geometry is found in lines_sent, the stored AxisVM ids are reused and only attributes
        /// and structural members are updated. Otherwise nodes, lines and, depending on the line
        /// type, members or spring/gap attributes are created from scratch. Only wrappers that went
        /// through the full-creation path are returned.
        /// </summary>
        public List<Structs.AxisMember> DrawLines(List<AxisLine> linesToSend)
        {
            // bulkids holds start-node ids in the creation path and member ids in the reuse path;
            // bulkids1 holds end-node ids and bulkids2 the new line ids. They are declared outside
            // the loop and shared by all wrappers.
            Array bulkids = null, bulkids1 = null, bulkids2 = null; // collect information to update the axmLine ID-s at the end

            List<Structs.AxisMember> axmlist = new List<Structs.AxisMember>(); // collect AxisMember to return

            foreach (AxisLine lineToSend in linesToSend)
            {
                // Wrappers without curves are skipped and are neither recorded nor returned.
                if (lineToSend == null || lineToSend.Value.line.Count == 0) continue;

                // check if the sent Line has been sent before AND no changes have been made (i. e. not ready to send)
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lineToSend.Value)).Count > 0)
                {
                    // find the line in the lines_s..list
                    Structs.AxisLine line_sent = (Structs.AxisLine)(lines_sent.Find(x => x.GeometryEquals(lineToSend.Value)));
                    // The matching index is kept so lines_sent can be overwritten in place later.
                    // The stored ids are copied onto the incoming wrapper so the calls below
                    // address the lines already in AxisVM instead of adding new ones.
                    int idx = lines_sent.FindIndex(x => x.GeometryEquals(lineToSend.Value));

                    // update the lineToSend
                    lineToSend.Value.axisid_point = line_sent.axisid_point;
                    lineToSend.Value.axisid_line = line_sent.axisid_line;
                    lineToSend.Value.axisUID_point = line_sent.axisUID_point;
                    lineToSend.Value.axisUID_line = line_sent.axisUID_line;

                    // modify attributes and....
                    RLineAttr_V161 lineAttr = new RLineAttr_V161();
                    // SetLineExtended fills lineAttr by ref for these four types. Spring and gap
                    // are filled by their own setters below, and any other type only reports an
                    // error.
                    if (lineToSend.Value.lineType.t == ELineType.LT_RIB
                        || lineToSend.Value.lineType.t == ELineType.LT_BEAM
                        || lineToSend.Value.lineType.t == ELineType.LT_TRUSS
                        || lineToSend.Value.lineType.t == ELineType.LT_CABLE) // normal, force load, uniform load and extended line types can get attributes
                    {

                        ////// ATTRIBUTES //////
                        SetLineExtended(lineToSend.Value, ref lineAttr);
                        ///////////////////////

                        Array lineIDArray = null; // only line ids to assign
                        // Becomes true when any line reports member id 0, which makes the code
                        // below recreate members for all lines of the wrapper.
                        bool lineHasMember = false;
                        int a = -1;
                        List<int> temp = new List<int>(); // colleact the axisid_members of AxisMember
                        List<int> alreadyListed_axisid_members = new List<int>(); // collect already existing Members to secure there are no replicates

                        // With createMember set and a non-truss type, all lines of the wrapper are
                        // handled together. Trusses, and wrappers with createMember off, go
                        // through the per-line path in the else branch.
                        if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != ELineType.LT_TRUSS) // member creatiuonn
                        {

                            lineIDArray = lineToSend.Value.axisid_line.ToArray();
                            int x;
                            // Only negative results are reported here, unlike the <= 0 checks
                            // elsewhere; bulkids receives one member id per line id.
                            if ((x = axLines.BulkGetMemberIds(lineIDArray, out bulkids)) < 0)
                                AddError((EGeneralError)x, "", "Error during getting the structural member IDs of some AXISVM lines.","");

                            // Example: returned ids {0, 12, 12} set lineHasMember and leave
                            // alreadyListed_axisid_members as {12}.
                            foreach (int x1 in bulkids)
                            {
                                if (x1 == 0)
                                    lineHasMember |= true; // 0 means no member found
                                else
                                {
                                    if (!alreadyListed_axisid_members.Contains(x1)) // check whether the id has been added before
                                        alreadyListed_axisid_members.Add(x1);
                                }
                            }


                            // if ANY of the members is not exist OR change is necessary, delete e creare new members
                            if (lineHasMember || line_sent.lineType.t == ELineType.LT_TRUSS) // from none to something example...
                            {

                                // remove prievous member ids and uids
                                lineToSend.Value.ClearMemberIDs();
                                lineToSend.Value.ClearMemberUIDs();

                                // Members are recreated from all line ids together, then read back
                                // from the lines so bulkids holds the current member ids.
                                // Recreation also runs when the previously stored line was a
                                // truss, since trusses were handled line by line.
                                a = CreateMembers(lineIDArray);
                                axLines.BulkGetMemberIds(lineIDArray, out bulkids);
                            }
                            else
                                bulkids = alreadyListed_axisid_members.ToArray(); // exš previously created members



                            // SetMemberAttributes removes duplicate ids, applies lineAttr to them
                            // and returns the distinct ids, which become the wrapper's member ids
                            // below.
                            temp = SetMemberAttributes(bulkids, lineAttr);
                        }
                        else // else it doesn't have member for sure so create one
                        {
                            // Per-line path: each line id is looked up on its own and either
                            // reuses an existing member or gets a new one.
                            foreach (int i in lineToSend.Value.axisid_line)
                            {
                                lineIDArray = (new List<int> { i }).ToArray();
                                // IndexOf is queried with a one-element line id array, and a
                                // result above zero is used directly as the member id.
                                if (axMembers.IndexOf(lineIDArray) > 0) // member id index is > 0 if the line id exists
                                {
                                    bulkids = (new List<int>() { axMembers.IndexOf(lineIDArray) }).ToArray(); // add id
                                }
                                else
                                {
                                    // remove prievous ids and uids
                                    lineToSend.Value.ClearMemberIDs();
                                    lineToSend.Value.ClearMemberUIDs();

                                    // On failure this line is skipped and contributes no member
                                    // id; CreateMembers has already reported the error.
                                    a = CreateMembers(lineIDArray);
                                    if (a < 0)
                                    {
                                        continue;
                                    }
                                    else
                                        axLines.BulkGetMemberIds(lineIDArray, out bulkids);
                                }

                                // appending returned member ids
                                temp.AddRange(SetMemberAttributes(bulkids, lineAttr));
                            }
                        }

                        // Member ids collected in temp are appended one at a time, each with its
                        // UID fetched from axMembers.
                        foreach (int tmpid in temp)
                        {
                            lineToSend.Value.AddMemberIDs(tmpid);
                            lineToSend.Value.AddMemberUIDs(axMembers.get_UID(tmpid));
                        }
                    }
                    else
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING)
                        SetLineSpring(lineToSend.Value, ref lineAttr);
                    else
                    if (lineToSend.Value.lineType.t == ELineType.LT_GAP)
                        SetLineGap(lineToSend.Value, ref lineAttr);
                    else
                        AddError(null, "Line", "the selected Line Type is invalid for this operation.","");

                    // SEND TO AXISVM // Member attributes remain unaffected
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING
                        || lineToSend.Value.lineType.t == ELineType.LT_GAP
                        || lineToSend.Value.lineType.t == ELineType.LT_CABLE)
                    {

                        List<RLineAttr_V161> attrs = new List<RLineAttr_V161>();
                        // One copy of lineAttr per existing line id, because BulkSetAttr_V161
                        // takes parallel arrays of ids and attributes. Cable attributes are also
                        // resent in this reuse path.
                        for (int i = 0; i < Enumerable.Count(line_sent.axisid_line); i++)
                        {
                            attrs.Add(lineAttr);
                        }

                        lines_sent[idx] = lineToSend.Value.Clone();

                        int b1;
                        if ((b1 = axLines.BulkSetAttr_V161(line_sent.axisid_line.ToArray(), attrs.ToArray())) <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(b1), "Line", "Line attributes have not been set.", ""); // b1 == -6 Line id not found

                    }
                    // The stored entry is replaced by a clone of the updated wrapper, so the next
                    // send compares against the current ids and attributes.
                    lines_sent[idx] = lineToSend.Value.Clone();

                }

                else
                {
                    // Full-creation path, taken when sendOnlyChanges is off or no equal geometry
                    // was found in lines_sent.
                    List<Curve> fromGHlinesToSend = lineToSend.Value.line; // if it wasn't sent or has been changed...
                    RPoint3d[] startIDArray = new RPoint3d[fromGHlinesToSend.Count];
                    RPoint3d[] endIDArray = new RPoint3d[fromGHlinesToSend.Count];
                    List<RLineData> data = new List<RLineData>();

                    int i = 0;
                    foreach (Curve curve in fromGHlinesToSend)
                    {

                        // Only straight lines, arcs and circles are converted; other or invalid
                        // curves get no nodes and no AxisVM line.
                        if (!(curve.IsLinear() || curve.IsArc() || curve.IsCircle())) continue;
                        if (!curve.IsValid) continue;

                        RPoint3d st = new RPoint3d();
                        st.x = curve.PointAtStart.X; st.y = curve.PointAtStart.Y; st.z = curve.PointAtStart.Z;

                        RPoint3d end = new RPoint3d();
                        end.x = curve.PointAtEnd.X; end.y = curve.PointAtEnd.Y; end.z = curve.PointAtEnd.Z;

                        startIDArray[i] = st; endIDArray[i] = end;
                        ++i;
                    }
                    // The arrays are trimmed to the number of accepted curves, e.g. four curves
                    // with one spline leave three start and three end points.
                    Array.Resize(ref startIDArray, i);
                    Array.Resize(ref endIDArray, i);

                    int j;
                    // Start and end points go through two separate bulk calls. The code pairs the
                    // k-th entries of both id arrays with the k-th accepted curve.
                    if ((j = axNodes.BulkAdd(startIDArray, ref bulkids)) <= 0) AddError((EGeneralError)j, "Line", "Points of the line have not been sent.","");
                    int k;
                    if ((k = axNodes.BulkAdd(endIDArray, ref bulkids1)) <= 0) AddError((EGeneralError)k, "Line", "Points of the line have not been sent.","");

                    // The stored point ids are all start node ids followed by all end node ids,
                    // not interleaved per curve.
                    lineToSend.Value.ClearPointIDs();
                    lineToSend.Value.AddPointIDs(bulkids);
                    lineToSend.Value.AddPointIDs(bulkids1);

                    lineToSend.Value.ClearPointUIDs();
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(bulkids));
                    lineToSend.Value.AddPointUIDs(GetPointUIDs(bulkids1));

                    int[] nodeId1array = Converter.ToArray(bulkids);
                    int[] nodeId2array = Converter.ToArray(bulkids1);

                    //// ATTRIBUTES ////
                    i = 0;
                    int nodeIndex = 0;
                    while (i < fromGHlinesToSend.Count) // by calling add after count, the exception is thrown --> always add lineData before add the LineID
                    {
                        Curve currentCurve = fromGHlinesToSend[i];
                        // The same filter as above keeps nodeIndex in step with the trimmed node
                        // arrays while i walks every curve. With curves {line, spline, arc}, i
                        // takes 0 and 2 while nodeIndex takes 0 and 1.
                        if (!(currentCurve.IsLinear() || currentCurve.IsArc() || currentCurve.IsCircle()) || !currentCurve.IsValid) { ++i; continue; }

                        RLineData lineData = new RLineData();
                        // The node arrays hold only the curves that got nodes, so nodeIndex counts
                        // those curves in order.
                        lineData.NodeId1 = nodeId1array[nodeIndex];
                        lineData.NodeId2 = nodeId2array[nodeIndex];
                        ++nodeIndex;

                        // determine geometry type
                        if (currentCurve.IsLinear())
                        {
                            lineData.GeomType = ELineGeomType.lgtStraightLine;
                        }
                        else if (currentCurve.IsArc() || currentCurve.IsCircle())
                        {
                            // Arcs and circles both become lgtCircleArc; the center, plane normal
                            // and sweep angle come from TryGetArc.
                            lineData.GeomType = ELineGeomType.lgtCircleArc;
                            RCircleArcGeomData circleArcData = new RCircleArcGeomData();

                            // circle or arc data in rhino is defined as 360...

                            Arc gh_arc = new Arc();
                            // If TryGetArc fails, circleArcData keeps its default values and is
                            // still attached to the line.
                            if (currentCurve.TryGetArc(out gh_arc))
                            {
                                circleArcData.Center.x = gh_arc.Center.X; circleArcData.Center.y = gh_arc.Center.Y; circleArcData.Center.z = gh_arc.Center.Z;
                                circleArcData.NormalVector.x = gh_arc.Plane.Normal.X; circleArcData.NormalVector.y = gh_arc.Plane.Normal.Y; circleArcData.NormalVector.z = gh_arc.Plane.Normal.Z;
                                circleArcData.Alfa = gh_arc.Angle; // in radians
                            }

                            lineData.CircleArc = circleArcData;
                        }
                        else
                        {
                            ++i;
                            continue; // skip additions if nothing applies
                        }

                        // data ends up with one RLineData per accepted curve, in curve order.
                        data.Add(lineData); // add linedatas
                        ++i;
                    }

                    /////////// LINE generation /////////

                    // set line geometry
                    int l;
                    // All lines of the wrapper are created in one call, and bulkids2 receives
                    // their ids.
                    if ((l = axLines.BulkAdd(data.ToArray(), ref bulkids2)) <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(l), "Line", "Lines have not been sent.","");

                    // set ids and clear existing ones
                    lineToSend.Value.ClearLineIDs();
                    lineToSend.Value.AddLineIDs(bulkids2);

                    lineToSend.Value.ClearLineUIDs();
                    lineToSend.Value.AddLineUIDs(GetLineUIDs(bulkids2));



                    ////// ATTRIBUTES //////
                    lineToSend.Value.ClearMemberIDs();
                    // Member ids are cleared because these lines are new; only the
                    // beam/rib/truss/cable case refills them.
                    lineToSend.Value.ClearMemberUIDs();
                    RLineAttr_V161 lineAttr = new RLineAttr_V161();

                    switch (lineToSend.Value.lineType.t)
                    {
                        case ELineType.LT_BEAM:
                        case ELineType.LT_RIB:
                        case ELineType.LT_TRUSS:
                        case ELineType.LT_CABLE:
                            SetLineExtended(lineToSend.Value, ref lineAttr);

                            Array lineIDArray = null;

                            // creating Structural Member ////
                            List<int> temp = new List<int>(); // colleact the axisid_members of AxisMember
                            // With createMember set and a non-truss type, SetUpStructuralMembers
                            // is called once with all line ids. Otherwise it is called once per
                            // line id, so a truss gets one member per line.
                            if (lineToSend.Value.createMember && lineToSend.Value.lineType.t != ELineType.LT_TRUSS) // if member creation is checked and the type of line is extended !! spring, gap etc not needed !!
                            {
                                // Create one structural member per line --- the selected one!!
                                lineIDArray = lineToSend.Value.axisid_line.ToArray();
                                temp = SetUpStructuralMembers(lineIDArray, lineAttr);
                            }
                            else
                            {
                                foreach (int lineid in lineToSend.Value.axisid_line)
                                {
                                    lineIDArray = (new List<int> { lineid }).ToArray();
                                    temp.AddRange(SetUpStructuralMembers(lineIDArray, lineAttr));
                                }
                            }

                            foreach (int tmpid in temp)
                            {
                                lineToSend.Value.AddMemberIDs(tmpid);
                                lineToSend.Value.AddMemberUIDs(axMembers.get_UID(tmpid));
                            }
                            break;
                        case ELineType.LT_SPRING:
                            SetLineSpring(lineToSend.Value, ref lineAttr);
                            break;
                        case ELineType.LT_GAP:
                            SetLineGap(lineToSend.Value, ref lineAttr);
                            break;

                        // Rigid links and simple lines need no attributes, so only their line
                        // geometry is sent.
                        case ELineType.LT_RIGIDLINK:
                        case ELineType.LT_SIMPLELINE:
                            break;
                        default:
                            AddError(null,"Line","The selected Line Type is invalid for this operation.","");
                            break;
                    }

                    // SEND TO AXISVM // Member attributes remain unaffected
                    if (lineToSend.Value.lineType.t == ELineType.LT_SPRING
                        || lineToSend.Value.lineType.t == ELineType.LT_GAP)
                    {

                        // In this path only spring and gap attributes are sent through
                        // BulkSetAttr_V161, one copy per line id; cable attributes are not sent
                        // here.
                        List<RLineAttr_V161> attrs = new List<RLineAttr_V161>();
                        for (int i1 = 0; i1 < Enumerable.Count(lineToSend.Value.axisid_line); i1++)
                        {
                            attrs.Add(lineAttr);
                        }

                        int a;
                        if ((a = axLines.BulkSetAttr_V161(lineToSend.Value.axisid_line.ToArray(), attrs.ToArray())) <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(a), "Line", "Line attributes have not been set.", ""); // a == -6
                    }

                    // Only wrappers built through this path are added to the result; wrappers
                    // matched in lines_sent were updated there instead.
                    axmlist.Add(lineToSend.Value.Clone());
                }
            }
            return axmlist;
            #endregion
        }
        /// <summary>
        /// Creates members from the given line ids. Only if creation returns a positive value does
        /// it read back the member ids and apply lineAttr; otherwise it returns an empty list.
        /// </summary>
        public List<int> SetUpStructuralMembers(Array lineIDArray, RLineAttr_V161 lineAttr)
        {
            Array bulkMemberIDArray;
            List<int> axisidmemberList = new List<int>();
            int executed = CreateMembers(lineIDArray);

            if (executed > 0)
            {
                axLines.BulkGetMemberIds(lineIDArray, out bulkMemberIDArray);
                axisidmemberList = SetMemberAttributes(bulkMemberIDArray, lineAttr);
            }

            return axisidmemberList;
        }
        /// <summary>
        /// Wraps axMembers.Add and reports a result of zero or below through AddError as an
        /// EMembersError. The raw result is returned so callers can decide whether to continue.
        /// </summary>
        public int CreateMembers(Array lineIDArray)
        {
            int a = axMembers.Add(lineIDArray);
            if (a <= 0)
            {
                AddError(Converter.GetErrorEnumMember<EMembersError>(a), "Line", "Structural members have not been created.","");
            }
            return a;
        }
        /// <summary>
        /// Applies one lineAttr to every distinct member id in a single BulkSetMembers_V161 call,
        /// and assembles those members only if that call succeeds. Returns the distinct ids in
        /// first-seen order whether or not the call succeeded, e.g. {5, 5, 7} yields {5, 7} with
        /// two copies of the attribute.
        /// </summary>
        public List<int> SetMemberAttributes(Array bulkMemberIDArray, RLineAttr_V161 lineAttr)
        {
            List<int> axisidmemberList = new List<int>();
            List<RLineAttr_V161> attr = new List<RLineAttr_V161>();

            // distinguish the member ids to set bindingless with the actual lineattr
            foreach (int i1 in bulkMemberIDArray)
            {
                // The attribute list grows only for new ids, keeping both arrays the same length.
                if (!axisidmemberList.Contains(i1))
                {
                    axisidmemberList.Add(i1);
                    attr.Add(lineAttr);
                }
            }

            // convert to arrays
            Array members = axisidmemberList.ToArray();
            Array attributes = attr.ToArray();

            // setting
            int b;
            if ((b = axMembers.BulkSetMembers_V161(members, attributes)) <= 0) AddError(Converter.GetErrorEnumMember<EMembersError>(b), "Line", "Member attributes have not been set.","");
            else axMembers.AssembleMembers(members);

            return axisidmemberList;
        }
        /// <summary>
        /// Sends each AxisMesh to AxisVM as surfaces. A mesh matched in meshSurfaces_sent under
        /// sendOnlyChanges only has the attributes rewritten on its stored surface ids. Any other
        /// mesh becomes nodes from its topology vertices, straight lines from its topology edges,
        /// and one triangular or quadrilateral surface per face. Only the newly built meshes are
        /// returned.
        /// </summary>
        public List<Structs.AxisMember> DrawMeshSurfaces(List<AxisMesh> lista)
        {

            List<Structs.AxisMember> axmlist = new List<Structs.AxisMember>();

            foreach(AxisMesh axismesh in lista)
            {
                // Null wrappers and wrappers without a mesh are skipped.
                if (axismesh == null || axismesh.Value.mesh == null) continue;

                // check if the sending is ready-- if the mesh hasn't got changes (sendOnlyChanges == true)
                // OR the mesh hasn't been sent before (sendOnlyChanges == false)
                if (sendOnlyChanges && meshSurfaces_sent.FindAll(x=> x.GeometryEquals(axismesh.Value)).Count > 0)
                {

                    // send only new properties
                    Structs.AxisMesh axismesh_prev = (Structs.AxisMesh)(meshSurfaces_sent.Find(x => x.GeometryEquals(axismesh.Value)));
                    // Defaults are used when material is null or thickness is zero; GenMat
                    // receives this component and its result is used as the material id.
                    RSurfaceAttr surfAttr = new RSurfaceAttr();
                    if (axismesh.Value.material != null)
                        surfAttr.MaterialId = axismesh.Value.material.GenMat(this);
                    else
                        surfAttr.MaterialId = Structs.Material.Default.GenMat(this);
                    if (axismesh.Value.thickness != 0)
                        surfAttr.Thickness = axismesh.Value.thickness;
                    else
                        surfAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    surfAttr.SurfaceType = axismesh.Value.surfaceType.t;

                    Structs.AxReference refx = axismesh.Value.refX;
                    // A reference is used only if it is present, differs from the default
                    // reference and carries a nonzero AxisVM id; otherwise the attribute field
                    // keeps its default.
                    if (refx != null && !refx.Equals(Structs.AxReference.Default) && refx.axisid != 0)
                        surfAttr.RefXId = refx.axisid;

                    Structs.AxReference refz = axismesh.Value.refZ;
                    if (refz != null && !refz.Equals(Structs.AxReference.Default) && refz.axisid != 0)
                        surfAttr.RefZId = refz.axisid;

                    // The stored RSurface array keeps its line indices and only Attr is replaced
                    // on each element. The array is changed in place, so the stored data holds the
                    // new attributes too.
                    RSurface[] surfaceData = axismesh_prev.rSurfaceDataList;
                    for (int i = 0; i < surfaceData.Length; i++)
                    {
                        surfaceData[i].Attr = surfAttr;
                    }

                    int a;
                    // Surfaces are rewritten through their stored ids without resending geometry,
                    // and this mesh is not added to the returned list.
                    if ((a=axSurfaces.BulkSetSurfaces(axismesh_prev.axisid_meshSurface.ToArray(), surfaceData)) <= 0) AddError(Converter.GetErrorEnumMember<ESurfacesError>(a), "Mesh/Surface", "Mesh Surface attributes have not been set.","");
                }
                else
                {

                    // set only new properties
                    RSurfaceAttr surfAttr = new RSurfaceAttr();
                    // Same attribute rules as in the update branch above.
                    if (axismesh.Value.material != null)
                        surfAttr.MaterialId = axismesh.Value.material.GenMat(this);
                    else
                        surfAttr.MaterialId = Structs.Material.Default.GenMat(this);
                    if (axismesh.Value.thickness != 0)
                        surfAttr.Thickness = axismesh.Value.thickness;
                    else
                        surfAttr.Thickness = Structs.AxisMesh.Default.thickness;
                    surfAttr.SurfaceType = axismesh.Value.surfaceType.t;

                    Structs.AxReference refx = axismesh.Value.refX;
                    if (refx != null && !refx.Equals(Structs.AxReference.Default) && refx.axisid != 0)
                        surfAttr.RefXId = refx.axisid;

                    Structs.AxReference refz = axismesh.Value.refZ;
                    if (refz != null && !refz.Equals(Structs.AxReference.Default) && refz.axisid != 0)
                        surfAttr.RefZId = refz.axisid;

                    // Topology vertices are used instead of raw mesh vertices, so coincident
                    // vertices become one node. Edge vertex indices below refer to this topology
                    // numbering.
                    MeshTopologyVertexList vertexList = axismesh.Value.mesh.TopologyVertices;
                    int pointCount = vertexList.Count;
                    Point3f[] pointArray = new Point3f[pointCount];

                    for (int i = 0; i < pointCount; i++)
                    {
                        pointArray[i] = vertexList.ElementAt(i);
                    }

                    RPoint3d[] axisPointArray = new RPoint3d[pointCount];
                    int j = 0;
                    foreach (Point3f ghpoint32 in pointArray)
                    {
                        // Point3f is widened to Point3d before its coordinates are copied into the
                        // RPoint3d.
                        Point3d ghpoint = (Point3d)ghpoint32;
                        RPoint3d axisPoint = new RPoint3d();
                        axisPoint.x = ghpoint.X; axisPoint.y = ghpoint.Y; axisPoint.z = ghpoint.Z;
                        axisPointArray[j] = axisPoint;
                        j++;
                    }

                    int b;
                    Array idArray = null;
                    if ((b = axNodes.BulkAdd(axisPointArray, ref idArray)) <= 0) AddError((EGeneralError)b, "Mesh/Surface", "Points of Mesh Surface(s) have not been sent.","");

                    axismesh.Value.ClearPointIDs();
                    axismesh.Value.AddPointIDs(idArray);

                    axismesh.Value.ClearPointUIDs();
                    axismesh.Value.AddPointUIDs(GetPointUIDs(idArray));

                    // Index k of nodeIdArray is read as the AxisVM node of topology vertex k; the
                    // edges below are mapped to nodes through it.
                    int[] nodeIdArray = Converter.ToArray(idArray);

                    MeshFaceList faceList = axismesh.Value.mesh.Faces;
                    List<List<int>> edgesOfFace = new List<List<int>>();

                    // face = key edges = values
                    for (int i=0;i<faceList.Count;i++)
                    {
                        // One edge list per face, indexed by face index and filled while the edges
                        // are walked.
                        edgesOfFace.Add(new List<int>()); // input newly nested list -- as many as faceCount
                    }

                    MeshTopologyEdgeList edgeList = axismesh.Value.mesh.TopologyEdges;
                    List<RLineData> lineData = new List<RLineData>();

                    // Every topology edge becomes one straight AxisVM line and is registered with
                    // each face that uses it. A shared edge is therefore created once but appears
                    // in both faces' lists. Example: two quads sharing an edge give six topology
                    // vertices, seven edges and seven lines.
                    for (int i = 0; i < edgeList.Count; i++)
                    {
                        RLineData element= new RLineData();
                        element.GeomType = ELineGeomType.lgtStraightLine;

                        int[] connectedFaces = edgeList.GetConnectedFaces(i);
                        foreach(int cf in connectedFaces)
                        {
                            edgesOfFace[cf].Add(i); // connect edges to faces
                        }

                        IndexPair startEndIndex = edgeList.GetTopologyVertices(i);

                        element.NodeId1 = nodeIdArray[startEndIndex.I];
                        element.NodeId2 = nodeIdArray[startEndIndex.J];

                        lineData.Add( element );
                    }
                    int j1 = 0;
                    // Sized by the edge count; lineData has exactly one entry per edge, so every
                    // slot is filled.
                    RLineData[] bulkLineArray = new RLineData[edgeList.Count];
                    foreach (RLineData element in lineData)
                    {
                        bulkLineArray[j1] = element;
                        j1++;
                    }

                    int c;
                    Array idLineArray = null;
                    if ((c = axLines.BulkAdd(bulkLineArray, ref idLineArray)) <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(c), "Mesh/Surface", "Lines for Mesh Surface(s) have not been sent.","");

                    axismesh.Value.ClearLineIDs();
                    axismesh.Value.AddLineIDs(idLineArray);

                    axismesh.Value.ClearLineUIDs();
                    axismesh.Value.AddLineUIDs(GetLineUIDs(idLineArray));

                    // Index k of lineIdArray holds the AxisVM line of topology edge k, so edge
                    // indices from the face lists translate directly into line ids.
                    int[] lineIdArray = Converter.ToArray(idLineArray);

                    // setting specific line ids of surfaces that will be assigned to the attrib too 
                    List<int> specLinesId = new List<int>();

                    // counting lines in the suface 3 or 4
                    List<int> lineCount = new List<int>();

                    // specLinesId collects each surface's line ids in surface order, four for a
                    // quad and three otherwise, and lineCount records which.
                    List<RSurface> rSurface = new List<RSurface>();

                    for (int i = 0; i < faceList.Count; i++)
                    {
                        MeshFace meshFace = faceList.GetFace(i);
                        List<int> connectingLines = edgesOfFace[i];

                        RSurface surface = new RSurface();
                        surface.Attr = surfAttr;

                        if (meshFace.IsQuad)
                        {
                            // The edge list of a face is filled in ascending topology edge index,
                            // not in order around the face. The quad therefore takes its edges from
                            // the topology in boundary order.
                            surface.LineIndex1 = lineIdArray[edgeList.GetEdgesForFace(i)[0]];
                            surface.LineIndex2 = lineIdArray[edgeList.GetEdgesForFace(i)[1]];
                            surface.LineIndex3 = lineIdArray[edgeList.GetEdgesForFace(i)[2]];
                            surface.LineIndex4 = lineIdArray[edgeList.GetEdgesForFace(i)[3]];
                            surface.N = 4;
                            surface.DomainIndex = 0;

                            specLinesId.Add(surface.LineIndex1);
                            specLinesId.Add(surface.LineIndex2);
                            specLinesId.Add(surface.LineIndex3);
                            specLinesId.Add(surface.LineIndex4);

                            lineCount.Add(4);
                        }
                        else
                        {
                            // Non-quad faces take the first three edges collected for them, which
                            // are in ascending topology edge index.
                            surface.LineIndex1 = lineIdArray[connectingLines.ElementAt(0)];
                            surface.LineIndex2 = lineIdArray[connectingLines.ElementAt(1)];
                            surface.LineIndex3 = lineIdArray[connectingLines.ElementAt(2)];
                            surface.N = 3;
                            surface.DomainIndex = 0;

                            specLinesId.Add(surface.LineIndex1);
                            specLinesId.Add(surface.LineIndex2);
                            specLinesId.Add(surface.LineIndex3);

                            lineCount.Add(3);
                        }

                        rSurface.Add(surface);
                    }
                    // Sized by the face count; rSurface holds one entry per face.
                    RSurface[] bulkSurfaceArray = new RSurface[faceList.Count];
                    int j2 = 0;
                    foreach (RSurface rs in rSurface)
                    {
                        bulkSurfaceArray[j2] = rs;
                        j2++;
                    }

                    int d;
                    Array idSurfaceArray = null;
                    // All surfaces of the mesh are created in one call, and idSurfaceArray
                    // receives their ids.
                    if ((d=axSurfaces.BulkAdd(bulkSurfaceArray, ref idSurfaceArray)) <= 0) AddError(Converter.GetErrorEnumMember<ESurfacesError>(d), "Mesh/Surface", "Mesh Surface(s) have not been sent.","");

                    // The surface data, per-surface line counts and surface line ids are kept on
                    // the wrapper, and the update branch reuses rSurfaceDataList from an entry
                    // found in meshSurfaces_sent.
                    axismesh.Value.rSurfaceDataList = bulkSurfaceArray;
                    axismesh.Value.lineCount1 = lineCount.ToArray();
                    axismesh.Value.axisid_SPECline = specLinesId;

                    axismesh.Value.ClearMeshSurfaceIDs();
                    axismesh.Value.AddMeshSurfaceIDs(idSurfaceArray);

                    axismesh.Value.ClearMeshSurfaceUIDs();
                    axismesh.Value.AddMeshSurfaceUIDs(GetMeshSurfaceUIDs(idSurfaceArray));

                    // add the axismesh
                    axmlist.Add(axismesh.Value.Clone());
                }
            }
            return axmlist;
        }
    }
}
