/*
 * Writes a list of load case descriptions into the open AxisVM model through the component's
 * shared AxisVM objects (axLoadcases, axLoads, axLoadPanels, axWindLoad, axMovingLoads and
 * others), and returns copies of the cases stamped with their AxisVM ids. For each non-null case,
 * LoadFill first finds or creates the load case by name, then walks that case's load lists in a
 * fixed order, building AxisVM records for the target elements and sending them. Most AxisVM calls
 * return an id or an error code, and a non-positive result is reported through AddError instead of
 * stopping the run, so one failing load does not block the rest. The load panel section runs
 * before the panel-based, snow and wind sections of the same case, rewrites the axisid lists of
 * the panel objects it is given, and clones every panel that got an id into lp_sent.
 */
using System;
using Grasshopper.Kernel;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel.Parameters;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        /// <summary>
        /// Creates the given load cases and all their loads in the AxisVM model.
        /// </summary>
        /// <param name="loadlist">The list of load cases to be created.</param>
        /// <returns>The load cases that have been created, with their AxisVM ids.</returns>
        public List<Structs.AxLoadCase> LoadFill(List<AxLoadCase> loadlist)
        {
            // Receives point data by reference from every AddSurfaceDistributeds call. The one
            // array is shared by all load cases and is not read anywhere else in this method.
            Array points = null;
            // Collects one clone per load case that resolved to a positive AxisVM id. Cases that
            // could not be created are left out, so the result can be shorter than loadlist, and
            // its order follows loadlist.
            List<Structs.AxLoadCase> loadcase_readback = new List<Structs.AxLoadCase>();
            // Id of the load case being filled. It is reassigned near the top of each iteration
            // before any load uses it, and the load records below copy it into their LoadCaseId
            // field.
            int lc_axisid_created = 0;
            // Limits the duplicate influence line note to a single message per LoadFill call, even
            // when several case names repeat.
            Boolean infline_msg_printed = false;
            // Entries are nullable load case structs, read through data.Value. A null entry is
            // skipped without any message and adds nothing to the result.
            foreach (var data in loadlist)
            {
                if (data == null)
                { continue; }
                int j;
                j = 0; //Searching for an available load case id.
                // AxisVM load case indices are 1-based, so names are compared for indices 1 to
                // Count. When nothing matches, the loop ends with j equal to Count + 1. For
                // example, with three cases named A, B and C, a case named B stops the loop at j =
                // 2, and a case named D runs it to j = 4.
                for (j = 1; j <= axLoadcases.Count; j++)
                {
                    // Matching uses exact, case-sensitive string equality on the name only. The
                    // case type is not compared, so an existing case with the same name is reused
                    // whatever its type.
                    if ((axLoadcases.Name[j].Equals(data.Value.lcName)))
                    {
                        break;
                    }
                }

                // No name matched, so a new load case is added. When a load group is attached, the
                // case is created inside that group's AxisVM id. Either Add call returns the new
                // id or a non-positive error code, and that value is checked below.
                if (j >= 1 + axLoadcases.Count)
                {
                    if (data.Value.axLG != null) lc_axisid_created = axLoadcases.AddWithGroup(data.Value.lcName, data.Value.lcType.t, data.Value.axLG.axisid);
                    else lc_axisid_created = axLoadcases.Add(data.Value.lcName, data.Value.lcType.t);
                }


                else
                {
                    // An existing case is reused under its current index. Loads sent now are added
                    // to whatever that case already holds in the model; nothing is cleared first.
                    lc_axisid_created = j;
                    // The reused case is moved into the requested load group only when its current
                    // group differs, so an unchanged group is not written again.
                    if (data.Value.axLG != null && axLoadcases.GroupID[j] != data.Value.axLG.axisid) axLoadcases.GroupID[j] = data.Value.axLG.axisid;
                    // Counts the non-null entries that share this case's name while both are
                    // influence line cases. A count above one means several influence line loads
                    // target the same AxisVM case. Processing of this case still continues after
                    // the note.
                    if (!infline_msg_printed && loadlist.Count(x => x != null && x.Value.lcName == data.Value.lcName && x.Value.lcType.t == ELoadCaseType.lctInfluenceLine && data.Value.lcType.t == ELoadCaseType.lctInfluenceLine) > 1)
                    {
                        // This note passes no enum member to AddError and does not stop the case
                        // from being filled.
                        AddError(null, "", $@"Note: it seems that more than one influence line loads are given for load case {data.Value.lcName}. AXISVM model is going to contain only the last influence line load. Others are automatically deleted.");
                        infline_msg_printed = true;
                    }
                }

                // Zero or a negative value is an error code. Converter maps it onto an
                // ELoadsCasesError member for the message, and none of this case's loads are sent,
                // because every load section sits in the else branch.
                if (lc_axisid_created <= 0)
                { AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lc_axisid_created), "Loadcase", $@"Load case have not been created."); }

                //--GETTING CREATED LOAD CASE ID--
                else //Load case has successfully been created in AxisVM
                {
                    // The AxisVM id and UID are written onto the input struct before cloning, so
                    // the copy returned to the caller carries both values.
                    data.Value.axisid = lc_axisid_created;
                    data.Value.axisUID = axLoadcases.UID[lc_axisid_created];
                    loadcase_readback.Add(data.Value.Clone());

                    //####REGION--NODAL LOADS####

                    foreach (var load in data.Value.NL)
                    {
                        // A reference object with a positive AxisVM id selects the
                        // reference-direction form. Only forces.x and moments.x are sent, together
                        // with that reference id, and one record is added per node id in the point
                        // list.
                        if (load.reference != null && load.reference.axisid > 0)
                        {
                            foreach (var node in load.points.axisid_point)
                            {
                                int lr;
                                var forceref = new RLoadNodalForce()
                                {
                                    Fx = load.forces.x,
                                    Mx = load.moments.x,
                                    LoadCaseId = lc_axisid_created,
                                    ReferenceId = load.reference.axisid,
                                    NodeId = node
                                };
                                // The initializer result is copied into a named local because
                                // AddNodalForce takes its record by ref. The same copy-then-send
                                // pattern recurs for most record types in this method.
                                RLoadNodalForce butts = forceref;
                                // AddNodalForce returns the new load id or a non-positive code.
                                // The code is mapped to an ELoadsError member for the message, and
                                // the loop moves on to the next node.
                                lr = axLoads.AddNodalForce(ref butts);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Nodal Load(s) have not been created (in reference direction).");
                            }
                        }
                        else if (load.forces.x != 0 || load.forces.y != 0 || load.forces.z != 0 || load.moments.x != 0 || load.moments.y != 0 || load.moments.z != 0)
                        {
                            // Reached only when no usable reference exists and at least one of the
                            // six components is non-zero. All six components go to every node.
                            // ReferenceId is 0 when no reference object is attached; otherwise it
                            // is the attached reference's non-positive id. A load with all
                            // components zero and no reference sends nothing and reports nothing.
                            if (load.reference == null || !(load.reference.axisid > 0))
                            {
                                foreach (var node in load.points.axisid_point)
                                {
                                    int lr;
                                    var forceref = new RLoadNodalForce()
                                    {
                                        Fx = load.forces.x,
                                        Fy = load.forces.y,
                                        Fz = load.forces.z,
                                        Mx = load.moments.x,
                                        My = load.moments.y,
                                        Mz = load.moments.z,
                                        LoadCaseId = lc_axisid_created,
                                        ReferenceId = load.reference?.axisid ?? 0,
                                        NodeId = node
                                    };
                                    RLoadNodalForce butts = forceref;
                                    lr = axLoads.AddNodalForce(ref butts);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Nodal Load(s) have not been created (from forces/moments).");
                                }
                            }
                        }
                    }

                    //####REGION--SUPPORT DISPLACEMENTS####

                    foreach (var supportdisplacement in data.Value.SD)
                    {
                        // The entry is skipped when all six values are exactly zero, so an empty
                        // displacement produces neither a call nor a message. Otherwise one record
                        // goes to every support id in the nodal support, and the three rotation
                        // values travel in the record's Fx, Fy and Fz fields.
                        if (!(supportdisplacement.displacements.x == 0 & supportdisplacement.displacements.y == 0 & supportdisplacement.displacements.z == 0 & supportdisplacement.rotations.x == 0 & supportdisplacement.rotations.y == 0 & supportdisplacement.rotations.z == 0))
                        {
                            foreach (var suppid in supportdisplacement.nodalSupport.axisid)
                            {
                                int lr;
                                var suppr = new RLoadSupportDisplacement()
                                {
                                    ex = supportdisplacement.displacements.x,
                                    ey = supportdisplacement.displacements.y,
                                    ez = supportdisplacement.displacements.z,
                                    Fx = supportdisplacement.rotations.x,
                                    Fy = supportdisplacement.rotations.y,
                                    Fz = supportdisplacement.rotations.z,
                                    LoadCaseId = lc_axisid_created,
                                    SupportId = suppid
                                };
                                RLoadSupportDisplacement nisett = suppr;
                                // Each support gets its own call and its own result check, so a
                                // failure on one support does not stop the others.
                                lr = axLoads.AddSupportDisplacement(ref nisett);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Support displacement load(s) have not been created.");
                            }
                        }
                    }

                    //####REGION--NODAL MASSES####

                    foreach (var nm in data.Value.NM)
                    {
                        // Only a mass with at least one non-zero component is sent. One record
                        // goes to each node id, and the error message names the node that failed.
                        if (!(nm.masses.x == 0 & nm.masses.y == 0 & nm.masses.z == 0))
                        {
                            foreach (var vec in nm.points.axisid_point)
                            {
                                RNodalMass d = new RNodalMass() { Node = vec, Mx = nm.masses.x, My = nm.masses.y, Mz = nm.masses.z };
                                // This record is passed by value, not by ref like most other
                                // loads, and the returned value is checked the same way.
                                int res = axLoads.AddNodalMass(d);
                                if (res <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(res), "Loadcase", $@"Nodal masse(s) have not been created on Node #{vec}.");
                            }
                        }
                    }

                    //####REGION--CONST DISTRUBUTED VOLUME FORCE####

                    foreach (var ddl in data.Value.DDL)
                    {
                        // Needs a mesh, a domain set, or both. The non-short-circuit | only
                        // combines two null checks here, so it gives the same result as ||. A zero
                        // intensity skips the entry silently.
                        if ((ddl.mesh != null) | (ddl.doma != null))
                        {
                            if (!(ddl.intensity == 0))
                            {
                                // Domain ids from the mesh and from the domain input are
                                // concatenated without removing duplicates, so an id present in
                                // both receives the load twice.
                                var domains = new List<int>();
                                if (ddl.mesh != null) domains.AddRange(ddl.mesh.axisid_domain);
                                if (ddl.doma != null) domains.AddRange(ddl.doma.axisid_domain);

                                foreach (var domain in domains)
                                {
                                    int lr;
                                    var vDomainConstant = new RLoadDomainConstant_V154()
                                    {
                                        DomainId = domain,
                                        LoadCaseId = lc_axisid_created,
                                        DistributionType = ddl.distrType.t,
                                        SystemGLR = ddl.sys.t,
                                        WindowLoad = ddl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                                    };
                                    RLoadDomainConstant_V154 pp = vDomainConstant;
                                    // Only the component matching the chosen axis receives the
                                    // intensity, and the other two are set to zero. For example,
                                    // direction A_Y with intensity -2.5 gives qx = 0, qy = -2.5
                                    // and qz = 0. An axis outside X, Y and Z leaves all three at
                                    // zero, and the record is still sent.
                                    if (ddl.direction.t == EAxis.A_X) pp.qx = ddl.intensity;
                                    else pp.qx = 0;
                                    if (ddl.direction.t == EAxis.A_Y) pp.qy = ddl.intensity;
                                    else pp.qy = 0;
                                    if (ddl.direction.t == EAxis.A_Z) pp.qz = ddl.intensity;
                                    else pp.qz = 0;
                                    // The window-load flag and distribution type come straight
                                    // from the input. Each domain is sent separately and checked
                                    // separately.
                                    lr = axLoads.AddDomainConstant_V154(ref pp);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Distributed Domain Load(s) have not been created.");
                                }
                            }
                        }
                    }

                    //####REGION--CONCENTRATED MEMBER LOAD####

                    foreach (var cll in data.Value.CLL)
                    {
                        // One record is sent per member id from the line input. When byRatio is
                        // set the position is negated: a ratio of 0.25 is sent as -0.25, while a
                        // distance of 1.5 stays 1.5. Every other byRatio position in this method
                        // uses the same sign convention.
                        foreach (var cllb in cll.lines.axisid_member)
                        {
                            int lr;
                            // Member records are addressed by MemberID and carry all six force and
                            // moment components in the chosen coordinate system. The error text
                            // includes the member id and the line type.
                            var cllf = new RLoadMemberConcentrated()
                            {
                                Position = cll.byRatio ? -1 * cll.position : cll.position,
                                MemberID = cllb,
                                LoadCaseId = lc_axisid_created,
                                Fgx = cll.forces.x,
                                Fgy = cll.forces.y,
                                Fgz = cll.forces.z,
                                Mgx = cll.moments.x,
                                Mgy = cll.moments.y,
                                Mgz = cll.moments.z,
                                SystemGLR = cll.system.t
                            };
                            RLoadMemberConcentrated kkl = cllf;
                            lr = axLoads.AddMemberConcentrated(ref kkl);
                            if (lr <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Member Concentrated Load(s) have not been created. Member ID: {cllb} ({cll.lines.lineType})");
                        }
                        // Edge ids are handled by the edge line type: beam edges use the beam
                        // record and rib edges the rib record. Edges of any other line type are
                        // skipped without a message.
                        foreach (var cllb in cll.edges.axisid_line)
                        {
                            if (cll.edges.lineType.t == ELineType.LT_BEAM)
                            {
                                int lr;
                                // The beam record mirrors the member record but is addressed by
                                // LineId instead of MemberID.
                                var cllf = new RLoadBeamConcentrated()
                                {
                                    Position = cll.byRatio ? -1 * cll.position : cll.position,
                                    LineId = cllb,
                                    LoadCaseId = lc_axisid_created,
                                    Fgx = cll.forces.x,
                                    Fgy = cll.forces.y,
                                    Fgz = cll.forces.z,
                                    Mgx = cll.moments.x,
                                    Mgy = cll.moments.y,
                                    Mgz = cll.moments.z,
                                    SystemGLR = cll.system.t
                                };
                                RLoadBeamConcentrated kkl = cllf;
                                lr = axLoads.AddBeamConcentrated(ref kkl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Beam Concentrated Load(s) have not been created on edge. Line ID: {cllb}");
                            }

                            if (cll.edges.lineType.t == ELineType.LT_RIB)
                            {
                                int lr;

                                var cllf = new RLoadRibConcentrated()
                                {
                                    Position = cll.byRatio ? -1 * cll.position : cll.position,
                                    LineId = cllb,
                                    LoadCaseId = lc_axisid_created,
                                    Fgx = cll.forces.x,
                                    Fgy = cll.forces.y,
                                    Fgz = cll.forces.z,
                                    Mgx = cll.moments.x,
                                    Mgy = cll.moments.y,
                                    Mgz = cll.moments.z,
                                    SystemGLR = cll.system.t
                                };
                                RLoadRibConcentrated kkl = cllf;
                                lr = axLoads.AddRibConcentrated(ref kkl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Rib Concentrated Load(s) have not been created. Line ID: {cllb}");
                            }
                        }
                    }

                    //####REGION--FAULT OR TENSION/COMPRESSION####

                    foreach (var lftc in data.Value.LFTC)
                    {
                        // isFault selects a length-fault load, where the value goes to DL, or a
                        // tension/compression load, where the value goes to P. In both cases only
                        // truss and beam lines are handled; other line types send nothing and
                        // report nothing.
                        if (lftc.isFault)
                        {
                            if (lftc.axLine.lineType.t == ELineType.LT_TRUSS)
                                foreach (var membid in lftc.axLine.axisid_line)
                                {
                                    int lr;
                                    // One record per line id. The fields are assigned after
                                    // construction instead of in an initializer, and the result is
                                    // then copied into a local for the ref call.
                                    var trussf = new RLoadTrussFault();
                                    trussf.LoadCaseId = lc_axisid_created;
                                    trussf.LineId = membid;
                                    trussf.DL = lftc.value;
                                    RLoadTrussFault bobo = trussf;
                                    lr = axLoads.AddTrussFault(ref bobo);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Truss Fault In Length load has not been created. Line ID: {membid}");
                                }

                            if (lftc.axLine.lineType.t == ELineType.LT_BEAM)
                                foreach (var membid in lftc.axLine.axisid_line)
                                {
                                    int lr;
                                    var beamof = new RLoadBeamFault();
                                    beamof.LoadCaseId = lc_axisid_created;
                                    beamof.LineId = membid;
                                    beamof.DL = lftc.value;
                                    RLoadBeamFault bobo = beamof;
                                    lr = axLoads.AddBeamFault(ref bobo);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Beam Fault In Length load has not been created. Line ID: {membid}");
                                }
                        }
                        else if (!lftc.isFault)
                        {
                            // A value on truss lines goes to the truss stress record, and the same
                            // value on beam lines goes to the beam stress record.
                            if (lftc.axLine.lineType.t == ELineType.LT_TRUSS)
                                foreach (var membid in lftc.axLine.axisid_line)
                                {
                                    int lr;
                                    var trussf = new RLoadTrussStress();
                                    trussf.LoadCaseId = lc_axisid_created;
                                    trussf.LineId = membid;
                                    trussf.P = lftc.value;
                                    RLoadTrussStress bobo = trussf;
                                    lr = axLoads.AddTrussStress(ref bobo);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Truss Stress (tension/compression) load has not been created. Line ID: {membid}");
                                }
                            if (lftc.axLine.lineType.t == ELineType.LT_BEAM)
                                foreach (var membid in lftc.axLine.axisid_line)
                                {
                                    int lr;
                                    var trussf = new RLoadBeamStress();
                                    trussf.LoadCaseId = lc_axisid_created;
                                    trussf.LineId = membid;
                                    trussf.P = lftc.value;
                                    RLoadBeamStress bobo = trussf;
                                    lr = axLoads.AddBeamStress(ref bobo);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Beam Stress (tension/compression) load has not been created. Line ID: {membid}");
                                }
                        }
                    }

                    // There are two mutually exclusive forms. When int1 or int2 is non-zero, the
                    // simple single-direction form is used and forcemoment1 and forcemoment2 are
                    // ignored. The extended six-component form applies only when both intensities
                    // are zero. If everything is zero, nothing is sent.
                    foreach (var dll in data.Value.DLL)
                    {
                        if (dll.int1 != 0 || dll.int2 != 0)
                        {
                            //Cube (edge) and/or bar (member) distributed load (extended)
                            foreach (var clm in dll.lines.axisid_member)
                            {
                                int lr;
                                // The simple form always spreads the load along the length and
                                // never marks it as trapezoidal, whatever dtype and trapezoid say
                                // in the input.
                                var dllf = new RLoadMemberDistributed()
                                {
                                    Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                    Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                    MemberID = clm,
                                    LoadCaseId = lc_axisid_created,
                                    DistributionType = EBeamRibDistributionType.LENGTH,
                                    Trapezoid = ELongBoolean.lbFalse
                                };
                                RLoadMemberDistributed kkl = dllf;
                                kkl.LoadCaseId = lc_axisid_created;
                                // The chosen axis receives int1 at the start and int2 at the end.
                                // A_X, A_Y and A_Z fill force components; A_XX and A_YY fill
                                // moment components. Any other axis falls through to the last
                                // branch, so A_ZZ and unexpected values both fill mz. Example:
                                // direction A_Y with int1 = 2 and int2 = 5 sets qy1 = 2 and qy2 =
                                // 5 and leaves the rest at zero.
                                if (dll.dir.t == EAxis.A_X)
                                {
                                    kkl.qx1 = dll.int1;
                                    kkl.qx2 = dll.int2;
                                }
                                else if (dll.dir.t == EAxis.A_Y)
                                {
                                    kkl.qy1 = dll.int1;
                                    kkl.qy2 = dll.int2;
                                }
                                else if (dll.dir.t == EAxis.A_Z)
                                {
                                    kkl.qz1 = dll.int1;
                                    kkl.qz2 = dll.int2;
                                }
                                else if (dll.dir.t == EAxis.A_XX)
                                {
                                    kkl.mx1 = dll.int1;
                                    kkl.mx2 = dll.int2;
                                }
                                else if (dll.dir.t == EAxis.A_YY)
                                {
                                    kkl.my1 = dll.int1;
                                    kkl.my2 = dll.int2;
                                }
                                else
                                {
                                    kkl.mz1 = dll.int1;
                                    kkl.mz2 = dll.int2;
                                }
                                // The coordinate system is set after the components. The completed
                                // record is then added, and one call is made per member.
                                kkl.SystemGLR = dll.system.t;
                                lr = axLoads.AddMemberDistributed(ref kkl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Member Distributed Load(s) have not been created. Member ID: {clm} ({dll.lines.lineType})");
                            }
                            // Edge ids become beam or rib records according to the edge line type,
                            // with the same axis mapping as the member branch above. Edges of
                            // other line types are skipped.
                            foreach (var cll in dll.edges.axisid_line)
                            {
                                //1-dimensional distributed line load (as an edge on mesh)
                                if (dll.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    int lr;
                                    var dllf = new RLoadBeamDistributed()
                                    {
                                        Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                        Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                        LineId = cll,
                                        LoadCaseId = lc_axisid_created,
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };
                                    RLoadBeamDistributed kkl = dllf;
                                    kkl.LoadCaseId = lc_axisid_created;
                                    if (dll.dir.t == EAxis.A_X)
                                    {
                                        kkl.qx1 = dll.int1;
                                        kkl.qx2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_Y)
                                    {
                                        kkl.qy1 = dll.int1;
                                        kkl.qy2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_Z)
                                    {
                                        kkl.qz1 = dll.int1;
                                        kkl.qz2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_XX)
                                    {
                                        kkl.mx1 = dll.int1;
                                        kkl.mx2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_YY)
                                    {
                                        kkl.my1 = dll.int1;
                                        kkl.my2 = dll.int2;
                                    }
                                    else
                                    {
                                        kkl.mz1 = dll.int1;
                                        kkl.mz2 = dll.int2;
                                    }
                                    kkl.SystemGLR = dll.system.t;
                                    // Beam edges are sent one line id at a time, with the same
                                    // error-check pattern as the members.
                                    lr = axLoads.AddBeamDistributed(ref kkl);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Beam Distributed Line Load(s) have not been created on edge. Line ID: {cll}");
                                }
                                if (dll.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    int lr;
                                    var dllf = new RLoadRibDistributed()
                                    {
                                        Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                        Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                        LineId = cll,
                                        LoadCaseId = lc_axisid_created,
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Trapezoid = ELongBoolean.lbFalse
                                    };
                                    RLoadRibDistributed kkl = dllf;
                                    kkl.LoadCaseId = lc_axisid_created;
                                    if (dll.dir.t == EAxis.A_X)
                                    {
                                        kkl.qx1 = dll.int1;
                                        kkl.qx2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_Y)
                                    {
                                        kkl.qy1 = dll.int1;
                                        kkl.qy2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_Z)
                                    {
                                        kkl.qz1 = dll.int1;
                                        kkl.qz2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_XX)
                                    {
                                        kkl.mx1 = dll.int1;
                                        kkl.mx2 = dll.int2;
                                    }
                                    else if (dll.dir.t == EAxis.A_YY)
                                    {
                                        kkl.my1 = dll.int1;
                                        kkl.my2 = dll.int2;
                                    }
                                    else
                                    {
                                        kkl.mz1 = dll.int1;
                                        kkl.mz2 = dll.int2;
                                    }

                                    kkl.SystemGLR = dll.system.t;
                                    // Rib edges receive exactly the same values as beam edges;
                                    // only the record type and AxisVM call differ.
                                    lr = axLoads.AddRibDistributed(ref kkl);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Rib Distributed Line Load(s) have not been created on edge. Line ID: {cll}");
                                }
                            }
                        }
                        else if (!dll.forcemoment1.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)) || !dll.forcemoment2.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                        {
                            //Cube (edge) and/or bar (member) distributed load (extended)
                            foreach (var clm in dll.lines.axisid_member)
                            {
                                int lr;
                                // The extended form copies all six start components and all six
                                // end components, and it takes the distribution type and trapezoid
                                // flag from the input instead of the fixed values used by the
                                // simple form.
                                var dllf = new RLoadMemberDistributed()
                                {
                                    DistributionType = dll.dtype.t,
                                    Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                    Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                    MemberID = clm,
                                    LoadCaseId = lc_axisid_created,
                                    Trapezoid = dll.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    mx1 = dll.forcemoment1.xx,
                                    my1 = dll.forcemoment1.yy,
                                    mz1 = dll.forcemoment1.zz,
                                    mx2 = dll.forcemoment2.xx,
                                    my2 = dll.forcemoment2.yy,
                                    mz2 = dll.forcemoment2.zz,
                                    qx1 = dll.forcemoment1.x,
                                    qy1 = dll.forcemoment1.y,
                                    qz1 = dll.forcemoment1.z,
                                    qx2 = dll.forcemoment2.x,
                                    qy2 = dll.forcemoment2.y,
                                    qz2 = dll.forcemoment2.z,
                                    SystemGLR = dll.system.t
                                };
                                RLoadMemberDistributed kkl = dllf;
                                // The error text distinguishes this extended member load from the
                                // simple one and includes the member id and line type.
                                lr = axLoads.AddMemberDistributed(ref kkl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Extended Member Distributed Load(s) have not been created. Member ID: {clm} ({dll.lines.lineType})");
                            }
                            foreach (var cll in dll.edges.axisid_line)
                            {
                                //1-dimensional distributed line load (as an edge on mesh)
                                if (dll.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    int lr;
                                    // Beam edges in the extended form get the same twelve
                                    // components, distribution type and trapezoid flag as the
                                    // members.
                                    var dllf = new RLoadBeamDistributed()
                                    {
                                        DistributionType = dll.dtype.t,
                                        Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                        Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                        LineId = cll,
                                        LoadCaseId = lc_axisid_created,
                                        Trapezoid = dll.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dll.forcemoment1.xx,
                                        my1 = dll.forcemoment1.yy,
                                        mz1 = dll.forcemoment1.zz,
                                        mx2 = dll.forcemoment2.xx,
                                        my2 = dll.forcemoment2.yy,
                                        mz2 = dll.forcemoment2.zz,
                                        qx1 = dll.forcemoment1.x,
                                        qy1 = dll.forcemoment1.y,
                                        qz1 = dll.forcemoment1.z,
                                        qx2 = dll.forcemoment2.x,
                                        qy2 = dll.forcemoment2.y,
                                        qz2 = dll.forcemoment2.z,
                                        SystemGLR = dll.system.t
                                    };
                                    RLoadBeamDistributed kkl = dllf;
                                    lr = axLoads.AddBeamDistributed(ref kkl);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Beam Distributed Line Load(s) have not been created on edge. Line ID: {cll}");
                                }
                                if (dll.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    int lr;
                                    // Rib edges in the extended form mirror the beam edge record
                                    // field for field.
                                    var dllf = new RLoadRibDistributed()
                                    {
                                        DistributionType = dll.dtype.t,
                                        Position1 = dll.byRatio ? -1 * dll.start : dll.start,
                                        Position2 = dll.byRatio ? -1 * dll.end : dll.end,
                                        LineId = cll,
                                        LoadCaseId = lc_axisid_created,
                                        Trapezoid = dll.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dll.forcemoment1.xx,
                                        my1 = dll.forcemoment1.yy,
                                        mz1 = dll.forcemoment1.zz,
                                        mx2 = dll.forcemoment2.xx,
                                        my2 = dll.forcemoment2.yy,
                                        mz2 = dll.forcemoment2.zz,
                                        qx1 = dll.forcemoment1.x,
                                        qy1 = dll.forcemoment1.y,
                                        qz1 = dll.forcemoment1.z,
                                        qx2 = dll.forcemoment2.x,
                                        qy2 = dll.forcemoment2.y,
                                        qz2 = dll.forcemoment2.z,
                                        SystemGLR = dll.system.t
                                    };

                                    RLoadRibDistributed kkl = dllf;
                                    lr = axLoads.AddRibDistributed(ref kkl);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Rib Distributed Line Load(s) have not been created. Line ID: {cll}");
                                }
                            }
                        }
                    }

                    //####INFLUENCE LINE####

                    foreach (var il in data.Value.IL)
                    {
                        int lr = 0;
                        // One influence record is built per entry and reused for both the line and
                        // edge targets below; only LineId changes between the two sends.
                        RLoadBeamInfluence loadInfl = new RLoadBeamInfluence()
                        {
                            LoadCaseId = lc_axisid_created,
                            Position = il.byRatio ? -1 * il.position : il.position
                        };

                        // The value is written to a single slot chosen by the axis: X, Y and Z go
                        // to ex, ey and ez, and XX, YY and ZZ go to Fx, Fy and Fz. Any other axis
                        // leaves all six at zero, and the record is still sent.
                        switch (il.dir.t)
                        {

                            case EAxis.A_X:
                                loadInfl.ex = il.value;
                                break;
                            case EAxis.A_Y:
                                loadInfl.ey = il.value;
                                break;
                            case EAxis.A_Z:
                                loadInfl.ez = il.value;
                                break;
                            case EAxis.A_XX:
                                loadInfl.Fx = il.value;
                                break;
                            case EAxis.A_YY:
                                loadInfl.Fy = il.value;
                                break;
                            case EAxis.A_ZZ:
                                loadInfl.Fz = il.value;
                                break;

                        }

                        // The null-conditional makes a missing lines object compare as false.
                        // Exactly one line id is accepted; two or more ids give an error and
                        // nothing is sent for this target. An entry can still send one load from
                        // lines and another from edges.
                        if (il.lines?.axisid_line.Count > 0)
                        {
                            if (il.lines.axisid_line.Count == 1)
                            {
                                // Only the first and only id is used as LineId before the send.
                                loadInfl.LineId = il.lines.axisid_line[0];
                                lr = axLoads.AddBeamInfluence(ref loadInfl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Influence Line Load has not been created on member #{il.lines.axisid_member[0]}.");
                            }
                            else
                            {
                                AddError(null, "Loadcase", $@"One single influence line load is allowed per load case. Review the definition in load case '{data.Value.lcName}'.");
                            }
                        }
                        // Edge targets also need the edges' mesh to be set; without a mesh the
                        // edge ids are ignored. The count rule is the same as for lines, one id
                        // only.
                        if (il.edges?.mesh != null && il.edges.axisid_line.Count > 0)
                        {
                            if (il.edges.axisid_line.Count == 1)
                            {
                                // The record built above is reused, so all values other than
                                // LineId match what was sent for the line target.
                                loadInfl.LineId = il.edges.axisid_line[0];

                                lr = axLoads.AddBeamInfluence(ref loadInfl);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Influence Line Load has not been created on edge. Line ID: {il.edges.axisid_line[0]}.");
                            }
                            else
                            {
                                AddError(null, "Loadcase", $@"One single influence line load is allowed per load case. Review the definition in load case '{data.Value.lcName}'.");
                            }
                        }
                    }


                    //####DISTRIBUTED SURFACE LOADS####

                    foreach (var dsv in data.Value.DSL)
                    {
                        // A zero intensity skips the whole entry. Otherwise every mesh surface id
                        // gets a uniform record, and all records for this entry go to AxisVM in
                        // one batch call with a single result check.
                        if (dsv.intensity != 0)
                        {
                            List<RLoadSurfaceDistributed> mesh_dom_loads = new List<RLoadSurfaceDistributed>();
                            foreach (var mshid in dsv.mesh.axisid_meshSurface)
                            {
                                var plod1 = new RLoadSurfaceDistributed()
                                {
                                    DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM,
                                    SurfaceId = mshid,
                                    LoadCaseId = lc_axisid_created,
                                    SystemGLR = dsv.typ.t
                                };
                                // X and Y fill qx and qy. Every other axis, not only Z, fills qz.
                                if (dsv.dir.t == EAxis.A_X)
                                {
                                    plod1.qx = dsv.intensity;
                                }
                                else if (dsv.dir.t == EAxis.A_Y)
                                {
                                    plod1.qy = dsv.intensity;
                                }
                                else
                                {
                                    plod1.qz = dsv.intensity;
                                }
                                mesh_dom_loads.Add(plod1);
                            }

                            int loadResult;
                            // One result covers the whole batch, so a failure is reported once
                            // without naming individual surfaces. An entry whose mesh has no
                            // surface ids sends an empty array.
                            loadResult = axLoads.AddSurfaceDistributeds(mesh_dom_loads.ToArray(), ref points);
                            if (loadResult <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Distributed Surface Load(s) have not been created.");
                        }
                    }

                    //####DISTRIBUTED DOMAIN LOADS####

                    foreach (var dnl in data.Value.DAL)
                    {
                        // A non-empty polygon takes priority. The load is placed by outline, and
                        // the mesh and domain inputs of the same entry are ignored. Without a
                        // polygon, the load is applied per domain id in the else branch.
                        if ((dnl.polygon != null) && dnl.polygon.Count != 0)
                        {
                            // The input curves are converted into the AxisVM line collection that
                            // the polygon-based calls expect.
                            AxisVMLines3d polygon = CurveListToAxisVMLines3d(dnl.polygon);
                            RLoadDomainPolyArea rLoadDomainPolyArea;

                            var tension = new RLoadDomainPolyArea()
                            {
                                LoadCaseId = lc_axisid_created,
                                DistributionType = dnl.distrType.t,
                                WindowLoad = dnl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                LoadDistributionType = dnl.loadDistrType.t
                            };
                            rLoadDomainPolyArea = tension;

                            // A linear distribution is created in two steps. First it is added
                            // with component A_X and unit intensity P1 = 1. Then the returned id
                            // is passed to SetLoad together with the record serialised to bytes,
                            // after P1, P2 and P3 have been replaced by the input intensities.
                            if (rLoadDomainPolyArea.LoadDistributionType == ELoadDistributionType.LDT_LINEAR)
                            {
                                rLoadDomainPolyArea.Component = EAxis.A_X;
                                rLoadDomainPolyArea.P1 = 1;
                                tension = rLoadDomainPolyArea;
                                var flour = axLoads.AddDomainPolyArea(polygon, ref tension);

                                if (flour <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(flour), "Loadcase", $@"Pre-sending Domain Constant PolyArea Load(s) failed.");

                                {
                                    // Only the three intensities change here; the record otherwise
                                    // keeps what was sent in the first call.
                                    rLoadDomainPolyArea.P1 = dnl.int1;
                                    rLoadDomainPolyArea.P2 = dnl.int2;
                                    rLoadDomainPolyArea.P3 = dnl.int3;

                                    // SetLoad addresses the load by the id returned from
                                    // AddDomainPolyArea and checks its own return code separately.
                                    int lr = axLoads.SetLoad(flour, Converter.StructureToByteArray(rLoadDomainPolyArea));
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Domain Constant PolyArea Load(s) have not been set.");
                                }
                            }
                            else
                            {
                                // Non-linear distributions are sent in a single call with the
                                // three intensities, three reference points and the input
                                // direction.
                                rLoadDomainPolyArea.P1 = dnl.int1;
                                rLoadDomainPolyArea.P2 = dnl.int2;
                                rLoadDomainPolyArea.P3 = dnl.int3;
                                rLoadDomainPolyArea.x1 = dnl.p1.X;
                                rLoadDomainPolyArea.y1 = dnl.p1.Y;
                                rLoadDomainPolyArea.z1 = dnl.p1.Z;
                                rLoadDomainPolyArea.x2 = dnl.p2.X;
                                rLoadDomainPolyArea.y2 = dnl.p2.Y;
                                rLoadDomainPolyArea.z2 = dnl.p2.Z;
                                rLoadDomainPolyArea.x3 = dnl.p3.X;
                                rLoadDomainPolyArea.y3 = dnl.p3.Y;
                                rLoadDomainPolyArea.z3 = dnl.p3.Z;
                                rLoadDomainPolyArea.Component = dnl.dir.t;
                                int lcondomains = axLoads.AddDomainPolyArea(polygon, ref rLoadDomainPolyArea);
                                if (lcondomains <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lcondomains), "Loadcase", $@"Domain PolyArea Load(s) have not been created.");
                            }
                        }
                        else if ((dnl.mesh != null) | (dnl.doma != null))
                        {
                            // Domain ids from the mesh and domain inputs are concatenated without
                            // deduplication. One linear domain record with the same intensities
                            // and reference points is added per id.
                            var pntsep = new List<int>();
                            if (dnl.mesh != null) pntsep.AddRange(dnl.mesh.axisid_domain);
                            if (dnl.doma != null) pntsep.AddRange(dnl.doma.axisid_domain);
                            foreach (var domain in pntsep)
                            {
                                var poblo = new RLoadDomainLinear()
                                {
                                    LoadCaseId = lc_axisid_created,
                                    DistributionType = dnl.distrType.t,
                                    WindowLoad = dnl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    LoadDistributionType = dnl.loadDistrType.t,
                                    Component = dnl.dir.t,
                                    P1 = dnl.int1,
                                    P2 = dnl.int2,
                                    P3 = dnl.int3,
                                    x1 = dnl.p1.X,
                                    y1 = dnl.p1.Y,
                                    z1 = dnl.p1.Z,
                                    x2 = dnl.p2.X,
                                    y2 = dnl.p2.Y,
                                    z2 = dnl.p2.Z,
                                    x3 = dnl.p3.X,
                                    y3 = dnl.p3.Y,
                                    z3 = dnl.p3.Z,
                                    DomainId = domain
                                };
                                RLoadDomainLinear pollo = poblo;
                                // Each domain is checked separately; the error text does not name
                                // the domain.
                                int lr = axLoads.AddDomainLinear(ref pollo);

                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Domain Area Load(s) have not been created.");
                            }
                        }
                    }

                    //####DISTRIBUTED FLUID LOADS####

                    foreach (var dfl in data.Value.DFL)
                    {
                        // Fluid loads can hit both domains and mesh surfaces. The domain branch
                        // and the surface branch are independent, so a mesh that carries both
                        // domain ids and surface ids gets a load on each.
                        if ((dfl.mesh != null) | (dfl.doma != null))
                        {
                            var pntsep = new List<int>();
                            if (dfl.mesh != null) pntsep.AddRange(dfl.mesh.axisid_domain);
                            if (dfl.doma != null) pntsep.AddRange(dfl.doma.axisid_domain);
                            foreach (var domain in pntsep)
                            {
                                // Both fluid records carry the same direction, two intensities and
                                // two coordinates taken from the input; only the target id field
                                // differs.
                                var pnc = new RLoadDomainFluid()
                                {
                                    LoadCaseId = lc_axisid_created,
                                    Direction = dfl.dir.t,
                                    P1 = dfl.int1,
                                    P2 = dfl.int2,
                                    Coord1 = dfl.coord1,
                                    Coord2 = dfl.coord2,
                                    DomainId = domain
                                };
                                RLoadDomainFluid cnp = pnc;
                                int lr = axLoads.AddDomainFluid(ref cnp);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Domain Fluid Load(s) have not been created on domain #{domain}.");
                            }
                        }

                        // Surface fluid loads need a mesh with at least one surface id, and each
                        // surface is sent and checked on its own.
                        if (dfl.mesh != null && dfl.mesh.axisid_meshSurface.Count > 0)
                        {
                            var maxes = new List<int>();
                            maxes.AddRange(dfl.mesh.axisid_meshSurface);
                            foreach (var surf in maxes)
                            {
                                var pnc = new RLoadSurfaceFluid()
                                {
                                    LoadCaseId = lc_axisid_created,
                                    Direction = dfl.dir.t,
                                    P1 = dfl.int1,
                                    P2 = dfl.int2,
                                    Coord1 = dfl.coord1,
                                    Coord2 = dfl.coord2,
                                    SurfaceId = surf
                                };
                                RLoadSurfaceFluid cnp = pnc;
                                int lr = axLoads.AddSurfaceFluid(ref cnp);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Surface Fluid Load(s) have not been created on surface #{surf}.");
                            }
                        }
                    }

                    //####SELF WEIGHT####

                    foreach (var sw in data.Value.SW)
                    {
                        // Self weight calls have no return check, so failures are silent. The line
                        // type decides the call: rib and truss lines get their own calls, and
                        // every other line type, beam included, gets the beam call.
                        if (sw.lines != null)
                        {
                            foreach (var swc in sw.lines.axisid_line)
                            {
                                if (sw.lines.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(swc, lc_axisid_created);
                                else if (sw.lines.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(swc, lc_axisid_created);
                                else
                                    axLoads.AddBeamSelfWeight(swc, lc_axisid_created);
                            }
                        }
                        // A mesh contributes its line, surface and domain ids, each to the
                        // matching self weight call. Mesh line ids follow the mesh's line type
                        // with the same rule as plain lines.
                        if (sw.mesh != null)
                        {
                            foreach (var swi in sw.mesh.axisid_line)
                            {
                                if (sw.mesh.lineType.t == ELineType.LT_RIB)
                                    axLoads.AddRibSelfWeight(swi, lc_axisid_created);
                                else if (sw.mesh.lineType.t == ELineType.LT_TRUSS)
                                    axLoads.AddTrussSelfWeight(swi, lc_axisid_created);
                                else
                                    axLoads.AddBeamSelfWeight(swi, lc_axisid_created);
                            }
                            foreach (var sws in sw.mesh.axisid_meshSurface)
                                axLoads.AddSurfaceSelfWeight(sws, lc_axisid_created);
                            foreach (var swd in sw.mesh.axisid_domain)
                                axLoads.AddDomainSelfWeight(swd, lc_axisid_created);
                        }
                        // dom2 domains are added separately, so a domain listed in both the mesh
                        // and dom2 gets two self weight calls.
                        if (sw.dom2 != null)
                        {
                            foreach (var swd in sw.dom2.axisid_domain)
                                axLoads.AddDomainSelfWeight(swd, lc_axisid_created);
                        }
                    }

                    //####DOMAIN CONCENTRATED LOADS####

                    foreach (var dcl in data.Value.DCL)
                        if ((dcl.mesh != null) | (dcl.doma != null))
                        {
                            // Domains from the mesh and domain inputs are tried in order until one
                            // accepts the point load. The first success ends the loop, so the
                            // point lands on at most one domain. Example: with ids [4, 7, 9], a
                            // failure on 4 and a success on 7 leave 9 untried and raise no error.
                            var pntsep = new List<int>();
                            if (dcl.mesh != null) pntsep.AddRange(dcl.mesh.axisid_domain);
                            if (dcl.doma != null) pntsep.AddRange(dcl.doma.axisid_domain);

                            bool succesTry = false;
                            // Keeps the last failure code, so the single error message, raised
                            // only when every domain refused the point, can name a cause.
                            int failresult = 0;
                            foreach (var domain in pntsep)
                            {
                                var pnc = new RLoadDomainConcentrated()
                                {
                                    DomainId = domain,
                                    Fx = dcl.forces.x,
                                    Fy = dcl.forces.y,
                                    Fz = dcl.forces.z,
                                    Mx = dcl.moments.x,
                                    My = dcl.moments.y,
                                    Mz = dcl.moments.z,
                                    x = dcl.positions.X,
                                    y = dcl.positions.Y,
                                    z = dcl.positions.Z,
                                    SystemGLR = dcl.type.t,
                                    LoadCaseId = lc_axisid_created
                                };
                                RLoadDomainConcentrated cnp = pnc;
                                
                                // A reference with a positive id orients the load; otherwise
                                // ReferenceId is set to 0.
                                if (dcl.reference != null && dcl.reference.axisid > 0)
                                    cnp.ReferenceId = dcl.reference.axisid;
                                else
                                    cnp.ReferenceId = 0;
                                
                                int lr = axLoads.AddDomainConcentrated(ref cnp);
                                if (lr > 0)
                                {
                                    succesTry = true; //at least one point has been set.
                                    break;
                                }
                                else
                                {
                                    failresult = lr;
                                }
                            }
                            //ERROR HANDLING
                            if(pntsep.Count > 0 && !succesTry)
                            AddError(Converter.GetErrorEnumMember<ELoadsError>(failresult), "Loadcase", $@"Domain Concentrated Load(s) have not been created for point ({dcl.positions.X}, {dcl.positions.Y}, {dcl.positions.Z}).");

                            // Mesh surfaces are tried the same way, independently of the domain
                            // result, so one point can end up both on a domain and on a surface.
                            var surfaces = new List<int>();
                            if(dcl.mesh != null)surfaces.AddRange(dcl.mesh.axisid_meshSurface);
                            bool succesTrySurf = false;
                            int failresultSurf = 0;
                            foreach (var surf in surfaces)
                            {
                                var pnc = new RLoadSurfaceConcentrated()
                                {
                                    SurfaceId = surf,
                                    Fx = dcl.forces.x,
                                    Fy = dcl.forces.y,
                                    Fz = dcl.forces.z,
                                    Mx = dcl.moments.x,
                                    My = dcl.moments.y,
                                    Mz = dcl.moments.z,
                                    x = dcl.positions.X,
                                    y = dcl.positions.Y,
                                    z = dcl.positions.Z,
                                    SystemGLR = dcl.type.t,
                                    LoadCaseId = lc_axisid_created
                                };
                                RLoadSurfaceConcentrated cnp = pnc;

                                if (dcl.reference != null && dcl.reference.axisid > 0)
                                    cnp.ReferenceId = dcl.reference.axisid;
                                else
                                    cnp.ReferenceId = 0;

                                int lr = axLoads.AddSurfaceConcentrated(ref cnp);
                                if (lr > 0)
                                {
                                    succesTrySurf = true; //at least one point has been set.
                                    break;
                                }
                                else
                                {
                                    failresultSurf = lr;
                                }
                            }
                            //ERROR HANDLING
                            if (surfaces.Count > 0 && !succesTrySurf) //not empty and no 1 point could be set on any surfaces
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(failresultSurf), "Loadcase", $@"Surface Concentrated Load(s) have not been created for point ({dcl.positions.X}, {dcl.positions.Y}, {dcl.positions.Z}).");

                        }
                    //####THERMAL LOADS####

                    foreach (var tl in data.Value.TL)
                    {
                        // Thermal loads are sent for every target that is present: line ids, mesh
                        // lines, mesh surfaces, mesh domains and plain domains. Line ids are split
                        // by line type. Beams and ribs take top, bottom and reference temperatures
                        // plus an axis; trusses take only Tref and T0.
                        if (tl.line != null || tl.mesh != null || tl.doma != null)
                        {
                            if (tl.line != null)
                                foreach (var leid in tl.line.axisid_line)
                                {
                                    if (tl.line.lineType.t == ELineType.LT_BEAM)
                                    {

                                        // One beam record is sent per line id, with its own result
                                        // check.
                                        var tls = new RLoadBeamThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        RLoadBeamThermal tl2 = tls;
                                        int loadResult = axLoads.AddBeamThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (tl.line.lineType.t == ELineType.LT_RIB)
                                    {

                                        var tls = new RLoadRibThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        RLoadRibThermal tl2 = tls;
                                        int loadResult = axLoads.AddRibThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (tl.line.lineType.t == ELineType.LT_TRUSS)
                                    {

                                        // Trusses get a uniform temperature record made of T0 and
                                        // Tref, with no axis and no top or bottom values.
                                        var tls = new RLoadTrussThermal()
                                        {
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tref = tl.Tref,
                                            T0 = tl.T0
                                        };
                                        RLoadTrussThermal tl2 = tls;
                                        int loadResult = axLoads.AddTrussThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Truss) Load(s) have not been created.");
                                    }
                                }
                            // Mesh line ids follow the same type split as the line input. Mesh
                            // surfaces and domains are handled right after, in the same block.
                            if (tl.mesh != null)
                            {
                                foreach (var leid in tl.mesh.axisid_line)
                                {
                                    if (tl.mesh.lineType.t == ELineType.LT_BEAM)
                                    {

                                        var tls = new RLoadBeamThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        RLoadBeamThermal tl2 = tls;
                                        int loadResult = axLoads.AddBeamThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (tl.mesh.lineType.t == ELineType.LT_RIB)
                                    {

                                        var tls = new RLoadRibThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        RLoadRibThermal tl2 = tls;
                                        int loadResult = axLoads.AddRibThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (tl.mesh.lineType.t == ELineType.LT_TRUSS)
                                    {

                                        var tls = new RLoadTrussThermal()
                                        {
                                            LineId = leid,
                                            LoadCaseId = lc_axisid_created,
                                            Tref = tl.Tref,
                                            T0 = tl.T0
                                        };
                                        RLoadTrussThermal tl2 = tls;
                                        int loadResult = axLoads.AddTrussThermal(ref tl2);

                                        if (loadResult <= 0)
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Truss) Load(s) have not been created.");
                                    }
                                }
                                foreach (var surfid in tl.mesh.axisid_meshSurface)
                                {
                                    // Surface records use top, bottom and reference temperatures
                                    // but no axis.
                                    var tls = new RLoadSurfaceThermal()
                                    {
                                        LoadCaseId = lc_axisid_created,
                                        SurfaceId = surfid,
                                        Tbot = tl.Tbot,
                                        Tref = tl.Tref,
                                        Ttop = tl.Ttop
                                    };
                                    RLoadSurfaceThermal tl2 = tls;
                                    int loadResult = axLoads.AddSurfaceThermal(ref tl2);

                                    if (loadResult <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Surface) Load(s) have not been created.");
                                }
                                foreach (var domid in tl.mesh.axisid_domain)
                                {
                                    // Domain records name their faces Tinf and Tsup. Tbot is sent
                                    // as Tinf and Ttop as Tsup.
                                    var tls = new RLoadDomainThermal()
                                    {
                                        DomainId = domid,
                                        LoadCaseId = lc_axisid_created,
                                        Tinf = tl.Tbot,
                                        Tref = tl.Tref,
                                        Tsup = tl.Ttop
                                    };
                                    RLoadDomainThermal tl2 = tls;
                                    int loadResult = axLoads.AddDomainThermal(ref tl2);

                                    if (loadResult <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                            if (tl.doma != null)
                            {
                                // Plain domains get the same record as mesh domains, so a domain
                                // listed in both inputs receives two thermal loads.
                                foreach (var domid in tl.doma.axisid_domain)
                                {
                                    var tls = new RLoadDomainThermal()
                                    {
                                        DomainId = domid,
                                        LoadCaseId = lc_axisid_created,
                                        Tinf = tl.Tbot,
                                        Tref = tl.Tref,
                                        Tsup = tl.Ttop
                                    };
                                    RLoadDomainThermal tl2 = tls;
                                    int loadResult = axLoads.AddDomainThermal(ref tl2);

                                    if (loadResult <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(loadResult), "Loadcase", $@"Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                        }
                    }

                    //####LINE LOADS####
                    int lloadCreatedCounter;
                    // Each entry can create several load panels: one from lines, one per mesh
                    // part, one per domain and one from a polyline. Every id created is appended
                    // to the entry's axisid and axisUID lists.
                    foreach (var lplod in data.Value.LP)
                    {
                        //CREATION
                        lloadCreatedCounter = 0;
                        {
                            lplod.axisid.Clear(); //clear old load panel ids (e.g., if sent from another analysis model)
                            lplod.axisUID.Clear(); //clear old load panel UIDs (e.g., if sent from another analysis model)
                            // Line ids are copied into a plain Array because AddFromLineIDs takes
                            // its id list by ref. All of the lines together make a single panel.
                            if (lplod.lines != null && lplod.lines.axisid_line.Count > 0)
                            {
                                List<int> lines = new List<int>();
                                foreach (var lin in lplod.lines.axisid_line)
                                {
                                    lines.Add(lin);
                                }

                                Array lineIDs = lines.ToArray();
                                int lltemp = axLoadPanels.AddFromLineIDs(ref lineIDs);
                                if (lltemp <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", $@"Load panel(s) from line elements have not been created.");
                                else
                                {
                                    // On success the id and its UID are stored as a pair; the same
                                    // three steps follow every successful creation below.
                                    lloadCreatedCounter = lltemp;
                                    lplod.axisid.Add(lltemp);
                                    lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                }
                            }
                            if (lplod.mesh != null)
                            {
                                if (lplod.mesh.axisid_line.Count > 0 & lplod.mesh.axisid_meshSurface.Count == 0 & lplod.mesh.axisid_domain.Count == 0)
                                {
                                    //These are outer edges of a 1D mesh topology
                                    var outer_edges_and_special = new List<int>();
                                    for (var i = 0; i < lplod.mesh.axisid_line.Count; i++)
                                    {
                                        int npoccami = lplod.mesh.axisid_SPECline.FindAll(x => x == lplod.mesh.axisid_line[i]).Count;
                                        if (npoccami == 1)
                                            outer_edges_and_special.Add(lplod.mesh.axisid_line[i]);
                                    }

                                    Array lineIDs = outer_edges_and_special.ToArray();

                                    int lltemp = axLoadPanels.AddFromLineIDs(ref lineIDs);
                                    if (lltemp <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", $@"Load panel(s) from mesh edges have not been created.");
                                    else
                                    {
                                        lloadCreatedCounter = lltemp;
                                        lplod.axisid.Add(lltemp);
                                        lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                    }
                                }
                                // For surfaces, the kept edges are also put in contour order
                                // before the panel is made. The two node ids of each edge are
                                // read, their coordinates are fetched in one bulk call, and a
                                // Rhino line is built per edge.
                                if (lplod.mesh.axisid_meshSurface.Count > 0)
                                {

                                    List<int> lineids = new List<int>();

                                    //These are outer edges of a 2D mesh topology
                                    for (var i = 0; i < lplod.mesh.axisid_line.Count; i++)
                                    {
                                        int npoccami = lplod.mesh.axisid_SPECline.FindAll(x => x == lplod.mesh.axisid_line[i]).Count;
                                        if (npoccami == 1)
                                        {
                                            lineids.Add(lplod.mesh.axisid_line[i]);
                                        }
                                    }

                                    Array axLineData;
                                    // Line data comes back in request order, and its node ids are
                                    // collected in pairs, so entries 2i and 2i + 1 belong to edge
                                    // i.
                                    axLines.BulkGetLineData(lineids.ToArray(), out axLineData);

                                    List<int> ptids = new List<int>();
                                    foreach (RLineData ld in axLineData)
                                    {
                                        ptids.Add(ld.NodeId1);
                                        ptids.Add(ld.NodeId2);
                                    }

                                    Array pointcoords = null;
                                    // One coordinate is requested per collected node id,
                                    // duplicates included, which keeps the pairing of verts with
                                    // edges intact.
                                    axNodes.BulkGetCoord(ptids.ToArray(), ref pointcoords);

                                    List<Rhino.Geometry.Point3d> verts = new List<Rhino.Geometry.Point3d>();
                                    foreach (RPoint3d ptcoord in pointcoords)
                                    {
                                        Rhino.Geometry.Point3d p = new Rhino.Geometry.Point3d(ptcoord.x, ptcoord.y, ptcoord.z);
                                        verts.Add(p);
                                    }

                                    // Maps each edge's geometry back to its id for
                                    // Converter.OrganizeContourEdgeIDs. Dictionary.Add throws on a
                                    // repeated key and Rhino lines compare by value, so two edges
                                    // with the same start and end points in the same order would
                                    // raise an exception here.
                                    Dictionary<Rhino.Geometry.Line, int> diction = new Dictionary<Rhino.Geometry.Line, int>();
                                    for (int i = 0; i < lineids.Count; i++)
                                    {
                                        Rhino.Geometry.Line lajn = new Rhino.Geometry.Line(verts[2 * i], verts[2 * i + 1]);
                                        diction.Add(lajn, lineids[i]);
                                    }

                                    // The ordered id list is sent as one panel contour.
                                    var ordered_ids = Converter.OrganizeContourEdgeIDs(diction);

                                    Array orderedLineIDs = ordered_ids.ToArray();
                                    int lltemp = axLoadPanels.AddFromLineIDs(ref orderedLineIDs);
                                    if (lltemp <= 0)
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.");
                                    else
                                    {
                                        lloadCreatedCounter = lltemp;
                                        lplod.axisid.Add(lltemp);
                                        lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                    }
                                }

                                // Domains inside a mesh use the same once-only edge filter but
                                // send the edges unordered, in the mesh's own line order.
                                if (lplod.mesh.axisid_domain.Count > 0)
                                {
                                    List<int> lineids = new List<int>();

                                    for (var i = 0; i < lplod.mesh.axisid_line.Count; i++)
                                    {
                                        int npoccami = lplod.mesh.axisid_SPECline.FindAll(x => x == lplod.mesh.axisid_line[i]).Count;
                                        if (npoccami == 1)
                                            lineids.Add(lplod.mesh.axisid_line[i]);
                                    }

                                    Array lineids2 = lineids.ToArray();
                                    int lltemp = axLoadPanels.AddFromLineIDs(ref lineids2);

                                    if (lltemp <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", $@"Load panel(s) from mesh domain(s) have not been created.");
                                    else
                                    { 
                                        lloadCreatedCounter = lltemp;
                                        lplod.axisid.Add(lltemp);
                                        lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                    }
                                }
                            }
                            // Each listed domain yields its own panel, so n domain ids can add up
                            // to n ids to axisid.
                            if (lplod.domain != null && lplod.domain.axisid_domain.Count > 0)
                            {
                                foreach (var dom in lplod.domain.axisid_domain)
                                {
                                    int lltemp = axLoadPanels.AddFromDomain(dom);
                                    if (lltemp <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", $@"Load panel(s) from mesh domain(s) have not been created.");
                                    else
                                    {
                                        lloadCreatedCounter = lltemp;
                                        lplod.axisid.Add(lltemp);
                                        lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                    }
                                }
                            }
                            // An exception from AddFromPolygon is swallowed. lltemp then stays 0,
                            // and the failure is reported as an error with code 0.
                            if (lplod.polyline != null && lplod.polyline.Count != 0)
                            {
                                AxisVMLines3d contour = axObjectCreator.NewLines3d();
                                contour = CurveListToAxisVMLines3d(lplod.polyline);
                                int lltemp = 0;

                                try
                                {
                                    lltemp = axLoadPanels.AddFromPolygon(contour);
                                }
                                catch(Exception)
                                {
                                }
                                
                                if (lltemp <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp), "Load Panel", $@"Load panel(s) from polyline(s) have not been created.");
                                else
                                {
                                    lloadCreatedCounter = lltemp;
                                    lplod.axisid.Add(lltemp);
                                    lplod.axisUID.Add(axLoadPanels.UID[lltemp]);
                                }
                            }
                        }

                        //ADDITIONAL ATTRIBUTES
                        if (lplod.axisid.Count > 0 && (lplod.specEdgeType.t != ELoadPanelEdgeType.lpUndefined))
                        {
                            // Special edge settings apply to every panel created for this entry.
                            // They are skipped when no panel was made or when the edge type is
                            // lpUndefined.
                            foreach (var panelid in lplod.axisid)
                            {
                                lloadCreatedCounter = panelid;
                                // The panel object is fetched by id from the shared collection,
                                // and the edge count, contour type and parameter calls below act
                                // on it.
                                AxisVMLoadPanel lp = axLoadPanels[lloadCreatedCounter];

                                // Edge indices in specEdgeIDs are checked against this count, and
                                // an index above it is skipped silently. With 4 contour edges and
                                // specEdgeIDs [2, 5], only edge 2 is set.
                                int num_of_contour_edges = lp.EdgeCount;

                                var edgeParam = new RLoadPanelEdgeParams()
                                {
                                    LoadPanelEdgeType = lplod.specEdgeType.t
                                };

                                // A height is sent for every special edge type except a free edge;
                                // the canopy reference type also sends angle and width.
                                if (lplod.specEdgeType.t != ELoadPanelEdgeType.E_LPET_FREEEDGE)
                                    edgeParam.h = lplod.specEdgeHeight;

                                if (lplod.specEdgeType.t == ELoadPanelEdgeType.E_LPET_CANOPYREF)
                                {
                                    edgeParam.Alpha = lplod.specEdgeAngle;
                                    edgeParam.b_1 = lplod.specEdgeWidth;
                                }

                                foreach (var edgy in lplod.specEdgeIDs)
                                {
                                    if (edgy <= num_of_contour_edges)
                                    {
                                        // A fresh copy is made per edge because SetEdgeParameters
                                        // takes the record by ref.
                                        RLoadPanelEdgeParams edgeParamToSet = edgeParam;
                                        int lltemp1 = lp.SetEdgeParameters(edgy, ref edgeParamToSet);

                                        if (lltemp1 <= 0)
                                        { 
                                            //ERROR HANDLING
                                            AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp1), "Load Panel", $@"Load panel special edge settings (type: {lplod.specEdgeType.ToString()}) have been failed.");
                                            break; //no point to save edges outlines - they are not set anyway
                                        }
                                        else if (lp.ContourType == ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                        {
                                            //SAVE AxIO outline as well.
                                            var contour = axObjectCreator.NewLines3d();
                                            // For panels drawn from a user polygon, the contour is
                                            // read back, and the edge at index edgy is converted
                                            // to a curve and stored in specEdgeCurves. This gives
                                            // one stored curve per successfully set edge.
                                            int lltemp2o = lp.GetContourPolygon(ref contour);
                                            if (lltemp2o <= 0)
                                            {
                                                //ERROR HANDLING
                                                AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lltemp2o), "Load Panel", $@"Load panel #{panelid} getting contour polygon have been failed.");
                                            }
                                            else
                                            {
                                                RLine3d edgCurve = new RLine3d();
                                                contour.GetItem(edgy, ref edgCurve);
                                                
                                                lplod.specEdgeCurves.Add(RLine3dToCurve(edgCurve));
                                            }

                                        }
                                    }
                                }

                                // Panels not built from a user polygon get their special edge
                                // geometry in one call after all their edges are set. Each
                                // returned line data entry becomes a curve in specEdgeCurves.
                                if (lp.ContourType != ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                {
                                    //SAVE PARAMETRIC edge outline as well - as there is no way to get contour polygon
                                    Array specEdgeGeom = null;
                                    Array specEdgesLineData = null;
                                    int lltemp2p = lp.GetSpecEdgeGeom(ref specEdgeGeom, ref specEdgesLineData);
                                    if (lplod.specEdgeIDs.Count > 0 && specEdgesLineData == null)
                                    {
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELineError>(lltemp2p), "Load Panel", $@"Load panel #{panelid} spec. edge geom could not be gathered.");
                                    }

                                    if (lplod.specEdgeIDs.Count == 0 || specEdgesLineData == null)
                                    {
                                        break;
                                    }

                                    else
                                    {
                                        foreach (RLineData edgCurve in specEdgesLineData)
                                        {
                                            lplod.specEdgeCurves.Add(RLineDataToCurve(edgCurve));
                                        }

                                        

                                    }
                                }

                                var checkarray = System.Array.CreateInstance(typeof(RLoadPanelEdgeParams), lp.EdgeCount);
                                int lltemp3 = lp.GetAllEdgeParameters(ref checkarray);

                            }
                        }

                        //UPDATE THE APPLICATION'S ACTIVE WINDOW's DISPLAY

                        axModel.Refresh();

                        //ADDITIONAL ATTRIBUTES 2) Set nodes or line members or domains or meshes on which to apply load
                        if (lplod.applyLoadOn.Count > 0)
                        {
                            //First, gather all object ids - it is faster to send the list to AxisVM at once
                            List<int> axids_point = new List<int>();
                            // Ids are gathered from every target once, and the same lists are then
                            // assigned to each panel. An AxisMesh contributes its line and domain
                            // ids but not its surface ids; objects of any other kind are ignored.
                            List<int> axids_edge_mem_stuff = new List<int>();
                            List<int> axids_domain = new List<int>();

                            foreach (Structs.AxisMember am in lplod.applyLoadOn)
                            {
                                if (am is Structs.AxisPoint)
                                {
                                    axids_point.AddRange(am.axisid_point);
                                }
                                else if (am is Structs.AxisLine)
                                {
                                    axids_edge_mem_stuff.AddRange(am.axisid_line);
                                }
                                else if (am is Structs.AxisMesh)
                                {
                                    axids_edge_mem_stuff.AddRange(am.axisid_line);
                                    axids_domain.AddRange(am.axisid_domain);
                                }
                                else if (am is Structs.AxisDomain)
                                {
                                    axids_domain.AddRange(am.axisid_domain);
                                }
                            }

                            // When the targets together yield no ids, the panels are left
                            // untouched.
                            int srp = axids_point.Count + axids_edge_mem_stuff.Count + axids_domain.Count;

                            //Then, set the ids in AxisVM to panels contained in the Load Panel structure output
                            if (srp > 0) //if the total number of items on which to apply loads is not 0
                            {
                                foreach (var axpl in lplod.axisid) //wherever there is an axisid (that has been successfully generated)
                                {
                                    AxisVMLoadPanel currentLP = axLoadPanels[axpl];

                                    // New lists are built per panel so each Set call gets its own
                                    // array, since those calls take the array by ref.
                                    List<int> cano = new List<int>();
                                    List<int> can2 = new List<int>();
                                    List<int> can3 = new List<int>();
                                    cano.AddRange(axids_point);
                                    can2.AddRange(axids_edge_mem_stuff);
                                    can3.AddRange(axids_domain);

                                    Array pvalues = cano.ToArray();
                                    int nodesResult = currentLP.SetNodes(ref pvalues);
                                    // Only a negative result is reported; a zero result passes
                                    // without a message.
                                    if (nodesResult < 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(nodesResult), "LoadPanel", $@"Load Panel #{axpl}: nodes to apply the load on could not be set.");

                                    Array lvalues = can2.ToArray();
                                    int linesResult = currentLP.SetLines(ref lvalues);
                                    if (linesResult < 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(linesResult), "LoadPanel", $@"Load Panel #{axpl}: lines to apply the load on could not be set.");

                                    Array dvalues = can3.ToArray();
                                    int domainsResult = currentLP.SetDomains(ref dvalues);
                                    if (domainsResult < 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(domainsResult), "LoadPanel", $@"Load Panel #{axpl}: domains to apply the load on could not be set.");

                                    // Auto is switched off when at least one of the three
                                    // assignments returned a positive value. When all three
                                    // returned zero or less, it is left as it was.
                                    if (nodesResult > 0 || linesResult > 0 || domainsResult > 0)
                                        currentLP.Auto = ELongBoolean.lbFalse;
                                }
                            }
                        }

                        //ADDING GENERATED LOADPANELS TO THE STRUCTURE to send it out further
                        if (lplod.axisid.Count > 0)
                            lp_sent.Add(lplod.Clone());
                    }

                    //####CONCENTRATED LOAD ON LOAD PANEL(S)####

                    foreach (var pcl in data.Value.PCL)
                    {
                        // One point load is sent per listed panel id, and the error is raised only
                        // when none of them succeeded. lr starts at -1, so an entry with no panel
                        // ids reports an error with code -1. After several failures, lr holds the
                        // last failing code.
                        bool atLeastOnePointLoadCreated = false;
                        int lr = -1;

                        for (int i = 0; i < pcl.loadpanel.axisid.Count; i++)
                        {

                            var pnc = new RLoadPanelConcentrated()
                            {
                                Fx = pcl.forces.x,
                                Fy = pcl.forces.y,
                                Fz = pcl.forces.z,
                                LoadCaseId = lc_axisid_created,
                                LoadPanelId = pcl.loadpanel.axisid[i],
                                Mx = pcl.moments.x,
                                My = pcl.moments.y,
                                Mz = pcl.moments.z,
                                x = pcl.positions.X,
                                y = pcl.positions.Y,
                                z = pcl.positions.Z,
                                SystemGLR = pcl.system.t
                            };
                            RLoadPanelConcentrated cnp = pnc;

                            // A reference with a positive id orients the point load; otherwise
                            // ReferenceId is 0.
                            if (pcl.reference != null && pcl.reference.axisid > 0)
                                cnp.ReferenceId = pcl.reference.axisid;
                            else
                                cnp.ReferenceId = 0;

                            int lr_attempt = axLoads.AddLoadPanelConcentrated(ref cnp);
                            if (lr_attempt <= 0) //Failed to create the point load
                                lr = lr_attempt;
                            else
                                atLeastOnePointLoadCreated = true;
                        }

                        //ERROR HANDLING
                        if (!atLeastOnePointLoadCreated)
                            AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel Concentrated Load(s) have not been created.");
                    }

                    //####DISTRITBUTED LOAD ON LOAD PANEL(S)####

                    foreach (var dnl in data.Value.PAL)
                    {
                        // Uses the same two forms as the domain area loads. A non-empty polygon is
                        // placed by outline, with linear distributions going through the two-step
                        // add-then-SetLoad route. Otherwise the load is applied once per panel id
                        // in loadPanel.
                        if ((dnl.polygon != null) && dnl.polygon.Count != 0)
                        {
                            AxisVMLines3d polygon = CurveListToAxisVMLines3d(dnl.polygon);

                            var tension = new RLoadPanelPolyArea()
                            {
                                DistributionType = dnl.distrType.t,
                                LoadCaseId = lc_axisid_created,
                                WindowLoad = dnl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                LoadDistributionType = dnl.loadDistrType.t
                            };

                            RLoadPanelPolyArea rLoadPanelPolyArea = tension;
                            if (rLoadPanelPolyArea.LoadDistributionType == ELoadDistributionType.LDT_LINEAR)
                            {
                                rLoadPanelPolyArea.Component = EAxis.A_X;
                                rLoadPanelPolyArea.P1 = 1;
                                tension = rLoadPanelPolyArea;

                                // The id returned here is the handle that SetLoad rewrites with
                                // the input intensities P1 to P3.
                                int lr = axLoads.AddLoadPanelPolyArea(polygon, ref tension);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Pre-sending Load Panel Constant PolyArea Load(s) failed.");

                                {
                                    rLoadPanelPolyArea.P1 = dnl.int1;
                                    rLoadPanelPolyArea.P2 = dnl.int2;
                                    rLoadPanelPolyArea.P3 = dnl.int3;
                                    int lr2 = axLoads.SetLoad(lr, Converter.StructureToByteArray(rLoadPanelPolyArea));
                                    if (lr2 <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr2), "Loadcase", $@"Load Panel Constant PolyArea Load(s) have not been set.");
                                }
                            }
                            else
                            {
                                // Non-linear polygon loads are sent in one call with the
                                // intensities, the three reference points and the direction.
                                rLoadPanelPolyArea.P1 = dnl.int1;
                                rLoadPanelPolyArea.P2 = dnl.int2;
                                rLoadPanelPolyArea.P3 = dnl.int3;
                                rLoadPanelPolyArea.x1 = dnl.p1.X;
                                rLoadPanelPolyArea.y1 = dnl.p1.Y;
                                rLoadPanelPolyArea.z1 = dnl.p1.Z;
                                rLoadPanelPolyArea.x2 = dnl.p2.X;
                                rLoadPanelPolyArea.y2 = dnl.p2.Y;
                                rLoadPanelPolyArea.z2 = dnl.p2.Z;
                                rLoadPanelPolyArea.x3 = dnl.p3.X;
                                rLoadPanelPolyArea.y3 = dnl.p3.Y;
                                rLoadPanelPolyArea.z3 = dnl.p3.Z;
                                rLoadPanelPolyArea.Component = dnl.dir.t;
                                int lr = axLoads.AddLoadPanelPolyArea(polygon, ref rLoadPanelPolyArea);
                                if (lr <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel PolyArea Load(s) have not been created.");
                            }
                        }
                        else if (dnl.loadPanel != null)
                        {
                            // In the per-panel form, a linear distribution sends only the three
                            // intensities, while other distributions also send the three reference
                            // points and the direction. Each panel is added in one call with its
                            // own check.
                            for (int i = 0; i < dnl.loadPanel.axisid.Count; i++)
                            {
                                var tension = new RLoadPanelLinear_V162()
                                {
                                    DistributionType = dnl.distrType.t,
                                    LoadCaseId = lc_axisid_created,
                                    WindowLoad = dnl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    LoadPanelId = dnl.loadPanel.axisid[i],
                                    LoadDistributionType = dnl.loadDistrType.t
                                };

                                if (tension.LoadDistributionType == ELoadDistributionType.LDT_LINEAR)
                                {
                                    tension.P1 = dnl.int1;
                                    tension.P2 = dnl.int2;
                                    tension.P3 = dnl.int3;
                                    int lr = axLoads.AddLoadPanelLinear_V162(ref tension);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel Constant Area Load(s) have not been created.");
                                }
                                else
                                {
                                    tension.P1 = dnl.int1;
                                    tension.P2 = dnl.int2;
                                    tension.P3 = dnl.int3;
                                    tension.x1 = dnl.p1.X;
                                    tension.y1 = dnl.p1.Y;
                                    tension.z1 = dnl.p1.Z;
                                    tension.x2 = dnl.p2.X;
                                    tension.y2 = dnl.p2.Y;
                                    tension.z2 = dnl.p2.Z;
                                    tension.x3 = dnl.p3.X;
                                    tension.y3 = dnl.p3.Y;
                                    tension.z3 = dnl.p3.Z;
                                    tension.Component = dnl.dir.t;
                                    int lr = axLoads.AddLoadPanelLinear_V162(ref tension);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel Area Load(s) (over complete load panel) have not been created.");
                                }
                            }
                        }
                    }

                    //####LOAD PANEL POLY LINE LOADOM####

                    foreach (var ppll in data.Value.PPLL)
                    {
                        // A non-empty polyline is sent as one panel polyline load using the input
                        // normal vector. axLines, when present, also add associated loads per
                        // member, so one entry can produce both.
                        if (ppll.polyline.Count > 0)
                        {
                            var po = new RLoadPanelPolyLine()
                            {
                                DistributionType = ppll.distrType.t,
                                LoadCaseId = lc_axisid_created,
                                Nx = ppll.normalVector.X,
                                Ny = ppll.normalVector.Y,
                                Nz = ppll.normalVector.Z,
                                pm1 = ppll.startMoment,
                                pm2 = ppll.endMoment,
                                px1 = ppll.startIntensity.x,
                                py1 = ppll.startIntensity.y,
                                pz1 = ppll.startIntensity.z,
                                px2 = ppll.endIntensity.x,
                                py2 = ppll.endIntensity.y,
                                pz2 = ppll.endIntensity.z
                            };

                            // The polyline curves are converted to the AxisVM line collection just
                            // before the single send.
                            AxisVMLines3d polyline = CurveListToAxisVMLines3d(ppll.polyline);

                            int lr = axLoads.AddLoadPanelPolyLine(polyline, ref po);
                            if (lr <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel PolyLine Load(s) have not been created on polyline.");
                        }
                        if (ppll.axLines.Count > 0)
                        {
                            // A single record is reused for every member: only MemberID changes
                            // between calls, and the normal vector is copied from the input once.
                            var po = new RLoadDomainPolyAssoc_V161()
                            {
                                DistributionType = ppll.distrType.t,
                                LoadCaseId = lc_axisid_created,
                                pm1 = ppll.startMoment,
                                pm2 = ppll.endMoment,
                                px1 = ppll.startIntensity.x,
                                py1 = ppll.startIntensity.y,
                                pz1 = ppll.startIntensity.z,
                                px2 = ppll.endIntensity.x,
                                py2 = ppll.endIntensity.y,
                                pz2 = ppll.endIntensity.z
                            };

                            RPoint3d normVec = new RPoint3d()
                            {
                                x = ppll.normalVector.X,
                                y = ppll.normalVector.Y,
                                z = ppll.normalVector.Z
                            };

                            po.NormalVector = normVec;

                            foreach (var line in ppll.axLines)
                                foreach (var member in line.axisid_member)
                                {
                                    po.MemberID = member;
                                    int lr = axLoads.AddDomainPolyAssoc_V161(ref po);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Load Panel PolyLine Load(s) have not been created on structural member #{member}.");
                                }
                        }
                    }

                    //####DPPL####

                    foreach (var ppll in data.Value.DPLL)
                    {
                        // Domain polyline loads take their normal from the model when a target
                        // exists. Each later source overwrites the earlier one: first the first
                        // listed domain, then the first mesh domain, then the first mesh surface.
                        // The input normal is used only when none of the three applies. Example: a
                        // mesh with both domain and surface ids ends up with the surface normal.
                        if (ppll.polyline.Count > 0)
                        {
                            RLoadDomainPolyLine po = new RLoadDomainPolyLine()
                            {
                                DistributionType = ppll.distrType.t,
                                LoadCaseId = lc_axisid_created
                            };

                            RPoint3d domNormalVec = new RPoint3d();
                            bool goodVector = false;
                            if (ppll.domain.polyline != null && ppll.domain.axisid_domain.Count > 0)
                            {
                                // GetNormalVector fills domNormalVec by ref, and its three
                                // components are copied into the record at once; a later source
                                // can still overwrite them.
                                axDomains[ppll.domain.axisid_domain[0]].GetNormalVector(ref domNormalVec);
                                po.Nx = domNormalVec.x;
                                po.Ny = domNormalVec.y;
                                po.Nz = domNormalVec.z;
                                goodVector = true;
                            }

                            if (ppll.mesh != null && ppll.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[ppll.mesh.axisid_domain[0]].GetNormalVector(ref domNormalVec);
                                po.Nx = domNormalVec.x;
                                po.Ny = domNormalVec.y;
                                po.Nz = domNormalVec.z;
                                goodVector = true;
                            }

                            if (ppll.mesh != null && ppll.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[ppll.mesh.axisid_meshSurface[0]].GetNormalVector(ref domNormalVec);
                                po.Nx = domNormalVec.x;
                                po.Ny = domNormalVec.y;
                                po.Nz = domNormalVec.z;
                                goodVector = true;
                            }


                            if (!goodVector)
                            {
                                po.Nx = ppll.normalVector.X;
                                po.Ny = ppll.normalVector.Y;
                                po.Nz = ppll.normalVector.Z;
                            }

                            // Moments and start/end intensities come from the input; only the
                            // normal depends on the model.
                            po.pm1 = ppll.startMoment;
                            po.pm2 = ppll.endMoment;
                            po.px1 = ppll.startIntensity.x;
                            po.py1 = ppll.startIntensity.y;
                            po.pz1 = ppll.startIntensity.z;
                            po.px2 = ppll.endIntensity.x;
                            po.py2 = ppll.endIntensity.y;
                            po.pz2 = ppll.endIntensity.z;

                            AxisVMLines3d polyline = CurveListToAxisVMLines3d(ppll.polyline);

                            // The whole polyline goes in one call, and a failure is reported once.
                            int lr = axLoads.AddDomainPolyLine(polyline, ref po);
                            if (lr <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Domain PolyLine Load(s) have not been created on polyline.");
                        }
                        // The member-associated form uses the same normal precedence, stores the
                        // result in NormalVector, and reuses one record for all members, changing
                        // only MemberID.
                        if (ppll.axLines.Count > 0)
                        {
                            var po = new RLoadDomainPolyAssoc_V161()
                            {
                                DistributionType = ppll.distrType.t,
                                LoadCaseId = lc_axisid_created
                            };

                            RPoint3d domNormalVec = new RPoint3d();
                            bool goodVector = false;
                            if (ppll.domain.polyline != null && ppll.domain.axisid_domain.Count > 0)
                            {
                                axDomains[ppll.domain.axisid_domain[0]].GetNormalVector(ref domNormalVec);
                                po.NormalVector = domNormalVec;
                                goodVector = true;
                            }

                            if (ppll.mesh != null && ppll.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[ppll.mesh.axisid_domain[0]].GetNormalVector(ref domNormalVec);
                                po.NormalVector = domNormalVec;
                                goodVector = true;
                            }

                            if (ppll.mesh != null && ppll.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[ppll.mesh.axisid_meshSurface[0]].GetNormalVector(ref domNormalVec);
                                po.NormalVector = domNormalVec;
                                goodVector = true;
                            }

                            if (!goodVector)
                            {
                                RPoint3d normv = new RPoint3d()
                                {
                                    x = ppll.normalVector.X,
                                    y = ppll.normalVector.Y,
                                    z = ppll.normalVector.Z
                                };
                                po.NormalVector = normv;
                            }

                            po.pm1 = ppll.startMoment;
                            po.pm2 = ppll.endMoment;
                            po.px1 = ppll.startIntensity.x;
                            po.py1 = ppll.startIntensity.y;
                            po.pz1 = ppll.startIntensity.z;
                            po.px2 = ppll.endIntensity.x;
                            po.py2 = ppll.endIntensity.y;
                            po.pz2 = ppll.endIntensity.z;

                            foreach (var line in ppll.axLines)
                                foreach (var member in line.axisid_member)
                                {
                                    po.MemberID = member;
                                    int lr = axLoads.AddDomainPolyAssoc_V161(ref po);
                                    if (lr <= 0)
                                        //ERROR HANDLING
                                        AddError(Converter.GetErrorEnumMember<ELoadsError>(lr), "Loadcase", $@"Domain PolyLine Load(s) have not been created on structural member #{member}.");
                                }
                        }
                    }

                    //####SNOW LOAD####

                    foreach (var sl in data.Value.SL)
                    {
                        // For the listed design codes, a zero s_Ad only adds a message; the snow
                        // cases are still created with that value.
                        if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_EN_1991_1_3_2003_SBA || axModel.Settings.NationalDesignCode == ENationalDesignCode.ECN_EN1998_1_NA || axModel.Settings.NationalDesignCode == ENationalDesignCode.ECN_EUROCODE) //NO ANNEX FOR EXCEPTIONAL SNOW LOAD
                            if (sl.s_Ad == 0)
                                AddError(null, "Snow Load", $@"Exceptional snow loadcases has not been defined in lack of user input for s_Ad (design value of exceptional snow load on the ground).");


                        // Snow parameters are mapped field by field from the input. The model's
                        // design code decides which extra fields are overwritten or added below.
                        var exampleSnowParams = new RSnowLoadParams_V171()
                        {
                            a = sl.a,
                            C_e = sl.c_e,
                            C_t = sl.c_t,
                            C_esl = sl.c_esl,
                            s_k = sl.s_k,
                            s_Ad = sl.s_Ad,
                            P_n = sl.p_n,
                            V = sl.v,
                            mu1_0 = sl.mu1_0,
                            Zone = sl.zone
                        };

                        // With NDC_Indian_IS_875_1987, a, C_e and C_t are overwritten with fixed
                        // values, replacing the input for these three fields.
                        if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_Indian_IS_875_1987) //Chinese NDC has no Zone and Height input field in UI
                        {
                            exampleSnowParams.a = 200;
                            exampleSnowParams.C_e = 1;
                            exampleSnowParams.C_t = 1;
                        }

                        // Code-specific fields are copied only for the matching code, and extra
                        // parameters under any other code are ignored. If the extra parameters are
                        // missing for one of these three codes, a message is added and the cases
                        // are still created.
                        if (sl.extraParams != null) //ND-specific parameters
                        {
                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP) exampleSnowParams.Iw = sl.extraParams.iw_RO;

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL)
                            {
                                exampleSnowParams.CountyName_NO = sl.extraParams.countyName_NO;
                                exampleSnowParams.MunicipalityName_NO = sl.extraParams.municipalityName_NO;
                                exampleSnowParams.sk0 = sl.extraParams.sk0_NO;
                                exampleSnowParams.Hg = sl.extraParams.hg_NO;
                                exampleSnowParams.Deltask = sl.extraParams.deltask_NO;
                                exampleSnowParams.sk_maks = sl.extraParams.sk_maks_NO;
                            }

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                            {
                                // The two SIA flags are converted into the enum form that AxisVM
                                // expects: large roof on or off, and custom maximum size versus
                                // the size formula.
                                exampleSnowParams.LargeRoofSIA = sl.extraParams.largeRoof_SIA ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                exampleSnowParams.LargeRoofModeSIA = sl.extraParams.customMaxSize_SIA ? ELargeRoofModeSIA.LRM_CUSTOM_MAX_SIZE : ELargeRoofModeSIA.LRM_SIZE_FORMULA;
                                exampleSnowParams.MaxSizeSIA = sl.extraParams.maxSize_SIA;
                            }
                        }
                        else if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP || axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL || axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                            AddError(null, "Snow Load", $@"NDC specific parameters need to be defined for snow load in case of the current national design code.");


                        // Snow load cases are created under the given name prefix. On failure,
                        // continue skips the panel step for this entry and moves to the next snow
                        // entry.
                        int lr = axLoadcases.CreateSnowCases_V171(sl.prefix, ref exampleSnowParams);

                        if (lr <= 0)
                        {
                            //ERROR HANDLING
                            AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lr), "Loadcase", $@"Snow Loadcases have not been created.");
                            continue;
                        }

                        // Collects positive panel ids from every listed load panel; ids of zero or
                        // below are dropped.
                        List<int> axlp = new List<int>();
                        foreach (var lp_SL in sl.loadpanelList)
                        {
                            foreach (var id in lp_SL.axisid)
                            {
                                if (id > 0) axlp.Add(id);
                            }
                        }

                        Array loadpids = axlp.ToArray();
                        // The panel id array is sent even when it is empty.
                        int lr2 = axLoads.CreateSnowLoadOnLoadPanels(sl.roofType.t, loadpids);
                        if (lr2 <= 0)
                            //ERROR HANDLING
                            AddError(Converter.GetErrorEnumMember<ELoadsError>(lr2), "Loadcase", $@"Snow Load(s) have not been created.");
                    }

                    //####WIND LOAD####

                    foreach (var wl in data.Value.WL)
                    {
                        // If the model's design code does not allow wind loads, the entry is
                        // skipped with a message, and each remaining wind entry is checked the
                        // same way.
                        if (axWindLoad.CodeAllowed == ELongBoolean.lbFalse)
                        {
                            AddError(null, "", $@"Wind load can not be defined for the current national design code {axSettings.NationalDesignCode.ToString()}");
                            continue;
                        }

                        var wp = new RWindLoadParams_V171()
                        {
                            a = wl.a,
                            v_b0 = wl.v_b0,
                            c_season = wl.c_season,
                            TerrainCategoryDifferent = wl.terrainCategoryDifferent ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            TerrainCat_Xp = (ETerrainCategory)wl.terrainCategory_plusX,
                            CustomDirectionalFactors = wl.customDirectionalFactors ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            c_o = wl.c_o,
                            Iw = wl.iw,
                            Zone = wl.zone,
                            AltitudeFactor = wl.altitudeFactor,
                            TurbulenceFactor = wl.turbulenceFactor,
                            LoadCasePerSubStruct = wl.separateLCsForSubstructs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                        };

                        // Without custom directional factors, all four directions get factor 1.
                        if (wl.customDirectionalFactors)
                        {
                            wp.c_dir_xp = wl.directionFactor_plusX;
                            wp.c_dir_xm = wl.directionFactor_minusX;
                            wp.c_dir_yp = wl.directionFactor_plusY;
                            wp.c_dir_ym = wl.directionFactor_minusY;
                        }
                        else
                        { 
                            wp.c_dir_xp = 1;
                            wp.c_dir_xm = 1;
                            wp.c_dir_yp = 1;
                            wp.c_dir_ym = 1;
                        }

                        // With one terrain category for all directions, the +X category is copied
                        // to -X, +Y and -Y. For example, terrainCategory_plusX = 2 gives all four
                        // directions category 2.
                        if (wl.terrainCategoryDifferent)
                        {
                            wp.TerrainCat_Xm = (ETerrainCategory)wl.terrainCategory_minusX;
                            wp.TerrainCat_Yp = (ETerrainCategory)wl.terrainCategory_plusY;
                            wp.TerrainCat_Ym = (ETerrainCategory)wl.terrainCategory_minusY;
                        }
                        else
                        {
                            wp.TerrainCat_Xm = (ETerrainCategory)wl.terrainCategory_plusX;
                            wp.TerrainCat_Yp = (ETerrainCategory)wl.terrainCategory_plusX;
                            wp.TerrainCat_Ym = (ETerrainCategory)wl.terrainCategory_plusX;
                        }

                        // The parameters are set on the shared wind load object before the
                        // substructures are added, so every substructure of this entry uses them.
                        axWindLoad.Params_V171 = wp;

                        foreach (var tleStruct in wl.substructures)
                        {


                            // Each substructure gets its own parameter record, and the roof type
                            // decides which of the following optional fields are filled.
                            var tleStructParams = new RWindSubStructParams()
                            {
                                Name = tleStruct.name,
                                RoofType = tleStruct.roofType.t,
                                IsRelativeElevation = tleStruct.isRelativeElevation ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                            };

                            // this Internal Pressure type applies only to signle sided and dual sided roofs in general (but not sawtooth and some other ones)
                            if (tleStruct.roofType.t == EWindStructureRoofType.FLAT_ROOF ||
                                tleStruct.roofType.t == EWindStructureRoofType.WSRT_MonoPitchRoof ||
                                tleStruct.roofType.t == EWindStructureRoofType.WSRT_ReversePitchRoof ||
                                tleStruct.roofType.t == EWindStructureRoofType.WSRT_TripitchRoof ||
                                tleStruct.roofType.t == EWindStructureRoofType.WSRT_DuopitchRoof)
                            {
                                tleStructParams.InternalPressure = tleStruct.internalPressure.t;
                            }

                            //torsion, coefficents for closed structure types have dedicated parameters
                            if (tleStruct.roofType.t != EWindStructureRoofType.WST_CANOPY && tleStruct.roofType.t != EWindStructureRoofType.WSRT_UnClosedSpecialRoofs)
                            {
                                // Torsion and friction settings go to every type except WST_CANOPY
                                // and unclosed special roofs. A custom friction value is copied
                                // only for the user-defined friction option.
                                tleStructParams.TorsionalEffect = tleStruct.torsionalEffect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                                tleStructParams.FricionEffect = tleStruct.frictionEffect.t;

                                if (tleStruct.frictionEffect.t == ERoofFrictionEffect.RFE_USER_DEFINED)
                                    tleStructParams.CustomFriction = tleStruct.customFriction;
                            }

                            // The relative elevation is sent only when the elevation is flagged as
                            // relative.
                            if (tleStruct.isRelativeElevation)
                                tleStructParams.RelativeElevation = tleStruct.relativeElevation;

                            // Multi-span settings apply only to mono-pitch and duo-pitch canopies,
                            // and the position and direction are set only when the canopy is
                            // multi-span.
                            if (tleStruct.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH || tleStruct.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH)
                            {
                                tleStructParams.IsMultiSpan = tleStruct.isMultiSpan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                if (tleStruct.isMultiSpan)
                                {
                                    tleStructParams.MultiSpanPos = tleStruct.multiSpanPos.t;

                                    // The multi-span direction is crossed over: a Y input
                                    // direction gives ROOF_MULTI_SPAN_DIR_X and an X input direction gives ROOF_MULTI_SPAN_DIR_Y.
                                    tleStructParams.MultiSpanDir = tleStruct.xyDirection.t == EXYDirection.XY_Y ? ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_X : ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y; //rmd means the edge is in X or Y..
                                }
                            }

                            // Flat roofs also carry their edge type and edge parameter.
                            if (tleStruct.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                            {
                                tleStructParams.FlatRoofEdgeType = tleStruct.flatRoofEdgeType.t;
                                tleStructParams.FlatRoofEdgeParam = tleStruct.flatRoofEdgeParam;
                            }

                            if (tleStruct.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                                tleStructParams.Solidity = tleStruct.solidity;

                            // The four mu_cpi_blockage inputs fill one of three field groups:
                            // blockage for canopies and free-standing walls, Mu factors for
                            // RIP_OPENING, and cpi values for RIP_INTERNALCOEFFICIENTS. Any other
                            // combination sends none of them.
                            if (tleStruct.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH || tleStruct.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH ||
                                tleStruct.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                            {
                                tleStructParams.Blockage_Xp = tleStruct.mu_cpi_blockage_Xplus;
                                tleStructParams.Blockage_Xm = tleStruct.mu_cpi_blockage_Xminus;
                                tleStructParams.Blockage_Yp = tleStruct.mu_cpi_blockage_Yplus;
                                tleStructParams.Blockage_Ym = tleStruct.mu_cpi_blockage_Yminus;
                            }
                            //more => the approach for the rest of the roof types:
                            else if (tleStructParams.InternalPressure == ERoofInternalPressure.RIP_OPENING)
                            {
                                tleStructParams.Mu_Xp = tleStruct.mu_cpi_blockage_Xplus;
                                tleStructParams.Mu_Xm = tleStruct.mu_cpi_blockage_Xminus;
                                tleStructParams.Mu_Yp = tleStruct.mu_cpi_blockage_Yplus;
                                tleStructParams.Mu_Ym = tleStruct.mu_cpi_blockage_Yminus;
                            }
                            else if (tleStructParams.InternalPressure == ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS)
                            {
                                tleStructParams.cpi_Xp = tleStruct.mu_cpi_blockage_Xplus;
                                tleStructParams.cpi_Xm = tleStruct.mu_cpi_blockage_Xminus;
                                tleStructParams.cpi_Yp = tleStruct.mu_cpi_blockage_Yplus;
                                tleStructParams.cpi_Ym = tleStruct.mu_cpi_blockage_Yminus;
                            }

                            // Panel ids from all listed load panels, keeping only the positive
                            // ones.
                            List<int> id_loadpanels_to_apply_wl = new List<int>();
                            foreach (var ws_structures in tleStruct.loadpanelList)
                            {
                                foreach (var ws_id in ws_structures.axisid)
                                {
                                    if (ws_id > 0) id_loadpanels_to_apply_wl.Add(ws_id);
                                }
                            }

                            // Adds the substructure on these panels. A failure is reported by
                            // substructure name, and the loop continues with the next
                            // substructure.
                            int id_of_sub_struct_on_load_panels = axWindLoad.Add(tleStructParams, id_loadpanels_to_apply_wl.ToArray());


                            if(id_of_sub_struct_on_load_panels <= 0)                            
                                AddError(Converter.GetErrorEnumMember<EWindLoadError>(id_of_sub_struct_on_load_panels), "Wind load", $@"Wind Load Substructure called {tleStruct.name} have not been created.");
                        }

                        // Wind load cases are generated once per wind entry, after all its
                        // substructures are added.
                        int lr = axWindLoad.CreateWindCases();
                        if (lr <= 0)
                            //ERROR HANDLING
                            AddError(Converter.GetErrorEnumMember<EWindLoadError>(lr), "Wind load", $@"Wind Loadcases have not been created.");
                    }

                    //####MOVING LOAD####

                    foreach (var ml in data.Value.ML)
                    {

                        // A moving load either runs along beam lines or across domains, and
                        // isBeamLoad picks the branch. Each branch builds a new moving-load
                        // object, fills its load table and path, sets case and mode, and then
                        // registers it.
                        if (ml.isBeamLoad) //BEAMS
                        {
                            //New empty moving load
                            var axMlBeam = axObjectCreator.NewMovingLoadOnBeam();
                            // Line ids and point ids from every path line are concatenated in
                            // order; the point ids are later matched against the start and end
                            // points.
                            List<int> _axisIDs = new List<int>();
                            List<int> _linePointIDs = new List<int>();
                            foreach(Structs.AxisLine axLine in ml.axLines)
                            {
                                _axisIDs.AddRange(axLine.axisid_line);
                                _linePointIDs.AddRange(axLine.axisid_point);
                            }
                            // The lists become int arrays for SetPath and BulkGetCoord, and
                            // linePointIDs also serves as the index table for the coordinate
                            // search.
                            int[] axisIDs = _axisIDs.ToArray();
                            int[] linePointIDs = _linePointIDs.ToArray();

                            //Concentrated loads on beam items
                            foreach (var clb in ml.concLoadsOnBeams)
                            {
                                // Each concentrated entry becomes one table item. Its position is
                                // passed as given and is not negated like the byRatio positions
                                // elsewhere.
                                RConcentratedMovingLoadOnBeam_V181 concreteLoad = new RConcentratedMovingLoadOnBeam_V181()
                                {
                                    SystemGL = clb.system.t,
                                    UserEccY = clb.eccY,
                                    UserEccZ = clb.eccZ,
                                    Position = clb.position,
                                    Fx = clb.forces.x,
                                    Fy = clb.forces.y,
                                    Fz = clb.forces.z,
                                    Mx = clb.moments.x,
                                    My = clb.moments.y,
                                    Mz = clb.moments.z
                                };

                                RMovingLoadOnBeamItem_V181 mlBeamItem = new RMovingLoadOnBeamItem_V181()
                                {
                                    ItemType = ELoadType.ltConcentratedLoad,
                                    Concentrated = concreteLoad
                                };
                                // Items are appended to the load table in input order, and each
                                // addition is checked separately.
                                int mlbitem = axMlBeam.AddItem_V181(ref mlBeamItem);
                                if (mlbitem <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(mlbitem), "Moving load", $@"Concentrated moving load on beam have not been added to the table.");
                            }



                            //Distributed loads on beams
                            foreach (var dlb in ml.distrLoadsOnBeams)
                            {
                                // Distributed items carry start and end positions and force
                                // intensities; this record has no moment components.
                                RDistributedMovingLoadOnBeam_V181 distrLoad = new RDistributedMovingLoadOnBeam_V181()
                                {
                                    SystemGL = dlb.system.t,
                                    DistributionType = dlb.distrType.t,
                                    UserEccY = dlb.eccY,
                                    UserEccZ = dlb.eccZ,
                                    Position1 = dlb.position1,
                                    Fx1 = dlb.intensity1.x,
                                    Fy1 = dlb.intensity1.y,
                                    Fz1 = dlb.intensity1.z,
                                    Position2 = dlb.position2,
                                    Fx2 = dlb.intensity2.x,
                                    Fy2 = dlb.intensity2.y,
                                    Fz2 = dlb.intensity2.z
                                };

                                RMovingLoadOnBeamItem_V181 mlBeamItem = new RMovingLoadOnBeamItem_V181()
                                {
                                    ItemType = ELoadType.ltDistributedLoad,
                                    Distributed = distrLoad
                                };
                                int mlbitem = axMlBeam.AddItem_V181(ref mlBeamItem);
                                if (mlbitem <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(mlbitem), "Moving load", $@"Distributed moving load on beam have not been added to the table.");
                            }

                            // Coordinates of all path point ids are fetched in one call. A failure
                            // is reported, and the search below is skipped when the array is null.
                            Array nodePath = null;
                            int lr2 = axNodes.BulkGetCoord(linePointIDs, ref nodePath);

                            if (lr2 <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<EGeneralError>(lr2), "Moving load", $@"Getting node coordinates of the moving load path has failed.");

                            // Finds the path ends by exact coordinate equality between each node
                            // and the input start and end points. The first node matching each is
                            // taken, and the search stops once both are found. Example: point ids
                            // [10, 11, 12], with 10 at startPoint and 12 at endPoint, give start
                            // 10 and end 12. Without an exact match, an id stays 0.
                            int start_point_id = 0;
                            int end_point_id = 0;
                            int idxxxxcounter = 0;
                            if (nodePath != null)
                                foreach (RPoint3d pointy in nodePath)
                                {
                                    Rhino.Geometry.Point3d pty = new Rhino.Geometry.Point3d(pointy.x, pointy.y, pointy.z);

                                    if (start_point_id == 0 && pty.Equals(ml.startPoint))
                                        start_point_id = linePointIDs[idxxxxcounter];
                                    else if (end_point_id == 0 && pty.Equals(ml.endPoint))
                                        end_point_id = linePointIDs[idxxxxcounter];

                                    if (start_point_id > 0 && end_point_id > 0)
                                        break;
                                    idxxxxcounter++;
                                }

                            // SetPath receives all line ids plus the two end node ids found above.
                            // Zero ids are passed unchanged, and the remaining settings are still
                            // applied after a rejection.
                            int lrr = axMlBeam.SetPath(axisIDs, start_point_id, end_point_id);
                            if (lrr <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(lrr), "Moving load", $@"Path of moving load on beam have not been set.");

                            // Load case, running mode and structure mode are set after the path.
                            // Then either custom positions or the one-way step count is used,
                            // never both.
                            axMlBeam.LoadCaseId = lc_axisid_created;
                            axMlBeam.RunningMode = ml.runningMode.t;
                            axMlBeam.StructureMode = ml.structureMode.t;
                            if (ml.customPositions)
                            {
                                int lolo = axMlBeam.SetPositions(ml.positions.ToArray());
                                if (lolo <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(lolo), "Moving load", $@"Custom positions for moving load on beam have not been set.");
                            }
                            else axMlBeam.Steps = ml.stepsOneWay;

                            // Registering the object adds it to the model's moving loads; a
                            // non-positive id means it was not created.
                            int mlbeamId = axMovingLoads.AddMovingLoadOnBeam(axMlBeam);
                            if (mlbeamId <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(mlbeamId), "Moving load", $@"Moving load on beam have not been created.");

                        }
                        else //DOMAINS
                        {
                            var axMlDomain = axObjectCreator.NewMovingLoadOnDomain();
                            foreach (var mll in ml.loadsOnDomains)
                            {
                                // Each domain item sets position and footprint (length a, width b,
                                // gauge u) and puts the force on the axis given by ml.direction.
                                // An axis other than X, Y or Z leaves the force at zero.
                                var PlaneLoad = new RMovingLoadOnDomainItem()
                                {
                                    SystemGL = ml.systemD.t,
                                    Position = mll.position,
                                    a = mll.loadLength_a,
                                    b = mll.loadWidth_b,
                                    u = mll.vehicleGauge_u
                                };

                                switch (ml.direction.t)
                                {
                                    case EAxis.A_X:
                                        PlaneLoad.Fx = mll.force;
                                        break;
                                    case EAxis.A_Y:
                                        PlaneLoad.Fy = mll.force;
                                        break;
                                    case EAxis.A_Z:
                                        PlaneLoad.Fz = mll.force;
                                        break;
                                }

                                int lr = axMlDomain.AddItem(ref PlaneLoad);
                                //ERROR HANDLING
                                if (lr <= 0)
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(lr), "Moving load", $@"Moving load on domain have not been added to the table.");
                            }

                            // Path points are converted to AxisVM points in input order.
                            List<RPoint3d> axPath = new List<RPoint3d>();
                            foreach (var pathPoint in ml.path)
                            {
                                RPoint3d axPoint = new RPoint3d() { x = pathPoint.X, y = pathPoint.Y, z = pathPoint.Z };
                                axPath.Add(axPoint);
                            }

                            List<RPoint3d> domainVectors = new List<RPoint3d>();
                            // Only Grasshopper vectors are used as domain vectors, and anything
                            // else in axDomainsOrPanels is skipped. The vector array can therefore
                            // be shorter than the input list.
                            foreach (var vectorGH in ml.axDomainsOrPanels)
                            {
                                if (vectorGH is Grasshopper.Kernel.Types.GH_Vector)
                                {
                                    var asVector = (Grasshopper.Kernel.Types.GH_Vector)vectorGH;
                                    RPoint3d axVector = new RPoint3d() { x = asVector.Value.X, y = asVector.Value.Y, z = asVector.Value.Z };
                                    domainVectors.Add(axVector);
                                }
                            }

                            int lr2 = axMlDomain.SetPath(axPath.ToArray(), domainVectors.ToArray());
                            if (lr2 <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(lr2), "Moving load", $@"Path of moving load on domain have not been set.");

                            // The concentrated flag, then the same case, mode and position
                            // settings as in the beam branch, are applied before registering.
                            axMlDomain.ConcentratedLoad = ml.areDomainLoadsConcentrated ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                            axMlDomain.LoadCaseId = lc_axisid_created;
                            axMlDomain.RunningMode = ml.runningMode.t;
                            axMlDomain.StructureMode = ml.structureMode.t;
                            if (ml.customPositions)
                            {
                                int lolo = axMlDomain.SetPositions(ml.positions.ToArray());
                                if (lolo <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<EMovingLoadError>(lolo), "Moving load", $@"Custom positions for moving load on domain have not been set.");
                            }
                            else axMlDomain.Steps = ml.stepsOneWay;

                            int mldomainId = axMovingLoads.AddMovingLoadOnDomain(axMlDomain);
                            if (mldomainId <= 0)
                                //ERROR HANDLING
                                AddError(Converter.GetErrorEnumMember<EMovingLoadError>(mldomainId), "Moving load", $@"Moving load on domain have not been created.");
                        }

                    }

                    //####SURFACE EDGE LOAD####
                    foreach (var sel in data.Value.SEL)
                    {
                        // Needs both a mesh and intensities. Only mesh surface ids receive the
                        // load; a mesh with domains but no surfaces, or with neither, produces an
                        // explanatory message instead.
                        if ((sel.mesh != null) && (sel.intensities != null))
                        {
                            List<int> meshids = new List<int>();

                            if (sel.mesh != null)
                            {
                                meshids.AddRange(sel.mesh.axisid_meshSurface);
                                if(sel.mesh.axisid_meshSurface.Count == 0)
                                {
                                    if (sel.mesh.axisid_domain.Count > 0)
                                        AddError(null, "Surface Edge Load", $@"Surface Edge Load can not be created on AxMesh_Domains in LC '{data.Value.lcName}'. Mesh must be transferred via the AxMesh_Surface input of the sender component.");
                                    else
                                        AddError(null, "Surface Edge Load", $@"Surface Edge Load can not be created in LC '{data.Value.lcName}'. No AxMesh_Surface is detected in the provided AxMesh input. Review the data.");
                                }
                                    
                            }
                                
                            foreach (var id in meshids)
                            {
                                // Only the first edge slot of the record is filled and flagged as
                                // loaded, and the three intensities, the distribution type and the
                                // coordinate system apply to that slot.
                                var seload = new RLoadSurfaceEdge()
                                {
                                    SurfaceId = id,
                                    LoadCaseId = lc_axisid_created,
                                    DistributionType1= sel.distrType.t,
                                    System1 = sel.sys.t,
                                    EdgeLoaded1 = ELongBoolean.lbTrue,
                                    qx1 = sel.intensities.x,
                                    qy1 = sel.intensities.y,
                                    qz1 = sel.intensities.z
                                };
                                RLoadSurfaceEdge seToAssign = seload;
                                // One record is sent per surface id, and each result is checked on
                                // its own.
                                int ah = axLoads.AddSurfaceEdge(ref seToAssign);
                                if (ah <= 0)
                                    //ERROR HANDLING
                                    AddError(Converter.GetErrorEnumMember<ELoadsError>(ah), "Loadcase", $@"Surface Edge Load(s) have not been created.");
                            }
                        }
                    }
                }


            }//foreach
            // Cases that could not be created are absent from the result; failed loads inside a
            // created case do not change its returned entry.
            return loadcase_readback;
        }
    }
}
