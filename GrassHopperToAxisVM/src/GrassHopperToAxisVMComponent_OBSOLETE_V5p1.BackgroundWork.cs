/*
 * Pushes the Grasshopper component's inputs into an AxisVM model on a background worker thread. On
 * the first run it opens the model from a file path or starts a new one, and it records the node,
 * line, surface and domain counts and UIDs already in the file. After that one of three paths
 * runs. In "just points" mode geometry is redrawn against the ids already recorded. In "send only
 * changes" mode the new input is compared with the *_sent lists, the nodes of changed members are
 * deleted, and only new items are drawn. Otherwise everything sent before is deleted and redrawn.
 * The *_sent lists and the modellSet flag carry state from one run to the next, and the model
 * edits of each path sit between BeginUpdate and EndUpdate.
 */
using System;
using System.IO.Compression;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {

        #region BackgroundWorker


        /// <summary>
        /// Gets the component's IGH_DataAccess from the worker argument. Inputs are read by index:
        /// 0 axis data, 1 points, 2 lines, 3 mesh edges, 4 mesh surfaces, 5 mesh domains, 6
        /// domains, 7 load cases, 8 load groups, 9 load combinations, 10 supports, 11 diaphragms,
        /// 12 edge connections. The method ends by running the analysis when the axis data asks for
        /// it.
        /// </summary>
        public void Bw1_DoWork(object sender, DoWorkEventArgs e) //this is where it all happens
        {
            // The error list is emptied at the start of every run, so the only errors reported are
            // the ones AddError records during this run.
            errorList.Clear();

            IGH_DataAccess DA = (IGH_DataAccess)e.Argument;
            AxisData_OBSOLETE_V5p0 axisData
                = null;
            //get the axisData
            if (!DA.GetData(0, ref axisData))
            {
                // Without axis data the method returns before the model is touched, and modellSet
                // keeps its old value.
                return;
            }

            // One-time setup: once modellSet is true, later runs reuse the same application and
            // model objects instead of opening or creating them again.
            if (!modellSet)
            {
                bool isNewFile = axisData.Value.isNew;
                if (!isNewFile)
                {

                    // A missing or empty path aborts the solution before modellSet is set, so the
                    // next run attempts the setup again.
                    if (axisData.Value.filePath == null | axisData.Value.filePath == "")
                    {
                        DA.AbortComponentSolution();
                        return;
                    }

                    InitializeFromFile(axisData.Value.filePath);
                    modellSet = true; //tell the solution that axisVM is now set

                    // These counts and the UID lists filled below record what the file already
                    // held before this component drew anything.
                    nodeCountInFile = axNodes.Count;
                    lineCountInFile = axLines.Count;
                    surfaceCountInFile = axSurfaces.Count;
                    domainCountInFile = axDomains.Count;

                    // Each of these loops runs from 1 to Count inclusive, the 1-based indexing
                    // used for AxisVM collections throughout this method. An empty file gives a
                    // count of 0, so the loop body never runs.
                    for (int i = 1; i <= nodeCountInFile; i++)
                    {
                        pointUIDsInFile.Add(axNodes.get_UID(i));
                    }
                    for (int i = 1; i <= lineCountInFile; i++)
                    {
                        lineUIDsInFile.Add(axLines.get_UID(i));
                    }
                    for (int i = 1; i <= surfaceCountInFile; i++)
                    {
                        surfaceUIDsInFile.Add(axSurfaces.get_UID(i));
                    }
                    for (int i = 1; i <= domainCountInFile; i++)
                    {
                        domainUIDsInFile.Add(axDomains.get_UID(i));
                    }

                }
                else
                { InitializeFromSkratch(); modellSet = true; }

                // Shows the AxisVM window once setup has finished, whether the model came from a
                // file or was started from scratch.
                axApp.Visible = ELongBoolean.lbTrue;

            }



            if (axisData.Value.justPoints)
            {
                // Flattens the stored node ids of every member sent earlier into one list per
                // type. For example, two sent points holding ids [3] and [7] give pointsref = [3,
                // 7]. The sent lists themselves are not changed in this mode.
                List<int> pointsref = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList();
                List<int> linesref = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList();
                List<int> meshSurfacesref = meshSurfaces_sent.SelectMany(meshSurfaceMember
                    => meshSurfaceMember.axisid_point).ToList();
                List<int> meshDomainsref = meshDomains_sent.SelectMany(meshDomainMember
                    => meshDomainMember.axisid_point).ToList();
                List<int> meshEdgesref = meshEdges_sent.SelectMany(meshEdgeMember
                    => meshEdgeMember.axisid_point).ToList();
                List<int> domainsref = domains_sent.SelectMany(domainMember
                    => domainMember.axisid_point).ToList();

                List<AxisPoint_OBSOLETE_V5p0> newPoints = new List<AxisPoint_OBSOLETE_V5p0>();
                List<AxisLine_OBSOLETE_V5p0> newlines = new List<AxisLine_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> newmeshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> newmeshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisMesh_OBSOLETE_V5p0> newmeshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                List<AxisDomain_OBSOLETE_V5p0> newDomains = new List<AxisDomain_OBSOLETE_V5p0>();


                // BeginUpdate and EndUpdate wrap the whole batch of redraws so the model takes
                // them as one update.
                axModel.BeginUpdate();

                if (DA.GetDataList(1, newPoints))
                {
                    // Each _JP draw receives the new items together with the ids already in use
                    // for that type. A type is skipped when its input yields no data.
                    DrawPoints_JP(newPoints, pointsref.ToArray());
                }
                if (DA.GetDataList(2, newlines))
                {
                    DrawLines_JP(newlines, linesref.ToArray());
                }
                if (DA.GetDataList(3, newmeshEdges))
                {
                    DrawMeshEdges_JP(newmeshEdges, meshEdgesref.ToArray());
                }
                if (DA.GetDataList(4, newmeshSurfaces))
                {
                    DrawMeshSurfaces_JP(newmeshSurfaces, meshSurfacesref.ToArray());
                }
                if (DA.GetDataList(5, newmeshDomains))
                {
                    DrawMeshDomains_JP(newmeshDomains, meshDomainsref.ToArray());
                }
                if (DA.GetDataList(6, newDomains))
                {
                    DrawDomains_JP(newDomains, domainsref.ToArray());
                }


                axModel.EndUpdate();
            }
            else
            {
                if (axisData.Value.sendOnlyChanges)
                {
                    // The mode is also stored in the sendOnlyChanges field, and it is set back to
                    // false on the full resend path.
                    sendOnlyChanges = true;

                    List<int> pointsToRemove = new List<int>();
                    List<AxisMember> pointsChanged = new List<AxisMember>();
                    List<AxisMember> lineGeomChanged = new List<AxisMember>(); ;
                    List<AxisMember> meshSurfacesGeomChanged = new List<AxisMember>();
                    List<AxisMember> meshDomainsGeomChanged = new List<AxisMember>();
                    List<AxisMember> meshEdgesGeomChanged = new List<AxisMember>();
                    List<AxisMember> domainsChanged = new List<AxisMember>();

                    List<AxisPoint_OBSOLETE_V5p0> newPoints = new List<AxisPoint_OBSOLETE_V5p0>();
                    List<AxisLine_OBSOLETE_V5p0> newlines = new List<AxisLine_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> newmeshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> newmeshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> newmeshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisDomain_OBSOLETE_V5p0> newDomains = new List<AxisDomain_OBSOLETE_V5p0>();

                    List<AxLoadCase_OBSOLETE_V5p0> newLC = new List<AxLoadCase_OBSOLETE_V5p0>();
                    List<AxLoadGroup> newLG = new List<AxLoadGroup>();
                    List<AxLoadCombination_OBSOLETE_V5p0> newLCO = new List<AxLoadCombination_OBSOLETE_V5p0>();

                    List<AxisSupports_OBSOLETE_V5p0> supports = new List<AxisSupports_OBSOLETE_V5p0>();

                    List<AxEdgeConnection_OBSOLETE_V5p0> newEdgeConnections = new List<AxEdgeConnection_OBSOLETE_V5p0>();
                    List<AxDiaphragm_OBSOLETE_V5p0> newDiaphragms = new List<AxDiaphragm_OBSOLETE_V5p0>();

                    List<AxisPoint_OBSOLETE_V5p0> pointsUnchanged = new List<AxisPoint_OBSOLETE_V5p0>();
                    List<AxisLine_OBSOLETE_V5p0> lineUnchanged = new List<AxisLine_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshSurfacesUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshDomainsUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisMesh_OBSOLETE_V5p0> meshEdgesUnchanged = new List<AxisMesh_OBSOLETE_V5p0>();
                    List<AxisDomain_OBSOLETE_V5p0> domainsUnchanged = new List<AxisDomain_OBSOLETE_V5p0>();

                    // The calls with empty bodies only fill the lists. When an input gives no data
                    // its list stays empty, so every member of that type sent earlier counts as
                    // changed below and has its nodes deleted.
                    if (DA.GetDataList(1, newPoints))
                    {
                    }
                    if (DA.GetDataList(2, newlines))
                    {
                    }

                    if (DA.GetDataList(3, newmeshEdges))
                    {
                    }
                    if (DA.GetDataList(4, newmeshSurfaces))
                    {
                    }
                    if (DA.GetDataList(5, newmeshDomains))
                    {
                    }
                    if (DA.GetDataList(6, newDomains))
                    {
                    }

                    #region see what was unchanged

                    // Each geometry type is compared in two passes. New items equal to an item
                    // already sent are marked unchanged and are not drawn again. Sent items with
                    // no geometry-equal new item are marked changed, and their node ids are queued
                    // for deletion. Example: a point that has moved equals no sent point, so it
                    // stays in newPoints to be drawn, while the old sent point finds no match, and
                    // its nodes go into pointsToRemove.
                    foreach (var point in newPoints)
                    {
                        if (points_sent.FindAll(x => x.Equals(point.Value)).Count == 0)//checks if the same point is already sent to axis
                        {
                        }
                        else
                        {
                            pointsUnchanged.Add(point);
                        }
                    }
                    foreach (Structs.AxisPoint_OBSOLETE_V5p0 sentPoint in points_sent)
                    {
                        if (newPoints.FindAll(x => x.Value.GeometryEquals(sentPoint)).Count == 0)
                        {
                            pointsChanged.Add(sentPoint);
                            pointsToRemove.AddRange(sentPoint.axisid_point);
                        }

                    }
                    // The removals run after both loops, because removing from a List while a
                    // foreach walks over it throws an exception.
                    points_sent.RemoveAll(x => pointsChanged.Contains(x));
                    newPoints.RemoveAll(x => pointsUnchanged.Contains(x));

                    // Lines follow the same two-pass comparison, adding the node ids of changed
                    // lines to the same pointsToRemove list.
                    foreach (var line in newlines)
                    {
                        if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0)//checks if the same line is already sent to axis
                        {
                        }
                        else
                        {
                            lineUnchanged.Add(line);
                        }
                    }
                    foreach (Structs.AxisLine_OBSOLETE_V5p0 sentLine in lines_sent)
                    {
                        if (
                            newlines.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
                        {
                            lineGeomChanged.Add(sentLine);
                            pointsToRemove.AddRange(sentLine.axisid_point);
                        }
                    }
                    lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
                    newlines.RemoveAll(x => lineUnchanged.Contains(x));

                    // Mesh surfaces, mesh domains and mesh edges repeat the same pattern, each
                    // against its own sent list.
                    foreach (var meshSurface in newmeshSurfaces)
                    {
                        if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0) { }//checks if the same mesh is already sent to axis
                        else
                        {
                            meshSurfacesUnchanged.Add(meshSurface);
                        }
                    }
                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshSurface in meshSurfaces_sent)
                    {
                        if (
                            newmeshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0
                            )
                        {
                            meshSurfacesGeomChanged.Add(sentMeshSurface);
                            pointsToRemove.AddRange(sentMeshSurface.axisid_point);

                        }
                    }
                    meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
                    newmeshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));
                    foreach (var meshDomain in newmeshDomains)
                    {
                        if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0) { }//checks if the same mesh is already sent to axis
                        else
                        {
                            meshDomainsUnchanged.Add(meshDomain);
                        }
                    }
                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshDomain in meshDomains_sent)
                    {
                        if (
                            newmeshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0

                            )
                        {
                            meshDomainsGeomChanged.Add(sentMeshDomain);
                            pointsToRemove.AddRange(sentMeshDomain.axisid_point);

                        }
                    }
                    meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
                    newmeshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));
                    foreach (var meshEdge in newmeshEdges)
                    {
                        if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0) { }//checks if the same mesh is already sent to axis
                        else
                        {
                            meshEdgesUnchanged.Add(meshEdge);
                        }
                    }
                    foreach (Structs.AxisMesh_OBSOLETE_V5p0 sentMeshEdges in meshEdges_sent)
                    {
                        if (newmeshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
                        {
                            meshEdgesGeomChanged.Add(sentMeshEdges);
                            pointsToRemove.AddRange(sentMeshEdges.axisid_point);

                        }
                    }
                    meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
                    newmeshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));
                    // For domains the second pass uses Equals instead of GeometryEquals, so a sent
                    // domain is kept only when some new domain is equal to it.
                    foreach (var domain in newDomains)
                    {
                        if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0) { }//checks if the same domain is already sent to axis
                        else
                        {
                            domainsUnchanged.Add(domain);
                        }
                    }
                    foreach (Structs.AxisDomain_OBSOLETE_V5p0 sentDomain in domains_sent)
                    {
                        if (newDomains.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
                        {
                            domainsChanged.Add(sentDomain);
                            pointsToRemove.AddRange(sentDomain.axisid_point);
                        }
                    }
                    domains_sent.RemoveAll(x => domainsChanged.Contains(x));
                    newDomains.RemoveAll(x => domainsUnchanged.Contains(x));
                    #endregion
                    axModel.BeginUpdate();

                    #region delete stuff

                    // Supports hang on nodes, lines and surfaces that may be deleted below, so
                    // every support sent earlier is removed first and redrawn later from input 10,
                    // from the highest index down, as each deletion shifts those above it.
                    DeleteSupportsSent();
                    // Load panels are deleted by their stored ids. Load groups and combinations
                    // are deleted from the highest id down, so each deletion leaves the ids still
                    // waiting in the list where they were.
                    DeleteLoadsAndLoadcases(); //deletes all loadcases
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 loadPanel in lp_sent)
                    {
                        foreach (int loadPanelToRemove in loadPanel.axisid)
                            axLoadPanels.Delete(loadPanelToRemove);
                    }
                    foreach (Structs.AxLoadGroup loadGroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        axLoadGroups.Delete(loadGroup.axisid);
                    }
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 loadCombination in lco_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        axLoadCombinations.Delete(loadCombination.axisid);
                    }
                    // The sent load lists are emptied because loads are filled in again from
                    // inputs 7 to 9 after the geometry is drawn.
                    lg_sent.Clear();
                    lc_sent.Clear();
                    lco_sent.Clear();
                    lp_sent.Clear();
                    // Clear is called once for each sent item. With three rigid bodies sent it
                    // runs three times, and with none sent the collection is left as it is. The
                    // same holds for edge connections and diaphragms.
                    foreach (Structs.AxRigidBody_OBSOLETE_V5p0 rigidBody in rigidbodies_sent)
                        axRigidBodies.Clear();
                    foreach (Structs.AxEdgeConnection_OBSOLETE_V5p0 edgeConnection in edgeconnections_sent)
                        axEdgeConnections.Clear();
                    foreach (Structs.AxDiaphragm_OBSOLETE_V5p0 diaphragm in diaphragms_sent)
                        axDiaphragms.Clear();
                    rigidbodies_sent.Clear();
                    edgeconnections_sent.Clear();
                    diaphragms_sent.Clear();
                    // Deletes in one call the nodes of every member marked changed. The kept
                    // members then have their ids looked up again with UpdateIDs, since the ids
                    // they stored before the deletion may no longer point at the same items.
                    axNodes.BulkDelete(pointsToRemove.ToArray());
                    UpdateIDs(points_sent);
                    UpdateIDs(lines_sent);
                    UpdateIDs(meshSurfaces_sent);
                    UpdateIDs(meshDomains_sent);
                    UpdateIDs(meshEdges_sent);
                    UpdateIDs(domains_sent);
                    #endregion


                    // Only the new items left after the comparison are drawn. Points come first,
                    // then meshes and domains, and lines last, and each result is appended to its
                    // sent list for the next comparison.
                    points_sent.AddRange(DrawPoints(newPoints));

                    meshSurfaces_sent.AddRange(DrawMeshSurfaces(newmeshSurfaces));
                    meshDomains_sent.AddRange(DrawMeshDomains(newmeshDomains));
                    meshEdges_sent.AddRange(DrawMeshEdges(newmeshEdges));
                    domains_sent.AddRange(DrawDomains(newDomains));
                    lines_sent.AddRange(DrawLines(newlines));

                    // The ID and UID lists are collected again after all geometry is drawn and
                    // before supports, loads, diaphragms and edge connections are added.
                    CollectPointIDs(); CollectLineIDs(); CollectMeshSurfaceIDs(); CollectDomainIDs();
                    CollectPointUIDs(); CollectLineUIDs(); CollectMeshSurfaceUIDs(); CollectDomainUIDs();

                    // Supports are drawn again in full from input 10 every run, since every
                    // earlier support was deleted above.
                    if (DA.GetDataList(10, supports))
                    { supports_sent.AddRange(DrawSupports(supports)); }


                    // Load groups from input 8 are filled before load cases from input 7, and load
                    // combinations from input 9 come last. This order does not follow the input
                    // numbering.
                    if (DA.GetDataList(8, newLG))
                    {
                        lg_sent.AddRange(LoadGroupFill(newLG)); ;
                    }
                    if (DA.GetDataList(7, newLC))
                    {
                        lc_sent.AddRange(LoadFill(newLC));
                    }
                    if (DA.GetDataList(9, newLCO))
                    {

                        lco_sent.AddRange(LoadCombinationFill(newLCO));
                    }
                    if (DA.GetDataList(11, newDiaphragms))
                    {
                        // Input 11 supplies both rigid bodies and diaphragms. GetRigidBodies and
                        // GetDiaphragms pick each kind out of the same list before it is drawn.
                        rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(newDiaphragms)));
                        diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(newDiaphragms)));
                    }
                    if (DA.GetDataList(12, newEdgeConnections))
                    {
                        edgeconnections_sent.AddRange(DrawEdgeConnections(newEdgeConnections));
                    }

                    // The loop runs from 1 to Count inclusive, so the last cross-section is
                    // checked too. Deleting at i shifts the later entries down, so i is stepped
                    // back and the one that moves into slot i is checked next.
                    for (int i = 1; i <= axCrossSections.Count; i++)
                    {
                        // A cross-section is deleted only when its name is longer than 10
                        // characters and ends in the 10-character suffix "_TO_DELETE". For
                        // example, "IPE200_TO_DELETE" is deleted, while a name that is exactly
                        // "_TO_DELETE" is kept. The matching entry is also removed from
                        // crsInModel, found by comparing with a CrossSectionData built from the
                        // name.
                        AxisVMCrossSection axCrs = axCrossSections[i];

                        if (axCrs.Name.Length>10 && axCrs.Name.Substring(axCrs.Name.Length - 10, 10) == "_TO_DELETE")
                        {
                            axCrossSections.Delete(i);
                            i--;
                            crsInModel.Remove(crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(
                                                    default(ECrossSectionShapeEx), "", axCrs.Name, axCrossSections.IndexOf(axCrs.Name), true))));
                        }


                    }
                    // After deletions, UpdateCSIDs brings the indices stored in crsInModel into
                    // line with the remaining cross-sections.
                    UpdateCSIDs(crsInModel);

                    if (axisData.Value.checkDouble)
                    {
                        // The duplicate-node check runs here with a tolerance of 1e-3, while the
                        // full resend below uses 1e-6. The merge renumbers nodes, so the kept
                        // sent members get their ids anew.
                        axNodes.Check(1e-3, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                        UpdateIDs(points_sent);
                        UpdateIDs(lines_sent);
                        UpdateIDs(meshSurfaces_sent);
                        UpdateIDs(meshDomains_sent);
                        UpdateIDs(meshEdges_sent);
                        UpdateIDs(domains_sent);
                    }
                    // Ends the batch opened before the deletions, so that all deletions, redraws
                    // and the optional node check go to the model as one update.
                    axModel.EndUpdate();

                }
                else
                {
                    // Full resend: everything sent in earlier runs is deleted, and every input is
                    // drawn again from scratch.
                    sendOnlyChanges = false;

                    List<int> pointsToRemove = new List<int>();

                    List<AxisPoint_OBSOLETE_V5p0> newPoints;
                    List<AxisLine_OBSOLETE_V5p0> newlines;
                    List<AxisMesh_OBSOLETE_V5p0> newmeshSurfaces;
                    List<AxisMesh_OBSOLETE_V5p0> newmeshDomains;
                    List<AxisMesh_OBSOLETE_V5p0> newmeshEdges;
                    List<AxisDomain_OBSOLETE_V5p0> newDomains;

                    List<AxLoadGroup> newLG = new List<AxLoadGroup>();
                    List<AxLoadCase_OBSOLETE_V5p0> newLC = new List<AxLoadCase_OBSOLETE_V5p0>();
                    List<AxLoadCombination_OBSOLETE_V5p0> newLCO = new List<AxLoadCombination_OBSOLETE_V5p0>();

                    List<AxisSupports_OBSOLETE_V5p0> supports = new List<AxisSupports_OBSOLETE_V5p0>();

                    List<AxEdgeConnection_OBSOLETE_V5p0> newEdgeConnections = new List<AxEdgeConnection_OBSOLETE_V5p0>();
                    List<AxDiaphragm_OBSOLETE_V5p0> newDiaphragms = new List<AxDiaphragm_OBSOLETE_V5p0>();

                    // Gathers the node ids of every sent member, changed or not, so that the
                    // single BulkDelete below removes all of them.
                    foreach (AxisMember pointMember in points_sent)
                    {
                        pointsToRemove.AddRange(pointMember.axisid_point);
                    }
                    foreach (AxisMember lineMember in lines_sent)
                    {
                        pointsToRemove.AddRange(lineMember.axisid_point);
                    }
                    foreach (AxisMember meshSurfaceMember in meshSurfaces_sent)
                    {
                        pointsToRemove.AddRange(meshSurfaceMember.axisid_point);
                    }
                    foreach (AxisMember meshDomainMember in meshDomains_sent)
                    {
                        pointsToRemove.AddRange(meshDomainMember.axisid_point);
                    }
                    foreach (AxisMember meshEdgeMember in meshEdges_sent)
                    {
                        pointsToRemove.AddRange(meshEdgeMember.axisid_point);
                    }
                    foreach (AxisMember domainMember in domains_sent)
                    {
                        pointsToRemove.AddRange(domainMember.axisid_point);
                    }

                    // The ids and UIDs are wiped on the member objects themselves before the lists
                    // are emptied, so those objects no longer carry ids of nodes that are about to
                    // be deleted.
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

                    // Supports, loads, load panels, groups and combinations are deleted in the
                    // same order as in the changes path, with groups and combinations going from
                    // the highest id down.
                    axModel.BeginUpdate();
                    DeleteSupportsSent();
                    DeleteLoadsAndLoadcases(); //deletes all loadcases
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 loadPanel in lp_sent)
                    {
                        foreach (int loadPanelToRemove in loadPanel.axisid)
                            axLoadPanels.Delete(loadPanelToRemove);
                    }
                    foreach (Structs.AxLoadGroup loadGroup in lg_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        axLoadGroups.Delete(loadGroup.axisid);
                    }
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 loadCombination in lco_sent.OrderByDescending(x => x.axisid).ToList())
                    {
                        axLoadCombinations.Delete(loadCombination.axisid);
                    }
                    // Only this path resets the ids of the load groups, cases and combinations to
                    // the fixed negative values set here, and empties the id lists of the load
                    // panels, before the sent lists are cleared.
                    foreach (Structs.AxLoadGroup loadGroup in lg_sent)
                    {
                        loadGroup.axisid = -111;
                    }
                    foreach (Structs.AxLoadCase_OBSOLETE_V5p0 loadCase in lc_sent)
                    { loadCase.axisid = -100; }
                    foreach (Structs.AxLoadCombination_OBSOLETE_V5p0 loadCombination in lco_sent)
                    {
                        loadCombination.axisid = -111;
                    }
                    foreach (Structs.AxLoadPanel_OBSOLETE_V5p0 loadPanel in lp_sent)
                    {
                        loadPanel.axisid.Clear();
                    }
                    lg_sent.Clear();
                    lc_sent.Clear();
                    lco_sent.Clear();
                    lp_sent.Clear();
                    foreach (Structs.AxRigidBody_OBSOLETE_V5p0 rigidBody in rigidbodies_sent)
                        axRigidBodies.Clear();
                    foreach (Structs.AxEdgeConnection_OBSOLETE_V5p0 edgeConnection in edgeconnections_sent)
                        axEdgeConnections.Clear();
                    foreach (Structs.AxDiaphragm_OBSOLETE_V5p0 diaphragm in diaphragms_sent)
                        axDiaphragms.Clear();
                    rigidbodies_sent.Clear();
                    edgeconnections_sent.Clear();
                    diaphragms_sent.Clear();
                    // Removes every previously sent node in one call. It runs inside the update
                    // opened above and before any drawing.
                    axNodes.BulkDelete(pointsToRemove.ToArray());

                    #region draw stuff

                    //try to draw points
                    newPoints = new List<AxisPoint_OBSOLETE_V5p0>();
                    // Each type is drawn only when its input yields data. When it does not, that
                    // sent list stays empty until the next run.
                    if (DA.GetDataList(1, newPoints))
                    {
                        points_sent.AddRange(DrawPoints(newPoints));
                    }



                    //try to draw meshes/domains/ lines, surfaces if available
                    newmeshEdges = new List<AxisMesh_OBSOLETE_V5p0>();
                    if (DA.GetDataList(3, newmeshEdges))
                    {
                        meshEdges_sent.AddRange(DrawMeshEdges(newmeshEdges));
                    }
                    newmeshSurfaces = new List<AxisMesh_OBSOLETE_V5p0>();
                    if (DA.GetDataList(4, newmeshSurfaces))
                    {
                        meshSurfaces_sent.AddRange(DrawMeshSurfaces(newmeshSurfaces));
                    }
                    newmeshDomains = new List<AxisMesh_OBSOLETE_V5p0>();
                    if (DA.GetDataList(5, newmeshDomains))
                    {
                        meshDomains_sent.AddRange(DrawMeshDomains(newmeshDomains));
                    }
                    newDomains = new List<AxisDomain_OBSOLETE_V5p0>();
                    if (DA.GetDataList(6, newDomains))
                    {
                        domains_sent.AddRange(DrawDomains(newDomains));
                    }


                    // Lines are drawn after points, mesh edges, mesh surfaces, mesh domains and
                    // domains.
                    newlines = new List<AxisLine_OBSOLETE_V5p0>();
                    if (DA.GetDataList(2, newlines))
                    {
                        lines_sent.AddRange(DrawLines(newlines));
                    }


                    #endregion
                    // The IDs and UIDs are collected again from the freshly drawn model before
                    // supports and loads are added.
                    CollectPointIDs(); CollectLineIDs(); CollectMeshSurfaceIDs(); CollectDomainIDs();

                    CollectPointUIDs(); CollectLineUIDs(); CollectMeshSurfaceUIDs(); CollectDomainUIDs();

                    if (DA.GetDataList(10, supports))
                    { supports_sent.AddRange(DrawSupports(supports)); }


                    if (DA.GetDataList(8, newLG))
                    {
                        lg_sent.AddRange(LoadGroupFill(newLG)); ;
                    }
                    if (DA.GetDataList(7, newLC))
                    {
                        lc_sent.AddRange(LoadFill(newLC));
                    }
                    if (DA.GetDataList(9, newLCO))
                    {
                        lco_sent.AddRange(LoadCombinationFill(newLCO));
                    }
                    if (DA.GetDataList(11, newDiaphragms))
                    {
                        rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(newDiaphragms)));
                        diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(newDiaphragms)));
                    }
                    if (DA.GetDataList(12, newEdgeConnections))
                    {
                        edgeconnections_sent.AddRange(DrawEdgeConnections(newEdgeConnections));
                    }

                    // Same cross-section clean-up as in the changes path: names ending in
                    // "_TO_DELETE" are deleted, and the loop index steps back after each deletion.
                    for (int i = 1; i <= axCrossSections.Count; i++)
                    {
                        AxisVMCrossSection axCrs = axCrossSections[i];

                        if (axCrs.Name.Length > 10 && axCrs.Name.Substring(axCrs.Name.Length - 10, 10) == "_TO_DELETE")
                        {
                            axCrossSections.Delete(i);
                            i--;
                            crsInModel.Remove(crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(
                                                    default(ECrossSectionShapeEx), "", axCrs.Name, axCrossSections.IndexOf(axCrs.Name), true))));
                        }


                    }
                    UpdateCSIDs(crsInModel);

                    // Only the full resend path intersects lines. It first collects the IDs and
                    // UIDs of every line in the model, then passes all the line IDs to CrossLines.
                    if (axisData.Value.intersectLines)
                    {
                        CollectAllLineUIDs();
                        CollectAllLineIDs();

                        int lastnumber = axLines.CrossLines(lineIDsAll.ToArray());
                        // A negative return value is turned into its ELineError member and
                        // recorded through AddError. A return value of zero or more adds no error.
                        if (lastnumber < 0)
                        {
                            AddError(Converter.GetErrorEnumMember<ELineError>(lastnumber), "Cross lines",
                                "Intersect Lines command failed.", "");
                        }

                    }

                    // Merges duplicate nodes within a tolerance of 1e-6, inside the same update as
                    // the redraw.
                    if (axisData.Value.checkDouble)
                    {
                        axNodes.Check(1e-6, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                    }

                    axModel.EndUpdate();

                }


            }


            // The analysis runs after whichever path ran and after its update has ended, so "just
            // points" runs can trigger it too.
            if (axisData.Value.axAnalysis)
            {
                axisRunAnalysis();
            }
        }
        #endregion
    }

}
