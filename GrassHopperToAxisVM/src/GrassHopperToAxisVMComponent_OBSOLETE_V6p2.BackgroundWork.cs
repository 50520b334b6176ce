/*
 * Pushes the structural model gathered from the component's inputs into a running AxisVM instance
 * over COM, on a BackgroundWorker thread and under the AxCatalogTools.SyncRoot lock. Input 0
 * carries settings that decide whether AxisVM is restarted and which of three modes runs: a
 * points-only pass handed to the _JP draw methods, a change-only pass that compares the inputs
 * with the *_sent lists, or a full pass that deletes everything recorded and draws it again. The
 * *_sent lists are the state carried between runs: each run reads them to learn what to delete and
 * refills them with what it drew. Model edits sit between axModel.BeginUpdate and EndUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Undo;
using Grasshopper.Kernel.Undo.Actions;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// DoWork handler for the component's background worker. e.Argument must be the component's
        /// IGH_DataAccess; the cast throws for anything else. Most problems are reported through
        /// AddError into errorList instead of being thrown, but COM calls outside the try blocks
        /// below can still raise exceptions out of this handler.
        /// </summary>
        public void Bw1_DoWork(System.Object sender, DoWorkEventArgs e)
        {
            // The lock covers the whole run, so a second run, or any other code locking the same
            // object, waits until every COM call below has finished and the *_sent lists are
            // consistent again.
            lock (AxCatalogTools.SyncRoot)
            {
                // Emptied at the start so the messages collected afterwards belong to this run
                // only.
                errorList.Clear();
                // Input indices used below: 0 settings, 1 points, 2 lines, 3 mesh edges, 4 mesh
                // surfaces, 5 mesh domains, 6 domains, 7 load cases, 8 load groups, 9 load
                // combinations, 10 supports, 11 diaphragms, 12 edge connections, 13 links, 14
                // references, 15 spring characteristics, 16 mesh settings, 17 storeys.
                IGH_DataAccess DA1 = (IGH_DataAccess)e.Argument;
                AxisData_OBSOLETE_V7p0 data = new AxisData_OBSOLETE_V7p0();
                // When the settings input cannot be read the method returns before touching
                // AxisVM, leaving every *_sent list exactly as the last run left it.
                if (!DA1.GetData(0, ref data)) return;
                bool isNew = data.Value.isNew;
                bool filePathEmpty = data.Value.filePath == null || data.Value.filePath == "";

                // Together with the next condition this makes the restart edge-triggered. Example:
                // run 1 with isNew false sets the flag; run 2 with isNew true restarts and clears
                // the flag; run 3 with isNew still true does not restart, because the flag stays
                // false until a run with isNew false is seen again.
                if (!isNew)
                    initializeOnRequest = true;
                if (initializeOnRequest && isNew)
                {
                    // An existing instance is closed before Initialize runs. If the COM call
                    // fails, a note is added and the method carries on to Initialize regardless.
                    if (axApp != null)
                    {
                        try
                        {
                            // The window is brought forward before Quit is called on the old
                            // instance.
                            axApp.BringToFront();
                            axApp.Quit();
                        }
                        catch (Exception)
                        {
                            AddError(null, "AXISVM", "Note: (Re)opening of AXISVM may has been failed. COM connection may has been lost. " +
                                "\nTrigger the AXISVM Settings component by setting the Start input to False then back to True again.");
                        }
                    }
                    // Starts AxisVM with the file path from the settings input, then clears the
                    // flag so later runs with isNew still true reuse this instance.
                    Initialize(data.Value.filePath);
                    initializeOnRequest = false;
                    // Makes the new instance visible right after initialization.
                    axApp.Visible = AxisVM.ELongBoolean.lbTrue;
                }
                // With no application object there is nothing to send to. This also ends every run
                // after the probe below has set axApp to null, until a restart happens.
                if (axApp == null)
                    return;
                AxisVM.ELongBoolean appExists;
                // Reading Visible serves as a probe of the COM connection: if it throws, axApp is
                // dropped and the run ends; the value read is not used afterwards.
                try { appExists = axApp.Visible; }
                catch (Exception) { axApp = null; return; }

                // A national design code is applied only when the settings carry one; with null
                // the model keeps its current code. Refresh follows so AxisVM picks up the changed
                // setting.
                if (data.Value.ndc != null)
                {
                    axModel.Settings.NationalDesignCode = data.Value.ndc.t;
                    axModel.Refresh();
                }

                // Points-only mode: the inputs are read and handed to the _JP draw methods
                // together with the node indices recorded from earlier sends; no *_sent list is
                // changed in this branch.
                bool f_justPoints = data.Value.justPoints;
                if (f_justPoints)
                {
                    // Each sent member can hold several node indices; SelectMany flattens them
                    // into one list per geometry kind, e.g. two sent lines with nodes [3,4] and
                    // [4,7] give [3,4,4,7], duplicates kept.
                    List<int> pointsSentID = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList();
                    List<int> lineSentID = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList();
                    List<int> meshSurfaceSentID = meshSurfaces_sent.SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point).ToList();
                    List<int> meshDomainSentID = meshDomains_sent.SelectMany(meshDomainMember => meshDomainMember.axisid_point).ToList();
                    List<int> meshEdgeSentID = meshEdges_sent.SelectMany(meshEdgeMember => meshEdgeMember.axisid_point).ToList();
                    List<int> domainSentID = domains_sent.SelectMany(domainMember => domainMember.axisid_point).ToList();

                    List<AxisPoint> points = new List<AxisPoint>();
                    List<AxisLine> lines = new List<AxisLine>();
                    List<AxisMesh> meshSurfaces = new List<AxisMesh>();
                    List<AxisMesh> meshDomains = new List<AxisMesh>();
                    List<AxisMesh> meshEdges = new List<AxisMesh>();
                    List<AxisDomain> domains = new List<AxisDomain>();

                    // BeginUpdate and EndUpdate enclose every _JP draw call, so the model is
                    // updated once for the whole batch.
                    axModel.BeginUpdate();
                    // GetDataList returns false when the input cannot be read; that kind is then
                    // skipped, while the other kinds are still drawn.
                    if (DA1.GetDataList(1, points))
                    {
                        DrawPoints_JP(points, pointsSentID.ToArray());
                    }
                    if (DA1.GetDataList(2, lines))
                    {
                        DrawLines_JP(lines, lineSentID.ToArray());
                    }
                    if (DA1.GetDataList(3, meshEdges))
                    {
                        DrawMeshEdges_JP(meshEdges, meshEdgeSentID.ToArray());
                    }
                    if (DA1.GetDataList(4, meshSurfaces))
                    {
                        DrawMeshSurfaces_JP(meshSurfaces, meshSurfaceSentID.ToArray());
                    }
                    if (DA1.GetDataList(5, meshDomains))
                    {
                        DrawMeshDomains_JP(meshDomains, meshDomainSentID.ToArray());
                    }
                    if (DA1.GetDataList(6, domains))
                    {
                        DrawDomains_JP(domains, domainSentID.ToArray());
                    }
                    axModel.EndUpdate();
                }
                else
                {
                    // Change-only mode. Geometry that is still present in the inputs keeps its
                    // objects in AxisVM; changed geometry has its nodes deleted and is drawn
                    // again, while supports, loads, references, springs, storeys, links and the
                    // other non-geometry items are all deleted and redrawn every time.
                    if (data.Value.sendOnlyChanges)
                    {
                        //send only changes
                        sendOnlyChanges = true;
                        // Gathers the node indices of every sent member found to be changed; they
                        // are deleted in one BulkDelete call further down.
                        List<int> updateID = new List<int>();

                        // Sent records with no matching input, per geometry kind; these are
                        // removed from the *_sent lists.
                        List<Structs.AxisMember> pointsChanged = new List<Structs.AxisMember>();
                        List<Structs.AxisMember> lineGeomChanged = new List<Structs.AxisMember>();
                        List<Structs.AxisMember> meshSurfacesGeomChanged = new List<Structs.AxisMember>();
                        List<Structs.AxisMember> meshDomainsGeomChanged = new List<Structs.AxisMember>();
                        List<Structs.AxisMember> meshEdgesGeomChanged = new List<Structs.AxisMember>();
                        List<Structs.AxisMember> domainsChanged = new List<Structs.AxisMember>();

                        List<AxisPoint> points = new List<AxisPoint>();
                        List<AxisLine> lines = new List<AxisLine>();
                        List<AxisMesh> meshSurfaces = new List<AxisMesh>();
                        List<AxisMesh> meshDomains = new List<AxisMesh>();
                        List<AxisMesh> meshEdges = new List<AxisMesh>();
                        List<AxisDomain> domains = new List<AxisDomain>();
                        // Non-geometry inputs; they are filled later, right before each kind is
                        // drawn again.
                        List<AxLoadCase> loadCases2 = new List<AxLoadCase>();
                        List<AxLoadGroup> loadGroups2 = new List<AxLoadGroup>();
                        List<AxLoadCombination> loadCombis2 = new List<AxLoadCombination>();
                        List<AxLoadPanel> loadPanels2 = new List<AxLoadPanel>();
                        List<AxisSupports> supports2 = new List<AxisSupports>();
                        List<AxRigidBody> rigidBodies2 = new List<AxRigidBody>();
                        List<AxEdgeConnection> edgeConnections2 = new List<AxEdgeConnection>();
                        List<AxDiaphragm> diaphragms2 = new List<AxDiaphragm>();
                        List<AxReference> reference2 = new List<AxReference>();
                        List<AxLink> link2 = new List<AxLink>();
                        List<AxSpringCharacteristics> spring2 = new List<AxSpringCharacteristics>();
                        List<AxMeshSettings> meshSettings2 = new List<AxMeshSettings>();
                        List<AxStorey> storey2 = new List<AxStorey>();


                        // Inputs that match some sent record; these are removed from the input
                        // lists so they are not drawn a second time.
                        List<AxisPoint> pointsUnchanged = new List<AxisPoint>();
                        List<AxisLine> lineUnchanged = new List<AxisLine>();
                        List<AxisMesh> meshSurfacesUnchanged = new List<AxisMesh>();
                        List<AxisMesh> meshDomainsUnchanged = new List<AxisMesh>();
                        List<AxisMesh> meshEdgesUnchanged = new List<AxisMesh>();
                        List<AxisDomain> domainsUnchanged = new List<AxisDomain>();

                        // Only the filling of the lists matters here; the bodies are empty. An
                        // input that cannot be read leaves its list empty, so in the matching
                        // below every sent record of that kind counts as changed and its nodes get
                        // deleted.
                        if (DA1.GetDataList(1, points))
                        {

                        }
                        if (DA1.GetDataList(2, lines))
                        {

                        }
                        if (DA1.GetDataList(3, meshEdges))
                        {

                        }
                        if (DA1.GetDataList(4, meshSurfaces))
                        {

                        }
                        if (DA1.GetDataList(5, meshDomains))
                        {

                        }
                        if (DA1.GetDataList(6, domains))
                        {

                        }



                        #region POINTS
                        // pair the unchanged points
                        foreach (AxisPoint point in points)
                        {
                            // An input point is unchanged when at least one sent record Equals its
                            // Value. Example: sent {A,B}, input {A,C}: A goes to pointsUnchanged,
                            // C does not.
                            List<Structs.AxisMember> results = points_sent.FindAll(x => x.Equals(point.Value));
                            //if FindAll gives back an empty list then no sent point matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                // Only the count of matches matters; the matching sent records are
                                // not kept.
                                pointsUnchanged.Add(point);
                            }
                        }
                        // The reverse test: a sent point with no equal input point has changed.
                        // Continuing the example, B finds no match, so B's node indices go into
                        // updateID, B leaves points_sent, A leaves the input list and only C is
                        // drawn later. The foreach casts each element of points_sent to
                        // Structs.AxisPoint, so an element of another type throws
                        // InvalidCastException.
                        foreach (Structs.AxisPoint sentPoint in points_sent)
                        {
                            //results: list of points equal to current sentPoint
                            List<AxisPoint> results = points.FindAll(x => x.Value.Equals(sentPoint));
                            //if no matching points then the sent points was changed
                            if (results.Count == 0)
                            {
                                // Marked for removal from points_sent after the loop, since a list
                                // cannot be changed while foreach walks it.
                                pointsChanged.Add(sentPoint);
                                // All node indices of the changed point are queued for deletion.
                                updateID.AddRange(sentPoint.axisid_point);
                            }
                        }
                        //remove the changed from points_sent
                        points_sent.RemoveAll(x => pointsChanged.Contains(x));
                        //remove unchanged points from points
                        points.RemoveAll(x => pointsUnchanged.Contains(x));
                        #endregion

                        #region LINES
                        // pair the unchanged lines
                        foreach (AxisLine line in lines)
                        {
                            // Lines are paired with Equals against the sent record here, while the
                            // reverse pass below uses GeometryEquals.
                            List<Structs.AxisMember> results = lines_sent.FindAll(x => x.Equals(line.Value));
                            //if FindAll gives back an empty list then no sent line matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                lineUnchanged.Add(line);
                            }
                        }
                        // A sent line survives only if some input line has equal geometry
                        // according to GeometryEquals; otherwise its nodes are queued for deletion
                        // and the record is dropped.
                        foreach (Structs.AxisLine sentLine in lines_sent)
                        {
                            //results: list of lines that geometrically compare with current sentLine
                            List<AxisLine> results = lines.FindAll(x => x.Value.GeometryEquals(sentLine));
                            //if no matching lines then the sent line was changed
                            if (results.Count == 0)
                            {
                                // Collected first and removed from lines_sent after the loop ends.
                                lineGeomChanged.Add(sentLine);
                                updateID.AddRange(sentLine.axisid_point);
                            }
                        }
                        //remove the changed from lines_sent
                        lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
                        //remove unchanged lines from lines
                        lines.RemoveAll(x => lineUnchanged.Contains(x));
                        #endregion

                        #region MESH SURFACES
                        // pair the unchanged mesh surfaces
                        foreach (AxisMesh meshSurface in meshSurfaces)
                        {
                            // Same pairing as for points and lines: an input mesh surface equal to
                            // any sent record is marked as unchanged and is not drawn again.
                            List<Structs.AxisMember> results = meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value));
                            // if FindAll gives back an empty list then no sent mesh surface matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                meshSurfacesUnchanged.Add(meshSurface);
                            }
                        }
                        // A sent mesh surface with no geometric match among the inputs has
                        // changed, and its node indices join updateID.
                        foreach (Structs.AxisMesh sentMeshSurface in meshSurfaces_sent)
                        {
                            //results: list of meshes that geometrically compare with current sentMeshSurface
                            List<AxisMesh> results = meshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface));
                            // if no matching meshes then the sent mesh was changed
                            if (results.Count == 0)
                            {
                                meshSurfacesGeomChanged.Add(sentMeshSurface);
                                updateID.AddRange(sentMeshSurface.axisid_point);
                            }
                        }
                        //remove the changed from meshSurfaces_sent
                        meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
                        //remove unchanged mesh surfaces from meshSurfaces
                        meshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));
                        #endregion

                        #region MESH DOMAINS
                        // pair the unchanged mesh domains
                        foreach (AxisMesh meshLoad in meshDomains)
                        {
                            // Mesh domains use the same two-pass pairing as mesh surfaces, against
                            // meshDomains_sent.
                            List<Structs.AxisMember> results = meshDomains_sent.FindAll(x => x.Equals(meshLoad.Value));
                            //if FindAll gives back an empty list then no sent mesh domain matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                meshDomainsUnchanged.Add(meshLoad);
                            }
                        }
                        // Each unmatched sent mesh domain contributes its node indices to the
                        // shared updateID list.
                        foreach (Structs.AxisMesh sentMeshDomain in meshDomains_sent)
                        {
                            //results: list of meshes that geometrically compare with current sentMeshDomain
                            List<AxisMesh> results = meshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain));
                            //if no matching meshes then the sent mesh was changed
                            if (results.Count == 0)
                            {
                                meshDomainsGeomChanged.Add(sentMeshDomain);
                                updateID.AddRange(sentMeshDomain.axisid_point);
                            }
                        }
                        //remove the changed from meshDomains_sent
                        meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
                        //remove unchanged mesh domains from meshDomains
                        meshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));
                        #endregion

                        #region MESH EDGES
                        // pair the unchanged mesh edges
                        foreach (AxisMesh meshEdge in meshEdges)
                        {
                            // Mesh edges use the same two-pass pairing, against meshEdges_sent.
                            List<Structs.AxisMember> results = meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value));
                            //if FindAll gives back an empty list then no sent mesh edge matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                meshEdgesUnchanged.Add(meshEdge);
                            }
                        }
                        // Unmatched sent mesh edges are collected and their node indices queued,
                        // exactly as for the other mesh kinds.
                        foreach (Structs.AxisMesh sentMeshEdges in meshEdges_sent)
                        {
                            //results: list of meshes that geometrically compare with current sentMeshEdges
                            List<AxisMesh> results = meshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges));
                            //if no matching meshes then the sent mesh was changed
                            if (results.Count == 0)
                            {
                                meshEdgesGeomChanged.Add(sentMeshEdges);
                                updateID.AddRange(sentMeshEdges.axisid_point);
                            }
                        }
                        //remove the changed from meshEdges_sent
                        meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
                        //remove unchanged mesh edges from meshEdges
                        meshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));
                        #endregion

                        #region DOMAINS
                        // pair the unchanged domains
                        foreach (AxisDomain domain in domains)
                        {
                            // Domains are paired with Equals in both passes, like points.
                            List<Structs.AxisMember> results = domains_sent.FindAll(x => x.Equals(domain.Value));
                            //if FindAll gives back an empty list then no sent domain matches
                            if (results.Count == 0)
                                continue;
                            else
                            {
                                domainsUnchanged.Add(domain);
                            }
                        }
                        // A sent domain with no equal input domain is treated as changed; its node
                        // indices are deleted with the others.
                        foreach (Structs.AxisDomain sentDomain in domains_sent)
                        {
                            //results: list of domains that compare with current sentDomain
                            List<AxisDomain> results = domains.FindAll(x => x.Value.Equals(sentDomain));
                            //if no matching domains then the sent domain was changed
                            if (results.Count == 0)
                            {
                                domainsChanged.Add(sentDomain);
                                updateID.AddRange(sentDomain.axisid_point);
                            }
                        }
                        //remove the changed from domains_sent
                        domains_sent.RemoveAll(x => domainsChanged.Contains(x));
                        //remove unchanged domains from domains
                        domains.RemoveAll(x => domainsUnchanged.Contains(x));
                        #endregion

                        //clear supports
                        axModel.BeginUpdate();
                        // Every support kept from the last send is removed by its stored IDs.
                        // Nodal IDs, line IDs, surface IDs and domain-support IDs are each held in
                        // their own lists, and each kind is deleted from the highest ID down, so
                        // the IDs still to be deleted stay valid.
                        foreach (var item in supports_sent.SelectMany(s => s.nodalSupports).SelectMany(n => n.axisid).OrderByDescending(x => x))
                            axNodalSupports.Delete(item);
                        // Line supports hold a single ID each, hence Select here where the other
                        // kinds use SelectMany.
                        foreach (var item in supports_sent.SelectMany(s => s.lineSupports).Select(l => l.axisid).OrderByDescending(x => x))
                            axLineSupports.Delete(item);
                        // One surface support record carries two ID lists: axisid_s is deleted
                        // from the surface supports and axisid_d from the domain supports.
                        foreach (var item in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_s).OrderByDescending(x => x))
                            axSurfaceSupports.Delete(item);
                        foreach (var item in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_d).OrderByDescending(x => x))
                            axDomainSupports.Delete(item);
                        // Emptied once all recorded supports are deleted; the list is refilled
                        // when supports are drawn again.
                        supports_sent.Clear();

                        //DELETE LOADS AND LOADCASES
                        DeleteLoadsAndLoadcases();
                        // Each stored UID is turned into an index right before its deletion, so
                        // earlier deletions that shift indices do not matter and no sorting is
                        // needed.
                        foreach (var sentLoadPanel in lp_sent)
                            foreach (var item in sentLoadPanel.axisUID)
                                axLoadPanels.Delete(axLoadPanels.get_IndexOfUID(item));


                        //Delete LoadGroups
                        foreach (var sentLoadGroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            // Groups are deleted from the highest stored index down, so the
                            // indices still to be deleted keep pointing at the same groups.
                            axLoadGroups.Delete(sentLoadGroup.axisid);
                            // After deletion the sent record is overwritten with -111 in place of
                            // the old index.
                            sentLoadGroup.axisid = -111;
                        }

                        //Delete LoadCombinations
                        foreach (var sentLoadComb in lco_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            // Combinations follow the same highest-first order and the same
                            // overwrite with -111.
                            axLoadCombinations.Delete(sentLoadComb.axisid);
                            sentLoadComb.axisid = -111;
                        }
                        // Load cases get no delete call here; only the stored index of each sent
                        // case is overwritten with -100.
                        foreach (var sentLoadCase in lc_sent)
                            sentLoadCase.axisid = -100;
                        // Load panel records lose their stored indices; their UIDs are not cleared
                        // in this branch.
                        foreach (var sentLoadPanel in lp_sent)
                            sentLoadPanel.axisid.Clear();

                        // The four load lists are emptied here and rebuilt when loads are drawn
                        // again further down.
                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();


                        //Delete Rigidbodies
                        foreach (var item in rigidbodies_sent)
                            axRigidBodies.Clear();

                        //Delete EdgeConnetions
                        foreach (var item in edgeconnections_sent)
                            axEdgeConnections.Clear();

                        //Delete Diaphragms
                        foreach (var item in diaphragms_sent)
                            axDiaphragms.Clear();

                        //Delete References
                        List<int> referenceIDsToDelete = new List<int>();
                        // Indices are sorted ascending and deleted from the end, so the largest
                        // index goes first and smaller ones stay valid; the same pattern is used
                        // for spring characteristics and storeys.
                        foreach (var item in references_sent)
                        {
                            referenceIDsToDelete.Add(item.axisid);
                        }
                        referenceIDsToDelete.Sort();
                        for (int i = referenceIDsToDelete.Count - 1; i >= 0; i--)
                            axReferences.Delete(referenceIDsToDelete[i]);

                        //Delete Spring chars
                        List<int> springcharIDsToDelete = new List<int>();
                        // Spring characteristics are removed by their stored indices, largest
                        // first.
                        foreach (var item in springChars_sent)
                        {
                            springcharIDsToDelete.Add(item.axisid);
                        }
                        springcharIDsToDelete.Sort();
                        for (int i = springcharIDsToDelete.Count - 1; i >= 0; i--)
                            axSpringParams.Delete(springcharIDsToDelete[i]);

                        //Delete LinkElements
                        axLinkElements.Clear();

                        //Delete Storeys
                        List<int> storeysIDsToDelete = new List<int>();
                        // In this branch storeys are deleted by the index stored in each record,
                        // unlike the full pass, which looks them up by height.
                        foreach (var item in storeys_sent)
                            storeysIDsToDelete.Add(item.axisid);
                        storeysIDsToDelete.Sort();
                        for (int i = storeysIDsToDelete.Count - 1; i >= 0; i--)
                            axStoreys.Delete(storeysIDsToDelete[i]);

                        // All non-geometry records are dropped here; they are rebuilt from the
                        // inputs in the drawing section below.
                        rigidbodies_sent.Clear();
                        edgeconnections_sent.Clear();
                        diaphragms_sent.Clear();
                        references_sent.Clear();
                        links_sent.Clear();
                        references_sent.Clear();
                        springChars_sent.Clear();
                        storeys_sent.Clear();

                        //DELETE NODES
                        axNodes.BulkDelete(updateID.ToArray());

                        // Each surviving sent list is passed to UpdateIDs only after the node
                        // deletion, so whatever it reads from AxisVM already reflects the model
                        // without the removed nodes.
                        UpdateIDs(points_sent);
                        UpdateIDs(lines_sent);
                        UpdateIDs(meshSurfaces_sent);
                        UpdateIDs(meshDomains_sent);
                        UpdateIDs(meshEdges_sent);
                        UpdateIDs(domains_sent);


                        //Draw new nodes part1 
                        if (DA1.GetDataList(14, reference2))
                        {
                            // References and spring characteristics are drawn before any geometry,
                            // and their records go back into the cleared *_sent lists.
                            references_sent.AddRange(DrawReferences(reference2));
                        }
                        if (DA1.GetDataList(15, spring2))
                        {
                            springChars_sent.AddRange(DrawSpringChars(spring2));
                        }
                        //Draw new nodes part2
                        points_sent.AddRange(DrawPoints(points));
                        // The input lists now hold only new or changed items, since unchanged ones
                        // were removed during pairing. Points come first and lines last, and each
                        // result is appended to the kept records.
                        meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                        meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
                        meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
                        domains_sent.AddRange(DrawDomains(domains));
                        lines_sent.AddRange(DrawLines(lines));

                        // The Collect calls run after all geometry is drawn and before storeys,
                        // supports and loads are drawn.
                        CollectPointIDs();
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();

                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();

                        //Draw new storeys
                        if (DA1.GetDataList(17, storey2))
                        {
                            // Storeys are drawn before supports and loads; input 17 is read only
                            // at this point.
                            storeys_sent.AddRange(DrawStoreys(storey2));
                        }

                        //Draw new support
                        if (DA1.GetDataList(10, supports2))
                        {
                            // Supports are drawn from input 10 after the geometry IDs have been
                            // collected.
                            supports_sent.AddRange(DrawSupports(supports2));
                        }

                        //Draw new loadGroups
                        if (DA1.GetDataList(8, loadGroups2))
                        {
                            // Load groups (input 8) are filled before load cases (input 7), and
                            // load cases before load combinations (input 9).
                            lg_sent.AddRange(LoadGroupFill(loadGroups2));
                        }

                        //Draw new loadCases
                        if (DA1.GetDataList(7, loadCases2))
                        {
                            lc_sent.AddRange(LoadFill(loadCases2));
                        }

                        //Draw new loadCombis
                        if (DA1.GetDataList(9, loadCombis2))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadCombis2));
                        }

                        //Draw new diaphragms
                        if (DA1.GetDataList(11, diaphragms2))
                        {
                            // Input 11 feeds both kinds: rigid bodies and diaphragms are separated
                            // from the same list by GetRigidBodies and GetDiaphragms and recorded
                            // in their own sent lists.
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms2)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms2)));
                        }

                        //Draw new edgeConnections
                        if (DA1.GetDataList(12, edgeConnections2))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeConnections2));
                        }

                        //Draw new linkElements
                        if (DA1.GetDataList(13, link2))
                        {
                            links_sent.AddRange(DrawLinkElements(link2));
                        }

                        // The three Review calls run after all loads and elements exist and before
                        // the mesh settings are drawn.
                        ReviewLoadCaseList();

                        ReviewCSLists();

                        ReviewXLAMLists();


                        // Draw new meshing settings items
                        if (DA1.GetDataList(16, meshSettings2))
                        {
                            // Mesh settings are only appended here; meshSettings_sent is not
                            // emptied in this branch.
                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettings2));
                        }

                        // Merges coincident nodes within a tolerance of 0.001 in model units. The
                        // merge renumbers nodes, so the stored node IDs are rebuilt right after.
                        if (data.Value.checkDouble)
                        {
                            axNodes.Check(0.001, AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                            UpdateAllNodeIDs();
                        }


                        // Closes the update bracket opened before the support deletion.
                        axModel.EndUpdate();




                    }




                    // if send only changes is false then do the normal process
                    else
                    {
                        // do the regular remove everything and resend
                        #region DELETE OLD GEOMETRY
                        #region delete OLD points, nodes, meshes, domains regular process
                        sendOnlyChanges = false;

                        // Full mode: node indices of every recorded geometry member are gathered
                        // first, for the bulk node deletion near the end of this region.
                        List<int> updateID1RE = new List<int>();
                        foreach (Structs.AxisMember point in points_sent)
                        {
                            updateID1RE.AddRange(point.axisid_point);
                        }
                        foreach (Structs.AxisMember line in lines_sent)
                        {
                            updateID1RE.AddRange(line.axisid_point);
                        }
                        foreach (Structs.AxisMember meshSurface in meshSurfaces_sent)
                        {
                            updateID1RE.AddRange(meshSurface.axisid_point);
                        }
                        foreach (Structs.AxisMember meshDomain in meshDomains_sent)
                        {
                            updateID1RE.AddRange(meshDomain.axisid_point);
                        }
                        foreach (Structs.AxisMember meshEdge in meshEdges_sent)
                        {
                            updateID1RE.AddRange(meshEdge.axisid_point);
                        }
                        foreach (Structs.AxisMember domain in domains_sent)
                        {
                            updateID1RE.AddRange(domain.axisid_point);
                        }

                        //DELETE NODAL AND SURFACE SUPPORTS
                        axModel.BeginUpdate();
                        // The AxisVM main window tab is switched before each group of operations;
                        // the same switching happens throughout this branch.
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;

                        // The supports of every bundle are gathered in one pass and deleted together from the
                        // highest index down, as each deletion shifts those above it.
                        {
                            // For example, a nodal support with stiffness x=0, y=0, z=1000 goes to
                            // sentNSIDdelete and is deleted from axNodalSupports, while one with
                            // all six stiffness values at zero or below is deleted from
                            // axNodesSupports.
                            List<int> sentNSIDdelete = new List<int>();
                            List<int> sentNSIDdeleteAtNode = new List<int>();
                            foreach (Structs.AxisNodalSupport sentNS in supports_sent.SelectMany(x => x.nodalSupports))
                            {
                                if (sentNS.stiffness.x > 0 || sentNS.stiffness.y > 0 || sentNS.stiffness.z > 0 || sentNS.stiffness.xx > 0 || sentNS.stiffness.yy > 0 || sentNS.stiffness.zz > 0)//if nodal support has elastic stiffness then it gets attached to node and not to an object
                                    sentNSIDdelete.AddRange(sentNS.axisid);
                                else
                                    sentNSIDdeleteAtNode.AddRange(sentNS.axisid);
                            }
                            // Both lists are sorted and walked from the end, so each collection
                            // loses its highest index first.
                            sentNSIDdelete.Sort();
                            sentNSIDdeleteAtNode.Sort();
                            int resNS = 0;
                            int resNSATNode = 0;
                            // The return codes held in resNS, resNSATNode, resLS, resSS and resSSd
                            // are overwritten on every iteration and not reported.
                            for (int i = sentNSIDdelete.Count - 1; i >= 0; i--)
                                resNS = axNodalSupports.Delete(sentNSIDdelete[i]);
                            for (int i = sentNSIDdeleteAtNode.Count - 1; i >= 0; i--)
                                resNSATNode = axNodesSupports.Delete(sentNSIDdeleteAtNode[i]);

                            // Line supports hold one ID each and are deleted largest first.
                            List<int> sentLSIDdelete = new List<int>();
                            foreach (Structs.AxisLineSupport sentLS in supports_sent.SelectMany(x => x.lineSupports))
                            {
                                sentLSIDdelete.Add(sentLS.axisid);
                            }
                            sentLSIDdelete.Sort();
                            int resLS = 0;
                            for (int i = sentLSIDdelete.Count - 1; i >= 0; i--)
                                resLS = axLineSupports.Delete(sentLSIDdelete[i]);

                            // As in change-only mode, axisid_s entries go to the surface supports
                            // and axisid_d entries to the domain supports.
                            List<int> sentSSIDSdelete = new List<int>();
                            List<int> sentSSIDddelete = new List<int>();
                            foreach (Structs.AxisSurfaceSupport sentSS in supports_sent.SelectMany(x => x.surfaceSupports))
                            {
                                sentSSIDSdelete.AddRange(sentSS.axisid_s);
                                sentSSIDddelete.AddRange(sentSS.axisid_d);
                            }
                            sentSSIDSdelete.Sort();
                            sentSSIDddelete.Sort();
                            int resSS = 0;
                            int resSSd = 0;
                            for (int i = sentSSIDSdelete.Count - 1; i >= 0; i--)
                                resSS = axSurfaceSupports.Delete(sentSSIDSdelete[i]);
                            for (int i = sentSSIDddelete.Count - 1; i >= 0; i--)
                                resSSd = axDomainSupports.Delete(sentSSIDddelete[i]);
                        }
                        // Recorded supports are forgotten once deleted; new records come from
                        // DrawSupports later in this branch.
                        supports_sent.Clear();

                        //DELETE LOAD COMBINATIONS AND WINDLOADS
                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                        // Combinations are removed first, before wind loads, snow loads, load
                        // groups and load cases.
                        List<int> sentLCOIDdelete = new List<int>();
                        foreach (Structs.AxLoadCombination sentLCO in lco_sent)
                        {
                            sentLCOIDdelete.Add(sentLCO.axisid);
                        }
                        sentLCOIDdelete.Sort();
                        int resLCO = 0;
                        for (int i = sentLCOIDdelete.Count - 1; i >= 0; i--)
                            resLCO = axLoadCombinations.Delete(sentLCOIDdelete[i]);

                        //delete windloadcases
                        int resWindCaseDelete = 0;
                        // Wind cases are deleted only when a wind load object exists and holds at
                        // least one entry.
                        if (axWindLoad != null && axWindLoad.Count > 0)
                            resWindCaseDelete = axWindLoad.DeleteWindCases();
                        // delete windloads
                        int resWindDelete = 0;
                        // Wind loads are then deleted by index from the last to the first.
                        if (axWindLoad != null)
                            for (int i = axWindLoad.Count - 1; i >= 0; i--)
                                resWindDelete = axWindLoad.Delete(i);

                        //delete snowLoads
                        int resSnowDelete = axLoads.DeleteSnowLoadFromAllLoadPanels();

                        //DELETE LOAD GROUPS
                        List<int> sentLGIDdelete = new List<int>();
                        // Load groups are deleted by their stored indices, largest first.
                        foreach (Structs.AxLoadGroup sentLG in lg_sent)
                        {
                            sentLGIDdelete.Add(sentLG.axisid);
                        }
                        sentLGIDdelete.Sort();
                        int resLG = 0;
                        for (int i = sentLGIDdelete.Count - 1; i >= 0; i--)
                            resLG = axLoadGroups.Delete(sentLGIDdelete[i]);

                        //delete all loads and loadcases with interface
                        DeleteLoadsAndLoadcases();

                        //DELETE LOAD PANELS (just in case since the ones that belongs to Areas or Polylines has been deleted)
                        List<int> sentPanelIDdelete = new List<int>();
                        // Load panels still recorded after DeleteLoadsAndLoadcases are deleted by
                        // stored index, largest first; the IDs of every recorded panel are
                        // gathered into one list first.
                        foreach (Structs.AxLoadPanel sentLP in lp_sent)
                        {
                            sentPanelIDdelete.AddRange(sentLP.axisid);
                        }
                        sentPanelIDdelete.Sort();
                        int resLP = 0;
                        for (int i = sentPanelIDdelete.Count - 1; i >= 0; i--)
                            resLP = axLoadPanels.Delete(sentPanelIDdelete[i]);

                        // Sent load cases get no delete call of their own here; their stored
                        // indices are overwritten with -100.
                        foreach (Structs.AxLoadCase sentLC in lc_sent)
                        {
                            sentLC.axisid = -100;
                        }
                        // Unlike change-only mode, both the indices and the UIDs of each panel
                        // record are cleared.
                        foreach (Structs.AxLoadPanel sentLP in lp_sent)
                        {
                            sentLP.axisid.Clear();
                            sentLP.axisUID.Clear();
                        }

                        // The load lists are emptied and refilled when loads are drawn again
                        // below.
                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();

                        //DELETE RIGIDBODIES,EDGECONNECTIONS, DIAPHRAGMS, REFERENCES, LINKS, STOREYS
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        //Delete Rigidbodies
                        if (rigidbodies_sent.Count > 0) axRigidBodies.Clear();

                        //Delete EdgeConnetions
                        if (edgeconnections_sent.Count > 0)
                            axEdgeConnections.Clear();

                        //Delete Diaphragms
                        if (diaphragms_sent.Count > 0)
                            axDiaphragms.Clear();

                        //Delete References
                        List<int> referenceIDsToDelete = new List<int>();
                        // References are deleted by their stored indices, highest first.
                        foreach (Structs.AxReference item in references_sent)
                        {
                            referenceIDsToDelete.Add(item.axisid);
                        }
                        referenceIDsToDelete.Sort();
                        for (int i = referenceIDsToDelete.Count - 1; i >= 0; i--)
                            axReferences.Delete(referenceIDsToDelete[i]);

                        //Delete Spring chars
                        List<int> springcharIDsToDelete = new List<int>();
                        // Spring characteristics are deleted by their stored indices, highest
                        // first.
                        foreach (Structs.AxSpringCharacteristics item in springChars_sent)
                        {
                            springcharIDsToDelete.Add(item.axisid);
                        }
                        springcharIDsToDelete.Sort();
                        for (int i = springcharIDsToDelete.Count - 1; i >= 0; i--)
                            axSpringParams.Delete(springcharIDsToDelete[i]);

                        //Delete LinkElements
                        axLinkElements.Clear();

                        //Delete Storeys
                        List<int> storeysIDsToDelete = new List<int>();
                        foreach (Structs.AxStorey item in storeys_sent)
                        {
                            // Storeys are found by their height in this branch. Only an index
                            // above zero is kept, so a storey found at index 0, or not found, is
                            // never deleted.
                            int indexOfStorey = axStoreys.IndexOfZ(item.z);
                            if (indexOfStorey > 0)
                                storeysIDsToDelete.Add(indexOfStorey);
                        }
                        storeysIDsToDelete.Sort();
                        for (int i = storeysIDsToDelete.Count - 1; i >= 0; i--)
                            axStoreys.Delete(storeysIDsToDelete[i]);

                        // All element records are dropped after their AxisVM objects are removed.
                        springChars_sent.Clear();
                        rigidbodies_sent.Clear();
                        edgeconnections_sent.Clear();
                        diaphragms_sent.Clear();
                        references_sent.Clear();
                        links_sent.Clear();
                        storeys_sent.Clear();

                        //DELETE MESHES
                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_MESHING;
                        // Meshes on every domain are removed in one call; a negative result is
                        // turned into an EDomainsError member for the message.
                        int resDelDomMesh = axDomains.DeleteAllMeshes();
                        if (resDelDomMesh < 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(resDelDomMesh), "Domain Mesh", "Mesh deletion failed on domains.");
                        // Member meshes are removed by selecting the members recorded on each sent
                        // line and deleting the mesh from the selection.
                        List<int> sentSelectForMemMeshDelete = new List<int>();
                        int allMemberCount = axMembers.Count;
                        foreach (Structs.AxisMember item in lines_sent)
                        {
                            foreach (int item2 in item.axisid_member)
                            {
                                // Recorded member indices above allMemberCount are left out of the
                                // selection; the count is read once before the loop.
                                if (item2 > allMemberCount) continue;
                                sentSelectForMemMeshDelete.Add(item2);
                            }
                        }
                        // A negative result is reported as an error, and only a positive result
                        // lets the mesh deletion below run.
                        int resSelect = axMembers.SelectArray(sentSelectForMemMeshDelete.ToArray(), AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                        if (resSelect < 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EGeneralError>(resSelect), "Member Mesh", "Error during selecting members for deleting the mesh.");
                        axModel.Refresh();
                        try // might get fail 
                        {
                            // With nothing selected (result 0) the deletion is skipped.
                            if (resSelect > 0)
                            {
                                int resDelMemMesh = axMembers.DeleteMeshFromSelectedItems();
                                if (resDelMemMesh < 0)
                                    AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(resDelMemMesh), "Member Mesh", "Mesh deletion failed from member(s).");
                            }
                        }
                        catch (Exception)
                        {
                            // If the mesh deletion throws, the same members are deselected
                            // (lbFalse) and the view refreshed, so the selection does not stay
                            // behind in AxisVM.
                            axMembers.SelectArray(sentSelectForMemMeshDelete.ToArray(), AxisVM.ELongBoolean.lbFalse, AxisVM.ELongBoolean.lbTrue);
                            axModel.Refresh();
                        }

                        // Mesh settings records are dropped; new ones come from input 16 further
                        // down.
                        meshSettings_sent.Clear();


                        //DELETE NODES
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        // Every node recorded on sent geometry is deleted in one call.
                        axNodes.BulkDelete(updateID1RE.ToArray());

                        //CLEAN UP THE REST
                        if (axNodes.Count > 0)
                        {
                            axNodes.SelectAll(AxisVM.ELongBoolean.lbTrue);
                            axNodes.DeleteSelected();
                        }


                        #endregion


                        // IDs and UIDs are cleared on each record before the lists themselves are
                        // emptied.
                        ClearIDs(points_sent);
                        ClearIDs(lines_sent);
                        ClearIDs(meshSurfaces_sent);
                        ClearIDs(meshDomains_sent);
                        ClearIDs(meshEdges_sent);
                        ClearIDs(domains_sent);

                        ClearUIDs(points_sent);
                        ClearUIDs(lines_sent);
                        ClearUIDs(meshSurfaces_sent);
                        ClearUIDs(meshDomains_sent);
                        ClearUIDs(meshEdges_sent);
                        ClearUIDs(domains_sent);

                        // After this every geometry list is empty and the next block draws
                        // everything from the inputs.
                        points_sent.Clear();
                        lines_sent.Clear();
                        meshSurfaces_sent.Clear();
                        meshDomains_sent.Clear();
                        meshEdges_sent.Clear();
                        domains_sent.Clear();
                        #endregion

                        // Fresh input lists; the full mode reads each input only right before it
                        // is drawn.
                        List<AxisPoint> points = new List<AxisPoint>();
                        List<AxisLine> lines = new List<AxisLine>();
                        List<AxisMesh> meshSurfaces = new List<AxisMesh>();
                        List<AxisMesh> meshDomains = new List<AxisMesh>();
                        List<AxisMesh> meshEdges = new List<AxisMesh>();
                        List<AxisDomain> domains = new List<AxisDomain>();

                        List<AxLoadGroup> loadGroups2 = new List<AxLoadGroup>();
                        List<AxLoadCase> loadCases2 = new List<AxLoadCase>();
                        List<AxLoadCombination> loadCombis2 = new List<AxLoadCombination>();
                        List<AxisSupports> supports2 = new List<AxisSupports>();
                        List<AxRigidBody> rigidBodies2 = new List<AxRigidBody>();
                        List<AxEdgeConnection> edgeConnections2 = new List<AxEdgeConnection>();
                        List<AxDiaphragm> diaphragms2 = new List<AxDiaphragm>();
                        List<AxReference> reference2 = new List<AxReference>();
                        List<AxLink> link2 = new List<AxLink>();
                        List<AxSpringCharacteristics> spring2 = new List<AxSpringCharacteristics>();
                        List<AxMeshSettings> meshSettings2 = new List<AxMeshSettings>();
                        List<AxStorey> storey2 = new List<AxStorey>();

                        #region DRAW NEW GEOMETRY

                        //Draw references
                        if (DA1.GetDataList(14, reference2))
                        {
                            // References and spring characteristics are again drawn before any
                            // geometry.
                            references_sent.AddRange(DrawReferences(reference2));

                        }

                        //Draw spring char
                        if (DA1.GetDataList(15, spring2))
                        {
                            springChars_sent.AddRange(DrawSpringChars(spring2));
                        }

                        //Draw points
                        if (DA1.GetDataList(1, points))
                        {
                            // Points come first, then the mesh kinds and domains, with lines last.
                            points_sent.AddRange(DrawPoints(points));
                        }

                        //Draw meshes
                        if (DA1.GetDataList(3, meshEdges))
                        {
                            meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
                        }
                        if (DA1.GetDataList(4, meshSurfaces))
                        {
                            meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                        }
                        if (DA1.GetDataList(5, meshDomains))
                        {
                            meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
                        }
                        if (DA1.GetDataList(6, domains))
                        {
                            domains_sent.AddRange(DrawDomains(domains));
                        }

                        //Draw lines
                        if (DA1.GetDataList(2, lines))
                        {
                            // Lines are drawn after all other geometry, in this branch as in
                            // change-only mode.
                            lines_sent.AddRange(DrawLines(lines));
                        }

                        // IDs and UIDs are collected once all geometry exists and before storeys,
                        // supports and loads are drawn.
                        CollectPointIDs();
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();

                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();
                        //Draw storeys
                        if (DA1.GetDataList(17, storey2))
                        {
                            // Storeys are drawn before supports, as in change-only mode.
                            storeys_sent.AddRange(DrawStoreys(storey2));
                        }
                        //Draw supports
                        if (DA1.GetDataList(10, supports2))
                        {
                            supports_sent.AddRange(DrawSupports(supports2));
                        }

                        //Draw loadcases - loadgroup - loadscombinations
                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                        //Draw loads
                        if (DA1.GetDataList(8, loadGroups2))
                        {
                            // Groups, then cases, then combinations, with the load tab active
                            // during the fill.
                            lg_sent.AddRange(LoadGroupFill(loadGroups2));
                        }
                        if (DA1.GetDataList(7, loadCases2))
                        {
                            lc_sent.AddRange(LoadFill(loadCases2));
                        }
                        if (DA1.GetDataList(9, loadCombis2))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadCombis2));
                        }
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        //Draw RB EC D
                        if (DA1.GetDataList(11, diaphragms2))
                        {
                            // Input 11 again supplies both rigid bodies and diaphragms.
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms2)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms2)));
                        }
                        if (DA1.GetDataList(12, edgeConnections2))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeConnections2));
                        }
                        if (DA1.GetDataList(13, link2))
                        {
                            links_sent.AddRange(DrawLinkElements(link2));
                        }

                        // ReviewLoadCaseList runs only when input 7 supplied at least one load
                        // case; otherwise it is skipped in this branch.
                        if (loadCases2.Count > 0)
                        {
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                            ReviewLoadCaseList();
                        }
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;

                        // Cross-section and XLAM reviews run on every full pass.
                        ReviewCSLists();

                        ReviewXLAMLists();
                        // Optional intersection of all lines. The IDs of every line are collected
                        // first, and after CrossLines the stored IDs of each sent line are rebuilt
                        // from its member UIDs.
                        if (data.Value.intersectLines)
                        {
                            // UIDs and then IDs of all lines are collected into lineIDsAll, which
                            // is passed to CrossLines.
                            CollectAllLineUIDs();
                            CollectAllLineIDs();

                            try
                            {
                                axApp.MainFormTab = AxisVM.EMainFormTab.MFT_GEOMETRY;
                                int resCrossLines = axLines.CrossLines(lineIDsAll.ToArray());

                                // A negative result is reported and the stored IDs are left
                                // untouched; any other result triggers the rebuild below.
                                if (resCrossLines < 0)
                                {
                                    AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(resCrossLines), "Cross lines", "Intersect Lines command failed.");
                                }
                                else
                                {
                                    // Filled by GetLines through ref and reused for every member
                                    // in the loop.
                                    Array memberLineIDs = null;
                                    foreach (Structs.AxisLine sentLine in lines_sent)
                                    {
                                        // Each sent line drops its old point, line and member IDs,
                                        // but keeps axisUID_member, which drives the rebuild.
                                        sentLine.ClearPointIDs();
                                        sentLine.ClearPointUIDs();
                                        sentLine.ClearLineIDs();
                                        sentLine.ClearLineUIDs();
                                        sentLine.ClearMemberIDs();
                                        foreach (int memberUID in sentLine.axisUID_member)
                                        {
                                            //index of UID
                                            int memberIndex = axMembers.get_IndexOfUID(memberUID);
                                            // A member UID that no longer resolves to an index
                                            // (negative result) is skipped.
                                            if (memberIndex < 0) continue;
                                            sentLine.axisid_member.Add(memberIndex);
                                            // Example: a member split into two lines yields two
                                            // line entries and four point entries, a start and an
                                            // end node per line in that order; a node shared by
                                            // both lines is recorded twice.
                                            axMembers[memberIndex].GetLines(ref memberLineIDs);
                                            foreach (int lineIndex in memberLineIDs)
                                            {
                                                sentLine.axisid_line.Add(lineIndex);
                                                sentLine.axisUID_line.Add(axLines.get_UID(lineIndex));
                                                // Start and end node indices are read from AxisVM
                                                // and paired with their UIDs.
                                                int startPointIndex = axLines[lineIndex].StartNode;
                                                int startPointUID = axNodes.get_UID(startPointIndex);
                                                int endPointIndex = axLines[lineIndex].EndNode;
                                                int endPointUID = axNodes.get_UID(endPointIndex);
                                                sentLine.axisid_point.Add(startPointIndex);
                                                sentLine.axisUID_point.Add(startPointUID);
                                                sentLine.axisid_point.Add(endPointIndex);
                                                sentLine.axisUID_point.Add(endPointUID);
                                            }
                                        }
                                    }

                                    //Update point IDs on master lists
                                    UpdateNodeIDs(points_sent);
                                    // The other geometry lists only get their node IDs refreshed;
                                    // lines_sent is left out because its IDs were rebuilt just
                                    // above.
                                    UpdateNodeIDs(meshEdges_sent);
                                    UpdateNodeIDs(meshSurfaces_sent);
                                    UpdateNodeIDs(meshDomains_sent);
                                    UpdateNodeIDs(domains_sent);
                                }
                            }
                            catch (Exception)
                            {
                                // A COM exception anywhere in the intersection is reported, and
                                // the run goes on to the mesh settings and the remaining steps.
                                AddError(null, "", "AXISVM COM exception during the execution of Intersect Lines command.\nRestart AXISVM via AXISVM Settings component's NEW input.\n");
                            }
                        }

                        // Draw new meshing settings items

                        if (DA1.GetDataList(16, meshSettings2))
                        {
                            // Mesh settings are drawn last among the elements, after any line
                            // intersection.
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_MESHING;
                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettings2));
                        }

                        // Merges coincident nodes within 0.001 in model units and then rebuilds
                        // the stored node IDs; unlike change-only mode, an exception here is
                        // caught and reported as a note.
                        if (data.Value.checkDouble)
                        {
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_GEOMETRY;
                            try
                            {
                                axNodes.Check(0.001, AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                                #region re map nodeIDs and nodeUIDs
                                UpdateAllNodeIDs();
                                #endregion
                            }
                            catch (Exception e12)
                            {

                                var message = e12.Message;
                                AddError(null, "", $"Note: Check Double feature returned an exception: {message}\n");
                            }
                        }
                        // If any load case from input 7 holds at least one load, the loads tab is
                        // shown; the scan stops at the first such case.
                        if (loadCases2.Count > 0)
                        {
                            for (int i = 0; i < loadCases2.Count; i++)
                            {
                                Structs.AxLoadCase sentLC = loadCases2[i].Value;
                                // Sums the sizes of the seventeen load lists of the case; any
                                // total above zero counts as holding loads.
                                if (sentLC.NL.Count + sentLC.CLL.Count + sentLC.DLL.Count + sentLC.SW.Count + sentLC.DSL.Count + sentLC.DDL.Count + sentLC.DAL.Count +
                                    sentLC.DFL.Count + sentLC.DCL.Count + sentLC.TL.Count + sentLC.SL.Count + sentLC.WL.Count + sentLC.SD.Count + sentLC.PCL.Count +
                                    sentLC.PAL.Count + sentLC.PPLL.Count + sentLC.DPLL.Count > 0)
                                {
                                    //forcing  the UI into Loads tab when there is any load from grasshopper
                                    axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                                    break;
                                }
                            }
                        }
                        else
                            axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;

                        //optional save
                        if (appData.ModelFilePath != null && appData.ModelFilePath != "")
                        {
                            AxisVM.ELongBoolean saveResult = axModel.SaveToFile(appData.ModelFilePath, AxisVM.ELongBoolean.lbTrue);
                            // A zero result is reported as a failed save, and the run still goes
                            // on to EndUpdate.
                            if (saveResult == 0)
                            {
                                AddError(null, "Save model", $"Model could not be saved to {appData.ModelFilePath}.");
                            }
                        }
                        #endregion
                        // Closes the update bracket opened before the support deletion of the full
                        // pass.
                        axModel.EndUpdate();
                    }
                }
            }
        }
    }
}
