/*
 * Runs one transfer of Grasshopper input to an AXISVM model on a background worker, inside a lock
 * on AxCatalogTools.SyncRoot. It first compares the incoming AxisData with the stored axisDataRef
 * to decide whether AXISVM must be (re)started through Initialize. With a live, loaded model it
 * then takes one of three paths: redraw from the recorded node IDs only, send only changed
 * objects, or delete everything this component sent before and draw it all again. The *_sent lists
 * record what was drawn last time and drive the next run's deletions. appData holds a shared copy,
 * which the last two paths strip of this component's entries and refill at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

using Rhino.Geometry;

using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        #region BackgroundWorkerRelated
        /// <summary>
        /// Expects the Grasshopper data access object as e.Argument and reads its inputs by index:
        /// 0 settings, 1 points, 2 lines, 3 mesh edges, 4 mesh surfaces, 5 mesh domains, 6 domains,
        /// 7 load cases, 8 load groups, 9 load combinations, 10 supports, 11 diaphragms, 12 edge
        /// connections, 13 links, 14 references, 15 spring characteristics, 16 mesh settings, 17
        /// storeys, 18 part folders. The early returns before the transfer leave every *_sent list
        /// untouched.
        /// </summary>
        public void Bw1_DoWork(object sender, DoWorkEventArgs e) // random name of the "background worker" (AXISVM)
        {
            lock (AxCatalogTools.SyncRoot) // critical section to prevent other processes to access the AxisVMModel object
                                           // while this process holds it

            {
                // Cleared first so that the errors reported after this run come only from this
                // run.
                errorList.Clear();
                // Any argument that is not an IGH_DataAccess makes this cast throw before anything
                // else is done.
                IGH_DataAccess DA = (IGH_DataAccess)e.Argument;
                AxisData axisData = new AxisData();
                if (!DA.GetData(0, ref axisData)) { }
                // The flags below compare the incoming settings with axisDataRef and are computed
                // before axisDataRef can be replaced. ax1 means both are missing and ax2 that both
                // are present. ax12 means neither has appData and ax13 that both have it. aport4
                // means neither has a file path.
                var ax1 = axisDataRef == null && axisData?.Value == null;
                var ax2 = axisDataRef != null && axisData?.Value != null;
                var ax12 = axisDataRef?.appData == null && axisData?.Value?.appData == null;
                var ax13 = axisDataRef?.appData != null && axisData?.Value?.appData != null;
                var aport4 = axisDataRef?.filePath == null && axisData?.Value?.filePath == null;
                // ax3 is true when the app data counts as unchanged: both settings are missing, or
                // both are present and either neither has appData or their appData are
                // ShallowEquals. ax4 applies the same test to filePath using Equals. Example: both
                // present, appData equal, old path set and new path null gives ax3 true and aport4
                // false, so ax4 is false.
                bool ax3 = ax1 || (ax2 && (ax12 || (ax13 && axisDataRef.appData.ShallowEquals(axisData.Value.appData)))); // exposed for diagnostic purposes
                // ax34 is true when the previous settings held an app and the new appData is
                // missing or not ShallowEquals to it. ax36 is true when the previous settings held
                // no app and the new ones carry one.
                bool ax34 = axisDataRef?.appData?.axApp != null && (axisData?.Value?.appData == null || (axisData.Value.appData != null && !axisData.Value.appData.ShallowEquals(axisDataRef.appData))); // opening/closing axisvm
                bool ax36 = axisDataRef?.appData?.axApp == null && axisData?.Value?.appData?.axApp != null; // opening/closing axisvm
                bool ax4 = ax1 || (ax2 && (aport4 || (axisDataRef.filePath != null && axisData.Value.filePath != null && axisDataRef.filePath.Equals(axisData.Value.filePath)))); // exposed for diagnostic purposes
                // A change in either app data or file path, with a new value present, sets the
                // flag for re-initialisation. The reference is replaced by a Clone of the new
                // value, which becomes the base for the next comparison.
                if ((ax3 & ax4) == false && axisData?.Value != null)
                {
                    initializeOnRequest = true;
                    axisDataRef = axisData?.Value?.Clone();
                }
                // ax35 (isNew) gates everything that follows. ax037 (removeAllNodes) is read only
                // in the full resend path, where it clears every node in the model.
                bool ax35 = axisData?.Value?.isNew ?? false;
                bool ax037 = axisData?.Value?.removeAllNodes ?? false;
                if (ax35 == false)
                    initializeOnRequest = true; // if New AXISVM is triggered but components re-solve, AXISVM should not be trigger again.
                // Works together with the early return below. A run with isNew false stops there
                // but leaves initializeOnRequest true, so the first later run with isNew true
                // initialises. Example: with unchanged data and isNew false, false, true, true,
                // the first two runs return, the third initialises and clears the flag, and the
                // fourth skips initialisation and goes straight to the transfer.
                if (initializeOnRequest && ax35)
                {
                    // An instance this component owns is closed before re-initialising in two
                    // cases: the new settings bring an app where the previous ones had none, or
                    // the file path is unchanged and ax34 is false. BringToFront is called before
                    // Quit, and a COM failure in either is only reported.
                    if (axApp != null && ownedAxApp && (ax36 || (ax4 && ax34 == false)))
                    {
                        try
                        {
                            axApp.BringToFront();
                            axApp.Quit();
                        }
                        catch (Exception)
                        {
                            AddError(null, "AXISVM", "Note: (Re)opening of AXISVM may has been failed. " 
                                + "COM connection may has been lost. \nTrigger the AXISVM Settings component " 
                                + "by setting the Start input to False then back to True again." , "");
                        }
                        // Dropped whether or not Quit succeeded, so the steps below treat the old
                        // instance as gone.
                        axApp = null;
                    }
                    Structs.AxisAppData AppDataInner = null;
                    // The existing appData field is reused only when the input carries no appData,
                    // an app is still open and ax34 is false. In every other case the input's
                    // appData, possibly null, is passed on and the app is marked as not owned.
                    if (axisData.Value.appData == null && axApp != null && ax34 == false)
                    {
                        AppDataInner = appData; // if new data doesn't have any info on axApp, use existing one
                    }
                    else
                    {
                        AppDataInner = axisData.Value.appData;
                        ownedAxApp = false;
                    }
                    // The flag is cleared right after Initialize, so re-solves with the same
                    // inputs and isNew still true skip this block.
                    bool done = this.Initialize(axisData.Value, AppDataInner);
                    initializeOnRequest = false;
                    if (axApp != null) axApp.Visible = ELongBoolean.lbTrue; // bring it to front it it was closed (False)
                            
                }
                else if(!ax35)
                {
                    return; // otherwise Grasshopper shows an error because of inputs
                }

                // From here on axisData.Value is non-null. Every path that reaches this line had
                // isNew true, and the null-conditional read only gives true when Value exists.
                if (axApp == null) return; // all other cases are safe
                // loaded is not set in this method. A false value stops the transfer after the
                // report.
                if (loaded == false)
                {
                    AddError(null, "", "Data transfer is not possible. Model saving or loading process is failed or cancelled. Review and update the file path input and/or axApp input of the AXISVM Settings component.", "");
                    return;
                }
                // Stop the execution if AXISVM is killed by the user.
                ELongBoolean visibility;
                // Reading Visible serves as a COM probe. If the AXISVM process is gone the call
                // throws, the reference is dropped, and nothing is sent until a later run
                // initialises again.
                try
                {
                    visibility = axApp.Visible;
                }
                catch (Exception)
                {
                    axApp = null;
                    return;
                }
                // Update NDC setup
                if (axisData.Value.ndc != null)
                {
                    // Applied on every run that reaches this point with a code in the settings,
                    // and before any geometry is sent.
                    axModel.Settings.NationalDesignCode = axisData.Value.ndc.t;
                    axModel.Refresh();
                }
                // This branch reuses the node IDs recorded on earlier runs. Each category's
                // recorded IDs are flattened in list order and handed, together with the new
                // input, to the matching Draw*_JP method. The branch itself changes no *_sent list
                // and no appData entry.
                var skipPoints = axisData.Value.justPoints;
                if (skipPoints)
                {
                    var just_points = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList();
                    var just_lines = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList();
                    var just_meshSurfaces = meshSurfaces_sent.SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point).ToList();
                    var just_meshDomains = meshDomains_sent.SelectMany(meshDomainMember => meshDomainMember.axisid_point).ToList();
                    var just_meshEdges = meshEdges_sent.SelectMany(meshEdgeMember => meshEdgeMember.axisid_point).ToList();
                    var just_domains = domains_sent.SelectMany(domainMember => domainMember.axisid_point).ToList();
                    List<AxisPoint> points= new List<AxisPoint>();
                    List<AxisLine> lines = new List<AxisLine>();
                    List<AxisMesh> meshSurfaces = new List<AxisMesh>();
                    List<AxisMesh> meshDomains = new List<AxisMesh>();
                    List<AxisMesh> meshEdges = new List<AxisMesh>();
                    List<AxisDomain> domains = new List<AxisDomain>();
                    axModel.BeginUpdate();
                    // An input that fails to read is skipped, so its category is not redrawn on
                    // this run.
                    if (DA.GetDataList(1, points))
                    {
                        // The whole flattened ID list of the category goes with the input list,
                        // not only the IDs of matching entries.
                        DrawPoints_JP(points, just_points.ToArray());
                    }
                    if (DA.GetDataList(2, lines))
                    {
                        DrawLines_JP(lines, just_lines.ToArray());
                    }
                    if (DA.GetDataList(3, meshEdges))
                    {
                        DrawMeshEdges_JP(meshEdges, just_meshEdges.ToArray());
                    }
                    if (DA.GetDataList(4, meshSurfaces))
                    {
                        DrawMeshSurfaces_JP(meshSurfaces, just_meshSurfaces.ToArray());
                    }
                    if (DA.GetDataList(5, meshDomains))
                    {
                        DrawMeshDomains_JP(meshDomains, just_meshDomains.ToArray());
                    }
                    if (DA.GetDataList(6, domains))
                    {
                        DrawDomains_JP(domains, just_domains.ToArray());
                    }
                    axModel.EndUpdate();
                }
                else
                {
                    // If onlyChanges is set to True, the component updates the geometry only if there is a geometrical difference between the sent object and its 'clone' in Grasshopper
                    if (axisData.Value.sendOnlyChanges)
                    {
                        sendOnlyChanges = true;
                        // The shared app data drops what this sender held; the sent state of this run goes back in at the end.
                        points_sent.ForEach(x => appData.points_sent.Remove(x as Structs.AxisPoint));
                        lines_sent.ForEach(x => appData.lines_sent.Remove(x as Structs.AxisLine));
                        domains_sent.ForEach(x => appData.domains_sent.Remove(x as Structs.AxisDomain));
                        supports_sent.ForEach(x => appData.supports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.nodalSupports).ToList().ForEach(x => appData.nodalSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.lineSupports).ToList().ForEach(x => appData.lineSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.surfaceSupports).ToList().ForEach(x => appData.surfaceSupports_sent.Remove(x));
                        // Gathers the node IDs of every previously sent entry that no longer has a
                        // matching input. They are removed later with one BulkDelete.
                        List<int> just_points = new List<int>();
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
                        List<AxLoadCase> loadcases = new List<AxLoadCase>();
                        List<AxLoadGroup> loadgroups = new List<AxLoadGroup>();
                        List<AxLoadCombination> loadcombs = new List<AxLoadCombination>();
                        List<AxisSupports> loadsupports = new List<AxisSupports>();
                        List<AxEdgeConnection> edgeconnections = new List<AxEdgeConnection>();
                        List<AxDiaphragm> diaphragms = new List<AxDiaphragm>();
                        List<AxReference> references = new List<AxReference>();
                        List<AxLink> links = new List<AxLink>();
                        List<AxSpringCharacteristics> springChars = new List<AxSpringCharacteristics>();
                        List<AxMeshSettings> meshMembersDomains = new List<AxMeshSettings>();
                        List<AxStorey> storeys = new List<AxStorey>();
                        List<AxisPoint> pointsUnchanged = new List<AxisPoint>();
                        List<AxisLine> lineUnchanged = new List<AxisLine>();
                        List<AxisMesh> meshSurfacesUnchanged = new List<AxisMesh>();
                        List<AxisMesh> meshDomainsUnchanged = new List<AxisMesh>();
                        List<AxisMesh> meshEdgesUnchanged = new List<AxisMesh>();
                        List<AxisDomain> domainsUnchanged = new List<AxisDomain>();
                        // Each geometry input is read here without a check. A failed read leaves
                        // its list empty, which makes every sent entry of that category count as
                        // changed below.
                        if (DA.GetDataList(1, points))
                        {
                        }
                        if (DA.GetDataList(2, lines))
                        {
                        }
                        if (DA.GetDataList(3, meshEdges))
                        {
                        }
                        if (DA.GetDataList(4, meshSurfaces))
                        {
                        }
                        if (DA.GetDataList(5, meshDomains))
                        {
                        }
                        if (DA.GetDataList(6, domains))
                        {
                        }
                        //// Detect identicals in centralized component and points_sent
                        foreach (var point in points)
                        {
                            // Each category is compared in two passes. Pass one marks inputs whose
                            // Value Equals some sent entry as unchanged. Pass two marks sent
                            // entries with no matching input as changed and queues their node IDs.
                            // Example: with sent {A, B} and input {A, C}, A is unchanged and B
                            // changed. After the RemoveAll calls, sent is {A} and input is {C}.
                            // B's nodes are deleted, and C is drawn and appended, giving {A, C}.
                            if (points_sent.FindAll(x => x.Equals(point.Value)).Count == 0)
                                continue;
                            pointsUnchanged.Add(point);
                        }
                        foreach (Structs.AxisPoint sentPoint in points_sent)
                        {
                            if (points.FindAll(x => x.Value.Equals(sentPoint)).Count == 0)
                            {
                                pointsChanged.Add(sentPoint);
                                just_points.AddRange(sentPoint.axisid_point);
                            }
                        }
                        // Removal waits until both passes are done, because changing a List while
                        // a foreach walks it throws.
                        points_sent.RemoveAll(x => pointsChanged.Contains(x));
                        points.RemoveAll(x => pointsUnchanged.Contains(x));
                        //// Detect identicals in centralized component and lines_sent
                        foreach (var line in lines)
                        {
                            if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0)
                                continue;
                            lineUnchanged.Add(line);
                        }
                        foreach (Structs.AxisLine sentLine in lines_sent)
                        {
                            // For lines and both mesh kinds, pass two tests GeometryEquals while
                            // pass one tests Equals. A sent entry whose geometry matches an input
                            // therefore keeps its nodes even when that input was not marked
                            // unchanged, and the input is still drawn below.
                            if (lines.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
                            {
                                lineGeomChanged.Add(sentLine);
                                just_points.AddRange(sentLine.axisid_point);
                            }
                        }
                        lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
                        lines.RemoveAll(x => lineUnchanged.Contains(x));
                        //// Detect identicals in centralized component and meshSurfaces_sent
                        foreach (var meshSurface in meshSurfaces)
                        {
                            if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0)
                                continue;
                            meshSurfacesUnchanged.Add(meshSurface);
                        }
                        foreach (Structs.AxisMesh sentMeshSurface in meshSurfaces_sent)
                        {
                            if (meshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0)
                            {
                                meshSurfacesGeomChanged.Add(sentMeshSurface);
                                just_points.AddRange(sentMeshSurface.axisid_point);
                            }
                        }
                        meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
                        meshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));
                        //// Detect identicals in centralized component and meshDomains_sent
                        foreach (var meshDomain in meshDomains)
                        {
                            if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0)
                                continue;
                            meshDomainsUnchanged.Add(meshDomain);
                        }
                        foreach (Structs.AxisMesh sentMeshDomain in meshDomains_sent)
                        {
                            if (meshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0)
                            {
                                meshDomainsGeomChanged.Add(sentMeshDomain);
                                just_points.AddRange(sentMeshDomain.axisid_point);
                            }
                        }
                        meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
                        meshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));
                        //// Detect identicals in centralized component and meshEdges_sent
                        foreach (var meshEdge in meshEdges)
                        {
                            if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0)
                            {
                                continue;
                            }
                            meshEdgesUnchanged.Add(meshEdge);
                        }
                        foreach (Structs.AxisMesh sentMeshEdges in meshEdges_sent)
                        {
                            if (meshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
                            {
                                meshEdgesGeomChanged.Add(sentMeshEdges);
                                just_points.AddRange(sentMeshEdges.axisid_point);
                            }
                        }
                        meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
                        meshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));
                        //// Detect identicals in centralized component and domains_sent
                        foreach (var domain in domains)
                        {
                            if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0)
                            {
                                continue;
                            }
                            domainsUnchanged.Add(domain);
                        }
                        // Domains, like points, use Equals in both passes.
                        foreach (Structs.AxisDomain sentDomain in domains_sent)
                        {
                            if (domains.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
                            {
                                domainsChanged.Add(sentDomain);
                                just_points.AddRange(sentDomain.axisid_point);
                            }
                        }
                        domains_sent.RemoveAll(x => domainsChanged.Contains(x));
                        domains.RemoveAll(x => domainsUnchanged.Contains(x));
                        //// Determine all attributes in here, otherwise deletion of points causes issues in other member parameters
                        //// Delete attributes first. There's no Sets concept in deletion. All elements in a set are deleted individually
                        axModel.BeginUpdate();
                        // Every previously sent support is deleted, whether or not its geometry
                        // changed, from the highest ID down so the IDs still to be deleted stay
                        // valid. All supports are redrawn from input 10 further down.
                        foreach (int id in supports_sent.SelectMany(s => s.nodalSupports).SelectMany(n => n.axisid).OrderByDescending(x => x))
                            this.axNodalSupports.Delete(id);
                        foreach (int id in supports_sent.SelectMany(s => s.lineSupports).Select(l => l.axisid).OrderByDescending(x => x))
                            this.axLineSupports.Delete(id);
                        foreach (int id in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_s).OrderByDescending(x => x))
                            this.axSurfaceSupports.Delete(id);
                        foreach (int id in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_d).OrderByDescending(x => x))
                            this.axDomainSupports.Delete(id);
                        // Emptied after the deletions above. It is refilled only from input 10.
                        supports_sent.Clear();

                        // Load related attributes are to be overwritten when LC IO method is called
                        DeleteLoadsAndLoadcases();
                        //  Delete all load group definitions as they depend on load case
                        foreach (Structs.AxLoadPanel loadpanel in lp_sent)
                        {
                            // Each panel UID is turned into its current index right before its
                            // deletion, so the indices shifted by earlier deletions in this loop
                            // are not used.
                            foreach (int id in loadpanel.axisUID) this.axLoadPanels.Delete(axLoadPanels.get_IndexOfUID(id));
                        }

                        // Load groups and then combinations are deleted from the highest axisid
                        // down. Each object's axisid is then overwritten, so no deleted ID remains
                        // on it.
                        foreach (Structs.AxLoadGroup loadgroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            this.axLoadGroups.Delete(loadgroup.axisid);
                            loadgroup.axisid = -111;
                        }
                        foreach (Structs.AxLoadCombination loadcomb in lco_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            this.axLoadCombinations.Delete(loadcomb.axisid);
                            loadcomb.axisid = -111;
                        }
                        // For load cases only the stored IDs are reset here.
                        foreach (Structs.AxLoadCase loadcase in lc_sent)
                            loadcase.axisid = -100;
                        foreach (Structs.AxLoadPanel loadpanel in lp_sent)
                            loadpanel.axisid.Clear();
                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();
                        // Delete current data
                        foreach (Structs.AxRigidBody rigidbody in rigidbodies_sent)
                            axRigidBodies.Clear();
                        // Each Clear sits inside a loop over the sent entries of its kind. The
                        // collection is emptied when at least one entry was sent and left alone
                        // when none was.
                        foreach (Structs.AxEdgeConnection edgecon in edgeconnections_sent)
                            axEdgeConnections.Clear();
                        foreach (Structs.AxDiaphragm diaphragm in diaphragms_sent)
                            axDiaphragms.Clear();

                        // The IDs are sorted ascending and deleted from the end, highest first, so
                        // each deletion leaves the lower IDs still to be deleted where they were.
                        // Spring characteristics and storeys follow the same pattern.
                        List<int> references_id = new List<int>();
                        foreach (Structs.AxReference reference in references_sent)
                        {
                            references_id.Add(reference.axisid);
                        }
                        references_id.Sort();
                        for (int i = references_id.Count - 1; i >= 0; i--)
                            axReferences.Delete(references_id[i]);

                        List<int> springChars_id = new List<int>();
                        foreach (Structs.AxSpringCharacteristics springChar in springChars_sent)
                        {
                            springChars_id.Add(springChar.axisid);
                        }
                        springChars_id.Sort();
                        for (int i = springChars_id.Count - 1; i >= 0; i--)
                            axSpringParams.Delete(springChars_id[i]);
                        // Link elements are cleared without checking whether this component sent
                        // any.
                        axLinkElements.Clear();

                        List<int> storeys_id = new List<int>();
                        foreach (Structs.AxStorey storey in storeys_sent)
                            storeys_id.Add(storey.axisid);
                        storeys_id.Sort();
                        for (int i = storeys_id.Count - 1; i >= 0; i--)
                            axStoreys.Delete(storeys_id[i]);
                        rigidbodies_sent.Clear();
                        edgeconnections_sent.Clear();
                        diaphragms_sent.Clear();
                        references_sent.Clear();
                        links_sent.Clear();
                        references_sent.Clear();
                        springChars_sent.Clear();
                        storeys_sent.Clear();

                        // Delete elements used, but left un-modified as they could be used in other components within the chain
                        this.axNodes.BulkDelete(just_points.ToArray());
                        // Placed after BulkDelete because the entries kept as unchanged still hold
                        // IDs recorded before it.
                        UpdateIDs(points_sent);
                        UpdateIDs(lines_sent);
                        UpdateIDs(meshSurfaces_sent);
                        UpdateIDs(meshDomains_sent);
                        UpdateIDs(meshEdges_sent);
                        UpdateIDs(domains_sent);
                        // References and spring characteristics are drawn before any geometry. The
                        // geometry lists, by now reduced to new or changed inputs, are drawn next,
                        // and their results are appended to the sent lists that still hold the
                        // kept entries.
                        if (DA.GetDataList(14, references))
                        {
                            references_sent.AddRange(DrawReferences(references));
                        }
                        if (DA.GetDataList(15, springChars))
                        {
                            springChars_sent.AddRange(DrawSpringChars(springChars));
                        }
                        points_sent.AddRange(DrawPoints(points));
                        meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                        meshDomains_sent.AddRange(DrawMeshDomains(meshDomains)); // meshDomains have identical names with each entry in rangePointLists
                        meshEdges_sent.AddRange(DrawMeshEdges(meshEdges)); // meshEdges have identical names with each entry in rangePointLists
                        domains_sent.AddRange(DrawDomains(domains));
                        lines_sent.AddRange(DrawLines(lines));
                        // The IDs and UIDs are collected after all six geometry categories are
                        // drawn and before storeys, supports and loads.
                        CollectPointIDs();
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();
                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();
                        if (DA.GetDataList(17, storeys))
                        {
                            storeys_sent.AddRange(DrawStoreys(storeys));
                        }
                        if (DA.GetDataList(10, loadsupports))
                        {
                            supports_sent.AddRange(DrawSupports(loadsupports));
                        }

                        // Load groups are filled before load cases, and load cases before
                        // combinations.
                        if (DA.GetDataList(8, loadgroups))
                        {
                            lg_sent.AddRange(LoadGroupFill(loadgroups));
                        }
                        if (DA.GetDataList(7, loadcases))
                        {
                            lc_sent.AddRange(LoadFill(loadcases));
                        }
                        if (DA.GetDataList(9, loadcombs))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadcombs));
                        }
                        // Input 11 feeds two collections: rigid bodies and diaphragms are both
                        // taken from the same list.
                        if (DA.GetDataList(11, diaphragms))
                        {
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms)));
                        }
                        if (DA.GetDataList(12, edgeconnections))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeconnections));
                        }
                        if (DA.GetDataList(13, links))
                        {
                            links_sent.AddRange(DrawLinkElements(links));
                        }
                        ReviewLoadCaseList();
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();
                        if (DA.GetDataList(16, meshMembersDomains))
                        {
                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshMembersDomains));
                        }
                        // Unlike the full resend path, this check uses Check and rebuilds node IDs
                        // only. Stored line IDs are not remapped here.
                        if (axisData.Value.checkDouble)
                        {
                            // Merges coincident nodes within a tolerance of 0.001 model units. The
                            // merge renumbers nodes, so the stored node IDs are rebuilt right after.
                            this.axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                            UpdateAllNodeIDs();
                        }
                        // After EndUpdate, appData gets back the same categories removed from it
                        // at the start of this path: points, lines, domains, and supports with
                        // their nodal, line and surface parts.
                        axModel.EndUpdate();
                        // Update appData, as after a full send
                        appData.points_sent.AddRange(points_sent.ConvertAll(x => (Structs.AxisPoint)x));
                        appData.lines_sent.AddRange(lines_sent.ConvertAll(x => (Structs.AxisLine)x));
                        appData.domains_sent.AddRange(domains_sent.ConvertAll(x => (Structs.AxisDomain)x));
                        appData.supports_sent.AddRange(supports_sent);
                        appData.nodalSupports_sent.AddRange(supports_sent.SelectMany(x => x.nodalSupports).ToList());
                        appData.lineSupports_sent.AddRange(supports_sent.SelectMany(x => x.lineSupports).ToList());
                        appData.surfaceSupports_sent.AddRange(supports_sent.SelectMany(x => x.surfaceSupports).ToList());
                    }
                    else
                    {
                        // If onlyChanges is set to False, the component updates the nodes (regardless of relocated nodes or not), members, 
                        // surfaces and domains, as well as all associated attributes (supports, releases, etc.)
                        sendOnlyChanges = false;
                        
                        // result holds the status of the last call in each group and is reset
                        // between groups. Only the domain mesh, member mesh and line crossing
                        // results are checked. It also carries the storey index lookup.
                        int result;
                        // Delete attributes first
                        // Determine all attributes in here, otherwise deletion of points causes issues in other member parameters
                        axModel.BeginUpdate();
                        // Several AXISVM calls below depend on the active main form tab, as the
                        // notes at the meshing and geometry steps show. Each group of calls is
                        // preceded by its tab.
                        axApp.MainFormTab = EMainFormTab.mftElements;
                        axApp.MainFormTab = EMainFormTab.MFT_LOAD;
                        // Loads are deleted in this order: combinations, wind cases and wind
                        // loads, snow load, groups, then DeleteLoadsAndLoadcases and load panels.
                        List<int> lco_ids = new List<int>();
                        foreach (Structs.AxLoadCombination lco in lco_sent)
                        {
                            lco_ids.Add(lco.axisid);
                        }
                        lco_ids.Sort();
                        result = 0;

                        for (int i = lco_ids.Count - 1; i >= 0; i--)
                            result = axLoadCombinations.Delete(lco_ids[i]);
                        result = 0;

                        // DeleteWindCases runs only when the wind collection has entries. The loop
                        // below runs whenever the collection exists and walks indices from Count -
                        // 1 down to 0.
                        if (axWindLoad != null && axWindLoad.Count > 0)
                            result = axWindLoad.DeleteWindCases();
                        result = 0;

                        if (axWindLoad != null)
                            for (int i = axWindLoad.Count - 1; i >= 0; i--)
                                result = axWindLoad.Delete(i); // double delete certain items in the list, but still returns error code, so using for loop
                        result = axLoads.DeleteSnowLoadFromAllLoadPanels();

                        List<int> lg_ids = new List<int>();
                        foreach (Structs.AxLoadGroup lg in lg_sent)
                        {
                            lg_ids.Add(lg.axisid);
                        }
                        lg_ids.Sort();
                        result = 0;
                        for (int i = lg_ids.Count - 1; i >= 0; i--)
                            result = axLoadGroups.Delete(lg_ids[i]);

                        DeleteLoadsAndLoadcases();

                        //  Delete all load panel definitions as they depend on load case
                        List<int> lp_ids = new List<int>();
                        // Unlike the changes-only path, panels are deleted here by their stored
                        // axisid values, highest first, not through their UIDs.
                        foreach (Structs.AxLoadPanel lp in lp_sent)
                        {
                            lp_ids.AddRange(lp.axisid);
                        }
                        lp_ids.Sort();
                        result = 0;
                        for (int i = lp_ids.Count - 1; i >= 0; i--)
                            result = axLoadPanels.Delete(lp_ids[i]);

                        foreach (Structs.AxLoadCase lc in lc_sent)
                            lc.axisid = -100;
                        foreach (Structs.AxLoadPanel lp in lp_sent)
                        {
                            lp.axisid.Clear();
                            lp.axisUID.Clear();
                        }
                            // The stored IDs are reset, then this component's entries are removed
                            // from appData before the lists are emptied. appData thus drops what
                            // this component added and keeps what other senders put there.
                            lg_sent.ForEach(x => appData.lg_sent.Remove(x));
                        lc_sent.ForEach(x => appData.lc_sent.Remove(x));
                        lco_sent.ForEach(x => appData.lco_sent.Remove(x));
                        lp_sent.ForEach(x => appData.lp_sent.Remove(x));
                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();

                        axApp.MainFormTab = EMainFormTab.mftElements;

                        // Part folders are handled from the last entry to the first, each passed
                        // to DeleteAxisPartsAndFolders with true.
                        for (int i = partFolders_sent.Count - 1; i >= 0; i--)
                        {
                            Structs.AxisPartFolder part = partFolders_sent[i];
                            DeleteAxisPartsAndFolders(part, true);
                        }
                        partFolders_sent.ForEach(x => appData.partFolders_sent.Remove(x));
                        partFolders_sent.Clear();
                        // Here each Clear is guarded by a count check. Each collection is cleared
                        // once, and only when this component sent entries of that kind.
                        if (rigidbodies_sent.Count > 0)
                            axRigidBodies.Clear();
                        if (edgeconnections_sent.Count > 0)
                            axEdgeConnections.Clear();
                        if (diaphragms_sent.Count > 0)
                            axDiaphragms.Clear();
                        List<int> references_id = new List<int>();
                        foreach (Structs.AxReference reference in references_sent)
                        {
                            references_id.Add(reference.axisid);
                        }
                        references_id.Sort();
                        result = 0;

                        for (int i = references_id.Count - 1; i >= 0; i--)
                            result = axReferences.Delete(references_id[i]);
                        List<int> springs_id = new List<int>();
                        foreach (Structs.AxSpringCharacteristics spring in springChars_sent)
                        {
                            springs_id.Add(spring.axisid);
                        }
                        springs_id.Sort();
                        result = 0;
                        for (int i = springs_id.Count - 1; i >= 0; i--)
                            result = axSpringParams.Delete(springs_id[i]);
                        axLinkElements.Clear();
                        // Storeys are found by their z level, not by a stored ID. IndexOfZ results
                        // of 0 or below are skipped, and the remaining indices are deleted highest
                        // first.
                        List<int> storey_ids = new List<int>();
                        foreach (Structs.AxStorey storey in storeys_sent)
                        {
                            result = axStoreys.IndexOfZ(storey.z);
                            if (result > 0)
                                storey_ids.Add(result);
                        }
                        storey_ids.Sort();
                        result = 0;
                        for (int i = storey_ids.Count - 1; i >= 0; i--)
                            result = axStoreys.Delete(storey_ids[i]);
                        springChars_sent.ForEach(x => appData.springChars_sent.Remove(x));
                        rigidbodies_sent.ForEach(x => appData.rigidbodies_sent.Remove(x));
                        edgeconnections_sent.ForEach(x => appData.edgeconnections_sent.Remove(x));
                        diaphragms_sent.ForEach(x => appData.diaphragms_sent.Remove(x));
                        references_sent.ForEach(x => appData.references_sent.Remove(x));
                        links_sent.ForEach(x => appData.links_sent.Remove(x));
                        storeys_sent.ForEach(x => appData.storeys_sent.Remove(x));
                        springChars_sent.Clear();
                        rigidbodies_sent.Clear();
                        edgeconnections_sent.Clear();
                        diaphragms_sent.Clear();
                        references_sent.Clear();
                        links_sent.Clear();
                        storeys_sent.Clear();
                        // Domain meshes are deleted with the meshing tab active. A negative result
                        // is mapped to an EDomainsError member for the report.
                        axApp.MainFormTab = EMainFormTab.MFT_MESHING;
                        result = axDomains.DeleteAllMeshes(); // It gives error when advanced tab is active and the user attempts to delete all members meshes
                        if (result < 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(result), "Domain Mesh", "Mesh deletion failed on domains.", "");
                        // Gathers the member IDs of the sent lines, skipping any above the current
                        // member count. Example: with a count of 10 and IDs {3, 12}, only 3 is
                        // selected.
                        List<int> just_members = new List<int>();
                        int mem_count = axMembers.Count;
                        foreach (Structs.AxisMember line in lines_sent)
                        {
                            foreach (int x in line.axisid_member)
                            {
                                if (x > mem_count)
                                    continue;
                                just_members.Add(x);
                            }
                        }
                        // SelectArray returns a count or a negative error code. The member meshes
                        // are deleted only for a positive count, after a Refresh.
                        int count = axMembers.SelectArray(just_members.ToArray(), ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                        if (count < 0)
                            AddError(Converter.GetErrorEnumMember<EGeneralError>(count), "Member Mesh", "Error during selecting members for deleting the mesh.", "");

                        axModel.Refresh(); //try-catch. Selecting a member that doesn't exist would crash the app
                        try
                        {
                            if (count > 0)
                            {
                                result = axMembers.DeleteMeshFromSelectedItems();
                                if (result < 0)
                                    AddError(Converter.GetErrorEnumMember<EMembersError>(result), "Member Mesh", "Mesh deletion failed from member(s).", "");
                            }
                        }
                        catch (Exception) // error if member no longer exist
                        {
                            // If deleting the mesh throws, the same members are deselected and the
                            // model refreshed, so the selection made above is undone.
                            axMembers.SelectArray(just_members.ToArray(), ELongBoolean.lbFalse, ELongBoolean.lbTrue);
                            axModel.Refresh();
                        }

                        // Each sent support is deleted from the collection it was drawn into. The supports of every
                        // bundle are gathered in one pass and deleted together from the highest index down, as each
                        // deletion shifts those above it.
                        {
                            var loadnodalsupports = supports_sent.SelectMany(x => x.nodalSupports);
                            var loadnodalsupports_rigid = new List<int>();
                            var loadnodalsupports_notrigid = new List<int>();
                            foreach (Structs.AxisNodalSupport loadnodalsupport in loadnodalsupports)
                            {
                                // A nodal support with any positive stiffness component has its
                                // IDs deleted from axNodalSupports. One whose six values are all
                                // zero or below is deleted from axNodesSupports. Example: x 0, z
                                // 100000 and the rest 0 puts its IDs in loadnodalsupports_rigid.
                                if (loadnodalsupport.stiffness.x > 0 ||
                                    loadnodalsupport.stiffness.y > 0 ||
                                    loadnodalsupport.stiffness.z > 0 ||
                                    loadnodalsupport.stiffness.xx > 0 ||
                                    loadnodalsupport.stiffness.yy > 0 ||
                                    loadnodalsupport.stiffness.zz > 0)
                                    loadnodalsupports_rigid.AddRange(loadnodalsupport.axisid);
                                else
                                    loadnodalsupports_notrigid.AddRange(loadnodalsupport.axisid);

                            }
                            loadnodalsupports_rigid.Sort();
                            loadnodalsupports_notrigid.Sort();
                            result = 0;
                            int result_2 = 0; // error code is returned even if the deletion was successful
                            for (int i = loadnodalsupports_rigid.Count - 1; i >= 0; i--)
                                result = axNodalSupports.Delete(loadnodalsupports_rigid[i]);
                            for (int i = loadnodalsupports_notrigid.Count - 1; i >= 0; i--)
                                result_2 = axNodesSupports.Delete(loadnodalsupports_notrigid[i]);
                            var loadlinesupports = supports_sent.SelectMany(x => x.lineSupports);
                            List<int> loadlinesupports_rigid = new List<int>();
                            foreach (Structs.AxisLineSupport loadlinesupport in loadlinesupports)
                            {
                                // A line support contributes its own axisid and each entry of
                                // axisIDs, keeping only positive values. All of them are deleted
                                // through axMembersSupports.
                                if (loadlinesupport.axisid > 0)
                                    loadlinesupports_rigid.Add(loadlinesupport.axisid);
                                loadlinesupports_rigid.AddRange(loadlinesupport.axisIDs.Where(x => x > 0));
                            }
                            loadlinesupports_rigid.Sort();
                            result = 0;
                            for (int i = loadlinesupports_rigid.Count - 1; i >= 0; i--)
                                result = axMembersSupports.Delete(loadlinesupports_rigid[i]);
                            // Surface supports carry two ID lists. axisid_s entries are deleted
                            // from axSurfaceSupports and axisid_d entries from axDomainSupports.
                            // axisid_s also holds the IDs appended after meshing on an earlier
                            // run.
                            var loadsurfacesupports = supports_sent.SelectMany(x => x.surfaceSupports);
                            List<int> loadsurfacesupports_surf = new List<int>();
                            List<int> loadsurfacesupports_dom = new List<int>();
                            foreach (Structs.AxisSurfaceSupport loadsurfacesupport in loadsurfacesupports)
                            {
                                loadsurfacesupports_surf.AddRange(loadsurfacesupport.axisid_s);
                                loadsurfacesupports_dom.AddRange(loadsurfacesupport.axisid_d);
                            }
                            loadsurfacesupports_surf.Sort();
                            loadsurfacesupports_dom.Sort();
                            result = 0;
                            int result_3 = 0;
                            for (int i = loadsurfacesupports_surf.Count - 1; i >= 0; i--)
                                result = axSurfaceSupports.Delete(loadsurfacesupports_surf[i]);
                            for (int i = loadsurfacesupports_dom.Count - 1; i >= 0; i--)
                                result_3 = axDomainSupports.Delete(loadsurfacesupports_dom[i]);
                        }
                        // The supports leave appData before supports_sent is cleared, using the
                        // same nested lists that are added back after the redraw.
                        supports_sent.ForEach(x => appData.supports_sent.Remove(x));

                        supports_sent.SelectMany(x => x.nodalSupports).ToList().ForEach(x => appData.nodalSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.lineSupports).ToList().ForEach(x => appData.lineSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.surfaceSupports).ToList().ForEach(x => appData.surfaceSupports_sent.Remove(x));
                        supports_sent.Clear();

                        UpdateIDsInMeshedMembers();

                        // Delete objects
                        List<int> just_points = new List<int>();
                        // Collects the node IDs of every sent entry in every category. Duplicates
                        // and negative values are dropped later, when nodes are checked for
                        // connected lines.
                        foreach (Structs.AxisMember point in points_sent)
                        {
                            just_points.AddRange(point.axisid_point);
                        }
                        foreach (Structs.AxisMember line in lines_sent)
                        {
                            just_points.AddRange(line.axisid_point);
                        }
                        foreach (Structs.AxisMember meshSurface in meshSurfaces_sent)
                        {
                            just_points.AddRange(meshSurface.axisid_point);
                        }
                        foreach (Structs.AxisMember meshDomain in meshDomains_sent)
                        {
                            just_points.AddRange(meshDomain.axisid_point);
                        }
                        foreach (Structs.AxisMember meshEdge in meshEdges_sent)
                        {
                            just_points.AddRange(meshEdge.axisid_point);
                        }
                        foreach (Structs.AxisMember domain in domains_sent)
                        {
                            just_points.AddRange(domain.axisid_point);
                        }

                        meshSettings_sent.ForEach(x => appData.meshSettings_sent.Remove(x));
                        meshSettings_sent.Clear();
                        // Domains and then lines are deleted by selection. Their IDs are merged
                        // from the relevant sent categories, made distinct, stripped of negative
                        // values, selected, and removed with one DeleteSelected each. Node
                        // deletion comes after both.
                        List<int> just_domains_temp = new List<int>();
                        just_domains_temp.AddRange(domains_sent.SelectMany(x => x.axisid_domain).ToList());
                        just_domains_temp.AddRange(meshDomains_sent.SelectMany(x => x.axisid_domain).ToList());
                        List<int> just_domains = just_domains_temp.Distinct().ToList();
                        just_domains.RemoveAll(x => x < 0);
                        foreach (int x in just_domains)
                        {
                            axDomains.set_Selected(x, ELongBoolean.lbTrue);
                        }
                        axDomains.DeleteSelected();

                        List<int> lines_temp = new List<int>();
                        lines_temp.AddRange(domains_sent.SelectMany(x => x.axisid_line).ToList());
                        lines_temp.AddRange(meshEdges_sent.SelectMany(x => x.axisid_line).ToList());
                        lines_temp.AddRange(meshSurfaces_sent.SelectMany(x => x.axisid_line).ToList());
                        lines_temp.AddRange(meshDomains_sent.SelectMany(x => x.axisid_line).ToList());
                        lines_temp.AddRange(lines_sent.SelectMany(x => x.axisid_line).ToList());
                        List<int> just_lines = lines_temp.Distinct().ToList();
                        just_lines.RemoveAll(x => x < 0);
                        foreach (int x in just_lines)
                        {
                            axLines.set_Selected(x, ELongBoolean.lbTrue);
                        }
                        axLines.DeleteSelected();

                        List<int> not_connected_nodes = new List<int>(); // it won't delete the points if they have an endpoint. The name is misleading.
                        Array connected_lines = null;
                        // Only nodes with no connected line are deleted. Example: if node 7 still
                        // ends a line drawn by another component, GetConnectedLines returns a
                        // non-empty array and node 7 stays. A node left bare by the line deletion
                        // above is selected and removed.
                        var just_nodes_distinct = just_points.Distinct().ToList();
                        foreach (int x in just_nodes_distinct)
                        {
                            if (x < 0)
                                continue;
                            axNodes.GetConnectedLines(x, ref connected_lines); // Obsolete
                            if (connected_lines != null && connected_lines.Length > 0)
                            {
                                continue;
                            }
                            not_connected_nodes.Add(x);
                        }
                        axNodes.BulkSelect(not_connected_nodes.ToArray(), ELongBoolean.lbTrue);
                        axNodes.DeleteSelected();
                        axApp.MainFormTab = EMainFormTab.mftElements;

                        // With removeAllNodes set, every node still in the model is deleted as
                        // well, including nodes this component never sent.
                        if (ax037 && axNodes.Count > 0)
                        {
                            axNodes.SelectAll(ELongBoolean.lbTrue);
                            axNodes.DeleteSelected();
                        }
                        // Anticlog operations end here
                        points_sent.ForEach(x => appData.points_sent.Remove(x as Structs.AxisPoint));
                        lines_sent.ForEach(x => appData.lines_sent.Remove(x as Structs.AxisLine));
                        meshSurfaces_sent.ForEach(x => appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh));
                        meshDomains_sent.ForEach(x => appData.meshDomains_sent.Remove(x as Structs.AxisMesh));
                        meshEdges_sent.ForEach(x => appData.meshEdges_sent.Remove(x as Structs.AxisMesh));
                        domains_sent.ForEach(x => appData.domains_sent.Remove(x as Structs.AxisDomain));
                        // IDs and UIDs on each sent object are cleared before the lists are
                        // emptied, so an object still referenced elsewhere holds no ID of the
                        // geometry deleted above.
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
                        points_sent.Clear();
                        lines_sent.Clear();
                        meshSurfaces_sent.Clear();
                        meshDomains_sent.Clear();
                        meshEdges_sent.Clear();
                        domains_sent.Clear();
                        // ReviewMaterialLists, ReviewCSLists and ReviewXLAMLists run once after
                        // the deletions and again after the redraw.
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();
                        // Determine them again
                        List<AxisPoint> points = new List<AxisPoint>();
                        List<AxisLine> lines = new List<AxisLine>();
                        List<AxisMesh> meshSurfaces = new List<AxisMesh>();
                        List<AxisMesh> meshDomains = new List<AxisMesh>();
                        List<AxisMesh> meshEdges = new List<AxisMesh>();
                        List<AxisDomain> domains = new List<AxisDomain>();
                        List<AxLoadGroup> loadgroups = new List<AxLoadGroup>();
                        List<AxLoadCase> loadcases = new List<AxLoadCase>();
                        List<AxLoadCombination> loadcombs = new List<AxLoadCombination>();
                        List<AxisSupports> loadsupports = new List<AxisSupports>();
                        List<AxEdgeConnection> edgeconnections = new List<AxEdgeConnection>();
                        List<AxDiaphragm> diaphragms = new List<AxDiaphragm>();
                        List<AxReference> references = new List<AxReference>();
                        List<AxLink> links = new List<AxLink>();
                        List<AxSpringCharacteristics> springChars = new List<AxSpringCharacteristics>();
                        List<AxMeshSettings> meshMembersDomains = new List<AxMeshSettings>();
                        List<AxStorey> storeys = new List<AxStorey>();
                        List<AxisPartFolder> partFolders = new List<AxisPartFolder>();
                        // Determine again
                        if (DA.GetDataList(14, references))
                        {
                            references_sent.AddRange(DrawReferences(references));
                        }
                        if (DA.GetDataList(15, springChars))
                        {
                            springChars_sent.AddRange(DrawSpringChars(springChars));
                        }
                        // The draw order differs from the input numbering. References, springs,
                        // points, mesh edges, mesh surfaces, mesh domains and domains all come
                        // before lines from input 2.
                        if (DA.GetDataList(1, points))
                        {
                            points_sent.AddRange(DrawPoints(points));
                        }
                        if (DA.GetDataList(3, meshEdges))
                        {
                            meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
                        }
                        if (DA.GetDataList(4, meshSurfaces))
                        {
                            meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                        }
                        if (DA.GetDataList(5, meshDomains))
                        {
                            meshDomains_sent.AddRange(DrawMeshDomains(meshDomains)); // meshDomains have identical names with each entry in rangePointLists
                        }
                        if (DA.GetDataList(6, domains))
                        {
                            domains_sent.AddRange(DrawDomains(domains));
                        }
                        if (DA.GetDataList(2, lines))
                        {
                            lines_sent.AddRange(DrawLines(lines));
                        }

                        // IDs and UIDs are collected after all geometry is drawn and before
                        // storeys, supports and loads.
                        CollectPointIDs();
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();
                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();
                        if (DA.GetDataList(17, storeys))
                        {
                            storeys_sent.AddRange(DrawStoreys(storeys));
                        }
                        if (DA.GetDataList(10, loadsupports))
                        {
                            supports_sent.AddRange(DrawSupports(loadsupports));
                        }
                        // The load tab is active only while groups, cases and combinations are
                        // filled, in that order. The elements tab is restored before diaphragms,
                        // edge connections, links and part folders.
                        axApp.MainFormTab = EMainFormTab.MFT_LOAD;
                        if (DA.GetDataList(8, loadgroups))
                        {
                            lg_sent.AddRange(LoadGroupFill(loadgroups));
                        }
                        if (DA.GetDataList(7, loadcases))
                        {
                            lc_sent.AddRange(LoadFill(loadcases));
                        }
                        if (DA.GetDataList(9, loadcombs))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadcombs));
                        }
                        axApp.MainFormTab = EMainFormTab.mftElements;
                        if (DA.GetDataList(11, diaphragms))
                        {
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms)));
                        }
                        if (DA.GetDataList(12, edgeconnections))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeconnections));
                        }
                        if (DA.GetDataList(13, links))
                        {
                            links_sent.AddRange(DrawLinkElements(links));
                        }
                        // Part folders are created under the RootFolder of axCustomParts, and only
                        // in this path. ReviewPartIDs follows.
                        if (DA.GetDataList(18, partFolders))
                        {
                            partFolders_sent.AddRange(CreatePartsAndFolders(partFolders, axCustomParts.RootFolder));
                        }
                        ReviewPartIDs();
                        // The load case review runs on the load tab, and only when input 7
                        // delivered at least one case.
                        if (loadcases.Count > 0)
                        {
                            axApp.MainFormTab = EMainFormTab.MFT_LOAD;
                            ReviewLoadCaseList();
                        }
                        axApp.MainFormTab = EMainFormTab.mftElements;
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();
                        
                        // All line IDs and UIDs are collected first. After a successful
                        // CrossLines, every sent line and domain rebuilds its stored IDs from its
                        // UIDs.
                        if (axisData.Value.intersectLines)
                        {
                            CollectAllLineUIDs();
                            CollectAllLineIDs();

                            try // CrossLines method returns error and becomes unusable if there is an analytical model in AXISVM
                            {
                                axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY; // setting this to anything but geometry causes exception
                                result = axLines.CrossLines(lineIDsAll.ToArray());
                                if (result < 0) // if result is something else than 0, NO lines were sent to AXISVM
                                {
                                    AddError(Converter.GetErrorEnumMember<ELineError>(result), "Cross lines", "Intersect Lines command failed.", "");
                                }
                                else
                                {
                                    // For each sent line every stored ID is cleared, then rebuilt
                                    // from the member UIDs. A UID still found gives the member's
                                    // current index, and that member's lines refresh the line and
                                    // node IDs. UIDs that resolve below zero are skipped.
                                    foreach (Structs.AxisLine line in lines_sent)
                                    {
                                        line.ClearPointIDs();
                                        line.ClearPointUIDs();
                                        line.ClearLineIDs();
                                        line.ClearLineUIDs();
                                        line.ClearMemberIDs();
                                        foreach (int memberID in line.axisUID_member)
                                        {
                                            int index = axMembers.get_IndexOfUID(memberID); // UIDs should be used, as cross-lines commands changes the IDs of members
                                            if (index < 0)
                                                continue;
                                            line.axisid_member.Add(index);
                                            var memberGeometry = axMembers.get_Item(index);
                                            Array linesArray = null;
                                            memberGeometry.GetLines(ref linesArray);
                                            UpdateLineAndNodeIDs(linesArray, line);
                                        }

                                    }
                                    // Domains are rebuilt the same way from domain UIDs. Line and
                                    // node IDs come from the contour lines and from each hole,
                                    // with hole indices running from 1 to HoleCount.
                                    foreach (Structs.AxisDomain domain in domains_sent)
                                    {
                                        domain.ClearPointIDs();
                                        domain.ClearPointUIDs();
                                        domain.ClearLineIDs();
                                        domain.ClearLineUIDs();
                                        domain.ClearDomainIDs();
                                        foreach (int domainID in domain.axisUID_domain)
                                        {
                                            int index = axDomains.get_IndexOfUID(domainID);
                                            if (index < 0)
                                                continue;
                                            domain.axisid_domain.Add(index); // don't use SetID
                                            AxisVMDomain domainGeometry = axDomains.get_Item(index);
                                            Array linesArray = domainGeometry.ContourLines; // unfortunately there is no silent output method for properties, so generate array variables and use DNE method
                                            UpdateLineAndNodeIDs(linesArray, domain);
                                            int holetotal = domainGeometry.HoleCount;
                                            for (int i = 1; i <= holetotal; i++)
                                            {
                                                Array linesArrayHole = domainGeometry.get_HoleLines(i);
                                                UpdateLineAndNodeIDs(linesArrayHole, domain);                                                
                                            }
                                        }
                                    }
                                    // Points and the three mesh categories are not rebuilt from
                                    // UIDs above, so only their node IDs are updated here.
                                    UpdateNodeIDs(points_sent);
                                    UpdateNodeIDs(meshEdges_sent);
                                    UpdateNodeIDs(meshSurfaces_sent);
                                    UpdateNodeIDs(meshDomains_sent);
                                }
                            }
                            catch (Exception)
                            {
                                AddError(null, "", "AXISVM COM exception during the execution of Intersect Lines command.\nRestart AXISVM via AXISVM Settings component's NEW input.\n", "");
                            }
                        }

                        if (axisData.Value.checkDouble) // AxisVM's Check Overlaps method doesn't return error if invalid index value is provided
                        {
                            axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY;
                            try
                            {
                                Array repNodeIDsArr = null;
                                Array repLineUIDsArr = null;
                                // The two returned arrays are read as parallel lists. The remap
                                // below runs only when both are non-empty. UpdateAllNodeIDs runs
                                // afterwards in every case that does not throw.
                                axNodes.CheckWithReplacedLineUIDs(0.001, ELongBoolean.lbTrue, ref repNodeIDsArr, ref repLineUIDsArr);
                                if (repNodeIDsArr != null && repLineUIDsArr != null && repNodeIDsArr.Length > 0 && repLineUIDsArr.Length > 0)
                                {
                                    List<int> repNodeIDs = new List<int>();
                                    foreach (int x in repNodeIDsArr)
                                    {
                                        repNodeIDs.Add(x);
                                    }
                                    List<int> repLineUIDs = new List<int>();
                                    foreach (int x in repLineUIDsArr)
                                    {
                                        repLineUIDs.Add(x);
                                    }
                                    // Builds a UID-to-ID map over all lines, numbered 1 to Count,
                                    // by fetching their UIDs in one call. The i-th fetched UID
                                    // pairs with ID i + 1.
                                    int lineCount = axLines.Count;
                                    List<int> lineIDs = new List<int>();
                                    for (int lineID = 1; lineID <= lineCount; lineID++)
                                        lineIDs.Add(lineID);
                                    Array lineArrayFetcher = null;
                                    axLines.BulkGetUIDs(lineIDs.ToArray(), ref lineArrayFetcher);
                                    Dictionary<int, int> lineUIDID_Pairs = new Dictionary<int, int>(); // HashSet is better, but it does not have Dictionaty.TryGetValue, which has better performance
                                    if (lineArrayFetcher != null)
                                    {
                                        List<int> lineUIDsFetched = new List<int>();
                                        foreach (int x in lineArrayFetcher)
                                        {
                                            lineUIDsFetched.Add(x);
                                        }
                                        for (int i = 0; i < lineCount; i++)
                                            lineUIDID_Pairs.Add(lineUIDsFetched[i], lineIDs[i]);
                                        List<Structs.AxisMember> linesTotal = new List<Structs.AxisMember>();
                                        linesTotal.AddRange(lines_sent);
                                        linesTotal.AddRange(meshSurfaces_sent);
                                        linesTotal.AddRange(meshDomains_sent);
                                        linesTotal.AddRange(meshEdges_sent);
                                        linesTotal.AddRange(domains_sent);
                                        // Each line UID of every sent member is looked up in the
                                        // first returned list. Found at position k, it is replaced
                                        // by the k-th entry of the second list, and the stored
                                        // line ID is then read from the map. Example: with lists
                                        // [12, 30] and [45, 46], UID 30 gives k = 1, becomes 46,
                                        // and axisid_line takes the ID mapped to 46. A UID missing
                                        // from the map throws and is reported by the catch below.
                                        foreach (Structs.AxisMember member in linesTotal)
                                        {
                                            int lineCountToWrite = member.axisUID_line.Count;
                                            for (int i = 0; i < lineCountToWrite; i++)
                                            {
                                                int UIDTemp = member.axisUID_line[i];
                                                int invalidIndex = repNodeIDs.IndexOf(UIDTemp);
                                                int UIDFinal = UIDTemp;
                                                if (invalidIndex >= 0)
                                                {
                                                    UIDFinal = repLineUIDs[invalidIndex]; // then update lineIDs
                                                    member.axisUID_line[i] = UIDFinal; // necessary for successful retrieval of ID from UID
                                                }
                                                member.axisid_line[i] = lineUIDID_Pairs[UIDFinal];
                                            }
                                        }
                                    }
                                } // End of attribute reset section
                                UpdateAllNodeIDs();
                            }
                            catch (Exception ex)
                            {
                                string message = ex.Message;
                                AddError(null,"",
                                    $"Note: Check Double feature returned an exception: {message}\n", "");
                            }                          
                        }
                        if (DA.GetDataList(16, meshMembersDomains))
                        {
                            axApp.MainFormTab = EMainFormTab.MFT_MESHING;
                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshMembersDomains));
                            // After meshing, the surface supports on domain meshes are recorded in
                            // axisid_s. For the i-th entry of axisid_d, the i-th domain ID of the
                            // support's domain gives its mesh surface IDs, these give the matching
                            // surface supports, and their IDs are appended. The next full resend
                            // deletes them through axSurfaceSupports.
                            foreach (Structs.AxisSupports loadsupport in supports_sent)
                            {                               
                                if (loadsupport.surfaceSupports.Count == 0)
                                    continue;
                                var loadsurfsups = loadsupport.surfaceSupports;
                                foreach (Structs.AxisSurfaceSupport loadsurfsup in loadsurfsups)
                                {
                                    if (loadsurfsup.axisid_d.Count == 0)
                                        continue;
                                    int i = 0;
                                    foreach (int axisid_d in loadsurfsup.axisid_d)
                                    {
                                        int domainID = loadsurfsup.domain.axisid_domain[i];
                                        Array domainMeshsurfids = axDomains.get_Item(domainID).MeshSurfaceIds;
                                        Array correspSurfSups = null;
                                        axSurfaces.BulkGetSurfaceSupports(domainMeshsurfids, ref correspSurfSups);
                                        // i advances even when no supports come back, keeping
                                        // axisid_d and axisid_domain positions aligned.
                                        ++i;
                                        if (correspSurfSups == null)
                                            continue;
                                        foreach (int surfid in correspSurfSups)
                                        {
                                            loadsurfsup.axisid_s.Add(surfid);
                                        }
                                    }
                                }
                            }
                        }
                        axApp.MainFormTab = EMainFormTab.mftElements;
                        UpdateIDsInMeshedMembers();
                        // The load tab is left active at the end when any input load case holds at
                        // least one load of the listed kinds. Otherwise the elements tab set above
                        // stays.
                        if (loadcases.Count > 0)
                        {
                            for (int i = 0; i < loadcases.Count; i++)
                            {
                                Structs.AxLoadCase lcOf = loadcases[i]?.Value;
                                if (lcOf == null)
                                    continue;
                                if (lcOf.NL.Count + lcOf.CLL.Count + lcOf.DLL.Count + lcOf.SW.Count +
                                    lcOf.DSL.Count + lcOf.DDL.Count + lcOf.DAL.Count + lcOf.DFL.Count +
                                    lcOf.DCL.Count + lcOf.TL.Count + lcOf.SL.Count + lcOf.WL.Count + lcOf.SD.Count +
                                    lcOf.PCL.Count + lcOf.PAL.Count + lcOf.PPLL.Count + lcOf.DPLL.Count +
                                    lcOf.NM.Count + lcOf.LFTC.Count + lcOf.IL.Count + lcOf.ML.Count +
                                    lcOf.SEL.Count > 0)
                                {
                                    axApp.MainFormTab = EMainFormTab.MFT_LOAD;
                                    break;
                                }
                            }
                        }
                        axModel.EndUpdate();
                        // The model is saved only when appData carries a non-empty path. A false
                        // return is reported and not retried.
                        if (appData.ModelFilePath != null && appData.ModelFilePath != "")
                        {
                            ELongBoolean eLongBoolean = axModel.SaveToFile(appData.ModelFilePath, ELongBoolean.lbTrue); // Method expects that the file is closed
                            if (eLongBoolean == ELongBoolean.lbFalse)
                            {
                                AddError(null, "Save model", 
                                    $"Model could not be saved to {appData.ModelFilePath}.\n The file may already be open in another window and therefore read-only.", "");
                            }
                        }
                        // appData gets back every category this path removed from it, now holding
                        // the objects drawn on this run. Unlike the changes-only path, this
                        // includes meshes, links, loads and part folders.
                        appData.points_sent.AddRange(points_sent.ConvertAll(x => (Structs.AxisPoint)x));
                        appData.lines_sent.AddRange(lines_sent.ConvertAll(x => (Structs.AxisLine)x));
                        appData.domains_sent.AddRange(domains_sent.ConvertAll(x => (Structs.AxisDomain)x));
                        appData.supports_sent.AddRange(supports_sent);
                        appData.nodalSupports_sent.AddRange(supports_sent.SelectMany(x => x.nodalSupports).ToList());
                        appData.lineSupports_sent.AddRange(supports_sent.SelectMany(x => x.lineSupports).ToList());
                        appData.surfaceSupports_sent.AddRange(supports_sent.SelectMany(x => x.surfaceSupports).ToList());
                        appData.meshEdges_sent.AddRange(meshEdges_sent.ConvertAll(x => (Structs.AxisMesh)x));
                        appData.meshSurfaces_sent.AddRange(meshSurfaces_sent.ConvertAll(x => (Structs.AxisMesh)x));
                        appData.meshDomains_sent.AddRange(meshDomains_sent.ConvertAll(x => (Structs.AxisMesh)x));
                        appData.rigidbodies_sent.AddRange(rigidbodies_sent);
                        appData.edgeconnections_sent.AddRange(edgeconnections_sent);
                        appData.diaphragms_sent.AddRange(diaphragms_sent);
                        appData.links_sent.AddRange(links_sent);
                        appData.references_sent.AddRange(references_sent);
                        appData.springChars_sent.AddRange(springChars_sent);
                        appData.meshSettings_sent.AddRange(meshSettings_sent);
                        appData.storeys_sent.AddRange(storeys_sent);
                        appData.partFolders_sent.AddRange(partFolders_sent);
                        appData.lc_sent.AddRange(lc_sent);
                        appData.lg_sent.AddRange(lg_sent);
                        appData.lco_sent.AddRange(lco_sent);
                        appData.lp_sent.AddRange(lp_sent);
                    } // else skipPoints
                }
            } // lock
        } // BW1_DoWork
         #endregion
    } // class
} // namespace
