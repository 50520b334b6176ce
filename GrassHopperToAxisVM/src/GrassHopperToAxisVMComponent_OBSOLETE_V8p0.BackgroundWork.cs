using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Types;
using Rhino;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
		/// <summary>
		/// Background worker body that pushes the Grasshopper model into the running AxisVM
		/// instance. It either resends only the geometry, sends only the changes, or deletes
		/// everything sent before and rebuilds it. The whole run holds AxCatalogTools.SyncRoot, so
		/// every other user of that lock waits until the transfer, the ID bookkeeping and the file
		/// save are finished.
		/// </summary>
		public void Bw1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		    lock (AxCatalogTools.SyncRoot)
			{
				// Errors from earlier runs are discarded here, so errorList only ever reports the
				// current transfer.
				errorList.Clear();
				// Let´s get the data of the arriving wrapper (first input receives wrappers)
				IGH_DataAccess DA = (IGH_DataAccess)e.Argument;
				AxisData newAxisDataWrapper = new AxisData();
				// The return value is ignored. If input 0 has no data, newAxisDataWrapper stays a
				// default AxisData and its Value is read directly further down.
				if (!DA.GetData(0, ref newAxisDataWrapper))
        		{
        		}
				// Conditions that Are used to trigger new Initialize
				bool isReferenceWrapperNull = axisDataRef == null && newAxisDataWrapper?.Value == null;
				// When both the stored reference and the incoming value are null, they count as
				// equal. When exactly one side is null, they count as different. These flags
				// together decide whether a re-initialize is requested.
				bool isReferenceWrapperNotNull = axisDataRef != null && newAxisDataWrapper?.Value != null;
				bool isReferenceWrapperAppDataNull = axisDataRef?.appData == null && newAxisDataWrapper?.Value?.appData == null;
				bool isReferenceWrapperAppDataNotNull = axisDataRef?.appData != null && newAxisDataWrapper?.Value?.appData != null;
				bool isRefWrapperPathNull = axisDataRef?.filePath == null && newAxisDataWrapper?.Value?.filePath == null;
				// The app data counts as unchanged when both wrappers are null, when both appData
				// are null, or when both are present and ShallowEquals holds.
				bool isAppDataEqual = isReferenceWrapperNull || (isReferenceWrapperNotNull && (isReferenceWrapperAppDataNull || (isReferenceWrapperAppDataNotNull == true && axisDataRef.appData.ShallowEquals(newAxisDataWrapper.Value.appData) == true)));
				// This is true when the stored appData already holds an axApp and the incoming
				// appData is missing or differs shallowly from it. Further down it decides whether
				// the owned instance may be quit and whether the settings component's surrogate
				// appData is used.
				bool isRefWrapperAppdataAxAppAssigned = axisDataRef?.appData?.axApp != null && (newAxisDataWrapper?.Value?.appData == null || (newAxisDataWrapper.Value.appData != null && !newAxisDataWrapper.Value.appData.ShallowEquals(axisDataRef.appData)));
				// This is true only when no AxisVM application has been recorded yet but the
				// incoming data brings one.
				bool isRefWrapperAppDataAxNull = axisDataRef?.appData?.axApp == null && newAxisDataWrapper?.Value?.appData?.axApp != null;
				// File paths are compared with string Equals. Two null paths count as equal, but
				// one null path against one set path counts as a change.
				bool isFilePathEqual = isReferenceWrapperNull || (isReferenceWrapperNotNull && (isRefWrapperPathNull || (axisDataRef.filePath != null && newAxisDataWrapper.Value.filePath != null && axisDataRef.filePath.Equals(newAxisDataWrapper.Value.filePath))));

				// Setting part for new Initialize
				if (!(isAppDataEqual && isFilePathEqual) && newAxisDataWrapper?.Value != null)
				{
					initializeOnRequest = true; // Marks that the first Grasshopper component with AxisVMData passed output object
					// A clone is stored rather than the incoming reference. The later comparison
					// then runs against a snapshot that the save step cannot alter.
					axisDataRef = newAxisDataWrapper?.Value?.Clone(); // Clones the AxisData because AppData object might be changed after the save operation
				}
				// AxisData new file check
				bool isNew = newAxisDataWrapper.Value.isNew; // Used for resetting the AxisVM model instance
				bool deleteAllNodes = newAxisDataWrapper.Value.removeAllNodes; // Used for resetting the AxisVM model instance
				// A model that is not new forces initializeOnRequest to true, so the Initialize
				// branch below runs only when isNew is true.
				if (!isNew) initializeOnRequest = true; // If model is not new, i.e. not in Init mode, model component is updated directly when it gets created.
				if (initializeOnRequest && isNew) // Checks the flag whether Initialize button is pressed during the session
				{// Sets up the AxisVM connection by checking existing instances, app data (previous settings), updating the dropdownns, input values and setup of display settings
					// Grasshopper only quits an AxisVM instance it opened itself, and only when a
					// new axApp is arriving or the file path is unchanged without an assigned
					// axApp. BringToFront comes before Quit, so any dialog raised by Quit can be
					// seen.
					if (axApp != null && ownedAxApp == true && (isRefWrapperAppDataAxNull || isFilePathEqual && !isRefWrapperAppdataAxAppAssigned)) // Closes the AxisVM if it is owned by Grasshopper
					{
						try
						{
							axApp.BringToFront();
							axApp.Quit();
						}
						catch (Exception)
						{
							// The COM connection may already be gone at this point. The error is
							// recorded, and axApp is still set to null below, so the next run
							// starts from scratch.
							AddError(null, "AXISVM", "Note: (Re)opening of AXISVM may has been failed. COM connection may has been lost. \nTrigger the AXISVM Settings component by setting the Start input to False then back to True again.", "");
						}
						axApp = null;
					}
					Structs.AxisAppData appData = null;
					// The settings component's own appData stands in only when the incoming data
					// has none and the connection is still alive. Otherwise the incoming appData
					// is used and Grasshopper no longer owns the instance.
					if (newAxisDataWrapper.Value.appData == null && axApp != null && !isRefWrapperAppdataAxAppAssigned) appData = this.appData; // Captures surrogate AppData from the settings component 
					else { appData = newAxisDataWrapper.Value.appData; ownedAxApp = false; } // Captures AppData from the incoming AxisData
					bool youShouldNotBeHere = Initialize(newAxisDataWrapper.Value, appData); // Creates a ready to use AxisVM instance
					// Resetting the flag stops every later solve from starting yet another AxisVM
					// instance.
					initializeOnRequest = false; // After setup, sets the flag to false to prevent continuous/repeated creation of new instances
					if (axApp != null) axApp.Visible = ELongBoolean.lbTrue; // After initialize, AxisVM is visible
				}
				else if (!isNew) return; // If none of the above is true, no action needed 
				// A failed Initialize, or a quit instance, leaves axApp null, and nothing can be
				// sent.
				if (axApp == null) return; // Returns if no instance found
				if (!loaded) { AddError(null, "", "Data transfer is not possible. Model saving or loading process is failed or cancelled. Review and update the file path input and/or axApp input of the AXISVM Settings component.", ""); return; } // Return if the model is not loaded in Grasshopper/Model is not ready
				ELongBoolean isVisible;
				// Reading Visible is a cheap COM probe. If it throws, the AxisVM process has gone
				// away, the reference is dropped and the transfer is abandoned.
				try { isVisible = axApp.Visible; }
				catch (Exception)
				{
					axApp = null;
					return;
				}
				if (newAxisDataWrapper.Value.ndc != null)
                {
					// The national design code is set before any entity is created. Loads and
					// materials sent later then use the chosen code.
					axModel.Settings.NationalDesignCode = newAxisDataWrapper.Value.ndc.t;
					axModel.Refresh();
                }
				// Send part  
				bool justPoints = newAxisDataWrapper.Value.justPoints;
				// Geometry-only mode. The _JP draw methods receive the node IDs of the previous
				// send as arrays and nothing structural is touched. Inputs 1 to 6 are points,
				// lines, mesh edges, mesh surfaces, mesh domains and domains.
				if (justPoints == true) // Only the geometry is sent
				{ // It consists of preparation part and drawing calls
					List<int> pointIDs = points_sent.SelectMany(pointMember => pointMember.axisid_point).ToList(); 
					List<int> lineIDs = lines_sent.SelectMany(lineMember => lineMember.axisid_point).ToList(); 
					List<int> meshSurfaceIDs = meshSurfaces_sent.SelectMany(meshSurfaceMember => meshSurfaceMember.axisid_point).ToList(); 
					List<int> meshDomainIDs = meshDomains_sent.SelectMany(meshDomainMember => meshDomainMember.axisid_point).ToList(); 
					List<int> meshEdgeIDs = meshEdges_sent.SelectMany(meshEdgeMember => meshEdgeMember.axisid_point).ToList();
					List<int> domainIDs = domains_sent.SelectMany(domainMember => domainMember.axisid_point).ToList();

					List<AxisPoint> newPoints = new List<AxisPoint>();
					List<AxisLine> newLines = new List<AxisLine>();
					List<AxisMesh> newMeshSurfaces = new List<AxisMesh>();
					List<AxisMesh> newMeshDomains = new List<AxisMesh>();
					List<AxisMesh> newMeshEdges = new List<AxisMesh>();
					List<AxisDomain> newDomains = new List<AxisDomain>();

					// BeginUpdate and EndUpdate bracket the batch of COM calls. An exception
					// between them skips EndUpdate.
					axModel.BeginUpdate();
					if (DA.GetDataList(1, newPoints))
					{
						DrawPoints_JP(newPoints, pointIDs.ToArray());
					}
					if (DA.GetDataList(2, newLines))
					{
						DrawLines_JP(newLines, lineIDs.ToArray());
					}
					if (DA.GetDataList(3, newMeshEdges))
					{
						DrawMeshEdges_JP(newMeshEdges, meshEdgeIDs.ToArray());
					}
					if (DA.GetDataList(4, newMeshSurfaces))
					{
						DrawMeshSurfaces_JP(newMeshSurfaces, meshSurfaceIDs.ToArray());
					}
					if (DA.GetDataList(5, newMeshDomains))
					{
						DrawMeshDomains_JP(newMeshDomains, meshDomainIDs.ToArray());
					}
					if (DA.GetDataList(6, newDomains))
					{
						DrawDomains_JP(newDomains, domainIDs.ToArray());
					}
					axModel.EndUpdate();
				}
				else
                { // Model parts with structural aspect like loadpanels and thin members need some part/surface initialization
					// Incremental mode. Entities whose geometry equals what was sent before are
					// kept. Geometry that changed has its nodes deleted and is redrawn. All loads,
					// supports and auxiliary entities are always deleted and resent.
					if (newAxisDataWrapper.Value.sendOnlyChanges)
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

						// Struct lists that are used to have entities separated by state in a certain moment
						List<int> pointIDsToClear = new List<int>();

						List<Structs.AxisMember> pointsChanged = new List<Structs.AxisMember>();
						List<Structs.AxisMember> lineGeomChanged = new List<Structs.AxisMember>();
						List<Structs.AxisMember> meshSurfacesGeomChanged = new List<Structs.AxisMember>();
						List<Structs.AxisMember> meshDomainsGeomChanged = new List<Structs.AxisMember>();
						List<Structs.AxisMember> meshEdgesGeomChanged = new List<Structs.AxisMember>();
						List<Structs.AxisMember> domainsChanged = new List<Structs.AxisMember>();

						List<AxisPoint> newPoints = new List<AxisPoint>();
						List<AxisLine> newLines = new List<AxisLine>();
						List<AxisMesh> newMeshSurfaces = new List<AxisMesh>();
						List<AxisMesh> newMeshDomains = new List<AxisMesh>();
						List<AxisMesh> newMeshEdges = new List<AxisMesh>();
						List<AxisDomain> newDomains = new List<AxisDomain>();
                        List<AxLoadCase> newLoadCases = new List<AxLoadCase>();
						List<AxLoadGroup> newLoadGroups = new List<AxLoadGroup>();
						List<AxLoadCombination> newLoadCombination = new List<AxLoadCombination>();
						List<AxLoadPanel> newLoadPanels = new List<AxLoadPanel>();
						List<AxisSupports> newSupports = new List<AxisSupports>();
						List<AxRigidBody> newRigidBodies = new List<AxRigidBody>();
						List<AxEdgeConnection> newEdgeConnections = new List<AxEdgeConnection>();
						List<AxDiaphragm> newDiaphragms = new List<AxDiaphragm>();
						List<AxReference> newReferences = new List<AxReference>();
						List<AxLink> newLinks = new List<AxLink>();
						List<AxSpringCharacteristics> newSpringChars = new List<AxSpringCharacteristics>();
						List<AxMeshSettings> newMeshSettings = new List<AxMeshSettings>();
						List<AxStorey> newStoreys = new List<AxStorey>();

						List<AxisPoint> pointsUnchanged = new List<AxisPoint>();
						List<AxisLine> lineUnchanged = new List<AxisLine>();
						List<AxisMesh> meshSurfacesUnchanged = new List<AxisMesh>();
						List<AxisMesh> meshDomainsUnchanged = new List<AxisMesh>();
						List<AxisMesh> meshEdgesUnchanged = new List<AxisMesh>();
						List<AxisDomain> domainsUnchanged = new List<AxisDomain>();

						List<AxLoadCase> loadCasesUnchanged = new List<AxLoadCase>();
						List<AxLoadGroup> loadGroupsUnchanged = new List<AxLoadGroup>();
						List<AxLoadCombination> loadCombinationUnchanged = new List<AxLoadCombination>();
						List<AxLoadPanel> loadPanelsUnchanged = new List<AxLoadPanel>();
						List<AxisSupports> supportsUnchanged = new List<AxisSupports>();
						List<AxRigidBody> rigidBodiesUnchanged = new List<AxRigidBody>();
						List<AxEdgeConnection> edgeConnectionsUnchanged = new List<AxEdgeConnection>();
						List<AxDiaphragm> diaphragmsUnchanged = new List<AxDiaphragm>();
						List<AxReference> referencesUnchanged = new List<AxReference>();
						List<AxLink> linksUnchanged = new List<AxLink>();
						List<AxSpringCharacteristics> springCharsUnchanged = new List<AxSpringCharacteristics>();
						List<AxMeshSettings> meshSettingsUnchanged = new List<AxMeshSettings>();
						List<AxStorey> storeysUnchanged = new List<AxStorey>();

						// Let's see what has changed to minimize the changes in the model.
						if (DA.GetDataList(1, newPoints)) { }
						if (DA.GetDataList(2, newLines)) { }
						if (DA.GetDataList(3, newMeshEdges)) { }
						if (DA.GetDataList(4, newMeshSurfaces)) { }
						if (DA.GetDataList(5, newMeshDomains)) { }
						if (DA.GetDataList(6, newDomains)) { }
						foreach (AxisPoint point in newPoints)

						{ // If new object collection is not included in the old sent model part skip to pass the object
							// An incoming point counts as unchanged when any previously sent point
							// Equals its Value. Unchanged points are taken out of newPoints
							// further down, so they are not drawn again.
							if (points_sent.FindAll(x => x.Equals(point.Value)).Count == 0) continue;
							else pointsUnchanged.Add(point);
						}
						foreach (Structs.AxisPoint sentPoint in points_sent)

						{ // If incoming unchanged point is not find in the old collection, it must be changed, remove from old collection. 
							// The reverse pass uses Equals, as for domains. A sent point with no equal
							// among the incoming points is stale: its nodes are queued for
							// deletion and it is dropped from points_sent.
							if (newPoints.FindAll(x => x.Value.Equals(sentPoint)).Count == 0)
							{
								pointsChanged.Add(sentPoint);
								pointIDsToClear.AddRange(sentPoint.axisid_point);
							}
						}
						// Removals happen only after both passes, because changing the lists while
						// iterating them would throw.
						points_sent.RemoveAll(x => pointsChanged.Contains(x));
						newPoints.RemoveAll(x => pointsUnchanged.Contains(x));

						foreach (AxisLine line in newLines)

						{ // If new object collection is not included in the old sent model part skip to pass the object
							if (lines_sent.FindAll(x => x.Equals(line.Value)).Count == 0) continue;
							else lineUnchanged.Add(line);
						}
						foreach (Structs.AxisLine sentLine in lines_sent)

						{ // If incoming unchanged line is not find in the old collection, it must be changed, remove from old collection. 
							if (newLines.FindAll(x => x.Value.GeometryEquals(sentLine)).Count == 0)
							{
								lineGeomChanged.Add(sentLine);
								pointIDsToClear.AddRange(sentLine.axisid_point);
							}
						}
						lines_sent.RemoveAll(x => lineGeomChanged.Contains(x));
						newLines.RemoveAll(x => lineUnchanged.Contains(x));

						foreach (AxisMesh meshSurface in newMeshSurfaces)
						{ // If new object collection is not included in the old sent model part skip to pass the object
							if (meshSurfaces_sent.FindAll(x => x.Equals(meshSurface.Value)).Count == 0) continue;
							else meshSurfacesUnchanged.Add(meshSurface);
						}
						foreach (Structs.AxisMesh sentMeshSurface in meshSurfaces_sent)
						{ // If incoming unchanged line is not find in the old collection, it must be changed, remove from old collection. 
							if (newMeshSurfaces.FindAll(x => x.Value.GeometryEquals(sentMeshSurface)).Count == 0)
							{
								meshSurfacesGeomChanged.Add(sentMeshSurface);
								pointIDsToClear.AddRange(sentMeshSurface.axisid_point);
							}
						}
						meshSurfaces_sent.RemoveAll(x => meshSurfacesGeomChanged.Contains(x));
						newMeshSurfaces.RemoveAll(x => meshSurfacesUnchanged.Contains(x));

						foreach (AxisMesh meshDomain in newMeshDomains)
						{ // If new object collection is not included in the old sent model part skip to pass the object
							if (meshDomains_sent.FindAll(x => x.Equals(meshDomain.Value)).Count == 0) continue;
							else meshDomainsUnchanged.Add(meshDomain);
						}
						foreach (Structs.AxisMesh sentMeshDomain in meshDomains_sent)
						{ // If incoming unchanged line is not find in the old collection, it must be changed, remove from old collection. 
							if (newMeshDomains.FindAll(x => x.Value.GeometryEquals(sentMeshDomain)).Count == 0)
							{
								meshDomainsGeomChanged.Add(sentMeshDomain);
								pointIDsToClear.AddRange(sentMeshDomain.axisid_point);
							}
						}
						meshDomains_sent.RemoveAll(x => meshDomainsGeomChanged.Contains(x));
						newMeshDomains.RemoveAll(x => meshDomainsUnchanged.Contains(x));

						foreach (AxisMesh meshEdge in newMeshEdges)
						{ // If new object collection is not included in the old sent model part skip to pass the object
							if (meshEdges_sent.FindAll(x => x.Equals(meshEdge.Value)).Count == 0) continue;
							else meshEdgesUnchanged.Add(meshEdge);
						}
						foreach (Structs.AxisMesh sentMeshEdges in meshEdges_sent)
						{ // If incoming unchanged line is not find in the old collection, it must be changed, remove from old collection. 
							if (newMeshEdges.FindAll(x => x.Value.GeometryEquals(sentMeshEdges)).Count == 0)
							{
								meshEdgesGeomChanged.Add(sentMeshEdges);
								pointIDsToClear.AddRange(sentMeshEdges.axisid_point);
							}
						}
						meshEdges_sent.RemoveAll(x => meshEdgesGeomChanged.Contains(x));
						newMeshEdges.RemoveAll(x => meshEdgesUnchanged.Contains(x));

						foreach (AxisDomain domain in newDomains)
						{ // If new object collection is not included in the old sent model part skip to pass the object
							if (domains_sent.FindAll(x => x.Equals(domain.Value)).Count == 0) continue;
							else domainsUnchanged.Add(domain);
						}
						foreach (Structs.AxisDomain sentDomain in domains_sent)
						{ // If incoming unchanged line is not find in the old collection, it must be changed, remove from old collection. 
							// Domains are matched here with Equals instead of GeometryEquals,
							// unlike the other kinds of geometry.
							if (newDomains.FindAll(x => x.Value.Equals(sentDomain)).Count == 0)
							{
								domainsChanged.Add(sentDomain);
								pointIDsToClear.AddRange(sentDomain.axisid_point);
							}
						}
						domains_sent.RemoveAll(x => domainsChanged.Contains(x));
						newDomains.RemoveAll(x => domainsUnchanged.Contains(x));

						// Everything in the send modelparts is forwared towards process

						axModel.BeginUpdate(); // To prevent irrelevant dialog boxes
						// Release old entities so that the issues with maximal counts of entities are prevented.
						// Supports, load groups and combinations go from the highest ID down, so the IDs still to be deleted stay valid.
						foreach (int id in supports_sent.SelectMany(r => r.nodalSupports).SelectMany(n => n.axisid).OrderByDescending(x => x)) { axNodalSupports.Delete(id); }
						foreach (int id in supports_sent.SelectMany(r => r.lineSupports).Select(l => l.axisid).OrderByDescending(x => x)) { axLineSupports.Delete(id); }
						foreach (int id in supports_sent.SelectMany(r => r.surfaceSupports).SelectMany(s => s.axisid_s).OrderByDescending(x => x)) { axSurfaceSupports.Delete(id); }
						foreach (int id in supports_sent.SelectMany(r => r.surfaceSupports).SelectMany(s => s.axisid_d).OrderByDescending(x => x)) { axDomainSupports.Delete(id); }
						supports_sent.Clear();

						DeleteLoadsAndLoadcases();
						// Load panels are deleted through their UID, because their indices shift
						// as earlier ones are deleted. IDs set to -111 and -100 mark load groups,
						// combinations and cases that no longer exist in AxisVM.
						foreach (Structs.AxLoadPanel lp in lp_sent)
							foreach (int uid in lp.axisUID) axLoadPanels.Delete(axLoadPanels.get_IndexOfUID(uid));
						foreach (Structs.AxLoadGroup lg in lg_sent.OrderByDescending(x => x.axisid).ToList())
						{ ((IAxisVMLoadGroups)axLoadGroups).Delete(lg.axisid); lg.axisid = -111; }
						foreach (Structs.AxLoadCombination lco in lco_sent.OrderByDescending(x => x.axisid).ToList())
						{ ((IAxisVMLoadCombinations)axLoadCombinations).Delete(lco.axisid); lco.axisid = -111; }
						foreach (Structs.AxLoadCase lc in lc_sent) lc.axisid = -100;
						foreach (Structs.AxLoadPanel lp in lp_sent) lp.axisid.Clear();
						lg_sent.Clear(); lc_sent.Clear(); lco_sent.Clear(); lp_sent.Clear(); //Load related struct objects list clean 

						// Clear empties the whole AxisVM collection, so it removes entities
						// Grasshopper did not send as well. The loop only makes this depend on
						// something having been sent.
						foreach (Structs.AxRigidBody rb in rigidbodies_sent) axRigidBodies.Clear();
						foreach (Structs.AxEdgeConnection ec in edgeconnections_sent) axEdgeConnections.Clear();
						foreach (Structs.AxDiaphragm d in diaphragms_sent) axDiaphragms.Clear();

						List<int> deleteReferenceIDs = new List<int>();
						foreach (Structs.AxReference r in references_sent)
						{
							deleteReferenceIDs.Add(r.axisid);
						}
						// IDs are deleted from highest to lowest. Deleting a lower ID renumbers
						// every higher entry, so the remaining stored IDs would then point to the
						// wrong entities. For example, with stored IDs 2 and 5, deleting 2 first
						// would turn 5 into 4.
						deleteReferenceIDs.Sort();
						for (int i = deleteReferenceIDs.Count - 1; i >= 0; i--) axReferences.Delete(deleteReferenceIDs[i]);

						List<int> deleteSpringCharIDs = new List<int>();
						foreach (Structs.AxSpringCharacteristics sp in springChars_sent)
						{
							deleteSpringCharIDs.Add(sp.axisid);
						}
						deleteSpringCharIDs.Sort();
						for (int i = deleteSpringCharIDs.Count - 1; i >= 0; i--) axSpringParams.Delete(deleteSpringCharIDs[i]);

						axLinkElements.Clear();

						List<int> deleteStoreysIDs = new List<int>();
						foreach (Structs.AxStorey st in storeys_sent) deleteStoreysIDs.Add(st.axisid);
						deleteStoreysIDs.Sort();
						for (int i = deleteStoreysIDs.Count - 1; i >= 0; i--) axStoreys.Delete(deleteStoreysIDs[i]);

						rigidbodies_sent.Clear();
						edgeconnections_sent.Clear();
						diaphragms_sent.Clear();
						references_sent.Clear();
						links_sent.Clear();
						references_sent.Clear();
						springChars_sent.Clear();
						storeys_sent.Clear();

						// The node deletion runs after all dependent entities are gone. UpdateIDs
						// then refreshes the stored IDs of the kept geometry, because the deletion
						// renumbers the remaining nodes.
						axNodes.BulkDelete(pointIDsToClear.ToArray()); // Clears all nodes that need change
						UpdateIDs(points_sent); UpdateIDs(lines_sent); UpdateIDs(meshSurfaces_sent);
						UpdateIDs(meshDomains_sent); UpdateIDs(meshEdges_sent); UpdateIDs(domains_sent);

						#region Send
						// References and spring characteristics are created before the geometry,
						// because domains, members and supports can refer to them.
						if (DA.GetDataList(14, newReferences)) { references_sent.AddRange(DrawReferences(newReferences)); }
						if (DA.GetDataList(15, newSpringChars)) { springChars_sent.AddRange(DrawSpringChars(newSpringChars)); }
						points_sent.AddRange(DrawPoints(newPoints));
						meshSurfaces_sent.AddRange(DrawMeshSurfaces(newMeshSurfaces));
						meshDomains_sent.AddRange(DrawMeshDomains(newMeshDomains));
						meshEdges_sent.AddRange(DrawMeshEdges(newMeshEdges));
						domains_sent.AddRange(DrawDomains(newDomains));
						lines_sent.AddRange(DrawLines(newLines));
						// The ID and UID collections are rebuilt after drawing and before supports
						// and loads, which are positioned by these IDs.
						CollectPointIDs(); CollectLineIDs(); CollectMeshSurfaceIDs(); CollectDomainIDs();
						CollectPointUIDs(); CollectLineUIDs(); CollectMeshSurfaceUIDs(); CollectDomainUIDs();
						// Storeys and supports are sent before loads, and load groups are filled
						// before load cases and combinations, because each of these refers to the
						// ones created before it.
						if (DA.GetDataList(17, newStoreys)) { storeys_sent.AddRange(DrawStoreys(newStoreys)); }
						if (DA.GetDataList(10, newSupports)) { supports_sent.AddRange(DrawSupports(newSupports)); }
						if (DA.GetDataList(8, newLoadGroups)) { lg_sent.AddRange(LoadGroupFill(newLoadGroups)); }
						if (DA.GetDataList(7, newLoadCases)) { lc_sent.AddRange(LoadFill(newLoadCases)); }
						if (DA.GetDataList(9, newLoadCombination)) { lco_sent.AddRange(LoadCombinationFill(newLoadCombination)); }
						if (DA.GetDataList(11, newDiaphragms)) { rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(newDiaphragms))); diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(newDiaphragms))); }
						if (DA.GetDataList(12, newEdgeConnections)) { edgeconnections_sent.AddRange(DrawEdgeConnections(newEdgeConnections)); }
						if (DA.GetDataList(13, newLinks)) { links_sent.AddRange(DrawLinkElements(newLinks)); }

						ReviewLoadCaseList(); ReviewMaterialLists(); ReviewCSLists(); ReviewXLAMLists();
						if (DA.GetDataList(16, newMeshSettings)) { meshSettings_sent.AddRange(DrawMeshOnMembersDomains(newMeshSettings)); }
						// Nodes closer together than 0.001 are merged. This changes node IDs, so
						// UpdateAllNodeIDs follows, as in the full resend.
						if (newAxisDataWrapper.Value.checkDouble) { axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue); UpdateAllNodeIDs(); }
						axModel.EndUpdate(); // To prevent irrelevant dialog boxes
						// Update appData, as after a full send
						appData.points_sent.AddRange(points_sent.ConvertAll(x => (Structs.AxisPoint)x));
						appData.lines_sent.AddRange(lines_sent.ConvertAll(x => (Structs.AxisLine)x));
						appData.domains_sent.AddRange(domains_sent.ConvertAll(x => (Structs.AxisDomain)x));
						appData.supports_sent.AddRange(supports_sent);
						appData.nodalSupports_sent.AddRange(supports_sent.SelectMany(x => x.nodalSupports).ToList());
						appData.lineSupports_sent.AddRange(supports_sent.SelectMany(x => x.lineSupports).ToList());
						appData.surfaceSupports_sent.AddRange(supports_sent.SelectMany(x => x.surfaceSupports).ToList());
						#endregion
					}
					else
					{
						// Recreates every entities in the AxisVM
						sendOnlyChanges = false;

						axModel.BeginUpdate(); // To prevent irrelevant dialog boxes
						// Switching to the Modeling tab and then to the Loading tab puts AxisVM in
						// the Loading context before the load entities are deleted.
						axApp.MainFormTab = EMainFormTab.mftElements;
						axApp.MainFormTab = EMainFormTab.MFT_LOAD;
						// Release load combination entities so that the issues with maximal counts of entities are prevented
						List<int> combIDs = new List<int>();
						foreach (Structs.AxLoadCombination lco in lco_sent)
						{
							combIDs.Add(lco.axisid);
						}
						// Sorting so that higher IDs are deleted first if load cases are used in a combination. This prevents lower IDs to shift down when a higher ID referred load case is deleted.
						combIDs.Sort();
						int r1 = 0;
						// Combinations are removed first, because they refer to load cases.
						// Deleting from the highest ID down keeps the lower IDs still waiting for
						// deletion valid.
						for (int i = combIDs.Count - 1; i >= 0; i--) r1 = axLoadCombinations.Delete(combIDs[i]);
						// Release wind load entities so that the maximal number of wind load parameters sets that counted per release cycle can not be exceeded
						int r2 = 0;
						if (axWindLoad != null && axWindLoad.Count > 0) r2 = axWindLoad.DeleteWindCases();
						int r3 = 0;
						// This loop has the same null check as the line above.
						if (axWindLoad != null) for (int i = axWindLoad.Count - 1; i >= 0; i--) r3 = axWindLoad.Delete(i);
						// Release snow load entities so that the maximal number of snow load  entities that counted per release cycle can not be exceeded
						int r4 = axLoads.DeleteSnowLoadFromAllLoadPanels();
						// Remove the other load case entities that are sent to AxisVM. Load group entitiy should be removed first because it applies the volume factors to the load panel.
						// No load panels should exist in the axismodel when the volume factor transfer is called because volume factor can only be collected if no load group exists for the given load case
						List<int> lgIDs = new List<int>();
						foreach (Structs.AxLoadGroup lg in lg_sent)
						{
							lgIDs.Add(lg.axisid);
						}
						lgIDs.Sort();
						int r5 = 0;
						// Load groups are deleted before the load cases and panels, as the note
						// above explains for the volume factors.
						for (int i = lgIDs.Count - 1; i >= 0; i--) r5 = axLoadGroups.Delete(lgIDs[i]);
						// Remove all load cases
						DeleteLoadsAndLoadcases();
                        List<int> lpIDs = new List<int>();
						foreach (Structs.AxLoadPanel lp in lp_sent)
						{
							lpIDs.AddRange(lp.axisid);
						}
						lpIDs.Sort();
						int r6 = 0;
						for (int i = lpIDs.Count - 1; i >= 0; i--) r6 = axLoadPanels.Delete(lpIDs[i]);
						foreach (Structs.AxLoadCase lc in lc_sent) lc.axisid = -100;
						foreach (Structs.AxLoadPanel lp in lp_sent) { lp.axisid.Clear(); lp.axisUID.Clear(); } // Clears the axis ids so that new ones sattler
						// Removing the entries from appData stops the next run from trying to
						// delete the same entities a second time.
						lg_sent.ForEach(x => appData.lg_sent.Remove(x));
						lc_sent.ForEach(x => appData.lc_sent.Remove(x));
						lco_sent.ForEach(x => appData.lco_sent.Remove(x));
						lp_sent.ForEach(x => appData.lp_sent.Remove(x));
						lg_sent.Clear(); lc_sent.Clear(); lco_sent.Clear(); lp_sent.Clear();
						axApp.MainFormTab = EMainFormTab.mftElements;
						// Remove the AxPartFolder and AxParts that created by custom parts
						for (int i = partFolders_sent.Count - 1; i >= 0; i--)
						{
						    // Part folders are removed in reverse list order, starting with the
						    // most recently added folder.
						    Structs.AxisPartFolder folder = partFolders_sent[i];
						    DeleteAxisPartsAndFolders(folder, true);
						}
						partFolders_sent.ForEach(x => appData.partFolders_sent.Remove(x));
						partFolders_sent.Clear();
						// Remove the rigid bodies, edge connections and diaphragms
						if (rigidbodies_sent.Count > 0) axRigidBodies.Clear();
						if (edgeconnections_sent.Count > 0) axEdgeConnections.Clear();
						if (diaphragms_sent.Count > 0) axDiaphragms.Clear();
						// Remove references
						List<int> deleteReferenceIDs = new List<int>();
						foreach (Structs.AxReference r in references_sent)
						{
							deleteReferenceIDs.Add(r.axisid);
						}
						deleteReferenceIDs.Sort();
						for (int i = deleteReferenceIDs.Count - 1; i >= 0; i--) axReferences.Delete(deleteReferenceIDs[i]);
						// Remove spring characteristics
						List<int> deleteSpringCharIDs = new List<int>();
						foreach (Structs.AxSpringCharacteristics sp in springChars_sent)
						{
							deleteSpringCharIDs.Add(sp.axisid);
						}
						deleteSpringCharIDs.Sort();
						for (int i = deleteSpringCharIDs.Count - 1; i >= 0; i--) axSpringParams.Delete(deleteSpringCharIDs[i]);
						// Remove links
						axLinkElements.Clear();
						// Remove storeys
						List<int> deleteStoreysIDs = new List<int>();
						foreach (Structs.AxStorey st in storeys_sent)
						{
							int i = axStoreys.IndexOfZ(st.z);
							// Storeys are looked up again by elevation, because their stored IDs
							// may be out of date. Index 0 is never deleted, because only results
							// above 0 are kept.
							if (i > 0) deleteStoreysIDs.Add(i);
						}
						deleteStoreysIDs.Sort();
						for (int i = deleteStoreysIDs.Count - 1; i >= 0; i--) axStoreys.Delete(deleteStoreysIDs[i]);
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

						axApp.MainFormTab = EMainFormTab.MFT_MESHING;
						// First deletes all the meshing entities, so that large parts of the model are deleted (not involving the structural entities)
						int result4 = axDomains.DeleteAllMeshes();
						if (result4 < 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(result4), "Domain Mesh", "Mesh deletion failed on domains.", "");

						List<int> meshMemberIDs = new List<int>(); int memberCount = axMembers.Count;
						foreach (Structs.AxisMember lineID in lines_sent)
						{
							// Member IDs above the current member count are skipped, so
							// SelectArray never receives an index that no longer exists.
							foreach (int mID in lineID.axisid_member) if (mID <= memberCount) { meshMemberIDs.Add(mID); }
						}
						int result2 = axMembers.SelectArray(meshMemberIDs.ToArray(), ELongBoolean.lbTrue, ELongBoolean.lbTrue);
						if (result2 < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(result2), "Member Mesh", "Error during selecting members for deleting the mesh.", "");
						axModel.Refresh();
						try
						{
							if (result2 > 0)
							{
								int result3 = axMembers.DeleteMeshFromSelectedItems();
								if (result3 < 0) AddError(Converter.GetErrorEnumMember<EMembersError>(result3), "Member Mesh", "Mesh deletion failed from member(s).", "");
							}
						}
						catch (Exception)
						{
							// When deleting the mesh throws, the members are deselected again, so
							// the selection does not carry over into later DeleteSelected calls.
							axMembers.SelectArray(meshMemberIDs.ToArray(), ELongBoolean.lbFalse, ELongBoolean.lbTrue);
							axModel.Refresh();
						}

						// Release support (surface supports. path is rather convoluted) entities so that the issues with maximal counts of entities are prevented
						// The supports of every bundle are gathered in one pass and deleted together from the
						// highest index down, as each deletion shifts those above it.
						{
							List<int> resetIDs = new List<int>();
							List<int> resetIDs2 = new List<int>();
							foreach (Structs.AxisNodalSupport nSupport in supports_sent.SelectMany(x => x.nodalSupports))
							{
								// A nodal support with any positive stiffness component goes
								// through axNodalSupports. All other nodal supports go through
								// axNodesSupports. Each list is deleted from its highest ID down.
								if (nSupport.stiffness.x > 0 || nSupport.stiffness.y > 0 || nSupport.stiffness.z > 0 || nSupport.stiffness.xx > 0 || nSupport.stiffness.yy > 0 || nSupport.stiffness.zz > 0)
									resetIDs.AddRange(nSupport.axisid);
								else
									resetIDs2.AddRange(nSupport.axisid);
							}
							resetIDs.Sort(); resetIDs2.Sort();
							int nodalResult = 0, nodesResult = 0;
							for (int i = resetIDs.Count - 1; i >= 0; i--) nodalResult = axNodalSupports.Delete(resetIDs[i]);
							for (int i = resetIDs2.Count - 1; i >= 0; i--) nodesResult = axNodesSupports.Delete(resetIDs2[i]);
							List<int> resetIDs3 = new List<int>();
							foreach (Structs.AxisLineSupport lSupport in supports_sent.SelectMany(x => x.lineSupports))
							{
								// Only positive line support IDs are collected. Zero and negative
								// values are treated as not created.
								if (lSupport.axisid > 0) resetIDs3.Add(lSupport.axisid);
								resetIDs3.AddRange(lSupport.axisIDs.Where(x => x > 0));
							}
							resetIDs3.Sort();
							int lineResult = 0;
							for (int i = resetIDs3.Count - 1; i >= 0; i--) lineResult = axMembersSupports.Delete(resetIDs3[i]);
							List<int> resetIDs4 = new List<int>();
							List<int> resetIDs5 = new List<int>();
							foreach (Structs.AxisSurfaceSupport sSupport in supports_sent.SelectMany(x => x.surfaceSupports))
							{
								resetIDs4.AddRange(sSupport.axisid_s);
								resetIDs5.AddRange(sSupport.axisid_d);
							}
							resetIDs4.Sort(); resetIDs5.Sort();
							int c1 = 0, c2 = 0;
							for (int i = resetIDs4.Count - 1; i >= 0; i--) c1 = axSurfaceSupports.Delete(resetIDs4[i]);
							for (int i = resetIDs5.Count - 1; i >= 0; i--) c2 = axDomainSupports.Delete(resetIDs5[i]);
						}
						supports_sent.Clear();

						// Clear the points, lines, meshes so that the issues with maximal counts of entities are prevented.
						// After clearance the axis ids of these entities will change but not the state of entities so that further other entities referring on them still remain valid. eg. single point support stays on the points object
						UpdateIDsInMeshedMembers(); // Update the ids of members entities so that their id number reflects the changes occured at Rhino side after the last baking of structural entity part. This only removes later entities as their entity inside the member is disconnected.
						// Clear the meshes related to nodes first as they prevent normal deletion later
						List<int> removalIDs = new List<int>();
						foreach (Structs.AxisMember pt in points_sent) {
							removalIDs.AddRange(pt.axisid_point);
						}
						foreach (Structs.AxisMember ln in lines_sent)
						{
							removalIDs.AddRange(ln.axisid_point);
						}
						foreach (Structs.AxisMember mS in meshSurfaces_sent)
						{
							removalIDs.AddRange(mS.axisid_point);
						}
						foreach (Structs.AxisMember mD in meshDomains_sent)
						{
							removalIDs.AddRange(mD.axisid_point);
						}
						foreach (Structs.AxisMember mE in meshEdges_sent)
						{
							removalIDs.AddRange(mE.axisid_point);
						}
						foreach (Structs.AxisMember dom in domains_sent)
						{
							removalIDs.AddRange(dom.axisid_point);
						}

						//Delete additional entities inside load panels and thin part members to normalize their ID order after deletion of the main entities (which are not removed yet)
						meshSettings_sent.ForEach(x => appData.meshSettings_sent.Remove(x));
						meshSettings_sent.Clear();
						List<int> domainMeshIDs = new List<int>();
						domainMeshIDs.AddRange(domains_sent.SelectMany(x => x.axisid_domain).ToList());
						domainMeshIDs.AddRange(meshDomains_sent.SelectMany(x => x.axisid_domain).ToList());
						List<int> dIDs = domainMeshIDs.Distinct().ToList();
						// Negative domain IDs stand for entities that were not created and are
						// skipped before selection.
						dIDs.RemoveAll(x => x < 0);
						foreach (int id in dIDs)
						{
							axDomains.set_Selected(id, ELongBoolean.lbTrue);
						}
						axDomains.DeleteSelected();
						List<int> referredLineIDs = new List<int>();
						referredLineIDs.AddRange(domains_sent.SelectMany(x => x.axisid_line).ToList());
						referredLineIDs.AddRange(meshEdges_sent.SelectMany(x => x.axisid_line).ToList());
						referredLineIDs.AddRange(meshSurfaces_sent.SelectMany(x => x.axisid_line).ToList());
						referredLineIDs.AddRange(meshDomains_sent.SelectMany(x => x.axisid_line).ToList());
						referredLineIDs.AddRange(lines_sent.SelectMany(x => x.axisid_line).ToList());
						List<int> referredLines = referredLineIDs.Distinct().ToList();
						referredLines.RemoveAll(x => x < 0);
						foreach (int id in referredLines)
						{
							axLines.set_Selected(id, ELongBoolean.lbTrue);
						}
						axLines.DeleteSelected();
                        List<int> orphanNodeIDs = new List<int>();
						List<int> nodeIDs = removalIDs.Distinct().ToList();
						Array lines = null;
						// A node that still has connected lines is kept. It may belong to a
						// support, load or entity that was not sent from here.
						foreach (int nodeID in nodeIDs)
						{
							if (nodeID < 0) continue;
							axNodes.GetConnectedLines(nodeID, ref lines);
							if (lines == null || lines.Length <= 0)
								orphanNodeIDs.Add(nodeID); // Delete only orphan nodes to prevent unexpected deletion of the structural node in the used loads/supports/objects
						}
						axNodes.BulkSelect(orphanNodeIDs.ToArray(), ELongBoolean.lbTrue);
						// Cleans the nodes related to the structural parts sent from Rhino side and regenerated (remember they are cleaned above to release space from the node entities) above
						axNodes.DeleteSelected();
						
						axApp.MainFormTab = EMainFormTab.mftElements;
						// The removeAllNodes option wipes every node in the model, including nodes
						// Grasshopper never sent.
						if (deleteAllNodes && axNodes.Count > 0)
						{
							axNodes.SelectAll(ELongBoolean.lbTrue);
							axNodes.DeleteSelected(); // To clear the plates, members and the other entities that do not use nodes for their consolidation.
						}

						// Now remove the list of sent entities that are already cleared in previous operations
						points_sent.ForEach(x => appData.points_sent.Remove(x as Structs.AxisPoint));
						lines_sent.ForEach(x => appData.lines_sent.Remove(x as Structs.AxisLine));
						meshSurfaces_sent.ForEach(x => appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh));
						meshDomains_sent.ForEach(x => appData.meshDomains_sent.Remove(x as Structs.AxisMesh));
						meshEdges_sent.ForEach(x => appData.meshEdges_sent.Remove(x as Structs.AxisMesh));
						domains_sent.ForEach(x => appData.domains_sent.Remove(x as Structs.AxisDomain));
						// IDs and UIDs are cleared before the lists are emptied. Any other holder
						// of these objects then no longer sees the old AxisVM references.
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
						//review the lists that matter ID changing after release that leads to inconsistency of the entity in some cases even they are not destroyed.
						ReviewMaterialLists();
						ReviewCSLists();
						ReviewXLAMLists();

						#region Send
						// Send the new entities
						List<AxisPoint> newPoints = new List<AxisPoint>();
						List<AxisLine> newLines = new List<AxisLine>();
						List<AxisMesh> newMeshSurfaces = new List<AxisMesh>();
						List<AxisMesh> newMeshDomains = new List<AxisMesh>();
						List<AxisMesh> newMeshEdges = new List<AxisMesh>();
						List<AxisDomain> newDomains = new List<AxisDomain>();
						List<AxLoadGroup> newLoadGroups = new List<AxLoadGroup>();
						List<AxLoadCase> newLoadCases = new List<AxLoadCase>();
						List<AxLoadCombination> newLoadCombination = new List<AxLoadCombination>();
						List<AxisSupports> newSupports = new List<AxisSupports>();
						List<AxRigidBody> newRigidBodies = new List<AxRigidBody>();
						List<AxEdgeConnection> newEdgeConnections = new List<AxEdgeConnection>();
						List<AxDiaphragm> newDiaphragms = new List<AxDiaphragm>();
						List<AxReference> newReferences = new List<AxReference>();
						List<AxLink> newLinks = new List<AxLink>();
						List<AxSpringCharacteristics> newSpringChars = new List<AxSpringCharacteristics>();
						List<AxMeshSettings> newMeshSettings = new List<AxMeshSettings>();
						List<AxStorey> newStoreys = new List<AxStorey>();
						if (DA.GetDataList(14, newReferences)) { references_sent.AddRange(DrawReferences(newReferences)); }
						if (DA.GetDataList(15, newSpringChars)) { springChars_sent.AddRange(DrawSpringChars(newSpringChars)); }
						// In the full resend, drawing follows a fixed order: references, springs,
						// points, mesh edges, mesh surfaces, mesh domains, domains, lines, and
						// only then the ID collection, storeys and supports. Supports need the
						// node and line IDs by that point.
						if (DA.GetDataList(1, newPoints)) {  points_sent.AddRange(DrawPoints(newPoints)); }
						if (DA.GetDataList(3, newMeshEdges)) { meshEdges_sent.AddRange(DrawMeshEdges(newMeshEdges)); }
						if (DA.GetDataList(4, newMeshSurfaces)) { meshSurfaces_sent.AddRange(DrawMeshSurfaces(newMeshSurfaces)); }
						if (DA.GetDataList(5, newMeshDomains)) { meshDomains_sent.AddRange(DrawMeshDomains(newMeshDomains)); }
						if (DA.GetDataList(6, newDomains)) { domains_sent.AddRange(DrawDomains(newDomains)); }
						if (DA.GetDataList(2, newLines)) {lines_sent.AddRange(DrawLines(newLines));}
						CollectPointIDs(); CollectLineIDs(); CollectMeshSurfaceIDs(); CollectDomainIDs();
						CollectPointUIDs(); CollectLineUIDs(); CollectMeshSurfaceUIDs(); CollectDomainUIDs();
						if (DA.GetDataList(17, newStoreys)) { storeys_sent.AddRange(DrawStoreys(newStoreys)); }
						if (DA.GetDataList(10, newSupports)) { supports_sent.AddRange(DrawSupports(newSupports)); }
						axApp.MainFormTab = EMainFormTab.MFT_LOAD;
						if (DA.GetDataList(8, newLoadGroups)) { lg_sent.AddRange(LoadGroupFill(newLoadGroups)); }
						if (DA.GetDataList(7, newLoadCases)) { lc_sent.AddRange(LoadFill(newLoadCases)); }
						if (DA.GetDataList(9, newLoadCombination)) { lco_sent.AddRange(LoadCombinationFill(newLoadCombination)); }
						axApp.MainFormTab = EMainFormTab.mftElements;
						if (DA.GetDataList(11, newDiaphragms)) { rigidbodies_sent.AddRange(DrawRigidBodies(GetRigidBodies(newDiaphragms))); diaphragms_sent.AddRange(DrawDiaphragms(GetDiaphragms(newDiaphragms))); }
						if (DA.GetDataList(12, newEdgeConnections)) { edgeconnections_sent.AddRange(DrawEdgeConnections(newEdgeConnections)); }
						if (DA.GetDataList(13, newLinks)) { links_sent.AddRange(DrawLinkElements(newLinks)); }
						List<AxisPartFolder> newPartFolder = new List<AxisPartFolder>();
						if (DA.GetDataList(18, newPartFolder)) {
						    partFolders_sent.AddRange(CreatePartsAndFolders(newPartFolder, axCustomParts.RootFolder));
						}

						ReviewPartIDs();

						// Load cases are reviewed only when load cases arrived, and only in the
						// Loading tab.
						if (newLoadCases.Count > 0)
						{
							axApp.MainFormTab = EMainFormTab.MFT_LOAD;
							ReviewLoadCaseList();
						}
						axApp.MainFormTab = EMainFormTab.mftElements;
						ReviewMaterialLists(); ReviewCSLists(); ReviewXLAMLists();
						// Intersect lines. This should executed before Check Double to prevent the errors that are created due to updating the wrong nodes.
						// Therefore meshing should be after 
						if (newAxisDataWrapper.Value.intersectLines)
						{
							// CrossLines splits the intersecting lines and renumbers them. For
							// this reason it runs before Check Double, and the stored line, node
							// and member IDs are rebuilt below from the persistent UIDs.
							CollectAllLineUIDs(); CollectAllLineIDs();
							try
							{
								axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY;
								int cl = axLines.CrossLines(lineIDsAll.ToArray());
								if (cl < 0) AddError(Converter.GetErrorEnumMember<ELineError>(cl), "Cross lines", "Intersect Lines command failed.", "");
								else
								{
									//We need to update  ids, because intersections are created only removing the referring ids and contain only its ids after intersection
									Array temp = null;
									foreach (Structs.AxisLine l in lines_sent)
									{
										l.ClearPointIDs(); l.ClearPointUIDs(); l.ClearLineIDs(); l.ClearLineUIDs(); l.ClearMemberIDs();
										foreach (int uid in l.axisUID_member)
										{
											// Members that can no longer be found by UID after the
											// intersection, which gives an id below 0, are
											// skipped.
											int id = axMembers.get_IndexOfUID(uid); if (id < 0) continue;
											l.axisid_member.Add(id);
											var member = axMembers[id]; member.GetLines(ref temp);
											UpdateLineAndNodeIDs(temp, l);
										}
									}
									foreach (Structs.AxisDomain d in domains_sent)
									{
										d.ClearPointIDs(); d.ClearPointUIDs(); d.ClearLineIDs(); d.ClearLineUIDs(); d.ClearDomainIDs();
										foreach (int uid in d.axisUID_domain)
										{
											int id = axDomains.get_IndexOfUID(uid); if (id < 0) continue;
											d.axisid_domain.Add(id);
											var domain = axDomains[id];
											Array dLines = domain.ContourLines;
											UpdateLineAndNodeIDs(dLines, d);
											int hC = domain.HoleCount;
											// Hole indices run from 1 to HoleCount inclusive.
											for (int i = 1; i <= hC; i++)
											{
												Array dHoleLines = domain.get_HoleLines(i);
												UpdateLineAndNodeIDs(dHoleLines, d);
											}
										}
									}
									UpdateNodeIDs(points_sent); UpdateNodeIDs(meshEdges_sent); UpdateNodeIDs(meshSurfaces_sent); UpdateNodeIDs(meshDomains_sent);
								}
							}
							catch (Exception)
							{
								AddError(null, "", "AXISVM COM exception during the execution of Intersect Lines command.\nRestart AXISVM via AXISVM Settings component's NEW input.\n", "");
							}
						}
						if (DA.GetDataList(16, newMeshSettings)) { axApp.MainFormTab = EMainFormTab.MFT_MESHING; meshSettings_sent.AddRange(DrawMeshOnMembersDomains(newMeshSettings)); }
						if (newAxisDataWrapper.Value.checkDouble)
						{
							axApp.MainFormTab = EMainFormTab.MFT_GEOMETRY;
							try
							{
								// Merging duplicate nodes renumbers them. UpdateAllNodeIDs runs
								// right after it, so the stored node IDs match the model again.
								axNodes.Check(0.001, ELongBoolean.lbTrue, ELongBoolean.lbTrue); UpdateAllNodeIDs();
							} catch (Exception ex) {
								string msg = ex.Message;
								AddError(null, "", $"Note: Check Double feature returned an exception: {msg}\n", "");
							}
						}
						axApp.MainFormTab = EMainFormTab.mftElements;
						// Member IDs are refreshed once more after the intersection and the node
						// merge.
						UpdateIDsInMeshedMembers();
						// Show load entities in AxisVM so that user does not need to manually switch tab to check the setup loads
						if (newLoadCases.Count > 0)
						{
							for (int i = 0; i < newLoadCases.Count; i++)
							{
								Structs.AxLoadCase c = newLoadCases[i]?.Value; if (c == null) continue;
								// The view switches to the Loading tab only when at least one load
								// case contains at least one load of any type. The loop stops at
								// the first such case.
								if ((c.NL.Count + c.CLL.Count + c.DLL.Count + c.SW.Count + c.DSL.Count + c.DDL.Count + c.DAL.Count + c.DFL.Count + c.DCL.Count + 
									c.TL.Count + c.SL.Count + c.WL.Count + c.SD.Count + c.PCL.Count + c.PAL.Count + c.PPLL.Count + c.DPLL.Count + c.NM.Count + c.LFTC.Count + c.IL.Count + c.ML.Count + c.SEL.Count) > 0)
								{
									axApp.MainFormTab = EMainFormTab.MFT_LOAD;
									break;
								}
							}
						}
						axModel.EndUpdate(); // To prevent irrelevant dialog boxes
						// The file is saved only when a path is set, and only after EndUpdate, so
						// that all changes are applied.
						if (appData.ModelFilePath != null && appData.ModelFilePath != "") {
							ELongBoolean fileIsSaved = axModel.SaveToFile(appData.ModelFilePath, ELongBoolean.lbTrue);
							if (fileIsSaved == ELongBoolean.lbFalse) {
								AddError(null, "Save model", $"Model could not be saved to {appData.ModelFilePath}.\n The file may already be open in another window and therefore read-only.", "");
							}
						}
						#endregion
						 // Collect the sent structural entities for the future transfer (next time the flow visits this IF)
						appData.points_sent.AddRange(points_sent.ConvertAll(x => (Structs.AxisPoint)x));
						appData.lines_sent.AddRange(lines_sent.ConvertAll(x => (Structs.AxisLine)x));
						appData.domains_sent.AddRange(domains_sent.ConvertAll(x => (Structs.AxisDomain)x));
						appData.supports_sent.AddRange(supports_sent.ConvertAll(x => x));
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
						appData.lc_sent.AddRange(lc_sent); appData.lg_sent.AddRange(lg_sent); appData.lco_sent.AddRange(lco_sent); appData.lp_sent.AddRange(lp_sent);
					}
				}
			}
		}	        
    }
}
