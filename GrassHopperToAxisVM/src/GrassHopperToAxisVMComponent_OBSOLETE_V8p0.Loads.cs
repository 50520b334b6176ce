/*
 * Pushes a list of load cases built in Grasshopper into the open AxisVM model, using the API
 * objects the component holds (axLoadcases, axLoads, axLoadPanels, axWindLoad, axMovingLoads and
 * others). LoadFill walks the cases in input order. It finds or creates each AxisVM load case by
 * name and writes the resulting ID and UID back into the input. It then sends every load family of
 * that case in a fixed order: nodal, element, domain and surface loads, thermal loads, load
 * panels, panel loads, snow, wind, moving loads and surface edge loads. Load panels are created
 * before the panel-based, snow and wind sections, which send whatever IDs sit in the axisid lists
 * of the AxLoadPanel objects they refer to. A failed API call is reported through AddError and
 * processing moves on to the next item.
 */
#pragma warning disable 1591
#pragma warning disable CA1416

using System;
using System.Linq;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0
        : AxGH_Component
    {
        /// <summary>
        /// Fills the AxisVM object with all defined load values.
        /// </summary>
        /// <param name="loadlist">List of AxLoadCase-type load structures.</param>
        public System.Collections.Generic.List<Structs.AxLoadCase> LoadFill(System.Collections.Generic.List<AxLoadCase> loadlist)
        {
            // Buffers that AxisVM bulk calls fill through ref/out parameters. They are declared
            // once and reused for every load case, so each call overwrites what the previous one
            // left. AxisPointCoords, NodeCoordData and SpecEdgeLines are read right after the
            // calls that fill them. array_anyset_axisid only receives the IDs returned by the bulk
            // surface-load call.
            Array array_anyset_axisid = null, AxisPointCoords = null, NodeCoordData = null, SpecEdgeData = null, SpecEdgeLines = null;
            // Collects clones of the load cases that received a valid AxisVM ID. Null entries and
            // cases whose creation failed never appear here, so the result can be shorter than the
            // input and cannot be matched to it by index.
            List<Structs.AxLoadCase> loadlist_formatted = new List<Structs.AxLoadCase>();
            // Declared outside the loop, but every iteration assigns it before use, either from
            // the name search or from the Add calls, so no ID carries over from one case to the
            // next.
            int loadcaseID = 0;
            // Keeps the duplicate influence-line note to a single message per call, however many
            // case names are affected.
            bool firstInfLineWarningGiven = false;
            // Cases are handled strictly in list order. A later entry with the same name reuses
            // the load case that an earlier entry created or found, and its loads are added to
            // that same case.
            foreach (AxLoadCase loadCase in loadlist)
            {
                // Adding Load Cases

                if (loadCase == null)
                    continue;

                int k = 0;
                // Linear search over AxisVM's 1-based load case list by exact, case-sensitive
                // name. If nothing matches, k leaves the loop at Count + 1. Example: with 3 cases
                // in the model and no match, k stops at 4, which the next test reads as 'create a
                // new case'; a match on the second case stops k at 2.
                for (k = 1; k <= axLoadcases.Count && !axLoadcases.get_Name(k).Equals(loadCase.Value.lcName); k++) ;
                if (k >= 1 + axLoadcases.Count)
                {
                    // A new case is placed in its load group when one is given, otherwise it is
                    // created ungrouped. Both calls return the new 1-based ID, or a zero or
                    // negative error code that the check further down reports.
                    if (loadCase.Value.axLG != null)
                        loadcaseID = axLoadcases.AddWithGroup(loadCase.Value.lcName, loadCase.Value.lcType.t, loadCase.Value.axLG.axisid);
                    else
                        loadcaseID = axLoadcases.Add(loadCase.Value.lcName, loadCase.Value.lcType.t);
                }
                else
                {
                    // An existing case with the same name is reused, not duplicated, so loads sent
                    // from several inputs pile up in one AxisVM case.
                    loadcaseID = k;

                    // The group of an existing case is changed only when the input names a group
                    // and it differs from the current one. An input without a group leaves the
                    // case in whatever group it already has in the model.
                    if (loadCase.Value.axLG != null && axLoadcases.get_GroupID(k) != loadCase.Value.axLG.axisid)
                        axLoadcases.set_GroupID(k, loadCase.Value.axLG.axisid);

                    // Counts the non-null inputs that share this name and are influence-line
                    // cases, and only when the current case is itself an influence-line case. This
                    // branch runs only when the name already exists, so the first such input
                    // creates the case and a later one triggers the note. Example: two
                    // influence-line inputs both named 'IL1' give a count of 2 and one message.
                    if (!firstInfLineWarningGiven && loadlist.Count(x => x != null && x.Value.lcName == loadCase.Value.lcName && x.Value.lcType.t == ELoadCaseType.lctInfluenceLine && loadCase.Value.lcType.t == ELoadCaseType.lctInfluenceLine) > 1)
                    {
                        // Reported with no error code because it is only a note; this case is
                        // still processed in full.
                        AddError(null, "", $"Note: it seems that more than one influence line loads are given for load case {loadCase.Value.lcName}. AXISVM model is going to contain only the last influence line load. Others are automatically deleted.");
                        firstInfLineWarningGiven = true;
                    }
                }

                // Zero or negative means creation failed. None of this case's loads are sent,
                // because every load below needs a valid case ID.
                if (loadcaseID <= 0)
                {
                    // The failing return value is mapped to an ELoadCasesError member, which
                    // labels the message.
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(loadcaseID), "Loadcase", "Load case have not been created.");
                }
                else
                {
                    // The ID and UID are written into the input object itself, so any caller
                    // holding the same AxLoadCase sees the model IDs after this call.
                    loadCase.Value.axisid = loadcaseID;
                    // The UID is read back from AxisVM for the ID just found or created.
                    loadCase.Value.axisUID = axLoadcases.get_UID(loadcaseID);
                    // The clone is taken here, before any of this case's loads are sent, and it is
                    // what the method returns for this case.
                    loadlist_formatted.Add(loadCase.Value.Clone());

                    #region Adding Nodal Loads
                    // Nodal loads take one of two paths. With a reference whose ID is above 0, the
                    // load is sent in that reference's direction. Otherwise the global components
                    // are sent, but only when at least one of the six is non-zero. An entry
                    // without a valid reference and with all six components zero sends nothing.
                    foreach (Structs.AxNodalLoad item_NL in loadCase.Value.NL)
                        if (item_NL.reference != null && item_NL.reference.axisid > 0)
                            foreach (var axid_pts in item_NL.points.axisid_point)
                            {
                                // A fresh struct per node, so no values carry over from the
                                // previous node.
                                RLoadNodalForce forceNodLoad = new RLoadNodalForce();

                                // On the reference path only Fx and Mx are copied from the input;
                                // Fy, Fz, My and Mz keep the struct's default value.
                                forceNodLoad.Fx = item_NL.forces.x;
                                forceNodLoad.Mx = item_NL.moments.x;

                                forceNodLoad.LoadCaseId = loadcaseID;
                                // The reference's AxisVM ID ties the direction of the load to that
                                // reference.
                                forceNodLoad.ReferenceId = item_NL.reference.axisid;
                                forceNodLoad.NodeId = axid_pts;

                                // Passed by ref, as the API requires. The result is an ID on
                                // success or a zero or negative code. A failure on one node is
                                // reported and the loop goes on with the next node.
                                int forceProcResult_nodes = axLoads.AddNodalForce(ref forceNodLoad);
                                if (forceProcResult_nodes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(forceProcResult_nodes), "Loadcase", "Nodal Load(s) have not been created (in reference direction).");
                            }

                        else if ((item_NL.forces.x != 0 || item_NL.forces.y != 0 || item_NL.forces.z != 0 ||
                                 item_NL.moments.x != 0 || item_NL.moments.y != 0 || item_NL.moments.z != 0) &&
                                 (item_NL.reference == null || !(item_NL.reference.axisid > 0)))
                            foreach (var axid_pts in item_NL.points.axisid_point)
                            {
                                // Global path: all six components are copied and one load is sent
                                // per node listed in points.axisid_point.
                                RLoadNodalForce forceNodLoad = new RLoadNodalForce();

                                forceNodLoad.Fx = item_NL.forces.x;
                                forceNodLoad.Fy = item_NL.forces.y;
                                forceNodLoad.Fz = item_NL.forces.z;
                                forceNodLoad.Mx = item_NL.moments.x;
                                forceNodLoad.My = item_NL.moments.y;
                                forceNodLoad.Mz = item_NL.moments.z;

                                forceNodLoad.LoadCaseId = loadcaseID;
                                // The guard above lets this run only with no reference or a
                                // reference ID of 0 or below, so ReferenceId gets that value or 0,
                                // never a positive reference.
                                forceNodLoad.ReferenceId = item_NL.reference != null ? item_NL.reference.axisid : 0;
                                forceNodLoad.NodeId = axid_pts;

                                // As on the reference path, a failure is reported per node and the
                                // other nodes are still tried.
                                int forceProcResult_nodes = axLoads.AddNodalForce(ref forceNodLoad);
                                if (forceProcResult_nodes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(forceProcResult_nodes), "Loadcase", "Nodal Load(s) have not been created (from forces/moments).");
                            }
                    #endregion

                    #region Adding Support Displacements
                    // An entry whose three displacements and three rotations are all zero is
                    // skipped. Otherwise one load is sent to every support listed in
                    // nodalSupport.axisid.
                    foreach (Structs.AxSupportDisplacement item_SD in loadCase.Value.SD)
                        if (!(item_SD.displacements.x == 0 && item_SD.displacements.y == 0 && item_SD.displacements.z == 0 &&
                            item_SD.rotations.x == 0 && item_SD.rotations.y == 0 && item_SD.rotations.z == 0))

                            foreach (var support_point in item_SD.nodalSupport.axisid)
                            {
                                RLoadSupportDisplacement suppNodLoad = new RLoadSupportDisplacement();

                                // Displacements go to ex, ey, ez, while the rotations go to the
                                // fields named Fx, Fy, Fz of the support-displacement struct.
                                suppNodLoad.ex = item_SD.displacements.x;
                                suppNodLoad.ey = item_SD.displacements.y;
                                suppNodLoad.ez = item_SD.displacements.z;
                                suppNodLoad.Fx = item_SD.rotations.x;
                                suppNodLoad.Fy = item_SD.rotations.y;
                                suppNodLoad.Fz = item_SD.rotations.z;

                                suppNodLoad.LoadCaseId = loadcaseID;
                                // SupportId takes the AxisVM ID of the nodal support object, not
                                // the ID of the node it sits on.
                                suppNodLoad.SupportId = support_point;

                                // A failure on one support is reported and the remaining supports
                                // are still tried.
                                int suppDispProcResult = axLoads.AddSupportDisplacement(ref suppNodLoad);
                                if (suppDispProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(suppDispProcResult), "Loadcase", "Support displacement load(s) have not been created.");
                            }
                    #endregion

                    #region Adding Nodal Mass
                    // Skipped when all three mass components are zero; otherwise each listed node
                    // gets one mass record.
                    foreach (Structs.AxNodalMass item_NM in loadCase.Value.NM)
                        if (!(item_NM.masses.x == 0 && item_NM.masses.y == 0 && item_NM.masses.z == 0))
                            foreach (var management_point in item_NM.points.axisid_point)
                            {
                                // The mass record carries only the node and the three masses. No
                                // load case ID is set on it, so this struct does not tie the mass
                                // to loadcaseID.
                                RNodalMass nodalMass = new RNodalMass
                                {
                                    Node = management_point,
                                    Mx = item_NM.masses.x,
                                    My = item_NM.masses.y,
                                    Mz = item_NM.masses.z
                                };

                                // Passed by value, unlike most Add calls here. The node ID goes
                                // into the error text so a failing node can be found.
                                int nodalMassLoadProcResult = axLoads.AddNodalMass(nodalMass);
                                if (nodalMassLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(nodalMassLoadProcResult), "Loadcase", $"Nodal masse(s) have not been created on Node #{management_point}.");
                            }
                    #endregion

                    #region Adding Distributed Domain Loads
                    // Runs only when there is something to load (a mesh or a domain input) and a
                    // non-zero intensity. A zero intensity sends nothing, even if targets are
                    // given.
                    foreach (Structs.AxDistributedDomainLoad DDL_i in loadCase.Value.DDL)
                        if ((DDL_i.mesh != null || DDL_i.doma != null) && (DDL_i.intensity != 0))
                        {
                            // Domain IDs from the mesh and from the domain input are appended one
                            // after the other, mesh first, with no merging of repeats.
                            List<int> domainIDs = new List<int>();
                            if (DDL_i.mesh != null)
                                domainIDs.AddRange(DDL_i.mesh.axisid_domain);
                            if (DDL_i.doma != null)
                                domainIDs.AddRange(DDL_i.doma.axisid_domain);

                            foreach (var domain in domainIDs)
                            {
                                // One constant load per domain; the distribution type, coordinate
                                // system and window flag come from the entry.
                                RLoadDomainConstant_V154 domainLoad = new RLoadDomainConstant_V154();

                                domainLoad.DomainId = domain;
                                domainLoad.LoadCaseId = loadcaseID;
                                domainLoad.DistributionType = DDL_i.distrType.t;
                                domainLoad.SystemGLR = DDL_i.sys.t;
                                // The Grasshopper bool is turned into AxisVM's ELongBoolean, the
                                // form every flag in this method is sent in.
                                domainLoad.WindowLoad = DDL_i.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                                // The intensity lands in exactly one of qx, qy, qz, chosen by
                                // direction, and the other two are set to 0. Example: direction
                                // A_Z with intensity -5 gives qx = 0, qy = 0, qz = -5. A direction
                                // outside X, Y and Z, such as a rotation axis, leaves all three at
                                // 0.
                                if (DDL_i.direction.t == EAxis.A_X)
                                    domainLoad.qx = DDL_i.intensity;
                                else
                                    domainLoad.qx = 0;

                                if (DDL_i.direction.t == EAxis.A_Y)
                                    domainLoad.qy = DDL_i.intensity;
                                else
                                    domainLoad.qy = 0;

                                if (DDL_i.direction.t == EAxis.A_Z)
                                    domainLoad.qz = DDL_i.intensity;
                                else
                                    domainLoad.qz = 0;

                                // A failure on one domain is reported and the remaining domains
                                // are still tried.
                                int domainLoadProcResult = axLoads.AddDomainConstant_V154(ref domainLoad);

                                if (domainLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(domainLoadProcResult), "Loadcase", "Distributed Domain Load(s) have not been created.");
                            }
                        }
                    #endregion

                    #region Adding Line Concentrated Loads
                    // Each concentrated line load goes both to the members listed in lines and to
                    // the edges listed in edges, so one entry can create many loads.
                    foreach (Structs.AxLineConcentratedLoad CLL_i in loadCase.Value.CLL)
                    {
                        foreach (var memberID in CLL_i.lines.axisid_member)
                        {
                            // Position is sent as given when it is a length; with byRatio set its
                            // sign is flipped. Example: a ratio of 0.25 goes out as -0.25, while a
                            // length of 2.0 goes out as 2.0. All six components and the coordinate
                            // system come straight from the entry.
                            RLoadMemberConcentrated memberConcentratedLoad = new RLoadMemberConcentrated
                            {
                                Position = CLL_i.byRatio ? -1 * CLL_i.position : CLL_i.position,
                                MemberID = memberID,
                                LoadCaseId = loadcaseID,
                                Fgx = CLL_i.forces.x,
                                Fgy = CLL_i.forces.y,
                                Fgz = CLL_i.forces.z,
                                Mgx = CLL_i.moments.x,
                                Mgy = CLL_i.moments.y,
                                Mgz = CLL_i.moments.z,
                                SystemGLR = CLL_i.system.t
                            };

                            // The error text carries the member ID and line type so the failing
                            // member can be traced back.
                            int memberConcentratedLoadProcResult = axLoads.AddMemberConcentrated(ref memberConcentratedLoad);
                            if (memberConcentratedLoadProcResult <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(memberConcentratedLoadProcResult), "Loadcase", $"Member Concentrated Load(s) have not been created. Member ID: {memberID} ({CLL_i.lines.lineType})");
                        }

                        // Edge loads are sent only for beam and rib edges. Any other line type on
                        // the edge input is passed over without a message.
                        foreach (var lineID in CLL_i.edges.axisid_line)
                            if (CLL_i.edges.lineType.t == ELineType.LT_BEAM)
                            {
                                // Beam edge: the same values as the member load, addressed by
                                // LineId instead of MemberID.
                                RLoadBeamConcentrated beamConcentratedLoad = new RLoadBeamConcentrated();

                                // Same byRatio sign flip as for members.
                                beamConcentratedLoad.Position = CLL_i.byRatio ? -1 * CLL_i.position : CLL_i.position;
                                beamConcentratedLoad.LineId = lineID;
                                beamConcentratedLoad.LoadCaseId = loadcaseID;
                                beamConcentratedLoad.Fgx = CLL_i.forces.x;
                                beamConcentratedLoad.Fgy = CLL_i.forces.y;
                                beamConcentratedLoad.Fgz = CLL_i.forces.z;
                                beamConcentratedLoad.Mgx = CLL_i.moments.x;
                                beamConcentratedLoad.Mgy = CLL_i.moments.y;
                                beamConcentratedLoad.Mgz = CLL_i.moments.z;
                                beamConcentratedLoad.SystemGLR = CLL_i.system.t;

                                // One call per beam edge; a failure names the line ID and the loop
                                // continues.
                                int beamConcentratedLoadProcResult = axLoads.AddBeamConcentrated(ref beamConcentratedLoad);

                                if (beamConcentratedLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(beamConcentratedLoadProcResult), "Loadcase", $"Beam Concentrated Load(s) have not been created on edge. Line ID: {lineID}");
                            }
                            else if (CLL_i.edges.lineType.t == ELineType.LT_RIB)
                            {
                                // Rib edge: the same field set as the beam case, sent through the
                                // rib-specific call.
                                RLoadRibConcentrated ribConcentratedLoad = new RLoadRibConcentrated();

                                ribConcentratedLoad.Position = CLL_i.byRatio ? -1 * CLL_i.position : CLL_i.position;
                                ribConcentratedLoad.LineId = lineID;
                                ribConcentratedLoad.LoadCaseId = loadcaseID;
                                ribConcentratedLoad.Fgx = CLL_i.forces.x;
                                ribConcentratedLoad.Fgy = CLL_i.forces.y;
                                ribConcentratedLoad.Fgz = CLL_i.forces.z;
                                ribConcentratedLoad.Mgx = CLL_i.moments.x;
                                ribConcentratedLoad.Mgy = CLL_i.moments.y;
                                ribConcentratedLoad.Mgz = CLL_i.moments.z;
                                ribConcentratedLoad.SystemGLR = CLL_i.system.t;

                                // One call per rib edge; a failure names the line ID and the loop
                                // continues.
                                int ribConcentratedLoadProcResult = axLoads.AddRibConcentrated(ref ribConcentratedLoad);

                                if (ribConcentratedLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(ribConcentratedLoadProcResult), "Loadcase", $"Rib Concentrated Load(s) have not been created. Line ID: {lineID}");
                            }
                    }
                    #endregion

                    #region Adding fault in len/temper. chg.
                    // isFault chooses between a fault-in-length load, where the value goes to DL,
                    // and a tension/compression load, where the value goes to P. Within each, only
                    // truss and beam lines are handled; other line types send nothing and report
                    // nothing.
                    foreach (Structs.AxLineFaultOrTC LFTC_i in loadCase.Value.LFTC)
                        if (LFTC_i.isFault)
                        {
                            // Truss line: one fault-in-length load per line ID.
                            if (LFTC_i.axLine.lineType.t == ELineType.LT_TRUSS)
                                foreach (var lineID in LFTC_i.axLine.axisid_line)
                                {
                                    RLoadTrussFault trLoadFault = new RLoadTrussFault();

                                    trLoadFault.LoadCaseId = loadcaseID;
                                    trLoadFault.LineId = lineID;
                                    trLoadFault.DL = LFTC_i.value;

                                    // A failure names the line so it can be found; the next line
                                    // is still tried.
                                    int trLoadFaultProcResult = axLoads.AddTrussFault(ref trLoadFault);
                                    if (trLoadFaultProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(trLoadFaultProcResult), "Loadcase", $"Truss Fault In Length load has not been created. Line ID: {lineID}");
                                }
                            else if (LFTC_i.axLine.lineType.t == ELineType.LT_BEAM)
                                foreach (var lineID in LFTC_i.axLine.axisid_line)
                                {
                                    // Beam variant of the same length fault, also one load per
                                    // line ID.
                                    RLoadBeamFault beLoadFault = new RLoadBeamFault();

                                    beLoadFault.LoadCaseId = loadcaseID;
                                    beLoadFault.LineId = lineID;
                                    beLoadFault.DL = LFTC_i.value;

                                    int beLoadFaultProcResult = axLoads.AddBeamFault(ref beLoadFault);
                                    if (beLoadFaultProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(beLoadFaultProcResult), "Loadcase", $"Beam Fault In Length load has not been created. Line ID: {lineID}");
                                }
                        }
                        else
                        {
                            if (LFTC_i.axLine.lineType.t == ELineType.LT_TRUSS)
                                foreach (var lineID in LFTC_i.axLine.axisid_line)
                                {
                                    // Non-fault case: the value is an axial force P, sent per
                                    // truss line.
                                    RLoadTrussStress trLoadStress = new RLoadTrussStress();

                                    trLoadStress.LoadCaseId = loadcaseID;
                                    trLoadStress.LineId = lineID;
                                    trLoadStress.P = LFTC_i.value;

                                    int trLoadStressProcResult = axLoads.AddTrussStress(ref trLoadStress);
                                    if (trLoadStressProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(trLoadStressProcResult), "Loadcase", $"Truss Stress (tension/compression) load has not been created. Line ID: {lineID}");
                                }
                            else if (LFTC_i.axLine.lineType.t == ELineType.LT_BEAM)
                                foreach (var lineID in LFTC_i.axLine.axisid_line)
                                {
                                    // Beam variant of the axial load.
                                    RLoadBeamStress beLoadStress = new RLoadBeamStress();

                                    beLoadStress.LoadCaseId = loadcaseID;
                                    beLoadStress.LineId = lineID;
                                    beLoadStress.P = LFTC_i.value;

                                    int beLoadStressProcResult = axLoads.AddBeamStress(ref beLoadStress);
                                    if (beLoadStressProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(beLoadStressProcResult), "Loadcase", $"Beam Stress (tension/compression) load has not been created. Line ID: {lineID}");
                                }

                        }
                    #endregion

                    #region Adding Distributed Line Loads
                    // Two modes. If int1 or int2 is non-zero, one component runs from int1 at
                    // start to int2 at end, with distribution fixed to LENGTH and no trapezoid.
                    // Only when both are zero does the extended mode below run, sending all six
                    // components from forcemoment1 and forcemoment2. So an entry with a non-zero
                    // int1 or int2 never uses its forcemoment values.
                    foreach (Structs.AxDistributedLineLoad DLL_i in loadCase.Value.DLL)
                        if (DLL_i.int1 != 0 || DLL_i.int2 != 0)
                        {
                            // Member loads go to every ID in lines.axisid_member.
                            foreach (var lineID in DLL_i.lines.axisid_member)
                            {
                                // Position1 and Position2 follow the same byRatio sign flip as the
                                // concentrated loads. Example: start 0.2 and end 0.8 as ratios go
                                // out as -0.2 and -0.8; as lengths 1.5 and 4.0 they go out
                                // unchanged.
                                RLoadMemberDistributed distributedLoad = new RLoadMemberDistributed
                                {
                                    DistributionType = EBeamRibDistributionType.LENGTH,
                                    Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                    Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                    MemberID = lineID,
                                    LoadCaseId = loadcaseID,
                                    Trapezoid = ELongBoolean.lbFalse
                                };

                                // The direction picks which start/end pair receives int1 and int2;
                                // the other components keep struct defaults. X, Y and Z select
                                // forces, XX and YY select moments, and any other direction, A_ZZ
                                // included, falls to mz. Example: dir A_Y with int1 = 2 and int2 =
                                // 4 gives qy1 = 2 and qy2 = 4.
                                if (DLL_i.dir.t == EAxis.A_X)
                                {
                                    distributedLoad.qx1 = DLL_i.int1;
                                    distributedLoad.qx2 = DLL_i.int2;
                                }
                                else if (DLL_i.dir.t == EAxis.A_Y)
                                {
                                    distributedLoad.qy1 = DLL_i.int1;
                                    distributedLoad.qy2 = DLL_i.int2;
                                }
                                else if (DLL_i.dir.t == EAxis.A_Z)
                                {
                                    distributedLoad.qz1 = DLL_i.int1;
                                    distributedLoad.qz2 = DLL_i.int2;
                                }
                                else if (DLL_i.dir.t == EAxis.A_XX)
                                {
                                    distributedLoad.mx1 = DLL_i.int1;
                                    distributedLoad.mx2 = DLL_i.int2;
                                }
                                else if (DLL_i.dir.t == EAxis.A_YY)
                                {
                                    distributedLoad.my1 = DLL_i.int1;
                                    distributedLoad.my2 = DLL_i.int2;
                                }
                                else
                                {
                                    distributedLoad.mz1 = DLL_i.int1;
                                    distributedLoad.mz2 = DLL_i.int2;
                                }

                                distributedLoad.LoadCaseId = loadcaseID;

                                distributedLoad.SystemGLR = DLL_i.system.t;

                                // One call per member; a failure is reported with member ID and
                                // line type, then the next member is tried.
                                int distributedLoadProcResult = axLoads.AddMemberDistributed(ref distributedLoad);
                                if (distributedLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedLoadProcResult), "Loadcase", $"Member Distributed Load(s) have not been created. Member ID: {lineID} ({DLL_i.lines.lineType})");
                            }

                            // Edge loads go only to beam or rib edges; edges of another line type
                            // are skipped without a message. The beam and rib branches set the
                            // same fields and differ only in struct type and API call.
                            foreach (var edge in DLL_i.edges.axisid_line)
                            {
                                if (DLL_i.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    // Beam edge in simple mode: distribution fixed to LENGTH and
                                    // no trapezoid, as for members.
                                    RLoadBeamDistributed distributedLoad = new RLoadBeamDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                        Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                        LineId = edge,
                                        LoadCaseId = loadcaseID,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    distributedLoad.LoadCaseId = loadcaseID;

                                    // Same direction routing as for members: one pair is set, and
                                    // anything beyond X, Y, Z, XX and YY falls to mz.
                                    if (DLL_i.dir.t == EAxis.A_X)
                                    {
                                        distributedLoad.qx1 = DLL_i.int1;
                                        distributedLoad.qx2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_Y)
                                    {
                                        distributedLoad.qy1 = DLL_i.int1;
                                        distributedLoad.qy2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_Z)
                                    {
                                        distributedLoad.qz1 = DLL_i.int1;
                                        distributedLoad.qz2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_XX)
                                    {
                                        distributedLoad.mx1 = DLL_i.int1;
                                        distributedLoad.mx2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_YY)
                                    {
                                        distributedLoad.my1 = DLL_i.int1;
                                        distributedLoad.my2 = DLL_i.int2;
                                    }
                                    else
                                    {
                                        distributedLoad.mz1 = DLL_i.int1;
                                        distributedLoad.mz2 = DLL_i.int2;
                                    }

                                    distributedLoad.SystemGLR = DLL_i.system.t;

                                    // A failure names the edge's line ID; the remaining edges are
                                    // still tried.
                                    int distributedBeamLoadProcResult = axLoads.AddBeamDistributed(ref distributedLoad);

                                    if (distributedBeamLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedBeamLoadProcResult), "Loadcase", $"Beam Distributed Line Load(s) have not been created on edge. Line ID: {edge}");
                                }
                                else if (DLL_i.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    // Rib edge: identical field mapping, sent through the rib
                                    // call.
                                    RLoadRibDistributed distributedLoad = new RLoadRibDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                        Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                        LineId = edge,
                                        LoadCaseId = loadcaseID,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };

                                    distributedLoad.LoadCaseId = loadcaseID;

                                    // Same direction routing as the beam branch.
                                    if (DLL_i.dir.t == EAxis.A_X)
                                    {
                                        distributedLoad.qx1 = DLL_i.int1;
                                        distributedLoad.qx2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_Y)
                                    {
                                        distributedLoad.qy1 = DLL_i.int1;
                                        distributedLoad.qy2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_Z)
                                    {
                                        distributedLoad.qz1 = DLL_i.int1;
                                        distributedLoad.qz2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_XX)
                                    {
                                        distributedLoad.mx1 = DLL_i.int1;
                                        distributedLoad.mx2 = DLL_i.int2;
                                    }
                                    else if (DLL_i.dir.t == EAxis.A_YY)
                                    {
                                        distributedLoad.my1 = DLL_i.int1;
                                        distributedLoad.my2 = DLL_i.int2;
                                    }
                                    else
                                    {
                                        distributedLoad.mz1 = DLL_i.int1;
                                        distributedLoad.mz2 = DLL_i.int2;
                                    }

                                    distributedLoad.SystemGLR = DLL_i.system.t;

                                    // A failure names the edge's line ID; the remaining edges are
                                    // still tried.
                                    int distributedRibLoadProcResult = axLoads.AddRibDistributed(ref distributedLoad);

                                    if (distributedRibLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedRibLoadProcResult), "Loadcase", $"Rib Distributed Line Load(s) have not been created on edge. Line ID: {edge}");
                                }
                            }
                        }
                        else if (!DLL_i.forcemoment1.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)) || !DLL_i.forcemoment2.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                        {
                            // Extended mode, reached only when int1 and int2 are both zero and at
                            // least one of forcemoment1 and forcemoment2 differs from the all-zero
                            // vector. Here distribution type and trapezoid come from the input,
                            // and x, y, z go to the q fields while xx, yy, zz go to the m fields
                            // at each end.
                            foreach (var lineID in DLL_i.lines.axisid_member)
                            {
                                // Example: forcemoment1 = (0, 0, -3, 0, 1, 0) gives qz1 = -3 and
                                // my1 = 1, with every other start component 0; the end values come
                                // from forcemoment2 the same way.
                                RLoadMemberDistributed distributedLoad = new RLoadMemberDistributed
                                {
                                    DistributionType = DLL_i.dtype.t,
                                    Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                    Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                    MemberID = lineID,
                                    LoadCaseId = loadcaseID,
                                    Trapezoid = DLL_i.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                    mx1 = DLL_i.forcemoment1.xx,
                                    my1 = DLL_i.forcemoment1.yy,
                                    mz1 = DLL_i.forcemoment1.zz,
                                    mx2 = DLL_i.forcemoment2.xx,
                                    my2 = DLL_i.forcemoment2.yy,
                                    mz2 = DLL_i.forcemoment2.zz,
                                    qx1 = DLL_i.forcemoment1.x,
                                    qy1 = DLL_i.forcemoment1.y,
                                    qz1 = DLL_i.forcemoment1.z,
                                    qx2 = DLL_i.forcemoment2.x,
                                    qy2 = DLL_i.forcemoment2.y,
                                    qz2 = DLL_i.forcemoment2.z,

                                    SystemGLR = DLL_i.system.t
                                };

                                // One call per member; a failure is reported with member ID and
                                // line type.
                                int distributedLoadProcResult = axLoads.AddMemberDistributed(ref distributedLoad);
                                if (distributedLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedLoadProcResult), "Loadcase", $"Extended Member Distributed Load(s) have not been created. Member ID: {lineID} ({DLL_i.lines.lineType})");
                            }

                            // Same edge rules as in simple mode: beam and rib edges only.
                            foreach (var edge in DLL_i.edges.axisid_line)
                            {
                                if (DLL_i.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    // Beam edge in extended mode: same full field mapping as the
                                    // member struct.
                                    RLoadBeamDistributed distributedLoad = new RLoadBeamDistributed
                                    {
                                        DistributionType = DLL_i.dtype.t,
                                        Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                        Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                        LineId = edge,
                                        LoadCaseId = loadcaseID,
                                        Trapezoid = DLL_i.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = DLL_i.forcemoment1.xx,
                                        my1 = DLL_i.forcemoment1.yy,
                                        mz1 = DLL_i.forcemoment1.zz,
                                        mx2 = DLL_i.forcemoment2.xx,
                                        my2 = DLL_i.forcemoment2.yy,
                                        mz2 = DLL_i.forcemoment2.zz,
                                        qx1 = DLL_i.forcemoment1.x,
                                        qy1 = DLL_i.forcemoment1.y,
                                        qz1 = DLL_i.forcemoment1.z,
                                        qx2 = DLL_i.forcemoment2.x,
                                        qy2 = DLL_i.forcemoment2.y,
                                        qz2 = DLL_i.forcemoment2.z,

                                        SystemGLR = DLL_i.system.t
                                    };

                                    int distributedBeamLoadProcResult = axLoads.AddBeamDistributed(ref distributedLoad);

                                    if (distributedBeamLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedBeamLoadProcResult), "Loadcase", $"Beam Distributed Line Load(s) have not been created on edge. Line ID: {edge}");
                                }
                                else if (DLL_i.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    // Rib edge in extended mode: same full field mapping, sent
                                    // through the rib call.
                                    RLoadRibDistributed distributedLoad = new RLoadRibDistributed
                                    {
                                        DistributionType = DLL_i.dtype.t,
                                        Position1 = DLL_i.byRatio ? -1 * DLL_i.start : DLL_i.start,
                                        Position2 = DLL_i.byRatio ? -1 * DLL_i.end : DLL_i.end,

                                        LineId = edge,
                                        LoadCaseId = loadcaseID,
                                        Trapezoid = DLL_i.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,

                                        mx1 = DLL_i.forcemoment1.xx,
                                        my1 = DLL_i.forcemoment1.yy,
                                        mz1 = DLL_i.forcemoment1.zz,
                                        mx2 = DLL_i.forcemoment2.xx,
                                        my2 = DLL_i.forcemoment2.yy,
                                        mz2 = DLL_i.forcemoment2.zz,
                                        qx1 = DLL_i.forcemoment1.x,
                                        qy1 = DLL_i.forcemoment1.y,
                                        qz1 = DLL_i.forcemoment1.z,
                                        qx2 = DLL_i.forcemoment2.x,
                                        qy2 = DLL_i.forcemoment2.y,
                                        qz2 = DLL_i.forcemoment2.z,

                                        SystemGLR = DLL_i.system.t
                                    };

                                    int distributedRibLoadProcResult = axLoads.AddRibDistributed(ref distributedLoad);
                                    if (distributedRibLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(distributedRibLoadProcResult), "Loadcase", $"Rib Distributed Line Load(s) have not been created. Line ID: {edge}");
                                }
                            }
                        }
                    #endregion

                    #region Adding Influence Lines
                    // Each influence line entry becomes one RLoadBeamInfluence struct, which may
                    // be sent twice: once to a line and once to an edge, reusing the same struct
                    // with LineId overwritten in between.
                    foreach (Structs.AxInfluenceLine AIL_i in loadCase.Value.IL)
                    {
                        // Position follows the byRatio sign flip used for the other line loads.
                        RLoadBeamInfluence inflLineLoad = new RLoadBeamInfluence()
                        {
                            LoadCaseId = loadcaseID,
                            Position = AIL_i.byRatio ? -1 * AIL_i.position : AIL_i.position
                        };

                        // Only one component carries the value: translations go to ex, ey, ez and
                        // rotations to Fx, Fy, Fz. A direction outside these six leaves every
                        // component at its default.
                        switch (AIL_i.dir.t)
                        {
                            case EAxis.A_X:
                                inflLineLoad.ex = AIL_i.value;
                                break;
                            case EAxis.A_Y:
                                inflLineLoad.ey = AIL_i.value;
                                break;
                            case EAxis.A_Z:
                                inflLineLoad.ez = AIL_i.value;
                                break;
                            case EAxis.A_XX:
                                inflLineLoad.Fx = AIL_i.value;
                                break;
                            case EAxis.A_YY:
                                inflLineLoad.Fy = AIL_i.value;
                                break;
                            case EAxis.A_ZZ:
                                inflLineLoad.Fz = AIL_i.value;
                                break;
                        }

                        // The null-conditional makes a missing lines input count as 'nothing to
                        // do' instead of throwing.
                        if (AIL_i.lines?.axisid_line.Count > 0)
                        {
                            // Exactly one line is accepted. A list of two or more sends nothing
                            // and reports the one-per-case rule instead.
                            if (AIL_i.lines.axisid_line.Count == 1)
                            {
                                inflLineLoad.LineId = AIL_i.lines.axisid_line[0];
                                // One call for the single line; a failure is reported with the
                                // ELoadsError member.
                                int inflLineLoadProcRes = axLoads.AddBeamInfluence(ref inflLineLoad);
                                if (inflLineLoadProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(inflLineLoadProcRes), "Loadcase", $"Influence Line Load has not been created on member #{AIL_i.lines.axisid_member[0]}.");
                            }
                            else
                            {
                                AddError(null, "Loadcase", $"One single influence line load is allowed per load case. Review the definition in load case '{loadCase.Value.lcName}'.");
                            }
                        }

                        // The edge path needs edges.mesh set as well as at least one line ID, and
                        // again accepts a single ID only.
                        if (AIL_i.edges?.mesh != null && AIL_i.edges.axisid_line.Count > 0)
                        {
                            if (AIL_i.edges.axisid_line.Count == 1)
                            {
                                inflLineLoad.LineId = AIL_i.edges.axisid_line[0];
                                // Same struct as the line path, now pointing at the edge's line
                                // ID.
                                int inflLineLoadProcRes = axLoads.AddBeamInfluence(ref inflLineLoad);
                                if (inflLineLoadProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(inflLineLoadProcRes), "Loadcase", $"Influence Line Load has not been created on edge. Line ID: {AIL_i.edges.axisid_line[0]}.");
                            }
                            else
                            {
                                AddError(null, "Loadcase", $"One single influence line load is allowed per load case. Review the definition in load case '{loadCase.Value.lcName}'.");
                            }
                        }
                    }
                    #endregion

                    #region Adding Distributed Surface Loads
                    // A zero intensity sends nothing. Otherwise one uniform load per mesh surface
                    // is collected and all of them go out in one bulk call.
                    foreach (Structs.AxDistributedSurfaceLoad DSL_i in loadCase.Value.DSL)
                        if (DSL_i.intensity != 0)
                        {
                            List<RLoadSurfaceDistributed> loadSurfaceDistributeds = new List<RLoadSurfaceDistributed>();

                            foreach (var surfaceID in DSL_i.mesh.axisid_meshSurface)
                            {
                                RLoadSurfaceDistributed surfaceLoad = new RLoadSurfaceDistributed();

                                // Always uniform; no other distribution is read from the entry
                                // here.
                                surfaceLoad.DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM;
                                surfaceLoad.SurfaceId = surfaceID;
                                surfaceLoad.LoadCaseId = loadcaseID;
                                surfaceLoad.SystemGLR = DSL_i.typ.t;

                                // X and Y select qx or qy; any other direction puts the intensity
                                // on qz. Example: direction A_XX with intensity 2 gives qz = 2.
                                if (DSL_i.dir.t == EAxis.A_X)
                                    surfaceLoad.qx = DSL_i.intensity;
                                else if (DSL_i.dir.t == EAxis.A_Y)
                                    surfaceLoad.qy = DSL_i.intensity;
                                else
                                    surfaceLoad.qz = DSL_i.intensity;

                                loadSurfaceDistributeds.Add(surfaceLoad);
                            }

                            // One call for the whole list, so a failure is reported once for all
                            // surfaces of the entry. Created IDs go into the shared
                            // array_anyset_axisid buffer, which later bulk calls overwrite.
                            int surfLoadProcResult = axLoads.AddSurfaceDistributeds(loadSurfaceDistributeds.ToArray(), ref array_anyset_axisid);
                            if (surfLoadProcResult <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(surfLoadProcResult), "Loadcase", "Distributed Surface Load(s) have not been created.");
                        }
                    #endregion

                    #region Adding Distributed Area Loads
                    // A drawn polygon wins: when polygon has curves the load is placed on that
                    // area, and the mesh and domain inputs of the same entry are not used.
                    foreach (Structs.AxDomainPanelAreaLoad DAL_i in loadCase.Value.DAL)
                    {
                        if (DAL_i.polygon != null && DAL_i.polygon.Count != 0)
                        {
                            // Curves are converted to AxisVM 3D lines to form the polygon outline.
                            AxisVMLines3d polyLines = CurveListToAxisVMLines3d(DAL_i.polygon);

                            RLoadDomainPolyArea polyAreaLoad = new RLoadDomainPolyArea();

                            polyAreaLoad.LoadCaseId = loadcaseID;
                            polyAreaLoad.DistributionType = DAL_i.distrType.t;
                            polyAreaLoad.WindowLoad = DAL_i.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            polyAreaLoad.LoadDistributionType = DAL_i.loadDistrType.t;

                            // Constant loads are sent in two steps. First the poly-area is created
                            // with a placeholder (component A_X, P1 = 1). The ID it returns is
                            // then passed to SetLoad, which replaces the stored record with the
                            // real P1, P2 and P3, the struct being serialized to bytes by
                            // Converter.StructureToByteArray.
                            if (polyAreaLoad.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                polyAreaLoad.Component = EAxis.A_X;
                                polyAreaLoad.P1 = 1;
                                int add_presend_point_res = axLoads.AddDomainPolyArea(polyLines, ref polyAreaLoad);
                                if (add_presend_point_res <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(add_presend_point_res), "Loadcase", "Pre-sending Domain Constant PolyArea Load(s) failed.");

                                // At this point polyAreaLoad still holds the placeholder component
                                // A_X, and that value goes into the serialized record along with
                                // the real intensities.
                                polyAreaLoad.P1 = DAL_i.int1;
                                polyAreaLoad.P2 = DAL_i.int2;
                                polyAreaLoad.P3 = DAL_i.int3;
                                // add_presend_point_res, the ID returned by the first step, tells
                                // SetLoad which record to replace.
                                int loadImplantRes = axLoads.SetLoad(add_presend_point_res, Converter.StructureToByteArray(polyAreaLoad));
                                if (loadImplantRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(loadImplantRes), "Loadcase", "Domain Constant PolyArea Load(s) have not been set.");

                            }
                            else
                            {
                                // Non-constant loads go in a single call: three intensities at
                                // three reference points p1, p2, p3, plus the direction component.
                                polyAreaLoad.P1 = DAL_i.int1;
                                polyAreaLoad.P2 = DAL_i.int2;
                                polyAreaLoad.P3 = DAL_i.int3;
                                polyAreaLoad.x1 = DAL_i.p1.X;
                                polyAreaLoad.y1 = DAL_i.p1.Y;
                                polyAreaLoad.z1 = DAL_i.p1.Z;
                                polyAreaLoad.x2 = DAL_i.p2.X;
                                polyAreaLoad.y2 = DAL_i.p2.Y;
                                polyAreaLoad.z2 = DAL_i.p2.Z;
                                polyAreaLoad.x3 = DAL_i.p3.X;
                                polyAreaLoad.y3 = DAL_i.p3.Y;
                                polyAreaLoad.z3 = DAL_i.p3.Z;
                                polyAreaLoad.Component = DAL_i.dir.t;

                                // The converted outline and the struct are sent together; a
                                // failure is reported once for this polygon.
                                int polyAreaLoadProcResult = axLoads.AddDomainPolyArea(polyLines, ref polyAreaLoad);
                                if (polyAreaLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(polyAreaLoadProcResult), "Loadcase", "Domain PolyArea Load(s) have not been created.");
                            }
                        }
                        else if (DAL_i.mesh != null || DAL_i.doma != null)
                        {
                            // Without a polygon, a linear area load is placed on each domain from
                            // the mesh and domain inputs, appended in that order.
                            List<int> domainIDs = new List<int>();
                            if (DAL_i.mesh != null)
                                domainIDs.AddRange(DAL_i.mesh.axisid_domain);
                            if (DAL_i.doma != null)
                                domainIDs.AddRange(DAL_i.doma.axisid_domain);

                            foreach (var domain in domainIDs)
                            {
                                // Every domain receives the same intensities, the same three
                                // reference points and the same component.
                                RLoadDomainLinear linearLoad = new RLoadDomainLinear();

                                linearLoad.LoadCaseId = loadcaseID;
                                linearLoad.DistributionType = DAL_i.distrType.t;
                                linearLoad.WindowLoad = DAL_i.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                linearLoad.LoadDistributionType = DAL_i.loadDistrType.t;
                                linearLoad.Component = DAL_i.dir.t;
                                linearLoad.P1 = DAL_i.int1;
                                linearLoad.P2 = DAL_i.int2;
                                linearLoad.P3 = DAL_i.int3;
                                linearLoad.x1 = DAL_i.p1.X;
                                linearLoad.y1 = DAL_i.p1.Y;
                                linearLoad.z1 = DAL_i.p1.Z;
                                linearLoad.x2 = DAL_i.p2.X;
                                linearLoad.y2 = DAL_i.p2.Y;
                                linearLoad.z2 = DAL_i.p2.Z;
                                linearLoad.x3 = DAL_i.p3.X;
                                linearLoad.y3 = DAL_i.p3.Y;
                                linearLoad.z3 = DAL_i.p3.Z;
                                linearLoad.DomainId = domain;

                                // A failure on one domain is reported and the remaining domains
                                // are still tried.
                                int linearLoadProcResult = axLoads.AddDomainLinear(ref linearLoad);
                                if (linearLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(linearLoadProcResult), "Loadcase", "Domain Area Load(s) have not been created.");
                            }

                        }
                    }
                    #endregion

                    #region Adding Distributed Fluid Loads
                    // A fluid entry can load domains and mesh surfaces; both blocks run
                    // independently, so a mesh that has both domains and surfaces gets loads on
                    // each.
                    foreach (Structs.AxDomainPanelFluidLoad DFL_i in loadCase.Value.DFL)
                    {
                        if (DFL_i.mesh != null || DFL_i.doma != null)
                        {
                            List<int> domainIDs = new List<int>();
                            if (DFL_i.mesh != null)
                                domainIDs.AddRange(DFL_i.mesh.axisid_domain);
                            if (DFL_i.doma != null)
                                domainIDs.AddRange(DFL_i.doma.axisid_domain);

                            foreach (var domain in domainIDs)
                            {
                                // P1 and P2 are paired with Coord1 and Coord2 exactly as given; no
                                // ordering is applied here.
                                RLoadDomainFluid fluidLoad = new RLoadDomainFluid();

                                fluidLoad.LoadCaseId = loadcaseID;
                                fluidLoad.Direction = DFL_i.dir.t;
                                fluidLoad.P1 = DFL_i.int1;
                                fluidLoad.P2 = DFL_i.int2;
                                fluidLoad.Coord1 = DFL_i.coord1;
                                fluidLoad.Coord2 = DFL_i.coord2;
                                fluidLoad.DomainId = domain;

                                // A failure names the domain; the loop continues with the next
                                // one.
                                int fluidLoadProcResult = axLoads.AddDomainFluid(ref fluidLoad);
                                if (fluidLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(fluidLoadProcResult), "Loadcase", $"Domain Fluid Load(s) have not been created on domain #{domain}.");
                            }
                        }

                        // The surface path reads only the mesh input, since the domain input
                        // carries no surfaces.
                        if (DFL_i.mesh != null && DFL_i.mesh.axisid_meshSurface.Count > 0)
                        {
                            List<int> surfaceIDs = new List<int>();
                            surfaceIDs.AddRange(DFL_i.mesh.axisid_meshSurface);

                            foreach (var surface in surfaceIDs)
                            {
                                // Same values as the domain fluid load, addressed by SurfaceId.
                                RLoadSurfaceFluid fluidLoad = new RLoadSurfaceFluid();

                                fluidLoad.LoadCaseId = loadcaseID;
                                fluidLoad.Direction = DFL_i.dir.t;
                                fluidLoad.P1 = DFL_i.int1;
                                fluidLoad.P2 = DFL_i.int2;
                                fluidLoad.Coord1 = DFL_i.coord1;
                                fluidLoad.Coord2 = DFL_i.coord2;
                                fluidLoad.SurfaceId = surface;

                                int fluidLoadProcResult = axLoads.AddSurfaceFluid(ref fluidLoad);
                                if (fluidLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(fluidLoadProcResult), "Loadcase", $"Surface Fluid Load(s) have not been created on surface #{surface}.");
                            }
                        }
                    }
                    #endregion

                    #region Adding Self-Weights Loads
                    // Self-weight is attached per element. The return values of the Add*SelfWeight
                    // calls are not read here, so they produce no messages.
                    foreach (Structs.AxSelfWeight SW_i in loadCase.Value.SW)
                    {
                        // For lines, the input's single lineType picks the call: rib, truss, and
                        // beam for every other type.
                        if (SW_i.lines != null)
                            foreach (var axid_line in SW_i.lines.axisid_line)
                            {
                                if (SW_i.lines.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(axid_line, loadcaseID);
                                else if (SW_i.lines.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(axid_line, loadcaseID);
                                else
                                {
                                    axLoads.AddBeamSelfWeight(axid_line, loadcaseID);
                                }
                            }

                        // A mesh can add self-weight to its lines (same type rule), its surfaces
                        // and its domains.
                        if (SW_i.mesh != null)
                        {
                            foreach (var axid_line in SW_i.mesh.axisid_line)
                            {
                                if (SW_i.mesh.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(axid_line, loadcaseID);
                                else if (SW_i.mesh.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(axid_line, loadcaseID);
                                else
                                {
                                    axLoads.AddBeamSelfWeight(axid_line, loadcaseID);
                                }
                            }

                            foreach (var axid_surfMesh in SW_i.mesh.axisid_meshSurface)
                                axLoads.AddSurfaceSelfWeight(axid_surfMesh, loadcaseID);

                            foreach (var axid_domMesh in SW_i.mesh.axisid_domain)
                                axLoads.AddDomainSelfWeight(axid_domMesh, loadcaseID);
                        }

                        // dom2 adds domain self-weight as well; a domain listed both here and in
                        // the mesh is sent twice.
                        if (SW_i.dom2 != null)
                        {
                            foreach (var axid_domDomain in SW_i.dom2.axisid_domain)
                                axLoads.AddDomainSelfWeight(axid_domDomain, loadcaseID);
                        }
                    }
                    #endregion

                    #region Adding Concentrated Domain Loads
                    // Each concentrated domain load sits at one point. The domain loop stops at
                    // the first domain that accepts it, so the load is created once, not once per
                    // domain; the surface loop further down follows the same rule.
                    foreach (Structs.AxDomainConcentratedLoad DCL_i in loadCase.Value.DCL)
                        if (DCL_i.mesh != null || DCL_i.doma != null)
                        {
                            List<int> domainIDs = new List<int>();
                            if (DCL_i.mesh != null)
                                domainIDs.AddRange(DCL_i.mesh.axisid_domain);
                            if (DCL_i.doma != null)
                                domainIDs.AddRange(DCL_i.doma.axisid_domain);

                            // domainLoadOK records success; errorCode keeps the most recent
                            // failure code for the message.
                            bool domainLoadOK = false;
                            int errorCode = 0;

                            foreach (var domain in domainIDs)
                            {
                                // Position, coordinate system and all six components come from the
                                // entry; only DomainId changes between attempts.
                                RLoadDomainConcentrated domainConcLoad = new RLoadDomainConcentrated
                                {
                                    DomainId = domain,
                                    Fx = DCL_i.forces.x,
                                    Fy = DCL_i.forces.y,
                                    Fz = DCL_i.forces.z,
                                    Mx = DCL_i.moments.x,
                                    My = DCL_i.moments.y,
                                    Mz = DCL_i.moments.z,
                                    x = DCL_i.positions.X,
                                    y = DCL_i.positions.Y,
                                    z = DCL_i.positions.Z,
                                    SystemGLR = DCL_i.type.t,
                                    LoadCaseId = loadcaseID
                                };

                                // A reference ID above 0 is passed on; anything else becomes 0.
                                if (DCL_i.reference != null && DCL_i.reference.axisid > 0)
                                    domainConcLoad.ReferenceId = DCL_i.reference.axisid;
                                else
                                    domainConcLoad.ReferenceId = 0;

                                int surfLoadRes = axLoads.AddDomainConcentrated(ref domainConcLoad);
                                // Example: domains [4, 7, 9]; 4 returns a negative code and 7
                                // returns a positive ID, so the loop stops there and 9 is never
                                // tried.
                                if (surfLoadRes > 0)
                                {
                                    domainLoadOK = true;
                                    break;
                                }
                                else
                                {
                                    errorCode = surfLoadRes;
                                }
                            }

                            // Reported only when at least one domain was tried and all failed; an
                            // empty domain list produces no message.
                            if (domainIDs.Count > 0 && (!domainLoadOK))
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(errorCode), "Loadcase", $"Domain Concentrated Load(s) have not been created for point ({DCL_i.positions.X}, {DCL_i.positions.Y}, {DCL_i.positions.Z}).");

                            // Surfaces come only from the mesh. The first-success rule applies
                            // again, independently of the domain result.
                            List<int> surfaceIDs = new List<int>();
                            if (DCL_i.mesh != null)
                                surfaceIDs.AddRange(DCL_i.mesh.axisid_meshSurface);

                            bool surfaceLoadOK = false;
                            int errorCode2 = 0;

                            foreach (var surface in surfaceIDs)
                            {
                                // Same field set as the domain load, addressed by SurfaceId.
                                RLoadSurfaceConcentrated surfConcLoad = new RLoadSurfaceConcentrated
                                {
                                    SurfaceId = surface,
                                    Fx = DCL_i.forces.x,
                                    Fy = DCL_i.forces.y,
                                    Fz = DCL_i.forces.z,
                                    Mx = DCL_i.moments.x,
                                    My = DCL_i.moments.y,
                                    Mz = DCL_i.moments.z,
                                    x = DCL_i.positions.X,
                                    y = DCL_i.positions.Y,
                                    z = DCL_i.positions.Z,
                                    SystemGLR = DCL_i.type.t,
                                    LoadCaseId = loadcaseID
                                };

                                // Same reference rule as for domains.
                                if (DCL_i.reference != null && DCL_i.reference.axisid > 0)
                                    surfConcLoad.ReferenceId = DCL_i.reference.axisid;
                                else
                                    surfConcLoad.ReferenceId = 0;

                                int surfLoadRes = axLoads.AddSurfaceConcentrated(ref surfConcLoad);
                                if (surfLoadRes > 0)
                                {
                                    surfaceLoadOK = true;
                                    break;
                                }
                                else
                                {
                                    errorCode2 = surfLoadRes;
                                }
                            }

                            // Reported only when at least one surface was tried and none accepted
                            // the load.
                            if (surfaceIDs.Count > 0 && (!surfaceLoadOK))
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(errorCode2), "Loadcase", $"Surface Concentrated Load(s) have not been created for point ({DCL_i.positions.X}, {DCL_i.positions.Y}, {DCL_i.positions.Z}).");
                        }
                    #endregion

                    #region Adding Thermal Loads
                    // Entries with no line, mesh or domain input are skipped.
                    foreach (Structs.AxThermalLoad TL_i in loadCase.Value.TL)
                        if (!(TL_i.line == null && TL_i.mesh == null && TL_i.doma == null))
                        {
                            // Line-bound types are treated together
                            if (TL_i.line != null)
                                foreach (var lineAxID in TL_i.line.axisid_line)
                                {
                                    // The line type decides which thermal struct is built. The
                                    // three ifs are not chained, but a line type matches at most
                                    // one of them.
                                    if (TL_i.line.lineType.t == ELineType.LT_BEAM)
                                    {
                                        // Beam and rib thermal loads use the axis plus bottom,
                                        // reference and top temperatures.
                                        RLoadBeamThermal beamThermalLoad = new RLoadBeamThermal
                                        {
                                            Axis = TL_i.dir.t,
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tbot = TL_i.Tbot,
                                            Tref = TL_i.Tref,
                                            Ttop = TL_i.Ttop
                                        };

                                        // A failure is reported per line and the next line is
                                        // still tried.
                                        int beamThermalLoadProcResult = axLoads.AddBeamThermal(ref beamThermalLoad);
                                        if (beamThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(beamThermalLoadProcResult), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (TL_i.line.lineType.t == ELineType.LT_RIB)
                                    {
                                        // Rib variant with the same fields as the beam.
                                        RLoadRibThermal ribThermalLoad = new RLoadRibThermal
                                        {
                                            Axis = TL_i.dir.t,
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tbot = TL_i.Tbot,
                                            Tref = TL_i.Tref,
                                            Ttop = TL_i.Ttop
                                        };

                                        int ribThermalLoadProcResult = axLoads.AddRibThermal(ref ribThermalLoad);
                                        if (ribThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(ribThermalLoadProcResult), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (TL_i.line.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        // Truss thermal loads carry only Tref and T0; Tbot, Ttop
                                        // and the axis are not used.
                                        RLoadTrussThermal trussThermalLoad = new RLoadTrussThermal
                                        {
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tref = TL_i.Tref,
                                            T0 = TL_i.T0
                                        };

                                        int trussThermalLoadProcResult = axLoads.AddTrussThermal(ref trussThermalLoad);
                                        if (trussThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(trussThermalLoadProcResult), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                    }
                                }

                            // A mesh supplies lines (same type rules as above), surfaces and
                            // domains.
                            if (TL_i.mesh != null)
                            {
                                foreach (var lineAxID in TL_i.mesh.axisid_line)
                                {
                                    // Same line-type dispatch as for the line input, applied to
                                    // the mesh's lines.
                                    if (TL_i.mesh.lineType.t == ELineType.LT_BEAM)
                                    {
                                        RLoadBeamThermal beamThermalLoad = new RLoadBeamThermal
                                        {
                                            Axis = TL_i.dir.t,
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tbot = TL_i.Tbot,
                                            Tref = TL_i.Tref,
                                            Ttop = TL_i.Ttop
                                        };

                                        int beamThermalLoadProcResult = axLoads.AddBeamThermal(ref beamThermalLoad);
                                        if (beamThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(beamThermalLoadProcResult), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (TL_i.mesh.lineType.t == ELineType.LT_RIB)
                                    {
                                        RLoadRibThermal ribThermalLoad = new RLoadRibThermal
                                        {
                                            Axis = TL_i.dir.t,
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tbot = TL_i.Tbot,
                                            Tref = TL_i.Tref,
                                            Ttop = TL_i.Ttop
                                        };

                                        int ribThermalLoadProcResult = axLoads.AddRibThermal(ref ribThermalLoad);
                                        if (ribThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(ribThermalLoadProcResult), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (TL_i.mesh.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        RLoadTrussThermal trussThermalLoad = new RLoadTrussThermal
                                        {
                                            LineId = lineAxID,
                                            LoadCaseId = loadcaseID,
                                            Tref = TL_i.Tref,
                                            T0 = TL_i.T0
                                        };

                                        int trussThermalLoadProcResult = axLoads.AddTrussThermal(ref trussThermalLoad);
                                        if (trussThermalLoadProcResult <= 0)
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(trussThermalLoadProcResult), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                    }
                                }

                                foreach (var surfAxID in TL_i.mesh.axisid_meshSurface)
                                {
                                    // Surface thermal loads use the bottom, reference and top
                                    // temperatures, without an axis.
                                    RLoadSurfaceThermal surfThermalLoad = new RLoadSurfaceThermal
                                    {
                                        LoadCaseId = loadcaseID,
                                        SurfaceId = surfAxID,
                                        Tbot = TL_i.Tbot,
                                        Tref = TL_i.Tref,
                                        Ttop = TL_i.Ttop
                                    };

                                    int surfThermalLoadProcResult = axLoads.AddSurfaceThermal(ref surfThermalLoad);
                                    if (surfThermalLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(surfThermalLoadProcResult), "Loadcase", "Thermal (Surface) Load(s) have not been created.");
                                }

                                foreach (var domainAxID in TL_i.mesh.axisid_domain)
                                {
                                    // Domain thermal fields carry different names: Tbot goes to
                                    // Tinf and Ttop to Tsup.
                                    RLoadDomainThermal domThermalLoad = new RLoadDomainThermal
                                    {
                                        DomainId = domainAxID,
                                        LoadCaseId = loadcaseID,
                                        Tinf = TL_i.Tbot,
                                        Tref = TL_i.Tref,
                                        Tsup = TL_i.Ttop
                                    };

                                    int domThermalLoadProcResult = axLoads.AddDomainThermal(ref domThermalLoad);
                                    if (domThermalLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(domThermalLoadProcResult), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                                }
                            }

                            // Domains from the domain input; a domain also present in the mesh
                            // receives a second thermal load.
                            if (TL_i.doma != null)
                            {
                                foreach (var domainAxID in TL_i.doma.axisid_domain)
                                {
                                    RLoadDomainThermal domThermalLoad = new RLoadDomainThermal
                                    {
                                        DomainId = domainAxID,
                                        LoadCaseId = loadcaseID,
                                        Tinf = TL_i.Tbot,
                                        Tref = TL_i.Tref,
                                        Tsup = TL_i.Ttop
                                    };

                                    int domThermalLoadProcResult = axLoads.AddDomainThermal(ref domThermalLoad);
                                    if (domThermalLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(domThermalLoadProcResult), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                        }
                    #endregion

                    #region Create AxLoadpanels
                    // Each load panel definition can yield several AxisVM panels: one from lines,
                    // up to three from a mesh, one per domain and one from a polyline. All their
                    // IDs collect in axlp.axisid.
                    foreach (Structs.AxLoadPanel axlp in loadCase.Value.LP)
                    {
                        // Holds the most recently created panel ID.
                        int loadPanelID = 0;

                        // IDs from an earlier send are cleared first, so the lists hold only the
                        // panels created now.
                        axlp.axisid.Clear();
                        axlp.axisUID.Clear();

                        // All line IDs form one panel outline.
                        if (axlp.lines != null && axlp.lines.axisid_line.Count > 0)
                        {
                            List<int> IDs = new List<int>();

                            foreach (var id in axlp.lines.axisid_line)
                            {
                                IDs.Add(id);
                            }

                            Array lineIDArray = IDs.ToArray();
                            // Returns the new panel ID, or a zero or negative error code;
                            // lineIDArray is passed by ref as the API requires.
                            int lp_add_result = axLoadPanels.AddFromLineIDs(ref lineIDArray);
                            if (lp_add_result <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from line elements have not been created.");
                            else
                            {
                                loadPanelID = lp_add_result;
                                axlp.axisid.Add(lp_add_result);
                                // The UID is read back for the new panel and kept beside its ID.
                                axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                            }
                        }

                        if (axlp.mesh != null)
                        {
                            // A line-only mesh (no surfaces and no domains) builds its outline
                            // from its lines, keeping only those that occur exactly once in
                            // axisid_SPECline.
                            if (axlp.mesh.axisid_line.Count > 0 && axlp.mesh.axisid_meshSurface.Count == 0 && axlp.mesh.axisid_domain.Count == 0)
                            {
                                List<int> IDs = new List<int>();
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int specEdgeCount = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (specEdgeCount == 1)
                                        IDs.Add(axlp.mesh.axisid_line[i]);
                                }

                                Array lineIDArray = IDs.ToArray();
                                int lp_add_result = axLoadPanels.AddFromLineIDs(ref lineIDArray);
                                if (lp_add_result <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from mesh edges have not been created.");
                                else
                                {
                                    loadPanelID = lp_add_result;
                                    axlp.axisid.Add(lp_add_result);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                                }
                            }

                            // Surface meshes need their outline lines in order, so the edges are
                            // looked up, paired with coordinates and sorted before the panel is
                            // created.
                            if (axlp.mesh.axisid_meshSurface.Count > 0)
                            {
                                Array OutLineData;
                                List<int> IDs = new List<int>();
                                List<int> OrganizedLineIDs = new List<int>();


                                List<Line> L = new List<Line>();
                                Dictionary<Rhino.Geometry.Line, int> LineDict = new Dictionary<Rhino.Geometry.Line, int>();

                                // Same once-only filter as for line meshes.
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int specEdgeCount = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (specEdgeCount == 1)
                                    {
                                        IDs.Add(axlp.mesh.axisid_line[i]);
                                    }
                                }

                                // Line data gives each edge's two node IDs; they are gathered in
                                // pairs, so entries 2i and 2i + 1 belong to edge i.
                                axLines.BulkGetLineData(IDs.ToArray(), out OutLineData);

                                foreach (RLineData lineData in OutLineData)
                                {
                                    OrganizedLineIDs.Add(lineData.NodeId1);
                                    OrganizedLineIDs.Add(lineData.NodeId2);
                                }

                                // Coordinates for all node IDs in one bulk call, into the shared
                                // NodeCoordData buffer.
                                axNodes.BulkGetCoord(OrganizedLineIDs.ToArray(), ref NodeCoordData);

                                List<Point3d> pointdata = new List<Point3d>();
                                foreach (RPoint3d rp in NodeCoordData)
                                {
                                    Point3d rpRhino = new Point3d(rp.x, rp.y, rp.z);
                                    pointdata.Add(rpRhino);
                                }

                                for (int i = 0; i < IDs.Count; i++)
                                {
                                    Line point = new Line(pointdata[2 * i], pointdata[2 * i + 1]);
                                    // Dictionary.Add throws if two edges give equal Line keys,
                                    // that is the same end points in the same order.
                                    LineDict.Add(point, IDs[i]);
                                }

                                // OrganizeContourEdgeIDs returns the line IDs ordered from their
                                // geometry; that ordered list, not IDs, is what creates the panel.
                                OrganizedLineIDs = Converter.OrganizeContourEdgeIDs(LineDict);
                                Array organizedIDArray = OrganizedLineIDs.ToArray();
                                int lp_add_result = axLoadPanels.AddFromLineIDs(ref organizedIDArray);
                                if (lp_add_result <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.");
                                else
                                {
                                    loadPanelID = lp_add_result;
                                    axlp.axisid.Add(lp_add_result);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                                }
                            }

                            // For domain meshes the filtered lines are sent unsorted.
                            if (axlp.mesh.axisid_domain.Count > 0)
                            {
                                List<int> IDs = new List<int>();
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int specEdgeCount = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (specEdgeCount == 1)
                                        IDs.Add(axlp.mesh.axisid_line[i]);
                                }

                                Array lineIDArray = IDs.ToArray();
                                int lp_add_result = axLoadPanels.AddFromLineIDs(ref lineIDArray);
                                if (lp_add_result <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    loadPanelID = lp_add_result;
                                    axlp.axisid.Add(lp_add_result);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                                }

                            }

                        }

                        // Each domain becomes its own panel through AddFromDomain.
                        if (axlp.domain != null && axlp.domain.axisid_domain.Count > 0)
                        {
                            foreach (var domain in axlp.domain.axisid_domain)
                            {

                                int lp_add_result = axLoadPanels.AddFromDomain(domain);
                                if (lp_add_result <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    loadPanelID = lp_add_result;
                                    axlp.axisid.Add(lp_add_result);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                                }
                            }

                        }

                        // A polyline input builds one panel from the converted curves.
                        if (axlp.polyline != null && axlp.polyline.Count != 0)
                        {
                            AxisVMLines3d axAxlp3Ds = ((IAxisVMObjectCreator)axObjectCreator).NewLines3d();
                            axAxlp3Ds = CurveListToAxisVMLines3d(axlp.polyline);

                            int lp_add_result = 0;
                            // An exception from AddFromPolygon is swallowed; lp_add_result then
                            // stays 0 and is reported below as a failure.
                            try
                            {
                                lp_add_result = axLoadPanels.AddFromPolygon(axAxlp3Ds);
                            }
                            catch (Exception)
                            {
                                // ignore
                            }

                            if (lp_add_result <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lp_add_result), "Load Panel", "Load panel(s) from polyline(s) have not been created.");
                            else
                            {
                                loadPanelID = lp_add_result;
                                axlp.axisid.Add(lp_add_result);
                                axlp.axisUID.Add(axLoadPanels.get_UID(lp_add_result));
                            }
                        }

                        // Special edges are set up only when at least one panel exists and a
                        // special edge type was chosen. One parameter set is built per panel and
                        // applied to each listed edge.
                        if (axlp.axisid.Count > 0 && (axlp.specEdgeType.t != ELoadPanelEdgeType.lpUndefined))
                        {
                            foreach (int axId in axlp.axisid)
                            {
                                loadPanelID = axId;
                                AxisVM.AxisVMLoadPanel axlpRef = axLoadPanels[loadPanelID];

                                // Edge IDs above this count are skipped without a message.
                                int edgeCount = axlpRef.EdgeCount;
                                AxisVM.RLoadPanelEdgeParams edgeParams = new AxisVM.RLoadPanelEdgeParams();
                                edgeParams.LoadPanelEdgeType = axlp.specEdgeType.t;
                                // Height is set for every type except the free edge; angle and
                                // width only for the canopy reference type.
                                if (axlp.specEdgeType.t != ELoadPanelEdgeType.E_LPET_FREEEDGE)
                                    edgeParams.h = axlp.specEdgeHeight;
                                if (axlp.specEdgeType.t == ELoadPanelEdgeType.E_LPET_CANOPYREF)      // bay cutted edge
                                {
                                    edgeParams.Alpha = axlp.specEdgeAngle;
                                    edgeParams.b_1 = axlp.specEdgeWidth;
                                }


                                foreach (int edgeID in axlp.specEdgeIDs)
                                {
                                    if (edgeID <= edgeCount)
                                    {
                                        // On failure the error is reported and the remaining edges
                                        // of this panel are skipped.
                                        int edge_par_res = axlpRef.SetEdgeParameters(edgeID, ref edgeParams);

                                        if (edge_par_res <= 0)
                                        {
                                            AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(edge_par_res), "Load Panel", $"Load panel special edge settings (type: {axlp.specEdgeType.ToString()}) have been failed.");
                                            break;
                                        }
                                        else if (axlpRef.ContourType == ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                        {
                                            // For panels drawn from a user polygon, the geometry
                                            // of the edge just set is read from the contour
                                            // polygon, with edgeID used directly as the item
                                            // index.
                                            AxisVM.AxisVMLines3d lpLines3d = ((IAxisVMObjectCreator)axObjectCreator).NewLines3d();
                                            int line_via_ID_res = axlpRef.GetContourPolygon(ref lpLines3d);
                                            if (line_via_ID_res <= 0)
                                            {
                                                AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(line_via_ID_res), "Load Panel", $"Load panel #{axId} getting contour polygon have been failed.");
                                            }
                                            else
                                            {
                                                RLine3d line3D = new RLine3d();
                                                lpLines3d.GetItem(edgeID, ref line3D);
                                                // Converted to a Rhino curve and stored on the input
                                                // object, where the caller can read it.
                                                axlp.specEdgeCurves.Add(RLine3dToCurve(line3D));
                                            }
                                        }
                                    }
                                }

                                // Other contour types read all special edge geometry in one call
                                // into the shared buffers. With no edge IDs, or when no lines come
                                // back, the break leaves the loop over panel IDs, so later panels
                                // of this definition are not visited.
                                if (axlpRef.ContourType != ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                {
                                    int specEdge_res = axlpRef.GetSpecEdgeGeom(ref SpecEdgeData, ref SpecEdgeLines);
                                    // An error is reported only when edges were requested but no
                                    // geometry came back.
                                    if (axlp.specEdgeIDs.Count > 0 && SpecEdgeLines == null)
                                    {
                                        AddError(Converter.GetErrorEnumMember<ELineError>(specEdge_res), "Load Panel", $"Load panel #{axId} spec. edge geom could not be gathered.");
                                    }
                                    if (axlp.specEdgeIDs.Count == 0 || SpecEdgeLines == null)
                                        break;

                                    // Each returned line becomes one curve in specEdgeCurves.
                                    foreach (RLineData lineData in SpecEdgeLines)
                                    {
                                        axlp.specEdgeCurves.Add(RLineDataToCurve(lineData));
                                    }
                                }

                                Array retrievedParams = Array.CreateInstance(typeof(AxisVM.RLoadPanelEdgeParams), axlpRef.EdgeCount);
                                int data_retrieved = axlpRef.GetAllEdgeParameters(ref retrievedParams);
                            }
                        }

                        // The model is refreshed after the panels and their edge settings, and
                        // before the apply-on lists are set.
                        axModel.Refresh();

                        // applyLoadOn lists the nodes, lines and domains a panel passes its load
                        // to.
                        if (axlp.applyLoadOn.Count > 0)
                        {
                            List<int> applyNode = new List<int>();
                            List<int> applyLine = new List<int>();
                            List<int> applyDomain = new List<int>();

                            // Each member is sorted by runtime type: points give nodes, lines give
                            // lines, a mesh gives both lines and domains, a domain gives domains.
                            // Other types add nothing.
                            foreach (AxisMember apply_i in axlp.applyLoadOn)
                            {
                                if (apply_i is Structs.AxisPoint)
                                    applyNode.AddRange(apply_i.axisid_point);
                                else if (apply_i is Structs.AxisLine)
                                    applyLine.AddRange(apply_i.axisid_line);
                                else if (apply_i is Structs.AxisMesh)
                                {
                                    applyLine.AddRange(apply_i.axisid_line);
                                    applyDomain.AddRange(apply_i.axisid_domain);
                                }
                                else if (apply_i is Structs.AxisDomain)
                                    applyDomain.AddRange(apply_i.axisid_domain);
                            }
                            // Total of collected IDs; zero leaves the panels as they are.
                            int applyOn = applyNode.Count + applyLine.Count + applyDomain.Count;

                            if (applyOn > 0)
                            {
                                // Every panel of this definition receives the same three lists.
                                foreach (int axId in axlp.axisid)
                                {
                                    AxisVM.AxisVMLoadPanel axlpRef = axLoadPanels[axId];
                                    AxisVM.ELoadPanelContourType contourType = axlpRef.ContourType;
                                    List<int> nodeIds = new List<int>();
                                    List<int> lineIds = new List<int>();
                                    List<int> domainIds = new List<int>();
                                    nodeIds.AddRange(applyNode);
                                    lineIds.AddRange(applyLine);
                                    domainIds.AddRange(applyDomain);

                                    Array nodeIdArray = nodeIds.ToArray();
                                    int nodeApplyResult = axlpRef.SetNodes(ref nodeIdArray);
                                    // Only negative results count as failures here; a result of
                                    // zero is not reported.
                                    if (nodeApplyResult < 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(nodeApplyResult), "LoadPanel", $"Load Panel #{axId}: nodes to apply the load on could not be set.");
                                    Array lineIdArray = lineIds.ToArray();
                                    int lineApplyResult = axlpRef.SetLines(ref lineIdArray);
                                    if (lineApplyResult < 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lineApplyResult), "LoadPanel", $"Load Panel #{axId}: lines to apply the load on could not be set.");
                                    Array domainIdArray = domainIds.ToArray();
                                    int domainApplyResult = axlpRef.SetDomains(ref domainIdArray);
                                    if (domainApplyResult < 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(domainApplyResult), "LoadPanel", $"Load Panel #{axId}: domains to apply the load on could not be set.");


                                    // When at least one of the three lists was set with a positive
                                    // result, Auto is switched off on the panel.
                                    if (nodeApplyResult > 0 || lineApplyResult > 0 || domainApplyResult > 0)
                                        axlpRef.Auto = ELongBoolean.lbFalse;
                                }
                            }
                        }

                        // Only definitions that produced at least one panel are cloned into
                        // lp_sent.
                        if (axlp.axisid.Count > 0)
                            lp_sent.Add(axlp.Clone());
                    }
                    #endregion

                    #region Adding PanelConcentratedLoads
                    // A concentrated load is sent to every panel ID of the referenced load panel,
                    // not only to the first.
                    foreach (Structs.AxPanelConncentratedLoad PCL_i in loadCase.Value.PCL)
                    {
                        List<int> loadPanelIDs = new List<int>();
                        bool loadpanelLoadOK = false;
                        // Starts at -1 so that a panel without IDs still yields an error code: the
                        // loop then never runs and loadpanelLoadOK stays false.
                        int errorCode = -1;

                        for (int i = 0; i < PCL_i.loadpanel.axisid.Count; i++)
                        {
                            RLoadPanelConcentrated lpConcLoad = new RLoadPanelConcentrated
                            {
                                Fx = PCL_i.forces.x,
                                Fy = PCL_i.forces.y,
                                Fz = PCL_i.forces.z,
                                LoadCaseId = loadcaseID,
                                LoadPanelId = PCL_i.loadpanel.axisid[i],
                                Mx = PCL_i.moments.x,
                                My = PCL_i.moments.y,
                                Mz = PCL_i.moments.z,
                                x = PCL_i.positions.X,
                                y = PCL_i.positions.Y,
                                z = PCL_i.positions.Z,
                                SystemGLR = PCL_i.system.t
                            };

                            // A reference ID above 0 is passed on; anything else becomes 0.
                            if (PCL_i.reference != null && PCL_i.reference.axisid > 0)
                                lpConcLoad.ReferenceId = PCL_i.reference.axisid;
                            else
                                lpConcLoad.ReferenceId = 0;

                            int lpLoadRes = axLoads.AddLoadPanelConcentrated(ref lpConcLoad);
                            // Successes and failures both continue the loop; errorCode keeps the
                            // most recent failure.
                            if (lpLoadRes <= 0)
                                errorCode = lpLoadRes;
                            else
                                loadpanelLoadOK = true;
                        }

                        // One message per entry, only if no panel accepted the load. Example:
                        // panels [3, 5] with 3 failing and 5 succeeding give no message.
                        if (!loadpanelLoadOK)
                            AddError(Converter.GetErrorEnumMember<ELoadsError>(errorCode), "Loadcase", "Load Panel Concentrated Load(s) have not been created.");
                    }
                    #endregion

                    #region Adding Continous Domain Loads
                    // Same pattern as the domain area loads: a polygon wins, otherwise each
                    // referenced load panel gets a load over its whole area.
                    foreach (Structs.AxDomainPanelAreaLoad PAL_i in loadCase.Value.PAL)
                    {
                        if (PAL_i.polygon != null && PAL_i.polygon.Count != 0)
                        {
                            AxisVMLines3d polyLines = CurveListToAxisVMLines3d(PAL_i.polygon);

                            RLoadPanelPolyArea polyAreaLoad = new RLoadPanelPolyArea();

                            polyAreaLoad.DistributionType = PAL_i.distrType.t;
                            polyAreaLoad.LoadCaseId = loadcaseID;
                            polyAreaLoad.WindowLoad = PAL_i.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            polyAreaLoad.LoadDistributionType = PAL_i.loadDistrType.t;

                            // Two-step constant send as for domain polygons: a placeholder record
                            // first, then SetLoad with the real intensities on the returned ID.
                            if (polyAreaLoad.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                polyAreaLoad.Component = EAxis.A_X;
                                polyAreaLoad.P1 = 1;
                                int add_presend_point_res = axLoads.AddLoadPanelPolyArea(polyLines, ref polyAreaLoad);
                                if (add_presend_point_res <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(add_presend_point_res), "Loadcase", "Pre-sending Load Panel Constant PolyArea Load(s) failed.");

                                polyAreaLoad.P1 = PAL_i.int1;
                                polyAreaLoad.P2 = PAL_i.int2;
                                polyAreaLoad.P3 = PAL_i.int3;
                                // The serialized struct still carries the placeholder component
                                // A_X.
                                int loadImplantRes = axLoads.SetLoad(add_presend_point_res, Converter.StructureToByteArray(polyAreaLoad));
                                if (loadImplantRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(loadImplantRes), "Loadcase", "Load Panel Constant PolyArea Load(s) have not been set.");

                            }
                            else
                            {
                                // Non-constant: three intensities at three points with the
                                // direction component, in one call.
                                polyAreaLoad.P1 = PAL_i.int1;
                                polyAreaLoad.P2 = PAL_i.int2;
                                polyAreaLoad.P3 = PAL_i.int3;
                                polyAreaLoad.x1 = PAL_i.p1.X;
                                polyAreaLoad.y1 = PAL_i.p1.Y;
                                polyAreaLoad.z1 = PAL_i.p1.Z;
                                polyAreaLoad.x2 = PAL_i.p2.X;
                                polyAreaLoad.y2 = PAL_i.p2.Y;
                                polyAreaLoad.z2 = PAL_i.p2.Z;
                                polyAreaLoad.x3 = PAL_i.p3.X;
                                polyAreaLoad.y3 = PAL_i.p3.Y;
                                polyAreaLoad.z3 = PAL_i.p3.Z;
                                polyAreaLoad.Component = PAL_i.dir.t;

                                int polyAreaLoadProcResult = axLoads.AddLoadPanelPolyArea(polyLines, ref polyAreaLoad);
                                if (polyAreaLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(polyAreaLoadProcResult), "Loadcase", "Load Panel PolyArea Load(s) have not been created.");
                            }
                        }
                        else if (PAL_i.loadPanel != null)
                        {
                            // One linear load per panel ID of the referenced panel.
                            for (int i = 0; i < PAL_i.loadPanel.axisid.Count; i++)
                            {
                                RLoadPanelLinear_V162 polyAreaLoad = new RLoadPanelLinear_V162();

                                polyAreaLoad.DistributionType = PAL_i.distrType.t;
                                polyAreaLoad.LoadCaseId = loadcaseID;
                                polyAreaLoad.WindowLoad = PAL_i.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                polyAreaLoad.LoadPanelId = PAL_i.loadPanel.axisid[i];
                                polyAreaLoad.LoadDistributionType = PAL_i.loadDistrType.t;

                                // Constant: only the three intensities are set; the points and the
                                // component keep their defaults.
                                if (polyAreaLoad.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                                {
                                    polyAreaLoad.P1 = PAL_i.int1;
                                    polyAreaLoad.P2 = PAL_i.int2;
                                    polyAreaLoad.P3 = PAL_i.int3;

                                    int polyAreaLoadProcResult = axLoads.AddLoadPanelLinear_V162(ref polyAreaLoad);
                                    if (polyAreaLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(polyAreaLoadProcResult), "Loadcase", "Load Panel Constant Area Load(s) have not been created.");
                                }
                                else
                                {
                                    // Non-constant: intensities, three reference points and the
                                    // direction component.
                                    polyAreaLoad.P1 = PAL_i.int1;
                                    polyAreaLoad.P2 = PAL_i.int2;
                                    polyAreaLoad.P3 = PAL_i.int3;
                                    polyAreaLoad.x1 = PAL_i.p1.X;
                                    polyAreaLoad.y1 = PAL_i.p1.Y;
                                    polyAreaLoad.z1 = PAL_i.p1.Z;
                                    polyAreaLoad.x2 = PAL_i.p2.X;
                                    polyAreaLoad.y2 = PAL_i.p2.Y;
                                    polyAreaLoad.z2 = PAL_i.p2.Z;
                                    polyAreaLoad.x3 = PAL_i.p3.X;
                                    polyAreaLoad.y3 = PAL_i.p3.Y;
                                    polyAreaLoad.z3 = PAL_i.p3.Z;
                                    polyAreaLoad.Component = PAL_i.dir.t;

                                    int polyAreaLoadProcResult = axLoads.AddLoadPanelLinear_V162(ref polyAreaLoad);
                                    if (polyAreaLoadProcResult <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(polyAreaLoadProcResult), "Loadcase", "Load Panel Area Load(s) (over complete load panel) have not been created.");
                                }
                            }
                        }
                    }
                    #endregion

                    #region Adding Continous Line (PolyLine) Loads on load panels
                    // Entries may carry a polyline, axLines or both; each present part is sent.
                    foreach (Structs.AxDomainPanelPolyLineLoad PPLL_i in loadCase.Value.PPLL)
                    {
                        if (PPLL_i.polyline.Count > 0)
                        {
                            // The polyline form takes its normal vector straight from the input.
                            RLoadPanelPolyLine polyLine = new RLoadPanelPolyLine()
                            {
                                DistributionType = PPLL_i.distrType.t,
                                LoadCaseId = loadcaseID,
                                Nx = PPLL_i.normalVector.X,
                                Ny = PPLL_i.normalVector.Y,
                                Nz = PPLL_i.normalVector.Z,
                                pm1 = PPLL_i.startMoment,
                                pm2 = PPLL_i.endMoment,
                                px1 = PPLL_i.startIntensity.x,
                                py1 = PPLL_i.startIntensity.y,
                                pz1 = PPLL_i.startIntensity.z,
                                px2 = PPLL_i.endIntensity.x,
                                py2 = PPLL_i.endIntensity.y,
                                pz2 = PPLL_i.endIntensity.z
                            };

                            AxisVMLines3d polyLines = CurveListToAxisVMLines3d(PPLL_i.polyline);
                            int polyLineLoadProcRes = axLoads.AddLoadPanelPolyLine(polyLines, ref polyLine);
                            if (polyLineLoadProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(polyLineLoadProcRes), "Loadcase", "Load Panel PolyLine Load(s) have not been created on polyline.");
                        }

                        if (PPLL_i.axLines.Count > 0)
                        {
                            // Associated form: one struct is reused for every member, with
                            // MemberID the only field changed between calls.
                            RLoadDomainPolyAssoc_V161 polyLoad = new RLoadDomainPolyAssoc_V161()
                            {
                                DistributionType = PPLL_i.distrType.t,
                                LoadCaseId = loadcaseID,
                                pm1 = PPLL_i.startMoment,
                                pm2 = PPLL_i.endMoment,
                                px1 = PPLL_i.startIntensity.x,
                                py1 = PPLL_i.startIntensity.y,
                                pz1 = PPLL_i.startIntensity.z,
                                px2 = PPLL_i.endIntensity.x,
                                py2 = PPLL_i.endIntensity.y,
                                pz2 = PPLL_i.endIntensity.z
                            };

                            // Normal wrapped as an RPoint3d, the type the associated struct
                            // expects.
                            RPoint3d normalVector = new RPoint3d()
                            {
                                x = PPLL_i.normalVector.X,
                                y = PPLL_i.normalVector.Y,
                                z = PPLL_i.normalVector.Z
                            };
                            polyLoad.NormalVector = normalVector;

                            foreach (Structs.AxisLine axLine in PPLL_i.axLines)
                            {
                                foreach (var memberID in axLine.axisid_member)
                                {
                                    polyLoad.MemberID = memberID;

                                    int polyLoadRes = axLoads.AddDomainPolyAssoc_V161(ref polyLoad);
                                    if (polyLoadRes <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(polyLoadRes), "Loadcase", $"Load Panel PolyLine Load(s) have not been created on structural member #{memberID}.");

                                }

                            }
                        }
                    }
                    #endregion

                    #region Adding Continous Line (PolyLine) Loads on domains
                    // Domain version: the normal comes from a model element when one is given, and
                    // from the input only as a fallback.
                    foreach (Structs.AxDomainPanelPolyLineLoad DPLL_i in loadCase.Value.DPLL)
                    {
                        if (DPLL_i.polyline.Count > 0)
                        {
                            RLoadDomainPolyLine polyLine = new RLoadDomainPolyLine()
                            {
                                DistributionType = DPLL_i.distrType.t,
                                LoadCaseId = loadcaseID
                            };

                            RPoint3d normalVector = new RPoint3d();
                            bool normalFound = false;

                            // Three sources are checked in turn and each later hit overwrites the
                            // earlier one, so the priority is mesh surface, then mesh domain, then
                            // domain input. Only the first ID of each list is used. Example: a
                            // mesh with domain 3 and surface 8 ends with the normal of surface 8.
                            if (DPLL_i.domain.polyline != null && DPLL_i.domain.axisid_domain.Count > 0)
                            {
                                axDomains[DPLL_i.domain.axisid_domain[0]].GetNormalVector(ref normalVector);
                                polyLine.Nx = normalVector.x;
                                polyLine.Ny = normalVector.y;
                                polyLine.Nz = normalVector.z;
                                normalFound = true;
                            }

                            if (DPLL_i.mesh != null && DPLL_i.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[DPLL_i.mesh.axisid_domain[0]].GetNormalVector(ref normalVector);
                                polyLine.Nx = normalVector.x;
                                polyLine.Ny = normalVector.y;
                                polyLine.Nz = normalVector.z;
                                normalFound = true;
                            }

                            if (DPLL_i.mesh != null && DPLL_i.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[DPLL_i.mesh.axisid_meshSurface[0]].GetNormalVector(ref normalVector);
                                polyLine.Nx = normalVector.x;
                                polyLine.Ny = normalVector.y;
                                polyLine.Nz = normalVector.z;
                                normalFound = true;
                            }

                            // The input normal is used only when no element supplied one.
                            if (!normalFound)
                            {
                                polyLine.Nx = DPLL_i.normalVector.X;
                                polyLine.Ny = DPLL_i.normalVector.Y;
                                polyLine.Nz = DPLL_i.normalVector.Z;
                            }

                            polyLine.pm1 = DPLL_i.startMoment;
                            polyLine.pm2 = DPLL_i.endMoment;
                            polyLine.px1 = DPLL_i.startIntensity.x;
                            polyLine.py1 = DPLL_i.startIntensity.y;
                            polyLine.pz1 = DPLL_i.startIntensity.z;
                            polyLine.px2 = DPLL_i.endIntensity.x;
                            polyLine.py2 = DPLL_i.endIntensity.y;
                            polyLine.pz2 = DPLL_i.endIntensity.z;

                            // The polyline becomes AxisVM lines and is sent with the struct; a
                            // failure is reported once per entry.
                            AxisVMLines3d polyLines = CurveListToAxisVMLines3d(DPLL_i.polyline);
                            int polyLineLoadProcRes = axLoads.AddDomainPolyLine(polyLines, ref polyLine);
                            if (polyLineLoadProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(polyLineLoadProcRes), "Loadcase", "Domain PolyLine Load(s) have not been created on polyline.");
                        }

                        // Same normal priority for the associated form.
                        if (DPLL_i.axLines.Count > 0)
                        {
                            RLoadDomainPolyAssoc_V161 polyLoad = new RLoadDomainPolyAssoc_V161()
                            {
                                DistributionType = DPLL_i.distrType.t,
                                LoadCaseId = loadcaseID
                            };

                            RPoint3d normVector = new RPoint3d();
                            bool normalFound = false;

                            if (DPLL_i.domain.polyline != null && DPLL_i.domain.axisid_domain.Count > 0)
                            {
                                axDomains[DPLL_i.domain.axisid_domain[0]].GetNormalVector(ref normVector);
                                polyLoad.NormalVector = normVector;
                                normalFound = true;
                            }

                            if (DPLL_i.mesh != null && DPLL_i.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[DPLL_i.mesh.axisid_domain[0]].GetNormalVector(ref normVector);
                                polyLoad.NormalVector = normVector;
                                normalFound = true;
                            }

                            if (DPLL_i.mesh != null && DPLL_i.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[DPLL_i.mesh.axisid_meshSurface[0]].GetNormalVector(ref normVector);
                                polyLoad.NormalVector = normVector;
                                normalFound = true;
                            }

                            if (!normalFound)
                            {
                                RPoint3d normalVector = new RPoint3d()
                                {
                                    x = DPLL_i.normalVector.X,
                                    y = DPLL_i.normalVector.Y,
                                    z = DPLL_i.normalVector.Z
                                };
                                polyLoad.NormalVector = normalVector;
                            }

                            polyLoad.pm1 = DPLL_i.startMoment;
                            polyLoad.pm2 = DPLL_i.endMoment;
                            polyLoad.px1 = DPLL_i.startIntensity.x;
                            polyLoad.py1 = DPLL_i.startIntensity.y;
                            polyLoad.pz1 = DPLL_i.startIntensity.z;
                            polyLoad.px2 = DPLL_i.endIntensity.x;
                            polyLoad.py2 = DPLL_i.endIntensity.y;
                            polyLoad.pz2 = DPLL_i.endIntensity.z;

                            // One call per structural member ID across all axLines.
                            foreach (Structs.AxisLine axLine in DPLL_i.axLines)
                            {
                                foreach (var memberID in axLine.axisid_member)
                                {
                                    polyLoad.MemberID = memberID;

                                    int polyLoadRes = axLoads.AddDomainPolyAssoc_V161(ref polyLoad);
                                    if (polyLoadRes <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(polyLoadRes), "Loadcase", $"Domain PolyLine Load(s) have not been created on structural member #{memberID}.");

                                }

                            }
                        }
                    }
                    #endregion

                    #region Adding Snow Load
                    // Snow entries create their own load cases through CreateSnowCases_V171 from
                    // prefix, separate from the case found at the top of this loop.
                    foreach (Structs.AxSnowLoad SL_i in loadCase.Value.SL)
                    {
                        // EC1 and related, exceptional load can not be created automatically without s_Ad-value
                        ENationalDesignCode NDC_snow = axModel.Settings.NationalDesignCode;
                        // For the listed codes a zero s_Ad means the exceptional snow cases cannot
                        // be made. A note is reported, but the snow cases are still requested
                        // below.
                        if ((NDC_snow == ENationalDesignCode.NDC_EN_1991_1_3_2003_SBA ||
                            NDC_snow == ENationalDesignCode.ECN_EN1998_1_NA ||
                            NDC_snow == ENationalDesignCode.ECN_EUROCODE) &&
                            SL_i.s_Ad == 0)

                            AddError(null, "Snow Load", $"Exceptional snow loadcases has not been defined in lack of user input for s_Ad (design value of exceptional snow load on the ground).");


                        // Values are copied from the input; some are then replaced according to
                        // the model's national design code.
                        RSnowLoadParams_V171 snowPars = new RSnowLoadParams_V171()
                        {
                            a = SL_i.a,
                            C_e = SL_i.c_e,
                            C_t = SL_i.c_t,
                            C_esl = SL_i.c_esl,
                            s_k = SL_i.s_k,
                            s_Ad = SL_i.s_Ad,
                            P_n = SL_i.p_n,
                            V = SL_i.v,
                            mu1_0 = SL_i.mu1_0,
                            Zone = SL_i.zone
                        };

                        // For this code a, C_e and C_t are forced to fixed values, whatever the
                        // input holds.
                        if (NDC_snow == ENationalDesignCode.NDC_Indian_IS_875_1987)
                        {
                            snowPars.a = 200.0;
                            snowPars.C_e = 1;
                            snowPars.C_t = 1;
                        }

                        // Code-specific extras: each block fills fields only for its own design
                        // code, and for other codes extraParams is not read.
                        if (SL_i.extraParams != null)
                        {
                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP)
                                snowPars.Iw = SL_i.extraParams.iw_RO;

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL)
                            {
                                snowPars.CountyName_NO = SL_i.extraParams.countyName_NO;
                                snowPars.MunicipalityName_NO = SL_i.extraParams.municipalityName_NO;
                                snowPars.sk0 = SL_i.extraParams.sk0_NO;
                                snowPars.Hg = SL_i.extraParams.hg_NO;
                                snowPars.Deltask = SL_i.extraParams.deltask_NO;
                                snowPars.sk_maks = SL_i.extraParams.sk_maks_NO;
                            }

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                            {
                                snowPars.LargeRoofSIA = SL_i.extraParams.largeRoof_SIA ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                // customMaxSize_SIA picks the custom-size mode; otherwise the
                                // formula mode is used.
                                snowPars.LargeRoofModeSIA = SL_i.extraParams.customMaxSize_SIA ? ELargeRoofModeSIA.LRM_CUSTOM_MAX_SIZE : ELargeRoofModeSIA.LRM_SIZE_FORMULA;
                                snowPars.MaxSizeSIA = SL_i.extraParams.maxSize_SIA;
                            }
                        }
                        else
                        {
                            // Without extras, these three codes get a note that their specific
                            // parameters are missing; the send still goes ahead.
                            if (NDC_snow == ENationalDesignCode.NDC_CP5_2012_NP ||
                                NDC_snow == ENationalDesignCode.NDC_NTA_8800_2012_NSL ||
                                NDC_snow == ENationalDesignCode.NDC_SIA_261_2003)

                                AddError(null, "Snow Load", $"NDC specific parameters need to be defined for snow load in case of the current national design code.");
                        }

                        // Panel snow is attempted only after this call succeeds.
                        int snowLoadProcRes = axLoadcases.CreateSnowCases_V171(SL_i.prefix, ref snowPars);
                        if (snowLoadProcRes <= 0)
                            AddError(Converter.GetErrorEnumMember<ELoadCasesError>(snowLoadProcRes), "Loadcase", "Snow Loadcases have not been created.");
                        else
                        {
                            // Only positive panel IDs are collected; panels that failed to be
                            // created have no ID in axisid.
                            List<int> index_tivuw = new List<int>();
                            foreach (Structs.AxLoadPanel axlp in SL_i.loadpanelList)
                            {
                                foreach (var axid in axlp.axisid)
                                    if (axid > 0) index_tivuw.Add(axid);
                            }

                            Array loadPanelIdArray = index_tivuw.ToArray();
                            // Snow is applied on the collected panels using the roof type from the
                            // input.
                            int appLoadProcRes = axLoads.CreateSnowLoadOnLoadPanels(SL_i.roofType.t, loadPanelIdArray);
                            if (appLoadProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(appLoadProcRes), "Loadcase", "Snow Load(s) have not been created.");
                        }
                    }
                    #endregion

                    #region Adding Wind Load
                    // Wind uses the model-wide axWindLoad object; the parameters set here apply to
                    // the substructures and cases created for this entry.
                    foreach (Structs.AxWindLoad WL_i in loadCase.Value.WL)
                    {
                        // continue skips only this wind entry; later entries are checked again.
                        if (axWindLoad.CodeAllowed == ELongBoolean.lbFalse)
                        {
                            AddError(null, "", $"Wind load can not be defined for the current national design code {axSettings.NationalDesignCode}");
                            continue;
                        }

                        RWindLoadParams_V171 windPars = new RWindLoadParams_V171()
                        {
                            a = WL_i.a,
                            v_b0 = WL_i.v_b0,
                            c_season = WL_i.c_season,
                            TerrainCategoryDifferent = WL_i.terrainCategoryDifferent ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            TerrainCat_Xp = (ETerrainCategory)WL_i.terrainCategory_plusX,
                            CustomDirectionalFactors = WL_i.customDirectionalFactors ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            c_o = WL_i.c_o,
                            Iw = WL_i.iw,
                            Zone = WL_i.zone,
                            AltitudeFactor = WL_i.altitudeFactor,
                            TurbulenceFactor = WL_i.turbulenceFactor,
                            LoadCasePerSubStruct = WL_i.separateLCsForSubstructs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                        };

                        // Without custom factors, all four directional factors are set to 1.
                        if (WL_i.customDirectionalFactors)
                        {
                            windPars.c_dir_xp = WL_i.directionFactor_plusX;
                            windPars.c_dir_xm = WL_i.directionFactor_minusX;
                            windPars.c_dir_yp = WL_i.directionFactor_plusY;
                            windPars.c_dir_ym = WL_i.directionFactor_minusY;
                        }
                        else
                        {
                            windPars.c_dir_xp = 1;
                            windPars.c_dir_xm = 1;
                            windPars.c_dir_yp = 1;
                            windPars.c_dir_ym = 1;
                        }

                        // With one terrain category for all sides, the plusX value is copied to
                        // the other three. Example: plusX = 2 gives all four fields the category
                        // cast from 2.
                        if (WL_i.terrainCategoryDifferent)
                        {
                            windPars.TerrainCat_Xm = (ETerrainCategory)WL_i.terrainCategory_minusX;
                            windPars.TerrainCat_Yp = (ETerrainCategory)WL_i.terrainCategory_plusY;
                            windPars.TerrainCat_Ym = (ETerrainCategory)WL_i.terrainCategory_minusY;
                        }
                        else
                        {
                            windPars.TerrainCat_Xm = (ETerrainCategory)WL_i.terrainCategory_plusX;
                            windPars.TerrainCat_Yp = (ETerrainCategory)WL_i.terrainCategory_plusX;
                            windPars.TerrainCat_Ym = (ETerrainCategory)WL_i.terrainCategory_plusX;
                        }

                        // Set before the substructures are added and before CreateWindCases runs.
                        axWindLoad.Params_V171 = windPars;

                        // Each substructure gets its own parameter record and its own panel IDs.
                        foreach (AxWindSubstructure WS_i in WL_i.substructures)
                        {
                            RWindSubStructParams windSubstPars = new RWindSubStructParams()
                            {
                                Name = WS_i.name,
                                RoofType = WS_i.roofType.t,
                                IsRelativeElevation = WS_i.isRelativeElevation ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                            };

                            // Internal pressure is set only for the roof types listed here; for
                            // other types it keeps the struct default, which the Mu/cpi choice
                            // below then reads.
                            if (WS_i.roofType.t == EWindStructureRoofType.FLAT_ROOF
                                || WS_i.roofType.t == EWindStructureRoofType.WSRT_MonoPitchRoof
                                || WS_i.roofType.t == EWindStructureRoofType.WSRT_DuopitchRoof
                                || WS_i.roofType.t == EWindStructureRoofType.WSRT_ReversePitchRoof
                                || WS_i.roofType.t == EWindStructureRoofType.WSRT_TripitchRoof)
                            {
                                windSubstPars.InternalPressure = WS_i.internalPressure.t;
                            }
                            // Torsion and friction for every roof type except the two listed; a
                            // custom friction value only with the user-defined friction option.
                            if (WS_i.roofType.t != EWindStructureRoofType.WST_CANOPY &&
                                WS_i.roofType.t != EWindStructureRoofType.WSRT_UnClosedSpecialRoofs)
                            {
                                windSubstPars.TorsionalEffect = WS_i.torsionalEffect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                windSubstPars.FricionEffect = WS_i.frictionEffect.t;
                                if (WS_i.frictionEffect.t == ERoofFrictionEffect.RFE_USER_DEFINED)
                                    windSubstPars.CustomFriction = WS_i.customFriction;
                            }
                            if (WS_i.isRelativeElevation)
                            {
                                windSubstPars.RelativeElevation = WS_i.relativeElevation;
                            }
                            // Multi-span settings apply to the two canopy types only; the span
                            // direction maps XYD_X to the X direction and anything else to Y.
                            if (WS_i.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH ||
                                WS_i.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH)
                            {
                                windSubstPars.IsMultiSpan = WS_i.isMultiSpan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                if (WS_i.isMultiSpan)
                                {
                                    windSubstPars.MultiSpanPos = WS_i.multiSpanPos.t;

                                    windSubstPars.MultiSpanDir = WS_i.xyDirection.t == EXYDirection.XYD_X ? ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_X : ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y;
                                }
                            }
                            // Flat-roof edge type and parameter only for flat roofs.
                            if (WS_i.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                            {
                                windSubstPars.FlatRoofEdgeType = WS_i.flatRoofEdgeType.t;
                                windSubstPars.FlatRoofEdgeParam = WS_i.flatRoofEdgeParam;
                            }
                            if (WS_i.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                            {
                                windSubstPars.Solidity = WS_i.solidity;
                            }
                            // The four mu_cpi_blockage values are reused: as blockage for canopies
                            // and freestanding walls, otherwise as opening factors or internal
                            // pressure coefficients according to the internal pressure mode. With
                            // any other mode they are not sent.
                            if (WS_i.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH ||
                                WS_i.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH ||
                                WS_i.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                            {
                                windSubstPars.Blockage_Xp = WS_i.mu_cpi_blockage_Xplus;
                                windSubstPars.Blockage_Xm = WS_i.mu_cpi_blockage_Xminus;
                                windSubstPars.Blockage_Yp = WS_i.mu_cpi_blockage_Yplus;
                                windSubstPars.Blockage_Ym = WS_i.mu_cpi_blockage_Yminus;
                            }
                            else
                            {
                                if (windSubstPars.InternalPressure == ERoofInternalPressure.RIP_OPENING)
                                {
                                    windSubstPars.Mu_Xp = WS_i.mu_cpi_blockage_Xplus;
                                    windSubstPars.Mu_Xm = WS_i.mu_cpi_blockage_Xminus;
                                    windSubstPars.Mu_Yp = WS_i.mu_cpi_blockage_Yplus;
                                    windSubstPars.Mu_Ym = WS_i.mu_cpi_blockage_Yminus;
                                }
                                else if (windSubstPars.InternalPressure == ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS)
                                {
                                    windSubstPars.cpi_Xp = WS_i.mu_cpi_blockage_Xplus;
                                    windSubstPars.cpi_Xm = WS_i.mu_cpi_blockage_Xminus;
                                    windSubstPars.cpi_Yp = WS_i.mu_cpi_blockage_Yplus;
                                    windSubstPars.cpi_Ym = WS_i.mu_cpi_blockage_Yminus;
                                }
                            }

                            // Only positive panel IDs go into the substructure.
                            List<int> fin = new List<int>();
                            foreach (Structs.AxLoadPanel axlp in WS_i.loadpanelList)
                            {
                                foreach (var axid in axlp.axisid)
                                    if (axid > 0) fin.Add(axid);
                            }

                            // Returns the new substructure index, or a zero or negative
                            // EWindLoadError code.
                            int windSubstAddProcRes = axWindLoad.Add(windSubstPars, fin.ToArray());
                            if (windSubstAddProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EWindLoadError>(windSubstAddProcRes), "Wind load", $"Wind Load Substructure called {WS_i.name} have not been created."); 
                            else
                            {
                                AxisVMWindSubStructure windSubstructure = axWindLoad[windSubstAddProcRes];
                            }
                        }

                        // Wind cases are created once per entry, after all its substructures are
                        // added.
                        int windLoadProcRes = axWindLoad.CreateWindCases();
                        if (windLoadProcRes <= 0)
                            AddError(Converter.GetErrorEnumMember<EWindLoadError>(windLoadProcRes), "Wind load", "Wind Loadcases have not been created.");
                    }
                    #endregion

                    #region Moving load
                    // isBeamLoad selects a moving load along beams or one across domains or
                    // panels. Each builds its own object, fills an item table, sets path and mode,
                    // then registers it.
                    foreach (Structs.AxMovingLoad ML_i in loadCase.Value.ML)
                    {
                        if (ML_i.isBeamLoad)
                        {
                            // New object from the object creator, cast to the beam-specific type.
                            AxisVMMovingLoadOnBeam axMovLoadBeam = (AxisVM.AxisVMMovingLoadOnBeam) axObjectCreator.NewMovingLoadOnBeam();

                            // prepare concentrated loads on beam items
                            foreach(Structs.AxConcMovingLoadOnBeamItem AxCMLOB in ML_i.concLoadsOnBeams)
                            {
                                // Each concentrated item becomes a V181 item tagged
                                // ltConcentratedLoad, the tag telling which payload the item
                                // holds.
                                RConcentratedMovingLoadOnBeam_V181 rConcMovLoadOnBeamItem = new RConcentratedMovingLoadOnBeam_V181()
                                {
                                    SystemGL = AxCMLOB.system.t,
                                    UserEccY = AxCMLOB.eccY,
                                    UserEccZ = AxCMLOB.eccZ,
                                    Position = AxCMLOB.position,
                                    Fx = AxCMLOB.forces.x,
                                    Fy = AxCMLOB.forces.y,
                                    Fz = AxCMLOB.forces.z,
                                    Mx = AxCMLOB.moments.x,
                                    My = AxCMLOB.moments.y,
                                    Mz = AxCMLOB.moments.z
                                };

                                RMovingLoadOnBeamItem_V181 movLoadOnBeamItem = new RMovingLoadOnBeamItem_V181() 
                                { 
                                    ItemType = ELoadType.ltConcentratedLoad, 
                                    Concentrated = rConcMovLoadOnBeamItem 
                                };

                                // A failed item is reported and the remaining items are still
                                // added.
                                int concLoadOnBeamItemProcRes = axMovLoadBeam.AddItem_V181(ref movLoadOnBeamItem);
                                if (concLoadOnBeamItemProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(concLoadOnBeamItemProcRes), "Moving load", "Concentrated moving load on beam have not been added to the table."); 
                            }

                            foreach (Structs.AxDistrMovingLoadOnBeamItem AxDMLOB in ML_i.distrLoadsOnBeams)
                            {
                                // Distributed items: start and end positions and intensities, with
                                // the distribution type from the input, tagged ltDistributedLoad.
                                RDistributedMovingLoadOnBeam_V181 rDMLOB = new RDistributedMovingLoadOnBeam_V181()
                                {
                                    SystemGL = AxDMLOB.system.t,
                                    DistributionType = AxDMLOB.distrType.t,
                                    UserEccY = AxDMLOB.eccY,
                                    UserEccZ = AxDMLOB.eccZ,
                                    Position1 = AxDMLOB.position1,
                                    Fx1 = AxDMLOB.intensity1.x,
                                    Fy1 = AxDMLOB.intensity1.y,
                                    Fz1 = AxDMLOB.intensity1.z,
                                    Position2 = AxDMLOB.position2,
                                    Fx2 = AxDMLOB.intensity2.x,
                                    Fy2 = AxDMLOB.intensity2.y,
                                    Fz2 = AxDMLOB.intensity2.z
                                };

                                RMovingLoadOnBeamItem_V181 movLoadOnBeamItem = new RMovingLoadOnBeamItem_V181()
                                {
                                    ItemType = ELoadType.ltDistributedLoad,
                                    Distributed = rDMLOB
                                };

                                int DistribLoadOnBeamItemProcRes = axMovLoadBeam.AddItem_V181(ref movLoadOnBeamItem);
                                if (DistribLoadOnBeamItemProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(DistribLoadOnBeamItemProcRes), "Moving load", "Distributed moving load on beam have not been added to the table."); 
                            }

                            // Add path
                            List<int> lineArray = new List<int>();
                            // Line IDs form the path; the points of those lines are collected to
                            // find the start and end nodes.
                            List<int> pointArray = new List<int>();
                            foreach (Structs.AxisLine axisLine in ML_i.axLines)
                            {
                                lineArray.AddRange(axisLine.axisid_line);
                                pointArray.AddRange(axisLine.axisid_point);
                            }
                            // Coordinates go into the shared AxisPointCoords buffer in the order
                            // of pointArray.
                            int lineArrayCoordGetRes = axNodes.BulkGetCoord(pointArray.ToArray(), ref AxisPointCoords);
                            if (lineArrayCoordGetRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EGeneralError>(lineArrayCoordGetRes), "Moving load", "Getting node coordinates of the moving load path has failed.");

                            // 0 means 'not found yet'; a node that is never matched reaches
                            // SetPath as 0.
                            int axPoint1ID = 0;
                            int axPoint2ID = 0;

                            int pos = 0;

                            // Each coordinate is compared with the start and end points by exact
                            // Point3d equality, so coordinates that differ even slightly do not
                            // match; pos indexes pointArray. Example: pointArray [10, 11, 12] with
                            // the start at index 0 and the end at index 2 gives axPoint1ID = 10
                            // and axPoint2ID = 12.
                            if (AxisPointCoords != null)
                            {
                                foreach (RPoint3d coord in AxisPointCoords)
                                {
                                    Point3d rPoint = new Point3d(coord.x, coord.y, coord.z);
                                    // else-if: a point equal to both start and end fills only the
                                    // start.
                                    if (axPoint1ID == 0 && rPoint.Equals(ML_i.startPoint))
                                        axPoint1ID = pointArray[pos];
                                    else if (axPoint2ID == 0 && rPoint.Equals(ML_i.endPoint))
                                        axPoint2ID = pointArray[pos];

                                    if (axPoint1ID > 0 && axPoint2ID > 0)
                                        break;

                                    pos++;
                                }
                            }

                            int setPathProcRes = axMovLoadBeam.SetPath(lineArray.ToArray(), axPoint1ID, axPoint2ID);
                            if (setPathProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(setPathProcRes), "Moving load", "Path of moving load on beam have not been set."); 

                            // Additional settings
                            axMovLoadBeam.LoadCaseId = loadcaseID;
                            axMovLoadBeam.RunningMode = ML_i.runningMode.t;
                            axMovLoadBeam.StructureMode = ML_i.structureMode.t;

                            // Custom positions replace the automatic steps; otherwise stepsOneWay
                            // sets the step count.
                            if (ML_i.customPositions)
                            {
                                int positsSetProcRes = axMovLoadBeam.SetPositions(ML_i.positions.ToArray());
                                if (positsSetProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(positsSetProcRes), "Moving load", "Custom positions for moving load on beam have not been set."); 
                            }
                            else
                            {
                                axMovLoadBeam.Steps = ML_i.stepsOneWay;
                            }
                            // Registered after all settings, so the stored moving load carries
                            // them.
                            int movLoadOnBeamAddProcRes = axMovingLoads.AddMovingLoadOnBeam(axMovLoadBeam);
                            if (movLoadOnBeamAddProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(movLoadOnBeamAddProcRes), "Moving load", "Moving load on beam have not been created."); 
                        }
                        else // load on domain
                        {
                            // Domain moving load: items, path points and the points that pick the
                            // domains or panels it crosses.
                            AxisVMMovingLoadOnDomain axMovLoadDomain = (AxisVM.AxisVMMovingLoadOnDomain) axObjectCreator.NewMovingLoadOnDomain();

                            // prepare loads on domain items
                            foreach (Structs.AxMovingLoadOnDomainItem AxMLOD in ML_i.loadsOnDomains)
                            {

                                // All items share the entry's coordinate system. The force goes to
                                // one component chosen by direction; directions other than X, Y
                                // and Z send no force.
                                RMovingLoadOnDomainItem movLoadOnDomainItem = new RMovingLoadOnDomainItem()
                                {
                                    SystemGL = ML_i.systemD.t,
                                    Position = AxMLOD.position,
                                    a = AxMLOD.loadLength_a,
                                    b = AxMLOD.loadWidth_b,
                                    u = AxMLOD.vehicleGauge_u,
                                };

                                switch (ML_i.direction.t)
                                {
                                    case EAxis.A_X:
                                        movLoadOnDomainItem.Fx = AxMLOD.force;
                                        break;
                                    case EAxis.A_Y:
                                        movLoadOnDomainItem.Fy = AxMLOD.force;
                                        break;
                                    case EAxis.A_Z:
                                        movLoadOnDomainItem.Fz = AxMLOD.force;
                                        break;
                                    default:
                                        break;
                                }

                                int movLoadOnDomainItemProcRes = axMovLoadDomain.AddItem(ref movLoadOnDomainItem);
                                if (movLoadOnDomainItemProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(movLoadOnDomainItemProcRes), "Moving load", "Moving load on domain have not been added to the table."); 
                            }

                            // Path points converted from Rhino to AxisVM points, in order.
                            List<RPoint3d> rPath = new List<RPoint3d>();
                            foreach (Point3d rhPt in ML_i.path)
                            {
                                RPoint3d rt = new RPoint3d()
                                {
                                    x = rhPt.X,
                                    y = rhPt.Y,
                                    z = rhPt.Z
                                };
                                rPath.Add(rt);
                            }

                            // Only GH_Vector entries are used to pick domains or panels; any other
                            // goo type in the list is dropped.
                            List<RPoint3d> axDomainsOrPanels = new List<RPoint3d>();
                            foreach (IGH_Goo axDOP in ML_i.axDomainsOrPanels)
                            {
                                if (axDOP is GH_Vector )
                                {
                                    GH_Vector gh_V = (GH_Vector) axDOP;
                                    RPoint3d ax_pt = new RPoint3d()
                                    {
                                        x = gh_V.Value.X,
                                        y = gh_V.Value.Y,
                                        z = gh_V.Value.Z
                                    };
                                    axDomainsOrPanels.Add(ax_pt);
                                }
                            }

                            // Path and domain/panel points are sent together.
                            int pathSetProcRes = axMovLoadDomain.SetPath(rPath.ToArray(), axDomainsOrPanels.ToArray());
                            if (pathSetProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(pathSetProcRes), "Moving load", "Path of moving load on domain have not been set.");

                            // Additional settings
                            axMovLoadDomain.ConcentratedLoad = ML_i.areDomainLoadsConcentrated ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            axMovLoadDomain.LoadCaseId = loadcaseID;
                            axMovLoadDomain.RunningMode = ML_i.runningMode.t;
                            axMovLoadDomain.StructureMode = ML_i.structureMode.t;
                            // Same choice between custom positions and step count as for beams.
                            if (ML_i.customPositions)
                            {
                                int positsSetProcRes = axMovLoadDomain.SetPositions(ML_i.positions.ToArray());
                                if (positsSetProcRes <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(positsSetProcRes), "Moving load", "Custom positions for moving load on domain have not been set."); 
                            }
                            else
                            {
                                axMovLoadDomain.Steps = ML_i.stepsOneWay;
                            }
                            int movLoadOnDomainAddProcRes = axMovingLoads.AddMovingLoadOnDomain(axMovLoadDomain);
                            if (movLoadOnDomainAddProcRes <= 0)
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(movLoadOnDomainAddProcRes), "Moving load", "Moving load on domain have not been created."); 

                        }
                    }
                    #endregion

                    #region Adding Surface Edge Loads
                    // Edge loads need a mesh and an intensity vector; entries without either are
                    // skipped.
                    foreach (Structs.AxSurfaceEdgeLoad SEL_i in loadCase.Value.SEL)
                        if (SEL_i.mesh != null && SEL_i.intensities != null)
                        {
                            // gathering up surface ids
                            List<int> surfIDs = new List<int>();
                            if (SEL_i.mesh != null)
                            {
                                surfIDs.AddRange(SEL_i.mesh.axisid_meshSurface);
                                // With no surfaces, the message tells whether the mesh carried
                                // domains, which cannot take this load, or nothing usable; no load
                                // is sent.
                                if (SEL_i.mesh.axisid_meshSurface.Count == 0)
                                {
                                    if (SEL_i.mesh.axisid_domain.Count > 0)
                                        AddError(null, "Surface Edge Load", $"Surface Edge Load can not be created on AxMesh_Domains in LC '{loadCase.Value.lcName}'. Mesh must be transferred via the AxMesh_Surface input of the sender component.");
                                    else
                                        AddError(null, "Surface Edge Load", $"Surface Edge Load can not be created in LC '{loadCase.Value.lcName}'. No AxMesh_Surface is detected in the provided AxMesh input. Review the data.");
                                }
                            }

                            // creating the surface edge loads
                            foreach (int surfid in surfIDs)
                            {
                                // Only edge 1 is loaded: EdgeLoaded1 is set and the fields ending
                                // in 1 are filled, so the other edges keep their defaults.
                                RLoadSurfaceEdge edgeLoad = new RLoadSurfaceEdge();
                                edgeLoad.SurfaceId = surfid;
                                edgeLoad.LoadCaseId = loadcaseID;
                                edgeLoad.DistributionType1 = SEL_i.distrType.t;
                                edgeLoad.System1 = SEL_i.sys.t;

                                edgeLoad.EdgeLoaded1 = ELongBoolean.lbTrue;
                                edgeLoad.qx1 = SEL_i.intensities.x;
                                edgeLoad.qy1 = SEL_i.intensities.y;
                                edgeLoad.qz1 = SEL_i.intensities.z;

                                int edgeLoadProcResult = axLoads.AddSurfaceEdge(ref edgeLoad);
                                if (edgeLoadProcResult <= 0)
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(edgeLoadProcResult), "Loadcase", "Surface Edge Load(s) have not been created.");
                            }
                        }
                    #endregion
                }
            }
            // Returns the clones, in input order, of every case that got an ID.
            return loadlist_formatted;
        }
    }
}
