/*
 * Runs on a background worker and sends Grasshopper inputs into a live AxisVM model through COM,
 * holding AxCatalogTools.SyncRoot for the whole run. Input 0 carries the settings object;
 * comparing it with the stored axisDataRef decides whether the AxisVM session or document must be
 * reopened, using the fields initializeOnRequest, ownedAxApp, axApp and loaded. Inputs 1 to 18
 * then feed one of three modes. justPoints passes stored node indexes to the _JP draw methods.
 * sendOnlyChanges compares the inputs with the per-component *_sent lists, deletes changed
 * geometry and all dependent objects, then redraws. Otherwise every object sent earlier is deleted
 * and every input is drawn again. Each mode edits the model between BeginUpdate and EndUpdate. The
 * change and full modes also keep the shared appData.*_sent lists in step with the component's own
 * *_sent lists.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Linq;
using System.ComponentModel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// This is the method that is executed by the backgroundsworker as soon as RunWorkerAsync is called.
        /// </summary>
        public void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Lock the model modifications for Grasshopper API
            lock (AxCatalogTools.SyncRoot)
            {
                // Errors left from the previous run are discarded first, so every AddError call
                // below adds to a list that describes only this run.
                errorList.Clear();
                // The cast needs the worker argument to be the component's IGH_DataAccess. Every
                // input from index 0 to 18 is read through this one object, on the worker thread,
                // while the lock is held.
                IGH_DataAccess DA = (IGH_DataAccess)e.Argument; // transfer data araound between the the grasshopper component any the worker thread 
                AxisData data = new AxisData();  //Create a new AxisData instance

                // Input 0 is the settings object, and its Value drives every decision below. When
                // Value is null, the method returns before any AxisVM call is made.
                var haveData = DA.GetData(0, ref data); //Retrieves data from the input parameter of the component (index 0).

                // Check if a new AxisVM session/file should be opened
                bool initializeViaFilePath =
                        axisDataRef == null &&
                        data.Value == null;

                // Together with initializeViaFilePath, this sorts the pair (stored reference,
                // incoming value) into three cases: both absent, both present, or only one
                // present. In the last case both flags are false, so neither match test below can
                // pass.
                bool initializeViaData =
                    axisDataRef != null &&
                    data.Value != null;

                // The null-conditional reads make a missing side count as having no app data. So
                // when axisDataRef is null, this flag only tests the incoming value.
                bool nodoc =
                    axisDataRef?.appData == null &&
                    data.Value?.appData == null;

                // True only when both sides carry app data. That is the one case in which
                // ShallowEquals below is called with neither a null receiver nor a null argument.
                bool nodocApp =
                    axisDataRef?.appData != null &&
                    data.Value?.appData != null;

                // Same pattern for file paths: true when neither side holds a path, and a missing
                // side counts as holding none.
                bool nofilepath =
                    axisDataRef?.filePath == null &&
                    data.Value?.filePath == null;

                // App data matches when both sides are absent, or when both are present and they
                // either both lack app data or both have app data that ShallowEquals accepts.
                // Example: stored app data set and incoming app data null gives nodoc false and
                // nodocApp false, so the match fails.
                bool appDataMatches =
                    (initializeViaFilePath ||
                    (initializeViaData &&
                    (nodoc ||
                    (nodocApp && axisDataRef.appData.ShallowEquals(data.Value.appData)))));

                // A new document is wanted when the stored app data records a running application
                // and the incoming app data is missing or differs from the stored one by
                // ShallowEquals.
                bool openNewDoc =
                    axisDataRef?.appData?.axApp != null &&
                    (data.Value?.appData == null ||
                    (data.Value.appData != null && !data.Value.appData.ShallowEquals(axisDataRef.appData)));

                // A new session is wanted when the stored reference records no running application
                // but the incoming app data carries one.
                bool openNewSession =
                    axisDataRef?.appData?.axApp == null &&
                    data.Value?.appData?.axApp != null;

                // Paths match when both sides are absent, or when both are present and either
                // neither holds a path or both hold equal non-null paths. One null path against a
                // set one fails. Example: stored "a" with incoming null gives nofilepath false,
                // and the non-null check fails, so the result is false.
                bool filePathMatches =
                    initializeViaFilePath ||
                    (initializeViaData &&
                    (nofilepath ||
                    axisDataRef.filePath != null &&
                    data.Value.filePath != null &&
                    axisDataRef.filePath.Equals(data.Value.filePath)));

                // Any mismatch with a non-null input requests reinitialisation and stores a clone
                // as the new reference, so the next run compares against this input. On the first
                // run axisDataRef is null while data.Value is not, so both initialize flags are
                // false, neither match passes and this block runs.
                if (!(appDataMatches && filePathMatches) && data.Value != null)
                {
                    // New session/file should be opened
                    initializeOnRequest = true;
                    axisDataRef = data.Value?.Clone();
                }

                // Check if a new AxisVM session / opening of new model in existiong session should be forced
                if (data.Value == null)
                    return;
                var isNew = data.Value.isNew;
                var removeAllNodes = data.Value.removeAllNodes;
                // When isNew is false, the flag is raised and the else-if below returns at once. A
                // later run with isNew set therefore reopens AxisVM even if its settings then
                // match the stored reference.
                if(!isNew)
                    initializeOnRequest = true;

                // Reinitialisation needs both the request and isNew. If the flag is already false
                // and isNew is true, this block is skipped and the application already held in
                // axApp is used.
                if (initializeOnRequest && isNew)
                {
                    // Close existing AxisVM session if needed
                    if (axApp != null && ownedAxApp && (openNewSession || (filePathMatches && !openNewDoc)))
                    {
                        try
                        {
                            // BringToFront comes before Quit. A COM failure in either call is
                            // reported as a note telling the user to restart through the Settings
                            // component, and the reference is cleared either way.
                            axApp.BringToFront();
                            axApp.Quit();
                        }
                        catch (Exception E)
                        {
                            AddError(null, "AXISVM", "Note: (Re)opening of AXISVM may has been failed." +
                                " COM connection may has been lost. \nTrigger the AXISVM Settings component by" +
                                " setting the Start input to False then back to True again.", "");
                        }
                        // With the reference cleared after a quit or a failed quit, every later
                        // null check treats the application as gone.
                        axApp = null;
                    }

                    Structs.AxisAppData appSetting = null;
                    // The component's own appData is reused only when the input has no app data,
                    // an application is still held and no new document is requested. Every other
                    // case takes the incoming app data and marks the application as not owned by
                    // this component.
                    if (data.Value.appData == null && axApp != null && !openNewDoc)
                    {
                        appSetting = appData;
                    }
                    else
                    {
                        appSetting = data.Value.appData;
                        ownedAxApp = false;
                    }
                    // Initialize AxisVM application and create context
                    var init = Initialize(data.Value, appSetting);
                    // Resetting the flag after Initialize means an unchanged input on the next run
                    // does not reopen AxisVM.
                    initializeOnRequest = false;

                    // Visibility is set only if an application reference exists after Initialize.
                    if (axApp != null) axApp.Visible = AxisVM.ELongBoolean.lbTrue; //if it is true the axisvm will be visible when running gh component 
                }
                else if (!isNew)
                {
                    return;
                }

                // With no application, either because Initialize produced none or because none was
                // held on a run that skipped reinitialisation, nothing can be transferred and the
                // run ends here.
                if (axApp == null)
                    return;

                // loaded is not assigned in this method. When it is false, the error asks the user
                // to review the file path and application inputs of the Settings component, and no
                // model data is sent.
                if (!loaded)
                {
                    AddError(null, "", "Data transfer is not possible." +
                        " Model saving or loading process is failed or cancelled." +
                        " Review and update the file path input and/or axApp input" +
                        " of the AXISVM Settings component.", "");
                    return;
                }

                bool axWindowExists;

                try
                {
                    // Reading Visible also tests whether the COM connection is alive. An exception
                    // clears the application reference and ends the run, so the next run starts
                    // without a stale reference.
                    axWindowExists = axApp.Visible == AxisVM.ELongBoolean.lbTrue;
                }
                catch (Exception)
                {
                    axApp = null;
                    return;
                }

                // A given national design code is written and the model refreshed before any
                // geometry, support or load is sent.
                if (data.Value.ndc != null)
                {
                    axModel.Settings.NationalDesignCode = data.Value.ndc.t;
                    axModel.Refresh();
                }

                var justPoints = data.Value.justPoints;
                // justPoints mode only passes stored node indexes and the fresh geometry inputs to
                // the _JP draw methods. It changes none of the sent lists and touches no supports,
                // loads or connections. With no earlier send, every index array is empty.
                if (justPoints)
                {
                    // Each kind's node indexes are flattened in the order of its sent list.
                    // Example: two sent points with axisid_point [4] and [7, 8] give the array [4,
                    // 7, 8].
                    List<int> point_indexes = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList();
                    List<int> line_indexes = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList();
                    List<int> meshSurface_indexes = meshSurfaces_sent.SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point).ToList();
                    List<int> meshDomain_indexes = meshDomains_sent.SelectMany(meshDomainMember => meshDomainMember.axisid_point).ToList();
                    List<int> meshEdge_indexes = meshEdges_sent.SelectMany(meshEdgeMember => meshEdgeMember.axisid_point).ToList();
                    List<int> domain_indexes = domains_sent.SelectMany(domainMember => domainMember.axisid_point).ToList();

                    //AxisVM-Objects
                    List<AxisPoint> pointsSend = new List<AxisPoint>();
                    List<AxisLine> linesSend = new List<AxisLine>();
                    List<AxisMesh> meshSurfacesSend = new List<AxisMesh>();
                    List<AxisMesh> meshDomainsSend = new List<AxisMesh>();
                    List<AxisMesh> meshEdgesSend = new List<AxisMesh>();
                    List<AxisDomain> domainsSend = new List<AxisDomain>();
                    //--------------------------------------------------------

                    axModel.BeginUpdate();

                    // Inputs 1 to 6 are points, lines, mesh edges, mesh surfaces, mesh domains and
                    // domains. Each _JP call runs only when its input returned data, and all of
                    // them share one BeginUpdate/EndUpdate pair.
                    if (DA.GetDataList(1, pointsSend))
                    {
                        DrawPoints_JP(pointsSend, point_indexes.ToArray());
                    }
                    if (DA.GetDataList(2, linesSend))
                    {
                        DrawLines_JP(linesSend, line_indexes.ToArray());
                    }
                    if (DA.GetDataList(3, meshEdgesSend))
                    {
                        DrawMeshEdges_JP(meshEdgesSend, meshEdge_indexes.ToArray());
                    }
                    if (DA.GetDataList(4, meshSurfacesSend))
                    {
                        DrawMeshSurfaces_JP(meshSurfacesSend, meshSurface_indexes.ToArray());
                    }
                    if (DA.GetDataList(5, meshDomainsSend)) 
                    {
                        DrawMeshDomains_JP(meshDomainsSend, meshDomain_indexes.ToArray());
                    }
                    if (DA.GetDataList(6, domainsSend))
                    {
                        DrawDomains_JP(domainsSend, domain_indexes.ToArray());
                    }

                    axModel.EndUpdate();
                }
                else
                {                    
                    // Change-only mode keeps objects that match the last send and removes the
                    // nodes of changed geometry. It deletes and redraws all supports, load groups,
                    // load combinations, references, spring characteristics, storeys, link
                    // elements, rigid bodies, diaphragms and edge connections from the inputs.
                    if (data.Value.sendOnlyChanges)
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
                        // Node indexes of changed objects of all six geometry kinds are pooled
                        // here. They are removed in one BulkDelete after the supports and other
                        // dependent objects are gone.
                        var pt_indexes_to_update = new List<int>();
                        var pointsChanged = new List<AxisMember>();
                        var lineGeomChanged = new List<AxisMember>();
                        var meshSurfacesGeomChanged = new List<AxisMember>();
                        var meshDomainsGeomChanged = new List<AxisMember>();
                        var meshEdgesGeomChanged = new List<AxisMember>();
                        var domainsChanged = new List<AxisMember>();
                        //AxisVM-Objects
                        var pointsSend = new List<AxisPoint>();
                        var linesSend = new List<AxisLine>();
                        var meshSurfacesSend = new List<AxisMesh>();
                        var meshDomainsSend = new List<AxisMesh>();
                        var meshEdgesSend = new List<AxisMesh>();
                        var domainsSend = new List<AxisDomain>();
                        var loadcasesSend = new List<AxLoadCase>();
                        var loadgroupsSend = new List<AxLoadGroup>();
                        var loadcombinationsSend = new List<AxLoadCombination>();
                        var loadpanelsSend = new List<AxLoadPanel>();
                        var supportsSend = new List<AxisSupports>();
                        var rigidBodiesSend = new List<AxRigidBody>();
                        var edgeConnectionsSend = new List<AxEdgeConnection>();
                        var diaphragmsSend = new List<AxDiaphragm>();
                        var referncesSend = new List<AxReference>();
                        var linkElementsSend = new List<AxLink>();
                        var springCharacteristicSend = new List<AxSpringCharacteristics>();
                        var meshSettingsSend = new List<AxMeshSettings>();
                        var storeySend = new List<AxStorey>();

                        // Find unchanged objects to not send to the unmanaged AXIS 
                        var pointsUnchanged = new List<AxisPoint>();
                        var lineUnchanged = new List<AxisLine>();
                        var meshSurfacesUnchanged = new List<AxisMesh>();
                        var meshDomainsUnchanged = new List<AxisMesh>();
                        var meshEdgesUnchanged = new List<AxisMesh>();
                        var domainsUnchanged = new List<AxisDomain>();



                        var loadcasesUnchanged = new List<AxLoadCase>();
                        var loadgroupsUnchanged = new List<AxLoadGroup>();
                        var loadcombinationsUnchanged = new List<AxLoadCombination>();
                        var loadpanelsUnchanged = new List<AxLoadPanel>();
                        var supportsUnchanged = new List<AxisSupports>();
                        var rigidBodiesUnchanged = new List<AxRigidBody>();
                        var edgeConnectionsUnchanged = new List<AxEdgeConnection>();
                        var diaphragmsUnchanged = new List<AxDiaphragm>();
                        var referncesUnchanged = new List<AxReference>();
                        var linkElementsUnchanged = new List<AxLink>();
                        var springCharacteristicUnchanged = new List<AxSpringCharacteristics>();
                        var meshSettingsUnchanged = new List<AxMeshSettings>();
                        var storeyUnchanged = new List<AxStorey>();


                        // Inputs 1 to 6 fill the six geometry send lists before any comparison
                        // with the previous send.
                        if (DA.GetDataList(1, pointsSend))
                        {
                        }

                        if (DA.GetDataList(2, linesSend))
                        {
                        }

                        if (DA.GetDataList(3, meshEdgesSend))
                        {
                        }

                        if (DA.GetDataList(4, meshSurfacesSend))
                        {
                        }

                        if (DA.GetDataList(5, meshDomainsSend))
                        {
                        }

                        if (DA.GetDataList(6, domainsSend))
                        {
                        }


                        foreach (var point in pointsSend)
                        {
                            // An incoming point is unchanged when some sent point Equals its
                            // value. Any number of matches counts the same as one.
                            if (points_sent.FindAll(x => x.Equals(point.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                pointsUnchanged.Add(point);
                            }
                        }

                        // Check if the points changed in the Grasshopper objects
                        foreach (Structs.AxisPoint sentPoint in points_sent)
                        {
                            // The reverse pass marks a sent point as changed when no incoming
                            // value equals it, and queues its node indexes for deletion.
                            if (pointsSend.FindAll(x => x.Value.Equals(sentPoint)).Count == 0)
                            {
                                pointsChanged.Add(sentPoint);
                                pt_indexes_to_update.AddRange(sentPoint.axisid_point);
                            }
                        }

                        // Remove unchanged points for further calculations
                        points_sent.RemoveAll(x => pointsChanged.Contains(x));
                        pointsSend.RemoveAll(x => pointsUnchanged.Contains(x));

                        //--------------------------------------------------------------------------

                        foreach (var line in linesSend)
                        {
                            // Lines use full Equals to decide which incoming lines need no
                            // drawing.
                            if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                lineUnchanged.Add(line);
                            }
                        }

                        foreach (Structs.AxisLine sentLine in lines_sent)
                        {
                            // The sent-side test for lines compares only geometry. A sent line
                            // whose geometry still appears among the inputs keeps its nodes and
                            // its place in lines_sent.
                            if (linesSend.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
                            {
                                lineGeomChanged.Add(sentLine);
                                pt_indexes_to_update.AddRange(sentLine.axisid_point);
                            }
                        }
                        lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
                        linesSend.RemoveAll(x => lineUnchanged.Contains(x));

                        //--------------------------------------------------------------------

                        foreach (var meshSurface in meshSurfacesSend)
                        {
                            // Mesh surfaces follow the line pattern: Equals for skipping incoming
                            // ones, GeometryEquals for finding changed sent ones.
                            if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                meshSurfacesUnchanged.Add(meshSurface);
                            }
                        }

                        foreach (Structs.AxisMesh sentMeshSurface in meshSurfaces_sent)
                        {
                            // A sent mesh surface with no geometric match among the inputs is
                            // marked changed, and its node indexes join the deletion pool.
                            if (meshSurfacesSend.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0)
                            {
                                meshSurfacesGeomChanged.Add(sentMeshSurface);
                                pt_indexes_to_update.AddRange(sentMeshSurface.axisid_point);
                            }
                        }
                        // Remove unchanged points for further calculations
                        meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
                        meshSurfacesSend.RemoveAll(x => meshSurfacesUnchanged.Contains(x));

                        //--------------------------------------------------------------------

                        foreach (var meshDomain in meshDomainsSend)
                        {
                            // Mesh domains use the same pair of tests as mesh surfaces.
                            if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                meshDomainsUnchanged.Add(meshDomain);
                            }
                        }

                        foreach (Structs.AxisMesh sentMeshDomain in meshDomains_sent)
                        {
                            // A mesh domain whose geometry is gone from the inputs adds its node
                            // indexes to the shared pool.
                            if (meshDomainsSend.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0)
                            {
                                meshDomainsGeomChanged.Add(sentMeshDomain);
                                pt_indexes_to_update.AddRange(sentMeshDomain.axisid_point);
                            }
                        }

                        // Remove unchanged points for further calculations
                        meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
                        meshDomainsSend.RemoveAll(x => meshDomainsUnchanged.Contains(x));


                        //--------------------------------------------------------------------------

                        foreach (var meshEdge in meshEdgesSend)
                        {
                            // Mesh edges use the same pair of tests, with Equals on the incoming
                            // side.
                            if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                meshEdgesUnchanged.Add(meshEdge);
                            }
                        }

                        foreach (Structs.AxisMesh sentMeshEdges in meshEdges_sent)
                        {
                            // A mesh edge whose geometry no longer appears among the inputs is
                            // dropped from meshEdges_sent below, and its nodes are queued.
                            if (meshEdgesSend.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
                            {
                                meshEdgesGeomChanged.Add(sentMeshEdges);
                                pt_indexes_to_update.AddRange(sentMeshEdges.axisid_point);
                            }
                        }
                        // Remove unchanged points for further calculations
                        meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
                        meshEdgesSend.RemoveAll(x => meshEdgesUnchanged.Contains(x));


                        //--------------------------------------------------------

                        foreach (var domain in domainsSend)
                        {
                            // Domains use full Equals in both directions, so any difference in a
                            // domain counts as a change and removes its nodes.
                            if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0)
                            {
                            }
                            else
                            {
                                domainsUnchanged.Add(domain);
                            }
                        }

                        foreach (Structs.AxisDomain sentDomain in domains_sent)
                        {
                            // A sent domain that no incoming value equals is marked changed, and
                            // its node indexes join the pool.
                            if (domainsSend.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
                            {
                                domainsChanged.Add(sentDomain);
                                pt_indexes_to_update.AddRange(sentDomain.axisid_point);
                            }
                        }

                        // Remove unchanged points for further calculations
                        domains_sent.RemoveAll(x => domainsChanged.Contains(x));
                        domainsSend.RemoveAll(x => domainsUnchanged.Contains(x));

                        // Update all unchanged or updated member, domain and support
                        axModel.BeginUpdate();
                        //------------------------------ Supports - delete the changed or unchanged, so everything could be updated in tne future ----------------------

                        // Support indices are deleted from the highest down, so the ones still to
                        // be deleted stay valid.
                        foreach (var index in supports_sent.SelectMany(s => s.nodalSupports).SelectMany(n => n.axisid).OrderByDescending(x => x))
                            axNodalSupports.Delete(index);
                        foreach (var index in supports_sent.SelectMany(s => s.lineSupports).Select(l => l.axisid).OrderByDescending(x => x))
                            axLineSupports.Delete(index);
                        foreach (var index in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_s).OrderByDescending(x => x))
                            axSurfaceSupports.Delete(index);
                        foreach (var index in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(ss => ss.axisid_d).OrderByDescending(x => x))
                            axDomainSupports.Delete(index);
                        // With supports_sent empty, every support is drawn again from input 10
                        // further down, changed or not.
                        supports_sent.Clear();

                        // Loads and load cases are handled here, before the load panels, groups
                        // and combinations below.
                        DeleteLoadsAndLoadcases();

                        // Each load panel is located through its stored UID at the moment of
                        // deletion, so every index is looked up fresh after the deletions before
                        // it.
                        foreach (var lp in lp_sent)
                            foreach (var loadPanelUID in lp.axisUID)
                                axLoadPanels.Delete(axLoadPanels.get_IndexOfUID(loadPanelUID));

                        // Groups and combinations are deleted from the highest stored index down,
                        // and each stored index is then overwritten with -111. Load cases get -100
                        // and panels lose their index lists, so no stored load object keeps an
                        // index of a deleted item.
                        foreach (var lg in lg_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            axLoadGroups.Delete(lg.axisid);
                            lg.axisid = -111;
                        }
                        foreach (var lco in lco_sent.OrderByDescending(x => x.axisid).ToList())
                        {
                            axLoadCombinations.Delete(lco.axisid);
                            lco.axisid = -111;
                        }
                        foreach (var lc in lc_sent)
                            lc.axisid = -100;
                        foreach (var lp in lp_sent)
                            lp.axisid.Clear();

                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();


                        // Each Clear empties the whole AxisVM collection. It runs only while the
                        // matching sent list has entries, so a collection this component never
                        // filled is not cleared. Repeating the call per entry leaves the same
                        // result as one call.
                        foreach (var rb in rigidbodies_sent)
                            axRigidBodies.Clear();
                        foreach (var ec in edgeconnections_sent)
                            axEdgeConnections.Clear();
                        foreach (var dia in diaphragms_sent)
                            axDiaphragms.Clear();


                        // Reference indexes are sorted and deleted from the end, so the largest
                        // goes first and the smaller ones stay valid. Example: stored [5, 2, 9]
                        // sorts to [2, 5, 9] and is deleted as 9, 5, 2.
                        List<int> exWicketIndexes = new List<int>();

                        foreach (var reference in references_sent)
                        {
                            exWicketIndexes.Add(reference.axisid);
                        }
                        exWicketIndexes.Sort();
                        for (int i = exWicketIndexes.Count - 1; i >= 0; --i)
                            axReferences.Delete(exWicketIndexes[i]);



                        // Spring characteristics use the same sorted, last-first deletion by
                        // stored index.
                        List<int> exSpringCharIndexes = new List<int>();
                        foreach (var springChar in springChars_sent)
                        {
                            exSpringCharIndexes.Add(springChar.axisid);
                        }
                        exSpringCharIndexes.Sort();
                        for (int i = exSpringCharIndexes.Count - 1; i >= 0; --i)
                            axSpringParams.Delete(exSpringCharIndexes[i]);


                        // Link elements are cleared as a whole without checking links_sent.
                        axLinkElements.Clear();

                        // Here storeys are removed by their stored index. The full-send branch
                        // finds them by elevation instead.
                        List<int> exStoreyIndexes = new List<int>();

                        foreach (var storey in storeys_sent)
                            exStoreyIndexes.Add(storey.axisid);
                        exStoreyIndexes.Sort();
                        for (int i = exStoreyIndexes.Count - 1; i >= 0; --i)
                            axStoreys.Delete(exStoreyIndexes[i]);


                        // These lists are emptied so the draws below refill them from this run's
                        // inputs alone.
                        rigidbodies_sent.Clear();
                        edgeconnections_sent.Clear();
                        diaphragms_sent.Clear();
                        references_sent.Clear();
                        links_sent.Clear();
                        references_sent.Clear();
                        springChars_sent.Clear();
                        storeys_sent.Clear();

                        // Nodes are removed only after supports and other dependent objects, and
                        // only those pooled from objects that no longer match an input. Unchanged
                        // objects keep their nodes.
                        axNodes.BulkDelete(pt_indexes_to_update.ToArray());

                        // The kept objects of each geometry kind pass through UpdateIDs after the
                        // node deletion and before anything new is drawn.
                        UpdateIDs(points_sent);
                        UpdateIDs(lines_sent);
                        UpdateIDs(meshSurfaces_sent);
                        UpdateIDs(meshDomains_sent);
                        UpdateIDs(meshEdges_sent);
                        UpdateIDs(domains_sent);

                        // Draw unchanged or updated references, spring chars, points, lines, meshes and domains
                        if (DA.GetDataList(14, referncesSend))
                        {
                            references_sent.AddRange(DrawReferences(referncesSend));
                        }
                        if (DA.GetDataList(15, springCharacteristicSend))
                        {
                            springChars_sent.AddRange(DrawSpringChars(springCharacteristicSend));
                        }
                        // Only new or changed objects remain in the send lists, and each Draw
                        // result is appended after the kept objects. Lines are drawn after every
                        // other geometry kind.
                        points_sent.AddRange(DrawPoints(pointsSend));
                        meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfacesSend));
                        meshDomains_sent.AddRange(DrawMeshDomains(meshDomainsSend));
                        meshEdges_sent.AddRange(DrawMeshEdges(meshEdgesSend));
                        domains_sent.AddRange(DrawDomains(domainsSend));
                        lines_sent.AddRange(DrawLines(linesSend));

                        // Update point, line-, meshSurface- and domain-related IDs
                        CollectPointIDs();                      //collect nodeID info
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();

                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();

                        // Draw storeys (it has a toggle button on the HMI)
                        if (DA.GetDataList(17, storeySend))
                        {
                            storeys_sent.AddRange(DrawStoreys(storeySend));
                        }

                        // Draw supports
                        if (DA.GetDataList(10, supportsSend))
                        {
                            supports_sent.AddRange(DrawSupports(supportsSend));
                        }

                        // Draw loadgroups-related objects (load case, load group, load combination)
                        if (DA.GetDataList(8, loadgroupsSend))
                        {
                            lg_sent.AddRange(LoadGroupFill(loadgroupsSend));
                        }

                        if (DA.GetDataList(7, loadcasesSend))
                        {   
                            lc_sent.AddRange(LoadFill(loadcasesSend));
                        }

                        if (DA.GetDataList(9, loadcombinationsSend))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadcombinationsSend));
                        }

                        // Draw  diaphragms, edge connections and link elements
                        if (DA.GetDataList(11, diaphragmsSend))
                        {
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragmsSend)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragmsSend)));
                        }
                        if (DA.GetDataList(12, edgeConnectionsSend))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeConnectionsSend));
                        }
                        if (DA.GetDataList(13, linkElementsSend))
                        {
                            links_sent.AddRange(DrawLinkElements(linkElementsSend));
                        }

                        // Review material and cross section lists for sent model content
                        ReviewLoadCaseList();
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();

                        // Optionally draw mesh on members and domains
                        if (DA.GetDataList(16, meshSettingsSend))
                        {
                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettingsSend));
                        }

                        // Check double nodes if needed
                        if (data.Value.checkDouble)
                        {
                            // Coincident nodes within 0.001 model units are merged. The merge
                            // renumbers nodes, so the stored node IDs are rebuilt right after.
                            axNodes.Check(0.001, AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                            UpdateAllNodeIDs();
                        }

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

                    // Everything is new in the model
                    else
                    {
                        // Full-send mode deletes everything this component sent earlier, roughly
                        // in dependency order: loads, parts, connections, meshes, supports,
                        // domains, lines, nodes. It then draws every input afresh.
                        sendOnlyChanges = false;

                        axModel.BeginUpdate();

                        // The main window tab follows each stage: load tab for load deletions,
                        // meshing for mesh deletion, elements between stages, and geometry for
                        // intersection and double-node checks.
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;

                        // Load combinations are deleted by stored index after sorting, from the
                        // last entry back, so the earlier indexes stay valid.
                        List<int> loadCombinations = new List<int>();
                        foreach (var loadCombination in lco_sent)
                        {
                            loadCombinations.Add(loadCombination.axisid);
                        }
                        loadCombinations.Sort();
                        for (int i = loadCombinations.Count - 1; i >= 0; --i)
                            axLoadCombinations.Delete(loadCombinations[i]);

                        var retVal = 0;

                        // Wind cases are deleted only when a wind load object exists and holds
                        // entries.
                        if (axWindLoad != null) //our unmanaged code has windload defination
                        {
                            if (axWindLoad.Count > 0)
                                retVal = axWindLoad.DeleteWindCases();
                        }

                        var retVal1 = 0;
                        // When there is no wind load object, the null-conditional count gives -1
                        // as the start, so the loop does not run. Example: Count 3 deletes indexes
                        // 2, 1 and 0.
                        for (int i = (axWindLoad?.Count ?? 0) - 1; i >= 0; --i)
                            retVal1 = axWindLoad.Delete(i);

                        // Snow loads are removed from every load panel, not only from panels this
                        // component sent.
                        var retVal2 = axLoads.DeleteSnowLoadFromAllLoadPanels();

                        // Load groups are deleted in descending stored-index order after the
                        // combinations.
                        List<int> loadGroups = new List<int>();
                        foreach (var loadGroup in lg_sent)
                        {
                            loadGroups.Add(loadGroup.axisid);
                        }
                        loadGroups.Sort();
                        for (int i = loadGroups.Count - 1; i >= 0; --i)
                            axLoadGroups.Delete(loadGroups[i]);

                        DeleteLoadsAndLoadcases();

                        // Here load panels are deleted by every stored index rather than by UID.
                        // Each panel can contribute several indexes, all sorted together and taken
                        // last first.
                        List<int> loadPanels = new List<int>();
                        foreach (var loadPanel in lp_sent)
                        {
                            loadPanels.AddRange(loadPanel.axisid);
                        }
                        loadPanels.Sort();
                        for (int i = loadPanels.Count - 1; i >= 0; --i)
                            axLoadPanels.Delete(loadPanels[i]);

                        // Stored load case indexes become -100, and panels lose both their index
                        // and UID lists, before the objects leave the shared app data and the
                        // local lists.
                        foreach (var lc in lc_sent)
                            lc.axisid = -100;
                        foreach (var lp in lp_sent)
                        {
                            lp.axisid.Clear();
                            lp.axisUID.Clear();
                        }

                        // Clear load cases, load groups, load combinatins and load panel list (convert them)
                        lg_sent.ForEach(x => appData.lg_sent.Remove(x));
                        lc_sent.ForEach(x => appData.lc_sent.Remove(x));
                        lco_sent.ForEach(x => appData.lco_sent.Remove(x));
                        lp_sent.ForEach(x => appData.lp_sent.Remove(x));
                        lg_sent.Clear();
                        lc_sent.Clear();
                        lco_sent.Clear();
                        lp_sent.Clear();

                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;

                        // Part folders are taken from the end of the list backwards. They then
                        // leave the shared app data and the local list.
                        for (int i = partFolders_sent.Count - 1; i >= 0; --i)
                        {
                            var folder = partFolders_sent[i];
                            DeleteAxisPartsAndFolders(folder, true);
                        }
                        partFolders_sent.ForEach(x => appData.partFolders_sent.Remove(x));
                        partFolders_sent.Clear();

                        // Each collection is cleared as a whole, and only if this component sent
                        // something of that kind.
                        if (rigidbodies_sent.Count > 0) axRigidBodies.Clear();
                        if (edgeconnections_sent.Count > 0) axEdgeConnections.Clear();
                        if (diaphragms_sent.Count > 0) axDiaphragms.Clear();

                        // References are deleted by stored index, sorted and taken largest first.
                        List<int> exWicketIndexes = new List<int>();

                        foreach (var reference in references_sent)
                        {
                            exWicketIndexes.Add(reference.axisid);
                        }
                        exWicketIndexes.Sort();
                        for (int i = exWicketIndexes.Count - 1; i >= 0; --i)
                            axReferences.Delete(exWicketIndexes[i]);

                        // Spring characteristics follow the same largest-first deletion.
                        List<int> exSpringCharIndexes = new List<int>();
                        foreach (var springChar in springChars_sent)
                        {
                            exSpringCharIndexes.Add(springChar.axisid);
                        }
                        exSpringCharIndexes.Sort();
                        for (int i = exSpringCharIndexes.Count - 1; i >= 0; --i)
                            axSpringParams.Delete(exSpringCharIndexes[i]);

                        axLinkElements.Clear();

                        List<int> exStoreyIndexes = new List<int>();

                        // Each storey is looked up by its z value rather than by a stored index.
                        // Only a positive result is collected, so a storey not found at that
                        // elevation is skipped.
                        foreach (var storey in storeys_sent)
                        {
                            var exStoreyZ = axStoreys.IndexOfZ(storey.z);
                            if (exStoreyZ > 0)
                                exStoreyIndexes.Add(exStoreyZ);
                        }
                        exStoreyIndexes.Sort();
                        for (int i = exStoreyIndexes.Count - 1; i >= 0; --i)
                            axStoreys.Delete(exStoreyIndexes[i]);

                        // The removed connection, reference, spring, link and storey objects leave
                        // the shared app data before the local lists are cleared.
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

                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_MESHING;

                        // Handle mesh objects
                        var retVal3 = axDomains.DeleteAllMeshes();          //DOMAIN deletion 
                        if (retVal3 < 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(retVal3),
                                                                "Domain Mesh", "Mesh deletion failed on domains.", "");

                        // Member indexes come from the sent lines, and any index above the current
                        // member count is skipped. Example: with 10 members, stored [3, 12]
                        // selects only member 3.
                        var memberIDs = new List<int>();
                        var newMemberEntityCount = axMembers.Count;
                        foreach (var line in lines_sent)
                        {
                            foreach (var id in line.axisid_member)
                            {
                                if (id > newMemberEntityCount)
                                    continue;
                                memberIDs.Add(id);
                            }
                        }
                        // A negative return from SelectArray is reported as an EGeneralError. The
                        // mesh deletion below runs only when the return is positive.
                        var retVal4 = axMembers.SelectArray(memberIDs.ToArray(),
                                                AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                        if (retVal4 < 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EGeneralError>(retVal4),
                                                                "Member Mesh", "Error during selecting " +
                                                                "members for deleting the mesh.", "");

                        axModel.Refresh();
                        try
                        {
                            if (retVal4 > 0)
                            {
                                var retVal5 = axMembers.DeleteMeshFromSelectedItems();
                                if (retVal5 < 0)
                                    AddError(Converter.GetErrorEnumMember<AxisVM.EMembersError>(retVal5),
                                                                        "Member Mesh", "Mesh deletion failed from member(s).", "");
                            }
                        }
                        catch (Exception E)
                        {
                            // Workaround for XLAM mesh deletion COM exception when the mesh is drawn in the same session
                            axMembers.SelectArray(memberIDs.ToArray(),
                                                AxisVM.ELongBoolean.lbFalse, AxisVM.ELongBoolean.lbTrue);
                            axModel.Refresh();
                        }

                        // Delete supports: those of every bundle together, from the highest index down, as
                        // each deletion shifts those above it.
                        {
                            var IDs1 = new List<int>();
                            var IDs2 = new List<int>();

                            // Nodal supports with any positive stiffness component are deleted
                            // through axNodalSupports. Those with none go through axNodesSupports.
                            foreach (var nodalSupport in supports_sent.SelectMany(x => x.nodalSupports))
                            {
                                if (nodalSupport.stiffness.x > 0 ||
                                    nodalSupport.stiffness.y > 0 ||
                                    nodalSupport.stiffness.z > 0 ||
                                    nodalSupport.stiffness.xx > 0 ||
                                    nodalSupport.stiffness.yy > 0 ||
                                    nodalSupport.stiffness.zz > 0)
                                    IDs1.AddRange(nodalSupport.axisid);
                                else
                                    IDs2.AddRange(nodalSupport.axisid);
                            }
                            IDs1.Sort();
                            IDs2.Sort();

                            var retVal5 = 0;
                            var retVal6 = 0;

                            for (int i = IDs1.Count - 1; i >= 0; --i)
                                retVal5 = axNodalSupports.Delete(IDs1[i]);


                            for (int i = IDs2.Count - 1; i >= 0; --i)
                                retVal6 = axNodesSupports.Delete(IDs2[i]);


                            var IDs = new List<int>();
                            // Line supports contribute their single axisid and every entry of
                            // axisIDs, each only when positive, to one sorted list.
                            foreach (var lineSupport in supports_sent.SelectMany(x => x.lineSupports))
                            {
                                if (lineSupport.axisid > 0)
                                    IDs.Add(lineSupport.axisid);
                                IDs.AddRange(lineSupport.axisIDs.Where(x => x > 0));         
                            }
                            IDs.Sort();

                            var retVal7 = 0;
                            for (int i = IDs.Count - 1; i >= 0; --i)
                                retVal7 = axMembersSupports.Delete(IDs[i]);


                            // Surface support indexes and domain support indexes are kept in
                            // separate lists and deleted through their own collections.
                            var surfIDs = new List<int>();
                            var domIDs = new List<int>();
                            foreach (var surfaceSupport in supports_sent.SelectMany(x => x.surfaceSupports))
                            {
                                surfIDs.AddRange(surfaceSupport.axisid_s);
                                domIDs.AddRange(surfaceSupport.axisid_d);
                            }
                            surfIDs.Sort();
                            domIDs.Sort();

                            var retVal8 = 0;
                            var retVal9 = 0;

                            for (int i = surfIDs.Count - 1; i >= 0; --i)
                                    retVal8 = axSurfaceSupports.Delete(surfIDs[i]);

                            for (int i = domIDs.Count - 1; i >= 0; --i)
                                retVal9 = axDomainSupports.Delete(domIDs[i]);    
                        }


                        // Clear support list(s)
                        supports_sent.ForEach(x => appData.supports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.nodalSupports).ToList().ForEach(x => appData.nodalSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.lineSupports).ToList().ForEach(x => appData.lineSupports_sent.Remove(x));
                        supports_sent.SelectMany(x => x.surfaceSupports).ToList().ForEach(x => appData.surfaceSupports_sent.Remove(x));
                        supports_sent.Clear();

                        // Update IDs of meshed members of meshed domains (objects axisid_member)
                        UpdateIDsInMeshedMembers();

                        // Delete point, line-, area- and solid-elements

                        var point_indexes = new List<int>();
                        foreach (var point in points_sent)
                        {
                            point_indexes.AddRange(point.axisid_point);
                        }
                        foreach (var line in lines_sent)
                        {
                            point_indexes.AddRange(line.axisid_point);
                        }
                        foreach (var meshSurface in meshSurfaces_sent)
                        {
                            point_indexes.AddRange(meshSurface.axisid_point);
                        }
                        foreach (var meshDomain in meshDomains_sent)
                        {
                            point_indexes.AddRange(meshDomain.axisid_point);
                        }
                        foreach (var meshEdge in meshEdges_sent)
                        {
                            point_indexes.AddRange(meshEdge.axisid_point);
                        }
                        foreach (var domain in domains_sent)
                        {
                            point_indexes.AddRange(domain.axisid_point);
                        }

                        // Mesh settings are dropped from both lists, since every mesh was deleted
                        // above.
                        meshSettings_sent.ForEach(x => appData.meshSettings_sent.Remove(x));
                        meshSettings_sent.Clear();

                        // Domains go before lines and nodes. Indexes from plain and mesh domains
                        // are de-duplicated, negatives are dropped, and the rest are selected and
                        // removed by one DeleteSelected.
                        var indexes_domains = new List<int>(); // Delete domains
                        indexes_domains.AddRange(domains_sent.SelectMany(x => x.axisid_domain).ToList());
                        indexes_domains.AddRange(meshDomains_sent.SelectMany(x => x.axisid_domain).ToList());
                        var indexes_domains_selected = indexes_domains.Distinct().ToList();
                        indexes_domains_selected.RemoveAll(x => x < 0);
                        foreach (var index in indexes_domains_selected)
                        {
                            axDomains.set_Selected(index, AxisVM.ELongBoolean.lbTrue);
                        }
                        axDomains.DeleteSelected();

                        // Lines owned by every geometry kind are gathered the same way,
                        // de-duplicated, stripped of negatives and removed together.
                        var line_indexes = new List<int>();                                                                 // Delete lines
                        line_indexes.AddRange(domains_sent.SelectMany(x => x.axisid_line).ToList());
                        line_indexes.AddRange(meshEdges_sent.SelectMany(x => x.axisid_line).ToList());
                        line_indexes.AddRange(meshSurfaces_sent.SelectMany(x => x.axisid_line).ToList());
                        line_indexes.AddRange(meshDomains_sent.SelectMany(x => x.axisid_line).ToList());
                        line_indexes.AddRange(lines_sent.SelectMany(x => x.axisid_line).ToList());
                        var line_indexes_selected = line_indexes.Distinct().ToList();
                        line_indexes_selected.RemoveAll(x => x < 0);
                        foreach (var index in line_indexes_selected)
                        {
                            axLines.set_Selected(index, AxisVM.ELongBoolean.lbTrue);
                        }
                        axLines.DeleteSelected();

                        // Delete nodes if there are no connected lines
                        var point_idxs_to_delete = new List<int>();

                        // A node is kept while GetConnectedLines still reports a line, which
                        // includes lines not sent by this component. Negative indexes are skipped.
                        var pointIndexes = point_indexes.Distinct().ToList();
                        Array lineInNode = null;
                        foreach (var index in pointIndexes)
                        {
                            if (index < 0)
                                continue;

                            axNodes.GetConnectedLines(index, ref lineInNode);
                            if (lineInNode != null && lineInNode.Length > 0)
                                continue;
                            else
                            {
                                point_idxs_to_delete.Add(index);
                            }
                        }

                        // All nodes left without lines are selected at once and deleted by one
                        // DeleteSelected.
                        axNodes.BulkSelect(point_idxs_to_delete.ToArray(), AxisVM.ELongBoolean.lbTrue);
                        axNodes.DeleteSelected();

                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;

                        // Delete all unused nodes if requested
                        if (removeAllNodes && axNodes.Count > 0)
                        {
                            axNodes.SelectAll(AxisVM.ELongBoolean.lbTrue);
                            axNodes.DeleteSelected();
                        }

                        // Clear point, line, meshSurface and domain lists
                        points_sent.ForEach(x => appData.points_sent.Remove(x as Structs.AxisPoint));
                        lines_sent.ForEach(x => appData.lines_sent.Remove(x as Structs.AxisLine));
                        meshSurfaces_sent.ForEach(x => appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh));
                        meshDomains_sent.ForEach(x => appData.meshDomains_sent.Remove(x as Structs.AxisMesh));
                        meshEdges_sent.ForEach(x => appData.meshEdges_sent.Remove(x as Structs.AxisMesh));
                        domains_sent.ForEach(x => appData.domains_sent.Remove(x as Structs.AxisDomain));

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

                        // Review material and cross section lists for deleted content
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();

                        // Draw model------------------------------------------------------

                        var pointsSend = new List<AxisPoint>();
                        var linesSend = new List<AxisLine>();
                        var meshSurfacesSend = new List<AxisMesh>();
                        var meshDomainsSend = new List<AxisMesh>();
                        var meshEdgesSend = new List<AxisMesh>();
                        var domainsSend = new List<AxisDomain>();
                        var loadgroupsSend = new List<AxLoadGroup>();
                        var loadcasesSend = new List<AxLoadCase>();
                        var loadcombinationsSend = new List<AxLoadCombination>();
                        var supportsSend = new List<AxisSupports>();
                        var rigidBodiesSend = new List<AxRigidBody>();
                        var edgeConnectionsSend = new List<AxEdgeConnection>();
                        var diaphragmsSend = new List<AxDiaphragm>();
                        var referncesSend = new List<AxReference>();
                        var linkElementsSend = new List<AxLink>();
                        var springCharacteristicSend = new List<AxSpringCharacteristics>();
                        var meshSettingsSend = new List<AxMeshSettings>();
                        var storeySend = new List<AxStorey>();
                        var partfolderSend = new List<AxisPartFolder>();

                        // Draw all references
                        if (DA.GetDataList(14, referncesSend))
                        {
                            references_sent.AddRange(DrawReferences(referncesSend));
                        }
                        // Draw all spring characteristics
                        if (DA.GetDataList(15, springCharacteristicSend))
                        {
                            springChars_sent.AddRange(DrawSpringChars(springCharacteristicSend));
                        }
                        // Draw all points
                        if (DA.GetDataList(1, pointsSend))
                        {
                            points_sent.AddRange(DrawPoints(pointsSend));
                        }
                        // Draw all mesh edges
                        if (DA.GetDataList(3, meshEdgesSend))
                        {
                            meshEdges_sent.AddRange(DrawMeshEdges(meshEdgesSend));
                        }
                        // Draw all mesh surfaces
                        if (DA.GetDataList(4, meshSurfacesSend))
                        {
                            meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfacesSend));
                        }
                        // Draw all mesh domains
                        if (DA.GetDataList(5, meshDomainsSend))
                        {
                            meshDomains_sent.AddRange(DrawMeshDomains(meshDomainsSend));
                        }
                        // Draw all domains
                        if (DA.GetDataList(6, domainsSend))
                        {
                            domains_sent.AddRange(DrawDomains(domainsSend));
                        }
                        // Draw all lines
                        if (DA.GetDataList(2, linesSend))
                        {
                           
                            lines_sent.AddRange(DrawLines(linesSend));
                        }

                        // Update point- and line-related ID list
                        CollectPointIDs();
                        CollectLineIDs();
                        CollectMeshSurfaceIDs();
                        CollectDomainIDs();

                        CollectPointUIDs();
                        CollectLineUIDs();
                        CollectMeshSurfaceUIDs();
                        CollectDomainUIDs();

                        // Draw all storeys (it has a toggle button on the HMI)
                        if (DA.GetDataList(17, storeySend))
                        {
                            storeys_sent.AddRange(DrawStoreys(storeySend));
                        }

                        // Draw all supports
                        if (DA.GetDataList(10, supportsSend))
                        {
                            supports_sent.AddRange(DrawSupports(supportsSend));
                        }
                        // The load tab is active while load groups, load cases and combinations
                        // are filled, in that order.
                        axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;

                        // Draw all load groups
                        if (DA.GetDataList(8, loadgroupsSend))
                        {
                            lg_sent.AddRange(LoadGroupFill(loadgroupsSend));
                        }
                        // Draw all loads on it panels, if the input exist
                        if (DA.GetDataList(7, loadcasesSend))
                        {
                            lc_sent.AddRange(LoadFill(loadcasesSend));
                        }
                        // Draw all load combinations
                        if (DA.GetDataList(9, loadcombinationsSend))
                        {
                            lco_sent.AddRange(LoadCombinationFill(loadcombinationsSend));
                        }
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        // Draw all diaphragms
                        if (DA.GetDataList(11, diaphragmsSend))
                        {
                            rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragmsSend)));
                            diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragmsSend)));
                        }
                        // Draw all edge connections
                        if (DA.GetDataList(12, edgeConnectionsSend))
                        {
                            edgeconnections_sent.AddRange(DrawEdgeConnections(edgeConnectionsSend));
                        }
                        // Draw all link elements
                        if (DA.GetDataList(13, linkElementsSend))
                        {
                            links_sent.AddRange(DrawLinkElements(linkElementsSend));
                        }

                        // Part folders from input 18 are created under the custom parts root
                        // folder once geometry and loads exist. ReviewPartIDs runs even when none
                        // were sent.
                        if (DA.GetDataList(18, partfolderSend))
                        {
                            partFolders_sent.AddRange(CreatePartsAndFolders(partfolderSend, axCustomParts.RootFolder));
                        }
                        ReviewPartIDs();

                        // Review load case list
                        if (loadcasesSend.Count > 0)
                        {
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                            ReviewLoadCaseList();
                        }
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                     
                        // Review material and cross section lists for sent model content
                        ReviewMaterialLists();
                        ReviewCSLists();
                        ReviewXLAMLists();

                        // Intersect lines
                        if (data.Value.intersectLines)
                        {
                            // CollectAllLineUIDs and CollectAllLineIDs run before CrossLines reads
                            // lineIDsAll.
                            CollectAllLineUIDs();
                            CollectAllLineIDs();
                            try
                            {
                                axApp.MainFormTab = AxisVM.EMainFormTab.MFT_GEOMETRY;                            
                                var retVal10 = axLines.CrossLines(lineIDsAll.ToArray());

                                // A negative CrossLines result is reported as an ELineError, and
                                // the stored IDs are left as they were.
                                if(retVal10 < 0)
                                    AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(retVal10), "Cross lines", "Intersect Lines command failed.", ""); 
                                else
                                {
                                    // In the original solution used that 
                                    // 1. update line ID-s or each member (line | mesh | domain ->its own IDs axisidxx)
                                    // 2. reset all point IDs in each member object (push back)
                                    Array lines = null;
                                    // After intersection each sent line keeps only its member UIDs
                                    // and drops every other stored index and UID. Each member
                                    // still found by UID is re-indexed, and its current lines go
                                    // to UpdateLineAndNodeIDs. A member UID that is no longer
                                    // found is skipped.
                                    foreach (Structs.AxisLine line in lines_sent)
                                    {
                                        line.ClearPointIDs();
                                        line.ClearPointUIDs();
                                        line.ClearLineIDs();
                                        line.ClearLineUIDs();
                                        line.ClearMemberIDs();
                                        foreach (var uid in line.axisUID_member)
                                        {
                                            var index = axMembers.get_IndexOfUID(uid);
                                            if (index < 0)
                                                continue;
                                            line.axisid_member.Add(index);
                                            axMembers[index].GetLines(ref lines);
                                            UpdateLineAndNodeIDs(lines, line);
                                        }
                                    }

                                    // Domains are rebuilt the same way from their domain UIDs:
                                    // contour lines first, then each hole numbered from 1 to
                                    // HoleCount.
                                    foreach (Structs.AxisDomain domain in domains_sent)
                                    {
                                        domain.ClearPointIDs();
                                        domain.ClearPointUIDs();
                                        domain.ClearLineIDs();
                                        domain.ClearLineUIDs();
                                        domain.ClearDomainIDs();
                                        foreach (var uid in domain.axisUID_domain)
                                        {
                                            var index = axDomains.get_IndexOfUID(uid);
                                            if (index < 0)
                                                continue;

                                            domain.axisid_domain.Add(index);
                                            var d = axDomains[index];

                                            var contourLines = d.ContourLines;
                                            UpdateLineAndNodeIDs(contourLines, domain);

                                            var numHoles = d.HoleCount;
                                            for (int i = 1; i <= numHoles; i++)
                                            {
                                                Array holeLines;
                                                holeLines = d.get_HoleLines(i);
                                                UpdateLineAndNodeIDs(holeLines, domain);
                                            }
                                        }
                                    }
                                    // Points and the three mesh kinds only have their node IDs
                                    // refreshed.
                                    UpdateNodeIDs(points_sent);
                                    UpdateNodeIDs(meshEdges_sent);
                                    UpdateNodeIDs(meshSurfaces_sent);
                                    UpdateNodeIDs(meshDomains_sent);
                                }                                
                            }
                            catch (Exception E)
                            {
                                AddError(null, "", "AXISVM COM exception during the execution of Intersect Lines command." +
                                    "\nRestart AXISVM via AXISVM Settings component's NEW input.\n", "");
                            }
                        }

                        // Double check
                        if (data.Value.checkDouble)
                        {
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_GEOMETRY;

                            try
                            {
                                Array SelIds = null;
                                Array replacedLineUIDs = null;
                                // The two returned arrays are read in step. The old line UID at
                                // each position of SelIds is replaced by the UID at the same
                                // position of replacedLineUIDs.
                                axNodes.CheckWithReplacedLineUIDs(0.001, AxisVM.ELongBoolean.lbTrue, ref SelIds, ref replacedLineUIDs);
                                if (SelIds != null && replacedLineUIDs != null && SelIds.Length > 0 && replacedLineUIDs.Length > 0)
                                {
                                    // The geometry of the line(s) were changed in AXISVM, 
                                    // therefore the line UIDs of gh objects are needed to update
                                    // Go on with:
                                    // 1. collect old UIDs updated 
                                    var oldLineUIDs = new List<int>();
                                    foreach (int id in SelIds)
                                    {
                                        oldLineUIDs.Add(id);
                                    }
                                    // 2. collect the new UIDs
                                    var newLineUIDs = new List<int>();
                                    foreach (int uid in replacedLineUIDs)
                                    {
                                        newLineUIDs.Add(uid);
                                    }
                                    // 3. The order of the line entities are changed in AXISVM, 
                                    // therefore new IDs are needed to collect for the updated UIDs of gh objects
                                    // Go on with:
                                    // 3.1 collect the UIDs via all line entities
                                    int lineCount = axLines.Count;
                                    var lineIDsNew= new List<int>();
                                    for (int i = 1; i <= lineCount; i++)
                                        lineIDsNew.Add(i);
                                    Array lineUIDsNewArray = null;
                                    axLines.BulkGetUIDs(lineIDsNew.ToArray(), ref lineUIDsNewArray);
                                    // 3.2 collect the new UIDs
                                    var lineUIDsNew = new Dictionary<int, int>(); // lineUID, line index
                                    if (lineUIDsNewArray != null)
                                    {
                                        var uids = new List<int>();
                                        foreach (int uid in lineUIDsNewArray)
                                        {
                                            uids.Add(uid);
                                        }
                                        // Dictionary.Add throws on a repeated UID, and the lookup
                                        // further down throws when a UID is not among the current
                                        // lines. Either case lands in the catch below and is
                                        // reported as a note.
                                        for (int i = 0; i < lineCount; ++i)
                                            lineUIDsNew.Add(uids[i], lineIDsNew[i]);

                                        // 4. go on with the update of the stored gh object's line related IDs

                                        var meshMembers = new List<AxisMember>();
                                        meshMembers.AddRange(lines_sent);
                                        meshMembers.AddRange(meshSurfaces_sent);
                                        meshMembers.AddRange(meshDomains_sent);
                                        meshMembers.AddRange(meshEdges_sent);
                                        meshMembers.AddRange(domains_sent);
                                        // Example: SelIds [40, 41], replacedLineUIDs [52, 53], and
                                        // a member storing line UID 41. IndexOf gives 1, the
                                        // stored UID becomes 53, and axisid_line takes the index
                                        // mapped to 53. A UID that was not replaced keeps its
                                        // value but still gets its current index.
                                        foreach (var member in meshMembers)
                                        {
                                            int cnt = member.axisUID_line.Count;
                                            for (int i = 0; i < cnt; ++i)
                                            {
                                                // find the uid to update via the IDs are collected at the beginning
                                                var uid = member.axisUID_line[i];
                                                int index = oldLineUIDs.IndexOf(uid);
                                                int updatedUID = uid;
                                                if (index >= 0)
                                                {
                                                    updatedUID = newLineUIDs[index];
                                                    member.axisUID_line[i] = updatedUID;
                                                }
                                                member.axisid_line[i] = lineUIDsNew[updatedUID];
                                            }
                                        }
                                    }
                                }
                                // 5. Update the node IDs of all objects
                                UpdateAllNodeIDs();
                            }
                            catch (Exception E)
                            {
                                // Any exception from the check or the ID rebuild is reported as a
                                // note with its message, and the run continues.
                                string errorMessage = E.Message;
                                AddError(null, "", "Note: Check Double feature returned an exception: " + errorMessage + "\n", "");
                            }
                        }

                        // Optionally draw mesh on members and domains
                        if (DA.GetDataList(16, meshSettingsSend))
                        {
                            axApp.MainFormTab = AxisVM.EMainFormTab.MFT_MESHING;

                            meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettingsSend));

                            // Update surface support created on domains which are divided during the mesh creation (it does not work properly at v16)
                            Array surfSupIDs = null;
                            // For each surface support, the n-th domain support index is paired
                            // with the n-th stored domain index of its domain. Surface supports
                            // found on that domain's mesh surfaces are appended to axisid_s.
                            foreach (var support in supports_sent)
                            {
                                if (support.surfaceSupports.Count == 0)
                                    continue;
                                var surfaceSupports = support.surfaceSupports;
                                foreach (var surfaceSupport in surfaceSupports)
                                {
                                    if (surfaceSupport.axisid_d.Count == 0)
                                        continue;
                                    var idx = 0;
                                    foreach (var index in surfaceSupport.axisid_d)
                                    {
                                        var domainIndex = surfaceSupport.domain.axisid_domain[idx];
                                        var meshSurfaceIDs = axDomains[domainIndex].MeshSurfaceIds;
                                        axSurfaces.BulkGetSurfaceSupports(meshSurfaceIDs, ref surfSupIDs);
                                        ++idx;
                                        if (surfSupIDs == null)
                                            continue;
                                        foreach (int surfSupID in surfSupIDs)
                                        {
                                            surfaceSupport.axisid_s.Add(surfSupID);
                                        }
                                    }
                                }
                            }
                        }
                        axApp.MainFormTab = AxisVM.EMainFormTab.mftElements;
                        // Update IDs of meshed members of meshed domains (objects axisid_member)
                        UpdateIDsInMeshedMembers();

                        // Switch to the loads tab if any load was sent
                        if (loadcasesSend.Count > 0)
                        {
                            
                            for (int i = 0; i < loadcasesSend.Count; ++i)
                            {
                                var lc = loadcasesSend[i]?.Value;
                                if (lc != null &&
                                    (lc.NL.Count +
                                     lc.CLL.Count +
                                     lc.DLL.Count +
                                     lc.SW.Count +
                                     lc.DSL.Count +
                                     lc.DDL.Count +
                                     lc.DAL.Count +
                                     lc.DFL.Count +
                                     lc.DCL.Count +
                                     lc.TL.Count +
                                     lc.SL.Count +
                                     lc.WL.Count +
                                     lc.SD.Count +
                                     lc.PCL.Count +
                                     lc.PAL.Count +
                                     lc.PPLL.Count +
                                     lc.DPLL.Count +
                                     lc.NM.Count +
                                     lc.LFTC.Count +
                                     lc.IL.Count +
                                     lc.ML.Count +
                                     lc.SEL.Count > 0))
                                {
                                    axApp.MainFormTab = AxisVM.EMainFormTab.MFT_LOAD;
                                    break;
                                }
                            }
                        }

                        // The update block is closed before saving, so the file receives the
                        // finished model.
                        axModel.EndUpdate();

                        // Save if file path is defined
                        if (appData.ModelFilePath != null && appData.ModelFilePath != "")
                        {
                            AxisVM.ELongBoolean ok = axModel.SaveToFile(appData.ModelFilePath, AxisVM.ELongBoolean.lbTrue);
                            if (ok == AxisVM.ELongBoolean.lbFalse)
                            {
                                AddError(null, "Save model", "Model could not be saved to " + appData.ModelFilePath +
                                    ".\n The file may already be open in another window and therefore read-only.", "");
                            }
                        }

                        // Update appData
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
                    }
                }
            }
        }
    }
}
