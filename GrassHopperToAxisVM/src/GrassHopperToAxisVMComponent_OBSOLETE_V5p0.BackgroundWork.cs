/*
 * Pushes Grasshopper geometry, supports, loads and diaphragms into an AxisVM model from a
 * BackgroundWorker, using the component's data access passed in as the worker argument. The first
 * successful run opens the model from a file or creates a new one, and later runs reuse it. After
 * that the run takes one of three paths. The justPoints path hands the node ids of members already
 * sent to the *_JP drawing methods. The change path compares inputs with the *_sent lists and
 * redraws only geometry that differs. The full path deletes everything sent before and draws every
 * input again. The *_sent lists and the load, support and diaphragm lists are the state shared
 * between runs, and an analysis can follow any path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {   
        #region Background
        /// <summary>
        /// DoWork handler of the worker: e.Argument is cast straight to IGH_DataAccess, so the
        /// worker must be started with the current solution's data access as its argument or the
        /// cast throws before any model work.
        /// </summary>
        public void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // errorList is emptied first, so the errors it holds after the run come from this run
            // alone.
            errorList.Clear();

            IGH_DataAccess DA = (IGH_DataAccess)e.Argument;
            AxisData_OBSOLETE_V5p0 axisdata = null;
            // Input 0 carries the run settings; if it cannot be read the handler returns before
            // touching the model, and no analysis runs either.
            if (!(DA.GetData<AxisData_OBSOLETE_V5p0>(0, ref axisdata)))
            {
                return;
            }

            // modellSet makes model setup happen once: only the first run that gets past the path
            // check opens or creates the model, and every later run reuses the same axModel,
            // axNodes and other collections.
            if (!modellSet)
            {
                // isNew false means an existing file is to be opened.
                if (!axisdata.Value.isNew)
                {
                   
                    // A null or empty path aborts the solution and leaves modellSet false, so the
                    // next run tries setup again.
                    if (axisdata.Value.filePath == null || axisdata.Value.filePath == "")
                    {
                        DA.AbortComponentSolution();
                        return;
                    }
                    else 
                    {
                        // The counts taken right after loading record how many nodes, lines,
                        // surfaces and domains the file held before anything was sent from
                        // Grasshopper.
                        InitializeFromFile(axisdata.Value.filePath);
                        modellSet = true;
                        nodeCountInFile = axNodes.Count;
                        lineCountInFile = axLines.Count;
                        surfaceCountInFile = axSurfaces.Count;
                        domainCountInFile = axDomains.Count;

                        // The loops run from 1 to the count inclusive, matching the 1-based
                        // indexing used with get_UID here; a file with 3 nodes adds the UIDs of
                        // nodes 1, 2 and 3 to pointUIDsInFile.
                        for (int i = 1; i <= nodeCountInFile; i++)
                            pointUIDsInFile.Add(axNodes.get_UID(i));
                        for (int i = 1; i <= lineCountInFile; i++)
                            lineUIDsInFile.Add(axLines.get_UID(i));

                        for (int i = 1; i <= surfaceCountInFile; i++)
                            surfaceUIDsInFile.Add(axSurfaces.get_UID(i));

                        for (int i = 1; i <= domainCountInFile; i++)
                            domainUIDsInFile.Add(axDomains.get_UID(i));

                    }
                }
                else
                {
                    // A new model starts empty, so no file counts or UID lists are filled on this
                    // branch.
                    InitializeFromSkratch();
                    modellSet = true;
                }
                // Showing the application window happens once, together with setup, not on every
                // run.
                axApp.Visible = ELongBoolean.lbTrue;
            }

            // justPoints path: the *_sent lists are only read here, never changed, so what the
            // *_JP methods draw is not recorded as sent.
            if (axisdata.Value.justPoints)
            {
                // SelectMany flattens each member's axisid_point list into one list; two sent
                // members holding [4,5] and [5,6] give [4,5,5,6], with the shared 5 kept twice.
                List<int> points_sent_ids = points_sent
                    .SelectMany(pointMember => pointMember.axisid_point)
                    .ToList();

                List<int> lines_sent_ids = lines_sent
                    .SelectMany(lineMember => lineMember.axisid_point)
                    .ToList();

                List<int> meshSurfaces_sent_ids = meshSurfaces_sent
                    .SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point)
                    .ToList();

                List<int> meshDomains_sent_ids = meshDomains_sent
                    .SelectMany(meshDomainMember => meshDomainMember.axisid_point)
                    .ToList();

                List<int> meshEdges_sent_ids = meshEdges_sent
                    .SelectMany(meshEdgeMember => meshEdgeMember.axisid_point)
                    .ToList();

                List<int> domains_sent_ids = domains_sent
                    .SelectMany(domainMember => domainMember.axisid_point)
                    .ToList();

                List<AxisPoint_OBSOLETE_V5p0> points = new List<AxisPoint_OBSOLETE_V5p0>();
                List<AxisLine_OBSOLETE_V5p0> lines = new List<AxisLine_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> meshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> meshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> meshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisDomain_OBSOLETE_V5p0> domains = new List<AxisDomain_OBSOLETE_V5p0>();

                // All drawing of this path is batched between BeginUpdate and EndUpdate.
                axModel.BeginUpdate();

                // Inputs 1 to 6 are points, lines, mesh edges, mesh surfaces, mesh domains and
                // domains; a draw call runs only when its input yields data, so an empty input
                // skips that kind.
                if (DA.GetDataList<AxisPoint_OBSOLETE_V5p0>(1, points))
                {
                    DrawPoints_JP(points, points_sent_ids.ToArray());
                }
                if (DA.GetDataList<AxisLine_OBSOLETE_V5p0>(2, lines))
                {
                    DrawLines_JP(lines, lines_sent_ids.ToArray());
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(3, meshEdges))
                {
                    DrawMeshEdges_JP(meshEdges, meshEdges_sent_ids.ToArray());
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(4, meshSurfaces))
                {
                    DrawMeshSurfaces_JP(meshSurfaces, meshSurfaces_sent_ids.ToArray());
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(5, meshDomains))
                {
                    DrawMeshDomains_JP(meshDomains, meshDomains_sent_ids.ToArray());
                }
                if (DA.GetDataList<AxisDomain_OBSOLETE_V5p0>(6, domains))
                {
                    DrawDomains_JP(domains, domains_sent_ids.ToArray());
                }

                axModel.EndUpdate();


            }
            else
            {
                // Change path: the flag is stored in the sendOnlyChanges field as well, so code
                // outside this method can tell which path the last run took.
                if (axisdata.Value.sendOnlyChanges)
                {
                    sendOnlyChanges = true;
                    // Prepare points
                    List<int> pointIDsToDelete = new List<int>();
                    List<AxisMember> pointsChanged = new List<AxisMember>();
                    // Prepare Line
                    List<AxisMember> lineGeomChanged = new List<AxisMember>();
                    // Prepare MeshSurface
                    List<AxisMember> meshSurfacesGeomChanged = new List<AxisMember>();
                    // Prepare MeshDomain
                    List<AxisMember> meshDomainsGeomChanged = new List<AxisMember>();
                    // Prepare MeshEdge
                    List<AxisMember> meshEdgesGeomChanged = new List<AxisMember>();
                    // Prepare Domain
                    List<AxisMember> domainsChanged = new List<AxisMember>();

                    List<AxisPoint_OBSOLETE_V5p0> points = new List<AxisPoint_OBSOLETE_V5p0>();
                    List<AxisLine_OBSOLETE_V5p0> lines = new List<AxisLine_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisDomain_OBSOLETE_V5p0> domains = new List<AxisDomain_OBSOLETE_V5p0>();
                    // The load, support and diaphragm lists stay empty until inputs 7 to 12 are
                    // read after the geometry has been redrawn.
                    List<AxLoadCase_OBSOLETE_V5p0> ax_loadcases = new List<AxLoadCase_OBSOLETE_V5p0>();
                    List<AxLoadGroup> ax_loadgroups = new List<AxLoadGroup>();
                    List<AxLoadCombination_OBSOLETE_V5p0> ax_loadcombinations = new List<AxLoadCombination_OBSOLETE_V5p0>();
                    List<AxLoadPanel_OBSOLETE_V5p0> ax_loadpanels = new List<AxLoadPanel_OBSOLETE_V5p0>();
                    List<AxisSupports_OBSOLETE_V5p0> supports = new List<AxisSupports_OBSOLETE_V5p0>();
                    List<AxRigidBody_OBSOLETE_V5p0> ax_rigidbody = new List<AxRigidBody_OBSOLETE_V5p0>();
                    List<AxEdgeConnection_OBSOLETE_V5p0> ax_edgeconnections = new List<AxEdgeConnection_OBSOLETE_V5p0>();
                    List<AxDiaphragm_OBSOLETE_V5p0> diaphragms = new List<AxDiaphragm_OBSOLETE_V5p0>();

                    //Prepare data for COMPARE

                    //Points
                    List<AxisPoint_OBSOLETE_V5p0> pointsUnchanged = new List<AxisPoint_OBSOLETE_V5p0>();

                    //lines
                    List<AxisLine_OBSOLETE_V5p0> lineUnchanged = new List<AxisLine_OBSOLETE_V5p0>();

                    //surfaces
                    List<AxisMesh_OBSOLETE_V5p0> meshSurfacesUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();

                    //domains
                    List<AxisMesh_OBSOLETE_V5p0> meshDomainsUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();

                    //meshedges
                    List<AxisMesh_OBSOLETE_V5p0> meshEdgesUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();

                    //domains
                    List<AxisDomain_OBSOLETE_V5p0> domainsUnchanged = new List<AxisDomain_OBSOLETE_V5p0>();

                    List<AxLoadCase_OBSOLETE_V5p0> lc_changed = new List<AxLoadCase_OBSOLETE_V5p0>();
                    List<AxLoadGroup> lg_changed = new List<AxLoadGroup>();
                    List<AxLoadCombination_OBSOLETE_V5p0> lco_changed = new List<AxLoadCombination_OBSOLETE_V5p0>();
                    List<AxLoadPanel_OBSOLETE_V5p0> lp_changed = new List<AxLoadPanel_OBSOLETE_V5p0>();
                    List<AxisSupports_OBSOLETE_V5p0> supports_changed = new List<AxisSupports_OBSOLETE_V5p0>();
                    List<AxRigidBody_OBSOLETE_V5p0> rigidBodies_changed = new List<AxRigidBody_OBSOLETE_V5p0>();
                    List<AxEdgeConnection_OBSOLETE_V5p0> edgeConnections_changed = new List<AxEdgeConnection_OBSOLETE_V5p0>();
                    List<AxDiaphragm_OBSOLETE_V5p0> diaphragms_changed = new List<AxDiaphragm_OBSOLETE_V5p0>();

                    // These reads only fill the input lists; the comparisons that follow work on
                    // them.
                    if (DA.GetDataList<AxisPoint_OBSOLETE_V5p0>(1, points))
                    {
                    }

                    if (DA.GetDataList<AxisLine_OBSOLETE_V5p0>(2, lines))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(3, meshEdges))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(4, meshSurfaces))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(5, meshDomains))
                    {
                    }

                    if (DA.GetDataList<AxisDomain_OBSOLETE_V5p0>(6, domains))
                    {
                    }

                    //If points_sent contains the same point who are in the list, should take off the point from the list

                    foreach (var point in points)
                    {
                        // First pass over the inputs: a point counts as unchanged when some sent
                        // point Equals its Value.
                        if (points_sent.FindAll(x => x.Equals(point.Value)).Count != 0)
                            pointsUnchanged.Add(point);
                    }


                    // Second pass over the sent points: one with no input of equal geometry is
                    // changed, and all of its node ids are queued for deletion.
                    foreach (Structs.AxisPoint_OBSOLETE_V5p0 sentPoint in points_sent)
                    {
                        if (points.FindAll(x => x.Value.GeometryEquals(sentPoint)).Count == 0)
                        {
                            pointsChanged.Add(sentPoint);
                            pointIDsToDelete.AddRange(sentPoint.axisid_point);
                        }
                    }

                    // After both passes, changed points leave points_sent and unchanged inputs
                    // leave points; with sent {A,B} and inputs {A,C}, A is skipped, B's nodes are
                    // deleted, and only C is drawn as new.
                    points_sent.RemoveAll(x => pointsChanged.Contains(x));
                    points.RemoveAll(x => pointsUnchanged.Contains(x));

                    //lines
                    //----------------------------------------------------------------------------------------------------------------
                    foreach (var line in lines)
                    {
                        // Lines follow the same two-pass pattern as points: inputs equal to a sent
                        // line are kept aside as unchanged.
                        if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0)
                            continue;
                        else
                            lineUnchanged.Add(line);
                    }

                    foreach (Structs.AxisLine_OBSOLETE_V5p0 sentLine in lines_sent)
                    {
                        // A sent line with no input of equal geometry has its node ids queued for
                        // deletion alongside those of the points.
                        if (lines.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
                        {
                            lineGeomChanged.Add(sentLine);
                            pointIDsToDelete.AddRange(sentLine.axisid_point);
                        }
                    }

                    // Only the inputs left in lines after this removal are drawn further down.
                    lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
                    lines.RemoveAll(x => lineUnchanged.Contains(x));
                    //---------------------------------------------------------------------------------------------------------------------

                    //meshsurfaces
                    foreach (var meshSurface in meshSurfaces)
                    {
                        // Mesh surfaces use the same Equals test on the input side.
                        if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0)
                            continue;
                        else
                            meshSurfacesUnchanged.Add(meshSurface);
                    }

                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshSurface in meshSurfaces_sent)
                    {
                        // Changed mesh surfaces add their node ids to the same shared delete list.
                        if (meshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0)
                        {
                            meshSurfacesGeomChanged.Add(sentMeshSurface);
                            pointIDsToDelete.AddRange(sentMeshSurface.axisid_point);
                        }
                    }

                    meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
                    meshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));
                    //---------------------------------------------------------------------------------------------------------------------

                    //meshdomains
                    foreach (var meshDomain in meshDomains)
                    {
                        // Mesh domains repeat the pattern with their own sent and unchanged lists.
                        if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0)
                            continue;
                        else
                            meshDomainsUnchanged.Add(meshDomain);
                    }

                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshDomain in meshDomains_sent)
                    {
                        if (meshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0)
                        {
                            meshDomainsGeomChanged.Add(sentMeshDomain);
                            pointIDsToDelete.AddRange(sentMeshDomain.axisid_point);
                        }
                    }

                    meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
                    meshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));
                    //---------------------------------------------------------------------------------------------------------------------

                    //meshedges
                    foreach (var meshEdge in meshEdges)
                    {
                        // Mesh edges repeat the pattern too.
                        if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0)
                            continue;
                        else
                            meshEdgesUnchanged.Add(meshEdge);
                    }

                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshEdges in meshEdges_sent)
                    {
                        if (meshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
                        {
                            meshEdgesGeomChanged.Add(sentMeshEdges);
                            pointIDsToDelete.AddRange(sentMeshEdges.axisid_point);
                        }
                    }

                    meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
                    meshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));
                    //---------------------------------------------------------------------------------------------------------------------

                    //domains
                    foreach (var domain in domains)
                    {
                        if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0)
                            continue;
                        else
                            domainsUnchanged.Add(domain);
                    }

                    foreach (Structs.AxisDomain_OBSOLETE_V5p0 sentDomain in domains_sent)
                    {
                        // Domains differ in the second pass: a sent domain is kept only when some
                        // input domain is equal to it under Equals, not GeometryEquals.
                        if (domains.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
                        {
                            domainsChanged.Add(sentDomain);
                            pointIDsToDelete.AddRange(sentDomain.axisid_point);
                        }
                    }

                    domains_sent.RemoveAll(x => domainsChanged.Contains(x));
                    domains.RemoveAll(x => domainsUnchanged.Contains(x));



                    // Every deletion and redraw of the change path sits inside one update batch.
                    axModel.BeginUpdate();


                    // In change mode, supports, loads, load groups, combinations and panels are
                    // still deleted in full and redrawn from the inputs below (supports from the
                    // highest index down, as each deletion shifts those above it). Only the
                    // geometry is diffed.
                    DeleteSupportsSent();

                    // Load panels are deleted by each id they stored. Load groups and
                    // combinations, like supports, go from the highest id down, and ToList fixes
                    // the order before the first delete.
                    DeleteLoadsAndLoadcases();
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 aLoadPanel in lp_sent)
                    {
                        foreach (int ID in aLoadPanel.axisid)
                            axLoadPanels.Delete(ID);
                    }
                    foreach (Structs.AxLoadGroup aLoadGroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        // The result of Delete is kept in a local but not checked, so a failed
                        // delete does not stop the run.
                        int _int = axLoadGroups.Delete(aLoadGroup.axisid);
                    }
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 aLoadCombination in lco_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        int _int = axLoadCombinations.Delete(aLoadCombination.axisid);
                    }
                    // The load lists are emptied so that the fill calls further down alone decide
                    // what they hold after this run.
                    lg_sent.Clear();
                    lc_sent.Clear();
                    lco_sent.Clear();
                    lp_sent.Clear();

                    // Clear on the rigid bodies runs once for each sent rigid body, so it is not
                    // called at all when rigidbodies_sent is empty; the same holds for edge
                    // connections and diaphragms.
                    foreach (Structs.AxRigidBody_OBSOLETE_V5p0 arigidbody in rigidbodies_sent)
                        axRigidBodies.Clear();
                    foreach (Structs.AxEdgeConnection_OBSOLETE_V5p0 aedgecoonection in edgeconnections_sent)
                        axEdgeConnections.Clear();
                    foreach (Structs.AxDiaphragm_OBSOLETE_V5p0 adiaphragm in diaphragms_sent)
                        axDiaphragms.Clear();

                    rigidbodies_sent.Clear();
                    edgeconnections_sent.Clear();
                    diaphragms_sent.Clear();

                    // All queued node ids of changed geometry go in one bulk call, after the
                    // supports and loads have been removed.
                    int _int1 = axNodes.BulkDelete(pointIDsToDelete.ToArray());

                    // The kept sent members get their ids refreshed after the bulk delete and
                    // before new members are drawn and appended.
                    UpdateIDs(points_sent);
                    UpdateIDs(lines_sent);
                    UpdateIDs(meshSurfaces_sent);
                    UpdateIDs(meshDomains_sent);
                    UpdateIDs(meshEdges_sent);
                    UpdateIDs(domains_sent);

                    // Only new or changed inputs reach the draw methods, and their results are
                    // appended to the sent lists. Lines are drawn after all other geometry, both
                    // here and on the full path.
                    points_sent.AddRange(DrawPoints(points));
                    meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                    meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
                    meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
                    domains_sent.AddRange(DrawDomains(domains));
                    lines_sent.AddRange(DrawLines(lines));

                    // The ID and UID collections are gathered after all geometry is drawn, and
                    // before supports and loads are added.
                    CollectPointIDs();
                    CollectLineIDs();
                    CollectMeshSurfaceIDs();
                    CollectDomainIDs();

                    CollectPointUIDs();
                    CollectLineUIDs();
                    CollectMeshSurfaceUIDs();
                    CollectDomainUIDs();

                    // Inputs 7 to 12 are read out of index order: supports (10), load groups (8),
                    // load cases (7), combinations (9), diaphragms (11), edge connections (12).
                    // Groups are filled before cases, and cases before combinations.
                    if (DA.GetDataList<AxisSupports_OBSOLETE_V5p0>(10, supports))
                    {
                        supports_sent.AddRange(DrawSupports(supports));
                    }
                    if (DA.GetDataList<AxLoadGroup>(8, ax_loadgroups))
                    {
                        lg_sent.AddRange(LoadGroupFill(ax_loadgroups));
                    }
                    if (DA.GetDataList<AxLoadCase_OBSOLETE_V5p0>(7, ax_loadcases))
                    {
                        lc_sent.AddRange(LoadFill(ax_loadcases));
                    }
                    if (DA.GetDataList<AxLoadCombination_OBSOLETE_V5p0>(9, ax_loadcombinations))
                    {
                        lco_sent.AddRange(LoadCombinationFill(ax_loadcombinations));
                    }
                    if (DA.GetDataList<AxDiaphragm_OBSOLETE_V5p0>(11, diaphragms))
                    {
                        // Input 11 feeds two results: GetRigidBodies and GetDiaphragms split it
                        // into rigid bodies and diaphragms, and each is drawn and recorded in its
                        // own sent list.
                        rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms)));
                        diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms)));
                    }
                    if (DA.GetDataList<AxEdgeConnection_OBSOLETE_V5p0>(12, ax_edgeconnections))
                    {
                        edgeconnections_sent.AddRange(DrawEdgeConnections(ax_edgeconnections));
                    }
                    // The duplicate-node check uses a tolerance of 0.001 in change mode and
                    // 0.000001 in the full resend. The merge renumbers nodes, so the kept sent
                    // members get their ids anew from their UIDs.
                    if (axisdata.Value.checkDouble)
                    {
                        axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                        UpdateIDs(points_sent);
                        UpdateIDs(lines_sent);
                        UpdateIDs(meshSurfaces_sent);
                        UpdateIDs(meshDomains_sent);
                        UpdateIDs(meshEdges_sent);
                        UpdateIDs(domains_sent);
                    }


                    axModel.EndUpdate();
                }
                else
                {
                    // Full path: everything sent before is removed and every input is drawn again.
                    sendOnlyChanges = false;
                    // node_del_ids gathers every node id of every sent member of the six geometry
                    // kinds, changed or not.
                    List<int> node_del_ids = new List<int>();


                    foreach (AxisMember sentPoint in points_sent)
                        node_del_ids.AddRange(sentPoint.axisid_point);

                    foreach (AxisMember sentLine in lines_sent)
                        node_del_ids.AddRange(sentLine.axisid_point);

                    foreach (AxisMember sentMeshSurface in meshSurfaces_sent)
                        node_del_ids.AddRange(sentMeshSurface.axisid_point);

                    foreach (AxisMember sentMeshDomain in meshDomains_sent)
                        node_del_ids.AddRange(sentMeshDomain.axisid_point);

                    foreach (AxisMember sentMeshEdges in meshEdges_sent)
                        node_del_ids.AddRange(sentMeshEdges.axisid_point);

                    foreach (AxisMember sentDomain in domains_sent)
                        node_del_ids.AddRange(sentDomain.axisid_point);

                    // ClearIDs and ClearUIDs run on the members before the lists are emptied, so
                    // the member objects no longer carry their old ids.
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

                    // Emptying the sent lists here means the draw calls below rebuild them from
                    // the current inputs alone.
                    points_sent.Clear();
                    lines_sent.Clear();
                    meshSurfaces_sent.Clear();
                    meshDomains_sent.Clear();
                    meshEdges_sent.Clear();
                    domains_sent.Clear();



                    // Deletions and the full redraw share one update batch.
                    axModel.BeginUpdate();

                    // Supports, loads, panels, groups and combinations are deleted in the same
                    // order as on the change path.
                    DeleteSupportsSent();

                    DeleteLoadsAndLoadcases();
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 aLoadPanel in lp_sent)
                    {
                        foreach (int ID in aLoadPanel.axisid)
                            axLoadPanels.Delete(ID);
                    }
                    foreach (Structs.AxLoadGroup aLoadGroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        int _int = axLoadGroups.Delete(aLoadGroup.axisid);
                    }
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 aLoadCombination in lco_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        int _int = axLoadCombinations.Delete(aLoadCombination.axisid);
                    }
                    // Unlike the change path, the stored ids of groups, cases and combinations are
                    // set to the fixed values shown, and the panels' id lists are emptied, before
                    // the lists are cleared.
                    foreach (Structs.AxLoadGroup aLoadGroup in lg_sent)
                        aLoadGroup.axisid = -111;
                    foreach (Structs.AxLoadCase_OBSOLETE_V5p0 aLoadCase in lc_sent)
                        aLoadCase.axisid = -100;
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 aLoadCombination in lco_sent)
                        aLoadCombination.axisid = -111;
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 aLoadPanel in lp_sent)
                        aLoadPanel.axisid.Clear();

                    lg_sent.Clear();
                    lc_sent.Clear();
                    lco_sent.Clear();
                    lp_sent.Clear();

                    // As on the change path, each Clear runs once per sent item and not at all for
                    // an empty list.
                    foreach (Structs.AxRigidBody_OBSOLETE_V5p0 arigidbody in rigidbodies_sent)
                        axRigidBodies.Clear();
                    foreach (Structs.AxEdgeConnection_OBSOLETE_V5p0 aedgecoonection in edgeconnections_sent)
                        axEdgeConnections.Clear();
                    foreach (Structs.AxDiaphragm_OBSOLETE_V5p0 adiaphragm in diaphragms_sent)
                        axDiaphragms.Clear();
                    rigidbodies_sent.Clear();
                    edgeconnections_sent.Clear();
                    diaphragms_sent.Clear();


                    // All old geometry nodes are removed in one bulk call.
                    int _int1 = axNodes.BulkDelete(node_del_ids.ToArray());




                    // Fresh input lists are read here, after the old model content is gone.
                    List<AxisPoint_OBSOLETE_V5p0> points = new List<AxisPoint_OBSOLETE_V5p0>();
                    List<AxisLine_OBSOLETE_V5p0> lines = new List<AxisLine_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisDomain_OBSOLETE_V5p0> domains = new List<AxisDomain_OBSOLETE_V5p0>();
                    List<AxLoadCase_OBSOLETE_V5p0> ax_loadcases = new List<AxLoadCase_OBSOLETE_V5p0>();
                    List<AxLoadGroup> ax_loadgroups = new List<AxLoadGroup>();
                    List<AxLoadCombination_OBSOLETE_V5p0> ax_loadcombinations = new List<AxLoadCombination_OBSOLETE_V5p0>();
                    List<AxisSupports_OBSOLETE_V5p0> supports = new List<AxisSupports_OBSOLETE_V5p0>();
                    List<AxRigidBody_OBSOLETE_V5p0> ax_rigidbody = new List<AxRigidBody_OBSOLETE_V5p0>();
                    List<AxEdgeConnection_OBSOLETE_V5p0> ax_edgeconnections = new List<AxEdgeConnection_OBSOLETE_V5p0>();
                    List<AxDiaphragm_OBSOLETE_V5p0> diaphragms = new List<AxDiaphragm_OBSOLETE_V5p0>();

                    // Points come first. Lines (input 2) are read and drawn last, after domains.
                    if (DA.GetDataList<AxisPoint_OBSOLETE_V5p0>(1, points))
                    {
                        points_sent.AddRange(DrawPoints(points));
                    }
                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(3, meshEdges))
                    {
                        meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
                    }
                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(4, meshSurfaces))
                    {
                        meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
                    }
                    if (DA.GetDataList<AxisMesh_OBSOLETE_V5p0>(5, meshDomains))
                    {
                        meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
                    }
                    if (DA.GetDataList<AxisDomain_OBSOLETE_V5p0>(6, domains))
                    {
                        domains_sent.AddRange(DrawDomains(domains));
                    }
                    if (DA.GetDataList<AxisLine_OBSOLETE_V5p0>(2, lines))
                    {
                        lines_sent.AddRange(DrawLines(lines));
                    }

                    // The ID and UID collections are gathered after every geometry kind is drawn,
                    // as on the change path.
                    CollectPointIDs();
                    CollectLineIDs();
                    CollectMeshSurfaceIDs();
                    CollectDomainIDs();

                    CollectPointUIDs();
                    CollectLineUIDs();
                    CollectMeshSurfaceUIDs();
                    CollectDomainUIDs();


                    // Supports, loads and diaphragms are rebuilt in the same order as on the
                    // change path.
                    if (DA.GetDataList<AxisSupports_OBSOLETE_V5p0>(10, supports))
                    {
                        supports_sent.AddRange(DrawSupports(supports));
                    }
                    if (DA.GetDataList<AxLoadGroup>(8, ax_loadgroups))
                    {
                        lg_sent.AddRange(LoadGroupFill(ax_loadgroups));
                    }
                    if (DA.GetDataList<AxLoadCase_OBSOLETE_V5p0>(7, ax_loadcases))
                    {
                        lc_sent.AddRange(LoadFill(ax_loadcases));
                    }
                    if (DA.GetDataList<AxLoadCombination_OBSOLETE_V5p0>(9, ax_loadcombinations))
                    {
                        lco_sent.AddRange(LoadCombinationFill(ax_loadcombinations));
                    }
                    if (DA.GetDataList<AxDiaphragm_OBSOLETE_V5p0>(11, diaphragms))
                    {
                        rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(diaphragms)));
                        diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(diaphragms)));
                    }
                    if (DA.GetDataList<AxEdgeConnection_OBSOLETE_V5p0>(12, ax_edgeconnections))
                    {
                        edgeconnections_sent.AddRange(DrawEdgeConnections(ax_edgeconnections));
                    }
                    // Line intersection exists only on the full path: it collects the IDs and UIDs
                    // of all lines, then crosses them in one call. A negative result is turned
                    // into an ELineError member and recorded with AddError, and the run goes on.
                    if (axisdata.Value.intersectLines)
                    {
                        CollectAllLineUIDs();
                        CollectAllLineIDs();
                        int _int = this.axLines.CrossLines(this.lineIDsAll.ToArray());
                        if (_int < 0)
                            this.AddError(Converter.GetErrorEnumMember<ELineError>(_int), "Cross lines", "Intersect Lines command failed.", "");
                    }
                    if (axisdata.Value.checkDouble)
                    {
                        // Unlike the change path, no UpdateIDs calls follow this check, so the
                        // sent members keep the ids from drawing.
                        axNodes.Check(0.000001, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                    }
                    axModel.EndUpdate();
                }
            }

            // Analysis follows whichever path ran, justPoints included, whenever axAnalysis is
            // set; it is skipped only when the handler returned early above.
            if (axisdata.Value.axAnalysis)
            {
                axisRunAnalysis();
            }

        }
        #endregion
    }
}
