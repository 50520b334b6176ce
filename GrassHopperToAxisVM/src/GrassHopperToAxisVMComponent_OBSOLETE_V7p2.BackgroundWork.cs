/*
 * Pushes a Grasshopper model description into an AxisVM model over COM, as the DoWork handler of a
 * background worker. It reads the settings item from input 0 and restarts AxisVM when asked. It
 * then takes one of three paths: a points-only path that redraws geometry onto node ids recorded
 * by earlier runs, an incremental path that diffs the incoming elements against the *_sent lists
 * and rebuilds only what differs, and a full path that deletes everything recorded as sent and
 * redraws from all inputs. The *_sent lists are the state kept between runs: each path reads them
 * to find the AxisVM ids to delete or reuse, then refills them with what it draws. The incremental
 * and full paths end by copying that state into appData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using AxisVM;
using Rhino.Geometry;
using System.ComponentModel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry.Collections;
using System.Security.Cryptography;
using Grasshopper.Kernel.Parameters;
using Grasshopper;
using System.Drawing.Printing;
using Grasshopper.Kernel.Components;

namespace GrassHopperToAxisVM
{
  public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
  {
    /// <summary>
    /// e.Argument is cast to IGH_DataAccess without a check, so the worker must be started with the
    /// component's data access object as its argument. Problems met along the way are mostly
    /// recorded through AddError rather than thrown.
    /// </summary>
    public void Bw1_DoWork(object sender, DoWorkEventArgs e) //creates the long operation, must be unsinterfered
    {
      // The lock covers the whole transfer, including every COM call, so any other code that locks
      // the same SyncRoot waits until the model update has finished.
      lock (AxCatalogTools.SyncRoot)
      {

        // Emptied first, so the list holds only the messages produced by this run.
        errorList.Clear();

        IGH_DataAccess DA = (IGH_DataAccess)e.Argument;

        AxisData_OBSOLETE_V7p2 axData = new AxisData_OBSOLETE_V7p2();

        // The return value is ignored, and the reads below go through axData.Value whatever
        // GetData returned.
        if (!DA.GetData<AxisData_OBSOLETE_V7p2>(0, ref axData))
        { }
        bool isNew = axData.Value.isNew;
        bool getNewFile = (axData.Value.filePath == null || axData.Value.filePath == "");
        bool removeAllNodes = axData.Value.removeAllNodes;

        // Any run with isNew false arms initializeOnRequest. Example: run 1 has isNew false, so
        // the flag is set; run 2 has isNew true, so AxisVM is reopened and the flag cleared; run 3
        // has isNew true again and simply reuses the open instance.
        if (!isNew)
          initializeOnRequest = true;

        // A restart happens only when both flags are true. The single & gives the same result as
        // && here, because both operands are plain bools.
        if (initializeOnRequest & isNew)
        {
          if (axApp != null)
          {
            // The old instance is brought to the front and quit before a new one is opened. A COM
            // failure here is only reported as a note, and the reopen below still goes ahead.
            try
            {
              axApp.BringToFront();
              axApp.Quit();
            }
            catch (Exception)
            {
              AddError(null, "AXISVM", "Note: (Re)opening of AXISVM may has been failed. COM connection may has been lost. \nTrigger the AXISVM Settings component by setting the Start input to False then back to True again.");
            }
          }
          // The file path from input 0 is handed over, and the next lines use axApp directly, so
          // Initialize has to leave axApp set.
          Initialize(axData.Value.filePath);
          initializeOnRequest = false;
          axApp.Visible = ELongBoolean.lbTrue;
        }
        // Without an instance the run ends silently: nothing is drawn and the sent lists stay as
        // they were.
        if (axApp == null)
          return;

        // Reading Visible serves only as a probe of the COM link. If the read throws, axApp is
        // dropped and the run ends. Later runs then return early until a run with isNew set goes
        // through the restart above.
        try
        {
          ELongBoolean isVisible = axApp.Visible;
        }
        catch (Exception)
        {
          axApp = null;
          return;
        } 

        // The design code is written only when one is supplied, and the model is refreshed right
        // after the change.
        if (axData.Value.ndc != null)
        {
          axModel.Settings.NationalDesignCode = axData.Value.ndc.t;
          axModel.Refresh();
        }

        bool justPoints = axData.Value.justPoints;

        // The points-only path deletes nothing and updates no sent list. It only redraws the
        // incoming geometry onto node ids that earlier runs stored.
        if (justPoints)
        {
          // Each array flattens the node ids of one element kind in the order of its sent list. It
          // is handed to the matching _JP method together with the new elements of that kind.
          List<int> axisids_point = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList();
          List<int> axisids_line = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList();
          List<int> axisids_meshSurface = meshSurfaces_sent.SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point).ToList();
          List<int> axisids_meshDomain = meshDomains_sent.SelectMany(meshDomainMember => meshDomainMember.axisid_point).ToList();
          List<int> axisids_meshEdge = meshEdges_sent.SelectMany(meshEdgeMember => meshEdgeMember.axisid_point).ToList();
          List<int> axisids_domain = domains_sent.SelectMany(domainMember => domainMember.axisid_point).ToList();

          List<AxisPoint> points = new List<AxisPoint>();
          List<AxisLine> lines = new List<AxisLine>();
          List<AxisMesh> meshSurfaces = new List<AxisMesh>();
          List<AxisMesh> meshDomains = new List<AxisMesh>();
          List<AxisMesh> meshEdges = new List<AxisMesh>();
          List<AxisDomain> domains = new List<AxisDomain>();

          // The changes to the model are batched between BeginUpdate and EndUpdate.
          axModel.BeginUpdate();
          // Each kind is drawn only when GetDataList succeeds for its slot. Slots 1 to 6 hold
          // points, lines, mesh edges, mesh surfaces, mesh domains and domains.
          if (DA.GetDataList(1, points))
          {
            DrawPoints_JP(points, axisids_point.ToArray());
          }

          if (DA.GetDataList(2, lines))
          {
            DrawLines_JP(lines, axisids_line.ToArray());
          }

          if (DA.GetDataList(3, meshEdges))
          {
            DrawMeshEdges_JP(meshEdges, axisids_meshEdge.ToArray());
          }

          if (DA.GetDataList(4, meshSurfaces))
          {
            DrawMeshSurfaces_JP(meshSurfaces, axisids_meshSurface.ToArray());
          }

          if (DA.GetDataList(5, meshDomains))
          {
            DrawMeshDomains_JP(meshDomains, axisids_meshDomain.ToArray());
          }

          if (DA.GetDataList(6, domains))
          {
            DrawDomains_JP(domains, axisids_domain.ToArray());
          }
          axModel.EndUpdate();
        }
        else
        {
          // The incremental path keeps sent elements that still match an input, removes only the
          // others, and draws only the unmatched inputs.
          if (axData.Value.sendOnlyChanges)
          {
            // The field records which mode the last run used.
            sendOnlyChanges = true;

            // Collects the node ids of every sent element that no incoming element matches. All of
            // these nodes are bulk-deleted further down.
            List<int> affectedMeshedMembersIDs = new List<int>();

            // The *Changed lists gather sent entries to remove; the *Unchanged lists gather
            // incoming entries that need no redraw.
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
            List<AxLoadCase> loadCases = new List<AxLoadCase>();
            List<AxLoadGroup> loadGroups = new List<AxLoadGroup>();
            List<AxLoadCombination> loadCombinations = new List<AxLoadCombination>();
            List<AxLoadPanel> loadPanels = new List<AxLoadPanel>();
            List<AxisSupports> supports = new List<AxisSupports>();
            List<AxRigidBody> rigidbodies = new List<AxRigidBody>();
            List<AxEdgeConnection> edgeconnections = new List<AxEdgeConnection>();
            List<AxDiaphragm> diaphragms = new List<AxDiaphragm>();
            List<AxReference> references = new List<AxReference>();
            List<AxLink> links = new List<AxLink>();
            List<AxSpringCharacteristics> springChars = new List<AxSpringCharacteristics>();
            List<AxMeshSettings> meshSettings = new List<AxMeshSettings>();
            List<AxStorey> storeys = new List<AxStorey>();

            List<AxisPoint> pointsUnchanged = new List<AxisPoint>();
            List<AxisLine> lineUnchanged = new List<AxisLine>();
            List<AxisMesh> meshSurfacesUnchanged = new List<AxisMesh>();
            List<AxisMesh> meshDomainsUnchanged = new List<AxisMesh>();
            List<AxisMesh> meshEdgesUnchanged = new List<AxisMesh>();
            List<AxisDomain> domainsUnchanged = new List<AxisDomain>();
            List<AxLoadCase> loadCasesUnchanged = new List<AxLoadCase>();
            List<AxLoadGroup> loadGroupsUnchanged = new List<AxLoadGroup>();
            List<AxLoadCombination> loadCombinationsUnchanged = new List<AxLoadCombination>();
            List<AxLoadPanel> loadPanelsUnchanged = new List<AxLoadPanel>();
            List<AxisSupports> supportsUnchanged = new List<AxisSupports>();
            List<AxRigidBody> rigidbodiesUnchanged = new List<AxRigidBody>();
            List<AxEdgeConnection> edgeconnectionsUnchanged = new List<AxEdgeConnection>();
            List<AxDiaphragm> diaphragmsUnchanged = new List<AxDiaphragm>();
            List<AxReference> referencesUnchanged = new List<AxReference>();
            List<AxLink> linksUnchanged = new List<AxLink>();
            List<AxSpringCharacteristics> springCharsUnchanged = new List<AxSpringCharacteristics>();
            List<AxMeshSettings> meshSettingsUnchanged = new List<AxMeshSettings>();
            List<AxStorey> storeysUnchanged = new List<AxStorey>();

            // The six element lists are read up front because the diff below needs them. The other
            // slots are read only when their objects are drawn.
            if (DA.GetDataList(1, points))
            { }
            if (DA.GetDataList(2, lines))
            { }
            if (DA.GetDataList(3, meshEdges))
            { }
            if (DA.GetDataList(4, meshSurfaces))
            { }
            if (DA.GetDataList(5, meshDomains))
            { }
            if (DA.GetDataList(6, domains))
            { }

            #region elements

            // Pass one marks an incoming point unchanged when an equal value was already sent;
            // pass two marks a sent point changed when no incoming point equals it. The same two
            // pass pattern repeats for lines, meshes and domains.
            foreach (AxisPoint point in points)
            {
              // A FindAll count of zero means no match. Example: sent holds P1 and P2, and the
              // input holds P1 and P3. Pass one marks P1 as unchanged and pass two marks P2 as
              // changed. After the removals, points_sent holds P1 and points holds P3, the nodes
              // of P2 are queued for deletion, and only P3 is drawn.
              if (points_sent.FindAll(x => x.Equals(point.Value)).Count == 0)
                continue;
              else
                pointsUnchanged.Add(point);
            }
            foreach (Structs.AxisPoint sentPoint in points_sent)
            {
              // Matching is by full Equals, as for domains, so a point whose other data changed
              // but geometry did not is counted here as changed and is not drawn twice.
              if (points.FindAll(x => x.Value.Equals(sentPoint)).Count == 0)
              {
                pointsChanged.Add(sentPoint);
                affectedMeshedMembersIDs.AddRange(sentPoint.axisid_point);
              }
            }
            // The removals run after the loops, since changing a list inside a foreach over it
            // would throw.
            points_sent.RemoveAll(x => pointsChanged.Contains(x));
            points.RemoveAll(x => pointsUnchanged.Contains(x));

            foreach (AxisLine line in lines)
            {
              if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0)
                continue;
              else
                lineUnchanged.Add(line);
            }

            foreach (Structs.AxisLine sentLine in lines_sent)
            {
              // Pass two for lines compares geometry only. A sent line whose geometry still
              // appears in the input keeps its entry and its nodes, even when pass one found its
              // other data different.
              if (lines.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
              {
                lineGeomChanged.Add(sentLine);
                affectedMeshedMembersIDs.AddRange(sentLine.axisid_point);
              }
            }
            // This follows the same removal step as for points: sent lines with no geometric match
            // leave the sent list, and inputs equal to a sent line leave the draw list.
            lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
            lines.RemoveAll(x => lineUnchanged.Contains(x));


            foreach (AxisMesh meshSurface in meshSurfaces)
            {
              if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0)
                continue;
              else
                meshSurfacesUnchanged.Add(meshSurface);
            }

            foreach (Structs.AxisMesh sentMeshSurface in meshSurfaces_sent)
            {
              // Mesh surfaces follow the line pattern: full Equals in pass one, GeometryEquals in
              // pass two.
              if (meshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0)
              {
                meshSurfacesGeomChanged.Add(sentMeshSurface);
                affectedMeshedMembersIDs.AddRange(sentMeshSurface.axisid_point);
              }
            }
            meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
            meshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));


            foreach (AxisMesh meshDomain in meshDomains)
            {
              if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0)
                continue;
              else
                meshDomainsUnchanged.Add(meshDomain);
            }

            foreach (Structs.AxisMesh sentMeshDomain in meshDomains_sent)
            {
              // Mesh domains follow the same full-Equals, then geometry-only pattern.
              if (meshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0)
              {
                meshDomainsGeomChanged.Add(sentMeshDomain);
                affectedMeshedMembersIDs.AddRange(sentMeshDomain.axisid_point);
              }
            }
            meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
            meshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));


            foreach (AxisMesh meshEdge in meshEdges)
            {
              if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0)
                continue;
              else
                meshEdgesUnchanged.Add(meshEdge);
            }

            foreach (Structs.AxisMesh sentMeshEdges in meshEdges_sent)
            {
              // Mesh edges follow the same full-Equals, then geometry-only pattern.
              if (meshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
              {
                meshEdgesGeomChanged.Add(sentMeshEdges);
                affectedMeshedMembersIDs.AddRange(sentMeshEdges.axisid_point);
              }
            }
            meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
            meshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));

            foreach (AxisDomain domain in domains)
            {
              if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0)
                continue;
              else
                domainsUnchanged.Add(domain);
            }

            foreach (Structs.AxisDomain sentDomain in domains_sent)
            {
              // Domains, like points, use full Equals in both passes.
              if (domains.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
              {
                domainsChanged.Add(sentDomain);
                affectedMeshedMembersIDs.AddRange(sentDomain.axisid_point);
              }
            }
            domains_sent.RemoveAll(x => domainsChanged.Contains(x));
            domains.RemoveAll(x => domainsUnchanged.Contains(x));
            #endregion

            // Every deletion and redraw below sits inside one update bracket, closed after the
            // node check.
            axModel.BeginUpdate();

            // Supports, loads, references, springs, links and storeys are not diffed; they are all
            // removed here and rebuilt from the inputs further down, even in incremental mode.
            // Supports, load groups and combinations are deleted from the highest ID down, so the
            // IDs still to be deleted stay valid.
            foreach (int ax_id in supports_sent.SelectMany(s => s.nodalSupports).SelectMany(s_nod => s_nod.axisid).OrderByDescending(x => x))
            {
              axNodalSupports.Delete(ax_id);
            }
            foreach (int ax_id in supports_sent.SelectMany(s => s.lineSupports).Select(s_line => s_line.axisid).OrderByDescending(x => x))
            {
              axLineSupports.Delete(ax_id);
            }
            foreach (int ax_s_id in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(s_surf => s_surf.axisid_s).OrderByDescending(x => x))
            {
              axSurfaceSupports.Delete(ax_s_id);
            }
            foreach (int ax_d_id in supports_sent.SelectMany(s => s.surfaceSupports).SelectMany(s_surf => s_surf.axisid_d).OrderByDescending(x => x))
            {
              axDomainSupports.Delete(ax_d_id);
            }
            // The whole list is emptied because every support is redrawn from input 10 further
            // down.
            supports_sent.Clear();

            // Loads and load cases go first, before load panels, groups and combinations are
            // removed.
            DeleteLoadsAndLoadcases();

            // Each stored UID is turned into the panel's current index just before the deletion,
            // instead of relying on an index stored earlier.
            foreach (Structs.AxLoadPanel lp in lp_sent)
            {
              foreach (int id in lp.axisUID)
                axLoadPanels.Delete(axLoadPanels.get_IndexOfUID(id));
            }

            // ToList fixes the descending order before the loop starts, so resetting axisid inside
            // the loop cannot change which ids get deleted.
            foreach (Structs.AxLoadGroup lg in lg_sent.OrderByDescending(x => x.axisid).ToList())
            {
              axLoadGroups.Delete(lg.axisid);
              lg.axisid = -111;
            }

            foreach (Structs.AxLoadCombination lco in lco_sent.OrderByDescending(x => x.axisid).ToList())
            {
              axLoadCombinations.Delete(lco.axisid);
              lco.axisid = -111;
            }

            // Load cases are not deleted here; only their stored id is reset.
            foreach (Structs.AxLoadCase lc in lc_sent)
              lc.axisid = -100;

            // The panels' id lists are emptied in place before the panel list itself is cleared.
            foreach (Structs.AxLoadPanel lp in lp_sent)
              lp.axisid.Clear();

            lg_sent.Clear();
            lc_sent.Clear();
            lco_sent.Clear();
            lp_sent.Clear();

            // The loop body clears the whole collection, so it is cleared whenever at least one
            // rigid body was sent and left alone otherwise. Edge connections and diaphragms below
            // work the same way.
            foreach (Structs.AxRigidBody rb in rigidbodies_sent)
              axRigidBodies.Clear();

            foreach (Structs.AxEdgeConnection ec in edgeconnections_sent)
              axEdgeConnections.Clear();

            foreach (Structs.AxDiaphragm ecs in diaphragms_sent)
              axDiaphragms.Clear();

            // References are deleted by their stored id, highest first, so the ids still to be
            // deleted stay valid.
            List<int> IDS_references = new List<int>();
            foreach (Structs.AxReference r in references_sent)
            {
              IDS_references.Add(r.axisid);
            }

            IDS_references.Sort();
            for (int i = IDS_references.Count - 1; i >= 0; i--)
              axReferences.Delete(IDS_references[i]);

            // Spring characteristics are deleted the same way, by stored id from the highest down.
            List<int> IDS_springChars = new List<int>();
            foreach (Structs.AxSpringCharacteristics sc in springChars_sent)
            {
              IDS_springChars.Add(sc.axisid);
            }
            IDS_springChars.Sort();
            for (int i = IDS_springChars.Count - 1; i >= 0; i--)
              axSpringParams.Delete(IDS_springChars[i]);

            // Link elements are cleared whether or not any were sent.
            axLinkElements.Clear();

            // Storeys are deleted here by their stored axisid, whereas the full path looks them up
            // by elevation.
            List<int> IDS_storeys = new List<int>();
            foreach (Structs.AxStorey s in storeys_sent)
              IDS_storeys.Add(s.axisid);

            IDS_storeys.Sort();
            for (int i = IDS_storeys.Count - 1; i >= 0; i--)
              axStoreys.Delete(IDS_storeys[i]);

            // Emptied so the drawing below refills them from the inputs.
            rigidbodies_sent.Clear();
            edgeconnections_sent.Clear();
            diaphragms_sent.Clear();
            references_sent.Clear();
            links_sent.Clear();
            references_sent.Clear();
            springChars_sent.Clear();
            storeys_sent.Clear();

            // Removes the nodes of every element that the diff marked as changed or removed.
            axNodes.BulkDelete(affectedMeshedMembersIDs.ToArray());

            // These calls run after the bulk node deletion and before any drawing, so the stored
            // ids of the kept elements are refreshed against the model as it now stands.
            UpdateIDs(points_sent);
            UpdateIDs(lines_sent);
            UpdateIDs(meshSurfaces_sent);
            UpdateIDs(meshDomains_sent);
            UpdateIDs(meshEdges_sent);
            UpdateIDs(domains_sent);

            // References (slot 14) and spring characteristics (slot 15) are drawn before any
            // element.
            if (DA.GetDataList(14, references))
            {
              references_sent.AddRange(DrawReferences(references));
            }

            if (DA.GetDataList(15, springChars))
            {
              springChars_sent.AddRange(DrawSpringChars(springChars));
            }
            //ELEMENTS - Important order cannot be altered
            points_sent.AddRange(DrawPoints(points));
            // Only unmatched inputs are drawn here. Their results are appended to sent lists that
            // still hold the kept entries.
            meshSurfaces_sent.AddRange(DrawMeshSurfaces(meshSurfaces));
            meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
            meshEdges_sent.AddRange(DrawMeshEdges(meshEdges));
            domains_sent.AddRange(DrawDomains(domains));

            lines_sent.AddRange(DrawLines(lines));

            // Id collection runs once all geometry is in the model, first the indices and then the
            // UIDs.
            CollectPointIDs();
            CollectLineIDs();
            CollectMeshSurfaceIDs();
            CollectDomainIDs();

            CollectPointUIDs();
            CollectLineUIDs();
            CollectMeshSurfaceUIDs();
            CollectDomainUIDs();

            // Storeys (slot 17) and supports (slot 10) are drawn only after the element ids have
            // been collected.
            if (DA.GetDataList(17, storeys))
            {
              storeys_sent.AddRange(DrawStoreys(storeys));
            }

            // Define supports
            if (DA.GetDataList(10, supports))
            {
              supports_sent.AddRange(DrawSupports(supports));
            }

            // Load groups (slot 8) are filled before load cases (slot 7), and both before load
            // combinations (slot 9).
            if (DA.GetDataList(8, loadGroups))
            {
              lg_sent.AddRange(LoadGroupFill(loadGroups));
            }

            if (DA.GetDataList(7, loadCases))
            {
              lc_sent.AddRange(LoadFill(loadCases));
            }
            
            if (DA.GetDataList(9, loadCombinations))
            {
              lco_sent.AddRange(LoadCombinationFill(loadCombinations));
            }

            if (DA.GetDataList(11, diaphragms))
            {

              // Slot 11 feeds both rigid bodies and diaphragms: GetRigidBodies and GetDiaphragms
              // pick each kind out of the same list.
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

            // The review steps run unconditionally in this path, after every load and structural
            // object has been drawn.
            ReviewLoadCaseList();
            ReviewCSLists();
            ReviewXLAMLists();
            // Mesh settings (slot 16) come last, just before the optional node merge.
            if (DA.GetDataList(16, meshSettings))
            {
              meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettings));
            }

            // Merges nodes closer than 0.001 model units; the merge renumbers nodes, so the stored
            // node ids are rebuilt right after.
            if (axData.Value.checkDouble)
            {
              axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
              UpdateAllNodeIDs();
            }

            axModel.EndUpdate();

            // As after a full rebuild, the shared app data gets the sent state of this run.
            appData.points_sent = points_sent.ConvertAll(x => (Structs.AxisPoint)x);
            appData.lines_sent = lines_sent.ConvertAll(x => (Structs.AxisLine)x);
            appData.domains_sent = domains_sent.ConvertAll(x => (Structs.AxisDomain)x);

            // ConvertAll gives appData a separate list object, so clearing supports_sent in a
            // later run does not empty appData's list.
            appData.supports_sent = supports_sent.ConvertAll(x => x);

            // Each support kind is also stored as its own flat list.
            appData.nodalSupports_sent = supports_sent.SelectMany(x => x.nodalSupports).ToList();
            appData.lineSupports_sent = supports_sent.SelectMany(x => x.lineSupports).ToList();
            appData.surfaceSupports_sent = supports_sent.SelectMany(x => x.surfaceSupports).ToList();

            // These three are assigned by reference, unlike the lists above, so appData sees every
            // later change to them, including the Clear calls in the next run.
            appData.lc_sent = lc_sent;
            appData.lg_sent = lg_sent;
            appData.lco_sent = lco_sent;
          }
          else
          {
            // The full path deletes everything the sent lists record, optionally every other node
            // as well, then redraws from all inputs.
            sendOnlyChanges = false;

            axModel.BeginUpdate();

            // The AxisVM main form tab is switched before each group of operations, to match the
            // kind of object handled next.
            axApp.MainFormTab = EMainFormTab.mftElements;
            axApp.MainFormTab = EMainFormTab.MFT_LOAD;


            #region delete Data             
            // Load combinations are removed first, highest stored id first. Only the result of the
            // last Delete is kept in the variable.
            List<int> IDS_loadCombinations = new List<int>();
            foreach (Structs.AxLoadCombination lco in lco_sent)
            {
              IDS_loadCombinations.Add(lco.axisid);
            }
            IDS_loadCombinations.Sort();
            int int_loadCombinations = 0;
            for (int i = IDS_loadCombinations.Count - 1; i >= 0; i--)
              int_loadCombinations = axLoadCombinations.Delete(IDS_loadCombinations[i]);


            int int_WindCases = 0;
            // Wind cases are deleted only when wind load entries exist; the loop below has the
            // same null check.
            if (axWindLoad != null && axWindLoad.Count > 0)
              int_WindCases = axWindLoad.DeleteWindCases();
            int int_WindLoad = 0;
            // Wind load entries are deleted from the last index down to 0.
            if (axWindLoad != null)
              for (int i = axWindLoad.Count - 1; i >= 0; i--)
                int_WindLoad = axWindLoad.Delete(i);

            // Snow loads are taken off all load panels before the panels themselves are deleted.
            int int_snowLoad = axLoads.DeleteSnowLoadFromAllLoadPanels();
            
            // Load groups are deleted highest id first, after the combinations.
            List<int> IDS_loadgroups = new List<int>();
            foreach(Structs.AxLoadGroup lg in lg_sent)
            {
              IDS_loadgroups.Add(lg.axisid);
            }
            IDS_loadgroups.Sort();
            int int_loadGroups = 0;
            for (int i = IDS_loadgroups.Count - 1; i >= 0; i--)
              int_loadGroups = axLoadGroups.Delete(IDS_loadgroups[i]);

            // Loads and load cases are removed after combinations, wind, snow and groups, and
            // before load panels.
            DeleteLoadsAndLoadcases();
            
            // Here panels are deleted by their stored index lists, not through a UID lookup as in
            // the incremental path. Sorting and working from the end keeps the lower indices
            // valid.
            List<int> IDS_loadpanels = new List<int>();
            foreach (Structs.AxLoadPanel lp in lp_sent)
            {
              IDS_loadpanels.AddRange(lp.axisid);
            }
            IDS_loadpanels.Sort();
            int int_loadPanels = 0;
            for (int i = IDS_loadpanels.Count - 1; i >= 0; i--)
              int_loadPanels = axLoadPanels.Delete(IDS_loadpanels[i]);


            foreach (Structs.AxLoadCase lc in lc_sent)
              lc.axisid = -100;

            // Both the index list and the UID list of each panel are emptied.
            foreach (Structs.AxLoadPanel lp in lp_sent)
              {
                lp.axisid.Clear();
                lp.axisUID.Clear();
              }
            
            lg_sent.Clear();
            lc_sent.Clear();
            lco_sent.Clear();
            lp_sent.Clear();

            axApp.MainFormTab = EMainFormTab.mftElements;

            // Rigid bodies, edge connections and diaphragms are cleared only when at least one of
            // that kind was sent.
            if (rigidbodies_sent.Count > 0)
              axRigidBodies.Clear();

            if (edgeconnections_sent.Count > 0)
              axEdgeConnections.Clear();

            if (diaphragms_sent.Count > 0)
              axDiaphragms.Clear();


            List<int> IDS_references = new List<int>();
            foreach (Structs.AxReference r in references_sent)
            {
              IDS_references.Add(r.axisid);
            }

            IDS_references.Sort();
            for (int i = IDS_references.Count - 1; i >= 0; i--)
              axReferences.Delete(IDS_references[i]);

            List<int> IDS_springChars = new List<int>();
            foreach (Structs.AxSpringCharacteristics sc in springChars_sent)
            {
              IDS_springChars.Add(sc.axisid);
            }
            IDS_springChars.Sort();
            for (int i = IDS_springChars.Count - 1; i >= 0; i--)
              axSpringParams.Delete(IDS_springChars[i]);

            axLinkElements.Clear();

            List<int> IDS_storeys = new List<int>();
            foreach (Structs.AxStorey s in storeys_sent)
            {
              // Storeys are found by their z value rather than a stored id. Only results above 0
              // are collected, so an index of 0 or a negative result is never deleted.
              int idx = axStoreys.IndexOfZ(s.z);
              if (idx > 0)
                IDS_storeys.Add(idx);
            }

            IDS_storeys.Sort();
            for (int i = IDS_storeys.Count - 1; i >= 0; i--)
              axStoreys.Delete(IDS_storeys[i]);

            springChars_sent.Clear();
            rigidbodies_sent.Clear();
            edgeconnections_sent.Clear();
            diaphragms_sent.Clear();
            references_sent.Clear();
            links_sent.Clear();
            storeys_sent.Clear();
 
            axApp.MainFormTab = EMainFormTab.MFT_MESHING;
            // A negative result counts as an error code and is reported through the EDomainsError
            // mapping.
            int int_error_dom = axDomains.DeleteAllMeshes();

            if (int_error_dom < 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(int_error_dom), "Domain Mesh", "Mesh deletion failed on domains.");

            List<int> IDS_members = new List<int>();

            // Stored member ids above the current member count are skipped. Example: with 10
            // members and stored ids {3, 12}, only 3 is selected.
            int int_mCount = axMembers.Count;
            foreach (Structs.AxisMember l in lines_sent)
            {
              foreach (int id_mmbr in l.axisid_member)
              {
                if (id_mmbr > int_mCount)
                  continue;
                IDS_members.Add(id_mmbr);
              }
            }

            // A negative result is reported. Mesh deletion from the selected members runs only
            // when the result is positive.
            int int_error = axMembers.SelectArray(IDS_members.ToArray(), ELongBoolean.lbTrue, ELongBoolean.lbTrue);
            if (int_error < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(int_error), "Member Mesh", "Error during selecting members for deleting the mesh.");
            axModel.Refresh();


            // If deleting the mesh throws, the members are deselected and the model refreshed, and
            // no error is added.
            try
            {
              if (int_error > 0)
              {
                int int_error_mem = axMembers.DeleteMeshFromSelectedItems();
                if (int_error_mem < 0) AddError(Converter.GetErrorEnumMember<EMembersError>(int_error_mem), "Member Mesh", "Mesh deletion failed from member(s).");
              }
            }
            catch (Exception)
            {
              axMembers.SelectArray(IDS_members.ToArray(), ELongBoolean.lbFalse, ELongBoolean.lbTrue);
              axModel.Refresh();
            }

            // The supports of every bundle are gathered in one pass and deleted together from the
            // highest index down, as each deletion shifts those above it.
            {
              // Nodal supports are split by stiffness. Any positive component sends the ids to
              // axNodalSupports; all zero sends them to axNodesSupports. Example: z = 1000 with
              // every other component 0 goes to the first list.
              List<int> IDS_NodalSupports_le = new List<int>();
              List<int> IDS_NodesSupports_eq = new List<int>();
              foreach (Structs.AxisNodalSupport s_nod in supports_sent.SelectMany(x => x.nodalSupports))
              {
                if (s_nod.stiffness.x > 0 || s_nod.stiffness.y > 0 || s_nod.stiffness.z > 0 || s_nod.stiffness.xx > 0 || s_nod.stiffness.yy > 0 || s_nod.stiffness.zz > 0)
                  IDS_NodalSupports_le.AddRange(s_nod.axisid);
                else
                  IDS_NodesSupports_eq.AddRange(s_nod.axisid);
              }
              IDS_NodalSupports_le.Sort();
              IDS_NodesSupports_eq.Sort();

              int int_del_NS_le = 0;
              int int_del_NS_eq = 0;

              for (int i = IDS_NodalSupports_le.Count - 1; i >= 0; i--)
                int_del_NS_le = axNodalSupports.Delete(IDS_NodalSupports_le[i]);

              for (int i = IDS_NodesSupports_eq.Count - 1; i >= 0; i--)
                int_del_NS_eq = axNodesSupports.Delete(IDS_NodesSupports_eq[i]);

              // Line supports carry a single id each and are deleted highest first.
              List<int> IDS_lineSupports = new List<int>();
              foreach (Structs.AxisLineSupport s_line in supports_sent.SelectMany(x => x.lineSupports))
              {
                IDS_lineSupports.Add(s_line.axisid);
              }
              IDS_lineSupports.Sort();

              int int_del_LS = 0;
              for (int i = IDS_lineSupports.Count - 1; i >= 0; i--)
                int_del_LS = axLineSupports.Delete(IDS_lineSupports[i]);

              // Each surface support stores both surface and domain ids, and these are deleted
              // from separate collections.
              List<int> IDS_surfSupports = new List<int>();
              List<int> IDS_domSupports = new List<int>();
              foreach (Structs.AxisSurfaceSupport s_surf in supports_sent.SelectMany(x => x.surfaceSupports))
              {
                IDS_surfSupports.AddRange(s_surf.axisid_s);
                IDS_domSupports.AddRange(s_surf.axisid_d);
              }

              IDS_surfSupports.Sort();
              IDS_domSupports.Sort();

              int int_del_s_ss = 0;
              int int_del_s_ds = 0;

              for (int i = IDS_surfSupports.Count - 1; i >= 0; i--)
                int_del_s_ss = axSurfaceSupports.Delete(IDS_surfSupports[i]);

              for (int i = IDS_domSupports.Count - 1; i >= 0; i--)
                int_del_s_ds = axDomainSupports.Delete(IDS_domSupports[i]);
            }
            // Emptied because supports are redrawn from input 10 below.
            supports_sent.Clear();
            #endregion

            // Runs after meshes and supports are gone, and before the node ids of the sent
            // elements are gathered.
            UpdateIDsInMeshedMembers();

            #region collect IDs
            List<int> nodeIDs = new List<int>();

            // Important order cannot be altered
            foreach (Structs.AxisMember p in points_sent)
              nodeIDs.AddRange(p.axisid_point);

            foreach (Structs.AxisMember l in lines_sent)
              nodeIDs.AddRange(l.axisid_point);

            foreach (Structs.AxisMember m in meshSurfaces_sent)
              nodeIDs.AddRange(m.axisid_point);

            foreach (Structs.AxisMember m in meshDomains_sent)
              nodeIDs.AddRange(m.axisid_point);

            foreach (Structs.AxisMember m in meshEdges_sent)
              nodeIDs.AddRange(m.axisid_point);

            foreach (Structs.AxisMember d in domains_sent)
              nodeIDs.AddRange(d.axisid_point);

            // The mesh settings list is emptied only in this path. The incremental path appends to
            // it without clearing.
            meshSettings_sent.Clear();

            axApp.MainFormTab = EMainFormTab.mftElements;
            // Removes every node recorded for any element sent before.
            axNodes.BulkDelete(nodeIDs.ToArray());

            // Delete all nodes in current model
            if (removeAllNodes && axNodes.Count > 0)
            {
              // Selecting all nodes means this also deletes nodes that were not drawn by this
              // component.
              axNodes.SelectAll(ELongBoolean.lbTrue);
              axNodes.DeleteSelected();
            }

            // Important order cannot be altered
            ClearIDs(points_sent);
            ClearIDs(lines_sent);
            ClearIDs(meshSurfaces_sent);
            ClearIDs(meshDomains_sent);
            ClearIDs(meshEdges_sent);
            ClearIDs(domains_sent);

            // Important order cannot be altered
            ClearUIDs(points_sent);
            ClearUIDs(lines_sent);
            ClearUIDs(meshSurfaces_sent);
            ClearUIDs(meshDomains_sent);
            ClearUIDs(meshEdges_sent);
            ClearUIDs(domains_sent);

            // Important order cannot be altered
            points_sent.Clear();
            lines_sent.Clear();
            meshSurfaces_sent.Clear();
            meshDomains_sent.Clear();
            meshEdges_sent.Clear();
            domains_sent.Clear();

            // Fresh input lists for the drawing phase, since the lists used for deletion above
            // came from the sent state.
            List<AxisPoint> points = new List<AxisPoint>();
            List<AxisLine> lines = new List<AxisLine>();
            List<AxisMesh> meshSurfaces = new List<AxisMesh>();
            List<AxisMesh> meshDomains = new List<AxisMesh>();
            List<AxisMesh> meshEdges = new List<AxisMesh>();
            List<AxisDomain> domains = new List<AxisDomain>();
            List<AxLoadGroup> loadGroups = new List<AxLoadGroup>();
            List<AxLoadCase> loadCases = new List<AxLoadCase>();
            List<AxLoadCombination> loadCombinations = new List<AxLoadCombination>();
            List<AxisSupports> supports = new List<AxisSupports>();
            List<AxRigidBody> rigidbodies = new List<AxRigidBody>();
            List<AxEdgeConnection> edgeconnections = new List<AxEdgeConnection>();
            List<AxDiaphragm> diaphragms = new List<AxDiaphragm>();
            List<AxReference> references = new List<AxReference>();
            List<AxLink> links = new List<AxLink>();
            List<AxSpringCharacteristics> springChars = new List<AxSpringCharacteristics>();
            List<AxMeshSettings> meshSettings = new List<AxMeshSettings>();
            List<AxStorey> storeys = new List<AxStorey>();

            #endregion Collect IDs

            #region draw elements

            // As in the incremental path, references and spring characteristics are drawn before
            // any element.
            if (DA.GetDataList(14, references))
            {
              references_sent.AddRange(DrawReferences(references));
            }

            if (DA.GetDataList(15, springChars))
            {
              springChars_sent.AddRange(DrawSpringChars(springChars));
            }

            // Important order cannot be altered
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
              meshDomains_sent.AddRange(DrawMeshDomains(meshDomains));
            }

            if (DA.GetDataList(6, domains))
            {
              domains_sent.AddRange(DrawDomains(domains));
            }
            // In both paths, lines are drawn after all other element kinds.
            if (DA.GetDataList(2, lines))
            {
              lines_sent.AddRange(DrawLines(lines));
            }

            // Ids and then UIDs are collected once all elements exist, before storeys and supports
            // are drawn.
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

            // Define supports
            if (DA.GetDataList(10, supports))
            {
              supports_sent.AddRange(DrawSupports(supports));
            }

            // Load groups, cases and combinations are filled in the same order as in the
            // incremental path.
            axApp.MainFormTab = EMainFormTab.MFT_LOAD;

            if (DA.GetDataList(8, loadGroups))
            {
              lg_sent.AddRange(LoadGroupFill(loadGroups));
            }
            
            if (DA.GetDataList(7, loadCases))
            {
              lc_sent.AddRange(LoadFill(loadCases));
            }
            
            if (DA.GetDataList(9, loadCombinations))
            {
              lco_sent.AddRange(LoadCombinationFill(loadCombinations));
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

            // Unlike in the incremental path, the load case review runs only when at least one
            // load case came in.
            if (loadCases.Count > 0)
            {
              axApp.MainFormTab = EMainFormTab.MFT_LOAD;
              ReviewLoadCaseList();
            }

            axApp.MainFormTab = EMainFormTab.mftElements;

            ReviewCSLists();
            ReviewXLAMLists();

            #endregion

            #region intersect line
            // Crosses all lines in the model, not just the sent ones. On success, each sent line's
            // line and node ids are rebuilt from its member UIDs, the only ids left untouched.
            if (axData.Value.intersectLines)
            {
              CollectAllLineUIDs();
              CollectAllLineIDs();
              try
              {
                axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY;
                var error = axLines.CrossLines(lineIDsAll.ToArray());
                if (error < 0) AddError(Converter.GetErrorEnumMember<ELineError>(error), "Cross lines", "Intersect Lines command failed.");
                else
                {
                  foreach (Structs.AxisLine l in lines_sent)
                  {
                    l.ClearPointIDs();
                    l.ClearPointUIDs();
                    l.ClearLineIDs();
                    l.ClearLineUIDs();

                    l.ClearMemberIDs();
                    foreach (int uid in l.axisUID_member)
                    {
                      // A negative index means the member no longer exists, so its UID is skipped.
                      int id_mem = axMembers.get_IndexOfUID(uid);
                      if (id_mem < 0) continue;

                      l.axisid_member.Add(id_mem);
                      Array lineIDs = null;
                      // GetLines fills a COM Array with the member's line indices. Each line adds
                      // its start and end node, so a member made of 3 lines adds 6 point ids, and
                      // shared nodes appear twice.
                      axMembers.Item[id_mem].GetLines(ref lineIDs);
                      foreach (int id in lineIDs)
                      {
                        l.axisid_line.Add(id);
                        l.axisUID_line.Add(axLines.get_UID(id));

                        int id_point1 = axLines.Item[id].StartNode;
                        int uid_point1 = axNodes.get_UID(id_point1);
                        int id_point2 = axLines.Item[id].EndNode;
                        int uid_point2 = axNodes.get_UID(id_point2);

                        l.axisid_point.Add(id_point1);
                        l.axisUID_point.Add(uid_point1);

                        l.axisid_point.Add(id_point2);
                        l.axisUID_point.Add(uid_point2);
                      }
                    }
                  }
                  // The stored node ids of the other element kinds are refreshed after the
                  // crossing too.
                  UpdateNodeIDs(points_sent);
                  UpdateNodeIDs(meshEdges_sent);
                  UpdateNodeIDs(meshSurfaces_sent);
                  UpdateNodeIDs(meshDomains_sent);
                  UpdateNodeIDs(domains_sent);
                }
              }
              catch (Exception)
              {
                // Any COM exception during crossing or id rebuilding lands here. It is reported
                // and the run carries on.
                AddError(null, "", "AXISVM COM exception during the execution of Intersect Lines command.\nRestart AXISVM via AXISVM Settings component's NEW input.\n");
              }

            }
            #endregion

            // Mesh settings are applied after line crossing and before the node merge.
            if (DA.GetDataList(16, meshSettings))
            {
              axApp.MainFormTab = EMainFormTab.MFT_MESHING;
              meshSettings_sent.AddRange(DrawMeshOnMembersDomains(meshSettings));
            }


            // Uses the same 0.001 merge tolerance as the incremental path, but here an exception
            // is caught and its message added to the error list.
            if (axData.Value.checkDouble)
            {
              axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY;
              try
              {
                axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                UpdateAllNodeIDs();
              }
              catch (Exception ex)
              {
                string strMsg = ex.Message;
                AddError(null, "", "Note: Check Double feature returned an exception: " + strMsg + "\n");
              }
            }

            axApp.MainFormTab = EMainFormTab.mftElements;

            // Called again, because the merge and crossing above can change the ids of meshed
            // members.
            UpdateIDsInMeshedMembers();

            // The load tab is shown at the end only if some incoming load case has at least one
            // load entry, and the first such case ends the search. Example: case 1 is empty and
            // case 2 has one NL entry, so the sum is 1 and the load tab is shown.
            if (loadCases.Count > 0)
            {
              for(int i = 0; i < loadCases.Count; i++)
              {
                Structs.AxLoadCase lc_loop = loadCases[i].Value;

                if (lc_loop.NL.Count + lc_loop.CLL.Count + lc_loop.DLL.Count
                  + lc_loop.SW.Count + lc_loop.DSL.Count + lc_loop.DDL.Count + lc_loop.DAL.Count + lc_loop.DFL.Count + lc_loop.DCL.Count
                  + lc_loop.TL.Count + lc_loop.SL.Count + lc_loop.WL.Count + lc_loop.SD.Count + lc_loop.PCL.Count + lc_loop.PAL.Count
                  + lc_loop.PPLL.Count + lc_loop.DPLL.Count > 0)
                {
                  axApp.MainFormTab = EMainFormTab.MFT_LOAD;
                  break;
                }
              }
            }

            // The model is saved only when a path is set, and the save happens before EndUpdate. A
            // result of lbFalse is reported.
            if (appData.ModelFilePath != null && appData.ModelFilePath != "")
            {
              var saveResult = axModel.SaveToFile(appData.ModelFilePath, ELongBoolean.lbTrue);
              if (saveResult == ELongBoolean.lbFalse)
                AddError(null, "Save model", "Model could not be saved to " + appData.ModelFilePath + ".");
            }

            axModel.EndUpdate();

            // The same hand-over to appData as at the end of the incremental path.
            appData.points_sent = points_sent.ConvertAll(x => (Structs.AxisPoint)x);
            appData.lines_sent = lines_sent.ConvertAll(x => (Structs.AxisLine)x);
            appData.domains_sent = domains_sent.ConvertAll(x => (Structs.AxisDomain)x);

            appData.supports_sent = supports_sent.ConvertAll(x => x);

            appData.nodalSupports_sent = supports_sent.SelectMany(x => x.nodalSupports).ToList();
            appData.lineSupports_sent = supports_sent.SelectMany(x => x.lineSupports).ToList();
            appData.surfaceSupports_sent = supports_sent.SelectMany(x => x.surfaceSupports).ToList();

            appData.lc_sent = lc_sent;
            appData.lg_sent = lg_sent;
            appData.lco_sent = lco_sent;
          }

        }
      }
    }
  }  
}
