/*
 * Sends the component's support definitions to an AxisVM model through its COM interfaces and
 * records the ids AxisVM returns. DrawSupports handles each support set in three passes. Nodal
 * supports go either node by node with explicit stiffnesses, or in one bulk call with spring,
 * isolator and reference indexes. Line supports are split by shear stiffness into a plain batch
 * and a Pasternak batch, each sent in one bulk call. Surface supports are added one mesh surface
 * or domain at a time as elastic or Pasternak foundations. Failures are reported through AddError
 * and sending carries on, while the AxisVM handles declared below must be assigned before
 * DrawSupports runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using AxisVM;
using System.ComponentModel;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Returns one AxisSupports per input set, in the same order, each built from clones taken
        /// after the AxisVM ids were filled in. Line supports get their axisid written straight
        /// into the caller's lineSupports entries, and the nodal and surface id lists are cleared
        /// and refilled. It dereferences axNodalSupports, axNodesSupports, axMembersSupports,
        /// axSurfaceSupports and axDomainSupports without null checks, so all of them must be set
        /// beforehand.
        /// </summary>
        public List<Structs.AxisSupports> DrawSupports(List<AxisSupports> sup)
        {
            // Output arrays for the bulk calls are declared once and reused for every support set.
            // Each one is only read after its call reports success.
            Array axNodalIDs = null;
            Array axLineIDs = null;
            Array axPasternakIDs = null;

            List<Structs.AxisSupports> axSupports = new List<Structs.AxisSupports>();
            for (int s = 0; s < sup.Count; s++)
            {
                List<Structs.AxisNodalSupport> axNodal = new List<Structs.AxisNodalSupport>();
                List<Structs.AxisLineSupport> axLine = new List<Structs.AxisLineSupport>();
                List<RBulkMemberSupport> list_1 = new List<RBulkMemberSupport>();
                List<RBulkMemberWSSupport> list_2 = new List<RBulkMemberWSSupport>();
                List<Structs.AxisSurfaceSupport> axSurface = new List<Structs.AxisSurfaceSupport>();

                for (int n = 0; n < sup[s].Value.nodalSupports.Count; n++)
                {
                    Structs.AxisNodalSupport supp = sup[s].Value.nodalSupports[n];
                    // Ids from any earlier send are dropped, so the list ends up holding only the
                    // ids returned by this pass.
                    supp.axisid.Clear();

                    // Any positive stiffness component selects the user-defined stiffness path.
                    // For example, z = 1e6 with the rest 0 takes this branch, while all six at
                    // zero or below fall to the spring-parameter bulk path.
                    if (supp.stiffness.x > 0 || supp.stiffness.y > 0 || supp.stiffness.z > 0 || supp.stiffness.xx > 0 || supp.stiffness.yy > 0 || supp.stiffness.zz > 0)
                    {
                        // This path sends linear behaviour: every nonlinearity stays at the enum's
                        // default and every resistance at zero, so only the stiffness values carry
                        // user input.
                        RNonLinearity nonLinearity = new RNonLinearity
                        {
                            x = default(ELineNonLinearity),
                            y = default(ELineNonLinearity),
                            z = default(ELineNonLinearity),
                            xx = default(ELineNonLinearity),
                            yy = default(ELineNonLinearity),
                            zz = default(ELineNonLinearity)
                        };
                        RResistances resistance = new RResistances
                        {
                            x = 0,
                            y = 0,
                            z = 0,
                            xx = 0,
                            yy = 0,
                            zz = 0
                        };
                        RStiffnesses stiffness = new RStiffnesses
                        {
                            x = supp.stiffness.x,
                            y = supp.stiffness.y,
                            z = supp.stiffness.z,
                            xx = supp.stiffness.xx,
                            yy = supp.stiffness.yy,
                            zz = supp.stiffness.zz
                        };

                        // One AddNodalGlobal call per node, each with the same stiffness,
                        // nonlinearity and resistance. A result of zero or below is an error code
                        // and records no id.
                        for (int i = 0; i < supp.point.axisid_point.Count; i++)
                        {
                            int add = axNodalSupports.AddNodalGlobal(ref stiffness, ref nonLinearity, ref resistance, supp.point.axisid_point[i]);
                            if (add <= 0)
                                AddError(Converter.GetErrorEnumMember<ESupportError>(add), "Support", "Node Support(s) with user-defined stiffnesses have not been sent.", "");
                            else
                                supp.axisid.Add(add);

                        }
                    }
                    else
                    {
                        List<RBulkNodalSupportSpringParams> RBulks = new List<RBulkNodalSupportSpringParams>();
                        for (int i = 0; i < supp.point.axisid_point.Count; i++)
                        {
                            // Spring characteristic ids at or below zero are sent as 0. A real
                            // index only goes through if the spring object already carries a
                            // positive axisid from an earlier send.
                            RSpringParamIndexes springChars = new RSpringParamIndexes
                            {
                                x = supp.springChars.scX.axisid > 0 ? supp.springChars.scX.axisid : 0,
                                y = supp.springChars.scY.axisid > 0 ? supp.springChars.scY.axisid : 0,
                                z = supp.springChars.scZ.axisid > 0 ? supp.springChars.scZ.axisid : 0,
                                xx = supp.springChars.scXX.axisid > 0 ? supp.springChars.scXX.axisid : 0,
                                yy = supp.springChars.scYY.axisid > 0 ? supp.springChars.scYY.axisid : 0,
                                zz = supp.springChars.scZZ.axisid > 0 ? supp.springChars.scZZ.axisid : 0

                            };
                            // Each optional link (surfaces, domains, references, member) falls
                            // back to 0 when it is absent or has no id. Only the first AxisVM id
                            // of each linked object is used.
                            RBulkNodalSupportSpringParams RBulk1 = new RBulkNodalSupportSpringParams
                            {
                                SupportType = supp.supportType.t,
                                SpringParamIndexes = springChars,
                                IsolatorParamIndex = supp.isolatorCharID,
                                IsolatorD2 = supp.isolatorD2,
                                NodeId = supp.point.axisid_point[i],
                                SurfaceId1 = supp.surface1 == null || supp.surface1.axisid_meshSurface.Count <= 0 ? 0 : supp.surface1.axisid_meshSurface[0],
                                SurfaceId2 = supp.surface2 == null || supp.surface2.axisid_meshSurface.Count <= 0 ? 0 : supp.surface2.axisid_meshSurface[0],
                                DomainId1 = supp.domain1 == null || supp.domain1.axisid_domain.Count <= 0 ? 0 : supp.domain1.axisid_domain[0],
                                DomainId2 = supp.domain2 == null || supp.domain2.axisid_domain.Count <= 0 ? 0 : supp.domain2.axisid_domain[0],
                                ReferenceId = supp.reference == null || supp.reference.axisid <= 0 ? 0 : supp.reference.axisid,
                                ReferenceIdx = supp.reference == null || supp.reference.axisid <= 0 ? 0 : supp.reference.axisid,
                                ReferenceIdz = supp.referenceZ == null || supp.referenceZ.axisid <= 0 ? 0 : supp.referenceZ.axisid,
                                MemberID = supp.member.axisid_member.Count > 0 ? supp.member.axisid_member[0] : 0,
                            };

                            RBulks.Add(RBulk1);
                        }

                        // All nodes of this support go in a single BulkAdd. A result of zero or
                        // below becomes an ESupportError message and records nothing; otherwise
                        // every returned id is appended in array order.
                        int add2 = axNodesSupports.BulkAdd(RBulks.ToArray(), ref axNodalIDs);
                        if (add2 <= 0)
                            AddError(Converter.GetErrorEnumMember<ESupportError>(add2), "Support", "Node Support(s) have not been sent.", "");
                        else
                        {
                            foreach (int id in axNodalIDs)
                                supp.axisid.Add(id);
                        }
                    }
                    // The clone is added whether or not sending succeeded, so a failed support
                    // appears in the result with an empty or partial id list.
                    axNodal.Add(supp.Clone());
                }

                // LINE SUPPORTS
                axLine = new List<Structs.AxisLineSupport>();
                // Fresh batches are made for each support set: list_1 gathers plain line supports
                // and list_2 Pasternak ones. index_1 and index_2 remember each batch entry's
                // position in lineSupports, so returned ids can be written back to the right
                // input.
                list_1 = new List<RBulkMemberSupport>();
                list_2 = new List<RBulkMemberWSSupport>();
                List<int> index_1 = new List<int>();
                List<int> index_2 = new List<int>();
                for (int i = 0; i < sup[s].Value.lineSupports.Count; i++)
                {
                    Structs.AxisLineSupport lSup = sup[s].Value.lineSupports[i];
                    // -100 marks the support as not sent. It keeps that value if the support is
                    // skipped or its batch returns no id for it, and such supports are left out of
                    // axLine.
                    lSup.axisid = -100;
                    

                    // A shear stiffness of exactly zero picks the plain member support. Any other
                    // value, negative included, goes to the Pasternak batch.
                    if (lSup.shearStiffness == 0)
                    {              
                            RBulkMemberSupport temp = new RBulkMemberSupport();
                            // check only decides whether the entry is sent: each domain raises it,
                            // but a missing line id forces it to -1. For example, two domains and
                            // no line give -1 and the support is skipped, while a line with no
                            // domains gives 0 and the support is sent.
                            int check = 0;
                            if (lSup.domain1.axisid_domain.Count > 0)
                            {
                                temp.DomainId1 = lSup.domain1.axisid_domain[0];
                                check += 1;
                            }
                            if (lSup.domain2.axisid_domain.Count > 0)
                            {
                                temp.DomainId2 = lSup.domain2.axisid_domain[0];
                                check += 1;
                            }
                            if (lSup.line.axisid_line.Count > 0)
                            {
                                temp.MemberID = lSup.line.axisid_member[0];
                            }
                            else
                                check = -1;

                            if (check >= 0)
                            {
                                // The nonlinearity values are converted through int, so their
                                // numbering must match ELineNonLinearity. When isNonlinear is
                                // false, NonLinearity and Resistances keep temp's default values.
                                if (lSup.isNonlinear)
                                {
                                    temp.NonLinearity = new RNonLinearity
                                    {
                                        x = (ELineNonLinearity)(int)lSup.nonlinearity.x,
                                        y = (ELineNonLinearity)(int)lSup.nonlinearity.y,
                                        z = (ELineNonLinearity)(int)lSup.nonlinearity.z,
                                        xx = (ELineNonLinearity)(int)lSup.nonlinearity.xx,
                                        yy = (ELineNonLinearity)(int)lSup.nonlinearity.yy,
                                        zz = (ELineNonLinearity)(int)lSup.nonlinearity.zz,
                                    };

                                    temp.Resistances.x = lSup.resistances.x;
                                    temp.Resistances.y = lSup.resistances.y;
                                    temp.Resistances.z = lSup.resistances.z;
                                    temp.Resistances.xx = lSup.resistances.xx;
                                    temp.Resistances.yy = lSup.resistances.yy;
                                    temp.Resistances.zz = lSup.resistances.zz;

                                }
                                // Stiffnesses are copied whether or not the support is nonlinear.
                                temp.Stiffnesses.x = lSup.stiffness.x;
                                temp.Stiffnesses.y = lSup.stiffness.y;
                                temp.Stiffnesses.z = lSup.stiffness.z;
                                temp.Stiffnesses.xx = lSup.stiffness.xx;
                                temp.Stiffnesses.yy = lSup.stiffness.yy;
                                temp.Stiffnesses.zz = lSup.stiffness.zz;

                                // The reference is optional; a missing reference, or one with no
                                // positive id, is passed as 0.
                                if (lSup.reference != null && lSup.reference.axisid > 0)
                                    temp.ReferenceId = lSup.reference.axisid;
                                else
                                    temp.ReferenceId = 0;

                                temp.SupportType = lSup.type.t;

                                list_1.Add(temp);
                                // index_1 stores the lineSupports position, which drifts from the
                                // list_1 position as soon as an earlier support is skipped.
                                index_1.Add(i);
                            }
                        
                    }
                    else
                    {
                         RBulkMemberWSSupport temp2 = new RBulkMemberWSSupport();
                        // Same mapping as the plain branch, plus the shear stiffness that makes
                        // this a Pasternak support.
                        temp2.ShearStiffness = lSup.shearStiffness;
                        int check = 0;
                            if (lSup.domain1.axisid_domain.Count > 0)
                            {
                                temp2.DomainId1 = lSup.domain1.axisid_domain[0];
                                check += 1;
                            }
                            if (lSup.domain2.axisid_domain.Count > 0)
                            {
                                temp2.DomainId2 = lSup.domain2.axisid_domain[0];
                                check += 1;
                            }
                            if (lSup.line.axisid_line.Count > 0)
                            {
                                temp2.MemberID = lSup.line.axisid_member[0];
                            }
                            else
                                check = -1;

                            // Same rules as the plain branch: skipped without a line id, nonlinear
                            // data only when isNonlinear, reference 0 when absent.
                            if (check >= 0)
                            {
                                if (lSup.isNonlinear)
                                {
                                    temp2.NonLinearity = new RNonLinearity
                                    {
                                        x = (ELineNonLinearity)(int)lSup.nonlinearity.x,
                                        y = (ELineNonLinearity)(int)lSup.nonlinearity.y,
                                        z = (ELineNonLinearity)(int)lSup.nonlinearity.z,
                                        xx = (ELineNonLinearity)(int)lSup.nonlinearity.xx,
                                        yy = (ELineNonLinearity)(int)lSup.nonlinearity.yy,
                                        zz = (ELineNonLinearity)(int)lSup.nonlinearity.zz,
                                    };

                                    temp2.Resistances.x = lSup.resistances.x;
                                    temp2.Resistances.y = lSup.resistances.y;
                                    temp2.Resistances.z = lSup.resistances.z;
                                    temp2.Resistances.xx = lSup.resistances.xx;
                                    temp2.Resistances.yy = lSup.resistances.yy;
                                    temp2.Resistances.zz = lSup.resistances.zz;
                                }
                                temp2.Stiffnesses.x = lSup.stiffness.x;
                                temp2.Stiffnesses.y = lSup.stiffness.y;
                                temp2.Stiffnesses.z = lSup.stiffness.z;
                                temp2.Stiffnesses.xx = lSup.stiffness.xx;
                                temp2.Stiffnesses.yy = lSup.stiffness.yy;
                                temp2.Stiffnesses.zz = lSup.stiffness.zz;

                                if (lSup.reference != null && lSup.reference.axisid > 0)
                                    temp2.ReferenceId = lSup.reference.axisid;

                                else
                                    temp2.ReferenceId = 0;

                                temp2.SupportType = lSup.type.t;

                                list_2.Add(temp2);
                                index_2.Add(i);
                            }
                        
                    }
                }

                // The batch is sent only when it is non-empty. A negative result is reported as an
                // EMembersSupportsError; zero or above counts as success.
                if (list_1.Count > 0)
                {
                    int add = axMembersSupports.BulkAdd(list_1.ToArray(), ref axLineIDs);
                    if (add < 0)
                        AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(add), "Support", "Line Support(s) have not been sent. (Non-pasternak)", "");
                    int axIndex = 0;
                    // Returned ids are matched to index_1 by order. For example, with three line
                    // supports where item 1 had no line, index_1 is [0, 2], and ids [17, 18] set
                    // lineSupports[0].axisid to 17 and lineSupports[2].axisid to 18. The break
                    // ignores any ids beyond index_1.
                    if (add >= 0 && axLineIDs != null)
                        foreach (int id in axLineIDs)
                        {
                            if (axIndex >= index_1.Count)
                                break;
                            // The id is written into the input list before cloning, so the
                            // caller's support object also carries it.
                            sup[s].Value.lineSupports[index_1[axIndex]].axisid = id;
                            axLine.Add(sup[s].Value.lineSupports[index_1[axIndex]].Clone());
                            axIndex++;
                        }
                }
                if (list_2.Count > 0)
                {
                    // Pasternak supports go through BulkAddPasternak with their own id array and
                    // the same success rule as the plain batch.
                    int add2 = axMembersSupports.BulkAddPasternak(list_2.ToArray(), ref axPasternakIDs);
                    if (add2 < 0)
                        AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(add2), "Support", "Line Support(s) have not been sent. (Pasternak)", "");
                    int axIndex = 0;
                    if (add2 >= 0 && axPasternakIDs != null)
                        foreach (int id in axPasternakIDs)
                        {
                            if (axIndex >= index_2.Count)
                                break;
                            sup[s].Value.lineSupports[index_2[axIndex]].axisid = id;
                            // Pasternak clones are appended after all plain ones, so axLine is
                            // grouped by kind rather than kept in input order.
                            axLine.Add(sup[s].Value.lineSupports[index_2[axIndex]].Clone());
                            axIndex++;
                        }

                }

                // surface Supports
                axSurface = new List<Structs.AxisSurfaceSupport>();
                for (int n = 0; n < sup[s].Value.surfaceSupports.Count; n++)
                {
                    Structs.AxisSurfaceSupport supp = sup[s].Value.surfaceSupports[n];
                    // Both id lists are emptied first: axisid_s receives surface foundation ids
                    // and axisid_d receives domain support ids.
                    supp.axisid_d.Clear();
                    supp.axisid_s.Clear();
                    RStiffnessesXYZ st = new RStiffnessesXYZ
                    {
                        x = supp.stiffness.x,
                        y = supp.stiffness.y,
                        z = supp.stiffness.z,
                    };
                    // Nonlinearity and resistance stay at their struct defaults for linear
                    // supports; only stiffness is always filled from the input.
                    RNonLinearityXYZ nl = new RNonLinearityXYZ();
                    if (supp.isNonlinear)
                    {
                        nl.x = (ELineNonLinearity)(int)supp.nonlinearity.x;
                        nl.y = (ELineNonLinearity)(int)supp.nonlinearity.y;
                        nl.z = (ELineNonLinearity)(int)supp.nonlinearity.z;
                    }
                    RResistancesXYZ r = new RResistancesXYZ();
                    if (supp.isNonlinear)
                    {
                        r.x = supp.resistance.x;
                        r.y = supp.resistance.y;
                        r.z = supp.resistance.z;
                    }
                    // Zero shear stiffness gives an elastic foundation; any other value gives a
                    // Pasternak foundation carrying that shear stiffness.
                    if (supp.shearStiffness == 0)
                    {

                        // Each mesh surface id gets its own call. A negative return is cast to
                        // EGeneralError and reported, while zero or above is kept as an id.
                        foreach (int id in supp.mesh.axisid_meshSurface)
                        {
                            int add = axSurfaceSupports.AddSurfaceElasticFoundation(id, st, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)", "");
                            else
                                supp.axisid_s.Add(add);
                        }

                        // Mesh domains and the separate domain list both feed axisid_d, so it
                        // holds the mesh-domain ids first, then the domain ids.
                        foreach (int id in supp.mesh.axisid_domain)
                        {
                            int add = axDomainSupports.AddDomainElasticFoundation(id, st, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)", "");
                            else
                                supp.axisid_d.Add(add);
                        }
                        foreach (int id in supp.domain.axisid_domain)
                        {
                            int add = axDomainSupports.AddDomainElasticFoundation(id, st, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)", "");
                            else
                                supp.axisid_d.Add(add);
                        }


                        // The clone is taken even if some calls failed, and holds only the ids
                        // that succeeded.
                        axSurface.Add(supp.Clone());
                    }
                    else
                    {
                        double shearStiff = supp.shearStiffness;


                        // Same three passes as the elastic branch (mesh surfaces, mesh domains,
                        // domains), each call also given shearStiff.
                        foreach (int id in supp.mesh.axisid_meshSurface)
                        {
                            int add = axSurfaceSupports.AddSurfacePasternakFoundation(id, st, shearStiff, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)", "");
                            else
                                supp.axisid_s.Add(add);
                        }

                        foreach (int id in supp.mesh.axisid_domain)
                        {
                            int add = axDomainSupports.AddDomainPasternakSupport(id, st, shearStiff, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)", "");
                            else
                                supp.axisid_d.Add(add);
                        }
                        foreach (int id in supp.domain.axisid_domain)
                        {
                            int add = axDomainSupports.AddDomainPasternakSupport(id, st, shearStiff, nl, r);
                            if (add < 0)
                                AddError((EGeneralError)add, "Support", "Surface Support(s) have not been set on domains. (Pasternak)", "");
                            else
                                supp.axisid_d.Add(add);
                        }

                        axSurface.Add(supp.Clone());
                    }

                }
                // One result entry per input set, built from this set's nodal, line and surface
                // lists.
                axSupports.Add(new Structs.AxisSupports(axNodal, axLine, axSurface));

            }
            // The returned list has the same length and order as sup.
            return axSupports;
        }

        bool setoutput = false;
        bool isDAnull = true;
        BackgroundWorker bw1 = new BackgroundWorker();
        IGH_DataAccess arg = null;

        bool sendOnlyChanges = false;
        bool initializeOnRequest = true;

        //main
        AxisVMApplication axApp = null;
        /// <summary>
        /// These AxisVM COM handles start null. DrawSupports calls axNodalSupports,
        /// axNodesSupports, axSurfaceSupports and axDomainSupports from this group, plus
        /// axMembersSupports below, so all of them must be assigned before it runs.
        /// </summary>
        AxisVMModels axModels = null;
        AxisVMModel axModel = null;
        AxisVMNodes axNodes = null;
        AxisVMLines axLines = null;
        AxisVMCrossSections axCrossSections = null;
        AxisVMMaterials axMaterials = null;
        AxisVMMembers axMembers = null;
        AxisVMLoads axLoads = null;
        AxisVMLoadCases axLoadcases = null;
        AxisVMNodalSupports axNodalSupports = null;
        AxisVMNodesSupports axNodesSupports = null;
        AxisVMSurfaces axSurfaces = null;
        AxisVMDomains axDomains = null;
        AxisVMCalculation axCalculation = null;
        AxisVMWindows axWindows = null;
        AxisVMLoadGroups axLoadGroups = null;
        AxisVMLoadCombinations axLoadCombinations = null;
        IAxisVMLineSupports axLineSupports = null;
        IAxisVMSurfaceSupports axSurfaceSupports = null;
        IAxisVMDomainSupports axDomainSupports = null;
        IAxisVMLoadPanels axLoadPanels = null;
        IAxisVMRigidBodies axRigidBodies = null;
        IAxisVMReferences axReferences = null;
        AxisVMEdgeConnections axEdgeConnections = null;
        AxisVMDiaphragm axDiaphragms = null;
        AxisVMLinkElements axLinkElements = null;
        AxisVMXLAMpanels axXLAMPanels = null;
        AxisVMSpringParams axSpringParams = null;
        AxisVMWindLoad axWindLoad = null;
        AxisVMSettings axSettings = null;
        AxisVMObjectCreator axObjectCreator = null;
        AxisVMStoreys axStoreys = null;


        //sent objects
        AxisVMMembersSupports axMembersSupports = null;

        List<AXISVMError> errorList = new List<AXISVMError>();
        /// <summary>
        /// The ids and UIDs are kept in parallel lists per geometry kind: points, lines (with an
        /// All variant), mesh surfaces and domains.
        /// </summary>
        List<int> pointIDs = new List<int>();
        List<int> lineIDs = new List<int>();
        List<int> lineIDsAll = new List<int>();
        List<int> meshSurfaceIDs = new List<int>();
        List<int> domainIDs = new List<int>();
        List<int> pointUIDs = new List<int>();
        List<int> lineUIDs = new List<int>();
        List<int> lineUIDsAll = new List<int>();
        List<int> meshSurfaceUIDs = new List<int>();
        List<int> domainUIDs = new List<int>();

        /// <summary>
        /// Per-kind counts plus id and UID lists, with the same split by geometry kind as the lists
        /// above.
        /// </summary>
        int nodeCountInFile = 0;
        int lineCountInFile = 0;
        int surfaceCountInFile = 0;
        int domainCountInFile = 0;
        List<int> pointIDsInFile = new List<int>();
        List<int> lineIDsInFile = new List<int>();
        List<int> surfaceIDsInFile = new List<int>();
        List<int> domainIDsInFile = new List<int>();
        List<int> pointUIDsInFile = new List<int>();
        List<int> lineUIDsInFile = new List<int>();
        List<int> surfaceUIDsInFile = new List<int>();
        List<int> domainUIDsInFile = new List<int>();

        /// <summary>
        /// Sent-object records per kind. supports_sent has the same element type as the list
        /// DrawSupports returns.
        /// </summary>
        List<AxisMember> points_sent = new List<AxisMember>();
        List<AxisMember> lines_sent = new List<AxisMember>();
        List<AxisMember> meshSurfaces_sent = new List<AxisMember>();
        List<AxisMember> meshDomains_sent = new List<AxisMember>();
        List<AxisMember> meshEdges_sent = new List<AxisMember>();
        List<Structs.AxLoadCase> lc_sent = new List<Structs.AxLoadCase>();
        List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
        List<Structs.AxLoadCombination> lco_sent = new List<Structs.AxLoadCombination>();
        List<Structs.AxLoadPanel> lp_sent = new List<Structs.AxLoadPanel>();
        List<AxisMember> domains_sent = new List<AxisMember>();

        List<Structs.AxisSupports> supports_sent = new List<Structs.AxisSupports>();
        List<Structs.AxRigidBody> rigidbodies_sent = new List<Structs.AxRigidBody>();
        List<Structs.AxEdgeConnection> edgeconnections_sent = new List<Structs.AxEdgeConnection>();
        List<Structs.AxDiaphragm> diaphragms_sent = new List<Structs.AxDiaphragm>();
        List<Structs.AxReference> references_sent = new List<Structs.AxReference>();
        List<Structs.AxLink> links_sent = new List<Structs.AxLink>();
        List<Structs.AxSpringCharacteristics> springChars_sent = new List<Structs.AxSpringCharacteristics>();
        List<Structs.AxMeshSettings> meshSettings_sent = new List<Structs.AxMeshSettings>();
        List<Structs.AxStorey> storeys_sent = new List<Structs.AxStorey>();

        /// <summary>
        /// Passes name, nickname, description, category "AXISVM" and subcategory "4. Send" to the
        /// base constructor, in the order Grasshopper uses to place the component on its toolbar.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V7p2()
          : base("GrasshopperToAXISVM-V7p2", "AXISVM",
              "Component for exporting elements to AXISVM",
              "AXISVM", "4. Send")
        { }

        /// <summary>
        /// Grasshopper calls CreateAttributes to fill m_attributes. Setting it to
        /// CustomInputParamFontAttributes gives this component that class's drawing in place of the
        /// default attributes.
        /// </summary>
        public override void CreateAttributes()
            => m_attributes = new CustomInputParamFontAttributes(this);
    }
}
