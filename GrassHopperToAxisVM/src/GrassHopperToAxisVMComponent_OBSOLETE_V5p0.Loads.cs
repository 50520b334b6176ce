/*
 * Sends a list of load case descriptions into an AxisVM model through its collection objects. For
 * each non-null case it finds or creates the model load case. It then walks the case's load lists
 * in a fixed order: nodal, domain distributed, line distributed, surface distributed, domain area,
 * self-weight, domain concentrated, thermal, load panels, panel concentrated, panel area, panel
 * polyline and domain polyline. Every load record is stamped with the case's axisid, so that id is
 * settled before any load is built. The code uses the shared model fields axLoadcases, axLoads,
 * axLoadPanels, axDomains and axSurfaces, adds load panels to lp_sent, and reports failures
 * through AddError without stopping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using AxisVM;
using static GrassHopperToAxisVM.Converter;
using Point3d = Rhino.Geometry.Point3d;
using Line = Rhino.Geometry.Line;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Sends every non-null load case in loadlist to the model: it finds the case by name or
        /// creates it, then adds each load type the case holds. Any load that fails is reported
        /// through AddError and the loop carries on. It returns the cases that were handled, each
        /// with its model load case id stored in axisid.
        /// </summary>
        public List<Structs.AxLoadCase_OBSOLETE_V5p0> LoadFill(List<AxLoadCase_OBSOLETE_V5p0> loadlist)
        {
            // Holds the Value of each handled case in input order, so the result follows loadlist
            // with its null entries left out.
            List<Structs.AxLoadCase_OBSOLETE_V5p0> loadlistaxis = new List<Structs.AxLoadCase_OBSOLETE_V5p0>();

            // loadlist itself must not be null, because the foreach would throw on it. Each case
            // runs through all of its load types before the next case starts.
            foreach (AxLoadCase_OBSOLETE_V5p0 axlc_ in loadlist)
            {
                // Null entries are skipped and do not appear in the returned list.
                if (axlc_ == null)
                {
                }
                else
                {
                    int loadcase = 0;
                    // The search starts at 1 because the Name and GroupID indexers are read here
                    // from 1 up to Count.
                    loadcase = 1;
                    // Load case names are searched with 1-based indexes. If no name matches, the
                    // loop stops at Count + 1. For example, with 3 cases and no match, loadcase
                    // ends at 4.
                    while (loadcase <= axLoadcases.Count && !axLoadcases.Name[loadcase].Equals(axlc_.Value.lcName))
                    {
                        // The loop stops at the first index whose name equals lcName. If the model
                        // holds the same name twice, only the lowest index is used.
                        loadcase++;
                    }

                    // Reaching Count + 1 means the name was not found, so a user load case is
                    // created. It goes into the load group when one is given.
                    if (loadcase >= 1 + axLoadcases.Count)
                    {
                        // New cases always get the type PF. axLG.axisid is passed as the group id,
                        // so the group must already hold its model id when this runs.
                        if (axlc_.Value.axLG != null)
                            axlc_.Value.axisid = axLoadcases.AddWithGroup(axlc_.Value.lcName, ELoadCaseType.PF, axlc_.Value.axLG.axisid);
                        else
                            axlc_.Value.axisid = axLoadcases.Add(axlc_.Value.lcName, ELoadCaseType.PF);
                    }
                    else
                    {
                        // An existing case keeps its index as its id. Its group is rewritten only
                        // when a group is given and it differs from the current one, so a null
                        // axLG leaves the existing group unchanged.
                        axlc_.Value.axisid = loadcase;
                        // Example: the existing case at index 2 is in group 4. If axLG.axisid is
                        // 6, GroupID[2] becomes 6. If axLG.axisid is 4, nothing is written.
                        if (axlc_.Value.axLG != null)
                            if (!axLoadcases.GroupID[loadcase].Equals(axlc_.Value.axLG.axisid))
                                axLoadcases.GroupID[loadcase] = axlc_.Value.axLG.axisid;
                    }
                    // The case is added before its loads are sent, so it is returned even when
                    // some of its loads fail.
                    loadlistaxis.Add(axlc_.Value);

                    // ######################################
                    // Create Nodal loads on AxisVM

                    foreach (Structs.AxNodalLoad_OBSOLETE_V5p0 axnl_ in axlc_.Value.NL)
                    {
                        // With a positive referenceID only Fx and Mx are sent, and the reference
                        // decides their direction. Fy, Fz, My and Mz are ignored on this path.
                        if (axnl_.referenceID > 0)    // if referenceID is given -> create force/moment in referenceID direction (not both)
                        {
                            // Each node id gets its own AddNodalForce call, so a failure on one
                            // node does not stop the other nodes or the rest of the case.
                            foreach (int ip in axnl_.points.axisid_point)
                            {
                                // A new record is made for each node, so nothing carries over
                                // between nodes. Fy, Fz, My and Mz are never assigned on this
                                // path.
                                RLoadNodalForce data = new RLoadNodalForce();
                                {
                                    // Example: referenceID 5 with forces (1, 2, 3) and moments (4,
                                    // 0, 0) sends Fx 1 and Mx 4 to every listed node. The 2 and
                                    // the 3 are dropped.
                                    data.Fx = axnl_.forces.x;
                                    data.Mx = axnl_.moments.x;
                                    // This is the id settled above for this case, whether the case
                                    // was found or created. Every load in this method uses it.
                                    data.LoadCaseId = axlc_.Value.axisid;
                                    // The positive referenceID goes into the record as given, and
                                    // the model reads the load direction from it.
                                    data.ReferenceId = axnl_.referenceID;
                                    data.NodeId = ip;
                                };

                                // A result of zero or less is an error code, which is turned into
                                // an ELoadsError member for the report. This rule applies to every
                                // Add call below.
                                int result = axLoads.AddNodalForce(ref data);
                                // Only a failure leads to action. A positive result is the id of
                                // the created load, and that id is not kept anywhere.
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Nodal Load(s) have not been created (in reference direction).", "");
                            }
                        }
                        else if ((axnl_.forces.x != 0 || axnl_.forces.y != 0 || axnl_.forces.z != 0 || axnl_.moments.x != 0 || axnl_.moments.y != 0 || axnl_.moments.z != 0) && axnl_.referenceID == 0)
                            // ignore 0-load
                        {
                            // This runs only when referenceID is 0 and at least one component is
                            // non-zero. An all-zero load, or a negative referenceID, sends nothing
                            // and reports nothing.
                            foreach (int ip in axnl_.points.axisid_point)
                            {
                                // On this path every component is copied. ReferenceId is always 0
                                // here, because the branch requires referenceID to be 0.
                                RLoadNodalForce data = new RLoadNodalForce();
                                {
                                    // Example: forces (0, 0, -10) with all moments 0 pass the
                                    // non-zero test and send Fz -10 to each node. All other
                                    // components are 0.
                                    data.Fx = axnl_.forces.x;
                                    data.Fy = axnl_.forces.y;
                                    data.Fz = axnl_.forces.z;
                                    data.Mx = axnl_.moments.x;
                                    data.My = axnl_.moments.y;
                                    data.Mz = axnl_.moments.z;
                                    // This uses the same case id as the reference path, so both
                                    // kinds of nodal load end up in the same model load case.
                                    data.LoadCaseId = axlc_.Value.axisid;
                                    data.ReferenceId = axnl_.referenceID;
                                    data.NodeId = ip;
                                };

                                // Errors are handled as on the reference path. Only the message
                                // text differs, so the report shows which of the two paths failed.
                                int result = axLoads.AddNodalForce(ref data);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Nodal Load(s) have not been created (from forces/moments).", "");
                            }
                        }
                    }

                    // ######################################
                    // Create Domain Distributed on AxisVM

                    foreach (Structs.AxDistributedDomainLoad_OBSOLETE_V5p0 axddl_ in axlc_.Value.DDL)
                    {
                        // A zero intensity, or having neither mesh nor doma, sends nothing. Domain
                        // ids from mesh and doma are merged, so an id that appears in both gets
                        // the load twice.
                        if ((axddl_.mesh != null || axddl_.doma != null) && axddl_.intensity != 0)
                        {
                            // meshdom is rebuilt for each load, so domain ids from one load never
                            // reach the next one.
                            List<int> meshdom = new List<int>();

                            // Mesh domains are listed first and doma domains after them, so the
                            // calls run in that order.
                            if (axddl_.mesh != null)
                                meshdom.AddRange(axddl_.mesh.axisid_domain);
                            if (axddl_.doma != null)
                                meshdom.AddRange(axddl_.doma.axisid_domain);

                            // Every id gets its own AddDomainConstant_V154 call. All of these
                            // calls share the same case, distribution type, system and window
                            // flag.
                            foreach (int id in meshdom)
                            {
                                // The bool windowLoad is turned into the ELongBoolean pair the
                                // record expects. distrType and sys are passed through as their t
                                // values.
                                RLoadDomainConstant_V154 data = new RLoadDomainConstant_V154()
                                {
                                    DomainId = id,
                                    LoadCaseId = axlc_.Value.axisid,
                                    DistributionType = axddl_.distrType.t,
                                    SystemGLR = axddl_.sys.t,
                                    WindowLoad = axddl_.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                                };

                                // Only the component that matches the direction gets the
                                // intensity. Any direction other than X, Y or Z sends all three as
                                // zero.
                                if (axddl_.direction.t == EAxis.A_X)
                                    data.qx = axddl_.intensity;
                                else
                                    data.qx = 0;

                                // Example: direction A_Y with intensity -2.5 gives qx 0, qy -2.5
                                // and qz 0.
                                if (axddl_.direction.t == EAxis.A_Y)
                                    data.qy = axddl_.intensity;
                                else
                                    data.qy = 0;

                                // The three checks are independent ifs, and a direction can equal
                                // only one axis, so at most one of qx, qy and qz is non-zero.
                                if (axddl_.direction.t == EAxis.A_Z)
                                    data.qz = axddl_.intensity;
                                else
                                    data.qz = 0;

                                // Every failing domain is reported on its own, and the loop goes
                                // on to the next id.
                                int result = axLoads.AddDomainConstant_V154(ref data);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Distributed Domain Load(s) have not been created.", "");
                            }
                        }
                    }


                    // ######################################
                    // Create Beam and Rib Distributed on AxisVM
                    // Beam Distributed Load Case Data
                    foreach (Structs.AxDistributedLineLoad_OBSOLETE_V5p0 axddl_ in axlc_.Value.DLL)
                    {
                        // A non-zero int1 or int2 selects the uniform path with a single
                        // component. Otherwise the extended path uses forcemoment1 and
                        // forcemoment2. When everything is zero, no line load is sent.
                        if (axddl_.int1 != 0 || axddl_.int2 != 0)
                        {
                            // COMMON DISTRIBUTED LOAD
                            foreach (int idl in axddl_.lines.axisid_line)
                            {
                                // BEAM distr. load
                                if (axddl_.lines.lineType.t == ELineType.LT_BEAM)
                                {
                                    // With byRatio set, start and end are sent negated. For
                                    // example, start 0.25 and end 0.75 go out as -0.25 and -0.75.
                                    // Without it they go out unchanged.
                                    RLoadBeamDistributed data = new RLoadBeamDistributed()
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = idl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    // The direction fills exactly one pair of components. X, Y and
                                    // Z go to q, GX and GY go to mx and my, and every other axis
                                    // lands in mz.
                                    if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        // int1 always goes to the first-end field and int2 to the
                                        // second-end field of the chosen pair. Trapezoid stays off
                                        // on this uniform path.
                                        data.qx1 = axddl_.int1;
                                        data.qx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.qy1 = axddl_.int1;
                                        data.qy2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Z)
                                    {
                                        // Example: dir A_Z with int1 2 and int2 5 fills qz1 with 2
                                        // and qz2 with 5. No other pair is assigned.
                                        data.qz1 = axddl_.int1;
                                        data.qz2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.mx1 = axddl_.int1;
                                        data.mx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.my1 = axddl_.int1;
                                        data.my2 = axddl_.int2;
                                    }
                                    else
                                    {
                                        data.mz1 = axddl_.int1;
                                        data.mz2 = axddl_.int2;
                                    }

                                    // SystemGLR comes from axddl_.system in every direction
                                    // branch. It does not come from the dtype field that the
                                    // extended path uses for distribution.
                                    data.SystemGLR = axddl_.system.t;

                                    // Beam lines go to AddBeamDistributed. A rib line builds a
                                    // record of the same shape and goes to AddRibDistributed
                                    // instead.
                                    int result = axLoads.AddBeamDistributed(ref data);
                                    // A failure is reported for this line only, and the loop
                                    // carries on with the next line id.
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Beam Distributed Line Load(s) have not been created.", "");
                                }
                                // RIB distr. load
                                else if (axddl_.lines.lineType.t == ELineType.LT_RIB)
                                {
                                    // Lines that are neither beam nor rib get no load and raise no
                                    // error. The same holds for the edge loops below.
                                    RLoadRibDistributed data = new RLoadRibDistributed()
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = idl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    // Rib direction handling uses the same branch order, pairs and
                                    // fallback as the beam branch above.
                                    if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.qx1 = axddl_.int1;
                                        data.qx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.qy1 = axddl_.int1;
                                        data.qy2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Z)
                                    {
                                        data.qz1 = axddl_.int1;
                                        data.qz2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.mx1 = axddl_.int1;
                                        data.mx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.my1 = axddl_.int1;
                                        data.my2 = axddl_.int2;
                                    }
                                    else
                                    {
                                        data.mz1 = axddl_.int1;
                                        data.mz2 = axddl_.int2;
                                    }

                                    // Rib loads take their system from the same field as beam
                                    // loads, so beam and rib lines in one load share a coordinate
                                    // system.
                                    data.SystemGLR = axddl_.system.t;

                                    // Rib failures have their own message, so beam and rib errors
                                    // can be told apart in the report.
                                    int result = axLoads.AddRibDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Rib Distributed Line Load(s) have not been created.", "");
                                }
                            }

                            // EDGE DISTRIBUTED LOAD
                            foreach (int edl in axddl_.edges.axisid_line)
                            {
                                // BEAM distr. load
                                if (axddl_.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    // Edge loads build the same record as the line loop but take
                                    // LineId from edges.axisid_line, and beam or rib is chosen by
                                    // edges.lineType. Both loops run, so one load can reach both
                                    // sets.
                                    RLoadBeamDistributed data = new RLoadBeamDistributed()
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = edl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    // The direction mapping is repeated in four places on the
                                    // uniform path: beam and rib, each for lines and for edges. A
                                    // change to one copy has to be made in all four.
                                    if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.qx1 = axddl_.int1;
                                        data.qx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.qy1 = axddl_.int1;
                                        data.qy2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Z)
                                    {
                                        data.qz1 = axddl_.int1;
                                        data.qz2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.mx1 = axddl_.int1;
                                        data.mx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.my1 = axddl_.int1;
                                        data.my2 = axddl_.int2;
                                    }
                                    else
                                    {
                                        data.mz1 = axddl_.int1;
                                        data.mz2 = axddl_.int2;
                                    }

                                    // The edge record takes its system from the same field as the
                                    // line records.
                                    data.SystemGLR = axddl_.system.t;

                                    // Edge ids and line ids are sent with the same Add calls, so a
                                    // failure message does not tell an edge from a line.
                                    int result = axLoads.AddBeamDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Beam Distributed Line Load(s) have not been created.", "");
                                }
                                // RIB distr. load
                                else if (axddl_.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    // Rib edges mirror the beam edge branch, with only the record
                                    // type and the Add call changed.
                                    RLoadRibDistributed data = new RLoadRibDistributed()
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = edl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    // The direction mapping is the same as in the other three
                                    // uniform-path copies.
                                    if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.qx1 = axddl_.int1;
                                        data.qx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.qy1 = axddl_.int1;
                                        data.qy2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Z)
                                    {
                                        data.qz1 = axddl_.int1;
                                        data.qz2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_X)
                                    {
                                        data.mx1 = axddl_.int1;
                                        data.mx2 = axddl_.int2;
                                    }
                                    else if (axddl_.dir.t == EAxis.A_Y)
                                    {
                                        data.my1 = axddl_.int1;
                                        data.my2 = axddl_.int2;
                                    }
                                    else
                                    {
                                        data.mz1 = axddl_.int1;
                                        data.mz2 = axddl_.int2;
                                    }

                                    data.SystemGLR = axddl_.system.t;

                                    // A failure here uses the same rib message as the line loop.
                                    int result = axLoads.AddRibDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Rib Distributed Line Load(s) have not been created.", "");
                                }
                            }

                        }
                        else if (!axddl_.forcemoment1.Equals(new Structs.XYZXXYYZZ(0, 0, 0, 0, 0, 0)) || !axddl_.forcemoment2.Equals(new Structs.XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                        {
                            // EXTENDED DISTRIBUTED LOAD for LINES

                            foreach (int ldl in axddl_.lines.axisid_line)
                            {
                                // BEAM distr. load
                                if (axddl_.lines.lineType.t == ELineType.LT_BEAM)
                                {
                                    // On the extended path all six components and both end values
                                    // are sent together. The distribution type and the trapezoid
                                    // flag come from the input.
                                    RLoadBeamDistributed data = new RLoadBeamDistributed()
                                    {
                                        DistributionType = axddl_.dtype.t,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = ldl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = axddl_.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = axddl_.forcemoment1.xx,
                                        my1 = axddl_.forcemoment1.yy,
                                        mz1 = axddl_.forcemoment1.zz,

                                        mx2 = axddl_.forcemoment2.xx,
                                        my2 = axddl_.forcemoment2.yy,
                                        mz2 = axddl_.forcemoment2.zz,
                                        qx1 = axddl_.forcemoment1.x,
                                        qy1 = axddl_.forcemoment1.y,
                                        qz1 = axddl_.forcemoment1.z,
                                        qx2 = axddl_.forcemoment2.x,
                                        qy2 = axddl_.forcemoment2.y,
                                        qz2 = axddl_.forcemoment2.z,

                                        SystemGLR = axddl_.system.t
                                    };

                                    // On lines the extended path reports with messages that say
                                    // Extended. The edge loop below uses the plain beam and rib
                                    // messages.
                                    int result = axLoads.AddBeamDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Extended Beam Distributed Line Load(s) have not been created.", "");
                                }
                                // RIB distr. load
                                else if (axddl_.lines.lineType.t == ELineType.LT_RIB)
                                {
                                    // The field set is the same as in the beam record.
                                    // forcemoment1 fills every first-end field and forcemoment2
                                    // every second-end field.
                                    RLoadRibDistributed data = new RLoadRibDistributed()
                                    {
                                        DistributionType = axddl_.dtype.t,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = ldl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = axddl_.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = axddl_.forcemoment1.xx,
                                        my1 = axddl_.forcemoment1.yy,
                                        mz1 = axddl_.forcemoment1.zz,

                                        mx2 = axddl_.forcemoment2.xx,
                                        my2 = axddl_.forcemoment2.yy,
                                        mz2 = axddl_.forcemoment2.zz,
                                        qx1 = axddl_.forcemoment1.x,
                                        qy1 = axddl_.forcemoment1.y,
                                        qz1 = axddl_.forcemoment1.z,
                                        qx2 = axddl_.forcemoment2.x,
                                        qy2 = axddl_.forcemoment2.y,
                                        qz2 = axddl_.forcemoment2.z,

                                        SystemGLR = axddl_.system.t
                                    };

                                    // A failing rib line is reported and the loop goes on with the
                                    // next id.
                                    int result = axLoads.AddRibDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Extended Rib Distributed Line Load(s) have not been created.", "");
                                }
                            }

                            // EXTENDED DISTRIBUTED LOAD for EDGES

                            foreach (int ldl in axddl_.edges.axisid_line)
                            {
                                // BEAM distr. load
                                if (axddl_.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    // Edge ids on the extended path get the full six-component
                                    // record too, with beam or rib chosen by edges.lineType.
                                    // Example: forcemoment1 with z -3 and forcemoment2 with z -6,
                                    // all other members 0, send qz1 -3, qz2 -6 and zero for the
                                    // rest.
                                    RLoadBeamDistributed data = new RLoadBeamDistributed()
                                    {
                                        DistributionType = axddl_.dtype.t,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = ldl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = axddl_.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = axddl_.forcemoment1.xx,
                                        my1 = axddl_.forcemoment1.yy,
                                        mz1 = axddl_.forcemoment1.zz,

                                        mx2 = axddl_.forcemoment2.xx,
                                        my2 = axddl_.forcemoment2.yy,
                                        mz2 = axddl_.forcemoment2.zz,
                                        qx1 = axddl_.forcemoment1.x,
                                        qy1 = axddl_.forcemoment1.y,
                                        qz1 = axddl_.forcemoment1.z,
                                        qx2 = axddl_.forcemoment2.x,
                                        qy2 = axddl_.forcemoment2.y,
                                        qz2 = axddl_.forcemoment2.z,

                                        SystemGLR = axddl_.system.t
                                    };

                                    // This failure uses the plain beam message, the same text as
                                    // on the uniform path.
                                    int result = axLoads.AddBeamDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Beam Distributed Line Load(s) have not been created.", "");
                                }
                                // RIB distr. load
                                else if (axddl_.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    // Rib edges on the extended path take dtype and the trapezoid
                                    // flag from the input, like every other extended record.
                                    RLoadRibDistributed data = new RLoadRibDistributed()
                                    {
                                        DistributionType = axddl_.dtype.t,

                                        Position1 = axddl_.byRatio ? -1 * axddl_.start : axddl_.start,
                                        Position2 = axddl_.byRatio ? -1 * axddl_.end : axddl_.end,

                                        LineId = ldl,
                                        LoadCaseId = axlc_.Value.axisid,
                                        Trapezoid = axddl_.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = axddl_.forcemoment1.xx,
                                        my1 = axddl_.forcemoment1.yy,
                                        mz1 = axddl_.forcemoment1.zz,

                                        mx2 = axddl_.forcemoment2.xx,
                                        my2 = axddl_.forcemoment2.yy,
                                        mz2 = axddl_.forcemoment2.zz,
                                        qx1 = axddl_.forcemoment1.x,
                                        qy1 = axddl_.forcemoment1.y,
                                        qz1 = axddl_.forcemoment1.z,
                                        qx2 = axddl_.forcemoment2.x,
                                        qy2 = axddl_.forcemoment2.y,
                                        qz2 = axddl_.forcemoment2.z,

                                        SystemGLR = axddl_.system.t
                                    };

                                    // This failure uses the plain rib message, the same text as on
                                    // the uniform path.
                                    int result = axLoads.AddRibDistributed(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Rib Distributed Line Load(s) have not been created.", "");
                                }
                            }

                        }
                    }


                    // ######################################
                    // Create Surface Distributed on AxisVM (Constant type only)
                    // Surface Distributed Load Case Data

                    foreach (Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0 axdsl in axlc_.Value.DSL)
                        if (axdsl.intensity != 0)
                        {
                            // All surfaces of the mesh are collected and sent in one batch call,
                            // so a failure gives a single error for the whole batch. This path
                            // reads axdsl.mesh without a null check.
                            List<RLoadSurfaceDistributed> rSurfDistrLds = new List<RLoadSurfaceDistributed>();
                            // Each surface of the mesh becomes one record in the batch. A mesh
                            // without surfaces still leads to the batch call, with an empty array.
                            foreach (int surfid in axdsl.mesh.axisid_meshSurface)
                            {
                                // Every record made here uses uniform distribution. The coordinate
                                // system comes from axdsl.typ.
                                RLoadSurfaceDistributed rSurfDistrLd = new RLoadSurfaceDistributed();
                                rSurfDistrLd.DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM;
                                rSurfDistrLd.SurfaceId = surfid;
                                rSurfDistrLd.LoadCaseId = axlc_.Value.axisid;
                                // All surfaces in one load share the same case, system and
                                // direction.
                                rSurfDistrLd.SystemGLR = axdsl.typ.t;

                                // X and Y go to their own component, and any other direction goes
                                // to qz.
                                if (axdsl.dir.t == EAxis.A_X)
                                {
                                    // Example: dir A_Y with intensity 4 gives qy 4 and leaves qx
                                    // and qz unassigned.
                                    rSurfDistrLd.qx = axdsl.intensity;
                                }
                                else if (axdsl.dir.t == EAxis.A_Y)
                                {
                                    rSurfDistrLd.qy = axdsl.intensity;
                                }
                                else
                                {
                                    // Example: dir A_Z with intensity 4 gives qz 4, and so does
                                    // any axis other than X or Y.
                                    rSurfDistrLd.qz = axdsl.intensity;
                                }
                                rSurfDistrLds.Add(rSurfDistrLd);
                            }
                            // The call fills arrResults, but only the overall result is checked.
                            Array arrResults = null;
                            // The list is turned into an array for the batch call. arrResults is
                            // passed by ref, so the call can replace it.
                            int result = axLoads.AddSurfaceDistributeds(rSurfDistrLds.ToArray(), ref arrResults);
                            if (result <= 0)
                                AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Distributed Surface Load(s) have not been created.", "");
                        }

                    // ##################################
                    // Create Domain (Area) Load on AxisVM

                    foreach (Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0 axdal in axlc_.Value.DAL)
                    {
                        // 2D CONSTANT and FREEFORM
                        if (axdal.polygon != null)
                        {
                            // polygon as AxisVM Lines3dClass
                            AxisVMLines3d axlines3d = new AxisVMLines3dClass();

                            // Each polygon segment is sent as a straight 3D line forming the
                            // outline of the load area.
                            Line[] segments = axdal.polygon.GetSegments();
                            // Segments are added in the order GetSegments returns them, so the
                            // outline follows the polygon from its first point onward.
                            foreach (Line segment in segments)
                            {
                                // The end points of each segment are read as Rhino points and
                                // copied coordinate by coordinate into the model's RPoint3d type.
                                Point3d start = segment.From;
                                Point3d end = segment.To;

                                RPoint3d rstart = new RPoint3d() { x = start.X, y = start.Y, z = start.Z };
                                RPoint3d rend = new RPoint3d() { x = end.X, y = end.Y, z = end.Z };

                                // Each segment is sent with the straight l3dLINE type.
                                RLine3d rline3d = new RLine3d() { LineType = ELine3dType.l3dLINE, P1 = rstart, P2 = rend };

                                axlines3d.Add(rline3d);
                            }

                            // The fields the two branches share are set first. Component and the
                            // intensities are filled in one of the branches below.
                            RLoadDomainPolyArea data = new RLoadDomainPolyArea()
                            {
                                LoadCaseId = axlc_.Value.axisid,
                                DistributionType = axdal.distrType.t,
                                WindowLoad = axdal.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                LoadDistributionType = axdal.loadDistrType.t,
                            };

                            // A constant poly-area load is created in two steps. First it is
                            // created with component X and intensity 1. Then its real intensities
                            // are written onto the returned load id through SetLoad.
                            if (data.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                data.Component = EAxis.A_X;
                                data.P1 = 1;
                                // On success the pre-send returns the new load id, and that id is
                                // the target of SetLoad below.
                                int polyArealoadresult = axLoads.AddDomainPolyArea(axlines3d, ref data);

                                // The code goes on to SetLoad whether or not the pre-send
                                // succeeded, passing polyArealoadresult as the id in both cases.
                                if (polyArealoadresult <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(polyArealoadresult), "Loadcase", "Pre-sending Domain Constant PolyArea Load(s) failed.", "");

                                // Component stays A_X from the pre-send, and no point coordinates
                                // are set on this path. Only P1 to P3 change before the record is
                                // written.
                                data.P1 = axdal.int1;
                                data.P2 = axdal.int2;
                                data.P3 = axdal.int3;
                                // The whole struct is serialised to bytes and passed as the load's
                                // data.
                                int polyArealoaddatasetresult = axLoads.SetLoad(polyArealoadresult, Converter.StructureToByteArray(data));

                                // A SetLoad failure is reported with its own message, separate
                                // from the pre-send message.
                                if (polyArealoaddatasetresult <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(polyArealoaddatasetresult), "Loadcase", "Domain Constant PolyArea Load(s) have not been set.", "");
                            }
                            else
                            {
                                // Every distribution type other than constant is sent in one call,
                                // with three intensities at the three points p1, p2 and p3.
                                data.P1 = axdal.int1;
                                data.P2 = axdal.int2;
                                data.P3 = axdal.int3;
                                // Each point's X, Y and Z go to the matching numbered x, y and z
                                // fields. Point 1 sits beside P1, point 2 beside P2 and point 3
                                // beside P3.
                                data.x1 = axdal.p1.X;
                                data.y1 = axdal.p1.Y;
                                data.z1 = axdal.p1.Z;
                                data.x2 = axdal.p2.X;
                                data.y2 = axdal.p2.Y;
                                data.z2 = axdal.p2.Z;
                                data.x3 = axdal.p3.X;
                                data.y3 = axdal.p3.Y;
                                data.z3 = axdal.p3.Z;
                                // Unlike the constant branch, the component comes from axdal.dir.
                                data.Component = axdal.dir.t;
                                // A single call creates this load. Nothing is written afterwards.
                                int polyArealoadresult = axLoads.AddDomainPolyArea(axlines3d, ref data);

                                if (polyArealoadresult <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(polyArealoadresult), "Loadcase", "Domain PolyArea Load(s) have not been created.", "");
                            }
                        }
                        // 2D LINEAR
                        else if (axdal.mesh != null || axdal.doma != null)
                        {
                            // A linear domain load is sent once per domain id. Ids found in both
                            // mesh and doma get it twice.
                            List<int> meshdom = new List<int>();

                            // Mesh domains are listed first and doma domains after them, so the
                            // calls run in that order.
                            if (axdal.mesh != null)
                                meshdom.AddRange(axdal.mesh.axisid_domain);
                            if (axdal.doma != null)
                                meshdom.AddRange(axdal.doma.axisid_domain);

                            // Example: mesh domains [1, 2] and doma domains [2] give three calls,
                            // for domains 1, 2 and 2.
                            foreach (int id in meshdom)
                            {
                                // Every linear record shares the same points, intensities and
                                // component. Only DomainId changes across the loop.
                                RLoadDomainLinear data = new RLoadDomainLinear()
                                {
                                    LoadCaseId = axlc_.Value.axisid,
                                    DistributionType = axdal.distrType.t,
                                    WindowLoad = axdal.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    LoadDistributionType = axdal.loadDistrType.t,
                                    Component = axdal.dir.t,
                                    P1 = axdal.int1,
                                    P2 = axdal.int2,
                                    P3 = axdal.int3,
                                    x1 = axdal.p1.X,
                                    y1 = axdal.p1.Y,
                                    z1 = axdal.p1.Z,
                                    x2 = axdal.p2.X,
                                    y2 = axdal.p2.Y,
                                    z2 = axdal.p2.Z,
                                    x3 = axdal.p3.X,
                                    y3 = axdal.p3.Y,
                                    z3 = axdal.p3.Z,
                                    DomainId = id
                                };

                                // Each failing domain is reported on its own.
                                int load = axLoads.AddDomainLinear(ref data);
                                if (load <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(load), "Loadcase", "Domain Area Load(s) have not been created.", "");
                            }
                        }
                    }


                    // ####################################
                    // Create SelfWeight on AxisVM

                    foreach (Structs.AxSelfWeight_OBSOLETE_V5p0 axsw in axlc_.Value.SW)
                    {
                        // Line types other than rib or truss get beam self-weight.
                        if (axsw.lines != null)
                        {
                            // The line type is read once per set from lines.lineType, so every id
                            // in the set gets the same kind of self-weight.
                            foreach (int id in axsw.lines.axisid_line)
                            {
                                // Each id gets exactly one self-weight call for this case.
                                if (axsw.lines.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(id, axlc_.Value.axisid);
                                else if (axsw.lines.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(id, axlc_.Value.axisid);
                                else
                                    axLoads.AddBeamSelfWeight(id, axlc_.Value.axisid);
                            }
                        }
                        // A mesh adds self-weight to its lines, its surfaces and its domains. A
                        // domain that also appears in dom2 gets self-weight twice. Self-weight
                        // results are not checked.
                        if (axsw.mesh != null)
                        {
                            // Mesh lines take their kind from mesh.lineType, with no link to the
                            // lines set above.
                            foreach (int id in axsw.mesh.axisid_line)
                            {
                                if (axsw.mesh.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(id, axlc_.Value.axisid);
                                else if (axsw.mesh.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(id, axlc_.Value.axisid);
                                else
                                    axLoads.AddBeamSelfWeight(id, axlc_.Value.axisid);
                            }

                            // Every surface in the mesh gets surface self-weight in this case.
                            foreach (int id in axsw.mesh.axisid_meshSurface)
                                axLoads.AddSurfaceSelfWeight(id, axlc_.Value.axisid);

                            // Every domain the mesh lists gets domain self-weight.
                            foreach (int id in axsw.mesh.axisid_domain)
                                axLoads.AddDomainSelfWeight(id, axlc_.Value.axisid);

                        }

                        // dom2 is handled separately, so it adds domain self-weight even when mesh
                        // is null.
                        if (axsw.dom2 != null)
                        {
                            foreach (int id in axsw.dom2.axisid_domain)
                                axLoads.AddDomainSelfWeight(id, axlc_.Value.axisid);
                        }
                    }


                    // ####################################
                    // Create Domain Concentrated Loads

                    foreach (Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0 axdc in axlc_.Value.DCL)
                        if (axdc.mesh != null || axdc.doma != null)
                        {
                            // A concentrated load is added once per domain id, using the same
                            // position and forces for each one.
                            List<int> meshdom = new List<int>();

                            if (axdc.mesh != null)
                                meshdom.AddRange(axdc.mesh.axisid_domain);
                            if (axdc.doma != null)
                                meshdom.AddRange(axdc.doma.axisid_domain);

                            // The same forces, moments and position go to each domain id. Ids
                            // found in both mesh and doma get the load twice.
                            foreach (int id in meshdom)
                            {
                                // Forces, moments, position, reference id and system come straight
                                // from the input, and each domain gets its own call.
                                RLoadDomainConcentrated data = new RLoadDomainConcentrated()
                                {
                                    DomainId = id,
                                    Fx = axdc.forces.x,
                                    Fy = axdc.forces.y,
                                    Fz = axdc.forces.z,
                                    Mx = axdc.moments.x,
                                    My = axdc.moments.y,
                                    Mz = axdc.moments.z,
                                    x = axdc.positions.X,
                                    y = axdc.positions.Y,
                                    z = axdc.positions.Z,
                                    ReferenceId = axdc.referenceid,
                                    SystemGLR = axdc.type.t,
                                    LoadCaseId = axlc_.Value.axisid
                                };

                                // A failing domain is reported, and the loop goes on with the next
                                // id.
                                int result = axLoads.AddDomainConcentrated(ref data);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Domain Concentrated Load(s) have not been created.", "");
                            }
                        }


                    // ###########################
                    // Create Thermal loads in AxisVM 
                    foreach (Structs.AxThermalLoad_OBSOLETE_V5p0 axtl in axlc_.Value.TL)
                        if (axtl.line != null || axtl.mesh != null || axtl.doma != null)
                        {
                            // line, mesh and doma are handled in turn. Any mix of them can be set,
                            // and each adds its own loads.
                            if (axtl.line != null)
                                foreach (int id in axtl.line.axisid_line)
                                {
                                    // The three type checks are independent. A line type other
                                    // than beam, rib or truss gets no thermal load.
                                    if (axtl.line.lineType.t == ELineType.LT_BEAM)
                                    {
                                        // Beam thermal records carry the axis from dir and the
                                        // three temperatures Tbot, Tref and Ttop.
                                        RLoadBeamThermal data = new RLoadBeamThermal();
                                        {
                                            data.Axis = axtl.dir.t;
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tbot = axtl.Tbot;
                                            data.Tref = axtl.Tref;
                                            data.Ttop = axtl.Ttop;
                                        };

                                        // Beam thermal failures have their own message, so they
                                        // can be told apart from rib and truss failures.
                                        int result = axLoads.AddBeamThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Beam) Load(s) have not been created.", "");
                                    }
                                    if (axtl.line.lineType.t == ELineType.LT_RIB)
                                    {
                                        // Rib thermal records use the same fields as beam thermal
                                        // records.
                                        RLoadRibThermal data = new RLoadRibThermal();
                                        {
                                            data.Axis = axtl.dir.t;
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tbot = axtl.Tbot;
                                            data.Tref = axtl.Tref;
                                            data.Ttop = axtl.Ttop;
                                        };

                                        // Rib thermal failures have their own message.
                                        int result = axLoads.AddRibThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Rib) Load(s) have not been created.", "");
                                    }
                                    if (axtl.line.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        // Truss thermal loads use T0 and Tref only. Tbot, Ttop and
                                        // dir are not sent.
                                        RLoadTrussThermal data = new RLoadTrussThermal();
                                        {
                                            // Only the line id, the case id and the two
                                            // temperatures are filled in.
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tref = axtl.Tref;
                                            data.T0 = axtl.T0;
                                        };

                                        // Truss thermal failures have their own message.
                                        int result = axLoads.AddTrussThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Truss) Load(s) have not been created.", "");
                                    }
                                }

                            // A mesh adds thermal loads to its lines, then its surfaces, then its
                            // domains.
                            if (axtl.mesh != null)
                            {
                                // Every mesh line takes its kind from mesh.lineType, independent
                                // of the line set above.
                                foreach (int id in axtl.mesh.axisid_line)
                                {
                                    if (axtl.mesh.lineType.t == ELineType.LT_BEAM)
                                    {
                                        // The record matches the beam record built for the line
                                        // set.
                                        RLoadBeamThermal data = new RLoadBeamThermal();
                                        {
                                            data.Axis = axtl.dir.t;
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tbot = axtl.Tbot;
                                            data.Tref = axtl.Tref;
                                            data.Ttop = axtl.Ttop;
                                        };

                                        // Failures use the same message as for the line set.
                                        int result = axLoads.AddBeamThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Beam) Load(s) have not been created.", "");
                                    }
                                    if (axtl.mesh.lineType.t == ELineType.LT_RIB)
                                    {
                                        // The record matches the rib record built for the line
                                        // set.
                                        RLoadRibThermal data = new RLoadRibThermal();
                                        {
                                            data.Axis = axtl.dir.t;
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tbot = axtl.Tbot;
                                            data.Tref = axtl.Tref;
                                            data.Ttop = axtl.Ttop;
                                        };

                                        int result = axLoads.AddRibThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Rib) Load(s) have not been created.", "");
                                    }
                                    if (axtl.mesh.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        // As for the line set, truss records take T0 and Tref
                                        // only.
                                        RLoadTrussThermal data = new RLoadTrussThermal();
                                        {
                                            data.LineId = id;
                                            data.LoadCaseId = axlc_.Value.axisid;
                                            data.Tref = axtl.Tref;
                                            data.T0 = axtl.T0;
                                        };

                                        int result = axLoads.AddTrussThermal(ref data);
                                        if (result <= 0)
                                            AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Truss) Load(s) have not been created.", "");
                                    }
                                }
                                // Surface thermal records take the three temperatures but no axis.
                                foreach (int id in axtl.mesh.axisid_meshSurface)
                                {
                                    RLoadSurfaceThermal data = new RLoadSurfaceThermal();
                                    {
                                        data.LoadCaseId = axlc_.Value.axisid;
                                        data.SurfaceId = id;
                                        data.Tbot = axtl.Tbot;
                                        data.Tref = axtl.Tref;
                                        data.Ttop = axtl.Ttop;
                                    };

                                    // Surface thermal failures have their own message.
                                    int result = axLoads.AddSurfaceThermal(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Surface) Load(s) have not been created.", "");
                                }
                                // Ids found both here and in doma get a second domain thermal load
                                // below.
                                foreach (int id in axtl.mesh.axisid_domain)
                                {
                                    RLoadDomainThermal data = new RLoadDomainThermal();
                                    {
                                        data.DomainId = id;
                                        data.LoadCaseId = axlc_.Value.axisid;
                                        // Domain thermal loads map Tbot to Tinf and Ttop to Tsup.
                                        data.Tinf = axtl.Tbot;
                                        data.Tref = axtl.Tref;
                                        data.Tsup = axtl.Ttop;
                                    };

                                    // Mesh domains and doma domains use the same message when they
                                    // fail.
                                    int result = axLoads.AddDomainThermal(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Domain) Load(s) have not been created.", "");
                                }
                            }
                            // doma adds domain thermal loads by itself, with Tbot mapped to Tinf
                            // and Ttop to Tsup.
                            if (axtl.doma != null)
                                foreach (int id in axtl.doma.axisid_domain)
                                {
                                    RLoadDomainThermal data = new RLoadDomainThermal();
                                    {
                                        data.DomainId = id;
                                        data.LoadCaseId = axlc_.Value.axisid;
                                        data.Tinf = axtl.Tbot;
                                        data.Tref = axtl.Tref;
                                        data.Tsup = axtl.Ttop;
                                    };

                                    int result = axLoads.AddDomainThermal(ref data);
                                    if (result <= 0)
                                        AddError(GetErrorEnumMember<ELoadsError>(result), "Loadcase", "Thermal (Domain) Load(s) have not been created.", "");
                                }
                        }


                    // ####################################
                    // Load Panel Definition
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 axlp in axlc_.Value.LP)
                    {
                        // From Line Elements
                        if (axlp.lines != null)
                        {
                            // The ids are copied into a new list before being turned into an
                            // Array.
                            List<int> lineids = new List<int>();
                            foreach (int lineid in axlp.lines.axisid_line)
                                lineids.Add(lineid);

                            // The ids are copied into an Array because the panel call takes an
                            // Array by ref.
                            Array arrIDs = lineids.ToArray();

                            // On success the result is the new panel id and is added to
                            // axlp.axisid. A result of zero or less is a code from
                            // ELoadPanelsError, a different enum from the load errors.
                            int result = axLoadPanels.AddFromLineIDs(ref arrIDs);
                            if (result <= 0)
                                AddError(GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", "Load panel(s) from line elements have not been created.", "");
                            else
                                axlp.axisid.Add(result);
                        }
                        // From Mesh
                        if (axlp.mesh != null)
                        {
                            // From Edges
                            // only ARRAY OF LINES (!no Surface or Domain!)
                            // only single edge lines (not shared with surfaces or domains)
                            if (axlp.mesh.axisid_line.Count > 0 && axlp.mesh.axisid_meshSurface.Count == 0 && axlp.mesh.axisid_domain.Count == 0)
                            {
                                // Edge panels are built only when the mesh has lines and neither
                                // surfaces nor domains.
                                List<int> lineids = new List<int>();

                                // create new line number list that contains only edge lines
                                for (int f = 0; f < axlp.mesh.axisid_line.Count; f++)
                                {
                                    // Only lines that appear exactly once in axisid_SPECline are
                                    // kept. For example, SPECline [3, 3, 5] with lines [3, 5, 7]
                                    // keeps only 5. Line 3 is shared and line 7 is not listed.
                                    if (axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[f]).Count == 1)
                                        lineids.Add(axlp.mesh.axisid_line[f]);
                                }

                                // All the filtered lines go into one panel.
                                Array arrIDs = lineids.ToArray();

                                // An empty filter still leads to an AddFromLineIDs call, with an
                                // empty array.
                                int result = axLoadPanels.AddFromLineIDs(ref arrIDs);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", "Load panel(s) from mesh edges have not been created.", "");
                                else
                                    axlp.axisid.Add(result);
                            }

                            // From Surfaces
                            if (axlp.mesh.axisid_meshSurface.Count > 0)
                            {
                                // This branch checks the surface count of the mesh. It uses the
                                // same exactly-once filter as the edge case above.
                                List<int> lineids = new List<int>();

                                //create new line number list that contains only surface lines
                                for (int f = 0; f < axlp.mesh.axisid_line.Count; f++)
                                {
                                    // The same line is counted against the whole axisid_SPECline
                                    // list each time, so the cost grows with the number of lines
                                    // times the length of that list.
                                    if (axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[f]).Count == 1)
                                        lineids.Add(axlp.mesh.axisid_line[f]);
                                }

                                Array arrIDs = lineids.ToArray();
                                // On success the surface-based panel id is added to axlp.axisid
                                // next to any ids added earlier.
                                int result = axLoadPanels.AddFromLineIDs(ref arrIDs);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.", "");
                                else
                                    axlp.axisid.Add(result);
                            }

                            // From Domains
                            if (axlp.mesh.axisid_domain.Count > 0)
                            {
                                // A mesh with domains gets a panel built from the same filtered
                                // line list.
                                List<int> lineids = new List<int>();

                                // create new line number list that contains only domain lines
                                for (int f = 0; f < axlp.mesh.axisid_line.Count; f++)
                                {
                                    // A mesh with both surfaces and domains runs both this branch
                                    // and the surface branch. It then gets two panels from the
                                    // same filtered lines.
                                    if (axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[f]).Count == 1)
                                        lineids.Add(axlp.mesh.axisid_line[f]);
                                }

                                Array arrIDs = lineids.ToArray();

                                // On success this panel id is added after the surface-based one.
                                int result = axLoadPanels.AddFromLineIDs(ref arrIDs);
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.", "");
                                else
                                    axlp.axisid.Add(result);
                            }
                        }
                        // From Domain
                        if (axlp.domain != null)
                        {
                            // Domain panels are built from domain ids rather than from lines, with
                            // one call for each id.
                            foreach (int domid in axlp.domain.axisid_domain)
                            {
                                // One load panel is made for each domain id.
                                int result = axLoadPanels.AddFromDomain(domid);
                                // Failures use the same message as the mesh domain branch above.
                                if (result <= 0)
                                    AddError(GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.", "");
                                else
                                    axlp.axisid.Add(result);
                            }
                        }
                        // The panel is recorded even when every creation failed. Its axisid then
                        // holds only the ids that were created.
                        lp_sent.Add(axlp);
                    }

                    // ####################################
                    // Panel Concentrated Loads

                    foreach (Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0 axpcl in axlc_.Value.PCL)
                    {
                        // A concentrated load is sent to each created panel id. An error is
                        // reported only if none of them succeed, and it carries the last failing
                        // code. An empty id list reports the error with code -1.
                        bool success = false;
                        int errorVal = -1;



                        // The panel ids come from axpcl.loadpanel.axisid. The load panel section
                        // runs earlier in each case, so ids it has added to a shared panel list
                        // are in place before this loop reads them.
                        for (int i = 0; i < axpcl.loadpanel.axisid.Count; i++)
                        {
                            // Every panel id gets the same forces, moments, position, reference id
                            // and system.
                            RLoadPanelConcentrated data = new RLoadPanelConcentrated()
                            {
                                Fx = axpcl.forces.x,
                                Fy = axpcl.forces.y,
                                Fz = axpcl.forces.z,
                                LoadCaseId = axlc_.Value.axisid,
                                LoadPanelId = axpcl.loadpanel.axisid[i],
                                Mx = axpcl.moments.x,
                                My = axpcl.moments.y,
                                Mz = axpcl.moments.z,
                                x = axpcl.positions.X,
                                y = axpcl.positions.Y,
                                z = axpcl.positions.Z,
                                ReferenceId = axpcl.refID,
                                SystemGLR = axpcl.system.t
                            };

                            // Each panel is tried in turn. One failure does not stop the others.
                            int result = axLoads.AddLoadPanelConcentrated(ref data);
                            if (result <= 0)
                            {
                                // Example: results -5, 7 and -2 set success on the second panel,
                                // so nothing is reported. Results -5 and -2 give a single report
                                // with -2.
                                errorVal = result;
                            }
                            else
                                success = true;
                        }

                        if (!success)
                            AddError(GetErrorEnumMember<ELoadsError>(errorVal), "Loadcase", "Load Panel Concentrated Load(s) have not been created.", "");
                    }


                    // ####################################
                    // Create PANEL AREA Load on AxisVM

                    foreach (Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0 axpal in axlc_.Value.PAL)
                    {
                        // 2D CONSTANT and FREEFORM
                        if (axpal.polygon != null)
                        {
                            // The outline is built in the same way as for domain area loads.
                            AxisVMLines3d axlines3d = new AxisVMLines3dClass();

                            // The segments are taken in polyline order, and each becomes one
                            // straight line in the outline.
                            Line[] segments = axpal.polygon.GetSegments();
                            foreach (Line segment in segments)
                            {
                                Point3d start = segment.From;
                                Point3d end = segment.To;

                                RPoint3d rstart = new RPoint3d() { x = start.X, y = start.Y, z = start.Z };
                                RPoint3d rend = new RPoint3d() { x = end.X, y = end.Y, z = end.Z };

                                RLine3d rline3d = new RLine3d() { LineType = ELine3dType.l3dLINE, P1 = rstart, P2 = rend };

                                axlines3d.Add(rline3d);
                            }

                            // The polygon area load is sent in one call and does not use any load
                            // panel id.
                            RLoadPanelPolyArea data = new RLoadPanelPolyArea()
                            {
                                DistributionType = axpal.distrType.t,
                                LoadCaseId = axlc_.Value.axisid,
                                Component = axpal.dir.t,
                                P1 = axpal.int1,
                                P2 = axpal.int2,
                                P3 = axpal.int3,
                                LoadDistributionType = axpal.loadDistrType.t,
                                WindowLoad = axpal.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                x1 = axpal.p1.X,
                                y1 = axpal.p1.Y,
                                z1 = axpal.p1.Z,
                                x2 = axpal.p2.X,
                                y2 = axpal.p2.Y,
                                z2 = axpal.p2.Z,
                                x3 = axpal.p3.X,
                                y3 = axpal.p3.Y,
                                z3 = axpal.p3.Z
                            };

                            // This area load is sent once. A failure is reported, and a created id
                            // is not kept.
                            int polyArealoadresult = axLoads.AddLoadPanelPolyArea(axlines3d, ref data);
                            if (polyArealoadresult <= 0)
                                AddError(GetErrorEnumMember<ELoadsError>(polyArealoadresult), "Loadcase", "Load Panel Area Load(s) have not been created.", "");
                        }
                        // 2D LINEAR
                        else
                            // do only if LoadPanelID is given
                            if (axpal.loadPanel != null)
                        {
                            // A linear load is sent once per panel id. When both polygon and
                            // loadPanel are null, nothing is sent.
                            for (int i = 0; i < axpal.loadPanel.axisid.Count; i++)
                            {
                                // Each panel id gets the same points, intensities and component.
                                // Only LoadPanelId changes.
                                RLoadPanelLinear data = new RLoadPanelLinear()
                                {
                                    DistributionType = axpal.distrType.t,
                                    LoadCaseId = axlc_.Value.axisid,
                                    Component = axpal.dir.t,
                                    LoadPanelId = axpal.loadPanel.axisid[i],
                                    P1 = axpal.int1,
                                    P2 = axpal.int2,
                                    P3 = axpal.int3,
                                    LoadDistributionType = axpal.loadDistrType.t,
                                    x1 = axpal.p1.X,
                                    y1 = axpal.p1.Y,
                                    z1 = axpal.p1.Z,
                                    x2 = axpal.p2.X,
                                    y2 = axpal.p2.Y,
                                    z2 = axpal.p2.Z,
                                    x3 = axpal.p3.X,
                                    y3 = axpal.p3.Y,
                                    z3 = axpal.p3.Z
                                };

                                // Each failing panel is reported on its own.
                                int polyArealoadresult = axLoads.AddLoadPanelLinear(ref data);
                                if (polyArealoadresult <= 0)
                                    AddError(GetErrorEnumMember<ELoadsError>(polyArealoadresult), "Loadcase", "Load Panel Area Load(s) (over complete load panel) have not been created.", "");
                            }
                        }
                    }


                    // ####################################
                    // Create PANEL POLYLINE Load on AxisVM
                    foreach (Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 axppll in axlc_.Value.PPLL)
                    {
                        // The normal of a panel polyline load comes straight from the input
                        // vector.
                        AxisVMLines3d axlines3d = new AxisVMLines3dClass();

                        RLoadPanelPolyLine data = new RLoadPanelPolyLine()
                        {
                            DistributionType = axppll.distrType.t,
                            LoadCaseId = axlc_.Value.axisid,
                            Nx = axppll.normalVector.X,
                            Ny = axppll.normalVector.Y,
                            Nz = axppll.normalVector.Z,
                            pm1 = axppll.startMoment,
                            pm2 = axppll.endMoment,
                            px1 = axppll.startIntensity.x,
                            py1 = axppll.startIntensity.y,
                            pz1 = axppll.startIntensity.z,
                            px2 = axppll.endIntensity.x,
                            py2 = axppll.endIntensity.y,
                            pz2 = axppll.endIntensity.z
                        };

                        // The segments become straight 3D lines in polyline order, with the From
                        // and To coordinates copied directly.
                        Line[] segments = axppll.polyline.GetSegments();
                        foreach (Line segment in segments)
                        {
                            RLine3d rline3d = new RLine3d();
                            {
                                RPoint3d rstart = new RPoint3d();
                                RPoint3d rend = new RPoint3d();
                                {
                                    rstart.x = segment.FromX;
                                    rstart.y = segment.FromY;
                                    rstart.z = segment.FromZ;
                                    rend.x = segment.ToX;
                                    rend.y = segment.ToY;
                                    rend.z = segment.ToZ;
                                };
                                rline3d.LineType = ELine3dType.l3dLINE;
                                rline3d.P1 = rstart;
                                rline3d.P2 = rend;
                            };
                            axlines3d.Add(rline3d);
                        }

                        // One call sends the whole polyline together with the record. The returned
                        // id is not kept.
                        int polyLineloadresult = axLoads.AddLoadPanelPolyLine(axlines3d, ref data);
                        if (polyLineloadresult <= 0)
                            AddError(GetErrorEnumMember<ELoadsError>(polyLineloadresult), "Loadcase", "Load Panel PolyLine Load(s) have not been created.", "");
                    }

                    // ####################################
                    // Create DOMAIN POLYLINE Load on AxisVM

                    foreach (Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 axppll in axlc_.Value.DPLL)
                    {
                        // A new line collection is made for each polyline load, so segments never
                        // mix between loads.
                        AxisVMLines3d axlines3d = new AxisVMLines3dClass();

                        // Only the distribution type and case id are set here. The normal and the
                        // intensities are filled in after the normal is chosen.
                        RLoadDomainPolyLine data = new RLoadDomainPolyLine()
                        {
                            DistributionType = axppll.distrType.t,
                            LoadCaseId = axlc_.Value.axisid,

                        };
                        // Later sources overwrite earlier ones. Mesh surfaces take priority over
                        // mesh domains, which take priority over the domain polyline. The input
                        // normal is used only when none of these apply.
                        RPoint3d normalvert = new RPoint3d();
                        // found is set by any of the three model lookups below. It stays false
                        // only when none of them apply.
                        bool found = false;
                        //First check if it has a polyline
                        if(axppll.domain.polyline != null)
                            if (axppll.domain.axisid_domain.Count > 0)
                            {
                                // The first domain id is used as the index into axDomains to read
                                // its normal.
                                axDomains[axppll.domain.axisid_domain[0]].GetNormalVector(ref normalvert);
                                // Example: a domain polyline on domain 3 together with a mesh
                                // listing surface 8 ends with the normal of surface 8.
                                data.Nx = normalvert.x;
                                data.Ny = normalvert.y;
                                data.Nz = normalvert.z;
                                found = true;
                            }
                        //then check if it has mesh with domains
                        if (axppll.mesh != null)
                            if (axppll.mesh.axisid_domain.Count > 0)
                            {
                                // The first domain of the mesh replaces any normal read from the
                                // domain polyline.
                                axDomains[axppll.mesh.axisid_domain[0]].GetNormalVector(ref normalvert);
                                data.Nx = normalvert.x;
                                data.Ny = normalvert.y;
                                data.Nz = normalvert.z;
                                found = true;
                            }

                        if(axppll.mesh != null)
                            if (axppll.mesh.axisid_meshSurface.Count > 0)
                            {
                                // The first mesh surface id is used as the index into axSurfaces
                                // to read its normal.
                                axSurfaces[axppll.mesh.axisid_meshSurface[0]].GetNormalVector(ref normalvert);
                                data.Nx = normalvert.x;
                                data.Ny = normalvert.y;
                                data.Nz = normalvert.z;
                                found = true;
                            }
                        // Only in this case is the input normal copied in.
                        if (!found)
                        {
                            data.Nx = axppll.normalVector.X;
                            data.Ny = axppll.normalVector.Y;
                            data.Nz = axppll.normalVector.Z;
                        }

                        // The moments and intensities are copied the same way wherever the normal
                        // came from.
                        data.pm1 = axppll.startMoment;
                        data.pm2 = axppll.endMoment;
                        data.px1 = axppll.startIntensity.x;
                        data.py1 = axppll.startIntensity.y;
                        data.pz1 = axppll.startIntensity.z;
                        data.px2 = axppll.endIntensity.x;
                        data.py2 = axppll.endIntensity.y;
                        data.pz2 = axppll.endIntensity.z;

                        // The polyline is sent segment by segment as straight 3D lines.
                        Line[] segments = axppll.polyline.GetSegments();
                        // The segments are added to the collection in polyline order.
                        foreach (Line segment in segments)
                        {
                            RLine3d rline3d = new RLine3d();
                            {
                                RPoint3d rstart = new RPoint3d();
                                RPoint3d rend = new RPoint3d();
                                {
                                    rstart.x = segment.FromX;
                                    rstart.y = segment.FromY;
                                    rstart.z = segment.FromZ;
                                    rend.x = segment.ToX;
                                    rend.y = segment.ToY;
                                    rend.z = segment.ToZ;
                                };
                                rline3d.LineType = ELine3dType.l3dLINE;
                                rline3d.P1 = rstart;
                                rline3d.P2 = rend;
                            };
                            axlines3d.Add(rline3d);
                        }

                        // One call sends the polyline together with the record. A created id is
                        // not kept, and only failures are reported.
                        int polyLineloadresult = axLoads.AddDomainPolyLine(axlines3d, ref data);
                        if (polyLineloadresult <= 0)
                            AddError(GetErrorEnumMember<ELoadsError>(polyLineloadresult), "Loadcase", "LoadPanel PolyLine Load(s) have not been created.", "");
                    }
                }
            }

            // The returned cases carry their model load case ids. Panels that were created are
            // collected separately in lp_sent.
            return loadlistaxis;
        }
    }
}
