/*
 * Gathers the AxisVM ids and UIDs of sent geometry into shared list fields, removes supports and
 * load cases sent earlier, runs the solve on the background worker bw1, and creates supports in
 * AxisVM from support bundles. A solve goes through SolveInstance, which starts bw1 or records a
 * pending request. Bw1_RunWorkerCompleted then either reruns bw1 once with the latest request or
 * calls SolveInstance again with setoutput set, so errorList gets published. DrawSupports writes
 * the returned AxisVM ids into the axisid, axisid_s and axisid_d fields, and DeleteSupportsSent
 * later reads those same fields from supports_sent to delete them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;
using AxisVM;
using Grasshopper;
using System.ComponentModel;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        /// <summary>
        /// Clears the shared pointIDs field and refills it with every AxisVM id of every sent
        /// point, flattened in send order. The list returned is the field itself, so a later call
        /// overwrites what an earlier caller holds.
        /// </summary>
        List<int> CollectPointIDs()
        {
            //collect point ids
            pointIDs.Clear();
            pointIDs.AddRange(points_sent.SelectMany(point => point.axisid_point).ToList());
            return pointIDs;
        }
        /// <summary>
        /// Same pattern as CollectPointIDs, filling pointUIDs with the UIDs of the sent points.
        /// </summary>
        List<int> CollectPointUIDs()
        {
            //collect point UIDs
            pointUIDs.Clear();
            pointUIDs.AddRange(points_sent.SelectMany(point => point.axisUID_point).ToList());
            return pointUIDs;
        }
        /// <summary>
        /// Ids of lines_sent first, then of mesh edge lines. Lines bounding mesh surfaces, mesh
        /// domains or domains are left out here; CollectAllLineIDs includes them.
        /// </summary>
        List<int> CollectLineIDs()
        {
            //collect line ids
            lineIDs.Clear();
            lineIDs.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());
            return lineIDs;
        }
        List<int> CollectAllLineIDs()
        {
            // Rebuilt straight from the sent collections, not from lineIDs, so it works whether or
            // not CollectLineIDs has run.
            lineIDsAll.Clear();
            lineIDsAll.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());       // from guideline[axisvmlines]
            lineIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_line).ToList()); // from createMeshSurface (lines forming the edge)
            lineIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_line).ToList()); // from createMeshDomain (lines forming the edge)
            lineIDsAll.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList()); // from createMeshEdge (meshlinears)
            lineIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisid_line).ToList()); // from create AxisVM domain
            return lineIDsAll;
        }
        /// <summary>
        /// UIDs of the same two sources as CollectLineIDs, in the same order: lines first, then
        /// mesh edges.
        /// </summary>
        List<int> CollectLineUIDs()
        {
            //collect line UIDs
            lineUIDs.Clear();
            lineUIDs.AddRange(lines_sent.SelectMany(line => line.axisUID_line).ToList());
            lineUIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisUID_line).ToList());
            return lineUIDs;
        }
        List<int> CollectAllLineUIDs()
        {            
            lineUIDsAll.Clear();
            // Copies the current lineUIDs field instead of recomputing it, so CollectLineUIDs must
            // run first. Mesh edge UIDs therefore come before the mesh surface lines. In
            // CollectAllLineIDs, mesh edge ids come after the mesh domain lines, so the two lists
            // do not correspond by index.
            lineUIDsAll.AddRange(lineUIDs); // from guideline[axisvmlines]
            lineUIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_line).ToList()); // from createMeshSurface (lines forming the edge)
            lineUIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisUID_line).ToList()); // from createMeshDomain (lines forming the edge)
            lineUIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisUID_line).ToList()); // from create AxisVM domain
            return lineUIDsAll;
        }
        List<int> CollectMeshSurfaceIDs()
        {
            // Clears and refills meshSurfaceIDs with the element ids of every sent mesh surface.
            meshSurfaceIDs.Clear();
            meshSurfaceIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_meshSurface).ToList());
            return meshSurfaceIDs;
        }
        List<int> CollectMeshSurfaceUIDs()
        {
            // Clears and refills meshSurfaceUIDs in the same order as CollectMeshSurfaceIDs.
            meshSurfaceUIDs.Clear();
            meshSurfaceUIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_meshSurface).ToList());
            return meshSurfaceUIDs;
        }
        List<int> CollectDomainIDs()
        {
            // Domain ids of mesh domains first, then those of plain AxisVM domains.
            domainIDs.Clear();
            domainIDs.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_domain).ToList());
            domainIDs.AddRange(domains_sent.SelectMany(domain => domain.axisid_domain).ToList());
            return domainIDs;
        }
        List<int> CollectDomainUIDs()
        {
            // UIDs in the same source order as CollectDomainIDs: mesh domains, then domains.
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
            // A nodal support holds one id per node, so both levels are flattened; a line support
            // holds a single id, hence Select. For example, ids {4, 9, 6} are deleted as 9, 6, 4.
            foreach (int axisid in supports_sent.SelectMany(x => x.nodalSupports).SelectMany(x => x.axisid).OrderByDescending(x => x))
                axNodalSupports.Delete(axisid);
            foreach (int axisid in supports_sent.SelectMany(x => x.lineSupports).Select(x => x.axisid).OrderByDescending(x => x))
                axLineSupports.Delete(axisid);
            // Surface supports keep surface-element support ids in axisid_s and domain support ids
            // in axisid_d. These live in two separate AxisVM collections and are deleted in two
            // passes.
            foreach (int axisid in supports_sent.SelectMany(x => x.surfaceSupports).SelectMany(x => x.axisid_s).OrderByDescending(x => x))
                axSurfaceSupports.Delete(axisid);
            foreach (int axisid in supports_sent.SelectMany(x => x.surfaceSupports).SelectMany(x => x.axisid_d).OrderByDescending(x => x))
                axDomainSupports.Delete(axisid);
            // Emptied so that a second call does not try to delete ids that are already gone.
            supports_sent.Clear();
        }

        /// <summary>
        /// Walks lc_sent from the last entry to the first. Each load case is emptied, then deleted.
        /// A return value at or below zero is reported through AddError and the loop carries on.
        /// lc_sent itself is left unchanged.
        /// </summary>
        void DeleteLoadsAndLoadcases()
        {
            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                int err = axLoadcases.DeleteAllLoadsFromLoadCase(lc_sent[i].axisid);
                if (err <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(err), "Loadcase", "Some loads have not been deleted from the loadcase " + lc_sent[i].lcName + ".", "");
                // The load case named "ST1" is only emptied and kept; every other load case is
                // also deleted.
                if (lc_sent[i].lcName != "ST1")
                {
                    int err2 = axLoadcases.Delete_V153(lc_sent[i].axisid, ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                    if (err2 <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(err2), "Loadcase", "Deletion of the loadcase " + lc_sent[i].lcName + " failed.", "");
                }
            }
        }
        /// <summary>
        /// Runs when bw1 finishes. If isDAnull is false, SolveInstance was called while the worker
        /// was busy, so the worker is started once more with the latest stored arg. Otherwise
        /// nothing is pending and the results are published. Trace: request A starts bw1, B and C
        /// arrive while it is busy and leave arg = C, the first completion reruns with C, and the
        /// second completion publishes.
        /// </summary>
        void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (isDAnull == false)
            {
                bw1.RunWorkerAsync(arg);
                isDAnull = true;
            }
            else
            {
                // setoutput makes the direct SolveInstance call take the output branch instead of
                // starting another run.
                setoutput = true;
                SolveInstance(arg);
            }
        }
        
        /// <summary>
        /// Works in two phases. A normal call starts or queues background work; a call made with
        /// setoutput set publishes the collected errors.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput)
            {
                // Marks downstream objects expired, writes errorList to output 0 and schedules a
                // new solution of the canvas document, so consumers pick up the errors gathered in
                // the background. setoutput is then reset so the next call starts work again.
                this.ExpireDownStreamObjects();
                DA.SetDataList(0, errorList);
                Instances.ActiveCanvas.Document.NewSolution(false);

                setoutput = false;
            }
            else
            {
                // When bw1 is idle, DA is handed to the worker and also kept in arg. isDAnull =
                // true records that no rerun is pending.
                if (!bw1.IsBusy) //not busy
                {
                    bw1.RunWorkerAsync(DA);
                    this.arg = DA;
                    this.isDAnull = true;
                }
                else // busy
                {
                    // Only the most recent access object is kept, so any number of calls during
                    // one run collapse into a single rerun.
                    this.arg = DA;
                    this.isDAnull = false;
                }
            }
        }

        /// <summary>
        /// For each bundle in sup, creates its nodal, line and surface supports in AxisVM. Returns
        /// one new bundle per input bundle, in the same order, holding the supports created along
        /// with the ids AxisVM returned for them. A bundle whose supports were all skipped still
        /// yields an entry, with empty lists.
        /// </summary>
        public List<Structs.AxisSupports_OBSOLETE_V5p0> DrawSupports(List<AxisSupports_OBSOLETE_V5p0> sup)
        {
            // id and id_ws receive the id arrays of the two bulk line-support calls. They are
            // declared once, outside the bundle loop, and passed by ref to every bundle's calls.
            Array id = null;
            Array id_ws = null;
            List<Structs.AxisSupports_OBSOLETE_V5p0> outputSups = new List<Structs.AxisSupports_OBSOLETE_V5p0>();
            for (int i = 0; i < sup.Count; i++)
            {
                List<Structs.AxisNodalSupport_OBSOLETE_V5p0> createdSupportsNodal = new List<Structs.AxisNodalSupport_OBSOLETE_V5p0>();   //generated supports by the script
                List<Structs.AxisLineSupport_OBSOLETE_V5p0> createdSupportsLine = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();       //generated supports by the script
                List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0> createdSupportsSurf = new List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0>(); //generated supports by the script


                // create node supports
                for (int j = 0; j < sup[i].Value.nodalSupports.Count; j++) // for each support
                {
                    Structs.AxisNodalSupport_OBSOLETE_V5p0 axNodalSup = sup[i].Value.nodalSupports[j];
                    // A node with all six stiffness components zero is treated as free. It is
                    // skipped, sends nothing and does not appear in the output.
                    if (axNodalSup.stiffness.x == 0 &&
                        axNodalSup.stiffness.y == 0 &&
                        axNodalSup.stiffness.z == 0 &&
                        axNodalSup.stiffness.xx == 0 &&
                        axNodalSup.stiffness.yy == 0 &&
                        axNodalSup.stiffness.zz == 0) continue; //free node

                    // Nodal supports always get tension-and-compression behaviour and zero
                    // resistance in all six directions; only the stiffness comes from the input.
                    RNonLinearity nl = new RNonLinearity();
                    nl.x = ELineNonLinearity.lnlTensionAndCompression;
                    nl.y = ELineNonLinearity.lnlTensionAndCompression;
                    nl.z = ELineNonLinearity.lnlTensionAndCompression;
                    nl.xx = ELineNonLinearity.lnlTensionAndCompression;
                    nl.yy = ELineNonLinearity.lnlTensionAndCompression;
                    nl.zz = ELineNonLinearity.lnlTensionAndCompression;

                    RResistances rt = new RResistances();
                    rt.x = 0.0;
                    rt.y = 0.0;
                    rt.z = 0.0;
                    rt.xx = 0.0;
                    rt.yy = 0.0;
                    rt.zz = 0.0;

                    RStiffnesses st = new RStiffnesses();
                    st.x = axNodalSup.stiffness.x;
                    st.y = axNodalSup.stiffness.y;
                    st.z = axNodalSup.stiffness.z;
                    st.xx = axNodalSup.stiffness.xx;
                    st.yy = axNodalSup.stiffness.yy;
                    st.zz = axNodalSup.stiffness.zz;
                    // Adds one AxisVM support per node id of the support's point, all with the
                    // same stiffness. A point with three node ids gives three supports.
                    for (int k = 0; k < axNodalSup.point.axisid_point.Count; k++) // for each support's each node
                    {
                        int err = axNodalSupports.AddNodalGlobal(ref st, ref nl, ref rt, axNodalSup.point.axisid_point[k]);
                        if (err <= 0) AddError(Converter.GetErrorEnumMember<ESupportError>(err), "Support", "Node Support(s) have not been sent.", "");
                        // The return value is appended to axisid whatever its sign, giving one
                        // entry per node in node order.
                        axNodalSup.axisid.Add(err);

                    }
                    // The output gets a clone taken after axisid has been filled.
                    createdSupportsNodal.Add(axNodalSup.Clone());
                }

                // create line supports
                List<Structs.AxisLineSupport_OBSOLETE_V5p0> lSup = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();
                // Line supports are split into two batches by shearStiffness: zero goes to
                // BulkAdd, any other value to BulkAddPasternak. bulkIdx and bulkWSIdx record each
                // batched support's index j in lineSupports, so the returned ids can be mapped
                // back.
                List<RBulkLineSupport> bulkSupports = new List<RBulkLineSupport>();
                List<RBulkWSLineSupport> bulkWSSupports = new List<RBulkWSLineSupport>();
                List<int> bulkIdx = new List<int>();
                List<int> bulkWSIdx = new List<int>();
                for (int j = 0; j < sup[i].Value.lineSupports.Count; j++) // for each support
                {
                    Structs.AxisLineSupport_OBSOLETE_V5p0 axLnSup = sup[i].Value.lineSupports[j];
                    if (axLnSup.shearStiffness == 0) //Non-pasternak foudations
                    {
                        RBulkLineSupport createdSupport = new RBulkLineSupport();
                        int cntr = 0;
                        // Only the first domain id of domain1 and of domain2 is used, and only
                        // when present; otherwise that field keeps its default.
                        if (axLnSup.domain1.axisid_domain.Count > 0)
                        {
                            createdSupport.DomainId1 = axLnSup.domain1.axisid_domain[0]; cntr++;
                        }
                        if (axLnSup.domain2.axisid_domain.Count > 0)
                        {
                            createdSupport.DomainId2 = axLnSup.domain2.axisid_domain[0]; cntr++;
                        }
                        // Without a line id the support is skipped. It joins neither batch, gets
                        // no id and is left out of the output.
                        if (axLnSup.line.axisid_line.Count > 0)
                        {
                            createdSupport.LineId = axLnSup.line.axisid_line[0];
                        }
                        else continue;  // no line, skip
                        // Nonlinearity and resistances are filled only for nonlinear supports;
                        // linear ones keep the defaults of a new RBulkLineSupport.
                        if (axLnSup.isNonlinear)
                        {
                            createdSupport.NonLinearity = new RNonLinearity();
                            createdSupport.NonLinearity.x = (ELineNonLinearity)axLnSup.nonlinearity.x;
                            createdSupport.NonLinearity.y = (ELineNonLinearity)axLnSup.nonlinearity.y;
                            createdSupport.NonLinearity.z = (ELineNonLinearity)axLnSup.nonlinearity.z;
                            createdSupport.NonLinearity.xx = (ELineNonLinearity)axLnSup.nonlinearity.xx;
                            createdSupport.NonLinearity.yy = (ELineNonLinearity)axLnSup.nonlinearity.yy;
                            createdSupport.NonLinearity.zz = (ELineNonLinearity)axLnSup.nonlinearity.zz;
                            createdSupport.Resistances.x = axLnSup.resistances.x;
                            createdSupport.Resistances.y = axLnSup.resistances.y;
                            createdSupport.Resistances.z = axLnSup.resistances.z;
                            createdSupport.Resistances.xx = axLnSup.resistances.xx;
                            createdSupport.Resistances.yy = axLnSup.resistances.yy;
                            createdSupport.Resistances.zz = axLnSup.resistances.zz;
                        }
                        createdSupport.Stiffnesses.x = axLnSup.stiffness.x;
                        createdSupport.Stiffnesses.y = axLnSup.stiffness.y;
                        createdSupport.Stiffnesses.z = axLnSup.stiffness.z;
                        createdSupport.Stiffnesses.xx = axLnSup.stiffness.xx;
                        createdSupport.Stiffnesses.yy = axLnSup.stiffness.yy;
                        createdSupport.Stiffnesses.zz = axLnSup.stiffness.zz;

                        // referenceId and the support type t are passed through unchanged.
                        createdSupport.ReferenceId = axLnSup.referenceId;
                        createdSupport.SupportType = axLnSup.type.t;
                        bulkSupports.Add(createdSupport);
                        bulkIdx.Add(j);
                    }
                    else // pasternak foundations
                    {
                        RBulkWSLineSupport createdSupport = new RBulkWSLineSupport();
                        // Same mapping as the plain branch, plus the shear stiffness that makes
                        // this a Pasternak support.
                        createdSupport.ShearStiffness = axLnSup.shearStiffness;
                        int cntr = 0;
                        if (axLnSup.domain1.axisid_domain.Count > 0)
                        {
                            createdSupport.DomainId1 = axLnSup.domain1.axisid_domain[0]; cntr++;
                        }
                        if (axLnSup.domain2.axisid_domain.Count > 0)
                        {
                            createdSupport.DomainId2 = axLnSup.domain2.axisid_domain[0]; cntr++;
                        }
                        if (axLnSup.line.axisid_line.Count > 0)
                        {
                            createdSupport.LineId = axLnSup.line.axisid_line[0];
                        }
                        else continue;  // no line, skip
                        if (axLnSup.isNonlinear)
                        {
                            createdSupport.NonLinearity = new RNonLinearity();
                            createdSupport.NonLinearity.x = (ELineNonLinearity)axLnSup.nonlinearity.x;
                            createdSupport.NonLinearity.y = (ELineNonLinearity)axLnSup.nonlinearity.y;
                            createdSupport.NonLinearity.z = (ELineNonLinearity)axLnSup.nonlinearity.z;
                            createdSupport.NonLinearity.xx = (ELineNonLinearity)axLnSup.nonlinearity.xx;
                            createdSupport.NonLinearity.yy = (ELineNonLinearity)axLnSup.nonlinearity.yy;
                            createdSupport.NonLinearity.zz = (ELineNonLinearity)axLnSup.nonlinearity.zz;
                            createdSupport.Resistances.x = axLnSup.resistances.x;
                            createdSupport.Resistances.y = axLnSup.resistances.y;
                            createdSupport.Resistances.z = axLnSup.resistances.z;
                            createdSupport.Resistances.xx = axLnSup.resistances.xx;
                            createdSupport.Resistances.yy = axLnSup.resistances.yy;
                            createdSupport.Resistances.zz = axLnSup.resistances.zz;
                        }
                        createdSupport.Stiffnesses.x = axLnSup.stiffness.x;
                        createdSupport.Stiffnesses.y = axLnSup.stiffness.y;
                        createdSupport.Stiffnesses.z = axLnSup.stiffness.z;
                        createdSupport.Stiffnesses.xx = axLnSup.stiffness.xx;
                        createdSupport.Stiffnesses.yy = axLnSup.stiffness.yy;
                        createdSupport.Stiffnesses.zz = axLnSup.stiffness.zz;

                        createdSupport.ReferenceId = axLnSup.referenceId;
                        createdSupport.SupportType = axLnSup.type.t;
                        bulkWSSupports.Add(createdSupport);
                        bulkWSIdx.Add(j);
                    }
                }

                // One bulk call per batch per bundle. A negative result is reported through
                // AddError and processing continues with the other batch.
                int err_d = axLineSupports.BulkAdd(bulkSupports.ToArray(), ref id);
                if (err_d < 0) AddError(Converter.GetErrorEnumMember<ELineSupportsError>(err_d), "Support", "Line Support(s) have not been sent. (Non-pasternak)", "");

                int err_d2 = axLineSupports.BulkAddPasternak(bulkWSSupports.ToArray(), ref id_ws);
                if (err_d2 < 0) AddError(Converter.GetErrorEnumMember<ELineSupportsError>(err_d2), "Support", "Line Support(s) have not been sent. (Pasternak)", "");

                
                // Returned ids are written back by position within each batch, to the line
                // supports that were added to that batch.
                int count = 0;
                // Example: supports 0 and 3 are plain, support 1 is Pasternak, and support 2 has
                // no line. Then bulkIdx = [0, 3] and bulkWSIdx = [1]. With id = {11, 12} and id_ws
                // = {13}, supports 0 and 3 get 11 and 12, and support 1 gets 13.
                if (id != null)
                {
                    foreach (int id_value in id)
                    {
                        sup[i].Value.lineSupports[bulkIdx[count]].axisid = id_value;
                        lSup.Add(sup[i].Value.lineSupports[bulkIdx[count]]);
                        count++;
                    }
                }
                count = 0;
                if (id_ws != null)
                {
                    foreach (int id_value in id_ws)
                    {
                        sup[i].Value.lineSupports[bulkWSIdx[count]].axisid = id_value;
                        lSup.Add(sup[i].Value.lineSupports[bulkWSIdx[count]]);
                        count++;
                    }
                }

                // Output order is plain supports in input order, then Pasternak supports in input
                // order; it is not the order of lineSupports.
                createdSupportsLine.AddRange(lSup);

                // create surface supports
                List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0> sSup = new List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0>();
                for (int j = 0; j < sup[i].Value.surfaceSupports.Count; j++) // for each support
                {
                    Structs.AxisSurfaceSupport_OBSOLETE_V5p0 axSurfSup = sup[i].Value.surfaceSupports[j];
                    // Stiffness is always copied. Nonlinearity and resistance stay at their
                    // defaults unless the support is nonlinear.
                    RStiffnessesXYZ stiffness = new RStiffnessesXYZ();
                    stiffness.x = axSurfSup.stiffness.x;
                    stiffness.y = axSurfSup.stiffness.y;
                    stiffness.z = axSurfSup.stiffness.z;
                    RNonLinearityXYZ nonLinearity = new RNonLinearityXYZ();
                    RResistancesXYZ resistance = new RResistancesXYZ();
                    if (axSurfSup.isNonlinear)
                    {
                        nonLinearity.x = (ELineNonLinearity)axSurfSup.nonlinearity.x;
                        nonLinearity.y = (ELineNonLinearity)axSurfSup.nonlinearity.y;
                        nonLinearity.z = (ELineNonLinearity)axSurfSup.nonlinearity.z;
                        resistance.x = axSurfSup.resistance.x;
                        resistance.y = axSurfSup.resistance.y;
                        resistance.z = axSurfSup.resistance.z;
                    }
                    // A zero shearStiffness selects elastic foundations; any other value selects
                    // Pasternak supports with that shear stiffness.
                    if (axSurfSup.shearStiffness == 0)
                    {
                        // Mesh surface ids get surface-element supports recorded in axisid_s. Mesh
                        // domain ids and domain ids get domain supports recorded in axisid_d. Only
                        // non-negative return values are recorded; negative ones are reported as
                        // EGeneralError.
                        foreach (int meshID in axSurfSup.mesh.axisid_meshSurface)
                        {
                            int err = axSurfaceSupports.AddSurfaceElasticFoundation(meshID, stiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)", "");
                            else axSurfSup.axisid_s.Add(err);
                        }
                        foreach (int meshID in axSurfSup.mesh.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainElasticFoundation(meshID, stiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)", "");
                            else axSurfSup.axisid_d.Add(err);
                        }
                        foreach (int domainID in axSurfSup.domain.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainElasticFoundation(domainID, stiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)", "");
                            else axSurfSup.axisid_d.Add(err);
                        }
                        // Added to the output whether or not any of its calls succeeded.
                        sSup.Add(axSurfSup);
                    }
                    else
                    {
                        double shearStiffness = axSurfSup.shearStiffness;
                        // Same three targets and id lists as the elastic branch, using the
                        // Pasternak calls with shearStiffness.
                        foreach (int meshID in axSurfSup.mesh.axisid_meshSurface)
                        {
                            int err = axSurfaceSupports.AddSurfacePasternakFoundation(meshID, stiffness, shearStiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)", "");
                            else axSurfSup.axisid_s.Add(err);
                        }
                        foreach (int meshID in axSurfSup.mesh.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainPasternakSupport(meshID, stiffness, shearStiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)", "");
                            else axSurfSup.axisid_d.Add(err);
                        }
                        foreach (int domainID in axSurfSup.domain.axisid_domain)
                        {
                            int err = axDomainSupports.AddDomainPasternakSupport(domainID, stiffness, shearStiffness, nonLinearity, resistance);
                            if (err < 0) AddError((EGeneralError)err, "Support", "Surface Support(s) have not been set on domains. (Pasternak)", "");
                            else axSurfSup.axisid_d.Add(err);
                        }
                        sSup.Add(axSurfSup);
                    }
                }
                createdSupportsSurf.AddRange(sSup);

                // Each input bundle becomes exactly one output bundle holding the created nodal,
                // line and surface supports.
                outputSups.Add(new Structs.AxisSupports_OBSOLETE_V5p0(createdSupportsNodal, createdSupportsLine, createdSupportsSurf));
            }
            return outputSups;
        }
    }
}
