/*
 * Keeps the component's saved records of sent geometry, loadcases, cross-sections, materials, XLAM
 * panels and custom parts in line with the current AxisVM model, and runs the component's solve
 * through the BackgroundWorker bw1. Records are matched to AxisVM items by UID or by name, and
 * their ID fields are then refreshed. The Collect methods flatten the refreshed records into
 * reused list fields. SolveInstance runs in two phases: one call starts bw1, and when the worker
 * finishes, Bw1_RunWorkerCompleted calls SolveInstance again with setoutput set, so the outputs
 * are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using System.Runtime.CompilerServices;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        #region methods for the BackgroundWorker

        #region list of member IDs

        /// <summary>
        /// Clears the pointIDs field and refills it with the axisid_point entries of every sent
        /// point, so repeated calls do not pile up. It returns the field itself, not a copy.
        /// </summary>
        private List<int> CollectPointIDs()
        {
            pointIDs.Clear();
            pointIDs.AddRange(points_sent.SelectMany(point => point.axisid_point).ToList());

            return pointIDs;
        }

        private List<int> CollectPointUIDs()
        {
            pointUIDs.Clear();
            pointUIDs.AddRange(points_sent.SelectMany(point => point.axisUID_point).ToList());

            return pointUIDs;
        }

        /// <summary>
        /// Covers only plain lines and mesh edges. CollectAllLineIDs also adds the lines owned by
        /// mesh surfaces, mesh domains and domains.
        /// </summary>
        private List<int> CollectLineIDs()
        {
            lineIDs.Clear();
            lineIDs.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());

            return lineIDs;
        }
        private List<int> CollectAllLineIDs()
        {
            lineIDsAll.Clear();
            lineIDsAll.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_line).ToList());
            lineIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_line).ToList());
            lineIDsAll.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());
            lineIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisid_line).ToList());

            return lineIDsAll;
        }

        private List<int> CollectLineUIDs()
        {
            lineUIDs.Clear();
            lineUIDs.AddRange(lines_sent.SelectMany(line => line.axisUID_line).ToList());
            lineUIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisUID_line).ToList());

            return lineUIDs;
        }

        /// <summary>
        /// Starts from the current contents of lineUIDs rather than recomputing them.
        /// CollectLineUIDs must run first, or the line and mesh-edge part will be empty or stale.
        /// </summary>
        private List<int> CollectAllLineUIDs()
        {
            lineUIDsAll.Clear();
            lineUIDsAll.AddRange(lineUIDs);
            lineUIDsAll.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_line).ToList());
            lineUIDsAll.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisUID_line).ToList());
            lineUIDsAll.AddRange(domains_sent.SelectMany(domain => domain.axisUID_line).ToList());

            return lineUIDsAll;
        }


        private List<int> CollectMeshSurfaceIDs()
        {
            meshSurfaceIDs.Clear();
            meshSurfaceIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisid_meshSurface).ToList());

            return meshSurfaceIDs;
        }

        private List<int> CollectMeshSurfaceUIDs()
        {
            meshSurfaceUIDs.Clear();
            meshSurfaceUIDs.AddRange(meshSurfaces_sent.SelectMany(meshSurface => meshSurface.axisUID_meshSurface).ToList());

            return meshSurfaceUIDs;
        }

        private List<int> CollectDomainIDs()
        {
            domainIDs.Clear();
            domainIDs.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisid_domain).ToList());
            domainIDs.AddRange(domains_sent.SelectMany(domain => domain.axisid_domain).ToList());

            return domainIDs;
        }

        private List<int> CollectDomainUIDs()
        {
            domainUIDs.Clear();
            domainUIDs.AddRange(meshDomains_sent.SelectMany(meshDomain => meshDomain.axisUID_domain).ToList());
            domainUIDs.AddRange(domains_sent.SelectMany(domain => domain.axisUID_domain).ToList());

            return domainUIDs;
        }

        /// <summary>
        /// Rebuilds each member's axisid_point list from its axisUID_point list, resolving each UID
        /// to the node's present index in axNodes.
        /// </summary>
        private void UpdateNodeIDs(List<Structs.AxisMember> memberList)
        {
            // get the current node IDs in the model
            foreach (Structs.AxisMember member in memberList)
            {
                member.ClearPointIDs();
                foreach (int nodeUID in member.axisUID_point)
                {
                    int newNodeID = axNodes.IndexOfUID[nodeUID];
                    // UIDs that resolve to an index of 0 or below are dropped. Afterwards
                    // axisid_point can be shorter than axisUID_point, and positions in the two
                    // lists no longer pair up.
                    if (newNodeID <= 0)
                        continue;
                    member.axisid_point.Add(newNodeID);
                }
            }
        }

        // update member UIDs for existing elements in the AxisVM model
        private void UpdateAllNodeIDs()
        {
            // get the current node IDs in the model
            UpdateNodeIDs(points_sent);
            UpdateNodeIDs(lines_sent);
            UpdateNodeIDs(meshEdges_sent);
            UpdateNodeIDs(meshSurfaces_sent);
            UpdateNodeIDs(meshDomains_sent);
            UpdateNodeIDs(domains_sent);
        }

        private void UpdateLineAndNodeIDs(Array lineIDs, Structs.AxisMember axisMember)
        {
            foreach (int idLine in lineIDs)
            {
                axisMember.axisid_line.Add(idLine);
                axisMember.axisUID_line.Add(axLines.UID[idLine]);

                // update point IDs
                int startNodeID = axLines[idLine].StartNode;
                int startNodeUID = axNodes.UID[startNodeID];
                axisMember.axisid_point.Add(startNodeID);
                axisMember.axisUID_point.Add(startNodeUID);

                int endNodeID = axLines[idLine].EndNode;
                if (endNodeID == startNodeID)
                    continue;
                int endNodeUID = axNodes.UID[endNodeID];

                axisMember.axisid_point.Add(endNodeID);
                axisMember.axisUID_point.Add(endNodeUID);
            }
        }

        // update member UIDs for existing members in the AxisVM model
        private void UpdateIDsInMeshedMembers()
        {
            Array objLineIDs = null;
            Structs.AxisLine member;

            // update member UIDs for existing members in the AxisVM model
            foreach (var meshSettings in meshSettings_sent)
            {
                if (meshSettings.Type == ItemType.member)
                {
                    foreach (Structs.AxisLine sent_member in meshSettings.AxMemberList)
                    {
                        // A sent line matches only when its whole axisUID_member sequence equals
                        // the one in the mesh settings. Members with no match are skipped.
                        member = (Structs.AxisLine)lines_sent.Find(x => x.axisUID_member.SequenceEqual(sent_member.axisUID_member));
                        if (member == null) continue;

                        member.axisUID_line.Clear();
                        member.axisid_line.Clear();
                        member.axisUID_point.Clear();
                        member.axisid_point.Clear();

                        foreach (int memberID in sent_member.axisid_member)
                        {
                            // objLineIDs is passed by reference and overwritten for each member.
                            // idx and lineCount are reset per member, so each member contributes
                            // its own final end node.
                            axMembers[memberID].GetLinesLocX(ref objLineIDs);
                            int lineCount = objLineIDs.Length;
                            int idx = 0;
                            foreach (int idLine in objLineIDs)
                            {
                                idx++;
                                member.axisid_line.Add(idLine);
                                member.axisUID_line.Add(axLines.UID[idLine]);

                                // update point IDs
                                int startNodeID = axLines[idLine].StartNode;
                                member.axisid_point.Add(startNodeID);
                                member.axisUID_point.Add(axNodes.UID[startNodeID]);

                                if (idx == lineCount)
                                {
                                    int endNodeID = axLines[idLine].EndNode;
                                    member.axisid_point.Add(endNodeID);
                                    member.axisUID_point.Add(axNodes.UID[endNodeID]);
                                }
                            }
                        }
                    }
                }

                if (meshSettings.Type == ItemType.domain)
                {
                    // update Domain UIDs for existing Domains in the AxisVM model
                    foreach (Structs.AxisDomain sent_domain in meshSettings.AxMemberList)
                    {
                        // Sent domains are matched by their full axisUID_domain sequence.
                        // Unmatched domains are skipped.
                        Structs.AxisDomain domain_sent = (Structs.AxisDomain)domains_sent.Find(x => x.axisUID_domain.SequenceEqual(sent_domain.axisUID_domain));
                        if (domain_sent == null) continue;

                        domain_sent.axisUID_line.Clear();
                        domain_sent.axisid_line.Clear();
                        domain_sent.axisUID_point.Clear();
                        domain_sent.axisid_point.Clear();
                        domain_sent.axisid_meshSurface.Clear();
                        domain_sent.axisUID_meshSurface.Clear();
                        domain_sent.axisid_point.AddRange(domain_sent.axisUID_point.ConvertAll(x => NodeIndexOfUID(x)));

                        foreach (int domainID in sent_domain.axisid_domain)
                        {
                            // A null domain entry is skipped, so a missing AxisVM domain adds
                            // nothing to the record.
                            AxisVMDomain axDomain = axDomains[domainID];
                            if (axDomain == null) continue;

                            // Collects the domain's mesh surfaces, pairing each ID with the UID
                            // read from axSurfaces.
                            Array meshSurfaceIDs = axDomain.MeshSurfaceIds;
                            if (meshSurfaceIDs != null && meshSurfaceIDs.Length > 0)
                            {
                                foreach (int meshSurfaceID in meshSurfaceIDs )
                                {
                                    domain_sent.axisid_meshSurface.Add(meshSurfaceID);
                                    domain_sent.axisUID_meshSurface.Add(axSurfaces.UID[meshSurfaceID]);
                                }
                            }

                            Array distributedLines = axDomain.ContourLines;
                            if (distributedLines != null && distributedLines.Length > 0) // Contour Lines
                            {
                                // Hole lines are read only when the domain has contour lines.
                                // Holes are numbered from 1 to HoleCount.
                                UpdateLineAndNodeIDs(distributedLines, domain_sent);

                                int holeCount = axDomain.HoleCount;
                                for(int idxHole = 1; idxHole <= holeCount; idxHole++)
                                {
                                    Array holeLines = axDomain.get_HoleLines(idxHole);
                                    UpdateLineAndNodeIDs(holeLines, domain_sent);
                                }
                            }
                        }

                        // remove -1 from the point id list in case some points are in the axisUID_point list multiple times
                        domain_sent.axisid_point.RemoveAll(x => x < 0);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the seismic loadcases and groups first. It then empties and deletes every sent
        /// loadcase that still exists, walking lc_sent from its end.
        /// </summary>
        private void DeleteLoadsAndLoadcases()
        {
            AxSeismicSettings seismicSettings = new AxSeismicSettings();
            seismicSettings.DeleteSeismicLoadCasesAndGroups(axModel);
            // Delete loads from loadcases and loadcases

            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                // The AxisVM index is resolved from the stored UID on each pass, not taken from a
                // saved index. Loadcases not found (index 0 or below) are skipped.
                int loadcaseAxisID = axLoadcases.IndexOfUID[lc_sent[i].axisUID];
                if (loadcaseAxisID <= 0)
                    continue;

                int error = axLoadcases.DeleteAllLoadsFromLoadCase(loadcaseAxisID);
                // Throughout this file, a result of 0 or below counts as failure and is logged
                // through AddError; processing then carries on.
                if (error <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Some loads have not been deleted from the loadcase {0}.", lc_sent[i].lcName), "");


                // ST1 keeps existing, but its loads have already been removed by the call above.
                if (lc_sent[i].lcName == "ST1") // Ensure ST1 exists on deletion of all loadcases
                    continue;

                error = axLoadcases.Delete_V153(loadcaseAxisID, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                if (error <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Deletion of the loadcase {0} failed.", lc_sent[i].lcName), "");
            }
        }

        /// <summary>
        /// Deletes AxisVM cross-sections whose names carry the _TO_DELETE marker, removes them from
        /// both saved lists, and then refreshes the saved indices.
        /// </summary>
        private void ReviewCSLists()
        {
            // Review the axisCrossSections against the cross-sections toDelete and crsInModel sent out
            for (int i = axCrossSections.Count; i >= 1; i--)
            {
                AxisVMCrossSection axCrs = axCrossSections[i];

                string suffix = "_TO_DELETE";
                if (axCrs.Name.Length > suffix.Length && axCrs.Name.Contains(suffix))
                {
                    // The kept name runs up to and including the first marker.
                    // "HEA200_TO_DELETE_2" gives "HEA200_TO_DELETE", and "HEA200_TO_DELETE" is
                    // kept whole. A name that is exactly the marker fails the length check.
                    int index = axCrs.Name.IndexOf(suffix) + suffix.Length;
                    string crsName = axCrs.Name.Substring(0, index);

                    // remove from the saved list
                    appData.crsInModel.Remove(appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(axCrs.CrossSectionShapeEx, "", crsName, i))));
                    // Sent entries must match on name, current index i and shape string all
                    // together.
                    appData.crs_sent.Remove(appData.crs_sent.Find(x => x.csName == crsName && x.axisID == i && x.csShape == axCrs.CrossSectionShapeEx.ToString()));

                    // delete the cross-section from AxisVM
                    axCrossSections.Delete(i);
                }
            }
            UpdateCSIDs();

            // refresh the axisID value of the saved crossSections
            appData.crsInModel.RemoveAll(x => x.index < 0);
            // Entries whose refreshed index came back negative are no longer in the model and are
            // dropped.
            appData.crs_sent.RemoveAll(x => x.axisID < 0);
        }

        // Update the index/axisID values of the saved cross-sections
        private void UpdateCSIDs()
        {
            // Looks each saved cross-section up again by name, because deletions renumber the
            // remaining cross-sections.
            foreach (CrossSectionData data in appData.crsInModel)
            {
                int crsIndex = axCrossSections.IndexOf(data.name);
                data.index = crsIndex;
            }

            foreach (Structs.CrossSection data in appData.crs_sent)
            {
                int crsIndex = axCrossSections.IndexOf(data.csName);
                data.axisID = crsIndex;
                data.axisUID = axCrossSections.UID[crsIndex];
            }
        }

        /// <summary>
        /// Passes only the parts listed directly in each sent folder to UpdateCustomPartID. Parts
        /// inside subFolders are not visited here.
        /// </summary>
        private void ReviewPartIDs()
        {
            foreach (Structs.AxisPartFolder partFolder in partFolders_sent)
            {
                partFolder.parts.ForEach(UpdateCustomPartID);
            }
        }

        /// <summary>
        /// Deletes AxisVM's default ST1 loadcase if it holds no loads and no group, then
        /// re-resolves the indices of sent loadcases that sat at or after its position.
        /// </summary>
        private void ReviewLoadCaseList()
        {
            int lcCount = axLoadcases.Count;
            // With one loadcase or none, nothing is done.
            if (lcCount <= 1)
                return;

            // If ST1 was among the sent loadcases, it is kept.
            if (lc_sent.Exists(x => x.lcName == "ST1"))
                return;

            bool lc1ToDelete = false;
            // delete default loadcase ST1 if it is empty
            for (int i = 1; i <= lcCount; i++)
            {
                // Only the first empty, ungrouped ST1 is deleted. Once the flag is set, the test
                // is skipped.
                if (!lc1ToDelete && axLoadcases.Name[i] == "ST1" && axLoadcases.LoadCount[i] == 0 && axLoadcases.GroupID[i] == 0)
                {
                    int error = axLoadcases.Delete_V153(i, ELongBoolean.lbFalse, ELongBoolean.lbFalse);

                    if (error <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Deletion of the empty ST1 loadcase failed."), "");
                    else
                        lc1ToDelete = true;
                }

                // Before a deletion succeeds, nothing needs refreshing. lcCount was read before
                // the deletion, so the loop still runs to the old count.
                if (lc1ToDelete == false)
                    continue;

                // A sent loadcase whose stored axisid equals i gets its index looked up again by
                // UID, picking up the shifted numbering.
                var lcST1 = lc_sent.Find(x => x.axisid == i);
                if (lcST1 != null)
                    lcST1.axisid = axLoadcases.IndexOfUID[lcST1.axisUID];
            }
        }

        /// <summary>
        /// Drops saved materials whose names no longer exist in AxisVM, then refreshes the indices
        /// of the rest. No material is deleted from AxisVM here.
        /// </summary>
        private void ReviewMaterialLists()
        {
            List<string> matNames = new List<string>();

            for (int idx = axMaterials.Count; idx >= 1; idx--)
            {
                string matName = axMaterials[idx].Name;

                matNames.Add(matName);
            }

            // refresh the axisID value of the saved materials
            appData.matlsInModel.RemoveAll(x => !matNames.Contains(x.name));
            appData.mat_sent.RemoveAll(x => !matNames.Contains(x.name));

            UpdateMaterialIDs(appData.matlsInModel);
            UpdateMaterialIDs(appData.mat_sent);
        }

        /// <summary>
        /// Sets each record's index to the material's current position, found by name. It returns
        /// the same list it was given.
        /// </summary>
        private List<MaterialData> UpdateMaterialIDs(List<MaterialData> source)
        {
            foreach (MaterialData data in source)
            {
                string matName = data.name;
                int matIndex = axMaterials.IndexOf(matName);
                data.index = matIndex;
            }
            return source;
        }

        /// <summary>
        /// Like the MaterialData overload, but it also refreshes axisUID from the found index.
        /// </summary>
        private List<Structs.Material> UpdateMaterialIDs(List<Structs.Material> source)
        {
            foreach (Structs.Material data in source)
            {
                string matName = data.name;
                int matIndex = axMaterials.IndexOf(matName);
                data.axisID = matIndex;
                data.axisUID = axMaterials.UID[matIndex];
            }

            return source;
        }

        /// <summary>
        /// Deletes every AxisVM XLAM panel whose generated name is missing from either saved list,
        /// keeping only names found in both. The loop runs downward so deletions do not shift
        /// unvisited indices.
        /// </summary>
        private void ReviewXLAMLists()
        {
            // Review the axisXLAMPanelss against the xlamPanelsInModel and xlamPanelsInModel sent out
            for (int idx = axXLAMPanels.Count; idx >= 1; idx--)
            {
                string xlamName = axXLAMPanels.Name[idx];

                if (appData.xlamPanelsInModel.Exists(x => x.GenerateAxisName() == xlamName) &&
                    appData.xlamPanels_sent.Exists(y => y.GenerateAxisName() == xlamName))
                        continue;

                // delete panel in AxisVM if it's not in the model anymore
                axXLAMPanels.Delete(idx);
            }
            UpdateXLAMPanelIDs(appData.xlamPanelsInModel);
            UpdateXLAMPanelIDs(appData.xlamPanels_sent);

            // refresh the axisID value of the saved xlam panels
            appData.xlamPanelsInModel.RemoveAll(x => x.index <= 0);
            appData.xlamPanels_sent.RemoveAll(x => x.axisid <= 0);
        }

        /// <summary>
        /// Looks up each panel by the name from GenerateAxisName and stores the result in index;
        /// the list is returned unchanged otherwise.
        /// </summary>
        private List<XLAMPanelData> UpdateXLAMPanelIDs(List<XLAMPanelData> source)
        {
            foreach (XLAMPanelData data in source)
            {
                string xlamName = data.GenerateAxisName();
                int xlamIndex = axXLAMPanels.IndexOf(xlamName);
                data.index = xlamIndex;
            }

            return source;
        }

        private List<Structs.AxXLAMPanel> UpdateXLAMPanelIDs(List<Structs.AxXLAMPanel> source)
        {
            foreach (Structs.AxXLAMPanel data in source)
            {
                string xlamName = data.GenerateAxisName();
                int xlamIndex = axXLAMPanels.IndexOf(xlamName);
                data.axisid = xlamIndex;
            }

            return source;
        }

        /// <summary>
        /// Removes a sent part folder from AxisVM bottom-up. Its own parts go first, then each
        /// subfolder recursively together with its folder entry, and, for the top call only, the
        /// top folder itself.
        /// </summary>
        private void DeleteAxisPartsAndFolders(Structs.AxisPartFolder partFolder, bool isTopFolder = false)
        {
            if (partFolder == null)
                return;

            // First delete the elements of the substructures
            foreach(Structs.AxisPart part in partFolder.parts)
            {
                // Parts with no positive UID were never created in AxisVM, and parts whose UID no
                // longer resolves are skipped too.
                if (part == null || part.axisUID <= 0)
                    continue;

                int idPart = axCustomParts.IndexOfUID[part.axisUID];
                if (idPart <= 0)
                    continue;

                int error = axCustomParts.DeletePart(idPart);
                if (error <= 0)
                    AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part", string.Format("Deletion of custom part '{0}' failed.", part.name), "");
            }

            // Second: loop the subfolders
            for (int i = partFolder.subFolders.Count - 1; i >= 0; i--)
            {
                Structs.AxisPartFolder subFolder = partFolder.subFolders[i];
                DeleteAxisPartsAndFolders(subFolder);

                // The parent folder is looked up by path again after each recursion. If it cannot
                // be found, this subfolder is left in place.
                IAxisVMCustomPartFolder parentFolder = axCustomParts.GetCustomPartFolderByPath(partFolder.path);
                if (parentFolder == null)
                    continue;
                else
                {
                    int idSubFolder = GetCustomPartSubfolderID(parentFolder, subFolder);

                    int error = parentFolder.DeleteSubFolder(idSubFolder, EPartControl.EPARTCTRL_MOVEPARTS | EPartControl.EPARTCTRL_DELETESUBFOLDERS);
                    if (error <= 0)
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part Folder", string.Format("Deletion of custom part folder '{0}' failed.", subFolder.name), "");
                }
            }

            // Third: Delete the top folder last
            if (isTopFolder && axCustomParts.RootFolder.SubFolderCount > 0)
            {
                AxisVMCustomPartFolder root = axCustomParts.RootFolder;
                int count = root.SubFolderCount;
                int topFolderID = 0;

                for (int i = 1; i <= count; i++)
                {
                    AxisVMCustomPartFolder folder = root.SubFolder[i];
                    // Root subfolder names are compared with the sent name prefixed by a tab.
                    // Folders are numbered from 1, and the first match wins.
                    if (folder.Name == "\t" + partFolder.name)
                    {
                        topFolderID = i;
                        break;
                    }
                }

                // If no root subfolder matches, nothing more is deleted and no error is logged.
                if (topFolderID <= 0)
                    return;

                int error = axCustomParts.RootFolder.DeleteSubFolder(topFolderID, EPartControl.EPARTCTRL_MOVEPARTS | EPartControl.EPARTCTRL_DELETESUBFOLDERS);
                if (error <= 0)
                    AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part Folder", string.Format("Deletion of custom part folder '{0}' failed.", partFolder.name), "");

            }
        }
        #endregion

        #endregion

        #region events handling backgroundworker
        /// <summary>
        /// This event handler deals with the results of the background operation.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // isDAnull is false only when SolveInstance was called again while bw1 was busy. In
            // that case the worker runs once more with the latest stored DA. Otherwise setoutput
            // is raised and SolveInstance is called to publish the results.
            if (isDAnull == false)
             {
                bw1.RunWorkerAsync(argument: arg);
                isDAnull = true;
            }
            else
            {
                setoutput = true;
                SolveInstance(arg);
            }
        }

        #endregion
        /// <summary>
        /// A call with setoutput false starts bw1, or, if it is busy, stores DA for a rerun. A call
        /// with setoutput true writes errorList to output 0 and, when an AxisVM application is
        /// attached, writes appData to output 1.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput)
            {
                ExpireDownStreamObjects();
                DA.SetDataList(0, errorList);

                if (axApp != null)
                {
                    AxisAppData GooAppData = new AxisAppData();
                    GooAppData.Value = appData;
                    DA.SetData(1, GooAppData);
                }

                GH_Document GrasshopperDocument = Instances.ActiveCanvas.Document;
                // Requests a new solution of the active document without expiring everything.
                // setoutput is reset afterwards, so the next call starts the worker phase again.
                GrasshopperDocument?.NewSolution(false);

                setoutput = false;
            }
            else
            {
                if (bw1.IsBusy != true)
                {
                    bw1.RunWorkerAsync(argument: DA);
                    arg = DA;
                    isDAnull = true;

                }
                else
                {
                    // bw1 cannot start twice while busy. The latest DA is kept, and clearing
                    // isDAnull makes Bw1_RunWorkerCompleted rerun the worker with it.
                    arg = DA;
                    isDAnull = false;
                }
            }
        }
    }
}
