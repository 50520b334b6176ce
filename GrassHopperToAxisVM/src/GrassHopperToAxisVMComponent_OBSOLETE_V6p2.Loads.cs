/*
 * Sends a list of load case descriptions into an open AxisVM model and returns copies of the load
 * cases that the model accepted. For each case it first finds or creates the AxisVM load case and
 * stores its id and UID. It then walks the load categories in a fixed order: nodal, support
 * displacement, domain, line, surface, fluid, self-weight, thermal, load panels, panel and domain
 * poly loads, snow and wind. Each input record becomes the matching AxisVM record struct and is
 * passed to the loads, load case, load panel or wind load objects, which are fields shared with
 * the rest of the partial class. Most call results are checked, and a value of zero or below goes
 * to AddError without stopping the run. Within a case, load panels are created before the panel,
 * snow and wind loads that follow, and each created panel is also recorded in lp_sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using System.Diagnostics;
using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2
    {
        /// <summary>
        /// Returns one clone per input load case that AxisVM already held or newly accepted, taken
        /// after axisid and axisUID were written onto it. Null entries are skipped. A case whose
        /// creation fails is reported, and none of its loads are sent, because all load handling
        /// sits in the success branch. An empty input list gives an empty result, and the returned
        /// list's order follows the input order of the confirmed cases.
        /// </summary>
        public List<Structs.AxLoadCase> LoadFill(List<AxLoadCase> loadlist)
        {
            // Array passed by reference to every batched surface load call in this run. It starts
            // as null and the same variable is reused from one call to the next.
            Array dd = null;
            List<Structs.AxLoadCase> loadcases_confirmedInAxisVM = new List<Structs.AxLoadCase>();
            // AxisVM id of the current load case. Every load record below uses it as LoadCaseId.
            // It is reassigned on each pass, either to the found index, to the new id, or to a
            // non-positive error code.
            int lcaxisid = 0;
            foreach (AxLoadCase lc in loadlist)
            {
                #region LOADCASES
                // Null entries carry no data, so they produce neither a case nor a result entry.
                if (lc == null) { continue; }
                //Loadcase
                int i = 0;
                i = 1;
                // Linear search by name over the model's 1-based load case list. Example: with
                // three cases, the second of which has lc's name, the loop stops at i = 2. With no
                // match it runs to i = 4, one past Count, and that value signals a missing case.
                while (i <= axLoadcases.Count && !axLoadcases.get_Name(i).Equals(lc.Value.lcName)) { i++; }
                // When i is past Count, no case of that name exists, so a new one is created, with
                // a load group when axLG is given. Add and AddWithGroup return the new 1-based id
                // or a non-positive error code.
                if (i >= 1 + axLoadcases.Count)
                {
                    if (lc.Value.axLG != null)
                        lcaxisid = axLoadcases.AddWithGroup(lc.Value.lcName, lc.Value.lcType.t, lc.Value.axLG.axisid);
                    else lcaxisid = axLoadcases.Add(lc.Value.lcName, lc.Value.lcType.t);
                }
                else
                {
                    // An existing case is reused at its found index. Its group is rewritten only
                    // when a group is supplied and differs from the stored one, so an existing
                    // case with no requested group keeps its current group.
                    lcaxisid = i; //sets current index as load case axisid to its node load
                    if (lc.Value.axLG != null && axLoadcases.get_GroupID(i) != lc.Value.axLG.axisid) axLoadcases.set_GroupID(i, lc.Value.axLG.axisid);
                }
                // A non-positive id is an AxisVM error code, which Converter maps to an
                // ELoadCasesError member for the message. In that case no loads are sent for this
                // case and it is not returned.
                if (lcaxisid <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lcaxisid), "Loadcase", "Load case have not been created.");
                else
                {
                    // The id and UID are stored on lc.Value before the clone is taken, so the
                    // returned copy carries both, and the loads below use the same id.
                    lc.Value.axisid = lcaxisid;
                    lc.Value.axisUID = axLoadcases.get_UID(lcaxisid);
                    loadcases_confirmedInAxisVM.Add(lc.Value.Clone());

                    #region NODAL_LOAD
                    // Nodal loads follow one of two modes. With a positive reference id, only Fx
                    // and Mx are sent, and the error text calls this the reference direction.
                    // Without a usable reference, the full six-component vector is sent. An
                    // all-zero vector without a reference sends nothing and reports nothing.
                    foreach (Structs.AxNodalLoad nl in lc.Value.NL)
                    {
                        if (nl.reference != null && nl.reference.axisid > 0)
                        {
                            // One record is sent for each AxisVM node id of the point set, and
                            // every record has the same values.
                            foreach (int axid_point in nl.points.axisid_point)
                            {
                                RLoadNodalForce nload = new RLoadNodalForce
                                {
                                    Fx = nl.forces.x,
                                    Mx = nl.moments.x,
                                    LoadCaseId = lcaxisid,
                                    ReferenceId = nl.reference.axisid,
                                    NodeId = axid_point
                                };
                                // AddNodalForce returns the new load id or a non-positive code. A
                                // failure is reported for that node, and the loop moves on to the
                                // next node.
                                int lid = axLoads.AddNodalForce(ref nload);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", "Nodal Load(s) have not been created (in reference direction).");
                            }
                        }
                        else if ((nl.forces.x != 0 || nl.forces.y != 0 || nl.forces.z != 0 || nl.moments.x != 0 || nl.moments.y != 0 || nl.moments.z != 0) && (nl.reference == null || !(nl.reference.axisid > 0)))
                        {
                            foreach (int axid_point in nl.points.axisid_point)
                            {
                                // This branch is reached only when the reference is null or its id
                                // is not positive, so ReferenceId ends up as 0 or that
                                // non-positive id.
                                RLoadNodalForce nload = new RLoadNodalForce
                                {
                                    Fx = nl.forces.x,
                                    Fy = nl.forces.y,
                                    Fz = nl.forces.z,
                                    Mx = nl.moments.x,
                                    My = nl.moments.y,
                                    Mz = nl.moments.z,
                                    LoadCaseId = lcaxisid,
                                    ReferenceId = nl.reference != null ? nl.reference.axisid : 0,
                                    NodeId = axid_point
                                };
                                // Each node's failure is reported on its own, so one bad node id
                                // does not block the rest of the point set.
                                int lid = axLoads.AddNodalForce(ref nload);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", "Nodal Load(s) have not been created (from forces/moments).");
                            }
                        }

                    }
                    #endregion

                    #region SUPPORT_DISPLACEMENT
                    // Support displacements are applied to every support id of the referenced
                    // nodal support. sd.nodalSupport is dereferenced without a null check, so it
                    // must be set whenever any value is nonzero.
                    foreach (Structs.AxSupportDisplacement sd in lc.Value.SD)
                    {
                        // A record is sent only when at least one of the three translations or
                        // three rotations is nonzero. All-zero input is skipped without a report.
                        if (sd.displacements.x != 0 || sd.displacements.y != 0 || sd.displacements.z != 0 || sd.rotations.x != 0 || sd.rotations.y != 0 || sd.rotations.z != 0)
                        {
                            foreach (int axid_support in sd.nodalSupport.axisid)
                            {
                                // Translations go into ex, ey and ez, and the rotations go into
                                // the struct's Fx, Fy and Fz fields.
                                RLoadSupportDisplacement domddi = new RLoadSupportDisplacement
                                {
                                    ex = sd.displacements.x,
                                    ey = sd.displacements.y,
                                    ez = sd.displacements.z,
                                    Fx = sd.rotations.x,
                                    Fy = sd.rotations.y,
                                    Fz = sd.rotations.z,
                                    LoadCaseId = lcaxisid,
                                    SupportId = axid_support,

                                };
                                int lid = axLoads.AddSupportDisplacement(ref domddi);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", "Support displacement load(s) have not been created.");
                            }
                        }
                    }
                    #endregion

                    #region DISTR_DOMA_LOAD
                    // A constant domain load needs a mesh or a domain source and a nonzero
                    // intensity. Zero intensity is skipped without a report.
                    foreach (Structs.AxDistributedDomainLoad ddl in lc.Value.DDL)
                    {
                        if ((ddl.mesh != null || ddl.doma != null) && ddl.intensity != 0)
                        {
                            // Domain ids from the mesh and from the domain input are joined
                            // without removing repeats, so a domain listed in both receives the
                            // load twice.
                            List<int> domaID = new List<int>();
                            if (ddl.mesh != null) domaID.AddRange(ddl.mesh.axisid_domain);
                            if (ddl.doma != null) domaID.AddRange(ddl.doma.axisid_domain);

                            foreach (int xaxisid in domaID)
                            {

                                // Boolean inputs are turned into ELongBoolean values because the
                                // record fields use that type. The same conversion is used for
                                // every WindowLoad and flag below.
                                RLoadDomainConstant_V154 ddc = new RLoadDomainConstant_V154
                                {
                                    DomainId = xaxisid,
                                    LoadCaseId = lcaxisid,
                                    DistributionType = ddl.distrType.t,
                                    SystemGLR = ddl.sys.t,
                                    WindowLoad = ddl.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                                };
                                // Only the component that matches the direction gets the
                                // intensity. Example: direction A_Z with intensity -5 gives qx =
                                // 0, qy = 0 and qz = -5. A direction other than A_X, A_Y or A_Z
                                // leaves all three at zero.
                                if (ddl.direction.t == EAxis.A_X) ddc.qx = ddl.intensity; else ddc.qx = 0;
                                if (ddl.direction.t == EAxis.A_Y) ddc.qy = ddl.intensity; else ddc.qy = 0;
                                if (ddl.direction.t == EAxis.A_Z) ddc.qz = ddl.intensity; else ddc.qz = 0;

                                // One load is created per domain, and a failure is reported for
                                // that domain without stopping the others.
                                int lid = axLoads.AddDomainConstant_V154(ref ddc);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", "Distributed Domain Load(s) have not been created.");
                            }

                        }
                    }

                    #endregion

                    #region CONC_LINE_LOAD
                    // Concentrated line loads are sent once to each member id and once to each
                    // edge line id. cl.lines and cl.edges are both dereferenced without a null
                    // check, so both must be present, even if their id lists are empty.
                    foreach (Structs.AxLineConcentratedLoad cl in lc.Value.CLL)
                    {
                        foreach (int mbr_axisid in cl.lines.axisid_member)
                        {
                            // Only the beam and rib line types are handled. Any other type, truss
                            // included, sends nothing for that id and reports nothing.
                            if (cl.lines.lineType.t == ELineType.LT_BEAM)
                            {
                                // A position given by ratio is sent negated, while an absolute
                                // position is sent unchanged. Example: byRatio with position 0.5
                                // sends -0.5, and an absolute 2.0 sends 2.0. Every line and member
                                // load below uses the same sign rule for its positions.
                                RLoadBeamMemberConcentrated rbmc = new RLoadBeamMemberConcentrated
                                {
                                    Position = cl.byRatio ? -1 * cl.position : cl.position,
                                    MemberID = mbr_axisid,
                                    LoadCaseId = lcaxisid,
                                    Fgx = cl.forces.x,
                                    Fgy = cl.forces.y,
                                    Fgz = cl.forces.z,
                                    Mgx = cl.moments.x,
                                    Mgy = cl.moments.y,
                                    Mgz = cl.moments.z,
                                    SystemGLR = cl.system.t
                                };
                                // Forces and moments are copied in the system chosen by cl.system.
                                // The member id goes into the error message so that a failing
                                // member can be found among several.
                                int lid = axLoads.AddBeamMemberConcentrated(ref rbmc);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Beam Member Concentrated Load(s) have not been created. Member ID: {mbr_axisid}");
                            }
                            else if (cl.lines.lineType.t == ELineType.LT_RIB)
                            {
                                RLoadRibMemberConcentrated rbmc = new RLoadRibMemberConcentrated
                                {
                                    Position = cl.byRatio ? -1 * cl.position : cl.position,
                                    MemberID = mbr_axisid,
                                    LoadCaseId = lcaxisid,
                                    Fgx = cl.forces.x,
                                    Fgy = cl.forces.y,
                                    Fgz = cl.forces.z,
                                    Mgx = cl.moments.x,
                                    Mgy = cl.moments.y,
                                    Mgz = cl.moments.z,
                                    SystemGLR = cl.system.t
                                };
                                int lid = axLoads.AddRibMemberConcentrated(ref rbmc);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Rib Member Concentrated Load(s) have not been created. Member ID: {mbr_axisid}");
                            }

                        }

                        // The edge loop repeats the member logic with line ids and the line-based
                        // record types, and it checks the edge set's own lineType rather than the
                        // member set's.
                        foreach (int edge_axisid in cl.edges.axisid_line)
                        {
                            if (cl.edges.lineType.t == ELineType.LT_BEAM)
                            {
                                RLoadBeamConcentrated rbc = new RLoadBeamConcentrated
                                {
                                    Position = cl.byRatio ? -1 * cl.position : cl.position,
                                    LineId = edge_axisid,
                                    LoadCaseId = lcaxisid,
                                    Fgx = cl.forces.x,
                                    Fgy = cl.forces.y,
                                    Fgz = cl.forces.z,
                                    Mgx = cl.moments.x,
                                    Mgy = cl.moments.y,
                                    Mgz = cl.moments.z,
                                    SystemGLR = cl.system.t
                                };
                                // Beam edge loads use RLoadBeamConcentrated with LineId in place
                                // of MemberID. Otherwise the values match the member variant.
                                int lid = axLoads.AddBeamConcentrated(ref rbc);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Beam Concentrated Load(s) have not been created on edge. Line ID: {edge_axisid}");
                            }
                            else if (cl.edges.lineType.t == ELineType.LT_RIB)
                            {
                                RLoadRibConcentrated rrc = new RLoadRibConcentrated
                                {
                                    Position = cl.byRatio ? -1 * cl.position : cl.position,
                                    LineId = edge_axisid,
                                    LoadCaseId = lcaxisid,
                                    Fgx = cl.forces.x,
                                    Fgy = cl.forces.y,
                                    Fgz = cl.forces.z,
                                    Mgx = cl.moments.x,
                                    Mgy = cl.moments.y,
                                    Mgz = cl.moments.z,
                                    SystemGLR = cl.system.t
                                };
                                int lid = axLoads.AddRibConcentrated(ref rrc);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Rib Concentrated Load(s) have not been created. Line ID: {edge_axisid}");
                            }

                        }
                    }
                    #endregion

                    #region DISTR_LINE_LOAD
                    // Distributed line loads have two modes. When int1 or int2 is nonzero, a
                    // single-component load is built from dir. Otherwise, when either
                    // six-component vector differs from zero, every component is sent. If both are
                    // empty, nothing is sent. The first mode wins when both are filled.
                    foreach (Structs.AxDistributedLineLoad dl in lc.Value.DLL)
                    {
                        if (dl.int1 != 0 || dl.int2 != 0)
                        {
                            foreach (int mbr_axisid in dl.lines.axisid_member)
                            {
                                if (dl.lines.lineType.t == ELineType.LT_BEAM)
                                {
                                    // In the single-component mode, the distribution type is fixed
                                    // to LENGTH and Trapezoid to false. dl.dtype and dl.trapezoid
                                    // are read only in the six-component mode.
                                    RLoadBeamMemberDistributed rbmd = new RLoadBeamMemberDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        MemberID = mbr_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = ELongBoolean.lbFalse,
                                        SystemGLR = dl.system.t
                                    };
                                    // dir picks which pair of end values is filled: A_X, A_Y and
                                    // A_Z fill force components, A_XX and A_YY fill moments, and
                                    // any other value falls through to mz. Example: dir A_Y with
                                    // int1 = 2 and int2 = 4 sets qy1 = 2 and qy2 = 4 and leaves
                                    // the rest at their defaults.
                                    if (dl.dir.t == EAxis.A_X) { rbmd.qx1 = dl.int1; rbmd.qx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Y) { rbmd.qy1 = dl.int1; rbmd.qy2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Z) { rbmd.qz1 = dl.int1; rbmd.qz2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_XX) { rbmd.mx1 = dl.int1; rbmd.mx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_YY) { rbmd.my1 = dl.int1; rbmd.my2 = dl.int2; }
                                    else { rbmd.mz1 = dl.int1; rbmd.mz2 = dl.int2; }
                                    int lid = axLoads.AddBeamMemberDistributed(ref rbmd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Beam Member Distributed Load(s) have not been created. Member ID: {mbr_axisid}");
                                }
                                else if (dl.lines.lineType.t == ELineType.LT_RIB)
                                {
                                    // Rib members take the same single-component values through
                                    // the rib record and AddRibMemberDistributed.
                                    RLoadRibMemberDistributed rrmd = new RLoadRibMemberDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        MemberID = mbr_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = ELongBoolean.lbFalse,
                                        SystemGLR = dl.system.t
                                    };
                                    if (dl.dir.t == EAxis.A_X) { rrmd.qx1 = dl.int1; rrmd.qx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Y) { rrmd.qy1 = dl.int1; rrmd.qy2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Z) { rrmd.qz1 = dl.int1; rrmd.qz2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_XX) { rrmd.mx1 = dl.int1; rrmd.mx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_YY) { rrmd.my1 = dl.int1; rrmd.my2 = dl.int2; }
                                    else { rrmd.mz1 = dl.int1; rrmd.mz2 = dl.int2; }
                                    int lid = axLoads.AddRibMemberDistributed(ref rrmd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Rib Member Distributed Load(s) have not been created. Member ID: {mbr_axisid}");
                                }
                            }
                            // Edge line ids take the same values through the line-based record
                            // types, chosen by the edge set's lineType. Types other than beam and
                            // rib send nothing.
                            foreach (int edge_axisid in dl.edges.axisid_line)
                            {
                                if (dl.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    RLoadBeamDistributed rbd = new RLoadBeamDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        LineId = edge_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = ELongBoolean.lbFalse,
                                        SystemGLR = dl.system.t
                                    };
                                    if (dl.dir.t == EAxis.A_X) { rbd.qx1 = dl.int1; rbd.qx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Y) { rbd.qy1 = dl.int1; rbd.qy2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Z) { rbd.qz1 = dl.int1; rbd.qz2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_XX) { rbd.mx1 = dl.int1; rbd.mx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_YY) { rbd.my1 = dl.int1; rbd.my2 = dl.int2; }
                                    else { rbd.mz1 = dl.int1; rbd.mz2 = dl.int2; }
                                    int lid = axLoads.AddBeamDistributed(ref rbd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Beam Distributed Line Load(s) have not been created on edge. Line ID: {edge_axisid}");
                                }
                                else if (dl.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    RLoadRibDistributed rrd = new RLoadRibDistributed
                                    {
                                        DistributionType = EBeamRibDistributionType.LENGTH,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        LineId = edge_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = ELongBoolean.lbFalse,
                                        SystemGLR = dl.system.t
                                    };
                                    if (dl.dir.t == EAxis.A_X) { rrd.qx1 = dl.int1; rrd.qx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Y) { rrd.qy1 = dl.int1; rrd.qy2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_Z) { rrd.qz1 = dl.int1; rrd.qz2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_XX) { rrd.mx1 = dl.int1; rrd.mx2 = dl.int2; }
                                    else if (dl.dir.t == EAxis.A_YY) { rrd.my1 = dl.int1; rrd.my2 = dl.int2; }
                                    else { rrd.mz1 = dl.int1; rrd.mz2 = dl.int2; }
                                    int lid = axLoads.AddRibDistributed(ref rrd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Rib Distributed Line Load(s) have not been created on edge. Line ID: {edge_axisid}");
                                }
                            }
                        }
                        else if (!dl.forcemoment1.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)) || !dl.forcemoment2.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                        {
                            // In the six-component mode, start values come from forcemoment1 and
                            // end values from forcemoment2. xx, yy and zz map to mx, my and mz,
                            // and x, y and z map to qx, qy and qz.
                            foreach (int mbr_axisid in dl.lines.axisid_member)
                            {
                                if (dl.lines.lineType.t == ELineType.LT_BEAM)
                                {
                                    // Here the distribution type and the trapezoid flag come from
                                    // the input, unlike in the single-component mode.
                                    RLoadBeamMemberDistributed rbmd = new RLoadBeamMemberDistributed
                                    {
                                        DistributionType = dl.dtype.t,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        MemberID = mbr_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = dl.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dl.forcemoment1.xx,
                                        my1 = dl.forcemoment1.yy,
                                        mz1 = dl.forcemoment1.zz,
                                        mx2 = dl.forcemoment2.xx,
                                        my2 = dl.forcemoment2.yy,
                                        mz2 = dl.forcemoment2.zz,
                                        qx1 = dl.forcemoment1.x,
                                        qy1 = dl.forcemoment1.y,
                                        qz1 = dl.forcemoment1.z,
                                        qx2 = dl.forcemoment2.x,
                                        qy2 = dl.forcemoment2.y,
                                        qz2 = dl.forcemoment2.z,
                                        SystemGLR = dl.system.t
                                    };
                                    int lid = axLoads.AddBeamMemberDistributed(ref rbmd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Extended Beam Member Distributed Load(s) have not been created. Member ID: {mbr_axisid}");
                                }
                                else if (dl.lines.lineType.t == ELineType.LT_RIB)
                                {
                                    RLoadRibMemberDistributed rrmd = new RLoadRibMemberDistributed
                                    {
                                        DistributionType = dl.dtype.t,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        MemberID = mbr_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = dl.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dl.forcemoment1.xx,
                                        my1 = dl.forcemoment1.yy,
                                        mz1 = dl.forcemoment1.zz,
                                        mx2 = dl.forcemoment2.xx,
                                        my2 = dl.forcemoment2.yy,
                                        mz2 = dl.forcemoment2.zz,
                                        qx1 = dl.forcemoment1.x,
                                        qy1 = dl.forcemoment1.y,
                                        qz1 = dl.forcemoment1.z,
                                        qx2 = dl.forcemoment2.x,
                                        qy2 = dl.forcemoment2.y,
                                        qz2 = dl.forcemoment2.z,
                                        SystemGLR = dl.system.t
                                    };
                                    int lid = axLoads.AddRibMemberDistributed(ref rrmd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Extended Rib Member Distributed Load(s) have not been created. Member ID: {mbr_axisid}");
                                }
                            }
                            // Edge lines receive the same six-component record through the
                            // line-based beam and rib calls.
                            foreach (int edge_axisid in dl.edges.axisid_line)
                            {
                                if (dl.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    RLoadBeamDistributed rbd = new RLoadBeamDistributed
                                    {
                                        DistributionType = dl.dtype.t,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        LineId = edge_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = dl.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dl.forcemoment1.xx,
                                        my1 = dl.forcemoment1.yy,
                                        mz1 = dl.forcemoment1.zz,
                                        mx2 = dl.forcemoment2.xx,
                                        my2 = dl.forcemoment2.yy,
                                        mz2 = dl.forcemoment2.zz,
                                        qx1 = dl.forcemoment1.x,
                                        qy1 = dl.forcemoment1.y,
                                        qz1 = dl.forcemoment1.z,
                                        qx2 = dl.forcemoment2.x,
                                        qy2 = dl.forcemoment2.y,
                                        qz2 = dl.forcemoment2.z,
                                        SystemGLR = dl.system.t
                                    };
                                    int lid = axLoads.AddBeamDistributed(ref rbd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Beam Distributed Line Load(s) have not been created on edge. Line ID: {edge_axisid}");
                                }
                                else if (dl.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    RLoadRibDistributed rrd = new RLoadRibDistributed
                                    {
                                        DistributionType = dl.dtype.t,
                                        Position1 = dl.byRatio ? -1 * dl.start : dl.start,
                                        Position2 = dl.byRatio ? -1 * dl.end : dl.end,
                                        LineId = edge_axisid,
                                        LoadCaseId = lcaxisid,
                                        Trapezoid = dl.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        mx1 = dl.forcemoment1.xx,
                                        my1 = dl.forcemoment1.yy,
                                        mz1 = dl.forcemoment1.zz,
                                        mx2 = dl.forcemoment2.xx,
                                        my2 = dl.forcemoment2.yy,
                                        mz2 = dl.forcemoment2.zz,
                                        qx1 = dl.forcemoment1.x,
                                        qy1 = dl.forcemoment1.y,
                                        qz1 = dl.forcemoment1.z,
                                        qx2 = dl.forcemoment2.x,
                                        qy2 = dl.forcemoment2.y,
                                        qz2 = dl.forcemoment2.z,
                                        SystemGLR = dl.system.t
                                    };
                                    int lid = axLoads.AddRibDistributed(ref rrd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Rib Distributed Line Load(s) have not been created. Line ID: {edge_axisid}");
                                }
                            }
                        }
                    }
                    #endregion

                    #region DISTR_SURFA_LOAD
                    // Surface loads with zero intensity are skipped. dsldl.mesh is dereferenced
                    // without a null check, so it must be set for any nonzero load.
                    foreach (Structs.AxDistributedSurfaceLoad dsldl in lc.Value.DSL)
                    {
                        if (dsldl.intensity != 0)
                        {
                            // All surface records of one input are collected and sent in a single
                            // batched call. One result code covers the whole batch, so a failure
                            // is reported once and not per surface.
                            var distrs = new List<RLoadSurfaceDistributed>();
                            foreach (int surfaceAxisID in dsldl.mesh.axisid_meshSurface)
                            {

                                // Surface loads are always sent with a uniform distribution, and
                                // typ supplies the coordinate system.
                                RLoadSurfaceDistributed ds = new RLoadSurfaceDistributed
                                {
                                    DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM,
                                    SurfaceId = surfaceAxisID,
                                    LoadCaseId = lcaxisid,
                                    SystemGLR = dsldl.typ.t
                                };

                                // A_X and A_Y set their own component. Every other direction,
                                // including A_Z, goes to qz.
                                if (dsldl.dir.t == EAxis.A_X)
                                {
                                    ds.qx = dsldl.intensity;
                                }
                                else if (dsldl.dir.t == EAxis.A_Y)
                                {
                                    ds.qy = dsldl.intensity;
                                }
                                else
                                {
                                    ds.qz = dsldl.intensity;
                                }

                                distrs.Add(ds);
                            }

                            // The batch is sent as an array. An empty mesh surface list still
                            // makes the call, with an empty array.
                            int lid = axLoads.AddSurfaceDistributeds(distrs.ToArray(), ref dd);
                            if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", "Distributed Surface Load(s) have not been created.");
                        }

                    }
                    #endregion

                    #region DOMA_AREA_LOAD
                    // Area loads on domains have two sources. A non-empty polygon takes precedence
                    // and places the load on a drawn area. Only when there is no polygon are the
                    // mesh and domain ids used.
                    foreach (Structs.AxDomainPanelAreaLoad dar in lc.Value.DAL)
                    {
                        if (dar.polygon != null && dar.polygon.Count != 0)
                        {
                            // CurveListToAxisVMLines3d converts the curve list into the AxisVM
                            // line set that outlines the loaded area.
                            AxisVMLines3d polyCurve = CurveListToAxisVMLines3d(dar.polygon);
                            RLoadDomainPolyArea pll = new RLoadDomainPolyArea
                            {
                                LoadCaseId = lcaxisid,
                                DistributionType = dar.distrType.t,
                                WindowLoad = dar.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                LoadDistributionType = dar.loadDistrType.t
                            };
                            // Constant loads go in two calls. The area is first added with
                            // Component A_X and P1 = 1, and then SetLoad replaces its values with
                            // the real intensities. Component stays A_X in that second record. If
                            // the first call fails, its non-positive code still reaches SetLoad,
                            // and both failures are reported.
                            if (pll.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                pll.Component = EAxis.A_X; pll.P1 = 1;

                                int ldi = axLoads.AddDomainPolyArea(polyCurve, ref pll);
                                if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Pre-sending Domain Constant PolyArea Load(s) failed.");

                                pll.P1 = dar.int1; pll.P2 = dar.int2; pll.P3 = dar.int3;
                                // StructureToByteArray serializes the whole pll record, so every
                                // field set on it so far is passed with the update, not only P1 to
                                // P3.
                                int ldiang = axLoads.SetLoad(ldi, Converter.StructureToByteArray(pll));
                                if (ldiang <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldiang), "Loadcase", $"Domain Constant PolyArea Load(s) have not been set.");
                            }
                            else
                            {
                                // Non-constant loads carry three intensities at the three points
                                // p1 to p3, plus the direction, and are sent in a single call.
                                pll.P1 = dar.int1; pll.P2 = dar.int2; pll.P3 = dar.int3;
                                pll.x1 = dar.p1.X; pll.y1 = dar.p1.Y; pll.z1 = dar.p1.Z;
                                pll.x2 = dar.p2.X; pll.y2 = dar.p2.Y; pll.z2 = dar.p2.Z;
                                pll.x3 = dar.p3.X; pll.y3 = dar.p3.Y; pll.z3 = dar.p3.Z; pll.Component = dar.dir.t;

                                int ldi = axLoads.AddDomainPolyArea(polyCurve, ref pll);
                                if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Domain PolyArea Load(s) have not been created.");
                            }
                        }

                        else if (dar.mesh != null || dar.doma != null)
                        {
                            // Without a polygon, the load covers whole domains. Ids from the mesh
                            // and domain inputs are joined, repeats included, and each domain gets
                            // its own linear record, which always carries the three points.
                            List<int> domaID = new List<int>();
                            if (dar.mesh != null) domaID.AddRange(dar.mesh.axisid_domain);
                            if (dar.doma != null) domaID.AddRange(dar.doma.axisid_domain);

                            foreach (int daxid in domaID)
                            {
                                RLoadDomainLinear dap = new RLoadDomainLinear
                                {
                                    LoadCaseId = lcaxisid,
                                    DistributionType = dar.distrType.t,
                                    WindowLoad = dar.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    LoadDistributionType = dar.loadDistrType.t,
                                    Component = dar.dir.t, P1 = dar.int1, P2 = dar.int2, P3 = dar.int3,
                                    x1 = dar.p1.X, y1 = dar.p1.Y, z1 = dar.p1.Z,
                                    x2 = dar.p2.X, y2 = dar.p2.Y, z2 = dar.p2.Z,
                                    x3 = dar.p3.X, y3 = dar.p3.Y, z3 = dar.p3.Z,
                                    DomainId = daxid
                                };
                                int lid = axLoads.AddDomainLinear(ref dap);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Domain Area Load(s) have not been created.");
                            }
                        }
                    }
                    #endregion

                    #region DOMA_F_LOAD
                    // A fluid load can produce both domain and surface records. The domain branch
                    // and the mesh surface branch are independent checks, so a mesh with domains
                    // and surfaces gets both kinds.
                    foreach (Structs.AxDomainPanelFluidLoad dfl in lc.Value.DFL)
                    {
                        if (dfl.mesh != null || dfl.doma != null)
                        {
                            List<int> domaID = new List<int>();
                            if (dfl.mesh != null) domaID.AddRange(dfl.mesh.axisid_domain);
                            if (dfl.doma != null) domaID.AddRange(dfl.doma.axisid_domain);
                            foreach (int daxid in domaID)
                            {
                                // Direction, the two intensities and the two coordinates are
                                // copied unchanged into each domain record.
                                RLoadDomainFluid dap = new RLoadDomainFluid()
                                {
                                    LoadCaseId = lcaxisid,
                                    Direction = dfl.dir.t,
                                    P1 = dfl.int1, P2 = dfl.int2,
                                    Coord1 = dfl.coord1, Coord2 = dfl.coord2,
                                    DomainId = daxid
                                };

                                int lid = axLoads.AddDomainFluid(ref dap);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Domain Fluid Load(s) have not been created on domain #{daxid}.");
                            }
                        }


                        // Surface ids are taken only from a mesh, because the domain input
                        // contributes no surfaces here.
                        if (dfl.mesh != null && dfl.mesh.axisid_meshSurface.Count > 0)
                        {
                            List<int> surfaceID = new List<int>();
                            surfaceID.AddRange(dfl.mesh.axisid_meshSurface);

                            foreach (int saxid in surfaceID)
                            {
                                RLoadSurfaceFluid dap = new RLoadSurfaceFluid()
                                {
                                    LoadCaseId = lcaxisid,
                                    Direction = dfl.dir.t,
                                    P1 = dfl.int1, P2 = dfl.int2,
                                    Coord1 = dfl.coord1, Coord2 = dfl.coord2,
                                    SurfaceId = saxid
                                };

                                int lid = axLoads.AddSurfaceFluid(ref dap);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Surface Fluid Load(s) have not been created on surface #{saxid}.");
                            }
                        }


                    }
                    #endregion

                    #region SELF_W_LOAD
                    // Self-weight is assigned by element kind. Line ids are dispatched by line
                    // type: rib and truss have their own calls, and every other type, beam
                    // included, is given beam self-weight.
                    foreach (Structs.AxSelfWeight sw in lc.Value.SW)
                    {
                        if (sw.lines != null)
                        {
                            foreach (int a_id in sw.lines.axisid_line)
                            {
                                if (sw.lines.lineType.t == ELineType.LT_RIB) axLoads.AddRibSelfWeight(a_id, lcaxisid);
                                else if (sw.lines.lineType.t == ELineType.LT_TRUSS) axLoads.AddTrussSelfWeight(a_id, lcaxisid);
                                else { axLoads.AddBeamSelfWeight(a_id, lcaxisid); }
                            }
                        }

                        // A mesh contributes its edge lines, its surfaces and its domains. The
                        // mesh edges' line type picks the line call in the same way.
                        if (sw.mesh != null)
                        {
                            foreach (int l_id in sw.mesh.axisid_line)
                            {
                                if (sw.mesh.lineType.t == ELineType.LT_RIB) axLoads.AddRibSelfWeight(l_id, lcaxisid);
                                else if (sw.mesh.lineType.t == ELineType.LT_TRUSS) axLoads.AddTrussSelfWeight(l_id, lcaxisid);
                                else { axLoads.AddBeamSelfWeight(l_id, lcaxisid); }
                            }
                            foreach (int s_id in sw.mesh.axisid_meshSurface)
                                axLoads.AddSurfaceSelfWeight(s_id, lcaxisid);

                            foreach (int d_id in sw.mesh.axisid_domain) axLoads.AddDomainSelfWeight(d_id, lcaxisid);
                        }
                        // dom2 adds further domains. A domain listed both here and in the mesh is
                        // given self-weight twice.
                        if (sw.dom2 != null)
                        {
                            foreach (int d_id in sw.dom2.axisid_domain) axLoads.AddDomainSelfWeight(d_id, lcaxisid);
                        }
                    }
                    #endregion

                    #region DOMA_CONC_LOAD
                    // Concentrated domain loads act at one point in the system given by type.
                    // Every domain from the mesh and domain inputs gets a copy of the same record.
                    foreach (Structs.AxDomainConcentratedLoad dcl in lc.Value.DCL)
                    {
                        if (dcl.mesh != null || dcl.doma != null)
                        {
                            List<int> domaID = new List<int>();
                            if (dcl.mesh != null) domaID.AddRange(dcl.mesh.axisid_domain);
                            if (dcl.doma != null) domaID.AddRange(dcl.doma.axisid_domain);


                            foreach (int daxid in domaID)
                            {
                                RLoadDomainConcentrated dck = new RLoadDomainConcentrated
                                {
                                    DomainId = daxid,
                                    Fx = dcl.forces.x, Fy = dcl.forces.y, Fz = dcl.forces.z,
                                    Mx = dcl.moments.x, My = dcl.moments.y, Mz = dcl.moments.z,
                                    x = dcl.positions.X, y = dcl.positions.Y, z = dcl.positions.Z,
                                    SystemGLR = dcl.type.t,
                                    LoadCaseId = lcaxisid,
                                };
                                // A positive reference id is passed through. Otherwise 0 is sent,
                                // so a reference with a non-positive id counts as none.
                                if (dcl.reference != null && dcl.reference.axisid > 0) dck.ReferenceId = dcl.reference.axisid;
                                else dck.ReferenceId = 0;

                                int lid = axLoads.AddDomainConcentrated(ref dck);
                                if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Domain Concentrated Load(s) have not been created.");
                            }
                        }
                    }
                    #endregion

                    #region THERM_LOAD
                    // Thermal loads are dispatched by target: lines by their line type, mesh edges
                    // by the mesh line type, then mesh surfaces and domains, then the domain
                    // input. Each source present is handled, so one record can load several kinds
                    // of element.
                    foreach (Structs.AxThermalLoad tl in lc.Value.TL)
                    {
                        if (tl.line != null || tl.mesh != null || tl.doma != null)
                        {
                            if (tl.line != null)
                            {
                                foreach (int a_id in tl.line.axisid_line)
                                {
                                    // Beam and rib loads use the top, bottom and reference
                                    // temperatures about the axis dir. The three type tests are
                                    // separate ifs, but lineType.t holds one value, so at most one
                                    // of them runs. Any other type sends nothing.
                                    if (tl.line.lineType.t == ELineType.LT_BEAM)
                                    {
                                        RLoadBeamThermal rtb = new RLoadBeamThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = a_id,
                                            LoadCaseId = lcaxisid,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        int lid = axLoads.AddBeamThermal(ref rtb);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (tl.line.lineType.t == ELineType.LT_RIB)
                                    {
                                        RLoadRibThermal rtb = new RLoadRibThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = a_id,
                                            LoadCaseId = lcaxisid,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        int lid = axLoads.AddRibThermal(ref rtb);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (tl.line.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        // Truss thermal records carry only the reference
                                        // temperature and T0. Ttop, Tbot and the axis are left
                                        // out.
                                        RLoadTrussThermal rtt = new RLoadTrussThermal()
                                        {
                                            LineId = a_id,
                                            LoadCaseId = lcaxisid,
                                            Tref = tl.Tref,
                                            T0 = tl.T0
                                        };
                                        int lid = axLoads.AddTrussThermal(ref rtt);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Truss) Load(s) have not been created.");
                                    }
                                }
                            }

                            if (tl.mesh != null)
                            {
                                foreach (int e_id in tl.mesh.axisid_line)
                                {
                                    if (tl.mesh.lineType.t == ELineType.LT_BEAM)
                                    {
                                        RLoadBeamThermal rtb = new RLoadBeamThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = e_id,
                                            LoadCaseId = lcaxisid,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        int lid = axLoads.AddBeamThermal(ref rtb);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (tl.mesh.lineType.t == ELineType.LT_RIB)
                                    {
                                        RLoadRibThermal rtb = new RLoadRibThermal()
                                        {
                                            Axis = tl.dir.t,
                                            LineId = e_id,
                                            LoadCaseId = lcaxisid,
                                            Tbot = tl.Tbot,
                                            Tref = tl.Tref,
                                            Ttop = tl.Ttop
                                        };
                                        int lid = axLoads.AddRibThermal(ref rtb);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (tl.mesh.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        RLoadTrussThermal rtt = new RLoadTrussThermal()
                                        {
                                            LineId = e_id,
                                            LoadCaseId = lcaxisid,
                                            Tref = tl.Tref,
                                            T0 = tl.T0
                                        };
                                        int lid = axLoads.AddTrussThermal(ref rtt);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Truss) Load(s) have not been created.");
                                    }
                                }

                                // Surface thermal records take the three temperatures and no axis.
                                foreach (int s_id in tl.mesh.axisid_meshSurface)
                                {
                                    RLoadSurfaceThermal rts = new RLoadSurfaceThermal()
                                    {
                                        LoadCaseId = lcaxisid,
                                        SurfaceId = s_id,
                                        Tbot = tl.Tbot,
                                        Tref = tl.Tref,
                                        Ttop = tl.Ttop
                                    };
                                    int lid = axLoads.AddSurfaceThermal(ref rts);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Surface) Load(s) have not been created.");
                                }
                                foreach (int d_id in tl.mesh.axisid_domain)
                                {
                                    // Domain records use other field names: Tbot goes to Tinf and
                                    // Ttop goes to Tsup.
                                    RLoadDomainThermal rtd = new RLoadDomainThermal()
                                    {
                                        DomainId = d_id,
                                        LoadCaseId = lcaxisid,
                                        Tinf = tl.Tbot,
                                        Tref = tl.Tref,
                                        Tsup = tl.Ttop
                                    };
                                    int lid = axLoads.AddDomainThermal(ref rtd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                            // The domain input is handled after the mesh, so a domain in both
                            // lists gets two thermal loads.
                            if (tl.doma != null)
                            {
                                foreach (int d_id in tl.doma.axisid_domain)
                                {
                                    RLoadDomainThermal rtd = new RLoadDomainThermal()
                                    {
                                        DomainId = d_id,
                                        LoadCaseId = lcaxisid,
                                        Tinf = tl.Tbot,
                                        Tref = tl.Tref,
                                        Tsup = tl.Ttop
                                    };
                                    int lid = axLoads.AddDomainThermal(ref rtd);
                                    if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                        }
                    }
                #endregion

                    // Load panels of the case are created next, before the panel loads that may
                    // refer to them. Each panel's axisid and axisUID lists are cleared first, so
                    // they hold only ids created in this call. A panel entry can gain several ids
                    // when more than one source is set.
                    foreach (Structs.AxLoadPanel axlp in lc.Value.LP)
                    {
                        // lp_axisid tracks the latest panel created for this entry. The special
                        // edge settings further down apply to that panel only.
                        int lp_axisid = 0;
                        axlp.axisid.Clear();
                        axlp.axisUID.Clear();
                        //create load panels
                        #region LOAD_PANELS
                        if (axlp.lines != null && axlp.lines.axisid_line.Count > 0)
                        {
                            // Line ids are copied into a plain Array because AddFromLineIDs takes
                            // one by reference. All the lines together form one panel.
                            List<int> lineIDs = new List<int>();
                            foreach (int lineID in axlp.lines.axisid_line)
                            {
                                lineIDs.Add(lineID);
                            }

                            Array linesID = lineIDs.ToArray();

                            int axlp_id = axLoadPanels.AddFromLineIDs(ref linesID);
                            if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from line elements have not been created.");
                            else
                            {
                                lp_axisid = axlp_id;
                                axlp.axisid.Add(axlp_id);
                                axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));

                            }

                        }
                        if (axlp.mesh != null)
                        {
                            // This case covers a mesh that has lines but no surfaces or domains.
                            if (axlp.mesh.axisid_line.Count > 0 && axlp.mesh.axisid_meshSurface.Count == 0 && axlp.mesh.axisid_domain.Count == 0)
                            {
                                List<int> lineIDs = new List<int>();
                                for (int s = 0; s < axlp.mesh.axisid_line.Count; s++)
                                {
                                    // Only lines that occur exactly once in axisid_SPECline are
                                    // kept. Example: SPECline [4, 7, 7, 9] with lines [4, 7, 9]
                                    // keeps 4 and 9 and drops 7. A line absent from SPECline is
                                    // dropped too.
                                    int c = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[s]).Count;
                                    if (c == 1) lineIDs.Add(axlp.mesh.axisid_line[s]);
                                }

                                Array linesID = lineIDs.ToArray();

                                int axlp_id = axLoadPanels.AddFromLineIDs(ref linesID);
                                if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from mesh edges have not been created.");
                                else
                                {
                                    lp_axisid = axlp_id;
                                    axlp.axisid.Add(axlp_id);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));
                                }
                            }

                            // This test looks at this mesh's own surfaces.
                            if (axlp.mesh.axisid_meshSurface.Count > 0)
                            {
                                // The surface and domain blocks build the same filtered list from
                                // the mesh lines, so a mesh with both surfaces and domains submits
                                // that list twice and records two panels.
                                List<int> lineIDs = new List<int>();
                                for (int s = 0; s < axlp.mesh.axisid_line.Count; s++)
                                {
                                    int c = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[s]).Count;
                                    if (c == 1) lineIDs.Add(axlp.mesh.axisid_line[s]);
                                }

                                Array linesID = lineIDs.ToArray();

                                int axlp_id = axLoadPanels.AddFromLineIDs(ref linesID);
                                if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.");
                                else
                                {
                                    lp_axisid = axlp_id;
                                    axlp.axisid.Add(axlp_id);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));
                                }
                            }
                            if (axlp.mesh.axisid_domain.Count > 0)
                            {
                                List<int> lineIDs = new List<int>();
                                for (int s = 0; s < axlp.mesh.axisid_line.Count; s++)
                                {
                                    int c = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[s]).Count;
                                    if (c == 1) lineIDs.Add(axlp.mesh.axisid_line[s]);
                                }

                                Array linesID = lineIDs.ToArray();

                                int axlp_id = axLoadPanels.AddFromLineIDs(ref linesID);
                                if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    lp_axisid = axlp_id;
                                    axlp.axisid.Add(axlp_id);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));

                                }
                            }

                        }
                        if (axlp.domain != null && axlp.domain.axisid_domain.Count > 0)
                        {
                            // Each domain id becomes its own panel through AddFromDomain, so the
                            // entry gains one id for each domain that succeeds.
                            foreach (int daxisid in axlp.domain.axisid_domain)
                            {
                                int axlp_id = axLoadPanels.AddFromDomain(daxisid);
                                if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    lp_axisid = axlp_id;
                                    axlp.axisid.Add(axlp_id);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));
                                }
                            }
                        }

                        if (axlp.polyline != null && axlp.polyline.Count != 0)
                        {
                            // The Lines3d object made here is replaced by the converter's result
                            // on the next line.
                            AxisVMLines3d polyCurve = axObjectCreator.NewLines3d();
                            polyCurve = CurveListToAxisVMLines3d(axlp.polyline);
                            int axlp_id = 0;
                            
                            // An exception from AddFromPolygon is caught and discarded. axlp_id
                            // then stays 0, so the check below reports the failure using the code
                            // mapped from 0.
                            try{
                                axlp_id = axLoadPanels.AddFromPolygon(polyCurve);
                            }catch (Exception e){
                                
                            }
                            
                            if (axlp_id <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(axlp_id), "Load Panel", "Load panel(s) from polyline(s) have not been created.");

                            else
                            {
                                lp_axisid = axlp_id;
                                axlp.axisid.Add(axlp_id);
                                axlp.axisUID.Add(axLoadPanels.get_UID(axlp_id));

                            }
                        }

                        //special edges
                        if (lp_axisid > 0 && axlp.specEdgeType.t!= ELoadPanelEdgeType.lpUndefined)
                            {
                                //Get number of edges
                                AxisVMLoadPanel lp = axLoadPanels[lp_axisid];
                                // EdgeCount bounds the edge indices that the loop below will set.
                                int numOfEdges = lp.EdgeCount;

                                //set a parameter setter structure for indicated edges
                                RLoadPanelEdgeParams paramToSet = new RLoadPanelEdgeParams();
                                // The edge parameter struct is filled by type. Every type except
                                // free edge gets the height, and canopy reference edges also get
                                // the angle and the width. Other fields keep their defaults.
                                paramToSet.LoadPanelEdgeType = axlp.specEdgeType.t;
                                if (axlp.specEdgeType.t!=ELoadPanelEdgeType.E_LPET_FREEEDGE) paramToSet.h=axlp.specEdgeHeight;
                                if (axlp.specEdgeType.t == ELoadPanelEdgeType.E_LPET_CANOPYREF)
                                    {
                                        paramToSet.Alpha=axlp.specEdgeAngle;
                                        paramToSet.b_1= axlp.specEdgeWidth;
                                    }

                                // The same parameters go to each listed edge. Indices greater than
                                // EdgeCount are skipped without a report. Example: with 4 edges,
                                // ids [2, 5] set edge 2 and skip 5.
                                foreach (int edid in axlp.specEdgeIDs)
                                {
                                    if (edid > numOfEdges) continue;
                                    //Set parameters
                                    int result = lp.SetEdgeParameters(edid, ref paramToSet);
                                    if (result <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(result), "Load Panel", $"Load panel special edge settings (type: {axlp.specEdgeType.ToString()}) have been failed.");

                                }
                              // The panel's edge parameters are then read back into an array sized
                              // to its EdgeCount.
                              IAxisVMLoadPanel  iLP = axModel.LoadPanels[lp_axisid];
                              Array paramGetter = Array.CreateInstance(typeof(RLoadPanelEdgeParams), iLP.EdgeCount);
                              int resu = iLP.GetAllEdgeParameters(ref paramGetter);
                            }//end special edge settings



                        // The model is refreshed after each panel entry, whether or not a panel
                        // was created. After that, the entry is cloned into lp_sent only when at
                        // least one panel id was recorded.
                        axModel.Refresh();





                        //load panels records

                        if (axlp.axisid.Count > 0) lp_sent.Add(axlp.Clone());
                        #endregion
                    }

                        #region LP_CONC_LOAD
                        // Panel concentrated loads read their ids from pcl.loadpanel.axisid, so
                        // those ids must already be filled at this point. One record is sent per
                        // id.
                        foreach (Structs.AxPanelConncentratedLoad pcl in lc.Value.PCL)
                        {
                            // An error is reported once per load, and only when no panel accepted
                            // it. errorReturn keeps the last failure code, or -1 when the panel
                            // list is empty. Example: codes -2, 5 and 6 for three panels give no
                            // error, and an empty list reports -1.
                            bool th1rowCreationSuccesful = false;
                            int errorReturn = -1;
                            for (int t = 0; t < pcl.loadpanel.axisid.Count; t++)
                            {
                                RLoadPanelConcentrated pla = new RLoadPanelConcentrated
                                {
                                    Fx = pcl.forces.x, Fy = pcl.forces.y, Fz = pcl.forces.z,
                                    LoadCaseId = lcaxisid,
                                    LoadPanelId = pcl.loadpanel.axisid[t],
                                    Mx = pcl.moments.x, My = pcl.moments.y, Mz = pcl.moments.z,
                                    x = pcl.positions.X, y = pcl.positions.Y, z = pcl.positions.Z,
                                    SystemGLR = pcl.system.t,
                                };
                                // The reference rule matches the domain concentrated loads: a
                                // positive id is passed, and anything else sends 0.
                                if (pcl.reference != null && pcl.reference.axisid > 0) pla.ReferenceId = pcl.reference.axisid;
                                else pla.ReferenceId = 0;

                                int lid = axLoads.AddLoadPanelConcentrated(ref pla);
                                if (lid <= 0) errorReturn = lid; else { th1rowCreationSuccesful = true; }
                            }
                            if (!th1rowCreationSuccesful) AddError(Converter.GetErrorEnumMember<ELoadsError>(errorReturn), "Loadcase", $"Load Panel Concentrated Load(s) have not been created.");

                        }
                        #endregion

                        #region LP_AREA_LOAD
                        // Panel area loads mirror the domain area loads. A polygon, when present,
                        // wins, and constant loads take the two-step path of adding a placeholder
                        // and then calling SetLoad.
                        foreach (Structs.AxDomainPanelAreaLoad dar in lc.Value.PAL)
                        {
                            if (dar.polygon != null && dar.polygon.Count != 0)
                            {
                                AxisVMLines3d polyCurve = CurveListToAxisVMLines3d(dar.polygon);
                                RLoadPanelPolyArea pll = new RLoadPanelPolyArea
                                {
                                    DistributionType = dar.distrType.t,
                                    LoadCaseId = lcaxisid,
                                    WindowLoad = dar.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    LoadDistributionType = dar.loadDistrType.t
                                };
                                if (pll.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                                {
                                    pll.Component = EAxis.A_X; pll.P1 = 1;
                                    int ldi = axLoads.AddLoadPanelPolyArea(polyCurve, ref pll);
                                    if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Pre-sending Load Panel Constant PolyArea Load(s) failed.");

                                    pll.P1 = dar.int1; pll.P2 = dar.int2; pll.P3 = dar.int3;
                                    int ldiang = axLoads.SetLoad(ldi, Converter.StructureToByteArray(pll));
                                    if (ldiang <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldiang), "Loadcase", $"Load Panel Constant PolyArea Load(s) have not been set.");
                                }
                                else
                                {
                                    pll.P1 = dar.int1; pll.P2 = dar.int2; pll.P3 = dar.int3;
                                    pll.x1 = dar.p1.X; pll.y1 = dar.p1.Y; pll.z1 = dar.p1.Z;
                                    pll.x2 = dar.p2.X; pll.y2 = dar.p2.Y; pll.z2 = dar.p2.Z;
                                    pll.x3 = dar.p3.X; pll.y3 = dar.p3.Y; pll.z3 = dar.p3.Z; pll.Component = dar.dir.t;

                                    int ldi = axLoads.AddLoadPanelPolyArea(polyCurve, ref pll);
                                    if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Load Panel PolyArea Load(s) have not been created.");
                                }
                            }
                            else if (dar.loadPanel != null)
                            {
                                // Without a polygon, each id in dar.loadPanel.axisid gets a linear
                                // record that covers the whole panel. With neither a polygon nor a
                                // panel, nothing is sent.
                                for (int p = 0; p < dar.loadPanel.axisid.Count; p++)
                                {
                                    RLoadPanelLinear_V162 dap = new RLoadPanelLinear_V162
                                    {
                                        DistributionType = dar.distrType.t,
                                        LoadCaseId = lcaxisid,
                                        WindowLoad = dar.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                        LoadPanelId = dar.loadPanel.axisid[p],
                                        LoadDistributionType = dar.loadDistrType.t,
                                    };
                                    // Constant distributions send only P1 to P3. The points and
                                    // Component are set only for other distributions.
                                    if (dap.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                                    {
                                        dap.P1 = dar.int1; dap.P2 = dar.int2; dap.P3 = dar.int3;
                                        int lid = axLoads.AddLoadPanelLinear_V162(ref dap);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Load Panel Constant Area Load(s) have not been created.");
                                    }
                                    else
                                    {
                                        dap.P1 = dar.int1;
                                        dap.P2 = dar.int2;
                                        dap.P3 = dar.int3;
                                        dap.x1 = dar.p1.X; dap.y1 = dar.p1.Y; dap.z1 = dar.p1.Z;
                                        dap.x2 = dar.p2.X; dap.y2 = dar.p2.Y; dap.z2 = dar.p2.Z;
                                        dap.x3 = dar.p3.X; dap.y3 = dar.p3.Y; dap.z3 = dar.p3.Z;
                                        dap.Component = dar.dir.t;

                                        int lid = axLoads.AddLoadPanelLinear_V162(ref dap);
                                        if (lid <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(lid), "Loadcase", $"Load Panel Area Load(s) (over complete load panel) have not been created.");
                                    }

                                }
                            }
                        }

                        #endregion

                        #region LP_POLY_LINE_LOAD
                        // Panel poly line loads take their normal vector straight from the input
                        // and send one load along the polyline, with start and end intensities and
                        // moments.
                        foreach (Structs.AxDomainPanelPolyLineLoad pll in lc.Value.PPLL)
                        {
                            RLoadPanelPolyLine polyLoad = new RLoadPanelPolyLine()
                            {
                                DistributionType = pll.distrType.t,
                                LoadCaseId = lcaxisid,
                                Nx = pll.normalVector.X, Ny = pll.normalVector.Y, Nz = pll.normalVector.Z,
                                pm1 = pll.startMoment, pm2 = pll.endMoment,
                                px1 = pll.startIntensity.x, py1 = pll.startIntensity.y, pz1 = pll.startIntensity.z,
                                px2 = pll.endIntensity.x, py2 = pll.endIntensity.y, pz2 = pll.endIntensity.z,
                            };

                            AxisVMLines3d polyCurve = CurveListToAxisVMLines3d(pll.polyline);

                            int ldi = axLoads.AddLoadPanelPolyLine(polyCurve, ref polyLoad);
                            if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Load Panel PolyLine Load(s) have not been created.");


                        }
                        #endregion

                        #region DOMA_POLY_LOAD
                        // Domain poly line loads use the same record layout, but the normal is
                        // taken from the model where possible.
                        foreach (Structs.AxDomainPanelPolyLineLoad pll in lc.Value.DPLL)
                        {
                            RLoadDomainPolyLine polyLoad = new RLoadDomainPolyLine()
                            {
                                DistributionType = pll.distrType.t,
                                LoadCaseId = lcaxisid,
                            };

                            // The normal follows the order of the checks, each later one
                            // overwriting the earlier: first domain of pll.domain, then first mesh
                            // domain, then first mesh surface. Example: a mesh with both domains
                            // and surfaces ends up with the surface normal. The input normal is
                            // used only when none of them applies.
                            RPoint3d domaNormalVector = new RPoint3d();
                            bool domaNormalReceived = false;
                            if (pll.domain.polyline != null && pll.domain.axisid_domain.Count > 0)
                            {
                                // Only index 0 of the id list is read. pll.domain is dereferenced
                                // without a null check, so it must be set for every entry.
                                int dNormalvecRes = axDomains[pll.domain.axisid_domain[0]].GetNormalVector(ref domaNormalVector);
                                polyLoad.Nx = domaNormalVector.x; polyLoad.Ny = domaNormalVector.y; polyLoad.Nz = domaNormalVector.z;
                                domaNormalReceived = true;
                            }
                            if (pll.mesh != null && pll.mesh.axisid_domain.Count > 0)
                            {
                                int dNormalvecRes = axDomains[pll.mesh.axisid_domain[0]].GetNormalVector(ref domaNormalVector);
                                polyLoad.Nx = domaNormalVector.x; polyLoad.Ny = domaNormalVector.y; polyLoad.Nz = domaNormalVector.z;
                                domaNormalReceived = true;
                            }
                            if (pll.mesh != null && pll.mesh.axisid_meshSurface.Count > 0)
                            {
                                int dNormalvecRes = axSurfaces[pll.mesh.axisid_meshSurface[0]].GetNormalVector(ref domaNormalVector);
                                polyLoad.Nx = domaNormalVector.x; polyLoad.Ny = domaNormalVector.y; polyLoad.Nz = domaNormalVector.z;
                                domaNormalReceived = true;
                            }
                            if (!domaNormalReceived)
                            {
                                polyLoad.Nx = pll.normalVector.X; polyLoad.Ny = pll.normalVector.Y; polyLoad.Nz = pll.normalVector.Z;
                            }

                            polyLoad.pm1 = pll.startMoment; polyLoad.pm2 = pll.endMoment;
                            polyLoad.px1 = pll.startIntensity.x; polyLoad.py1 = pll.startIntensity.y; polyLoad.pz1 = pll.startIntensity.z;
                            polyLoad.px2 = pll.endIntensity.x; polyLoad.py2 = pll.endIntensity.y; polyLoad.pz2 = pll.endIntensity.z;

                            AxisVMLines3d polyCurve = CurveListToAxisVMLines3d(pll.polyline);

                            int ldi = axLoads.AddDomainPolyLine(polyCurve, ref polyLoad);
                            if (ldi <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ldi), "Loadcase", $"Domain PolyLine Load(s) have not been created.");


                        }
                        #endregion

                        #region SNOW
                        // The national design code is read for each snow entry and decides which
                        // checks and extra parameters apply.
                        foreach (Structs.AxSnowLoad slc in lc.Value.SL)
                        {
                            ENationalDesignCode ndc = axModel.Settings.NationalDesignCode;
                            // For these codes a zero s_Ad is reported, but creation continues with
                            // the zero value.
                            if ((ndc == ENationalDesignCode.NDC_EN_1991_1_3_2003_SBA || ndc == ENationalDesignCode.ECN_EN1998_1_NA || ndc == ENationalDesignCode.ECN_EUROCODE) && slc.s_Ad == 0) AddError(null, "Snow Load", $"Exceptional snow loadcases has not been defined in lack of user input for s_Ad (design value of exceptional snow load on the ground).");
                            // The snow record first copies the shared inputs. Later steps
                            // overwrite or add code-specific fields on the same struct.
                            RSnowLoadParams_V171 slp = new RSnowLoadParams_V171
                            {
                                a = slc.a,
                                C_e = slc.c_e,
                                C_t = slc.c_t,
                                C_esl = slc.c_esl,
                                s_k = slc.s_k,
                                s_Ad = slc.s_Ad,
                                P_n = slc.p_n,
                                V = slc.v,
                                mu1_0 = slc.mu1_0,
                                Zone = slc.zone
                            };

                            //Conditional fit
                            if (ndc == ENationalDesignCode.NDC_Indian_IS_875_1987)
                            {
                                // For the Indian code, a, C_e and C_t are overwritten with fixed
                                // values, whatever the input holds.
                                slp.a = 200;
                                slp.C_e = 1;
                                slp.C_t = 1;
                            }
                            // Extras are copied only for the code that uses them. Extras present
                            // under any other code add nothing.
                            if (slc.extraParams != null)
                            {
                                if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP)
                                    slp.Iw = slc.extraParams.iw_RO;
                                if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL)
                                {
                                    slp.CountyName_NO = slc.extraParams.countyName_NO;
                                    slp.MunicipalityName_NO = slc.extraParams.municipalityName_NO;
                                    slp.sk0 = slc.extraParams.sk0_NO;
                                    slp.Hg = slc.extraParams.hg_NO;
                                    slp.Deltask = slc.extraParams.deltask_NO;
                                    slp.sk_maks = slc.extraParams.sk_maks_NO;
                                }
                                if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                                {
                                    slp.LargeRoofSIA = slc.extraParams.largeRoof_SIA ? ELongBoolean.lbTrue:ELongBoolean.lbFalse;
                                    // The custom max size switches the mode between the custom
                                    // maximum size and the size formula.
                                    slp.LargeRoofModeSIA = slc.extraParams.customMaxSize_SIA ? ELargeRoofModeSIA.LRM_CUSTOM_MAX_SIZE : ELargeRoofModeSIA.LRM_SIZE_FORMULA;
                                    // The maximum size is copied in both SIA modes.
                                    slp.MaxSizeSIA = slc.extraParams.maxSize_SIA;
                                }


                            }
                            else
                            {
                                // Without extras, the three codes that need them are reported, and
                                // creation still goes ahead with the shared values.
                                if (ndc == ENationalDesignCode.NDC_CP5_2012_NP || ndc == ENationalDesignCode.NDC_NTA_8800_2012_NSL || ndc == ENationalDesignCode.NDC_SIA_261_2003)
                                { if (slc.extraParams == null) AddError(null, "Snow Load", $"NDC specific parameters need to be defined for snow load in case of the current national design code."); }
                            }

                            //Creates snow load case
                            int lcIndice = axLoadcases.CreateSnowCases_V171(slc.prefix, ref slp);
                            // CreateSnowCases_V171 makes its own load cases from the prefix. The
                            // surrounding case's lcaxisid is passed to neither snow call.
                            if (lcIndice <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lcIndice), "Loadcase", $"Snow Loadcases have not been created.");
                            else
                            {
                                // Only positive panel ids are collected, so panels that failed to
                                // create are left out.
                                List<int> loadPanelAxisids = new List<int>();
                                foreach (Structs.AxLoadPanel axlp in slc.loadpanelList)
                                    foreach (int axid in axlp.axisid) if (axid > 0) loadPanelAxisids.Add(axid);

                                //Assign load on defined load panels
                                Array loadPanelIDs = loadPanelAxisids.ToArray();
                                // The roof type and the collected panel ids define where snow load
                                // is generated. The result is checked only when case creation
                                // succeeded.
                                int snowResult = axLoads.CreateSnowLoadOnLoadPanels(slc.roofType.t, loadPanelIDs);
                                if (snowResult <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(snowResult), "Loadcase", $"Snow Load(s) have not been created.");

                            }

                        }
                        #endregion

                        #region WIND
                        foreach (Structs.AxWindLoad wl in lc.Value.WL)
                        {
                            // Wind loads are skipped with a report when the model's wind load
                            // object does not allow the current design code.
                            if (axWindLoad.CodeAllowed == ELongBoolean.lbFalse) { AddError(null, "", $"Wind load can not be defined for the current national design code {axSettings.NationalDesignCode}"); }
                            else
                            {

                                // Boolean inputs become ELongBoolean values, and the stored
                                // terrain numbers are cast to ETerrainCategory.
                                RWindLoadParams_V171 winPrms = new RWindLoadParams_V171
                                {
                                    a = wl.a,// curstom height
                                    v_b0 = wl.v_b0,//regional base velocity
                                    c_season = wl.c_season, //season factor
                                    TerrainCategoryDifferent = wl.terrainCategoryDifferent ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,//custom directional terrain categories
                                    TerrainCat_Xp = (ETerrainCategory)wl.terrainCategory_plusX,
                                    CustomDirectionalFactors = wl.customDirectionalFactors ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                                    c_o = wl.c_o,
                                    Iw = wl.iw,
                                    Zone = wl.zone,
                                    AltitudeFactor = wl.altitudeFactor,
                                    TurbulenceFactor=wl.turbulenceFactor,
                                    LoadCasePerSubStruct = wl.separateLCsForSubstructs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                                };

                                // Directional factors default to 1 in all four directions unless
                                // custom factors are requested.
                                if (wl.customDirectionalFactors)
                                {
                                    winPrms.c_dir_xp = wl.directionFactor_plusX;
                                    winPrms.c_dir_xm = wl.directionFactor_minusX;
                                    winPrms.c_dir_yp = wl.directionFactor_plusY;
                                    winPrms.c_dir_ym = wl.directionFactor_minusY;
                                }
                                else { winPrms.c_dir_xp = 1; winPrms.c_dir_xm = 1; winPrms.c_dir_yp = 1; winPrms.c_dir_ym = 1; }

                                // When terrain categories are not set per direction, the +X
                                // category is used for all four.
                                if (wl.terrainCategoryDifferent)
                                {
                                    winPrms.TerrainCat_Xm = (ETerrainCategory)wl.terrainCategory_minusX;
                                    winPrms.TerrainCat_Yp = (ETerrainCategory)wl.terrainCategory_plusY;
                                    winPrms.TerrainCat_Ym = (ETerrainCategory)wl.terrainCategory_minusY;
                                }
                                else { winPrms.TerrainCat_Xm = (ETerrainCategory)wl.terrainCategory_plusX; winPrms.TerrainCat_Yp = (ETerrainCategory)wl.terrainCategory_plusX; winPrms.TerrainCat_Ym = (ETerrainCategory)wl.terrainCategory_plusX; }


                                // The global wind parameters are assigned before the substructures
                                // are added, and CreateWindCases runs after all of them.
                                axWindLoad.Params_V171 = winPrms;

                                foreach (AxWindSubstructure subs in wl.substructures)
                                {

                                    RWindSubStructParams winpars = new RWindSubStructParams
                                    {
                                        Name = subs.name,
                                        RoofType = subs.roofType.t,
                                        IsRelativeElevation = subs.isRelativeElevation ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                                    };
                                    if (subs.roofType.t == EWindStructureRoofType.FLAT_ROOF || subs.roofType.t == EWindStructureRoofType.WSRT_MonoPitchRoof || subs.roofType.t == EWindStructureRoofType.WSRT_ReversePitchRoof || subs.roofType.t == EWindStructureRoofType.WSRT_DuopitchRoof || subs.roofType.t == EWindStructureRoofType.WSRT_TripitchRoof) //ERoofInternalPressure unknown (0) at canopy roofs and free structure
                                    { winpars.InternalPressure = subs.internalPressure.t; }

                                    if (subs.roofType.t != EWindStructureRoofType.WST_CANOPY && subs.roofType.t != EWindStructureRoofType.WSRT_UnClosedSpecialRoofs)//ERoofFrictionEffect unknown (0)
                                    {
                                        winpars.TorsionalEffect = subs.torsionalEffect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                        winpars.FricionEffect = subs.frictionEffect.t;
                                        // A custom friction value is sent only with the
                                        // user-defined friction effect.
                                        if (subs.frictionEffect.t == ERoofFrictionEffect.RFE_USER_DEFINED) winpars.CustomFriction = subs.customFriction;
                                    }


                                    // The relative elevation value is sent only when its flag is
                                    // set.
                                    if (subs.isRelativeElevation) winpars.RelativeElevation = subs.relativeElevation;

                                    if (subs.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH || subs.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH)
                                    {
                                        winpars.IsMultiSpan = subs.isMultiSpan ? ELongBoolean.lbTrue
 : ELongBoolean.lbFalse;
                                        if (subs.isMultiSpan)
                                        {
                                            winpars.MultiSpanPos = subs.multiSpanPos.t;
                                            // An X direction maps to the X multi-span direction,
                                            // and any other value maps to Y.
                                            winpars.MultiSpanDir = subs.xyDirection.t == EXYDirection.XYD_X ? ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_X : ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y;
                                        }
                                    }

                                    if (subs.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                                    {//flatroofparams
                                        // Edge type and edge parameter are sent only for flat
                                        // roofs.
                                        winpars.FlatRoofEdgeType = subs.flatRoofEdgeType.t;
                                        winpars.FlatRoofEdgeParam = subs.flatRoofEdgeParam;
                                    }

                                    if (subs.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL) winpars.Solidity = subs.solidity;//free trusswork

                                    // The four mu_cpi_blockage values are routed by type. Canopies
                                    // and freestanding walls use them as blockage factors.
                                    // Otherwise they become Mu values for RIP_OPENING or cpi
                                    // values for RIP_INTERNALCOEFFICIENTS, and with any other
                                    // internal pressure they are not sent. Example: a duopitch
                                    // roof with RIP_OPENING fills Mu_Xp to Mu_Ym.
                                    if (subs.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH || subs.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH || subs.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                                    {
                                        winpars.Blockage_Xp = subs.mu_cpi_blockage_Xplus;
                                        winpars.Blockage_Xm = subs.mu_cpi_blockage_Xminus;
                                        winpars.Blockage_Yp = subs.mu_cpi_blockage_Yplus;
                                        winpars.Blockage_Ym = subs.mu_cpi_blockage_Yminus;
                                    }
                                    else if (winpars.InternalPressure == ERoofInternalPressure.RIP_OPENING)
                                    {
                                        winpars.Mu_Xp = subs.mu_cpi_blockage_Xplus;
                                        winpars.Mu_Xm = subs.mu_cpi_blockage_Xminus;
                                        winpars.Mu_Yp = subs.mu_cpi_blockage_Yplus;
                                        winpars.Mu_Ym = subs.mu_cpi_blockage_Yminus;
                                    }
                                    else if (winpars.InternalPressure == ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS)
                                    {
                                        winpars.cpi_Xp = subs.mu_cpi_blockage_Xplus;
                                        winpars.cpi_Xm = subs.mu_cpi_blockage_Xminus;
                                        winpars.cpi_Yp = subs.mu_cpi_blockage_Yplus;
                                        winpars.cpi_Ym = subs.mu_cpi_blockage_Yminus;
                                    }


                                    // Positive panel ids from the substructure's panel list define
                                    // where this substructure's wind acts.
                                    List<int> loadPanelAxisids = new List<int>();
                                    foreach (Structs.AxLoadPanel axlp in subs.loadpanelList)
                                        foreach (int axid in axlp.axisid) if (axid > 0) loadPanelAxisids.Add(axid);

                                    // Add returns the substructure index or a non-positive code,
                                    // which is mapped to EWindLoadError with the substructure name
                                    // in the message.
                                    int lcIndice = axWindLoad.Add(winpars, loadPanelAxisids.ToArray());
                                    if (lcIndice <= 0) AddError(Converter.GetErrorEnumMember<EWindLoadError>(lcIndice), "Wind load", $"Wind Load Substructure called {subs.name} have not been created.");
                                    else

                                    {
                                        AxisVMWindSubStructure windSubStructure = axWindLoad[lcIndice];
                                    }
                                }

                                // This runs once per wind entry, after all of its substructures,
                                // and creates the wind cases from the parameters and substructures
                                // set so far.
                                int lcResult = axWindLoad.CreateWindCases();
                                if (lcResult <= 0) AddError(Converter.GetErrorEnumMember<EWindLoadError>(lcResult), "Wind load", $"Wind Loadcases have not been created.");





                            }





                        }
                    #endregion

                }
                #endregion

            }
            // Only the cases confirmed in AxisVM are returned. Failures of individual loads do not
            // remove a case from this list.
            return loadcases_confirmedInAxisVM;
        }
    }
}
