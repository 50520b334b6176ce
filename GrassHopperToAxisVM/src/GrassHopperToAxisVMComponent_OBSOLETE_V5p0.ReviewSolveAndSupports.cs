/*
 * Gathers AxisVM ids and UIDs from the records of geometry already sent, sends support bundles to
 * AxisVM, removes earlier supports, loads and load cases, and drives the component's solve through
 * the background worker bw1. Each Collect method empties one field list, refills it from the
 * *_sent records and returns that same list, so every caller shares it. DrawSupports writes the
 * ids AxisVM returns into each support's id lists, and DeleteSupportsSent walks lists of the same
 * names in supports_sent. SolveInstance, Bw1_RunWorkerCompleted and the fields setoutput, isDAnull
 * and arg form a loop: start the work, queue the newest request while busy, then re-enter
 * SolveInstance to publish errorList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Documentation;
using Grasshopper.Kernel;
using AxisVM;
using Rhino.Geometry;

using System.Windows;

using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using CheckBox = System.Windows.Forms.CheckBox;
using Keys = System.Windows.Forms.Keys;
using System.ComponentModel;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Flattens every sent point's axisid_point list into pointIDs. The list returned is the
        /// field itself, so a later call overwrites what an earlier caller still holds.
        /// </summary>
        List<int> CollectPointIDs()
        {
            pointIDs.Clear();
            pointIDs.AddRange(points_sent.SelectMany(point => point.axisid_point).ToList());
            return pointIDs;
        }

        /// <summary>
        /// Same as CollectPointIDs but over axisUID_point, filling the pointUIDs field.
        /// </summary>
        List<int> CollectPointUIDs()
        {
            pointUIDs.Clear();
            pointUIDs.AddRange(points_sent.SelectMany(point => point.axisUID_point).ToList());
            return pointUIDs;
        }

        /// <summary>
        /// Only plain lines and mesh edges count here, in that order. Line ids that belong to mesh
        /// surfaces, mesh domains and domains are gathered only by CollectAllLineIDs.
        /// </summary>
        List<int> CollectLineIDs()
        {
            lineIDs.Clear();
            lineIDs.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());
            return lineIDs;
        }

        /// <summary>
        /// Order is lines, mesh surfaces, mesh domains, mesh edges, then domains. Example: lines
        /// with ids [5] and [6,7], no mesh records and one domain with [9] give [5,6,7,9].
        /// </summary>
        List<int> CollectAllLineIDs()
        {
            lineIDsAll.Clear();
            lineIDsAll.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_line).ToList());
            lineIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_line).ToList());
            lineIDsAll.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());
            lineIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisid_line).ToList());
            return lineIDsAll;
        }

        /// <summary>
        /// Lines first, then mesh edges, matching the order of CollectLineIDs.
        /// </summary>
        List<int> CollectLineUIDs()
        {
            lineUIDs.Clear();
            lineUIDs.AddRange(lines_sent.SelectMany(line => line.axisUID_line).ToList());
            lineUIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisUID_line).ToList());
            return lineUIDs;
        }

        /// <summary>
        /// Starts from the lineUIDs field as it stands rather than re-reading lines_sent, so
        /// CollectLineUIDs must run first or this list starts with old or empty line UIDs. The
        /// order is lines and mesh edges, then mesh surfaces, mesh domains and domains.
        /// </summary>
        List<int> CollectAllLineUIDs()
        {
            lineUIDsAll.Clear();
            lineUIDsAll.AddRange(lineUIDs);
            lineUIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_line).ToList());
            lineUIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisUID_line).ToList());
            lineUIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisUID_line).ToList());
            return lineUIDsAll;
        }

        /// <summary>
        /// Flattens the AxisVM surface ids of every sent mesh surface into the meshSurfaceIDs
        /// field.
        /// </summary>
        List<int> CollectMeshSurfaceIDs()
        {
            meshSurfaceIDs.Clear();
            meshSurfaceIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_meshSurface).ToList());
            return meshSurfaceIDs;
        }

        /// <summary>
        /// UID counterpart of CollectMeshSurfaceIDs, filling meshSurfaceUIDs.
        /// </summary>
        List<int> CollectMeshSurfaceUIDs()
        {
            meshSurfaceUIDs.Clear();
            meshSurfaceUIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_meshSurface).ToList());
            return meshSurfaceUIDs;
        }

        /// <summary>
        /// Domains created for meshes come first, then plain domains.
        /// </summary>
        List<int> CollectDomainIDs()
        {
            domainIDs.Clear();
            domainIDs.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_domain).ToList());
            domainIDs.AddRange(domains_sent.SelectMany(domain => domain.axisid_domain).ToList());
            return domainIDs;
        }

        /// <summary>
        /// Same order as CollectDomainIDs: mesh domains, then plain domains.
        /// </summary>
        List<int> CollectDomainUIDs()
        {
            domainUIDs.Clear();
            domainUIDs.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisUID_domain).ToList());
            domainUIDs.AddRange(domains_sent.SelectMany(domain => domain.axisUID_domain).ToList());
            return domainUIDs;
        }

        /// <summary>
        /// Deletes the supports of every bundle sent, together and from the highest index down, as
        /// each deletion shifts those above it.
        /// </summary>
        void DeleteSupportsSent()
        {
            // A nodal support holds one id per AxisVM node its point was sent as, hence the second
            // SelectMany. A line support holds a single axisid.
            foreach (int axisid in supports_sent.SelectMany(x => x.nodalSupports).SelectMany(x => x.axisid).OrderByDescending(x => x))
                axNodalSupports.Delete(axisid);
            foreach (int axisid in supports_sent.SelectMany(x => x.lineSupports).Select(x => x.axisid).OrderByDescending(x => x))
                axLineSupports.Delete(axisid);
            // Surface supports keep mesh-surface support ids in axisid_s and domain support ids in
            // axisid_d. Each list is removed through its own AxisVM collection.
            foreach (int axisid in supports_sent.SelectMany(x => x.surfaceSupports).SelectMany(x => x.axisid_s).OrderByDescending(x => x))
                axSurfaceSupports.Delete(axisid);
            foreach (int axisid in supports_sent.SelectMany(x => x.surfaceSupports).SelectMany(x => x.axisid_d).OrderByDescending(x => x))
                axDomainSupports.Delete(axisid);
            // Emptied afterwards so a second call does not try to delete the same ids again.
            supports_sent.Clear();
        }

        /// <summary>
        /// Walks lc_sent from the last entry to the first. It clears each load case's loads, then
        /// deletes the case itself unless it is named ST1; that case is kept but left without
        /// loads. Failures are reported through AddError and do not stop the loop. lc_sent itself
        /// is not changed here.
        /// </summary>
        private void DeleteLoadsAndLoadcases()
        {
            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                int err = axLoadcases.DeleteAllLoadsFromLoadCase(lc_sent[i].axisid);
                // A return of zero or below counts as failure and is mapped to an ELoadCasesError
                // member for the message.
                if (err <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadCasesError>(err), "Loadcase", "Some loads have not been deleted from the loadcase " + lc_sent[i].lcName + ".", "");
                if (lc_sent[i].lcName != "ST1")//hardcoded loadcase.
                {
                    // The case is removed only after its loads, so the load deletion above always
                    // runs first for every entry.
                    err = axLoadcases.Delete_V153(lc_sent[i].axisid, AxisVM.ELongBoolean.lbFalse, AxisVM.ELongBoolean.lbFalse);
                    if (err <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELoadCasesError>(err), "Loadcase", "Deletion of the loadcase " + lc_sent[i].lcName + " failed.", "");
                }
            }

        }

        /// <summary>
        /// Runs when bw1 finishes. If isDAnull is false, SolveInstance was called while the worker
        /// was busy, so the worker restarts at once with the stored arg and the flag goes back to
        /// true. Otherwise setoutput is raised and SolveInstance is re-entered with arg, so its
        /// first branch publishes errorList.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isDAnull)
            {
                // Only the newest queued request survives. Several calls during one run each
                // overwrite arg, yet they lead to a single rerun.
                bw1.RunWorkerAsync(arg);
                isDAnull = true;
            }
            else
            {
                setoutput = true;
                SolveInstance(arg);
            }
        }

        /// <summary>
        /// Three cases: publish results after the worker is done, start the worker when it is idle,
        /// or queue the request when it is busy.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput)
            {
                // Reached with setoutput true only through Bw1_RunWorkerCompleted. Downstream
                // objects are expired so they pick up the new errorList.
                ExpireDownStreamObjects();
                DA.SetDataList(0, errorList);
                // NewSolution(false) asks the canvas document to solve again without expiring
                // every object. setoutput is reset afterwards so the next call starts new work
                // instead of publishing again.
                Grasshopper.Instances.ActiveCanvas.Document.NewSolution(false);
                setoutput = false;
            }
            else if (!bw1.IsBusy)
            {
                // DA is kept in arg so the completion handler can re-enter SolveInstance with it.
                // isDAnull set to true marks that nothing is queued yet.
                bw1.RunWorkerAsync(DA);
                arg = DA;
                isDAnull = true;
            }
            else
            {
                // While busy, only the newest request is kept. isDAnull set to false tells the
                // completion handler to run the worker once more.
                arg = DA;
                isDAnull = false;
            }
        }

        /// <summary>
        /// Sends each support bundle in sup to AxisVM and returns one new bundle per input, in the
        /// same order. Each returned bundle holds the supports that were kept, with the ids AxisVM
        /// returned written into their id lists. Nodal and surface supports go one call at a time.
        /// Line supports are gathered and sent in two bulk calls per bundle.
        /// </summary>
        public List<Structs.AxisSupports_OBSOLETE_V5p0> DrawSupports(List<AxisSupports_OBSOLETE_V5p0> sup)
        {
            // Out arrays for the two bulk line-support calls. They are declared outside the bundle
            // loop, so every bundle reuses them.
            Array line_axisid_out = default;
            Array sur_axisid_out = default;
            List<Structs.AxisSupports_OBSOLETE_V5p0> GLsupports = new List<Structs.AxisSupports_OBSOLETE_V5p0>();

            for (int j = 0; j < sup.Count; j++)
            {
                List<Structs.AxisNodalSupport_OBSOLETE_V5p0> newNodalSupportsLocal = new List<Structs.AxisNodalSupport_OBSOLETE_V5p0>();

                for (int i = 0; i < sup[j].Value.nodalSupports.Count; i++)
                {
                    Structs.AxisNodalSupport_OBSOLETE_V5p0 nodSup_tmp = sup[j].Value.nodalSupports[i];
                    // A nodal support whose six stiffness components are all zero is skipped and
                    // does not appear in the result.
                    if (nodSup_tmp.stiffness.x != 0 || nodSup_tmp.stiffness.y != 0 || nodSup_tmp.stiffness.z != 0
                        || nodSup_tmp.stiffness.xx != 0 || nodSup_tmp.stiffness.yy != 0 || nodSup_tmp.stiffness.zz != 0)
                    {
                        //Initializing the nodal support
                        RNonLinearity NLsupport = new RNonLinearity();
                        // Every direction gets tension-and-compression behaviour, and below, zero
                        // resistance. Only the stiffnesses come from the input.
                        NLsupport.x = ELineNonLinearity.lnlTensionAndCompression;
                        NLsupport.y = ELineNonLinearity.lnlTensionAndCompression;
                        NLsupport.z = ELineNonLinearity.lnlTensionAndCompression;
                        NLsupport.xx = ELineNonLinearity.lnlTensionAndCompression;
                        NLsupport.yy = ELineNonLinearity.lnlTensionAndCompression;
                        NLsupport.zz = ELineNonLinearity.lnlTensionAndCompression;

                        RResistances resistanceValue = new RResistances();
                        resistanceValue.x = 0.0;
                        resistanceValue.y = 0.0;
                        resistanceValue.z = 0.0;
                        resistanceValue.xx = 0.0;
                        resistanceValue.yy = 0.0;
                        resistanceValue.zz = 0.0;

                        RStiffnesses stiffnessValue = new RStiffnesses();
                        stiffnessValue.x = nodSup_tmp.stiffness.x;
                        stiffnessValue.y = nodSup_tmp.stiffness.y;
                        stiffnessValue.z = nodSup_tmp.stiffness.z;
                        stiffnessValue.xx = nodSup_tmp.stiffness.xx;
                        stiffnessValue.yy = nodSup_tmp.stiffness.yy;
                        stiffnessValue.zz = nodSup_tmp.stiffness.zz;

                        // One AxisVM nodal support is added per node id of the point. A point with
                        // no ids gets none, but its support is still kept in the result.
                        for (int k = 0; k < nodSup_tmp.point.axisid_point.Count; k++)
                        {
                            int err = axNodalSupports.AddNodalGlobal( ref stiffnessValue,
                            ref NLsupport,
                            ref resistanceValue,
                            nodSup_tmp.point.axisid_point[k]
                            );
                            // A return of zero or below is reported as an ESupportError member.
                            if (err <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ESupportError>(err), "Support", "Node Support(s) have not been sent.", "");
                            nodSup_tmp.axisid.Add(err);


                        }
                        newNodalSupportsLocal.Add(nodSup_tmp.Clone());
                    }
                }


                List<Structs.AxisLineSupport_OBSOLETE_V5p0> newLineSupportLocal = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();
                // Supports are split by shear stiffness: zero goes into the plain bulk list,
                // anything else into the Pasternak list. The matching sent* lists keep the source
                // supports in the same order, so returned ids can be matched back by position.
                List<RBulkLineSupport> bulkNonPasternakLine = new List<RBulkLineSupport>();
                List<RBulkWSLineSupport> bulkPasternakLine = new List<RBulkWSLineSupport>();
                List<Structs.AxisLineSupport_OBSOLETE_V5p0> sentNonPasternakLine = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();
                List<Structs.AxisLineSupport_OBSOLETE_V5p0> sentPasternakLine = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();
                for (int i = 0; i < sup[j].Value.lineSupports.Count; i++)
                {
                    Structs.AxisLineSupport_OBSOLETE_V5p0 linSup_tmp = sup[j].Value.lineSupports[i];
                    //Line supports are sent in bulk, not 1 by 1.
                    if (linSup_tmp.shearStiffness == 0)
                    {
                        RBulkLineSupport lineSup = new RBulkLineSupport();

                        // kkk counts the domains found, but only its becoming -1 matters. A
                        // support whose line has no AxisVM id is skipped, while one with a line
                        // and no domains is still sent.
                        int kkk = 0;
                        if (linSup_tmp.domain1.axisid_domain.Count > 0)
                        {
                            // Only the first AxisVM id of each domain and of the line is used.
                            lineSup.DomainId1 = linSup_tmp.domain1.axisid_domain[0];
                            kkk++;
                        }

                        if (linSup_tmp.domain2.axisid_domain.Count > 0)
                        {
                            lineSup.DomainId2 = linSup_tmp.domain2.axisid_domain[0];
                            kkk++;
                        }

                        if (linSup_tmp.line.axisid_line.Count > 0)
                            lineSup.LineId = linSup_tmp.line.axisid_line[0];
                        else kkk = -1;

                        if (kkk < 0) continue;

                        // Without isNonlinear, NonLinearity and Resistances stay as the new
                        // RBulkLineSupport set them; only stiffnesses are always copied.
                        if (linSup_tmp.isNonlinear)
                        {
                            lineSup.NonLinearity = new RNonLinearity();
                            lineSup.NonLinearity.x = (ELineNonLinearity)linSup_tmp.nonlinearity.x;
                            lineSup.NonLinearity.y = (ELineNonLinearity)linSup_tmp.nonlinearity.y;
                            lineSup.NonLinearity.z = (ELineNonLinearity)linSup_tmp.nonlinearity.z;
                            lineSup.NonLinearity.xx = (ELineNonLinearity)linSup_tmp.nonlinearity.xx;
                            lineSup.NonLinearity.yy = (ELineNonLinearity)linSup_tmp.nonlinearity.yy;
                            lineSup.NonLinearity.zz = (ELineNonLinearity)linSup_tmp.nonlinearity.zz;

                            lineSup.Resistances.x = linSup_tmp.resistances.x;
                            lineSup.Resistances.y = linSup_tmp.resistances.y;
                            lineSup.Resistances.z = linSup_tmp.resistances.z;
                            lineSup.Resistances.xx = linSup_tmp.resistances.xx;
                            lineSup.Resistances.yy = linSup_tmp.resistances.yy;
                            lineSup.Resistances.zz = linSup_tmp.resistances.zz;
                        }

                        lineSup.Stiffnesses.x = linSup_tmp.stiffness.x;
                        lineSup.Stiffnesses.y = linSup_tmp.stiffness.y;
                        lineSup.Stiffnesses.z = linSup_tmp.stiffness.z;
                        lineSup.Stiffnesses.xx = linSup_tmp.stiffness.xx;
                        lineSup.Stiffnesses.yy = linSup_tmp.stiffness.yy;
                        lineSup.Stiffnesses.zz = linSup_tmp.stiffness.zz;

                        lineSup.ReferenceId = linSup_tmp.referenceId;
                        lineSup.SupportType = linSup_tmp.type.t;
                        bulkNonPasternakLine.Add(lineSup);
                        sentNonPasternakLine.Add(linSup_tmp);
                    }
                    else
                    {
                        // Built like the plain branch, plus the shear stiffness that makes it a
                        // Pasternak support.
                        RBulkWSLineSupport lineSup = new RBulkWSLineSupport();
                        lineSup.ShearStiffness = linSup_tmp.shearStiffness;
                        int kkk = 0;
                        if (linSup_tmp.domain1.axisid_domain.Count > 0)
                        {
                            lineSup.DomainId1 = linSup_tmp.domain1.axisid_domain[0];
                            kkk++;
                        }

                        if (linSup_tmp.domain2.axisid_domain.Count > 0)
                        {
                            lineSup.DomainId2 = linSup_tmp.domain2.axisid_domain[0];
                            kkk++;
                        }

                        if (linSup_tmp.line.axisid_line.Count > 0)
                            lineSup.LineId = linSup_tmp.line.axisid_line[0];
                        else kkk = -1;

                        // Same skip rule as the plain branch: a support with no line id is not
                        // sent.
                        if (kkk < 0) continue;

                        if (linSup_tmp.isNonlinear)
                        {
                            lineSup.NonLinearity = new RNonLinearity();
                            lineSup.NonLinearity.x = (ELineNonLinearity)linSup_tmp.nonlinearity.x;
                            lineSup.NonLinearity.y = (ELineNonLinearity)linSup_tmp.nonlinearity.y;
                            lineSup.NonLinearity.z = (ELineNonLinearity)linSup_tmp.nonlinearity.z;
                            lineSup.NonLinearity.xx = (ELineNonLinearity)linSup_tmp.nonlinearity.xx;
                            lineSup.NonLinearity.yy = (ELineNonLinearity)linSup_tmp.nonlinearity.yy;
                            lineSup.NonLinearity.zz = (ELineNonLinearity)linSup_tmp.nonlinearity.zz;

                            lineSup.Resistances.x = linSup_tmp.resistances.x;
                            lineSup.Resistances.y = linSup_tmp.resistances.y;
                            lineSup.Resistances.z = linSup_tmp.resistances.z;
                            lineSup.Resistances.xx = linSup_tmp.resistances.xx;
                            lineSup.Resistances.yy = linSup_tmp.resistances.yy;
                            lineSup.Resistances.zz = linSup_tmp.resistances.zz;
                        }

                        lineSup.Stiffnesses.x = linSup_tmp.stiffness.x;
                        lineSup.Stiffnesses.y = linSup_tmp.stiffness.y;
                        lineSup.Stiffnesses.z = linSup_tmp.stiffness.z;
                        lineSup.Stiffnesses.xx = linSup_tmp.stiffness.xx;
                        lineSup.Stiffnesses.yy = linSup_tmp.stiffness.yy;
                        lineSup.Stiffnesses.zz = linSup_tmp.stiffness.zz;

                        lineSup.ReferenceId = linSup_tmp.referenceId;
                        lineSup.SupportType = linSup_tmp.type.t;
                        bulkPasternakLine.Add(lineSup);
                        sentPasternakLine.Add(linSup_tmp);
                    }
                }
                // Both bulk calls run for every bundle, even when a list is empty. Only a negative
                // return counts as failure here, unlike the nodal check.
                int err1 = axLineSupports.BulkAdd(bulkNonPasternakLine.ToArray(), ref line_axisid_out);
                if (err1 < 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineSupportsError>(err1), "Support", "Line Support(s) have not been sent. (Non-pasternak)", "");
                int err2 = axLineSupports.BulkAddPasternak(bulkPasternakLine.ToArray(), ref sur_axisid_out);
                if (err2 < 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineSupportsError>(err2), "Support", "Line Support(s) have not been sent. (Pasternak)", "");

                // Returned ids are paired with the sent supports by position, stopping when either
                // runs out. Example: three supports sent and ids [41,42,43] returned give axisid
                // 41, 42 and 43 in order. If only two ids came back, the third support is left out
                // of the result.
                int iterator = 0;
                if (line_axisid_out != null)
                {
                    foreach (int axissid in line_axisid_out)
                    {
                        if (iterator >= sentNonPasternakLine.Count) break;
                        sentNonPasternakLine[iterator].axisid = axissid;
                        newLineSupportLocal.Add(sentNonPasternakLine[iterator]);
                        iterator++;
                    }
                }
                // Pasternak supports are appended after the plain ones in newLineSupportLocal.
                // When both kinds are mixed, the result order therefore differs from the input
                // order.
                iterator = 0;
                if (sur_axisid_out != null)
                {
                    foreach (int axissid in sur_axisid_out)
                    {
                        if (iterator >= sentPasternakLine.Count) break;
                        sentPasternakLine[iterator].axisid = axissid;
                        newLineSupportLocal.Add(sentPasternakLine[iterator]);
                        iterator++;
                    }
                }


                List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0> newSurfaceSupportsLocal = new List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0>();
                for (int i = 0; i < sup[j].Value.surfaceSupports.Count; i++)
                {
                    Structs.AxisSurfaceSupport_OBSOLETE_V5p0 surSup_tmp = sup[j].Value.surfaceSupports[i];

                    //Initialize members for API functions
                    RStiffnessesXYZ stiffnessXYZ = new RStiffnessesXYZ();
                    // Surface supports use only x, y and z components. Nonlinearity and resistance
                    // are filled only when isNonlinear is set; otherwise they stay as newly
                    // created.
                    stiffnessXYZ.x = surSup_tmp.stiffness.x;
                    stiffnessXYZ.y = surSup_tmp.stiffness.y;
                    stiffnessXYZ.z = surSup_tmp.stiffness.z;

                    RNonLinearityXYZ nonLinearityXYZ_tmp = new RNonLinearityXYZ();
                    RResistancesXYZ resistanceValue = new RResistancesXYZ();
                    if (surSup_tmp.isNonlinear)
                    {
                        nonLinearityXYZ_tmp.x = (ELineNonLinearity)surSup_tmp.nonlinearity.x;
                        nonLinearityXYZ_tmp.y = (ELineNonLinearity)surSup_tmp.nonlinearity.y;
                        nonLinearityXYZ_tmp.z = (ELineNonLinearity)surSup_tmp.nonlinearity.z;

                        resistanceValue.x = surSup_tmp.resistance.x;
                        resistanceValue.y = surSup_tmp.resistance.y;
                        resistanceValue.z = surSup_tmp.resistance.z;
                    }

                    // Zero shear stiffness selects elastic foundations and any other value selects
                    // Pasternak ones. Both branches apply the support to every mesh-surface id of
                    // its mesh, every domain id of its mesh and every domain id of its domain.
                    if (surSup_tmp.shearStiffness == 0)
                    {
                        foreach (int id in surSup_tmp.mesh.axisid_meshSurface)
                        {
                            int err = axSurfaceSupports.AddSurfaceElasticFoundation(
                                id,
                                ref stiffnessXYZ,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            // Negative returns are reported as EGeneralError and not recorded.
                            // Non-negative ones go into axisid_s, the list DeleteSupportsSent uses
                            // for surface supports.
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)", "");
                            else surSup_tmp.axisid_s.Add(err);
                        }
                        // Domain supports coming from the mesh and from the domain both go into
                        // axisid_d.
                        foreach (int id in surSup_tmp.mesh.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainElasticFoundation(
                                id,
                                ref stiffnessXYZ,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)", "");
                            else surSup_tmp.axisid_d.Add(err);
                        }
                        foreach (int id in surSup_tmp.domain.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainElasticFoundation(
                                id,
                                ref stiffnessXYZ,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)", "");
                            else surSup_tmp.axisid_d.Add(err);
                        }
                        

                        // The support is kept in the result even if every call failed; its id
                        // lists then gain nothing.
                        newSurfaceSupportsLocal.Add(surSup_tmp);
                    }
                    else
                    {
                        //initialize shear stiffness
                        double shearStif_tmp = surSup_tmp.shearStiffness;
                        // The same shear stiffness is passed to all three kinds of Pasternak call
                        // for this support.
                        foreach (int id in surSup_tmp.mesh.axisid_meshSurface)
                        {
                            int err = axSurfaceSupports.AddSurfacePasternakFoundation(
                                id,
                                ref stiffnessXYZ,
                                shearStif_tmp,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            // Same recording rule as the elastic branch: negative returns are
                            // reported, others go into axisid_s.
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)", "");
                            else surSup_tmp.axisid_s.Add(err);
                        }
                        foreach (int id in surSup_tmp.mesh.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainPasternakSupport(
                                id,
                                ref stiffnessXYZ,
                                shearStif_tmp,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            // Negative returns are reported; non-negative ones go into axisid_d,
                            // the same as for the domains below.
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)", "");
                            else surSup_tmp.axisid_d.Add(err);
                        }
                        foreach (int id in surSup_tmp.domain.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainPasternakSupport(
                                id,
                                ref stiffnessXYZ,
                                shearStif_tmp,
                                ref nonLinearityXYZ_tmp,
                                ref resistanceValue
                                );
                            if (err < 0) AddError((AxisVM.EGeneralError)err, "Support", "Surface Support(s) have not been set on domains. (Pasternak)", "");
                            else surSup_tmp.axisid_d.Add(err);
                        }
                        // Kept whether or not the calls succeeded, matching the elastic branch.
                        newSurfaceSupportsLocal.Add(surSup_tmp);
                    }


                }
                // One output bundle is added per input bundle, so indices of sup and of the result
                // line up.
                GLsupports.Add(new Structs.AxisSupports_OBSOLETE_V5p0(newNodalSupportsLocal, newLineSupportLocal, newSurfaceSupportsLocal));

            }
            return GLsupports;
        }
    }
}
