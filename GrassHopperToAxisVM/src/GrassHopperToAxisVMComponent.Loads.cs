/*
 * Sends load cases and their loads from Grasshopper input into an open AxisVM model through the
 * AxisVM COM interfaces. LoadFill walks the incoming load case list in order. For each case it
 * finds an existing case by name or creates one. It then works through one block per load
 * collection on that case, each filling AxisVM record structs and passing them to axLoads,
 * axLoadPanels, axWindLoad or axMovingLoads. A positive return value is a new id; zero or negative
 * results become error enum members reported through AddError, and processing continues.
 * Id-stamped clones of the processed cases are returned, and load panels that were created are
 * cloned into the shared lp_sent list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Microsoft.Win32;
using System.Windows.Forms;

using AxisVM;
using Grasshopper.Kernel.Data;
using System.Runtime.Remoting.Messaging;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using System.Security.Policy;
using Grasshopper.Kernel.Parameters;
using System.Xml.Linq;
using System.Numerics;

using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// Entries are handled in list order and null entries are skipped without a message. A name
        /// that already exists among the model's cases reuses that case, so loads from a second run
        /// land in the same case rather than a new one. The AxisVM id and UID are written into the
        /// input entries themselves, so callers holding the list see them afterwards. Only cases
        /// that received a positive id are returned, which means an empty or all-null input returns
        /// an empty list.
        /// </summary>
        public List<Structs.AxLoadCase> LoadFill(List<AxLoadCase> loadlist)
        {
            //Check: do the necessary load cases exist?
            List<Structs.AxLoadCase> loadCasesStacked = new List<Structs.AxLoadCase>();
            // identifier is declared outside the loop and reassigned for each case. Every load
            // record below uses it as its LoadCaseId, so it must hold the current case's id before
            // any load block runs.
            int identifier = 0;
            // Keeps the duplicate influence line note to at most one per call, even when several
            // cases repeat influence line loads.
            bool influence_exists = false;
            foreach (var item in loadlist)
            {
                // Null entries produce no error and do not appear in the returned list.
                if (item == null)
                {
                    continue;
                }

                //Discard Load Cases that are repeated
                int j = 1;
                // AxisVM load case indices are 1-based, so j starts at 1 and runs up to Count
                // looking for an exact, case-sensitive name match through string.Equals. Example:
                // with cases A, B, C and input name B the loop stops at j = 2; with input name D
                // it ends at j = 4.
                while (j <= axLoadcases.Count && !axLoadcases.get_Name(j).Equals(item.Value.lcName))
                {
                    j++;
                }
                // j past Count means no case has this name, so a new case is created. When a load
                // group is attached, AddWithGroup links the case to that group's AxisVM id. A
                // failed add leaves a value of zero or less in identifier, which the check further
                // down catches.
                if (j >= 1 + axLoadcases.Count)
                {
                    //Creates load cases
                    if (item.Value.axLG != null)
                        identifier = axLoadcases.AddWithGroup(item.Value.lcName, item.Value.lcType.t, item.Value.axLG.axisid);
                    else identifier = axLoadcases.Add(item.Value.lcName, item.Value.lcType.t);
                }
                else
                {
                    // The found index is reused as the case id. If the input has a group whose id
                    // differs from the stored one, the stored group is replaced. A case with no
                    // group in the input keeps whatever group it already has.
                    identifier = j;
                    if (item.Value.axLG != null)
                        if (axLoadcases.get_GroupID(j) != item.Value.axLG.axisid)
                            axLoadcases.set_GroupID(j, item.Value.axLG.axisid);
                    // Runs only when the case already existed. It counts the input entries that
                    // share this name where both they and the current entry are influence line
                    // cases. Example: two influence line entries named IL1 – the first creates the
                    // case and skips this check, the second finds the case, counts 2 and raises
                    // one note.
                    if (!influence_exists && loadlist.Count(x => x != null && x.Value.lcName == item.Value.lcName && x.Value.lcType.t == ELoadCaseType.lctInfluenceLine && item.Value.lcType.t == ELoadCaseType.lctInfluenceLine) > 1)
                    {
                        AddError(null, "", "Note: it seems that more than one influence line loads are given for load case " + item.Value.lcName + ". " +
                            "AXISVM model is going to contain only the last influence line load. Others are automatically deleted.");
                        influence_exists = true;
                    }
                }
                // A found index is at least 1, so a value of zero or less here can only come from
                // a failed Add or AddWithGroup; it is mapped to an ELoadCasesError member. In that
                // case none of this case's loads are sent and the case is left out of the returned
                // list.
                if (identifier <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(identifier), "Loadcase", "Load case have not been created.");
                else
                {
                    // The id and UID are written before cloning so that the returned copy carries
                    // them. The UID is read back from the case just found or created.
                    item.Value.axisid = identifier;
                    item.Value.axisUID = axLoadcases.get_UID(identifier);

                    // The clone is added before any loads are sent, so a case whose loads later
                    // fail still appears in the returned list.
                    loadCasesStacked.Add(item.Value.Clone());

                    // Nodal loads. An entry with a reference whose axisid is above zero takes the
                    // first branch, which sends only the X force and X moment together with that
                    // reference. Without such a reference, an entry is sent only if at least one
                    // of its six force or moment components is nonzero.
                    foreach (var NL in item.Value.NL)
                    {
                        //NODAL LOAD(S) IN REFERENCE DIRECTION
                        if (NL.reference != null && NL.reference.axisid > 0)
                        {
                            // One record and one AddNodalForce call per node id, each with its own
                            // error report, so a failing node does not stop the remaining nodes.
                            foreach (var n in NL.points.axisid_point)
                            {
                                AxisVM.RLoadNodalForce str1 = new RLoadNodalForce();
                                str1.Fx = NL.forces.x;
                                str1.Mx = NL.moments.x;
                                str1.LoadCaseId = identifier;
                                str1.ReferenceId = NL.reference.axisid;
                                str1.NodeId = n;
                                // AddNodalForce takes the record by ref and returns the new load
                                // id when positive. Zero or negative values are passed to
                                // Converter.GetErrorEnumMember with the ELoadsError type for the
                                // message. Every add call below is checked the same way.
                                int int1 = axLoads.AddNodalForce(ref str1);
                                if (int1 <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(int1), "Loadcase", "Nodal Load(s) have not been created (in reference direction).");
                            }
                        }
                        else if ((NL.forces.x != 0 || NL.forces.y != 0 || NL.forces.z != 0 ||
                            NL.moments.x != 0 || NL.moments.y != 0 || NL.moments.z != 0) && (NL.reference == null || NL.reference.axisid <= 0))
                        {
                            //Begin to define general nodal load
                            foreach (var n in NL.points.axisid_point)
                            {
                                // All six components are copied as given, zero components
                                // included. Example: forces (0, 0, -10) with zero moments on nodes
                                // 4 and 9 give two records, each with Fz = -10 and the rest 0.
                                AxisVM.RLoadNodalForce str1 = new RLoadNodalForce();
                                str1.Fx = NL.forces.x;
                                str1.Fy = NL.forces.y;
                                str1.Fz = NL.forces.z;
                                str1.Mx = NL.moments.x;
                                str1.My = NL.moments.y;
                                str1.Mz = NL.moments.z;
                                str1.LoadCaseId = identifier;
                                // Under this branch's condition the reference is either null,
                                // which gives 0, or has a non-positive id, which is passed through
                                // as it is.
                                str1.ReferenceId = NL.reference != null ? NL.reference.axisid : 0;
                                str1.NodeId = n;
                                int int1 = axLoads.AddNodalForce(ref str1);
                                if (int1 <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(int1), "Loadcase", "Nodal Load(s) have not been created (from forces/moments).");
                            }
                        }
                    }

                    // Support displacement loads. An entry whose three displacements and three
                    // rotations are all zero is skipped entirely, so it produces neither a call
                    // nor an error.
                    foreach (var SD in item.Value.SD)
                    {
                        if (SD.displacements.x != 0 || SD.displacements.y != 0 || SD.displacements.z != 0 ||
                            SD.rotations.x != 0 || SD.rotations.y != 0 || SD.rotations.z != 0)
                        {
                            foreach (var n in SD.nodalSupport.axisid)
                            {
                                // Displacements go into ex, ey, ez and rotations into Fx, Fy, Fz.
                                // One record is sent per id in the nodal support's axisid list.
                                AxisVM.RLoadSupportDisplacement str3 = new RLoadSupportDisplacement();
                                str3.ex = SD.displacements.x;
                                str3.ey = SD.displacements.y;
                                str3.ez = SD.displacements.z;
                                str3.Fx = SD.rotations.x;
                                str3.Fy = SD.rotations.y;
                                str3.Fz = SD.rotations.z;
                                str3.LoadCaseId = identifier;
                                str3.SupportId = n;
                                int id3 = axLoads.AddSupportDisplacement(ref str3);
                                if (id3 <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id3), "Loadcase", "Support displacement load(s) have not been created.");
                            }
                        }
                    }

                    // Nodal masses are skipped when all three components are zero. RNodalMass is
                    // filled only with the node and the three masses, with no load case id, so the
                    // mass is added to the model apart from the case being processed.
                    foreach (var NM in item.Value.NM)
                    {
                        if (NM.masses.x != 0 || NM.masses.y != 0 || NM.masses.z != 0)
                        {
                            foreach (var point in NM.points.axisid_point)
                            {
                                RNodalMass addedMass = new RNodalMass() { Node = point, Mx = NM.masses.x, My = NM.masses.y, Mz = NM.masses.z };
                                int id = axLoads.AddNodalMass(addedMass);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Nodal masse(s) have not been created on Node #{0}.", point));
                            }
                        }
                    }

                    // Constant domain loads need a non-null mesh or doma and a nonzero intensity.
                    // Domain ids from both sources are concatenated without removing duplicates,
                    // so an id present in both receives two loads.
                    foreach (var DDL in item.Value.DDL)
                    {
                        if ((DDL.mesh != null || DDL.doma != null) && DDL.intensity != 0)
                        {
                            List<int> List4 = new List<int>();

                            if (DDL.mesh != null) List4.AddRange(DDL.mesh.axisid_domain);
                            if (DDL.doma != null) List4.AddRange(DDL.doma.axisid_domain);
                            foreach (var c in List4)
                            {
                                // Uses the _V154 record type. Distribution type and coordinate
                                // system come straight from the input, and the window flag is
                                // converted to the AxisVM long boolean.
                                RLoadDomainConstant_V154 str4 = new RLoadDomainConstant_V154();
                                str4.DomainId = c;
                                str4.LoadCaseId = identifier;
                                str4.DistributionType = DDL.distrType.t;
                                str4.SystemGLR = DDL.sys.t;
                                str4.WindowLoad = DDL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                                // Exactly one of qx, qy, qz receives the intensity, chosen by
                                // direction, and the other two are zeroed. Example: direction A_Y
                                // with intensity -2.5 gives qx = 0, qy = -2.5, qz = 0. A direction
                                // other than A_X, A_Y or A_Z leaves all three at zero.
                                if (DDL.direction.t == EAxis.A_X) str4.qx = DDL.intensity; else str4.qx = 0;
                                if (DDL.direction.t == EAxis.A_Y) str4.qy = DDL.intensity; else str4.qy = 0;
                                if (DDL.direction.t == EAxis.A_Z) str4.qz = DDL.intensity; else str4.qz = 0;

                                int id = axLoads.AddDomainConstant_V154(ref str4);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Distributed Domain Load(s) have not been created.");
                            }
                        }
                    }

                    // Concentrated line loads. One loop runs over structural member ids and
                    // another over edge line ids. An entry with both lists filled produces records
                    // of both kinds.
                    foreach (var CLL in item.Value.CLL)
                    {
                        foreach (var member in CLL.lines.axisid_member)
                        {
                            //Load Acting on Line Segments
                            RLoadMemberConcentrated str5 = new RLoadMemberConcentrated();
                            // When byRatio is set the position is negated, so a ratio of 0.25 is
                            // sent as -0.25 while an absolute 1.5 stays 1.5. The sign is the only
                            // thing in the record that separates the two. The same sign rule is
                            // repeated for every position field further down.
                            str5.Position = CLL.byRatio ? -1 * CLL.position : CLL.position;
                            str5.MemberID = member;
                            str5.LoadCaseId = identifier;
                            str5.Fgx = CLL.forces.x;
                            str5.Fgy = CLL.forces.y;
                            str5.Fgz = CLL.forces.z;
                            str5.Mgx = CLL.moments.x;
                            str5.Mgy = CLL.moments.y;
                            str5.Mgz = CLL.moments.z;
                            str5.SystemGLR = CLL.system.t;
                            int id = axLoads.AddMemberConcentrated(ref str5);
                            if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Member Concentrated Load(s) have not been created. Member ID: {0} ({1})", member, CLL.lines.lineType));
                        }
                        // Edge lines are routed by the line type stored with the edges. Beams and
                        // ribs each get their own record type and add call, and any other line
                        // type is passed over without a message.
                        foreach (var line in CLL.edges.axisid_line)
                        {
                            if (CLL.edges.lineType.t == ELineType.LT_BEAM)
                            {
                                RLoadBeamConcentrated str5 = new RLoadBeamConcentrated();
                                str5.Position = CLL.byRatio ? -1 * CLL.position : CLL.position;
                                str5.LineId = line;
                                str5.LoadCaseId = identifier;
                                str5.Fgx = CLL.forces.x;
                                str5.Fgy = CLL.forces.y;
                                str5.Fgz = CLL.forces.z;
                                str5.Mgx = CLL.moments.x;
                                str5.Mgy = CLL.moments.y;
                                str5.Mgz = CLL.moments.z;
                                str5.SystemGLR = CLL.system.t;
                                int id = axLoads.AddBeamConcentrated(ref str5);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Beam Concentrated Load(s) have not been created on edge. Line ID: {0}", line));
                            }
                            else if (CLL.edges.lineType.t == ELineType.LT_RIB)
                            {
                                RLoadRibConcentrated str5 = new RLoadRibConcentrated();
                                str5.Position = CLL.byRatio ? -1 * CLL.position : CLL.position;
                                str5.LineId = line;
                                str5.LoadCaseId = identifier;
                                str5.Fgx = CLL.forces.x;
                                str5.Fgy = CLL.forces.y;
                                str5.Fgz = CLL.forces.z;
                                str5.Mgx = CLL.moments.x;
                                str5.Mgy = CLL.moments.y;
                                str5.Mgz = CLL.moments.z;
                                str5.SystemGLR = CLL.system.t;
                                int id = axLoads.AddRibConcentrated(ref str5);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Rib Concentrated Load(s) have not been created. Line ID: {0}", line));
                            }
                        }
                    }

                    // Length change loads. isFault selects the fault-in-length records, with the
                    // value in DL; otherwise the tension/compression records are used, with the
                    // value in P. Only truss and beam lines are handled, and any other line type
                    // produces nothing.
                    foreach (var LFTC in item.Value.LFTC)
                    {
                        if (LFTC.isFault)
                        {
                            if (LFTC.axLine.lineType.t == ELineType.LT_TRUSS)
                            {
                                foreach (var line in LFTC.axLine.axisid_line)
                                {
                                    RLoadTrussFault x = new RLoadTrussFault();
                                    x.LoadCaseId = identifier;
                                    x.LineId = line;
                                    x.DL = LFTC.value;
                                    int id = axLoads.AddTrussFault(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Truss Fault In Length load has not been created. Line ID: {0}", line));
                                }
                            }
                            else if (LFTC.axLine.lineType.t == ELineType.LT_BEAM)
                            {
                                foreach (var line in LFTC.axLine.axisid_line)
                                {
                                    RLoadBeamFault x = new RLoadBeamFault();
                                    x.LoadCaseId = identifier;
                                    x.LineId = line;
                                    x.DL = LFTC.value;
                                    int id = axLoads.AddBeamFault(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Beam Fault In Length load has not been created. Line ID: {0}", line));
                                }
                            }
                        }
                        else
                        {
                            if (LFTC.axLine.lineType.t == ELineType.LT_TRUSS)
                            {
                                foreach (var line in LFTC.axLine.axisid_line)
                                {
                                    RLoadTrussStress x = new RLoadTrussStress();
                                    x.LoadCaseId = identifier;
                                    x.LineId = line;
                                    x.P = LFTC.value;
                                    int id = axLoads.AddTrussStress(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Truss Stress (tension/compression) load has not been created. Line ID: {0}", line));
                                }
                            }
                            else if (LFTC.axLine.lineType.t == ELineType.LT_BEAM)
                            {
                                foreach (var line in LFTC.axLine.axisid_line)
                                {
                                    RLoadBeamStress x = new RLoadBeamStress();
                                    x.LoadCaseId = identifier;
                                    x.LineId = line;
                                    x.P = LFTC.value;
                                    int id = axLoads.AddBeamStress(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Beam Stress (tension/compression) load has not been created. Line ID: {0}", line));
                                }
                            }
                        }
                    }

                    // Distributed line loads take one of two exclusive forms. If int1 or int2 is
                    // nonzero the simple form is used and forcemoment1/forcemoment2 are ignored.
                    // Only when both are zero is the extended form with full vectors tried. If
                    // those vectors are also zero, nothing is sent.
                    foreach (var DLL in item.Value.DLL)
                    {
                        if (DLL.int1 != 0 || DLL.int2 != 0)
                        {
                            foreach (var member in DLL.lines.axisid_member)
                            {
                                //Load Acting on Line Segments
                                RLoadMemberDistributed str6 = new RLoadMemberDistributed();
                                // The simple form always uses length-based distribution with no
                                // trapezoid. Start and end positions follow the byRatio sign rule,
                                // so start 0.2 and end 0.8 by ratio become -0.2 and -0.8.
                                str6.DistributionType = EBeamRibDistributionType.LENGTH;
                                str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                str6.MemberID = member;
                                str6.LoadCaseId = identifier;
                                str6.Trapezoid = ELongBoolean.lbFalse;
                                // The direction chain below writes int1 to the start value and
                                // int2 to the end value of a single component. A_X, A_Y, A_Z
                                // select force components and A_XX, A_YY select moments; every
                                // other direction, A_ZZ included, falls to the mz pair. Example:
                                // A_Z with int1 = 2 and int2 = 4 gives qz1 = 2, qz2 = 4 and leaves
                                // the rest at zero.
                                str6.LoadCaseId = identifier;
                                //Distrubuted load directions are set here.
                                if (DLL.dir.t == EAxis.A_X)
                                {
                                    str6.qx1 = DLL.int1;
                                    str6.qx2 = DLL.int2;
                                }
                                else if (DLL.dir.t == EAxis.A_Y)
                                {
                                    str6.qy1 = DLL.int1;
                                    str6.qy2 = DLL.int2;
                                }
                                else if (DLL.dir.t == EAxis.A_Z)
                                {
                                    str6.qz1 = DLL.int1;
                                    str6.qz2 = DLL.int2;
                                }
                                else if (DLL.dir.t == EAxis.A_XX)
                                {
                                    str6.mx1 = DLL.int1;
                                    str6.mx2 = DLL.int2;
                                }
                                else if (DLL.dir.t == EAxis.A_YY)
                                {
                                    str6.my1 = DLL.int1;
                                    str6.my2 = DLL.int2;
                                }
                                else
                                {
                                    str6.mz1 = DLL.int1;
                                    str6.mz2 = DLL.int2;
                                }

                                str6.SystemGLR = DLL.system.t;
                                int id = axLoads.AddMemberDistributed(ref str6);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Member Distributed Load(s) have not been created. Member ID: {0} ({1})", member, DLL.lines.lineType));
                            }
                            // Edges repeat the member logic, with beam or rib records chosen by
                            // the edge line type. Edges of any other line type are skipped.
                            foreach (var line in DLL.edges.axisid_line)
                            {
                                if (DLL.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    RLoadBeamDistributed str6 = new RLoadBeamDistributed();
                                    str6.DistributionType = EBeamRibDistributionType.LENGTH;
                                    str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                    str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                    str6.LineId = line;
                                    str6.LoadCaseId = identifier;
                                    str6.Trapezoid = ELongBoolean.lbFalse;
                                    str6.LoadCaseId = identifier;
                                    //Distrubuted load directions are set here.
                                    if (DLL.dir.t == EAxis.A_X)
                                    {
                                        str6.qx1 = DLL.int1;
                                        str6.qx2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_Y)
                                    {
                                        str6.qy1 = DLL.int1;
                                        str6.qy2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_Z)
                                    {
                                        str6.qz1 = DLL.int1;
                                        str6.qz2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_XX)
                                    {
                                        str6.mx1 = DLL.int1;
                                        str6.mx2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_YY)
                                    {
                                        str6.my1 = DLL.int1;
                                        str6.my2 = DLL.int2;
                                    }
                                    else
                                    {
                                        str6.mz1 = DLL.int1;
                                        str6.mz2 = DLL.int2;
                                    }

                                    str6.SystemGLR = DLL.system.t;
                                    int id = axLoads.AddBeamDistributed(ref str6);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Beam Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                                }
                                else if (DLL.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    RLoadRibDistributed str6 = new RLoadRibDistributed();
                                    str6.DistributionType = EBeamRibDistributionType.LENGTH;
                                    str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                    str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                    str6.LineId = line;
                                    str6.LoadCaseId = identifier;
                                    str6.Trapezoid = ELongBoolean.lbFalse;
                                    str6.LoadCaseId = identifier;
                                    //Distrubuted load directions are set here.
                                    if (DLL.dir.t == EAxis.A_X)
                                    {
                                        str6.qx1 = DLL.int1;
                                        str6.qx2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_Y)
                                    {
                                        str6.qy1 = DLL.int1;
                                        str6.qy2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_Z)
                                    {
                                        str6.qz1 = DLL.int1;
                                        str6.qz2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_XX)
                                    {
                                        str6.mx1 = DLL.int1;
                                        str6.mx2 = DLL.int2;
                                    }
                                    else if (DLL.dir.t == EAxis.A_YY)
                                    {
                                        str6.my1 = DLL.int1;
                                        str6.my2 = DLL.int2;
                                    }
                                    else
                                    {
                                        str6.mz1 = DLL.int1;
                                        str6.mz2 = DLL.int2;
                                    }

                                    str6.SystemGLR = DLL.system.t;
                                    int id = axLoads.AddRibDistributed(ref str6);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Rib Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                                }
                            }
                        }
                        else if (!DLL.forcemoment1.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)) || !DLL.forcemoment2.Equals(new XYZXXYYZZ(0, 0, 0, 0, 0, 0)))
                        {
                            // Extended form. Distribution type and trapezoid flag come from the
                            // input, and all twelve start and end values are copied: forces into
                            // the q fields, moments into the m fields. The branch is chosen
                            // through Equals against a zero vector, so a single nonzero component
                            // in either vector is enough.
                            foreach (var member in DLL.lines.axisid_member)
                            {
                                //Extended load (forces & moments) on members
                                RLoadMemberDistributed str6 = new RLoadMemberDistributed();
                                str6.DistributionType = DLL.dtype.t;
                                str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                str6.MemberID = member;
                                str6.LoadCaseId = identifier;
                                str6.Trapezoid = DLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                str6.mx1 = DLL.forcemoment1.xx;
                                str6.my1 = DLL.forcemoment1.yy;
                                str6.mz1 = DLL.forcemoment1.zz;
                                str6.mx2 = DLL.forcemoment2.xx;
                                str6.my2 = DLL.forcemoment2.yy;
                                str6.mz2 = DLL.forcemoment2.zz;
                                str6.qx1 = DLL.forcemoment1.x;
                                str6.qy1 = DLL.forcemoment1.y;
                                str6.qz1 = DLL.forcemoment1.z;
                                str6.qx2 = DLL.forcemoment2.x;
                                str6.qy2 = DLL.forcemoment2.y;
                                str6.qz2 = DLL.forcemoment2.z;
                                str6.SystemGLR = DLL.system.t;
                                int id = axLoads.AddMemberDistributed(ref str6);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Extended Member Distributed Load(s) have not been created. Member ID: {0} ({1})", member, DLL.lines.lineType));
                            }
                            // Edge records in the extended form copy the member record field for
                            // field, split into beam or rib records by edge type.
                            foreach (var line in DLL.edges.axisid_line)
                            {
                                if (DLL.edges.lineType.t == ELineType.LT_BEAM)
                                {
                                    RLoadBeamDistributed str6 = new RLoadBeamDistributed();
                                    str6.DistributionType = DLL.dtype.t;
                                    str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                    str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                    str6.LineId = line;
                                    str6.LoadCaseId = identifier;
                                    str6.Trapezoid = DLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                    str6.LoadCaseId = identifier;
                                    str6.mx1 = DLL.forcemoment1.xx;
                                    str6.my1 = DLL.forcemoment1.yy;
                                    str6.mz1 = DLL.forcemoment1.zz;
                                    str6.mx2 = DLL.forcemoment2.xx;
                                    str6.my2 = DLL.forcemoment2.yy;
                                    str6.mz2 = DLL.forcemoment2.zz;
                                    str6.qx1 = DLL.forcemoment1.x;
                                    str6.qy1 = DLL.forcemoment1.y;
                                    str6.qz1 = DLL.forcemoment1.z;
                                    str6.qx2 = DLL.forcemoment2.x;
                                    str6.qy2 = DLL.forcemoment2.y;
                                    str6.qz2 = DLL.forcemoment2.z;
                                    str6.SystemGLR = DLL.system.t;
                                    int id = axLoads.AddBeamDistributed(ref str6);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Beam Distributed Line Load(s) have not been created on edge. Line ID: {0}", line));
                                }
                                else if (DLL.edges.lineType.t == ELineType.LT_RIB)
                                {
                                    RLoadRibDistributed str6 = new RLoadRibDistributed();
                                    str6.DistributionType = DLL.dtype.t;
                                    str6.Position1 = DLL.byRatio ? -1 * DLL.start : DLL.start;
                                    str6.Position2 = DLL.byRatio ? -1 * DLL.end : DLL.end;
                                    str6.LineId = line;
                                    str6.LoadCaseId = identifier;
                                    str6.Trapezoid = DLL.trapezoid ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                    str6.LoadCaseId = identifier;
                                    str6.mx1 = DLL.forcemoment1.xx;
                                    str6.my1 = DLL.forcemoment1.yy;
                                    str6.mz1 = DLL.forcemoment1.zz;
                                    str6.mx2 = DLL.forcemoment2.xx;
                                    str6.my2 = DLL.forcemoment2.yy;
                                    str6.mz2 = DLL.forcemoment2.zz;
                                    str6.qx1 = DLL.forcemoment1.x;
                                    str6.qy1 = DLL.forcemoment1.y;
                                    str6.qz1 = DLL.forcemoment1.z;
                                    str6.qx2 = DLL.forcemoment2.x;
                                    str6.qy2 = DLL.forcemoment2.y;
                                    str6.qz2 = DLL.forcemoment2.z;
                                    str6.SystemGLR = DLL.system.t;
                                    int id = axLoads.AddRibDistributed(ref str6);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Rib Distributed Line Load(s) have not been created. Line ID: {0}", line));
                                }
                            }
                        }
                    }

                    // Influence line loads. Each entry builds one RLoadBeamInfluence, and its
                    // value lands in a single field chosen by direction: A_X, A_Y, A_Z go into ex,
                    // ey, ez, and A_XX, A_YY, A_ZZ go into Fx, Fy, Fz. Any other direction leaves
                    // all six fields at zero. The position follows the byRatio sign rule.
                    foreach (var IL in item.Value.IL)
                    {
                        RLoadBeamInfluence x = new RLoadBeamInfluence();
                        x.LoadCaseId = identifier;
                        x.Position = IL.byRatio ? -1 * IL.position : IL.position;
                        switch (IL.dir.t)
                        {
                            case EAxis.A_X: x.ex = IL.value; break;
                            case EAxis.A_Y: x.ey = IL.value; break;
                            case EAxis.A_Z: x.ez = IL.value; break;
                            case EAxis.A_XX: x.Fx = IL.value; break;
                            case EAxis.A_YY: x.Fy = IL.value; break;
                            case EAxis.A_ZZ: x.Fz = IL.value; break;
                            default: break;
                        }
                        // The null-conditional makes a null lines object compare as false, so the
                        // block is skipped. Exactly one line id is required; a list of two or more
                        // is rejected with a message instead of sending several influence loads.
                        if (IL.lines?.axisid_line.Count > 0)
                        {
                            if (IL.lines.axisid_line.Count == 1)
                            {
                                x.LineId = IL.lines.axisid_line[0];
                                int id = axLoads.AddBeamInfluence(ref x);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Influence Line Load has not been created on member #{0}.", IL.lines.axisid_member[0]));
                            }
                            else
                            {
                                AddError(null, "Loadcase", "One single influence line load is allowed per load case. Review the definition in load case '" + item.Value.lcName + "'.");
                            }
                        }
                        // The edge route needs a non-null edges object whose mesh is set and
                        // exactly one line id. If both lines and edges qualify, the same record is
                        // sent twice, once per LineId.
                        if (IL.edges?.mesh != null && IL.edges.axisid_line.Count > 0)
                        {
                            if (IL.edges.axisid_line.Count == 1)
                            {
                                x.LineId = IL.edges.axisid_line[0];
                                int id = axLoads.AddBeamInfluence(ref x);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Influence Line Load has not been created on edge. Line ID: {0}.", IL.edges.axisid_line[0]));
                            }
                            else
                            {
                                AddError(null, "Loadcase", "One single influence line load is allowed per load case. Review the definition in load case '" + item.Value.lcName + "'.");
                            }
                        }
                    }

                    // Surface loads are sent in a batch. All mesh surface ids of an entry go into
                    // one array passed to a single AddSurfaceDistributeds call, which returns one
                    // status for the whole batch; the ids output is not read. An entry with zero
                    // intensity is skipped.
                    foreach (var DSL in item.Value.DSL)
                    {
                        if (DSL.intensity != 0)
                        {
                            var Lists = new List<RLoadSurfaceDistributed>();
                            foreach (var id in DSL.mesh.axisid_meshSurface)
                            {
                                var str = new RLoadSurfaceDistributed();
                                // Distribution is fixed to uniform, and the typ value supplies the
                                // coordinate system.
                                str.DistributionType = ESurfaceDomainDistributionType.SDDT_UNIFORM;
                                str.SurfaceId = id;
                                str.LoadCaseId = identifier;
                                str.SystemGLR = DSL.typ.t;
                                // A_X and A_Y pick qx or qy. Any other direction, not only A_Z,
                                // puts the intensity into qz.
                                if (DSL.dir.t == EAxis.A_X)
                                {
                                    str.qx = DSL.intensity;
                                }
                                else if (DSL.dir.t == EAxis.A_Y)
                                {
                                    str.qy = DSL.intensity;
                                }
                                else
                                {
                                    str.qz = DSL.intensity;
                                }
                                Lists.Add(str);
                            }
                            Array ids = null;
                            int errme;
                            errme = axLoads.AddSurfaceDistributeds(Lists.ToArray(), ref ids);
                            if (errme <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(errme), "Loadcase", "Distributed Surface Load(s) have not been created.");
                        }
                    }

                    // Area loads on domains. An entry with a non-empty polygon is sent as a
                    // polygon area load; otherwise the domains of mesh and doma each receive a
                    // linear domain load. An entry with neither a polygon nor mesh nor doma is
                    // skipped without a message.
                    foreach (var DAL in item.Value.DAL)
                    {
                        if (DAL.polygon != null && DAL.polygon.Count != 0)
                        {
                            // The Rhino curves of the polygon are converted into an AxisVM line
                            // collection for the add call.
                            AxisVMLines3d LineC = CurveListToAxisVMLines3d(DAL.polygon);

                            RLoadDomainPolyArea x = new RLoadDomainPolyArea();
                            x.LoadCaseId = identifier;
                            x.DistributionType = DAL.distrType.t;
                            x.WindowLoad = DAL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            x.LoadDistributionType = DAL.loadDistrType.t;

                            // A constant load is sent in two steps. A placeholder with component
                            // A_X and P1 = 1 is added to obtain an id. Then the struct with the
                            // real P1..P3 is serialised to bytes with
                            // Converter.StructureToByteArray and written over that id with
                            // SetLoad. Component stays A_X in the second write because it is not
                            // reassigned.
                            if (x.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                //Defines constant distribution
                                x.Component = EAxis.A_X;
                                x.P1 = 1;
                                int tempID = axLoads.AddDomainPolyArea(LineC, ref x);
                                if (tempID <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(tempID), "Loadcase", "Pre-sending Domain Constant PolyArea Load(s) failed.");
                                //Defines acutal constant load
                                x.P1 = DAL.int1;
                                x.P2 = DAL.int2;
                                x.P3 = DAL.int3;
                                int id = axLoads.SetLoad(tempID, Converter.StructureToByteArray(x));
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Domain Constant PolyArea Load(s) have not been set.");
                            }
                            else
                            {
                                //conclusion: it is easier to set all data first (eg. in case of triangular) - then defines the distribution type as per x.LoadDistributionType
                                x.P1 = DAL.int1;
                                x.P2 = DAL.int2;
                                x.P3 = DAL.int3;
                                // The coordinates of p1, p2, p3 are copied into x1..z3 in the same
                                // order as int1..int3 into P1..P3. The component comes from the
                                // input direction here, not from the fixed A_X of the constant
                                // case.
                                x.x1 = DAL.p1.X;
                                x.y1 = DAL.p1.Y;
                                x.z1 = DAL.p1.Z;
                                x.x2 = DAL.p2.X;
                                x.y2 = DAL.p2.Y;
                                x.z2 = DAL.p2.Z;
                                x.x3 = DAL.p3.X;
                                x.y3 = DAL.p3.Y;
                                x.z3 = DAL.p3.Z;
                                x.Component = DAL.dir.t;
                                int id = axLoads.AddDomainPolyArea(LineC, ref x);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Domain PolyArea Load(s) have not been created.");
                            }
                        }
                        else if (DAL.mesh != null || DAL.doma != null)
                        {
                            // Each domain id from mesh and doma gets its own RLoadDomainLinear
                            // carrying the full set of intensities and points, whatever the
                            // distribution type. Ids present in both sources get duplicate loads.
                            List<int> mesh = new List<int>();
                            if (DAL.mesh != null) mesh.AddRange(DAL.mesh.axisid_domain);
                            if (DAL.doma != null) mesh.AddRange(DAL.doma.axisid_domain);
                            foreach (int domainID in mesh)
                            {
                                RLoadDomainLinear LDomain = new RLoadDomainLinear();
                                LDomain.LoadCaseId = identifier;
                                LDomain.DistributionType = DAL.distrType.t;
                                LDomain.WindowLoad = DAL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                LDomain.LoadDistributionType = DAL.loadDistrType.t;
                                LDomain.Component = DAL.dir.t;
                                LDomain.P1 = DAL.int1;
                                LDomain.P2 = DAL.int2;
                                LDomain.P3 = DAL.int3;
                                LDomain.x1 = DAL.p1.X;
                                LDomain.y1 = DAL.p1.Y;
                                LDomain.z1 = DAL.p1.Z;
                                LDomain.x2 = DAL.p2.X;
                                LDomain.y2 = DAL.p2.Y;
                                LDomain.z2 = DAL.p2.Z;
                                LDomain.x3 = DAL.p3.X;
                                LDomain.y3 = DAL.p3.Y;
                                LDomain.z3 = DAL.p3.Z;
                                LDomain.DomainId = domainID;
                                int id = axLoads.AddDomainLinear(ref LDomain);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Domain Area Load(s) have not been created.");
                            }
                        }
                    }

                    // Fluid loads. Domains gathered from mesh and doma get domain fluid records,
                    // and the mesh's surface ids get surface fluid records as well. A mesh holding
                    // both domains and surfaces is therefore loaded through both routes.
                    foreach (var DFL in item.Value.DFL)
                    {
                        if (DFL.mesh != null || DFL.doma != null)
                        {
                            List<int> dma = new List<int>();
                            if (DFL.mesh != null) dma.AddRange(DFL.mesh.axisid_domain);
                            if (DFL.doma != null) dma.AddRange(DFL.doma.axisid_domain);
                            foreach (int er in dma)
                            {
                                // int1/int2 and coord1/coord2 are passed unchanged as P1/P2 and
                                // Coord1/Coord2, and the direction enum goes into Direction.
                                RLoadDomainFluid fluidV = new RLoadDomainFluid();
                                fluidV.LoadCaseId = identifier;
                                fluidV.Direction = DFL.dir.t;
                                fluidV.P1 = DFL.int1;
                                fluidV.P2 = DFL.int2;
                                fluidV.Coord1 = DFL.coord1;
                                fluidV.Coord2 = DFL.coord2;
                                fluidV.DomainId = er;
                                int id = axLoads.AddDomainFluid(ref fluidV);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Domain Fluid Load(s) have not been created on domain #{0}.", er));
                            }
                        }
                        if (DFL.mesh != null && DFL.mesh.axisid_meshSurface.Count > 0)
                        {
                            List<int> msh = new List<int>();
                            msh.AddRange(DFL.mesh.axisid_meshSurface);
                            foreach (int er in msh)
                            {
                                RLoadSurfaceFluid fluidV = new RLoadSurfaceFluid();
                                fluidV.LoadCaseId = identifier;
                                fluidV.Direction = DFL.dir.t;
                                fluidV.P1 = DFL.int1;
                                fluidV.P2 = DFL.int2;
                                fluidV.Coord1 = DFL.coord1;
                                fluidV.Coord2 = DFL.coord2;
                                fluidV.SurfaceId = er;
                                int id = axLoads.AddSurfaceFluid(ref fluidV);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Surface Fluid Load(s) have not been created on surface #{0}.", er));
                            }
                        }
                    }

                    // Self weight. Line ids are routed by line type to rib or truss self weight,
                    // and every other type to beam self weight. The return values of these calls
                    // are not checked, so a failure here produces no message.
                    foreach (var SW in item.Value.SW)
                    {
                        if (SW.lines != null)
                        {
                            foreach (var id in SW.lines.axisid_line)
                            {
                                if (SW.lines.lineType.t == ELineType.LT_RIB) axLoads.AddRibSelfWeight(id, identifier);
                                else if (SW.lines.lineType.t == ELineType.LT_TRUSS) axLoads.AddTrussSelfWeight(id, identifier);
                                else axLoads.AddBeamSelfWeight(id, identifier);
                            }
                        }
                        // A mesh contributes its lines, its surfaces and its domains, and dom2
                        // adds further domain ids. A domain present in both mesh and dom2 is sent
                        // twice.
                        if (SW.mesh != null)
                        {
                            foreach (var id in SW.mesh.axisid_line)
                            {
                                if (SW.mesh.lineType.t == ELineType.LT_RIB) axLoads.AddRibSelfWeight(id, identifier);
                                else if (SW.mesh.lineType.t == ELineType.LT_TRUSS) axLoads.AddTrussSelfWeight(id, identifier);
                                else axLoads.AddBeamSelfWeight(id, identifier);
                            }
                            foreach (var id in SW.mesh.axisid_meshSurface) axLoads.AddSurfaceSelfWeight(id, identifier);
                            foreach (var id in SW.mesh.axisid_domain) axLoads.AddDomainSelfWeight(id, identifier);
                        }
                        if (SW.dom2 != null)
                        {
                            foreach (var id in SW.dom2.axisid_domain) axLoads.AddDomainSelfWeight(id, identifier);
                        }
                    }

                    // A concentrated domain load sits at one point, and one successful placement
                    // is enough. The domains are tried in order and the loop stops at the first
                    // one that accepts the load. Example: domains [4, 7, 9] where 4 returns -3 and
                    // 7 succeeds send one load on 7, never try 9 and report nothing.
                    foreach (var DCL in item.Value.DCL)
                    {
                        if (DCL.mesh != null || DCL.doma != null)
                        {
                            List<int> mesh = new List<int>();
                            if (DCL.mesh != null) mesh.AddRange(DCL.mesh.axisid_domain);
                            if (DCL.doma != null) mesh.AddRange(DCL.doma.axisid_domain);
                            bool temp_suc = false;
                            int temp_err = 0;
                            foreach (int domain in mesh)
                            {
                                RLoadDomainConcentrated x = new RLoadDomainConcentrated();
                                x.DomainId = domain;
                                x.Fx = DCL.forces.x;
                                x.Fy = DCL.forces.y;
                                x.Fz = DCL.forces.z;
                                x.Mx = DCL.moments.x;
                                x.My = DCL.moments.y;
                                x.Mz = DCL.moments.z;
                                x.x = DCL.positions.X;
                                x.y = DCL.positions.Y;
                                x.z = DCL.positions.Z;
                                x.SystemGLR = DCL.type.t;
                                x.LoadCaseId = identifier;
                                // A reference with a positive id is passed on; otherwise
                                // ReferenceId is 0.
                                if (DCL.reference != null && DCL.reference.axisid > 0) x.ReferenceId = DCL.reference.axisid;
                                else x.ReferenceId = 0;
                                int id = axLoads.AddDomainConcentrated(ref x);
                                if (id > 0)
                                {
                                    temp_suc = true;
                                    break;
                                }
                                else temp_err = id;
                            }
                            // The error is raised only when there was at least one domain and none
                            // accepted the load. It uses the last failure code seen.
                            if (mesh.Count > 0 && !temp_suc) AddError(Converter.GetErrorEnumMember<ELoadsError>(temp_err), "Loadcase", string.Format("Domain Concentrated Load(s) have not been created for point ({0}, {1}, {2}).", DCL.positions.X, DCL.positions.Y, DCL.positions.Z));

                            // The same first-success search runs over mesh surfaces, independent
                            // of the domain result, so the point can get one domain load and one
                            // surface load. Only mesh supplies surface ids; doma contributes none.
                            List<int> mseh = new List<int>();
                            if (DCL.mesh != null) mseh.AddRange(DCL.mesh.axisid_meshSurface);
                            bool mse_suc = false;
                            int mse_err = 0;
                            foreach (int mseme in mseh)
                            {
                                RLoadSurfaceConcentrated x = new RLoadSurfaceConcentrated();
                                x.SurfaceId = mseme;
                                x.Fx = DCL.forces.x;
                                x.Fy = DCL.forces.y;
                                x.Fz = DCL.forces.z;
                                x.Mx = DCL.moments.x;
                                x.My = DCL.moments.y;
                                x.Mz = DCL.moments.z;
                                x.x = DCL.positions.X;
                                x.y = DCL.positions.Y;
                                x.z = DCL.positions.Z;
                                x.SystemGLR = DCL.type.t;
                                x.LoadCaseId = identifier;
                                if (DCL.reference != null && DCL.reference.axisid > 0) x.ReferenceId = DCL.reference.axisid;
                                else x.ReferenceId = 0;
                                int id = axLoads.AddSurfaceConcentrated(ref x);
                                if (id > 0)
                                {
                                    mse_suc = true;
                                    break;
                                }
                                else mse_err = id;
                            }
                            if (mseh.Count > 0 && !mse_suc) AddError(Converter.GetErrorEnumMember<ELoadsError>(mse_err), "Loadcase", string.Format("Surface Concentrated Load(s) have not been created for point ({0}, {1}, {2}).", DCL.positions.X, DCL.positions.Y, DCL.positions.Z));
                        }
                    }

                    // Thermal loads. Lines, mesh lines, mesh surfaces and domains each get records
                    // of their own type. The record for a line group is chosen by its single line
                    // type through three separate tests, so at most one matches, and other line
                    // types get nothing.
                    foreach (var TL in item.Value.TL)
                    {
                        if (TL.line != null || TL.doma != null || TL.mesh != null)
                        {
                            if (TL.line != null)
                            {
                                foreach (var line in TL.line.axisid_line)
                                {
                                    if (TL.line.lineType.t == ELineType.LT_BEAM)
                                    {
                                        // Beam and rib records take their axis from dir and the
                                        // three temperatures Tbot, Tref and Ttop.
                                        RLoadBeamThermal x = new RLoadBeamThermal();
                                        x.Axis = TL.dir.t;
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tbot = TL.Tbot;
                                        x.Tref = TL.Tref;
                                        x.Ttop = TL.Ttop;
                                        int id = axLoads.AddBeamThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (TL.line.lineType.t == ELineType.LT_RIB)
                                    {
                                        RLoadRibThermal x = new RLoadRibThermal();
                                        x.Axis = TL.dir.t;
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tbot = TL.Tbot;
                                        x.Tref = TL.Tref;
                                        x.Ttop = TL.Ttop;
                                        int id = axLoads.AddRibThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (TL.line.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        // Truss records have no axis; they use Tref together with
                                        // T0 in place of the top and bottom temperatures.
                                        RLoadTrussThermal x = new RLoadTrussThermal();
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tref = TL.Tref;
                                        x.T0 = TL.T0;
                                        int id = axLoads.AddTrussThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                    }
                                }
                            }
                            if (TL.mesh != null)
                            {
                                foreach (var line in TL.mesh.axisid_line)
                                {
                                    if (TL.mesh.lineType.t == ELineType.LT_BEAM)
                                    {
                                        RLoadBeamThermal x = new RLoadBeamThermal();
                                        x.Axis = TL.dir.t;
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tbot = TL.Tbot;
                                        x.Tref = TL.Tref;
                                        x.Ttop = TL.Ttop;
                                        int id = axLoads.AddBeamThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Beam) Load(s) have not been created.");
                                    }
                                    if (TL.mesh.lineType.t == ELineType.LT_RIB)
                                    {
                                        RLoadRibThermal x = new RLoadRibThermal();
                                        x.Axis = TL.dir.t;
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tbot = TL.Tbot;
                                        x.Tref = TL.Tref;
                                        x.Ttop = TL.Ttop;
                                        int id = axLoads.AddRibThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Rib) Load(s) have not been created.");
                                    }
                                    if (TL.mesh.lineType.t == ELineType.LT_TRUSS)
                                    {
                                        RLoadTrussThermal x = new RLoadTrussThermal();
                                        x.LineId = line;
                                        x.LoadCaseId = identifier;
                                        x.Tref = TL.Tref;
                                        x.T0 = TL.T0;
                                        int id = axLoads.AddTrussThermal(ref x);
                                        if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Truss) Load(s) have not been created.");
                                    }
                                }
                                foreach (int surface in TL.mesh.axisid_meshSurface)
                                {
                                    RLoadSurfaceThermal x = new RLoadSurfaceThermal();
                                    x.LoadCaseId = identifier;
                                    x.SurfaceId = surface;
                                    x.Tbot = TL.Tbot;
                                    x.Tref = TL.Tref;
                                    x.Ttop = TL.Ttop;
                                    int id = axLoads.AddSurfaceThermal(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Surface) Load(s) have not been created.");
                                }
                                foreach (int mesh in TL.mesh.axisid_domain)
                                {
                                    // Domain records name their temperatures Tinf and Tsup. Tbot
                                    // maps to Tinf and Ttop to Tsup.
                                    RLoadDomainThermal x = new RLoadDomainThermal();
                                    x.DomainId = mesh;
                                    x.LoadCaseId = identifier;
                                    x.Tinf = TL.Tbot;
                                    x.Tref = TL.Tref;
                                    x.Tsup = TL.Ttop;
                                    int id = axLoads.AddDomainThermal(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                            if (TL.doma != null)
                            {
                                foreach (int dome in TL.doma.axisid_domain)
                                {
                                    RLoadDomainThermal x = new RLoadDomainThermal();
                                    x.DomainId = dome;
                                    x.LoadCaseId = identifier;
                                    x.Tinf = TL.Tbot;
                                    x.Tref = TL.Tref;
                                    x.Tsup = TL.Ttop;
                                    int id = axLoads.AddDomainThermal(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Thermal (Domain) Load(s) have not been created.");
                                }
                            }
                        }
                    }

                    // Load panels. Each entry's axisid and axisUID lists are cleared first and
                    // then refilled with every panel created from its inputs. One entry can
                    // therefore end up with several panels: one from lines, one or two from a
                    // mesh, one per domain and one from a polyline.
                    foreach (var axlp in item.Value.LP)
                    {
                        int id_alpha = 0;
                        bool alfone = false;
                        axlp.axisid.Clear();
                        axlp.axisUID.Clear();
                        // Line ids are copied into a new list and then into an Array, the form
                        // AddFromLineIDs takes by ref.
                        if (axlp.lines != null && axlp.lines.axisid_line.Count > 0)
                        {
                            List<int> sol = new List<int>();
                            foreach (int wolfe in axlp.lines.axisid_line)
                            {
                                sol.Add(wolfe);
                            }
                            Array solb = sol.ToArray();
                            int dance = axLoadPanels.AddFromLineIDs(ref solb);
                            if (dance <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(dance), "Load Panel", "Load panel(s) from line elements have not been created.");
                            else
                            {
                                id_alpha = dance;
                                axlp.axisid.Add(dance);
                                axlp.axisUID.Add(axLoadPanels.get_UID(dance));
                            }
                        }
                        if (axlp.mesh != null)
                        {
                            // A mesh with lines but no surfaces or domains builds one panel from
                            // its lines. A line id is kept only when it occurs exactly once in
                            // axisid_SPECline. Example: axisid_line [3, 5, 8] with axisid_SPECline
                            // [3, 5, 5, 8] keeps 3 and 8 and drops 5.
                            if (axlp.mesh.axisid_line.Count > 0 && axlp.mesh.axisid_meshSurface.Count == 0 && axlp.mesh.axisid_domain.Count == 0)
                            {
                                List<int> lotR = new List<int>();
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int lotRead = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (lotRead == 1) lotR.Add(axlp.mesh.axisid_line[i]);
                                }
                                Array lotIT = lotR.ToArray();
                                int lotKIT = axLoadPanels.AddFromLineIDs(ref lotIT);
                                if (lotKIT <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lotKIT), "Load Panel", "Load panel(s) from mesh edges have not been created.");
                                else
                                {
                                    id_alpha = lotKIT;
                                    axlp.axisid.Add(lotKIT);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lotKIT));
                                    alfone = true;
                                }
                            }
                            // For meshes with surfaces, the kept edges are put into contour order
                            // before the panel is made. Their node ids are read in bulk, then the
                            // node coordinates, and a Rhino Line is built for each kept edge so
                            // that Converter.OrganizeContourEdgeIDs can order the ids by geometry.
                            if (axlp.mesh.axisid_meshSurface.Count > 0)
                            {
                                List<int> tona = new List<int>();
                                List<int> toAn = new List<int>();
                                List<Line> toAn2 = new List<Line>();
                                Dictionary<Line, int> eavEE = new Dictionary<Line, int>();
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int lotRead = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (lotRead == 1)
                                    {
                                        tona.Add(axlp.mesh.axisid_line[i]);
                                    }
                                }
                                Array lol = null;
                                // The loop below relies on the line records coming back in the
                                // same order as the ids in tona.
                                axLines.BulkGetLineData(tona.ToArray(), out lol);
                                foreach (AxisVM.RLineData lmft in lol)
                                {
                                    // Both end nodes are appended for each line, so positions 2i
                                    // and 2i+1 of the node list belong to the i-th kept line.
                                    toAn.Add(lmft.NodeId1);
                                    toAn.Add(lmft.NodeId2);
                                }
                                Array euret = null;
                                axNodes.BulkGetCoord(toAn.ToArray(), ref euret);
                                List<Point3d> yaaa = new List<Point3d>();
                                foreach (AxisVM.RPoint3d error in euret)
                                {
                                    Point3d loltyvel = new Point3d(error.x, error.y, error.z);
                                    yaaa.Add(loltyvel);
                                }
                                for (int i = 0; i < tona.Count; i++)
                                {
                                    // Example: for the third kept line, i = 2, the Line runs from
                                    // coordinate 4 to coordinate 5. The Line is the dictionary
                                    // key, so two edges with identical end points make
                                    // Dictionary.Add throw.
                                    Line sumSum = new Line(yaaa[(2 * i)], yaaa[((2 * i) + 1)]);
                                    eavEE.Add(sumSum, tona[i]);
                                }
                                // The order of the returned ids is the order in which
                                // AddFromLineIDs receives the edges.
                                List<int> lotOn = Converter.OrganizeContourEdgeIDs(eavEE);
                                Array lotJE = lotOn.ToArray();
                                int lotXI = axLoadPanels.AddFromLineIDs(ref lotJE);
                                if (lotXI <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(lotXI), "Load Panel", "Load panel(s) from mesh surface(s) have not been created.");
                                else
                                {
                                    id_alpha = lotXI;
                                    axlp.axisid.Add(lotXI);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(lotXI));
                                    alfone = true;
                                }
                            }
                            // A mesh with domains builds a panel from the same once-only edge
                            // filter used in the lines-only case. If the mesh also has surfaces,
                            // this is a second panel next to the one built from the ordered edges.
                            if (axlp.mesh.axisid_domain.Count > 0)
                            {
                                List<int> lotR = new List<int>();
                                for (int i = 0; i < axlp.mesh.axisid_line.Count; i++)
                                {
                                    int lotRead = axlp.mesh.axisid_SPECline.FindAll(x => x == axlp.mesh.axisid_line[i]).Count;
                                    if (lotRead == 1) lotR.Add(axlp.mesh.axisid_line[i]);
                                }
                                Array lotIT = lotR.ToArray();
                                int Korethi = axLoadPanels.AddFromLineIDs(ref lotIT);
                                if (Korethi <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(Korethi), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    id_alpha = Korethi;
                                    axlp.axisid.Add(Korethi);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(Korethi));
                                    alfone = true;
                                }
                            }
                        }
                        // Each domain id becomes its own panel through AddFromDomain, with a
                        // separate error report for each.
                        if (axlp.domain != null && axlp.domain.axisid_domain.Count > 0)
                        {
                            foreach (var dom in axlp.domain.axisid_domain)
                            {
                                int Korethi = axLoadPanels.AddFromDomain(dom);
                                if (Korethi <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(Korethi), "Load Panel", "Load panel(s) from mesh domain(s) have not been created.");
                                else
                                {
                                    id_alpha = Korethi;
                                    axlp.axisid.Add(Korethi);
                                    axlp.axisUID.Add(axLoadPanels.get_UID(Korethi));
                                }
                            }
                        }
                        // Polyline panels. An exception thrown by AddFromPolygon is swallowed and
                        // leaves Decatlon at 0, which the test below reports as a failure with
                        // code 0.
                        if (axlp.polyline != null && axlp.polyline.Count != 0)
                        {
                            AxisVMLines3d LineC = axObjectCreator.NewLines3d();
                            LineC = CurveListToAxisVMLines3d(axlp.polyline);

                            int Decatlon = 0;

                            try
                            {
                                Decatlon = axLoadPanels.AddFromPolygon(LineC);
                            }
                            catch (Exception)
                            {

                            }

                            if (Decatlon <= 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(Decatlon), "Load Panel", "Load panel(s) from polyline(s) have not been created.");
                            else
                            {
                                id_alpha = Decatlon;
                                axlp.axisid.Add(Decatlon);
                                axlp.axisUID.Add(axLoadPanels.get_UID(Decatlon));
                            }
                        }

                        //Reference Checkout
                        Structs.AxReference currentRef1 = axlp.refX;
                        // A reference is applied only if it exists, is not the Default reference
                        // and has a nonzero id. refX sets ReferenceX and refZ sets ReferenceZ on
                        // every panel created for this entry.
                        bool applyRef1 = (currentRef1 != null && !currentRef1.Equals(Structs.AxReference.Default) && currentRef1.axisid != 0) ? true : false;
                        Structs.AxReference currentRef2 = axlp.refZ;
                        bool applyRef2 = (currentRef2 != null && !currentRef2.Equals(Structs.AxReference.Default) && currentRef2.axisid != 0) ? true : false;

                        if (applyRef1 || applyRef2)
                        {
                            foreach (int laus in axlp.axisid)
                            {
                                // Panels are fetched from the collection by their AxisVM id.
                                AxisVMLoadPanel loadPanel = axLoadPanels[laus];
                                if (applyRef1) loadPanel.ReferenceX = currentRef1.axisid;
                                if (applyRef2) loadPanel.ReferenceZ = currentRef2.axisid;
                            }
                        }

                        //Edge Load Panel Param Assign
                        if (axlp.axisid.Count > 0 && axlp.specEdgeType.t != ELoadPanelEdgeType.lpUndefined)
                        {
                            // Special edge settings run only when panels exist and an edge type is
                            // set. Every panel of the entry gets the same parameter set. Height is
                            // always taken from specEdgeHeight here, because the type is already
                            // known to be defined.
                            foreach (int bonn in axlp.axisid)
                            {
                                id_alpha = bonn;
                                AxisVMLoadPanel contour = axLoadPanels[id_alpha];
                                // EdgeCount sets the upper bound for the edge numbers accepted
                                // below.
                                int epc = contour.EdgeCount;
                                RLoadPanelEdgeParams Param = new RLoadPanelEdgeParams();
                                Param.LoadPanelEdgeType = axlp.specEdgeType.t;
                                if (axlp.specEdgeType.t != ELoadPanelEdgeType.lpUndefined)
                                    Param.h = axlp.specEdgeHeight;
                                // Angle and width are set only for the canopy and airfoil types.
                                if (axlp.specEdgeType.t == ELoadPanelEdgeType.E_LPET_CANOPYREF || axlp.specEdgeType.t == ELoadPanelEdgeType.E_LPET_AIRFOIL)
                                {
                                    Param.Alpha = axlp.specEdgeAngle;
                                    Param.b_1 = axlp.specEdgeWidth;
                                }
                                foreach (int result in axlp.specEdgeIDs)
                                {
                                    // Edge numbers above the panel's EdgeCount are skipped
                                    // silently. The first edge that fails stops the remaining
                                    // edges of this panel.
                                    if (result <= epc)
                                    {
                                        int gsymaa = contour.SetEdgeParameters(result, ref Param);
                                        if (gsymaa <= 0)
                                        {
                                            AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(gsymaa), "Load Panel", string.Format("Load panel special edge settings (type: {0}) have been failed.", axlp.specEdgeType.ToString()));
                                            break;
                                        }
                                        // For user polygon contours, the contour polygon is read
                                        // back and its item at the edge number is converted to a
                                        // curve. specEdgeCurves thereby collects the geometry of
                                        // each special edge that was set.
                                        if (contour.ContourType == ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                        {
                                            AxisVMLines3d havafx9 = axObjectCreator.NewLines3d();
                                            int a49papan = contour.GetContourPolygon(ref havafx9);
                                            if (a49papan <= 0)
                                            {
                                                AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(a49papan), "Load Panel", string.Format("Load panel #{0} getting contour polygon have been failed.", bonn));
                                            }
                                            else
                                            {
                                                RLine3d gotME8 = new RLine3d();
                                                havafx9.GetItem(result, ref gotME8);
                                                axlp.specEdgeCurves.Add(RLine3dToCurve(gotME8));
                                            }
                                        }
                                    }
                                }
                                // Other contour types report special edge geometry through
                                // GetSpecEdgeGeom. If ids were requested but no line array came
                                // back, an error is raised. With no ids or no array, the break
                                // leaves the loop over this entry's panels, not only the current
                                // panel.
                                if (contour.ContourType != ELoadPanelContourType.LPCT_USER_INPUT_POLY_CONTOUR)
                                {
                                    Array Saff = null;
                                    Array arLines = null;
                                    int mooom = contour.GetSpecEdgeGeom(ref Saff, ref arLines);
                                    if (axlp.specEdgeIDs.Count > 0 && arLines == null)
                                    {
                                        AddError(Converter.GetErrorEnumMember<ELineError>(mooom), "Load Panel", string.Format("Load panel #{0} spec. edge geom could not be gathered.", bonn));
                                    }
                                    if (axlp.specEdgeIDs.Count == 0 || arLines == null)
                                    {
                                        break;
                                    }
                                    // Each returned line record is converted to a curve and
                                    // appended to specEdgeCurves.
                                    foreach (AxisVM.RLineData pepa in arLines)
                                    {
                                        axlp.specEdgeCurves.Add(RLineDataToCurve(pepa));
                                    }
                                }
                                Array rolas = Array.CreateInstance(typeof(RLoadPanelEdgeParams), contour.EdgeCount);
                                int rolte = contour.GetAllEdgeParameters(ref rolas);
                            }
                        }

                        // The model is refreshed once per entry, after its panels are made and
                        // configured and before target elements are assigned.
                        axModel.Refresh();

                        // Target elements are collected into points, lines and domains by the
                        // runtime type of each applyLoadOn object; a mesh adds both its lines and
                        // its domains. Objects of any other type add nothing.
                        if (axlp.applyLoadOn.Count > 0)
                        {
                            List<int> alls = new List<int>();
                            List<int> lines = new List<int>();
                            List<int> maeth = new List<int>();
                            foreach (var gigglemails in axlp.applyLoadOn)
                            {
                                if (gigglemails is Structs.AxisPoint)
                                {
                                    alls.AddRange(gigglemails.axisid_point);
                                }
                                else if (gigglemails is Structs.AxisLine)
                                {
                                    lines.AddRange(gigglemails.axisid_line);
                                }
                                else if (gigglemails is Structs.AxisMesh)
                                {
                                    lines.AddRange(gigglemails.axisid_line);
                                    maeth.AddRange(gigglemails.axisid_domain);
                                }
                                else if (gigglemails is Structs.AxisDomain)
                                {
                                    maeth.AddRange(gigglemails.axisid_domain);
                                }
                            }
                            // When at least one target id exists, every panel of the entry
                            // receives the same three lists. SetNodes, SetLines and SetDomains are
                            // called even when a list is empty.
                            int al = alls.Count + lines.Count + maeth.Count;
                            if (al > 0)
                            {
                                foreach (int h in axlp.axisid)
                                {
                                    AxisVMLoadPanel FogC = axLoadPanels[h];
                                    ELoadPanelContourType ecsomith = FogC.ContourType;
                                    List<int> wg = new List<int>();
                                    List<int> zw = new List<int>();
                                    List<int> wgz = new List<int>();

                                    wg.AddRange(alls);
                                    zw.AddRange(lines);
                                    wgz.AddRange(maeth);

                                    int VoidSt = FogC.SetNodes(wg.ToArray());
                                    // Only negative results are reported here; a result of zero
                                    // produces no message.
                                    if (VoidSt < 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(VoidSt), "LoadPanel", string.Format("Load Panel #{0}: nodes to apply the load on could not be set.", h));

                                    int VoidSt1 = FogC.SetLines(zw.ToArray());
                                    if (VoidSt1 < 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(VoidSt1), "LoadPanel", string.Format("Load Panel #{0}: lines to apply the load on could not be set.", h));

                                    int VoidSt2 = FogC.SetDomains(wgz.ToArray());
                                    if (VoidSt2 < 0) AddError(Converter.GetErrorEnumMember<ELoadPanelsError>(VoidSt2), "LoadPanel", string.Format("Load Panel #{0}: domains to apply the load on could not be set.", h));

                                    // If any of the three assignments returned a positive value,
                                    // the panel's Auto flag is switched off.
                                    if (VoidSt > 0 || VoidSt1 > 0 || VoidSt2 > 0) FogC.Auto = ELongBoolean.lbFalse;
                                }
                            }
                        }

                        // Entries that produced at least one panel are cloned into lp_sent, which
                        // is component state kept outside this method. Entries with no panel are
                        // not recorded there.
                        if (axlp.axisid.Count > 0) lp_sent.Add(axlp.Clone());
                    }

                    //Begin of definition of Load Panel Loads

                    foreach (var PCL in item.Value.PCL)
                    {
                        // Panel concentrated loads go to every panel id of the referenced load
                        // panel; unlike the domain case, the loop does not stop at the first
                        // success. An error is raised only if no panel accepted the load. PLS_errp
                        // starts at -1, so an empty panel id list reports code -1.
                        bool PLS_sucp = false;
                        int PLS_errp = -1;

                        for (int l = 0; l < PCL.loadpanel.axisid.Count; l++)
                        {
                            RLoadPanelConcentrated x = new RLoadPanelConcentrated();
                            x.Fx = PCL.forces.x;
                            x.Fy = PCL.forces.y;
                            x.Fz = PCL.forces.z;
                            x.LoadCaseId = identifier;
                            x.LoadPanelId = PCL.loadpanel.axisid[l];
                            x.Mx = PCL.moments.x;
                            x.My = PCL.moments.y;
                            x.Mz = PCL.moments.z;
                            x.x = PCL.positions.X;
                            x.y = PCL.positions.Y;
                            x.z = PCL.positions.Z;
                            x.SystemGLR = PCL.system.t;
                            // Reference handling matches the domain concentrated load: a positive
                            // id is passed on, otherwise 0.
                            if (PCL.reference != null && PCL.reference.axisid > 0) x.ReferenceId = PCL.reference.axisid;
                            else x.ReferenceId = 0;
                            int errme = axLoads.AddLoadPanelConcentrated(ref x);
                            if (errme <= 0) PLS_errp = errme;
                            else PLS_sucp = true;
                        }

                        if (!PLS_sucp) AddError(Converter.GetErrorEnumMember<ELoadsError>(PLS_errp), "Loadcase", "Load Panel Concentrated Load(s) have not been created.");
                    }

                    foreach (var PAL in item.Value.PAL)
                    {
                        // Panel area loads mirror the domain area loads. A polygon gives a polygon
                        // load, sent in two steps for constant distribution and one step
                        // otherwise. Without a polygon, every panel of loadPanel gets a linear
                        // load.
                        if (PAL.polygon != null && PAL.polygon.Count != 0)
                        {
                            AxisVMLines3d LineC = CurveListToAxisVMLines3d(PAL.polygon);

                            RLoadPanelPolyArea addme = new RLoadPanelPolyArea();
                            addme.DistributionType = PAL.distrType.t;
                            addme.LoadCaseId = identifier;
                            addme.WindowLoad = PAL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            addme.LoadDistributionType = PAL.loadDistrType.t;

                            if (addme.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                            {
                                //Defines constant distribution
                                addme.Component = EAxis.A_X;
                                addme.P1 = 1;
                                // Same placeholder-then-SetLoad sequence as the domain polygon
                                // load, and Component likewise stays A_X for the second write.
                                int ebedba = axLoads.AddLoadPanelPolyArea(LineC, ref addme);
                                if (ebedba <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(ebedba), "Loadcase", "Pre-sending Load Panel Constant PolyArea Load(s) failed.");
                                //Defines acutal constant load
                                addme.P1 = PAL.int1;
                                addme.P2 = PAL.int2;
                                addme.P3 = PAL.int3;
                                int id = axLoads.SetLoad(ebedba, Converter.StructureToByteArray(addme));
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Load Panel Constant PolyArea Load(s) have not been set.");
                            }
                            else
                            {
                                addme.P1 = PAL.int1;
                                addme.P2 = PAL.int2;
                                addme.P3 = PAL.int3;
                                addme.x1 = PAL.p1.X;
                                addme.y1 = PAL.p1.Y;
                                addme.z1 = PAL.p1.Z;
                                addme.x2 = PAL.p2.X;
                                addme.y2 = PAL.p2.Y;
                                addme.z2 = PAL.p2.Z;
                                addme.x3 = PAL.p3.X;
                                addme.y3 = PAL.p3.Y;
                                addme.z3 = PAL.p3.Z;
                                addme.Component = PAL.dir.t;
                                int dogdog = axLoads.AddLoadPanelPolyArea(LineC, ref addme);
                                if (dogdog <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(dogdog), "Loadcase", "Load Panel PolyArea Load(s) have not been created.");
                            }
                        }
                        else if (PAL.loadPanel != null)
                        {
                            // One _V162 linear record is sent per panel id. For constant loads
                            // only P1..P3 are set and Component keeps the record's default. Other
                            // distributions also carry the three points and the input direction.
                            for (int sh = 0; sh < PAL.loadPanel.axisid.Count; sh++)
                            {
                                RLoadPanelLinear_V162 konte = new RLoadPanelLinear_V162();
                                konte.DistributionType = PAL.distrType.t;
                                konte.LoadCaseId = identifier;
                                konte.WindowLoad = PAL.windowLoad ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                konte.LoadPanelId = PAL.loadPanel.axisid[sh];
                                konte.LoadDistributionType = PAL.loadDistrType.t;

                                if (konte.LoadDistributionType == ELoadDistributionType.LDT_CONSTANT)
                                {
                                    konte.P1 = PAL.int1;
                                    konte.P2 = PAL.int2;
                                    konte.P3 = PAL.int3;
                                    int erro = axLoads.AddLoadPanelLinear_V162(ref konte);
                                    if (erro <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(erro), "Loadcase", "Load Panel Constant Area Load(s) have not been created.");
                                }
                                else
                                {
                                    konte.P1 = PAL.int1;
                                    konte.P2 = PAL.int2;
                                    konte.P3 = PAL.int3;
                                    konte.x1 = PAL.p1.X;
                                    konte.y1 = PAL.p1.Y;
                                    konte.z1 = PAL.p1.Z;
                                    konte.x2 = PAL.p2.X;
                                    konte.y2 = PAL.p2.Y;
                                    konte.z2 = PAL.p2.Z;
                                    konte.x3 = PAL.p3.X;
                                    konte.y3 = PAL.p3.Y;
                                    konte.z3 = PAL.p3.Z;
                                    konte.Component = PAL.dir.t;
                                    int erro = axLoads.AddLoadPanelLinear_V162(ref konte);
                                    if (erro <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(erro), "Loadcase", "Load Panel Area Load(s) (over complete load panel) have not been created.");
                                }
                            }
                        }
                    }

                    // Polyline line loads on panels. A non-empty polyline gives one polyline load
                    // with the input normal vector, and the axLines route sends one associative
                    // record per member id. Both routes run when both inputs are filled.
                    foreach (var PPLLP in item.Value.PPLL)
                    {
                        if (PPLLP.polyline.Count > 0)
                        {
                            // Normal vector, start and end intensities and start and end moments
                            // are copied from the input. The polyline is converted to AxisVM lines
                            // just before sending.
                            RLoadPanelPolyLine x = new RLoadPanelPolyLine();
                            x.DistributionType = PPLLP.distrType.t;
                            x.LoadCaseId = identifier;
                            x.Nx = PPLLP.normalVector.X;
                            x.Ny = PPLLP.normalVector.Y;
                            x.Nz = PPLLP.normalVector.Z;
                            x.pm1 = PPLLP.startMoment;
                            x.pm2 = PPLLP.endMoment;
                            x.px1 = PPLLP.startIntensity.x;
                            x.py1 = PPLLP.startIntensity.y;
                            x.pz1 = PPLLP.startIntensity.z;
                            x.px2 = PPLLP.endIntensity.x;
                            x.py2 = PPLLP.endIntensity.y;
                            x.pz2 = PPLLP.endIntensity.z;
                            AxisVMLines3d LineC = CurveListToAxisVMLines3d(PPLLP.polyline);
                            int id = axLoads.AddLoadPanelPolyLine(LineC, ref x);
                            if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Load Panel PolyLine Load(s) have not been created on polyline.");
                        }
                        if (PPLLP.axLines.Count > 0)
                        {
                            RLoadDomainPolyAssoc_V161 x = new RLoadDomainPolyAssoc_V161();
                            x.DistributionType = PPLLP.distrType.t;
                            x.LoadCaseId = identifier;
                            x.pm1 = PPLLP.startMoment;
                            x.pm2 = PPLLP.endMoment;
                            x.px1 = PPLLP.startIntensity.x;
                            x.py1 = PPLLP.startIntensity.y;
                            x.pz1 = PPLLP.startIntensity.z;
                            x.px2 = PPLLP.endIntensity.x;
                            x.py2 = PPLLP.endIntensity.y;
                            x.pz2 = PPLLP.endIntensity.z;
                            RPoint3d normv = new RPoint3d();
                            normv.x = PPLLP.normalVector.X;
                            normv.y = PPLLP.normalVector.Y;
                            normv.z = PPLLP.normalVector.Z;
                            x.NormalVector = normv;
                            // The same struct is reused for all members, with only MemberID
                            // changing between calls, and each member gets its own error report.
                            foreach (Structs.AxisLine mAxL in PPLLP.axLines)
                            {
                                foreach (int mID in mAxL.axisid_member)
                                {
                                    x.MemberID = mID;
                                    int id = axLoads.AddDomainPolyAssoc_V161(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Load Panel PolyLine Load(s) have not been created on structural member #{0}.", mID));
                                }
                            }
                        }
                    }

                    // Domain polyline loads take their normal from the model where possible. The
                    // three checks do not stop at the first hit, so a later match overwrites an
                    // earlier one: a mesh surface wins over a mesh domain, which wins over the
                    // domain polyline. The input normalVector is used only when none applies.
                    foreach (var PPLLD in item.Value.DPLL)
                    {
                        if (PPLLD.polyline.Count > 0)
                        {
                            RLoadDomainPolyLine x = new RLoadDomainPolyLine();
                            x.DistributionType = PPLLD.distrType.t;
                            x.LoadCaseId = identifier;
                            RPoint3d normv = new RPoint3d();
                            bool hl = false;
                            if (PPLLD.domain.polyline != null && PPLLD.domain.axisid_domain.Count > 0)
                            {
                                // Only the first domain or surface id of each list supplies the
                                // normal, read through GetNormalVector.
                                axDomains[PPLLD.domain.axisid_domain[0]].GetNormalVector(ref normv);
                                x.Nx = normv.x;
                                x.Ny = normv.y;
                                x.Nz = normv.z;
                                hl = true;
                            }
                            if (PPLLD.mesh != null && PPLLD.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[PPLLD.mesh.axisid_domain[0]].GetNormalVector(ref normv);
                                x.Nx = normv.x;
                                x.Ny = normv.y;
                                x.Nz = normv.z;
                                hl = true;
                            }
                            if (PPLLD.mesh != null && PPLLD.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[PPLLD.mesh.axisid_meshSurface[0]].GetNormalVector(ref normv);
                                x.Nx = normv.x;
                                x.Ny = normv.y;
                                x.Nz = normv.z;
                                hl = true;
                            }
                            if (!hl)
                            {
                                x.Nx = PPLLD.normalVector.X;
                                x.Ny = PPLLD.normalVector.Y;
                                x.Nz = PPLLD.normalVector.Z;
                            }
                            x.pm1 = PPLLD.startMoment;
                            x.pm2 = PPLLD.endMoment;
                            x.px1 = PPLLD.startIntensity.x;
                            x.py1 = PPLLD.startIntensity.y;
                            x.pz1 = PPLLD.startIntensity.z;
                            x.px2 = PPLLD.endIntensity.x;
                            x.py2 = PPLLD.endIntensity.y;
                            x.pz2 = PPLLD.endIntensity.z;
                            AxisVMLines3d LineC = CurveListToAxisVMLines3d(PPLLD.polyline);
                            int id = axLoads.AddDomainPolyLine(LineC, ref x);
                            if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", "Domain PolyLine Load(s) have not been created on polyline.");
                        }
                        if (PPLLD.axLines.Count > 0)
                        {
                            // The associative route repeats the same normal precedence, but stores
                            // the result in NormalVector as an RPoint3d instead of in separate Nx,
                            // Ny, Nz fields.
                            RLoadDomainPolyAssoc_V161 x = new RLoadDomainPolyAssoc_V161();
                            x.DistributionType = PPLLD.distrType.t;
                            x.LoadCaseId = identifier;
                            RPoint3d normv = new RPoint3d();
                            bool hl = false;
                            if (PPLLD.domain.polyline != null && PPLLD.domain.axisid_domain.Count > 0)
                            {
                                axDomains[PPLLD.domain.axisid_domain[0]].GetNormalVector(ref normv);
                                x.NormalVector = normv;
                                hl = true;
                            }
                            if (PPLLD.mesh != null && PPLLD.mesh.axisid_domain.Count > 0)
                            {
                                axDomains[PPLLD.mesh.axisid_domain[0]].GetNormalVector(ref normv);
                                x.NormalVector = normv;
                                hl = true;
                            }
                            if (PPLLD.mesh != null && PPLLD.mesh.axisid_meshSurface.Count > 0)
                            {
                                axSurfaces[PPLLD.mesh.axisid_meshSurface[0]].GetNormalVector(ref normv);
                                x.NormalVector = normv;
                                hl = true;
                            }
                            if (!hl)
                            {
                                RPoint3d normb = new RPoint3d();
                                normb.x = PPLLD.normalVector.X;
                                normb.y = PPLLD.normalVector.Y;
                                normb.z = PPLLD.normalVector.Z;
                                x.NormalVector = normb;
                            }
                            x.pm1 = PPLLD.startMoment;
                            x.pm2 = PPLLD.endMoment;
                            x.px1 = PPLLD.startIntensity.x;
                            x.py1 = PPLLD.startIntensity.y;
                            x.pz1 = PPLLD.startIntensity.z;
                            x.px2 = PPLLD.endIntensity.x;
                            x.py2 = PPLLD.endIntensity.y;
                            x.pz2 = PPLLD.endIntensity.z;
                            foreach (Structs.AxisLine mAxL in PPLLD.axLines)
                            {
                                foreach (int mID in mAxL.axisid_member)
                                {
                                    x.MemberID = mID;
                                    int id = axLoads.AddDomainPolyAssoc_V161(ref x);
                                    if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Domain PolyLine Load(s) have not been created on structural member #{0}.", mID));
                                }
                            }
                        }
                    }

                    //End of definition of Load Panel Loads

                    foreach (var snowl in item.Value.SL)
                    {
                        // Snow loads depend on the national design code read from the model
                        // settings. For the two EN 1991-1-3 variants listed, a zero s_Ad only
                        // triggers a message, and the snow cases are still created.
                        ENationalDesignCode erurur = axModel.Settings.NationalDesignCode;
                        if ((erurur == ENationalDesignCode.NDC_EN_1991_1_3_2003_SBA || erurur == ENationalDesignCode.NDC_EN_1991_1_3_2003_STR_A) && snowl.s_Ad == 0)
                        {
                            AddError(null, "Snow Load", "Exceptional snow loadcases has not been defined in lack of user input for s_Ad (design value of exceptional snow load on the ground).");
                        }
                        // All input parameters are copied first. For the Indian code, a, C_e and
                        // C_t are then overwritten with fixed values whatever the input.
                        RSnowLoadParams_V171 rslpv171 = new RSnowLoadParams_V171();
                        rslpv171.a = snowl.a;
                        rslpv171.C_e = snowl.c_e;
                        rslpv171.C_t = snowl.c_t;
                        rslpv171.C_esl = snowl.c_esl;
                        rslpv171.s_k = snowl.s_k;
                        rslpv171.s_Ad = snowl.s_Ad;
                        rslpv171.P_n = snowl.p_n;
                        rslpv171.V = snowl.v;
                        rslpv171.mu1_0 = snowl.mu1_0;
                        rslpv171.Zone = snowl.zone;
                        if (erurur == ENationalDesignCode.NDC_Indian_IS_875_1987)
                        {
                            rslpv171.a = 200;
                            rslpv171.C_e = 1;
                            rslpv171.C_t = 1;
                        }
                        // Code-specific extra parameters are copied only for the matching design
                        // code, and extraParams is ignored for other codes. Without extraParams,
                        // the three codes that need them get a message, but creation still goes
                        // ahead.
                        if (snowl.extraParams != null)
                        {
                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_CP5_2012_NP) rslpv171.Iw = snowl.extraParams.iw_RO;

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_NTA_8800_2012_NSL)
                            {
                                rslpv171.CountyName_NO = snowl.extraParams.countyName_NO;
                                rslpv171.MunicipalityName_NO = snowl.extraParams.municipalityName_NO;
                                rslpv171.sk0 = snowl.extraParams.sk0_NO;
                                rslpv171.Hg = snowl.extraParams.hg_NO;
                                rslpv171.Deltask = snowl.extraParams.deltask_NO;
                                rslpv171.sk_maks = snowl.extraParams.sk_maks_NO;
                            }

                            if (axModel.Settings.NationalDesignCode == ENationalDesignCode.NDC_SIA_261_2003)
                            {
                                rslpv171.LargeRoofSIA = snowl.extraParams.largeRoof_SIA ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                rslpv171.LargeRoofModeSIA = snowl.extraParams.customMaxSize_SIA ? ELargeRoofModeSIA.LRM_CUSTOM_MAX_SIZE : ELargeRoofModeSIA.LRM_SIZE_FORMULA;
                                rslpv171.MaxSizeSIA = snowl.extraParams.maxSize_SIA;
                            }
                        }
                        else
                        {
                            if (erurur == ENationalDesignCode.NDC_CP5_2012_NP || erurur == ENationalDesignCode.NDC_NTA_8800_2012_NSL || erurur == ENationalDesignCode.NDC_SIA_261_2003)
                                AddError(null, "Snow Load", "NDC specific parameters need to be defined for snow load in case of the current national design code.");
                        }

                        // CreateSnowCases_V171 creates its own load cases under the given prefix,
                        // apart from identifier. Only after it succeeds is the snow load placed,
                        // by roof type, on every positive panel id from the entry's panel list.
                        int snows = axLoadcases.CreateSnowCases_V171(snowl.prefix, ref rslpv171);
                        if (snows <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(snows), "Loadcase", "Snow Loadcases have not been created.");
                        else
                        {
                            List<int> eam = new List<int>();
                            foreach (var loadaaa in snowl.loadpanelList)
                            {
                                foreach (int hol in loadaaa.axisid)
                                {
                                    if (hol > 0) eam.Add(hol);
                                }
                            }
                            int hereme = axLoads.CreateSnowLoadOnLoadPanels(snowl.roofType.t, eam.ToArray());
                            if (hereme <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(hereme), "Loadcase", "Snow Load(s) have not been created.");
                        }
                    }

                    // Wind loads. An entry is skipped with a message when the model's design code
                    // does not allow wind loads. Each later wind entry is checked again and
                    // skipped the same way.
                    foreach (var wndl in item.Value.WL)
                    {
                        if (axWindLoad.CodeAllowed == ELongBoolean.lbFalse)
                        {
                            AddError(null, "", "Wind load can not be defined for the current national design code " + axSettings.NationalDesignCode);
                            continue;
                        }

                        //define global params
                        RWindLoadParams_V171 rwlv171 = new RWindLoadParams_V171();
                        // Global parameters go into one RWindLoadParams_V171, which is written to
                        // axWindLoad.Params_V171 before any substructure is added.
                        rwlv171.a = wndl.a;
                        rwlv171.v_b0 = wndl.v_b0;
                        rwlv171.c_season = wndl.c_season;
                        rwlv171.TerrainCategoryDifferent = wndl.terrainCategoryDifferent ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        rwlv171.TerrainCat_Xp = (ETerrainCategory)wndl.terrainCategory_plusX;
                        rwlv171.CustomDirectionalFactors = wndl.customDirectionalFactors ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        rwlv171.c_o = wndl.c_o;
                        rwlv171.Iw = wndl.iw;
                        rwlv171.Zone = wndl.zone;
                        rwlv171.AltitudeFactor = wndl.altitudeFactor;
                        rwlv171.TurbulenceFactor = wndl.turbulenceFactor;
                        rwlv171.LoadCasePerSubStruct = wndl.separateLCsForSubstructs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                        //set directional factors
                        if (wndl.customDirectionalFactors)
                        {
                            rwlv171.c_dir_xp = wndl.directionFactor_plusX;
                            rwlv171.c_dir_xm = wndl.directionFactor_minusX;
                            rwlv171.c_dir_yp = wndl.directionFactor_plusY;
                            rwlv171.c_dir_ym = wndl.directionFactor_minusY;
                        }
                        else
                        {
                            // Without custom factors, all four directional factors are set to 1.
                            rwlv171.c_dir_xp = 1;
                            rwlv171.c_dir_xm = 1;
                            rwlv171.c_dir_yp = 1;
                            rwlv171.c_dir_ym = 1;
                        }

                        //set terrain factors
                        if (wndl.terrainCategoryDifferent)
                        {
                            rwlv171.TerrainCat_Xm = (ETerrainCategory)wndl.terrainCategory_minusX;
                            rwlv171.TerrainCat_Yp = (ETerrainCategory)wndl.terrainCategory_plusY;
                            rwlv171.TerrainCat_Ym = (ETerrainCategory)wndl.terrainCategory_minusY;
                        }
                        else
                        {
                            // With a single terrain category, the +X value is copied to -X, +Y and
                            // -Y. Example: terrainCategory_plusX = 2 gives category 2 in all four
                            // directions. The integers are cast directly to ETerrainCategory.
                            rwlv171.TerrainCat_Xm = (ETerrainCategory)wndl.terrainCategory_plusX;
                            rwlv171.TerrainCat_Yp = (ETerrainCategory)wndl.terrainCategory_plusX;
                            rwlv171.TerrainCat_Ym = (ETerrainCategory)wndl.terrainCategory_plusX;
                        }

                        axWindLoad.Params_V171 = rwlv171;
                        foreach (var substr in wndl.substructures)
                        {
                            RWindSubStructParams rws = new RWindSubStructParams();
                            rws.Name = substr.name;
                            rws.RoofType = substr.roofType.t;
                            // The relative elevation flag is set here; its value is written
                            // further down only when the flag is on.
                            rws.IsRelativeElevation = substr.isRelativeElevation ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            //set blockage, cpi or mucpi
                            if (substr.roofType.t == EWindStructureRoofType.WSRT_ReversePitchRoof ||
                                substr.roofType.t == EWindStructureRoofType.WSRT_MonoPitchRoof ||
                                substr.roofType.t == EWindStructureRoofType.WSRT_DuopitchRoof ||
                                substr.roofType.t == EWindStructureRoofType.WSRT_TripitchRoof ||
                                substr.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                            {
                                // Internal pressure is set only for the listed roof types. For
                                // other types it keeps the record's default, and that value
                                // decides which branch is taken further down.
                                rws.InternalPressure = substr.internalPressure.t;
                            }

                            //sets torsional effect and friction effects
                            if (substr.roofType.t != EWindStructureRoofType.WST_CANOPY && substr.roofType.t != EWindStructureRoofType.WSRT_UnClosedSpecialRoofs)
                            {
                                // Torsional and friction effects are sent for every type except
                                // canopies and unclosed special roofs. The custom friction value
                                // is used only with the user-defined friction option.
                                rws.TorsionalEffect = substr.torsionalEffect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                rws.FricionEffect = substr.frictionEffect.t;
                                if (substr.frictionEffect.t == ERoofFrictionEffect.RFE_USER_DEFINED) rws.CustomFriction = substr.customFriction;
                            }

                            //sets is relative elevation case
                            if (substr.isRelativeElevation) rws.RelativeElevation = substr.relativeElevation;

                            //sets product-type-specific params
                            if (substr.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH || substr.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH)
                            {
                                rws.IsMultiSpan = substr.isMultiSpan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                if (substr.isMultiSpan)
                                {
                                    rws.MultiSpanPos = substr.multiSpanPos.t;
                                    // The Y direction maps to ROOF_MULTI_SPAN_DIR_X and every other direction
                                    // to ROOF_MULTI_SPAN_DIR_Y.
                                    rws.MultiSpanDir = substr.xyDirection.t == EXYDirection.XY_Y ? ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_X : ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y;
                                }
                            }

                            // Flat roofs also send their edge type and edge parameter, and
                            // free-standing walls send their solidity.
                            if (substr.roofType.t == EWindStructureRoofType.FLAT_ROOF)
                            {
                                rws.FlatRoofEdgeType = substr.flatRoofEdgeType.t;
                                rws.FlatRoofEdgeParam = substr.flatRoofEdgeParam;
                            }
                            if (substr.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL) rws.Solidity = substr.solidity;

                            //force internal pressure settings
                            if (substr.roofType.t == EWindStructureRoofType.CANOPY_MONOPITCH ||
                                substr.roofType.t == EWindStructureRoofType.CANOPY_DUOPITCH ||
                                substr.roofType.t == EWindStructureRoofType.WST_FREESTANDINGWALL)
                            {
                                // The four mu_cpi_blockage values serve different roles. Canopies
                                // and free-standing walls send them as blockage values. Other
                                // types send them as Mu or cpi values depending on
                                // InternalPressure, and with any other pressure setting they are
                                // not sent at all.
                                rws.Blockage_Xp = substr.mu_cpi_blockage_Xplus;
                                rws.Blockage_Xm = substr.mu_cpi_blockage_Xminus;
                                rws.Blockage_Yp = substr.mu_cpi_blockage_Yplus;
                                rws.Blockage_Ym = substr.mu_cpi_blockage_Yminus;
                            }
                            else
                            {
                                if (rws.InternalPressure == ERoofInternalPressure.RIP_OPENING)
                                {
                                    rws.Mu_Xp = substr.mu_cpi_blockage_Xplus;
                                    rws.Mu_Xm = substr.mu_cpi_blockage_Xminus;
                                    rws.Mu_Yp = substr.mu_cpi_blockage_Yplus;
                                    rws.Mu_Ym = substr.mu_cpi_blockage_Yminus;
                                }
                                else if (rws.InternalPressure == ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS)
                                {
                                    rws.cpi_Xp = substr.mu_cpi_blockage_Xplus;
                                    rws.cpi_Xm = substr.mu_cpi_blockage_Xminus;
                                    rws.cpi_Yp = substr.mu_cpi_blockage_Yplus;
                                    rws.cpi_Ym = substr.mu_cpi_blockage_Yminus;
                                }
                            }

                            //collect data for substructure sending
                            List<int> loadpanelids = new List<int>();
                            // Only positive panel ids are passed on, so panels that failed to be
                            // created are left out.
                            foreach (var lpx in substr.loadpanelList)
                            {
                                foreach (int id in lpx.axisid)
                                {
                                    if (id > 0) loadpanelids.Add(id);
                                }
                            }

                            //send substructure
                            int substrid = axWindLoad.Add(rws, loadpanelids.ToArray());
                            if (substrid <= 0) AddError(Converter.GetErrorEnumMember<EWindLoadError>(substrid), "Wind load", string.Format("Wind Load Substructure called {0} have not been created.", substr.name));
                        }

                        // Wind cases are generated once per wind entry, after all of its
                        // substructures have been added.
                        int windasses = axWindLoad.CreateWindCases();
                        if (windasses <= 0) AddError(Converter.GetErrorEnumMember<EWindLoadError>(windasses), "Wind load", "Wind Loadcases have not been created.");
                    }

                    // Moving loads. isBeamLoad selects a load moving along beams, otherwise a load
                    // moving over domains. Both are tied to the current case through identifier.
                    foreach (var movingl in item.Value.ML)
                    {
                        if (movingl.isBeamLoad)
                        {
                            AxisVMMovingLoadOnBeam loadWave = axObjectCreator.NewMovingLoadOnBeam();

                            //fill moving load on beam items
                            foreach (var mlli in movingl.concLoadsOnBeams)
                            {
                                // Each concentrated item is wrapped in an
                                // RMovingLoadOnBeamItem_V181 tagged as concentrated and added to
                                // the moving load's table. A failed item is reported and the
                                // remaining items continue.
                                RConcentratedMovingLoadOnBeam_V181 conc = new RConcentratedMovingLoadOnBeam_V181
                                {
                                    SystemGL = mlli.system.t,
                                    UserEccY = mlli.eccY,
                                    UserEccZ = mlli.eccZ,
                                    Position = mlli.position,
                                    Fx = mlli.forces.x, Fy = mlli.forces.y, Fz = mlli.forces.z,
                                    Mx = mlli.moments.x, My = mlli.moments.y, Mz = mlli.moments.z
                                };
                                RMovingLoadOnBeamItem_V181 item181 = new RMovingLoadOnBeamItem_V181
                                {
                                    ItemType = ELoadType.ltConcentratedLoad,
                                    Concentrated = conc,
                                };
                                int tee = loadWave.AddItem_V181(ref item181);
                                if (tee <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(tee), "Moving load", "Concentrated moving load on beam have not been added to the table.");
                            }
                            foreach (var dmlli in movingl.distrLoadsOnBeams)
                            {
                                // Distributed items carry a start and an end position, each with
                                // its own three force components, and are tagged as distributed.
                                RDistributedMovingLoadOnBeam_V181 conc = new RDistributedMovingLoadOnBeam_V181
                                {
                                    SystemGL = dmlli.system.t,
                                    DistributionType = dmlli.distrType.t,
                                    UserEccY = dmlli.eccY,
                                    UserEccZ = dmlli.eccZ,
                                    Position1 = dmlli.position1,
                                    Fx1 = dmlli.intensity1.x,
                                    Fy1 = dmlli.intensity1.y,
                                    Fz1 = dmlli.intensity1.z,
                                    Position2 = dmlli.position2,
                                    Fx2 = dmlli.intensity2.x,
                                    Fy2 = dmlli.intensity2.y,
                                    Fz2 = dmlli.intensity2.z
                                };
                                RMovingLoadOnBeamItem_V181 item181 = new RMovingLoadOnBeamItem_V181
                                {
                                    ItemType = ELoadType.ltDistributedLoad,
                                    Distributed = conc,
                                };
                                int tee = loadWave.AddItem_V181(ref item181);
                                if (tee <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(tee), "Moving load", "Distributed moving load on beam have not been added to the table.");
                            }

                            //Set path
                            List<int> snakeEyes = new List<int>();
                            // The path is built from all line ids and point ids of the input
                            // lines. Node coordinates are fetched in bulk so the start and end
                            // nodes can be identified by position.
                            List<int> snakeEyesPoints = new List<int>();
                            foreach (var AxL in movingl.axLines)
                            {
                                snakeEyes.AddRange(AxL.axisid_line);
                                snakeEyesPoints.AddRange(AxL.axisid_point);
                            }
                            Array snekcoord = null; int errrs = axNodes.BulkGetCoord(snakeEyesPoints.ToArray(), ref snekcoord);
                            if (errrs <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(errrs), "Moving load", "Getting node coordinates of the moving load path has failed.");

                            int Node1pos = 0;
                            int Node2pos = 0;
                            int c = 0;
                            if (snekcoord != null)
                            {
                                foreach (RPoint3d var2 in snekcoord)
                                {
                                    Point3d v = new Point3d(var2.x, var2.y, var2.z);
                                    // Start and end nodes are matched by exact Point3d equality
                                    // with startPoint and endPoint, so any coordinate difference
                                    // leaves the id at 0. c keeps the index into snakeEyesPoints
                                    // in step with the coordinate array. Example: nodes [11, 12,
                                    // 13] where 11 equals startPoint and 13 equals endPoint give
                                    // Node1pos = 11 and Node2pos = 13.
                                    if (Node1pos == 0 && v.Equals(movingl.startPoint)) Node1pos = snakeEyesPoints[c];
                                    else if (Node2pos == 0 && v.Equals(movingl.endPoint)) Node2pos = snakeEyesPoints[c];

                                    if (Node1pos > 0 && Node2pos > 0) break;
                                    c++;
                                }
                            }

                            // SetPath is called even when a node was not found, with 0 in its
                            // place.
                            int setpath = loadWave.SetPath(snakeEyes.ToArray(), Node1pos, Node2pos);
                            if (setpath <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(setpath), "Moving load", "Path of moving load on beam have not been set.");

                            //set other params
                            loadWave.LoadCaseId = identifier;
                            // Running mode and structure mode come straight from the input enums.
                            loadWave.RunningMode = movingl.runningMode.t;
                            loadWave.StructureMode = movingl.structureMode.t;

                            //set steps or custom positions
                            if (movingl.customPositions)
                            {
                                // Custom positions replace the step count; without them,
                                // stepsOneWay sets the number of steps.
                                int caposS = loadWave.SetPositions(movingl.positions.ToArray());
                                if (caposS <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(caposS), "Moving load", "Custom positions for moving load on beam have not been set.");
                            }
                            else
                            {
                                loadWave.Steps = movingl.stepsOneWay;
                            }

                            //send moving load on beam
                            int createML = axMovingLoads.AddMovingLoadOnBeam(loadWave);
                            if (createML <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(createML), "Moving load", "Moving load on beam have not been created.");
                        }
                        else
                        {
                            // Domain moving loads. Each item's single force goes into Fx, Fy or Fz
                            // according to the entry's direction, and any other direction leaves
                            // all three at zero.
                            AxisVMMovingLoadOnDomain domain = axObjectCreator.NewMovingLoadOnDomain();

                            //fill domain
                            foreach (var mlic in movingl.loadsOnDomains)
                            {
                                //define item
                                RMovingLoadOnDomainItem domainItem = new RMovingLoadOnDomainItem
                                {
                                    SystemGL = movingl.systemD.t,
                                    Position = mlic.position,
                                    a = mlic.loadLength_a,
                                    b = mlic.loadWidth_b,
                                    u = mlic.vehicleGauge_u
                                };
                                switch (movingl.direction.t)
                                {
                                    case EAxis.A_X: domainItem.Fx = mlic.force; break;
                                    case EAxis.A_Y: domainItem.Fy = mlic.force; break;
                                    case EAxis.A_Z: domainItem.Fz = mlic.force; break;
                                    default: break;
                                }
                                //add item
                                int addMe = domain.AddItem(ref domainItem);
                                if (addMe <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(addMe), "Moving load", "Moving load on domain have not been added to the table.");
                            }

                            //define path
                            List<RPoint3d> pathRP3d = new List<RPoint3d>();
                            // Path points are converted to AxisVM RPoint3d structs in input order.
                            foreach (Point3d p in movingl.path)
                            {
                                RPoint3d point = new RPoint3d();
                                point.x = p.X;
                                point.y = p.Y;
                                point.z = p.Z;
                                pathRP3d.Add(point);
                            }
                            List<RPoint3d> panelDomainNormalVectors = new List<RPoint3d>();
                            // Only GH_Vector entries in axDomainsOrPanels become normal vectors;
                            // other goo types are ignored.
                            foreach (IGH_Goo p in movingl.axDomainsOrPanels)
                            {
                                if (p is GH_Vector)
                                {
                                    GH_Vector pv = (GH_Vector)p;
                                    RPoint3d point = new RPoint3d();
                                    point.x = pv.Value.X;
                                    point.y = pv.Value.Y;
                                    point.z = pv.Value.Z;
                                    panelDomainNormalVectors.Add(point);
                                }
                            }

                            int setpath = domain.SetPath(pathRP3d.ToArray(), panelDomainNormalVectors.ToArray());
                            if (setpath <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(setpath), "Moving load", "Path of moving load on domain have not been set.");

                            //set other params
                            domain.ConcentratedLoad = movingl.areDomainLoadsConcentrated ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            // The load case, running mode and structure mode are set after the
                            // path. Steps or positions follow before the object is added to
                            // axMovingLoads.
                            domain.LoadCaseId = identifier;
                            domain.RunningMode = movingl.runningMode.t;
                            domain.StructureMode = movingl.structureMode.t;

                            //set steps or custom positions
                            if (movingl.customPositions)
                            {
                                int caposS = domain.SetPositions(movingl.positions.ToArray());
                                if (caposS <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(caposS), "Moving load", "Custom positions for moving load on domain have not been set.");
                            }
                            else
                            {
                                domain.Steps = movingl.stepsOneWay;
                            }

                            //send moving load on domain
                            int createML = axMovingLoads.AddMovingLoadOnDomain(domain);
                            if (createML <= 0) AddError(Converter.GetErrorEnumMember<EMovingLoadError>(createML), "Moving load", "Moving load on domain have not been created.");
                        }
                    }

                    //Surface Edge Load Here
                    foreach (var sloas in item.Value.SEL)
                    {
                        // Surface edge loads need a mesh with surfaces plus intensities. Without
                        // surface ids, a message says whether domains were given instead or
                        // nothing usable was found, and no load is sent.
                        if (sloas.mesh != null && sloas.intensities != null)
                        {
                            List<int> msh = new List<int>();
                            if (sloas.mesh != null)
                            {
                                msh.AddRange(sloas.mesh.axisid_meshSurface);

                                if (sloas.mesh.axisid_meshSurface.Count == 0)
                                {
                                    if (sloas.mesh.axisid_domain.Count > 0) AddError(null, "Surface Edge Load", "Surface Edge Load can not be created on AxMesh_Domains in LC '" + item.Value.lcName + "'. Mesh must be transferred via the AxMesh_Surface input of the sender component.");
                                    else AddError(null, "Surface Edge Load", "Surface Edge Load can not be created in LC '" + item.Value.lcName + "'. No AxMesh_Surface is detected in the provided AxMesh input. Review the data.");
                                }
                            }
                            foreach (int er in msh)
                            {
                                // Only edge slot 1 is filled and marked as loaded, with its
                                // distribution type, system and three intensities, on every
                                // surface of the mesh.
                                RLoadSurfaceEdge x = new RLoadSurfaceEdge();
                                x.SurfaceId = er;
                                x.LoadCaseId = identifier;
                                x.DistributionType1 = sloas.distrType.t;
                                x.System1 = sloas.sys.t;
                                x.EdgeLoaded1 = ELongBoolean.lbTrue;
                                x.qx1 = sloas.intensities.x;
                                x.qy1 = sloas.intensities.y;
                                x.qz1 = sloas.intensities.z;
                                int id = axLoads.AddSurfaceEdge(ref x);
                                if (id <= 0) AddError(Converter.GetErrorEnumMember<ELoadsError>(id), "Loadcase", string.Format("Surface Edge Load(s) have not been created."));
                            }
                        }
                    }
                }
            }

            // Holds only the cases that received a valid id, in input order, reused cases
            // included.
            return loadCasesStacked;
        }

    }
}
