/*
 * Pushes a list of load case records into the open AxisVM model through the COM wrappers held by
 * the component: axLoadcases, axLoads, axLoadPanels, axModel, axDomains, axSurfaces, axWindLoad
 * and axSettings. For each record it first finds or creates the AxisVM load case, then creates
 * every load type the record carries against that case ID. Load panels are built partway through
 * each case, so the panel loads later in the same case can use the panel IDs written back into the
 * panel records. Every failed API call is reported through AddError and processing goes on with
 * the next item, so one bad load never stops the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Returns a clone of each load case record that was resolved to an AxisVM load case, in
        /// input order, with its AxisVM ID and UID filled in. It also writes into the input:
        /// loadCase.Value gets axisid and axisUID, and each load panel record has its axisid and
        /// axisUID lists rebuilt. Panel records that produced at least one panel are cloned into
        /// the class-level lp_sent list. Records whose load case could not be created appear in
        /// neither list, and none of their loads are sent.
        /// </summary>
        public List<Structs.AxLoadCase> LoadFill(List<AxLoadCase> loadlist)
        {
            // Collects only the cases that got a positive AxisVM ID. Null entries and failed cases
            // never reach this list.
            List<Structs.AxLoadCase> lcs_sent = new List<Structs.AxLoadCase>();

            foreach (AxLoadCase loadCase in loadlist)
            {
                // A null entry is skipped without any error, so a list with gaps still processes
                // the remaining cases.
                if (loadCase == null) { continue; }
                // Stays 0 until the lookup or creation below gives a real ID. A value of 0 or less
                // after that step means the case failed.
                int axLoadCaseID = 0;

                #region ---------- AXIS setLoadCase ------------------------------------------------------
                int axIndex = 0;
                // AxisVM load case indices are 1-based, so the name search starts at 1 and runs up
                // to and including Count.
                axIndex = 1;
                // Walks the existing cases until one has exactly the wanted name; the match is an
                // ordinal, case-sensitive Equals. For example, with existing cases A, B and C, a
                // search for "B" stops at 2. A search for "D" runs past the end and leaves the
                // index at 4.
                while (axIndex <= axLoadcases.Count && !axLoadcases.get_Name(axIndex).Equals(loadCase.Value.lcName))
                {
                    // Steps the search index by one through a temporary. The effect is the same as
                    // a plain increment.
                    int store = axIndex;
                    axIndex = store + 1;
                }

                // An index of Count + 1 means no case had the name, so a new case is appended.
                // AddWithGroup is used when a load group record is attached, and plain Add
                // otherwise. For example, with three cases and no match, the index is 4 = 1 + 3,
                // so this branch runs.
                if (axIndex >= 1 + axLoadcases.Count)
                {
                    // Add a new record - at the end.
                    if (loadCase.Value.axLG != null) axLoadCaseID = axLoadcases.AddWithGroup(loadCase.Value.lcName, loadCase.Value.lcType.t, loadCase.Value.axLG.axisid);
                    else axLoadCaseID = axLoadcases.Add(loadCase.Value.lcName, loadCase.Value.lcType.t);
                }
                else
                {
                    // An existing case with the same name is reused, so re-sending the same
                    // records does not duplicate load cases. Its group is changed only when a
                    // group is supplied and differs from the current one. A case that already has
                    // a group keeps it when the record supplies none.
                    axLoadCaseID = axIndex;
                    // Check Load Group
                    if (loadCase.Value.axLG != null && axLoadcases.get_GroupID(axIndex) != loadCase.Value.axLG.axisid)
                        axLoadcases.set_GroupID(axIndex, loadCase.Value.axLG.axisid);
                }

                // A non-positive ID is an AxisVM error code. The continue skips every load in this
                // case, because they would all need a valid LoadCaseId.
                if (axLoadCaseID <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<AxisVM.ELoadCasesError>(axLoadCaseID), "Loadcase", "Load case have not been created.");
                    continue;
                }
                else
                {
                    // The ID and UID are stamped onto the input record before cloning, so both the
                    // caller's object and the returned clone carry them.
                    loadCase.Value.axisid = axLoadCaseID;
                    loadCase.Value.axisUID = axLoadcases.get_UID(axLoadCaseID);
                    lcs_sent.Add(loadCase.Value.Clone());
                }
                #endregion ------------------------------------------------------------------------------------

                // Each nodal load takes one of three paths. A positive reference ID sends the x
                // components in the reference's direction. Otherwise a load with any non-zero
                // force or moment component sends all six components. An all-zero load with no
                // valid reference is dropped without an error.
                foreach (Structs.AxNodalLoad nL in loadCase.Value.NL)
                {
                    // Reference path: only Fx and Mx are copied, together with the reference ID.
                    // The other force and moment fields keep the defaults of a new
                    // RLoadNodalForce.
                    if (nL.reference != null && nL.reference.axisid > 0)
                    {
                        // One AxisVM nodal force is created per node ID in the record, all with
                        // the same values.
                        foreach (int node in nL.points.axisid_point)
                        {
                            RLoadNodalForce qLN = new RLoadNodalForce();
                            qLN.Fx = nL.forces.x;
                            qLN.Mx = nL.moments.x;
                            qLN.LoadCaseId = axLoadCaseID;
                            qLN.ReferenceId = nL.reference.axisid;
                            qLN.NodeId = node;
                            // Like every Add call in this method, a positive return is the new
                            // load's number. A value of 0 or less is an error code, which is
                            // passed to Converter.GetErrorEnumMember with the matching AxisVM
                            // error enum and then reported through AddError. The loop then moves
                            // on to the next item.
                            int loadnr = axLoads.AddNodalForce(ref qLN);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Nodal Load(s) have not been created (in reference direction).");
                        }
                    }
                    else if (!(nL.forces.x == 0 && nL.forces.y == 0 && nL.forces.z == 0 && nL.moments.x == 0 && nL.moments.y == 0 && nL.moments.z == 0) &&
                        (nL.reference == null || !(nL.reference.axisid > 0))) // same reference direction as loadcase
                    {
                        // Reached only when the reference is missing or has a non-positive ID, and
                        // at least one of the six components is non-zero. For example, forces (0,
                        // 0, -10) with zero moments send Fz = -10 to every node.
                        foreach (int node in nL.points.axisid_point)
                        {
                            RLoadNodalForce qLN = new RLoadNodalForce();
                            qLN.Fx = nL.forces.x;
                            qLN.Fy = nL.forces.y;
                            qLN.Fz = nL.forces.z;
                            qLN.Mx = nL.moments.x;
                            qLN.My = nL.moments.y;
                            qLN.Mz = nL.moments.z;
                            qLN.LoadCaseId = axLoadCaseID;
                            // On this path the reference is either null or has an ID of 0 or less.
                            // The field therefore gets 0, or that non-positive ID unchanged.
                            qLN.ReferenceId = (nL.reference != null ? nL.reference.axisid : 0);
                            qLN.NodeId = node;
                            int loadnr = axLoads.AddNodalForce(ref qLN);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Nodal Load(s) have not been created (from forces/moments).");
                        }
                    }
                }

                #region Support Displacement Load
                // One support displacement load is created per nodal support ID, all using the
                // record's three translations and three rotations.
                foreach (Structs.AxSupportDisplacement sD in loadCase.Value.SD)
                {
                    // A record whose six displacement and rotation values are all exactly zero is
                    // skipped without an error.
                    if (sD.displacements.x == 0 && sD.displacements.y == 0 && sD.displacements.z == 0 && sD.rotations.x == 0 && sD.rotations.y == 0 && sD.rotations.z == 0)
                    {
                        continue;
                    }
                    foreach (int sup in sD.nodalSupport.axisid)
                    {
                        RLoadSupportDisplacement qSD = new RLoadSupportDisplacement();
                        qSD.ex = sD.displacements.x;
                        qSD.ey = sD.displacements.y;
                        qSD.ez = sD.displacements.z;
                        // The rotation components go into the Fx, Fy and Fz fields of the
                        // displacement record, while ex, ey and ez take the translations.
                        qSD.Fx = sD.rotations.x;
                        qSD.Fy = sD.rotations.y;
                        qSD.Fz = sD.rotations.z;
                        qSD.LoadCaseId = axLoadCaseID;
                        qSD.SupportId = sup;

                        int loadnr = axLoads.AddSupportDisplacement(ref qSD);

                        if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Support displacement load(s) have not been created.");
                    }
                }
                #endregion

                #region Distributed Domain Load
                // Constant distributed loads on domains. A single record can target domains from a
                // mesh, from a domain object, or from both.
                foreach (Structs.AxDistributedDomainLoad dL in loadCase.Value.DDL)
                {
                    // Nothing is sent when neither target is set or the intensity is exactly zero.
                    if ((dL.mesh != null || dL.doma != null) && dL.intensity != 0)
                    {
                        // The domain IDs from the mesh and from the domain object are concatenated
                        // without removing duplicates. An ID present in both lists therefore
                        // receives the load twice.
                        List<int> dIDs = new List<int>();
                        if (dL.mesh != null) dIDs.AddRange(dL.mesh.axisid_domain);
                        if (dL.doma != null) dIDs.AddRange(dL.doma.axisid_domain);

                        foreach (int ax_dId in dIDs)
                        {
                            RLoadDomainConstant_V154 qR = new RLoadDomainConstant_V154();
                            qR.DomainId = ax_dId;
                            qR.LoadCaseId = axLoadCaseID;
                            qR.DistributionType = dL.distrType.t;
                            qR.SystemGLR = dL.sys.t;
                            // The window-load flag is converted from bool to ELongBoolean, the
                            // boolean type the AxisVM records use throughout.
                            qR.WindowLoad = (dL.windowLoad ? AxisVM.ELongBoolean.lbTrue : AxisVM.ELongBoolean.lbFalse);
                            // The whole intensity goes into exactly one of qx, qy or qz, chosen by
                            // direction, and the other two are set to 0. For example, direction
                            // A_Z with intensity -5 gives (0, 0, -5). A direction other than X, Y
                            // or Z leaves all three at 0.
                            if (dL.direction.t == EAxis.A_X) qR.qx = dL.intensity; else qR.qx = 0;
                            if (dL.direction.t == EAxis.A_Y) qR.qy = dL.intensity; else qR.qy = 0;
                            if (dL.direction.t == EAxis.A_Z) qR.qz = dL.intensity; else qR.qz = 0;

                            int loadnr = axLoads.AddDomainConstant_V154(ref qR);
                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Distributed Domain Load(s) have not been created.");
                        }
                    }
                }
                #endregion

                #region Concentrated Line Load
                // Concentrated loads on lines. Member IDs and edge line IDs are handled
                // separately, and the same forces, moments and position are applied to each of
                // them.
                foreach (Structs.AxLineConcentratedLoad cLL in loadCase.Value.CLL)
                {
                    foreach (int member in cLL.lines.axisid_member)
                    {
                        RLoadMemberConcentrated qLMC = new RLoadMemberConcentrated();
                        // A ratio position is sent with its sign flipped, for example 0.25 becomes
                        // -0.25. Nothing else in the record marks the value as a ratio. An
                        // absolute position is sent unchanged.
                        qLMC.Position = (cLL.byRatio ? -1 * cLL.position : cLL.position);
                        qLMC.MemberID = member;
                        qLMC.LoadCaseId = axLoadCaseID;
                        qLMC.Fgx = cLL.forces.x;
                        qLMC.Fgy = cLL.forces.y;
                        qLMC.Fgz = cLL.forces.z;
                        qLMC.Mgx = cLL.moments.x;
                        qLMC.Mgy = cLL.moments.y;
                        qLMC.Mgz = cLL.moments.z;
                        qLMC.SystemGLR = cLL.system.t;

                        int loadnr = axLoads.AddMemberConcentrated(ref qLMC);

                        if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Member Concentrated Load(s) have not been created. Member ID: {0} ({1})", member, cLL.lines.lineType));
                    }

                    // Edge IDs are sent to the beam or rib API according to the edges' line type.
                    // A line type other than beam or rib sends nothing for these IDs and reports
                    // no error.
                    foreach (int line in cLL.edges.axisid_line)
                    {
                        if (cLL.edges.lineType.t == AxisVM.ELineType.LT_BEAM)
                        {
                            RLoadBeamConcentrated qLBC = new RLoadBeamConcentrated();
                            qLBC.Position = (cLL.byRatio ? -1 * cLL.position : cLL.position);

                            qLBC.LineId = line;
                            qLBC.LoadCaseId = axLoadCaseID;
                            qLBC.Fgx = cLL.forces.x;
                            qLBC.Fgy = cLL.forces.y;
                            qLBC.Fgz = cLL.forces.z;
                            qLBC.Mgx = cLL.moments.x;
                            qLBC.Mgy = cLL.moments.y;
                            qLBC.Mgz = cLL.moments.z;
                            qLBC.SystemGLR = cLL.system.t;

                            int loadnr = axLoads.AddBeamConcentrated(ref qLBC);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Beam Concentrated Load(s) have not been created on edge. Line ID: {0}", line));
                        }
                        else if (cLL.edges.lineType.t == AxisVM.ELineType.LT_RIB)
                        {
                            RLoadRibConcentrated qRC = new RLoadRibConcentrated();
                            qRC.Position = (cLL.byRatio ? -1 * cLL.position : cLL.position);

                            qRC.LineId = line;
                            qRC.LoadCaseId = axLoadCaseID;
                            qRC.Fgx = cLL.forces.x;
                            qRC.Fgy = cLL.forces.y;
                            qRC.Fgz = cLL.forces.z;
                            qRC.Mgx = cLL.moments.x;
                            qRC.Mgy = cLL.moments.y;
                            qRC.Mgz = cLL.moments.z;
                            qRC.SystemGLR = cLL.system.t;

                            int loadnr = axLoads.AddRibConcentrated(ref qRC);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Rib Concentrated Load(s) have not been created. Line ID: {0}", line));
                        }
                    }
                }
                #endregion

                #region ---------- Members and Beams DISTRIBUTED LOAD ------------------------------------------------
                // Distributed line loads on members, beams and ribs. Each record is sent either as
                // a single-direction intensity pair or as a full six-component start/end pair,
                // never as both.
                foreach (Structs.AxDistributedLineLoad dLL in loadCase.Value.DLL)
                {
                    // The single-direction form wins whenever int1 or int2 is non-zero, and then
                    // forcemoment1 and forcemoment2 are ignored. The six-component form is used
                    // only when both intensities are zero.
                    if (dLL.int1 != 0 || dLL.int2 != 0)
                    {
                        foreach (int member in dLL.lines.axisid_member)
                        {
                            RLoadMemberDistributed qLMD = new RLoadMemberDistributed();
                            // The single-direction form always uses LENGTH distribution with
                            // Trapezoid off. The record's dtype and trapezoid flag apply only to
                            // the six-component form.
                            qLMD.DistributionType = EBeamRibDistributionType.LENGTH;
                            // Both ends use the same sign rule as concentrated positions: with
                            // byRatio, a start of 0 and an end of 1 are sent as 0 and -1.
                            qLMD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                            qLMD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                            qLMD.MemberID = member;
                            qLMD.LoadCaseId = axLoadCaseID;
                            qLMD.Trapezoid = ELongBoolean.lbFalse;
                            qLMD.LoadCaseId = axLoadCaseID;

                            // The direction picks which start/end pair gets int1 and int2. X, Y
                            // and Z fill the force pairs and XX and YY fill the moment pairs.
                            // Every other direction value falls through to the mz pair.
                            if (dLL.dir.t == EAxis.A_X)
                            {
                                qLMD.qx1 = dLL.int1;
                                qLMD.qx2 = dLL.int2;
                            }
                            else if (dLL.dir.t == EAxis.A_Y)
                            {
                                qLMD.qy1 = dLL.int1;
                                qLMD.qy2 = dLL.int2;
                            }
                            else if (dLL.dir.t == EAxis.A_Z)
                            {
                                qLMD.qz1 = dLL.int1;
                                qLMD.qz2 = dLL.int2;
                            }
                            else if (dLL.dir.t == EAxis.A_XX)
                            {
                                qLMD.mx1 = dLL.int1;
                                qLMD.mx2 = dLL.int2;
                            }
                            else if (dLL.dir.t == EAxis.A_YY)
                            {
                                qLMD.my1 = dLL.int1;
                                qLMD.my2 = dLL.int2;
                            }
                            else
                            {
                                qLMD.mz1 = dLL.int1;
                                qLMD.mz2 = dLL.int2;
                            }
                            qLMD.SystemGLR = dLL.system.t;

                            int loadnr = axLoads.AddMemberDistributed(ref qLMD);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Member Distributed Load(s) have not been created. Member ID: {0} ({1})", member, dLL.lines.lineType));
                        }

                        // Beam and rib edges get the same single-direction load through their own
                        // record types. Edges of any other line type are skipped.
                        foreach (int line in dLL.edges.axisid_line)
                        {
                            if (dLL.edges.lineType.t == AxisVM.ELineType.LT_BEAM)
                            {
                                RLoadBeamDistributed qLBD = new RLoadBeamDistributed();
                                qLBD.DistributionType = EBeamRibDistributionType.LENGTH;
                                qLBD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                                qLBD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                                qLBD.LineId = line;
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.Trapezoid = ELongBoolean.lbFalse;
                                qLBD.LoadCaseId = axLoadCaseID;

                                if (dLL.dir.t == EAxis.A_X)
                                {
                                    qLBD.qx1 = dLL.int1;
                                    qLBD.qx2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_Y)
                                {
                                    qLBD.qy1 = dLL.int1;
                                    qLBD.qy2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_Z)
                                {
                                    qLBD.qz1 = dLL.int1;
                                    qLBD.qz2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_XX)
                                {
                                    qLBD.mx1 = dLL.int1;
                                    qLBD.mx2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_YY)
                                {
                                    qLBD.my1 = dLL.int1;
                                    qLBD.my2 = dLL.int2;
                                }
                                else
                                {
                                    qLBD.mz1 = dLL.int1;
                                    qLBD.mz2 = dLL.int2;
                                }
                                qLBD.SystemGLR = dLL.system.t;

                                int loadnr = axLoads.AddBeamDistributed(ref qLBD);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Beam Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                            }
                            else if (dLL.edges.lineType.t == AxisVM.ELineType.LT_RIB)
                            {
                                // Rib edges reuse the beam branch's layout and direction mapping,
                                // but go through RLoadRibDistributed and AddRibDistributed.
                                RLoadRibDistributed qLBD = new RLoadRibDistributed();
                                qLBD.DistributionType = EBeamRibDistributionType.LENGTH;
                                qLBD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                                qLBD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                                qLBD.LineId = line;
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.Trapezoid = ELongBoolean.lbFalse;
                                qLBD.LoadCaseId = axLoadCaseID;

                                if (dLL.dir.t == EAxis.A_X)
                                {
                                    qLBD.qx1 = dLL.int1;
                                    qLBD.qx2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_Y)
                                {
                                    qLBD.qy1 = dLL.int1;
                                    qLBD.qy2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_Z)
                                {
                                    qLBD.qz1 = dLL.int1;
                                    qLBD.qz2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_XX)
                                {
                                    qLBD.mx1 = dLL.int1;
                                    qLBD.mx2 = dLL.int2;
                                }
                                else if (dLL.dir.t == EAxis.A_YY)
                                {
                                    qLBD.my1 = dLL.int1;
                                    qLBD.my2 = dLL.int2;
                                }
                                else
                                {
                                    qLBD.mz1 = dLL.int1;
                                    qLBD.mz2 = dLL.int2;
                                }
                                qLBD.SystemGLR = dLL.system.t;

                                int loadnr = axLoads.AddRibDistributed(ref qLBD);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Rib Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                            }
                        }
                    }
                    else if (!dLL.forcemoment1.Equals(new Structs.XYZXXYYZZ(0, 0, 0, 0, 0, 0)) ||
                        !dLL.forcemoment2.Equals(new Structs.XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                    {
                        // Six-component form: reached when both intensities are zero and either
                        // end vector differs from an all-zero XYZXXYYZZ, as judged by its Equals.
                        // The record's own distribution type and trapezoid flag are used here.
                        foreach (int member in dLL.lines.axisid_member)
                        {
                            RLoadMemberDistributed qLMD = new RLoadMemberDistributed();
                            qLMD.DistributionType = dLL.dtype.t;
                            qLMD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                            qLMD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                            qLMD.MemberID = member;
                            qLMD.LoadCaseId = axLoadCaseID;
                            qLMD.Trapezoid = (dLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            // The rotational parts xx, yy and zz feed the moment intensities mx,
                            // my and mz, and x, y and z feed qx, qy and qz. Index 1 is the start
                            // and index 2 is the end.
                            qLMD.mx1 = dLL.forcemoment1.xx;
                            qLMD.my1 = dLL.forcemoment1.yy;
                            qLMD.mz1 = dLL.forcemoment1.zz;
                            qLMD.mx2 = dLL.forcemoment2.xx;
                            qLMD.my2 = dLL.forcemoment2.yy;
                            qLMD.mz2 = dLL.forcemoment2.zz;
                            qLMD.qx1 = dLL.forcemoment1.x;
                            qLMD.qy1 = dLL.forcemoment1.y;
                            qLMD.qz1 = dLL.forcemoment1.z;
                            qLMD.qx2 = dLL.forcemoment2.x;
                            qLMD.qy2 = dLL.forcemoment2.y;
                            qLMD.qz2 = dLL.forcemoment2.z;
                            qLMD.SystemGLR = dLL.system.t;

                            int loadnr = axLoads.AddMemberDistributed(ref qLMD);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Extended Member Distributed Load(s) have not been created. Member ID: {0} ({1})", member, dLL.lines.lineType));
                        }

                        // Beam and rib edges get the same six-component values. Edges of other
                        // line types are skipped, as in the single-direction form.
                        foreach (int line in dLL.edges.axisid_line)
                        {
                            if (dLL.edges.lineType.t == AxisVM.ELineType.LT_BEAM)
                            {
                                RLoadBeamDistributed qLBD = new RLoadBeamDistributed();
                                qLBD.DistributionType = dLL.dtype.t;
                                qLBD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                                qLBD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                                qLBD.LineId = line;
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.Trapezoid = (dLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.mx1 = dLL.forcemoment1.xx;
                                qLBD.my1 = dLL.forcemoment1.yy;
                                qLBD.mz1 = dLL.forcemoment1.zz;
                                qLBD.mx2 = dLL.forcemoment2.xx;
                                qLBD.my2 = dLL.forcemoment2.yy;
                                qLBD.mz2 = dLL.forcemoment2.zz;
                                qLBD.qx1 = dLL.forcemoment1.x;
                                qLBD.qy1 = dLL.forcemoment1.y;
                                qLBD.qz1 = dLL.forcemoment1.z;
                                qLBD.qx2 = dLL.forcemoment2.x;
                                qLBD.qy2 = dLL.forcemoment2.y;
                                qLBD.qz2 = dLL.forcemoment2.z;
                                qLBD.SystemGLR = dLL.system.t;

                                int loadnr = axLoads.AddBeamDistributed(ref qLBD);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Beam Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                            }
                            else if (dLL.edges.lineType.t == AxisVM.ELineType.LT_RIB)
                            {
                                RLoadRibDistributed qLBD = new RLoadRibDistributed();
                                qLBD.DistributionType = dLL.dtype.t;
                                qLBD.Position1 = (dLL.byRatio ? -1 * dLL.start : dLL.start);
                                qLBD.Position2 = (dLL.byRatio ? -1 * dLL.end : dLL.end);
                                qLBD.LineId = line;
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.Trapezoid = (dLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                                qLBD.LoadCaseId = axLoadCaseID;
                                qLBD.mx1 = dLL.forcemoment1.xx;
                                qLBD.my1 = dLL.forcemoment1.yy;
                                qLBD.mz1 = dLL.forcemoment1.zz;
                                qLBD.mx2 = dLL.forcemoment2.xx;
                                qLBD.my2 = dLL.forcemoment2.yy;
                                qLBD.mz2 = dLL.forcemoment2.zz;
                                qLBD.qx1 = dLL.forcemoment1.x;
                                qLBD.qy1 = dLL.forcemoment1.y;
                                qLBD.qz1 = dLL.forcemoment1.z;
                                qLBD.qx2 = dLL.forcemoment2.x;
                                qLBD.qy2 = dLL.forcemoment2.y;
                                qLBD.qz2 = dLL.forcemoment2.z;
                                qLBD.SystemGLR = dLL.system.t;

                                int loadnr = axLoads.AddRibDistributed(ref qLBD);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", String.Format("Rib Distributed Line Load(s) have not been created. Line ID: {0}", line));
                            }
                        }
                    }
                }

                #endregion

                #region Surface DISTRIBUTED LOAD
                // Uniform distributed loads on mesh surfaces. A record with an intensity of
                // exactly zero sends nothing.
                foreach (Structs.AxDistributedSurfaceLoad dSL in loadCase.Value.DSL)
                {
                    if (dSL.intensity != 0)
                    {
                        // All surfaces of one record are gathered into a single array and sent in
                        // one call, not one call per surface.
                        List<RLoadSurfaceDistributed> all_charLoads = new List<RLoadSurfaceDistributed>();
                        foreach (int surface in dSL.mesh.axisid_meshSurface)
                        {
                            RLoadSurfaceDistributed qSd = new RLoadSurfaceDistributed();
                            qSd.DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM;
                            qSd.SurfaceId = surface;
                            qSd.LoadCaseId = axLoadCaseID;
                            qSd.SystemGLR = dSL.typ.t;
                            // The intensity goes to qx for A_X and to qy for A_Y. Every other
                            // direction, including moment axes, puts it into qz.
                            if (dSL.dir.t == AxisVM.EAxis.A_X)
                            {
                                qSd.qx = dSL.intensity;
                            }
                            else if (dSL.dir.t == AxisVM.EAxis.A_Y)
                            {
                                qSd.qy = dSL.intensity;
                            }
                            else
                            { qSd.qz = dSL.intensity; }

                            all_charLoads.Add(qSd);
                        }

                        Array axReturn = null;

                        // The batch call returns one status for the whole array, so a failure
                        // reports one error without saying which surface caused it. The per-load
                        // results written to axReturn are not read here.
                        int loadnr = axLoads.AddSurfaceDistributeds(all_charLoads.ToArray(), ref axReturn);

                        if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Distributed Surface Load(s) have not been created.");
                    }
                }
                #endregion

                #region ---------- DOMAIN AREA LOAD -------------------------------------------------------------------
                // Area loads on domains take one of two paths. A record with a polygon defines the
                // loaded area by that polygon. A record without one but with a mesh or domain
                // target loads each whole domain.
                foreach (Structs.AxDomainPanelAreaLoad domainareaL in loadCase.Value.DAL)
                {
                    if (domainareaL.polygon != null && domainareaL.polygon.Count != 0)
                    {
                        // The record's curves are converted by CurveListToAxisVMLines3d into the
                        // AxisVM 3D line list that the polygon API expects.
                        AxisVMLines3d polygon = CurveListToAxisVMLines3d(domainareaL.polygon);
                        RLoadDomainPolyArea rdargs = new RLoadDomainPolyArea()
                        {
                            LoadCaseId = axLoadCaseID,
                            DistributionType = domainareaL.distrType.t,
                            WindowLoad = domainareaL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            LoadDistributionType = domainareaL.loadDistrType.t
                        };


                        // Constant polygon loads are sent in two steps. First a placeholder load
                        // is added with component A_X and P1 = 1. Then the returned load number is
                        // used to overwrite that load with the real P1, P2 and P3, sent as raw
                        // struct bytes.
                        if (rdargs.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                        {
                            rdargs.Component = EAxis.A_X;
                            rdargs.P1 = 1;
                            int prev_loadtype = axLoads.AddDomainPolyArea(polygon, rdargs);

                            // A failure of the placeholder add is reported here, and the SetLoad
                            // call below still runs with the same returned number.
                            if (prev_loadtype <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(prev_loadtype), "Loadcase", "Pre-sending Domain Constant PolyArea Load(s) failed.");

                            rdargs.P1 = domainareaL.int1;
                            rdargs.P2 = domainareaL.int2;
                            rdargs.P3 = domainareaL.int3;

                            // The whole RLoadDomainPolyArea, including Component still set to A_X,
                            // is serialized by Converter.StructureToByteArray, and SetLoad
                            // replaces the placeholder load's data with it.
                            int loadnr = axLoads.SetLoad(prev_loadtype, Converter.StructureToByteArray(rdargs));

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain Constant PolyArea Load(s) have not been set.");
                        }
                        else
                        {
                            // Non-constant polygon loads are sent in one call. Three reference
                            // points carry the intensities P1, P2 and P3, and the component comes
                            // from the record's direction.
                            rdargs.P1 = domainareaL.int1;
                            rdargs.P2 = domainareaL.int2;
                            rdargs.P3 = domainareaL.int3;

                            rdargs.x1 = domainareaL.p1.X;
                            rdargs.y1 = domainareaL.p1.Y;
                            rdargs.z1 = domainareaL.p1.Z;
                            rdargs.x2 = domainareaL.p2.X;
                            rdargs.y2 = domainareaL.p2.Y;
                            rdargs.z2 = domainareaL.p2.Z;
                            rdargs.x3 = domainareaL.p3.X;
                            rdargs.y3 = domainareaL.p3.Y;
                            rdargs.z3 = domainareaL.p3.Z;

                            rdargs.Component = domainareaL.dir.t;
                            int loadnr = axLoads.AddDomainPolyArea(polygon, rdargs);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain PolyArea Load(s) have not been created.");
                        }
                    }
                    else if (domainareaL.mesh != null || domainareaL.doma != null)
                    {
                        // Whole-domain path. The IDs from the mesh and the domain object are
                        // concatenated without removing duplicates, as with constant domain loads.
                        List<int> dIDs = new List<int>();
                        if (domainareaL.mesh != null) dIDs.AddRange(domainareaL.mesh.axisid_domain);
                        if (domainareaL.doma != null) dIDs.AddRange(domainareaL.doma.axisid_domain);

                        foreach (int ax_dId in dIDs)
                        {
                            // Each domain gets an RLoadDomainLinear with the same distribution
                            // settings, the three intensities and the three reference points. Only
                            // DomainId changes from one domain to the next.
                            RLoadDomainLinear qR = new RLoadDomainLinear();
                            qR.LoadCaseId = axLoadCaseID;
                            qR.DistributionType = domainareaL.distrType.t;
                            qR.WindowLoad = domainareaL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            qR.LoadDistributionType = domainareaL.loadDistrType.t;
                            qR.Component = domainareaL.dir.t;
                            qR.P1 = domainareaL.int1;
                            qR.P2 = domainareaL.int2;
                            qR.P3 = domainareaL.int3;

                            qR.x1 = domainareaL.p1.X;
                            qR.y1 = domainareaL.p1.Y;
                            qR.z1 = domainareaL.p1.Z;
                            qR.x2 = domainareaL.p2.X;
                            qR.y2 = domainareaL.p2.Y;
                            qR.z2 = domainareaL.p2.Z;
                            qR.x3 = domainareaL.p3.X;
                            qR.y3 = domainareaL.p3.Y;
                            qR.z3 = domainareaL.p3.Z;

                            qR.DomainId = ax_dId;

                            int loadnr = axLoads.AddDomainLinear(ref qR);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain Area Load(s) have not been created.");
                        }
                    }
                }
                #endregion

                #region ----- DOMAIN FLUID LOAD ------------------------------------------------------------
                // Fluid loads are sent both to the target domains and, when a mesh is given, to
                // that mesh's surfaces. One record can therefore create domain and surface fluid
                // loads together.
                foreach (Structs.AxDomainPanelFluidLoad dfL in loadCase.Value.DFL)
                {
                    // Domain IDs come from the mesh and the domain object combined, without
                    // removing duplicates. The surface part below looks only at the mesh.
                    if (dfL.mesh != null || dfL.doma != null)
                    {
                        List<int> dIDs = new List<int>();
                        if (dfL.mesh != null) dIDs.AddRange(dfL.mesh.axisid_domain);
                        if (dfL.doma != null) dIDs.AddRange(dfL.doma.axisid_domain);

                        foreach (int ax_dId in dIDs)
                        {
                            RLoadDomainFluid qLD = new RLoadDomainFluid();
                            qLD.LoadCaseId = axLoadCaseID;
                            qLD.Direction = dfL.dir.t;
                            qLD.P1 = dfL.int1;
                            qLD.P2 = dfL.int2;
                            qLD.Coord1 = dfL.coord1;
                            qLD.Coord2 = dfL.coord2;
                            qLD.DomainId = ax_dId;

                            int loadnr = axLoads.AddDomainFluid(ref qLD);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain Fluid Load(s) have not been created on domain #" + ax_dId + ".");
                        }
                    }

                    // Surface fluid loads need a mesh that has at least one surface ID. A mesh
                    // made only of domains or lines creates none.
                    if (dfL.mesh != null && dfL.mesh.axisid_meshSurface.Count > 0)
                    {
                        List<int> sIDs = new List<int>();
                        sIDs.AddRange(dfL.mesh.axisid_meshSurface);

                        foreach (int ax_sId in sIDs)
                        {
                            RLoadSurfaceFluid qLMS = new RLoadSurfaceFluid();
                            qLMS.LoadCaseId = axLoadCaseID;
                            qLMS.Direction = dfL.dir.t;
                            qLMS.P1 = dfL.int1;
                            qLMS.P2 = dfL.int2;
                            qLMS.Coord1 = dfL.coord1;
                            qLMS.Coord2 = dfL.coord2;
                            qLMS.SurfaceId = ax_sId;

                            int loadnr = axLoads.AddSurfaceFluid(ref qLMS);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Surface Fluid Load(s) have not been created on surface #" + ax_sId + ".");
                        }
                    }
                }
                #endregion

                #region ----- SELFWEIGHT LOAD -------------------------------------------------------------------
                // Self-weight loads. The return values of these Add calls are not read, so no
                // errors are reported for this load type.
                foreach (Structs.AxSelfWeight sW in loadCase.Value.SW)
                {
                    //BEAM & RIB LINES
                    if (sW.lines != null)
                    {
                        // The line type chooses the API: rib and truss have their own calls, and
                        // every other type, beam included, goes to AddBeamSelfWeight.
                        foreach (int line in sW.lines.axisid_line)
                        {
                            if (sW.lines.lineType.t == AxisVM.ELineType.LT_RIB)
                                axLoads.AddRibSelfWeight(line, axLoadCaseID);
                            else if (sW.lines.lineType.t == AxisVM.ELineType.LT_TRUSS)
                                axLoads.AddTrussSelfWeight(line, axLoadCaseID);
                            else
                                axLoads.AddBeamSelfWeight(line, axLoadCaseID);
                        }
                    }

                    //BEAM & RIB LINES
                    if (sW.mesh != null)
                    {
                        // A mesh contributes its lines, using the same type choice, then its
                        // surfaces, then its domains. The separate dom2 target adds more domains
                        // after that.
                        foreach (int line in sW.mesh.axisid_line)
                        {
                            if (sW.mesh.lineType.t == AxisVM.ELineType.LT_RIB)
                                axLoads.AddRibSelfWeight(line, axLoadCaseID);
                            else if (sW.mesh.lineType.t == AxisVM.ELineType.LT_TRUSS)
                                axLoads.AddTrussSelfWeight(line, axLoadCaseID);
                            else
                                axLoads.AddBeamSelfWeight(line, axLoadCaseID);
                        }

                        //SURFACES
                        foreach (int surface in sW.mesh.axisid_meshSurface)
                            axLoads.AddSurfaceSelfWeight(surface, axLoadCaseID);
                    }

                    // Mesh domains and dom2 domains are both loaded without removing duplicates. A
                    // domain listed in both gets two self-weight loads.
                    if (sW.mesh != null)
                        foreach (int domain in sW.mesh.axisid_domain)
                            axLoads.AddDomainSelfWeight(domain, axLoadCaseID);

                    if (sW.dom2 != null)
                        foreach (int domain in sW.dom2.axisid_domain)
                            axLoads.AddDomainSelfWeight(domain, axLoadCaseID);

                }
                #endregion

                #region ------------ DOMAIN CONCENTRATED ---------------
                // Concentrated loads on domains at one given position. Every target domain gets
                // the same force, moment and point.
                foreach (Structs.AxDomainConcentratedLoad domainconL in loadCase.Value.DCL)
                {
                    if (domainconL.mesh != null || domainconL.doma != null)
                    {
                        List<int> dIDs = new List<int>();
                        if (domainconL.mesh != null) dIDs.AddRange(domainconL.mesh.axisid_domain);
                        if (domainconL.doma != null) dIDs.AddRange(domainconL.doma.axisid_domain);

                        foreach (int ax_dId in dIDs)
                        {
                            RLoadDomainConcentrated qND = new RLoadDomainConcentrated();
                            qND.DomainId = ax_dId;
                            qND.Fx = domainconL.forces.x;
                            qND.Fy = domainconL.forces.y;
                            qND.Fz = domainconL.forces.z;
                            qND.Mx = domainconL.moments.x;
                            qND.My = domainconL.moments.y;
                            qND.Mz = domainconL.moments.z;
                            qND.x = domainconL.positions.X;
                            qND.y = domainconL.positions.Y;
                            qND.z = domainconL.positions.Z;
                            qND.SystemGLR = domainconL.type.t;
                            qND.LoadCaseId = axLoadCaseID;

                            // A positive reference ID is passed on; a missing reference or a
                            // non-positive ID becomes 0.
                            if (domainconL.reference != null && domainconL.reference.axisid > 0) qND.ReferenceId = domainconL.reference.axisid;
                            else qND.ReferenceId = 0;

                            int loadnr = axLoads.AddDomainConcentrated(ref qND);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain Concentrated Load(s) have not been created.");
                        }
                    }
                }
                #endregion

                #region ------------ THERMAL -------------------------
                // Thermal loads. Lines, mesh lines, mesh surfaces, mesh domains and domain objects
                // are each handled when present, and one record may feed several of them.
                foreach (Structs.AxThermalLoad tL in loadCase.Value.TL)
                {
                    if ((tL.line != null || tL.mesh != null || tL.doma != null))
                    {
                        if (tL.line != null)
                            foreach (int line in tL.line.axisid_line)
                            {
                                // These three checks are independent ifs on one line type, so at
                                // most one of them matches for a given line. Line types other than
                                // beam, rib or truss get no thermal load.
                                if (tL.line.lineType.t == AxisVM.ELineType.LT_BEAM)
                                {
                                    RLoadBeamThermal rlb = new RLoadBeamThermal();
                                    rlb.Axis = tL.dir.t;
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tbot = tL.Tbot;
                                    rlb.Tref = tL.Tref;
                                    rlb.Ttop = tL.Ttop;

                                    int loadnr = axLoads.AddBeamThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                }
                                if (tL.line.lineType.t == AxisVM.ELineType.LT_RIB)
                                {
                                    RLoadRibThermal rlb = new RLoadRibThermal();
                                    rlb.Axis = tL.dir.t;
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tbot = tL.Tbot;
                                    rlb.Tref = tL.Tref;
                                    rlb.Ttop = tL.Ttop;

                                    int loadnr = axLoads.AddRibThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                }
                                if (tL.line.lineType.t == AxisVM.ELineType.LT_TRUSS)
                                {
                                    // Truss thermal loads carry only Tref and T0. Tbot, Ttop and
                                    // the direction are not sent for trusses.
                                    RLoadTrussThermal rlb = new RLoadTrussThermal();
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tref = tL.Tref;
                                    rlb.T0 = tL.T0;

                                    int loadnr = axLoads.AddTrussThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                }
                            }

                        if (tL.mesh != null)
                        {
                            foreach (int line in tL.mesh.axisid_line)
                            {
                                if (tL.mesh.lineType.t == AxisVM.ELineType.LT_BEAM)
                                {
                                    RLoadBeamThermal rlb = new RLoadBeamThermal();
                                    rlb.Axis = tL.dir.t;
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tbot = tL.Tbot;
                                    rlb.Tref = tL.Tref;
                                    rlb.Ttop = tL.Ttop;

                                    int loadnr = axLoads.AddBeamThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                }
                                if (tL.mesh.lineType.t == AxisVM.ELineType.LT_RIB)
                                {
                                    RLoadRibThermal rlb = new RLoadRibThermal();
                                    rlb.Axis = tL.dir.t;
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tbot = tL.Tbot;
                                    rlb.Tref = tL.Tref;
                                    rlb.Ttop = tL.Ttop;

                                    int loadnr = axLoads.AddRibThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                }
                                if (tL.mesh.lineType.t == AxisVM.ELineType.LT_TRUSS)
                                {
                                    RLoadTrussThermal rlb = new RLoadTrussThermal();
                                    rlb.LineId = line;
                                    rlb.LoadCaseId = axLoadCaseID;
                                    rlb.Tref = tL.Tref;
                                    rlb.T0 = tL.T0;

                                    int loadnr = axLoads.AddTrussThermal(ref rlb);

                                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                }
                            }

                            // Surface thermal loads use the bottom, reference and top temperatures
                            // directly.
                            foreach (int surface in tL.mesh.axisid_meshSurface)
                            {
                                RLoadSurfaceThermal srlb = new RLoadSurfaceThermal();
                                srlb.LoadCaseId = axLoadCaseID;
                                srlb.SurfaceId = surface;
                                srlb.Tbot = tL.Tbot;
                                srlb.Tref = tL.Tref;
                                srlb.Ttop = tL.Ttop;

                                int loadnr = axLoads.AddSurfaceThermal(ref srlb);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Surface) Load(s) have not been created.");
                            }

                            foreach (int domain in tL.mesh.axisid_domain)
                            {
                                RLoadDomainThermal drlb = new RLoadDomainThermal();
                                drlb.DomainId = domain;
                                drlb.LoadCaseId = axLoadCaseID;
                                // For domains, Tbot maps to Tinf and Ttop maps to Tsup, with Tref
                                // unchanged. For example, a bottom of 10, reference of 20 and top
                                // of 30 are sent as Tinf 10, Tref 20, Tsup 30.
                                drlb.Tinf = tL.Tbot;
                                drlb.Tref = tL.Tref;
                                drlb.Tsup = tL.Ttop;

                                int loadnr = axLoads.AddDomainThermal(ref drlb);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                            }
                        }

                        // Domain objects get the same domain thermal load as mesh domains. An ID
                        // listed in both the mesh and the domain object is loaded twice.
                        if (tL.doma != null)

                            foreach (int domain in tL.doma.axisid_domain)
                            {
                                RLoadDomainThermal drlb = new RLoadDomainThermal();
                                drlb.DomainId = domain;
                                drlb.LoadCaseId = axLoadCaseID;
                                drlb.Tinf = tL.Tbot;
                                drlb.Tref = tL.Tref;
                                drlb.Tsup = tL.Ttop;

                                int loadnr = axLoads.AddDomainThermal(ref drlb);

                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                            }
                    }
                }
                #endregion

                // Creates load panels from each panel record and writes their IDs back into it.
                // These IDs are what later panel loads, snow and wind use. One record can yield
                // several panels: one from lines, up to three from a mesh, one per domain, and one
                // from a polyline.
                foreach (Structs.AxLoadPanel axlp in loadCase.Value.LP)
                {
                    // Ends up holding the last panel created for this record. Only that panel
                    // receives the special edge settings below.
                    int axLoadpanelID = 0;

                    // The ID lists are cleared first, so they hold only panels created in this run
                    // and repeated sends do not pile up stale IDs.
                    axlp.axisid.Clear();
                    axlp.axisUID.Clear();


                    #region From Line elements
                    // All line IDs of the record are copied into an array and sent in one call to
                    // form a single panel from their contour.
                    if (axlp.lines != null && axlp.lines.axisid_line.Count > 0)
                    {
                        List<int> lineList = new List<int>();
                        foreach (int line in axlp.lines.axisid_line)
                        {
                            lineList.Add(line);
                        }
                        Array prevLine_axIDs = lineList.ToArray();
                        int lpID = axLoadPanels.AddFromLineIDs(ref prevLine_axIDs);

                        if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from line elements have not been created.");
                        else
                        {
                            axLoadpanelID = lpID;
                            axlp.axisid.Add(lpID);
                            axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                        }
                    }

                    #endregion

                    #region From Mesh elements
                    // A mesh can produce up to three panels. One is built when it has only lines,
                    // one when it has surfaces, and one when it has domains, each from the same
                    // outer contour lines.
                    if (axlp.mesh != null)
                    {
                        // Mesh has only lines (contour)
                        if (axlp.mesh.axisid_line.Count > 0 && axlp.mesh.axisid_meshSurface.Count == 0 && axlp.mesh.axisid_domain.Count == 0)
                        {
                            List<int> specificLines = new List<int>();
                            for (int axId = 0; axId < axlp.mesh.axisid_line.Count; axId++)
                            {
                                int contact = axlp.mesh.axisid_SPECline.FindAll(s => s == axlp.mesh.axisid_line[axId]).Count;
                                if (contact == 1) // then it's on the outside, but can be only outside of a subdomain which is inside
                                    specificLines.Add(axlp.mesh.axisid_line[axId]);
                            }

                            Array prevLine_axIDs = specificLines.ToArray();
                            int lpID = axLoadPanels.AddFromLineIDs(ref prevLine_axIDs);

                            if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from mesh edges have not been created.");
                            else
                            {
                                axLoadpanelID = lpID;
                                axlp.axisid.Add(lpID);
                                axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                            }
                        }

                        // Mesh has surface(s)
                        if (axlp.mesh.axisid_meshSurface.Count > 0)
                        {
                            // Same contour selection as the lines-only case. The result is sent
                            // again when the mesh has surfaces, so a mesh with both surfaces and
                            // domains gets two panels built from identical line sets.
                            List<int> specificLines = new List<int>();
                            for (int axId = 0; axId < axlp.mesh.axisid_line.Count; axId++)
                            {
                                int contact = axlp.mesh.axisid_SPECline.FindAll(s => s == axlp.mesh.axisid_line[axId]).Count;
                                if (contact == 1) // then it's on the outside, but can be only outside of a subdomain which is inside
                                    specificLines.Add(axlp.mesh.axisid_line[axId]);
                            }

                            Array prevLine_axIDs = specificLines.ToArray();
                            int lpID = axLoadPanels.AddFromLineIDs(ref prevLine_axIDs);

                            if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.");
                            else
                            {
                                axLoadpanelID = lpID;
                                axlp.axisid.Add(lpID);
                                axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                            }
                        }

                        // Mesh has domains
                        if (axlp.mesh.axisid_domain.Count > 0)
                        {
                            // Contour selection repeated for meshes with domains, using the same
                            // rule of lines that appear once in axisid_SPECline.
                            List<int> specificLines = new List<int>();
                            for (int axId = 0; axId < axlp.mesh.axisid_line.Count; axId++)
                            {
                                int contact = axlp.mesh.axisid_SPECline.FindAll(s => s == axlp.mesh.axisid_line[axId]).Count;
                                if (contact == 1) // then it's on the outside, but can be only outside of a subdomain which is inside
                                    specificLines.Add(axlp.mesh.axisid_line[axId]);
                            }

                            Array prevLine_axIDs = specificLines.ToArray();
                            int lpID = axLoadPanels.AddFromLineIDs(ref prevLine_axIDs);

                            if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                            else
                            {
                                axLoadpanelID = lpID;
                                axlp.axisid.Add(lpID);
                                axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                            }
                        }
                    }
                    #endregion

                    #region From Domain
                    // Each domain ID becomes its own panel through AddFromDomain. The record then
                    // holds one panel ID per successful domain.
                    if (axlp.domain != null && axlp.domain.axisid_domain.Count > 0)
                    {
                        foreach (int id in axlp.domain.axisid_domain)
                        {
                            int lpID = axLoadPanels.AddFromDomain(id);
                            if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                            else
                            {
                                axLoadpanelID = lpID;
                                axlp.axisid.Add(lpID);
                                axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                            }
                        }
                    }
                    #endregion

                    #region From Rhino PolyLine
                    if (axlp.polyline != null && axlp.polyline.Count != 0)
                    {
                        // The object from NewLines3d is replaced at once by the converted polyline
                        // list.
                        AxisVMLines3d polygon = axObjectCreator.NewLines3d();
                        polygon = CurveListToAxisVMLines3d(axlp.polyline);

                        int lpID = 0;
                        // Any exception thrown while creating the panel from the polygon is
                        // swallowed. lpID then stays 0, so the check below reports an error with
                        // code 0.
                        try
                        {
                            lpID = axLoadPanels.AddFromPolygon(polygon);
                        }
                        catch (Exception)
                        {

                        }
                        if (lpID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lpID), "Load Panel", "Load panel(s) from polyline(s) have not been created.");
                        else
                        {
                            axLoadpanelID = lpID;
                            axlp.axisid.Add(lpID);
                            axlp.axisUID.Add(axLoadPanels.get_UID(lpID));
                        }
                    }
                    #endregion

                    // Special edge settings are applied only when at least one panel was created
                    // and an edge type other than lpUndefined is set. They go to the last panel
                    // created for this record.
                    if (axLoadpanelID > 0 && axlp.specEdgeType.t != AxisVM.ELoadPanelEdgeType.lpUndefined)
                    {
                        AxisVMLoadPanel axLP = axLoadPanels[axLoadpanelID];
                        int edgeCount = axLP.EdgeCount;

                        RLoadPanelEdgeParams edgeParams = new RLoadPanelEdgeParams();
                        edgeParams.LoadPanelEdgeType = axlp.specEdgeType.t;
                        // Every edge type except the free edge gets the height. The angle and
                        // width are added only for the canopy reference type.
                        if (axlp.specEdgeType.t != AxisVM.ELoadPanelEdgeType.E_LPET_FREEEDGE) edgeParams.h = axlp.specEdgeHeight;
                        if (axlp.specEdgeType.t == AxisVM.ELoadPanelEdgeType.E_LPET_CANOPYREF)
                        {
                            edgeParams.Alpha = axlp.specEdgeAngle;
                            edgeParams.b_1 = axlp.specEdgeWidth;
                        }

                        foreach (int edgeIndex in axlp.specEdgeIDs)
                        {
                            // Edge indices above the panel's EdgeCount are skipped without an
                            // error. Indices up to and including EdgeCount are sent.
                            if (edgeIndex <= edgeCount)
                            {
                                int nSpecEdge = axLP.SetEdgeParameters(edgeIndex, ref edgeParams);
                                if (nSpecEdge <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(nSpecEdge), "Load Panel", String.Format("Load panel special edge settings (type: {0}) have been failed.", axlp.specEdgeType.ToString()));
                            }
                        }

                        IAxisVMLoadPanel axLPmodel = axModel.LoadPanels[axLoadpanelID];
                        // Reads all edge parameters of the same panel back through the model's
                        // LoadPanels collection, into an array sized to its current edge count.
                        Array axReturn = Array.CreateInstance(typeof(RLoadPanelEdgeParams), axLPmodel.EdgeCount);

                        int loadnr = axLPmodel.GetAllEdgeParameters(ref axReturn);
                    }


                    // The model is refreshed after each panel record, before the nodes, lines and
                    // domains that carry the load are set.
                    axModel.Refresh();

                    // Chooses the structural elements that carry each panel's load. IDs are
                    // gathered by element kind and then assigned to every panel created from this
                    // record.
                    if (axlp.applyLoadOn.Count > 0)
                    {
                        List<int> pointIDs = new List<int>();
                        List<int> lineIDs = new List<int>();
                        List<int> domainIDs = new List<int>();

                        // Points give node IDs, lines give line IDs, and meshes give both line and
                        // domain IDs. Domain objects give domain IDs, and members of any other
                        // kind are ignored.
                        foreach (Structs.AxisMember member in axlp.applyLoadOn)
                        {
                            if (member is Structs.AxisPoint)
                            {
                                pointIDs.AddRange(member.axisid_point);
                            }
                            else if (member is Structs.AxisLine)
                            {
                                lineIDs.AddRange(member.axisid_line);
                            }
                            else if (member is Structs.AxisMesh)
                            {
                                lineIDs.AddRange(member.axisid_line);
                                domainIDs.AddRange(member.axisid_domain);
                            }
                            else if (member is Structs.AxisDomain)
                            {
                                domainIDs.AddRange(member.axisid_domain);
                            }
                        }

                        // Nothing is assigned when no IDs were gathered at all, so the panels keep
                        // whatever AxisVM set for them.
                        int nSum = pointIDs.Count + lineIDs.Count + domainIDs.Count;
                        if (nSum > 0)
                        {
                            // Each panel ID from this run gets the same node, line and domain
                            // sets.
                            foreach (int axLPId in axlp.axisid)
                            {
                                AxisVMLoadPanel axlpanel = axLoadPanels[axLPId];
                                ELoadPanelContourType loadPanelType = axlpanel.ContourType;

                                List<int> localpointIDs = new List<int>();
                                List<int> locallineIDs = new List<int>();
                                List<int> localdomainIDs = new List<int>();

                                // Fresh copies of the gathered lists are made for each panel, and
                                // each is converted to an array for its own call.
                                localpointIDs.AddRange(pointIDs);
                                locallineIDs.AddRange(lineIDs);
                                localdomainIDs.AddRange(domainIDs);

                                // Only a negative result counts as an error here, unlike the Add
                                // calls where 0 also fails.
                                int nsetResult = axlpanel.SetNodes(localpointIDs.ToArray());
                                if (nsetResult < 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(nsetResult), "LoadPanel", String.Format("Load Panel #{0}: nodes to apply the load on could not be set.", axLPId));

                                int lsetResult = axlpanel.SetLines(locallineIDs.ToArray());
                                if (lsetResult < 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(lsetResult), "LoadPanel", String.Format("Load Panel #{0}: lines to apply the load on could not be set.", axLPId));

                                int dsetResult = axlpanel.SetDomains(localdomainIDs.ToArray());
                                if (dsetResult < 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadPanelsError>(dsetResult), "LoadPanel", String.Format("Load Panel #{0}: domains to apply the load on could not be set.", axLPId));


                                // If any of the three assignments returns a positive result, the
                                // panel's Auto flag is turned off. For example, nodes at -1, lines
                                // at 3 and domains at 0 still set Auto to false.
                                if ((nsetResult > 0 || lsetResult > 0) || dsetResult > 0) axlpanel.Auto = ELongBoolean.lbFalse;
                            }

                        }


                    }


                    // The record is cloned into lp_sent only when it produced at least one panel.
                    if (axlp.axisid.Count > 0) lp_sent.Add(axlp.Clone());
                }


                #region  ------------- LOAD PANEL - Concentrated Load -------------
                // Concentrated loads on load panels. The same load is placed on every panel ID in
                // the referenced panel record, which makes it depend on the panel IDs filled in
                // earlier in this method or in earlier cases.
                foreach (Structs.AxPanelConncentratedLoad axplc in loadCase.Value.PCL)
                {
                    // The record counts as successful if any single panel accepted the load.
                    // errorCode keeps the last failure and starts at -1.
                    bool isOk = false;
                    int errorCode = -1;

                    for (int i = 0; i < axplc.loadpanel.axisid.Count; i++)
                    {
                        RLoadPanelConcentrated lpc = new RLoadPanelConcentrated();
                        lpc.Fx = axplc.forces.x;
                        lpc.Fy = axplc.forces.y;
                        lpc.Fz = axplc.forces.z;
                        lpc.LoadCaseId = axLoadCaseID;
                        lpc.LoadPanelId = axplc.loadpanel.axisid[i];
                        lpc.Mx = axplc.moments.x;
                        lpc.My = axplc.moments.y;
                        lpc.Mz = axplc.moments.z;
                        lpc.x = axplc.positions.X;
                        lpc.y = axplc.positions.Y;
                        lpc.z = axplc.positions.Z;
                        lpc.SystemGLR = axplc.system.t;

                        if (axplc.reference != null && axplc.reference.axisid > 0) lpc.ReferenceId = axplc.reference.axisid;
                        else lpc.ReferenceId = 0;

                        int loadnr = axLoads.AddLoadPanelConcentrated(ref lpc);
                        // Only the last failing code is kept. Earlier failures in the same record
                        // are not reported when a later panel also fails.
                        if (loadnr <= 0) errorCode = loadnr;
                        else isOk = true;
                    }

                    // One error per record, reported only when every panel failed. A record whose
                    // panel has no IDs also ends here with code -1.
                    if (!isOk) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(errorCode), "Loadcase", "Load Panel Concentrated Load(s) have not been created.");
                }
                #endregion

                #region ---------- LOAD PANEL AREA LOAD -------------------------------------------------------------------
                // Area loads on load panels follow the same two paths as domain area loads. A
                // polygon record defines its own area, and otherwise each panel of the referenced
                // record is loaded as a whole.
                foreach (Structs.AxDomainPanelAreaLoad domainareaL in loadCase.Value.PAL)
                {
                    if (domainareaL.polygon != null && domainareaL.polygon.Count != 0)
                    {
                        AxisVMLines3d polygon = CurveListToAxisVMLines3d(domainareaL.polygon);
                        RLoadPanelPolyArea rdargs = new RLoadPanelPolyArea()
                        {
                            DistributionType = domainareaL.distrType.t,
                            LoadCaseId = axLoadCaseID,
                            WindowLoad = domainareaL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            LoadDistributionType = domainareaL.loadDistrType.t
                        };


                        // Same two-step constant scheme as for domains. A placeholder with A_X and
                        // P1 = 1 is added, then SetLoad overwrites it by the returned number with
                        // the serialized RLoadPanelPolyArea.
                        if (rdargs.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                        {
                            rdargs.Component = EAxis.A_X;
                            rdargs.P1 = 1;
                            int prev_loadtype = axLoads.AddLoadPanelPolyArea(polygon, rdargs);

                            if (prev_loadtype <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(prev_loadtype), "Loadcase", "Pre-sending Load Panel Constant PolyArea Load(s) failed.");

                            rdargs.P1 = domainareaL.int1;
                            rdargs.P2 = domainareaL.int2;
                            rdargs.P3 = domainareaL.int3;

                            int loadnr = axLoads.SetLoad(prev_loadtype, Converter.StructureToByteArray(rdargs));

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Load Panel Constant PolyArea Load(s) have not been set.");
                        }
                        else
                        {
                            rdargs.P1 = domainareaL.int1;
                            rdargs.P2 = domainareaL.int2;
                            rdargs.P3 = domainareaL.int3;

                            rdargs.x1 = domainareaL.p1.X;
                            rdargs.y1 = domainareaL.p1.Y;
                            rdargs.z1 = domainareaL.p1.Z;
                            rdargs.x2 = domainareaL.p2.X;
                            rdargs.y2 = domainareaL.p2.Y;
                            rdargs.z2 = domainareaL.p2.Z;
                            rdargs.x3 = domainareaL.p3.X;
                            rdargs.y3 = domainareaL.p3.Y;
                            rdargs.z3 = domainareaL.p3.Z;

                            rdargs.Component = domainareaL.dir.t;
                            int loadnr = axLoads.AddLoadPanelPolyArea(polygon, rdargs);

                            if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Load Panel PolyArea Load(s) have not been created.");
                        }
                    }
                    else if (domainareaL.loadPanel != null)
                    {
                        // Whole-panel path: one RLoadPanelLinear_V162 per panel ID in the
                        // referenced panel record.
                        for (int i = 0; i < domainareaL.loadPanel.axisid.Count; i++)
                        {
                            RLoadPanelLinear_V162 rdargs = new RLoadPanelLinear_V162();

                            rdargs.DistributionType = domainareaL.distrType.t;
                            rdargs.LoadCaseId = axLoadCaseID;
                            rdargs.WindowLoad = domainareaL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            rdargs.LoadPanelId = domainareaL.loadPanel.axisid[i];
                            rdargs.LoadDistributionType = domainareaL.loadDistrType.t;

                            // Constant loads send only P1, P2 and P3. Non-constant loads also send
                            // the three reference points and the component.
                            if (rdargs.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                rdargs.P1 = domainareaL.int1;
                                rdargs.P2 = domainareaL.int2;
                                rdargs.P3 = domainareaL.int3;

                                int loadnr = axLoads.AddLoadPanelLinear_V162(ref rdargs);
                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Load Panel Constant Area Load(s) have not been created.");
                            }
                            else
                            {
                                rdargs.P1 = domainareaL.int1;
                                rdargs.P2 = domainareaL.int2;
                                rdargs.P3 = domainareaL.int3;

                                rdargs.x1 = domainareaL.p1.X;
                                rdargs.y1 = domainareaL.p1.Y;
                                rdargs.z1 = domainareaL.p1.Z;
                                rdargs.x2 = domainareaL.p2.X;
                                rdargs.y2 = domainareaL.p2.Y;
                                rdargs.z2 = domainareaL.p2.Z;
                                rdargs.x3 = domainareaL.p3.X;
                                rdargs.y3 = domainareaL.p3.Y;
                                rdargs.z3 = domainareaL.p3.Z;

                                rdargs.Component = domainareaL.dir.t;

                                int loadnr = axLoads.AddLoadPanelLinear_V162(ref rdargs);
                                if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Load Panel Area Load(s) (over complete load panel) have not been created.");
                            }
                        }
                    }
                }
                #endregion

                #region ---------- LOAD PANEL POLYLINE LOAD -------------------------------------------------------------------
                // Polyline loads on load panels. The normal vector and the start/end force and
                // moment intensities all come straight from the record.
                foreach (Structs.AxDomainPanelPolyLineLoad domainpolylineL in loadCase.Value.PPLL)
                {
                    RLoadPanelPolyLine pplArgs = new RLoadPanelPolyLine()
                    {
                        DistributionType = domainpolylineL.distrType.t,
                        LoadCaseId = axLoadCaseID,
                        Nx = domainpolylineL.normalVector.X,
                        Ny = domainpolylineL.normalVector.Y,
                        Nz = domainpolylineL.normalVector.Z,
                        pm1 = domainpolylineL.startMoment,
                        pm2 = domainpolylineL.endMoment,
                        px1 = domainpolylineL.startIntensity.x,
                        py1 = domainpolylineL.startIntensity.y,
                        pz1 = domainpolylineL.startIntensity.z,
                        px2 = domainpolylineL.endIntensity.x,
                        py2 = domainpolylineL.endIntensity.y,
                        pz2 = domainpolylineL.endIntensity.z
                    };

                    // Each record's polyline is converted to AxisVM lines and sent with the
                    // arguments in a single call. There is no guard for an empty polyline.
                    AxisVMLines3d polyLine = CurveListToAxisVMLines3d(domainpolylineL.polyline);
                    int loadnr = axLoads.AddLoadPanelPolyLine(polyLine, ref pplArgs);

                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Load Panel PolyLine Load(s) have not been created.");
                }
                #endregion

                #region ---------- DOMAIN POLYLINE LOAD -------------------------------------------------------------------
                // Polyline loads on domains. Unlike the panel version, the normal vector is taken
                // from the model geometry when a target element is available.
                foreach (Structs.AxDomainPanelPolyLineLoad domainpolylineL in loadCase.Value.DPLL)
                {
                    RLoadDomainPolyLine pplArgs = new RLoadDomainPolyLine()
                    {
                        DistributionType = domainpolylineL.distrType.t,
                        LoadCaseId = axLoadCaseID
                    };

                    // Normal vector
                    RPoint3d axNormV = new RPoint3d();
                    // Records whether any model normal was found. If none was, the record's own
                    // normal vector is used.
                    bool useNormalVector = false;
                    // Takes the normal of the first domain in the domain target. Only that first
                    // ID is queried.
                    if (domainpolylineL.domain.polyline != null && domainpolylineL.domain.axisid_domain.Count > 0)
                    {
                        axDomains[domainpolylineL.domain.axisid_domain[0]].GetNormalVector(ref axNormV);
                        pplArgs.Nx = axNormV.x;
                        pplArgs.Ny = axNormV.y;
                        pplArgs.Nz = axNormV.z;
                        useNormalVector = true;
                    }
                    // A mesh domain overrides the previous normal, and a mesh surface below
                    // overrides it again. The order of preference is mesh surface, then mesh
                    // domain, then the domain target.
                    if (domainpolylineL.mesh != null && domainpolylineL.mesh.axisid_domain.Count > 0)
                    {
                        axDomains[domainpolylineL.mesh.axisid_domain[0]].GetNormalVector(ref axNormV);
                        pplArgs.Nx = axNormV.x;
                        pplArgs.Ny = axNormV.y;
                        pplArgs.Nz = axNormV.z;
                        useNormalVector = true;
                    }
                    if (domainpolylineL.mesh != null && domainpolylineL.mesh.axisid_meshSurface.Count > 0)
                    {
                        axSurfaces[domainpolylineL.mesh.axisid_meshSurface[0]].GetNormalVector(ref axNormV);
                        pplArgs.Nx = axNormV.x;
                        pplArgs.Ny = axNormV.y;
                        pplArgs.Nz = axNormV.z;
                        useNormalVector = true;
                    }
                    // Fallback: the record's normalVector is used when no domain or surface normal
                    // could be read.
                    if (!useNormalVector)
                    {
                        pplArgs.Nx = domainpolylineL.normalVector.X;
                        pplArgs.Ny = domainpolylineL.normalVector.Y;
                        pplArgs.Nz = domainpolylineL.normalVector.Z;
                    }


                    pplArgs.pm1 = domainpolylineL.startMoment;
                    pplArgs.pm2 = domainpolylineL.endMoment;
                    pplArgs.px1 = domainpolylineL.startIntensity.x;
                    pplArgs.py1 = domainpolylineL.startIntensity.y;
                    pplArgs.pz1 = domainpolylineL.startIntensity.z;
                    pplArgs.px2 = domainpolylineL.endIntensity.x;
                    pplArgs.py2 = domainpolylineL.endIntensity.y;
                    pplArgs.pz2 = domainpolylineL.endIntensity.z;

                    AxisVMLines3d polyLine = CurveListToAxisVMLines3d(domainpolylineL.polyline);
                    int loadnr = axLoads.AddDomainPolyLine(polyLine, ref pplArgs);

                    if (loadnr <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(loadnr), "Loadcase", "Domain PolyLine Load(s) have not been created.");
                }
                #endregion

                #region ---------- SNOW LOAD -------------------------------------------------------------------
                // Snow loads run inside each load case's loop. Each record creates its own set of
                // snow load cases named by its prefix, and then loads its panels.
                foreach (Structs.AxSnowLoad axs in loadCase.Value.SL)
                {
                    // The design code is read from the model on each record, so a change made in
                    // AxisVM between calls is picked up.
                    ENationalDesignCode axNDC = axModel.Settings.NationalDesignCode;
                    if (axNDC == ENationalDesignCode.NDC_EN_1991_1_3_2003_SBA || axNDC == ENationalDesignCode.ECN_EN1998_1_NA || axNDC == ENationalDesignCode.ECN_EUROCODE)
                    {
                        // For the three design codes above, an s_Ad of zero is only reported, with
                        // a null error member. Creation still goes ahead.
                        if (axs.s_Ad == 0) AddError(null, "Snow Load", "Exceptional snow loadcases has not been defined in lack of user input for s_Ad (design value of exceptional snow load on the ground).");
                    }

                    RSnowLoadParams_V171 sArgs = new RSnowLoadParams_V171()
                    {
                        a = axs.a,
                        C_e = axs.c_e,
                        C_t = axs.c_t,
                        C_esl = axs.c_esl,
                        s_k = axs.s_k,
                        s_Ad = axs.s_Ad,
                        P_n = axs.p_n,
                        V = axs.v,
                        mu1_0 = axs.mu1_0,
                        Zone = axs.zone
                    };
                    // For this design code, a, C_e and C_t are forced to 200, 1 and 1, whatever
                    // the record holds.
                    if (axNDC == ENationalDesignCode.NDC_Indian_IS_875_1987)
                    {
                        sArgs.a = 200;
                        sArgs.C_e = 1;
                        sArgs.C_t = 1;
                    }
                    // Code-specific extra parameters are copied only for the matching code; the
                    // current code is read again for each check. Extra parameters given for other
                    // codes are ignored.
                    if (axs.extraParams != null)
                    {
                        if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP) sArgs.Iw = axs.extraParams.iw_RO;
                        if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL)
                        {
                            sArgs.CountyName_NO = axs.extraParams.countyName_NO;
                            sArgs.MunicipalityName_NO = axs.extraParams.municipalityName_NO;
                            sArgs.sk0 = axs.extraParams.sk0_NO;
                            sArgs.Hg = axs.extraParams.hg_NO;
                            sArgs.Deltask = axs.extraParams.deltask_NO;
                            sArgs.sk_maks = axs.extraParams.sk_maks_NO;
                        }
                        if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                        {
                            sArgs.LargeRoofSIA = (axs.extraParams.largeRoof_SIA ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            sArgs.LargeRoofModeSIA = (axs.extraParams.customMaxSize_SIA ? ELargeRoofModeSIA.LRM_CUSTOM_MAX_SIZE : ELargeRoofModeSIA.LRM_SIZE_FORMULA);
                            sArgs.MaxSizeSIA = axs.extraParams.maxSize_SIA;
                        }
                    }
                    else
                    {
                        // For the three codes that need extra parameters, a missing set is
                        // reported, but the snow cases are still created with the parameters
                        // above.
                        if (axNDC == ENationalDesignCode.NDC_CP5_2012_NP ||
                            axNDC == ENationalDesignCode.NDC_NTA_8800_2012_NSL ||
                            axNDC == ENationalDesignCode.NDC_SIA_261_2003)
                            if (axs.extraParams == null) AddError(null, "Snow Load", "NDC specific parameters need to be defined for snow load in case of the current national design code.");
                    }

                    // Creates the snow load cases under the record's prefix. Snow loads are put on
                    // the panels only if this step succeeds.
                    int axResult = axLoadcases.CreateSnowCases_V171(axs.prefix, ref sArgs);
                    if (axResult <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.ELoadCasesError>(axResult), "Loadcase", "Snow Loadcases have not been created.");
                    }
                    else
                    {
                        // Collects the positive panel IDs from every panel record attached to the
                        // snow record. These IDs were filled in when the panels were created.
                        List<int> loadPanelIDs = new List<int>();
                        foreach (Structs.AxLoadPanel axLP in axs.loadpanelList)
                            foreach (int axlpid in axLP.axisid)
                                if (axlpid > 0) loadPanelIDs.Add(axlpid);
                        // One call creates the snow loads for the roof type over all collected
                        // panels. An empty ID list is still sent.
                        int nload = axLoads.CreateSnowLoadOnLoadPanels(axs.roofType.t, loadPanelIDs.ToArray());
                        if (nload <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadsError>(nload), "Loadcase", "Snow Load(s) have not been created.");
                    }

                }
                #endregion

                #region WIND LOAD
                // Wind loads run inside each load case's loop. Each record sets the global wind
                // parameters, adds its substructures, and then generates the wind load cases.
                foreach (Structs.AxWindLoad axw in loadCase.Value.WL)
                {
                    // A CodeAllowed of 0 means the current design code does not allow wind. The
                    // error names the code and this record is skipped.
                    if (axWindLoad.CodeAllowed == 0)
                    {
                        AddError(null, "", String.Format("Wind load can not be defined for the current national design code {0}", axSettings.NationalDesignCode));
                        continue;
                    }
                    RWindLoadParams_V171 wArgs = new RWindLoadParams_V171()
                    {
                        a = axw.a,
                        v_b0 = axw.v_b0,
                        c_season = axw.c_season,
                        TerrainCategoryDifferent = (axw.terrainCategoryDifferent ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                        TerrainCat_Xp = (ETerrainCategory)axw.terrainCategory_plusX,
                        CustomDirectionalFactors = (axw.customDirectionalFactors ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                        c_o = axw.c_o,
                        Iw = axw.iw,
                        Zone = axw.zone,
                        AltitudeFactor = axw.altitudeFactor,
                        TurbulenceFactor = axw.turbulenceFactor,
                        LoadCasePerSubStruct = (axw.separateLCsForSubstructs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                    };

                    // Without custom directional factors, all four directions use a factor of 1.
                    if (axw.customDirectionalFactors)
                    {
                        wArgs.c_dir_xp = axw.directionFactor_plusX;
                        wArgs.c_dir_xm = axw.directionFactor_minusX;
                        wArgs.c_dir_yp = axw.directionFactor_plusY;
                        wArgs.c_dir_ym = axw.directionFactor_minusY;
                    }
                    else
                    {
                        wArgs.c_dir_xp = 1;
                        wArgs.c_dir_xm = 1;
                        wArgs.c_dir_yp = 1;
                        wArgs.c_dir_ym = 1;
                    }

                    // Without separate terrain categories, the +X category is copied to -X, +Y and
                    // -Y. For example, a +X category of 2 gives all four directions category 2.
                    if (axw.terrainCategoryDifferent)
                    {
                        wArgs.TerrainCat_Xm = (ETerrainCategory)axw.terrainCategory_minusX;
                        wArgs.TerrainCat_Yp = (ETerrainCategory)axw.terrainCategory_plusY;
                        wArgs.TerrainCat_Ym = (ETerrainCategory)axw.terrainCategory_minusY;
                    }
                    else
                    {
                        wArgs.TerrainCat_Xm = (ETerrainCategory)axw.terrainCategory_plusX;
                        wArgs.TerrainCat_Yp = (ETerrainCategory)axw.terrainCategory_plusX;
                        wArgs.TerrainCat_Ym = (ETerrainCategory)axw.terrainCategory_plusX;
                    }

                    // The parameters are assigned to the model's wind object before any
                    // substructure is added. The substructures and CreateWindCases below then run
                    // with them.
                    axWindLoad.Params_V171 = wArgs;

                    // Each substructure becomes an AxisVM wind substructure over its own load
                    // panels. Its parameters are filled according to its roof type.
                    foreach (Structs.AxWindSubstructure axwsubstruct in axw.substructures)
                    {
                        RWindSubStructParams axsargs = new RWindSubStructParams()
                        {
                            Name = axwsubstruct.name,
                            RoofType = axwsubstruct.roofType.t,
                            IsRelativeElevation = axwsubstruct.isRelativeElevation ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                        };

                        // Internal pressure is set only for the five roof types listed. Every
                        // other type keeps the default value of the field, which also steers the
                        // coefficient choice below.
                        if (axwsubstruct.roofType.t == EWindStructureRoofType.FLAT_ROOF ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.WSRT_MonoPitchRoof ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.WSRT_DuopitchRoof ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.WSRT_ReversePitchRoof ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.WSRT_TripitchRoof)
                        {
                            axsargs.InternalPressure = axwsubstruct.internalPressure.t;
                        }

                        // The torsional and friction settings are skipped for the two excluded
                        // types. The custom friction value is sent only when friction is user
                        // defined.
                        if (axwsubstruct.roofType.t != EWindStructureRoofType.WST_CANOPY &&
                            axwsubstruct.roofType.t != EWindStructureRoofType.WSRT_UnClosedSpecialRoofs)
                        {
                            axsargs.TorsionalEffect = (axwsubstruct.torsionalEffect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            axsargs.FricionEffect = axwsubstruct.frictionEffect.t;
                            if (axwsubstruct.frictionEffect.t == ERoofFrictionEffect.RFE_USER_DEFINED)
                                axsargs.CustomFriction = axwsubstruct.customFriction;
                        }
                        if (axwsubstruct.isRelativeElevation)
                            axsargs.RelativeElevation = axwsubstruct.relativeElevation;

                        // Multi-span settings apply only to mono- and duo-pitch canopies. The X/Y
                        // choice maps to the matching ERoofMultiSpanDir.
                        if (axwsubstruct.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH)
                        {
                            axsargs.IsMultiSpan = axwsubstruct.isMultiSpan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            if (axwsubstruct.isMultiSpan)
                            {
                                axsargs.MultiSpanPos = axwsubstruct.multiSpanPos.t;
                                axsargs.MultiSpanDir = axwsubstruct.xyDirection.t == EXYDirection.XYD_X ? ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_X : ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y;
                            }
                        }
                        if (axwsubstruct.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                        {
                            axsargs.FlatRoofEdgeType = axwsubstruct.flatRoofEdgeType.t;
                            axsargs.FlatRoofEdgeParam = axwsubstruct.flatRoofEdgeParam;
                        }


                        // Solidity is sent only for free-standing walls.
                        if (axwsubstruct.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                            axsargs.Solidity = axwsubstruct.solidity;

                        // The four mu_cpi_blockage values serve three purposes. For canopies and
                        // free-standing walls they are blockage values. Otherwise, an opening
                        // internal pressure makes them the Mu values, and an internal-coefficients
                        // pressure makes them cpi. With any other pressure they are not sent.
                        if (axwsubstruct.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH ||
                            axwsubstruct.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                        {
                            axsargs.Blockage_Xp = axwsubstruct.mu_cpi_blockage_Xplus;
                            axsargs.Blockage_Xm = axwsubstruct.mu_cpi_blockage_Xminus;
                            axsargs.Blockage_Yp = axwsubstruct.mu_cpi_blockage_Yplus;
                            axsargs.Blockage_Ym = axwsubstruct.mu_cpi_blockage_Yminus;
                        }
                        else if (axsargs.InternalPressure == ERoofInternalPressure.RIP_OPENING)
                        {
                            axsargs.Mu_Xp = axwsubstruct.mu_cpi_blockage_Xplus;
                            axsargs.Mu_Xm = axwsubstruct.mu_cpi_blockage_Xminus;
                            axsargs.Mu_Yp = axwsubstruct.mu_cpi_blockage_Yplus;
                            axsargs.Mu_Ym = axwsubstruct.mu_cpi_blockage_Yminus;
                        }
                        else if (axsargs.InternalPressure == ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS)
                        {
                            axsargs.cpi_Xp = axwsubstruct.mu_cpi_blockage_Xplus;
                            axsargs.cpi_Xm = axwsubstruct.mu_cpi_blockage_Xminus;
                            axsargs.cpi_Yp = axwsubstruct.mu_cpi_blockage_Yplus;
                            axsargs.cpi_Ym = axwsubstruct.mu_cpi_blockage_Yminus;
                        }

                        // Collects the substructure's positive panel IDs from its panel records,
                        // the same way as for snow.
                        List<int> loadPanelIDs = new List<int>();
                        foreach (Structs.AxLoadPanel axLP in axwsubstruct.loadpanelList)
                            foreach (int axlpid in axLP.axisid)
                                if (axlpid > 0) loadPanelIDs.Add(axlpid);

                        // Adds the substructure with its parameters and panel IDs. A non-positive
                        // result is reported with the substructure's name, and the remaining
                        // substructures are still added.
                        int substructID = axWindLoad.Add(axsargs, loadPanelIDs.ToArray());
                        if (substructID <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EWindLoadError>(substructID), "Wind load", String.Format("Wind Load Substructure called {0} have not been created.", axwsubstruct.name));
                        else
                        {
                            AxisVMWindSubStructure axWS = axWindLoad[substructID];
                        }
                    }

                    // Generates the wind load cases once, after all substructures of this record
                    // have been added.
                    int axResult = axWindLoad.CreateWindCases();

                    if (axResult <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<AxisVM.EWindLoadError>(axResult), "Wind load", String.Format("Wind Loadcases have not been created."));
                    }
                }
                #endregion

            }

            // Only cases that got a positive AxisVM ID are returned, including those whose
            // individual loads failed.
            return lcs_sent;
        }
    }
}
