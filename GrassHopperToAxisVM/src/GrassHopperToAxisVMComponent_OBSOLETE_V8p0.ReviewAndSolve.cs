/*
 * Keeps the AxisVM node, line, surface, domain, load case, cross-section, material, XLAM panel and
 * custom part references held by this component in step with the live model, and runs the
 * component's solve on a background worker. The Collect methods flatten the IDs or UIDs of the
 * *_sent member lists into shared field lists, while the Update and Review methods look each
 * stored UID or name up again in the AxisVM collections and write back the current index.
 * UpdateIDsInMeshedMembers rebuilds the line and node lists of lines and domains named in the mesh
 * settings from the model's own line, contour and hole data. SolveInstance and
 * Bw1_RunWorkerCompleted share the setoutput, isDAnull and arg fields to queue at most one pending
 * request and to publish outputs once the worker is done.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using AxisVM;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Each Collect method empties its backing field and refills it from the current _sent
        /// lists, so the caller gets the same list instance every time, and the next call
        /// overwrites it.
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
        /// Covers plain lines and mesh edges only. Lines that belong to mesh surfaces, mesh domains
        /// and domains are added by CollectAllLineIDs.
        /// </summary>
        private List<int> CollectLineIDs()
        {
            lineIDs.Clear();
            lineIDs.AddRange(lines_sent.SelectMany(line => line.axisid_line).ToList());
            lineIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line));
            return lineIDs;
        }
        /// <summary>
        /// Reads lines_sent directly rather than reusing lineIDs, so the result doesn't depend on
        /// CollectLineIDs having run first.
        /// </summary>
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
            lineUIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisUID_line));
            return lineUIDs;
        }
        /// <summary>
        /// Starts from the current contents of lineUIDs rather than from lines_sent, so the plain
        /// line and mesh edge UIDs are included only if CollectLineUIDs ran first in the same pass.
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
        /// <summary>
        /// Domain IDs come from both meshed domains and plain domains, in that order.
        /// </summary>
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
        /// Rebuilds each member's node indices from its stored node UIDs, after ClearPointIDs is
        /// called on the member. This is needed because AxisVM indices can change between runs
        /// while UIDs stay stable.
        /// </summary>
        private void UpdateNodeIDs(List<Structs.AxisMember> memberList)
        {
            foreach (var member in memberList)
            {
                member.ClearPointIDs();

                foreach (var UID in member.axisUID_point)
                {
                    var id = axNodes.get_IndexOfUID(UID);
                    // Only a positive index is kept. A UID whose node no longer resolves to an
                    // index of 1 or more adds no ID, so the ID list can end up shorter than the
                    // UID list.
                    if (id > 0)
                        member.axisid_point.Add(id);
                }
            }
        }
        /// <summary>
        /// Applies the UID-to-index refresh to all six member lists that carry node UIDs.
        /// </summary>
        private void UpdateAllNodeIDs()
        {
            UpdateNodeIDs(points_sent);
            UpdateNodeIDs(lines_sent);
            UpdateNodeIDs(meshEdges_sent);
            UpdateNodeIDs(meshSurfaces_sent);
            UpdateNodeIDs(meshDomains_sent);
            UpdateNodeIDs(domains_sent);
        }
        private void UpdateLineAndNodeIDs(Array lineIDs, Structs.AxisMember axisMember)
        {
            foreach (int lineId in lineIDs)
            {
                axisMember.axisid_line.Add(lineId);
                axisMember.axisUID_line.Add(axLines.get_UID(lineId));
                IAxisVMLine line = axLines.get_Item(lineId);
                int startNodeId = line.StartNode;
                int startNodeUID = axNodes.get_UID(startNodeId);
                axisMember.axisid_point.Add(startNodeId);
                axisMember.axisUID_point.Add(startNodeUID);
                int endNodeId = line.EndNode;
                // A line whose end node equals its start node adds that node only once.
                // Consecutive lines of a contour still repeat their shared node, because each line
                // adds both of its ends.
                if (endNodeId != startNodeId)
                {
                    int endNodeUID = axNodes.get_UID(endNodeId);
                    axisMember.axisid_point.Add(endNodeId);
                    axisMember.axisUID_point.Add(endNodeUID);
                }
            }
        }
        /// <summary>
        /// For every mesh setting, this finds the matching sent line or domain by its member or
        /// domain UIDs and replaces its line and node data with what AxisVM now holds. Meshing
        /// splits members and domains into new lines, so the old IDs would be stale.
        /// </summary>
        private void UpdateIDsInMeshedMembers()
        {
            foreach(var setting in meshSettings_sent)
            {
                if (setting.Type == ItemType.member)
                {
                    foreach (Structs.AxisLine member in setting.AxMemberList)
                    {
                        // Matches by the whole UID sequence, so the sent member must list the same
                        // member UIDs in the same order. When no sent line matches, the setting
                        // entry is skipped.
                        var member0 = (Structs.AxisLine)lines_sent.Find(x => x.axisUID_member.SequenceEqual(member.axisUID_member));
                        if (member0 == null) continue;
                        // All four lists are cleared before rebuilding, so repeated calls don't
                        // pile up entries.
                        member0.axisUID_line.Clear();
                        member0.axisid_line.Clear();
                        member0.axisUID_point.Clear();
                        member0.axisid_point.Clear();
                        foreach (var memberId in member.axisid_member)
                        {
                            Array lineIDs = null;
                            // GetLinesLocX fills lineIDs with the member's lines in local-x order.
                            // The node list below depends on this order.
                            axMembers.get_Item(memberId).GetLinesLocX(ref lineIDs);
                            int lineCount = lineIDs.Length;
                            // The order counter restarts for each member ID, so the end node of
                            // every member's last line is added, not only that of the last member.
                            int order = 0;
                            foreach (int lineID in lineIDs)
                            {
                                order += 1;
                                member0.axisid_line.Add(lineID);
                                member0.axisUID_line.Add(axLines.get_UID(lineID));
                                IAxisVMLine axLine = axLines.get_Item(lineID);
                                int startpointID = axLine.StartNode;
                                member0.axisid_point.Add(startpointID);
                                member0.axisUID_point.Add(axNodes.get_UID(startpointID));
                                // Each line adds only its start node, and the last line adds its
                                // end node too. For a member split into 3 lines over nodes a, b, c
                                // and d, the node list is a, b, c, d, with no repeats.
                                if(order == lineCount)
                                {
                                    int endpointID = axLine.EndNode;
                                    member0.axisid_point.Add(endpointID);
                                    member0.axisUID_point.Add(axNodes.get_UID(endpointID));
                                }
                            }
                        }
                    }
                }
                // Works like the member branch above, but matches plain domains by domain UIDs and
                // also rebuilds the mesh surface lists.
                if(setting.Type == ItemType.domain)
                {
                    foreach (Structs.AxisDomain domain in setting.AxMemberList)
                    {
                        // A domain with no sent match is skipped, and its setting entry changes
                        // nothing.
                        var domain0 = (Structs.AxisDomain)domains_sent.Find(x => x.axisUID_domain.SequenceEqual(domain.axisUID_domain));
                        if (domain0 == null) continue;
                        domain0.axisUID_line.Clear();
                        domain0.axisid_line.Clear();
                        domain0.axisUID_point.Clear();
                        domain0.axisid_point.Clear();
                        domain0.axisid_meshSurface.Clear();
                        domain0.axisUID_meshSurface.Clear();
                        // The UIDs are cleared above, so no node ID comes back from them here. Node
                        // IDs and UIDs are both rebuilt from the contour and hole lines below.
                        domain0.axisid_point.AddRange(domain0.axisUID_point.ConvertAll(IndexOfUID));


                        // A meshed domain may map to several AxisVM domain IDs, and each one's
                        // surfaces, contour and holes are appended to the same domain0.
                        foreach (var domainId in domain.axisid_domain)
                        {
                            IAxisVMDomain axisDomain = axDomains.get_Item(domainId);
                            Array meshSurfaceIDs = axisDomain.MeshSurfaceIds;
                            // Only the IDs are added. domain0's mesh surface lists are cleared
                            // above, so a repeated call starts from empty lists.
                            if (meshSurfaceIDs != null && meshSurfaceIDs.Length != 0)
                            {
                                int surfaceCount = meshSurfaceIDs.Length;
                                int order = 0;
                                foreach (int surfaceID in meshSurfaceIDs)
                                {
                                    order += 1;
                                    domain0.axisid_meshSurface.Add(surfaceID);
                                    domain0.axisUID_meshSurface.Add(axSurfaces.get_UID(surfaceID));
                                }
                            }

                            // Holes are read only when the contour has lines, so a domain with an
                            // empty contour gets neither contour nor hole lines.
                            Array contourLines = axisDomain.ContourLines;
                            if (contourLines != null && contourLines.Length > 0)
                            {
                                UpdateLineAndNodeIDs(contourLines, domain0);
                                // Hole indices are 1-based and run up to HoleCount inclusive. Each
                                // hole's lines go through the same append helper as the contour.
                                for (int j = 1, lastHole = axisDomain.HoleCount; j <= lastHole; j++)
                                {
                                    Array holeLines = axisDomain.get_HoleLines(j);
                                    UpdateLineAndNodeIDs(holeLines, domain0);
                                }
                            }
                        }
                        // Removes any negative node IDs from the rebuilt list, so only valid
                        // indices remain.
                        domain0.axisid_point.RemoveAll(x => x < 0);
                    }
                }
            }
        }
        /// <summary>
        /// Empties every sent load case that still exists in the model and then deletes it, except
        /// ST1, which is emptied but kept. Seismic load cases and groups are removed first through
        /// AxSeismicSettings.
        /// </summary>
        private void DeleteLoadsAndLoadcases()
        {
            AxSeismicSettings seismicLC = new AxSeismicSettings();
            seismicLC.DeleteSeismicLoadCasesAndGroups(axModel);

            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                int lcID = axLoadcases.get_IndexOfUID(lc_sent[i].axisUID);
                // The index is looked up again from the stored UID, because the stored index may
                // be stale. A case that no longer resolves to a positive index is skipped without
                // an error.
                if (lcID > 0)
                {
                    int result = axLoadcases.DeleteAllLoadsFromLoadCase(lcID);
                    if (result <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(result), "Loadcase", $"Some loads have not been deleted from the loadcase {lc_sent[i].lcName}.");

                    // ST1 keeps its load case entry. Only its loads are removed above.
                    if (lc_sent[i].lcName != "ST1")
                    {
                        result = axLoadcases.Delete_V153(lcID, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                        if (result <= 0)
                            AddError(Converter.GetErrorEnumMember<ELoadCasesError>(result), "Loadcase", $"Deletion of the loadcase {lc_sent[i].lcName} failed.");
                    }
                }
            }
        }
        /// <summary>
        /// Deletes every cross-section whose name contains "_TO_DELETE", drops the matching entries
        /// from both app data lists, and then re-indexes what is left by name.
        /// </summary>
        private void ReviewCSLists()
        {
            // Walks from Count down to 1. If Delete renumbers the entries after i, those entries
            // have already been visited.
            for (int i = axCrossSections.Count; i >= 1; i--)
            {
                AxisVMCrossSection axCrs = axCrossSections.get_Item(i);
                var lengthCsName = axCrs.Name.Length;
                var suffix2Delete = "_TO_DELETE";
                // The name must be longer than the suffix itself, so a name that is exactly
                // "_TO_DELETE" is skipped. The compared name is cut just after the first
                // occurrence of the suffix. For example, "HEA300_TO_DELETE" gives IndexOf 6, plus
                // 10, so Substring(0, 16), which is the whole name.
                if (lengthCsName > suffix2Delete.Length && axCrs.Name.Contains(suffix2Delete))
                {
                    var lengthCsName2Delete = axCrs.Name.IndexOf(suffix2Delete) + suffix2Delete.Length;
                    var crsName = axCrs.Name.Substring(0, lengthCsName2Delete);
                    // The app data entries are matched by shape, cut name and the current index i.
                    // When no entry matches, Find returns null and Remove removes nothing.
                    appData.crsInModel.Remove(appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(axCrs.CrossSectionShapeEx, "", crsName, i))));
                    appData.crs_sent.Remove(appData.crs_sent.Find(x => x.csName == crsName && x.axisID == i && x.csShape == axCrs.CrossSectionShapeEx.ToString()));
                    axCrossSections.Delete(i);
                }
            }

            // Deleting shifts the indices, so all entries are re-indexed by name. Any entry whose
            // name lookup now gives a negative index is dropped.
            UpdateCSIDs();
            appData.crsInModel.RemoveAll(x => x.index < 0);
            appData.crs_sent.RemoveAll(x => x.axisID < 0);
        }
        /// <summary>
        /// Sent cross-sections also get their UID from the new index, even when the index is
        /// negative. ReviewCSLists removes those entries straight afterwards.
        /// </summary>
        private void UpdateCSIDs()
        {
            foreach (var crs in appData.crsInModel)
            {
                var index = axCrossSections.IndexOf(crs.name);
                crs.index = index;
            }
            foreach (var crs in appData.crs_sent)
            {
                var index = axCrossSections.IndexOf(crs.csName);
                crs.axisID = index;
                crs.axisUID = axCrossSections.get_UID(index);
            }
        }
        /// <summary>
        /// Only the parts held directly in each top-level sent folder are passed to GetAxisIDPart.
        /// Subfolders are not visited here.
        /// </summary>
        private void ReviewPartIDs()
        {
            foreach(var folder in partFolders_sent)
            {
                folder.parts.ForEach(GetAxisIDPart);
            }
        }
        /// <summary>
        /// Removes the default empty ST1 load case when other load cases exist and ST1 is not among
        /// the sent ones. It then re-resolves the indices of the sent load cases that may have
        /// shifted.
        /// </summary>
        private void ReviewLoadCaseList()
        {
            var count = axLoadcases.Count;
            // With one case or fewer, there is nothing else to keep, so ST1 stays. ST1 also stays
            // when it is one of the sent load cases.
            if (count <= 1 || lc_sent.Exists(x => x.lcName == "ST1")) return;

            bool isST1Deleted = false;
            for (int i = 1; i <= count; i++)
            {
                // The isST1Deleted check is evaluated first, so after a deletion get_Name is no
                // longer called with an index that may now be past the end. Only one ST1 with no
                // loads and group ID 0 is deleted.
                if (!isST1Deleted && axLoadcases.get_Name(i) == "ST1" && axLoadcases.get_LoadCount(i) == 0 && axLoadcases.get_GroupID(i) == 0)
                {
                    int result = axLoadcases.Delete_V153(i, ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                    if (result <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(result), "Loadcase", $"Deletion of the empty ST1 loadcase failed.");
                    else
                        isST1Deleted = true;
                }
                // From the deleted position onward, each sent case whose stored index equals i
                // gets its index again from its UID. For example, with ST1, LC1 and LC2 at 1 to 3,
                // deleting ST1 moves LC1 from 2 to 1 and LC2 from 3 to 2.
                if (isST1Deleted)
                {
                    var lc = lc_sent.Find(x => x.axisid == i);
                    if (lc != null)
                        lc.axisid = axLoadcases.get_IndexOfUID(lc.axisUID);
                }
            }
        }
        /// <summary>
        /// Drops every material entry whose name is no longer in the model, then re-indexes the
        /// rest by name.
        /// </summary>
        private void ReviewMaterialLists()
        {
            var matNames = new List<string>();
            for (int i = axMaterials.Count; i >= 1; i--)
            {
                string name = axMaterials.get_Item(i).Name;
                matNames.Add(name);
            }

            appData.matlsInModel.RemoveAll(x => !matNames.Contains(x.name));
            appData.mat_sent.RemoveAll(x => !matNames.Contains(x.name));
            UpdateMaterialIDs(appData.matlsInModel);
            UpdateMaterialIDs(appData.mat_sent);
        }
        /// <summary>
        /// Writes the current model index, looked up by name, into each entry. The same list is
        /// returned, so calls can be chained.
        /// </summary>
        private List<MaterialData> UpdateMaterialIDs(List<MaterialData> source)
        {
            foreach (var mat in source)
            {
                string name = mat.name;
                var index = axMaterials.IndexOf(name);
                mat.index = index;
            }
            return source;
        }
        /// <summary>
        /// Same lookup as the overload above, but also stores the UID taken from the new index.
        /// </summary>
        private List<Structs.Material> UpdateMaterialIDs(List<Structs.Material> source)
        {
            foreach (var mat in source)
            {
                string name = mat.name;
                var index = axMaterials.IndexOf(name);
                mat.axisID = index;
                mat.axisUID = axMaterials.get_UID(index);
            }
            return source;
        }
        /// <summary>
        /// Keeps an AxisVM XLAM panel only when both the in-model list and the sent list hold an
        /// entry whose generated name matches it. The walk goes downward, like the cross-section
        /// pass.
        /// </summary>
        private void ReviewXLAMLists()
        {
            for (int i = axXLAMPanels.Count; i >= 1; i--)
            {
                string name = axXLAMPanels.get_Name(i);
                if (
                    !appData.xlamPanelsInModel.Exists(x => x.GenerateAxisName() == name)
                    || !appData.xlamPanels_sent.Exists(y => y.GenerateAxisName() == name)
                    )
                    axXLAMPanels.Delete(i);
            }
            UpdateXLAMPanelIDs(appData.xlamPanelsInModel);
            UpdateXLAMPanelIDs(appData.xlamPanels_sent);
            // Entries whose name lookup gives an index of 0 or less are dropped, unlike the
            // cross-section lists, which drop only negative indices.
            appData.xlamPanelsInModel.RemoveAll(x => x.index <= 0);
            appData.xlamPanels_sent.RemoveAll(x => x.axisid <= 0);
        }
        /// <summary>
        /// The generated AxisVM name is the lookup key, so the name generation must match the names
        /// the panels were created with.
        /// </summary>
        private List<XLAMPanelData> UpdateXLAMPanelIDs(List<XLAMPanelData> source)
        {
            foreach (var panel in source)
            {
                string name = panel.GenerateAxisName();
                var index = axXLAMPanels.IndexOf(name);
                panel.index = index;
            }
            return source;
        }
        private List<Structs.AxXLAMPanel> UpdateXLAMPanelIDs(List<Structs.AxXLAMPanel> source)
        {
            foreach (var panel in source)
            {
                string name = panel.GenerateAxisName();
                var index = axXLAMPanels.IndexOf(name);
                panel.axisid = index;
            }
            return source;
        }
        /// <summary>
        /// Deletes a sent part folder from AxisVM recursively. Parts go first, then each
        /// subfolder's contents and the subfolder itself. When isTopFolder is set, the folder's own
        /// entry under the root folder is deleted last.
        /// </summary>
        private void DeleteAxisPartsAndFolders(Structs.AxisPartFolder partFolder, bool isTopFolder = false)
        {
            if (partFolder == null) return;

            foreach (Structs.AxisPart part in partFolder.parts)
            {
                // Parts with no positive UID, or whose UID no longer resolves to a positive index,
                // are skipped without an error.
                if (part?.axisUID > 0)
                {
                    int index = axCustomParts.get_IndexOfUID(part.axisUID);
                    if (index > 0)
                    {
                        int result = axCustomParts.DeletePart(index);
                        if (result <= 0)
                        {
                            AddError(Converter.GetErrorEnumMember<ECustomPartsError>(result), "Custom Part", $"Deletion of custom part '{part.name}' failed.");
                        }
                    }
                }
            }

            // Each subfolder is emptied by the recursive call before it is deleted from the AxisVM
            // folder found at this folder's path. Nothing is deleted when that path has no AxisVM
            // folder.
            for (int i = partFolder.subFolders.Count - 1; i >= 0; i--)
            {
                var subFolder = partFolder.subFolders[i];
                DeleteAxisPartsAndFolders(subFolder);
                var crsFolder = axCustomParts.GetCustomPartFolderByPath(partFolder.path);
                if (crsFolder != null)
                {
                    int subFolderId = GetCustomPartSubfolderID(crsFolder, subFolder);
                    int result = crsFolder.DeleteSubFolder(subFolderId,EPartControl.PC_ALLITEMS);
                    if (result <= 0)
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(result), "Custom Part Folder", $"Deletion of custom part folder '{subFolder.name}' failed.");
                }
            }

            // Only the outermost call reaches this step, because the recursive calls use the
            // default false.
            if (isTopFolder && axCustomParts.RootFolder.SubFolderCount > 0)
            {
                AxisVMCustomPartFolder rootFolder = axCustomParts.RootFolder;
                int subFolderCount = rootFolder.SubFolderCount;
                int index = 0;
                for (int i = 1; i <= subFolderCount; i++)
                {
                    // Root subfolder names are compared with a leading tab character added to the
                    // folder name. Only the first match is deleted.
                    if (rootFolder.get_SubFolder(i).Name == "\t" + partFolder.name)
                    {
                        index = i;
                        break;
                    }
                }
                if (index > 0)
                {
                    int result = axCustomParts.RootFolder.DeleteSubFolder(index,EPartControl.PC_ALLITEMS);
                    if (result <= 0)
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(result), "Custom Part Folder", $"Deletion of custom part folder '{partFolder.name}' failed.");
                }
            }
        }
        /// <summary>
        /// When the worker finishes, this either starts it again for a request that arrived while
        /// it was busy, or switches SolveInstance into output mode for the last stored request.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // isDAnull is false only when SolveInstance stored a new request while the worker was
            // busy. One rerun with the newest arg handles it, and any earlier queued requests are
            // replaced.
            if (!isDAnull)
            {
                bw1.RunWorkerAsync(arg);
                isDAnull = true;
            }
            else
            {
                // setoutput makes the direct SolveInstance call below write the results instead of
                // starting the worker again.
                setoutput = true;
                SolveInstance(arg);
            }
        }
        /// <summary>
        /// Runs in two passes. A normal solve starts the background worker, or queues the request
        /// if the worker is busy. The output pass, started from the completion handler, writes the
        /// results.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // The output pass expires downstream objects, writes the errors and, when an AxisVM
            // application is present, the app data. It then asks the canvas document for a new
            // solution without expiring every object.
            if (setoutput)
            {
                ExpireDownStreamObjects();
                DA.SetDataList(0, errorList);

                if (axApp != null)
                {
                    var AXOut = new AxisAppData() { Value = appData };
                    DA.SetData(1, AXOut);
                }
                Grasshopper.Instances.ActiveCanvas.Document?.NewSolution(false);
                setoutput = false;
            }
            else
            {
                // The data access is kept in arg, so the completion handler can hand it back to
                // SolveInstance for the output pass.
                if (!bw1.IsBusy)
                {
                    bw1.RunWorkerAsync(DA);
                    arg = DA;
                    isDAnull = true;
                }
                else
                {
                    // Only the newest request is kept. isDAnull set to false tells the completion
                    // handler to run the worker once more.
                    arg = DA;
                    isDAnull = false;
                }
            }

        }

    }
}
