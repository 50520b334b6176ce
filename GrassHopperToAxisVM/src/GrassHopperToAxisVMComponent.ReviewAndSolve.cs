/*
 * After a transfer to AxisVM, this code re-syncs the component's cached ID lists and member
 * records with the live model, deletes generated load cases, marked cross sections and materials,
 * XLAM panels and custom part folders, and runs the component's work on a background worker.
 * Collect methods flatten the index and UID lists held by the *_sent member lists. Update and
 * Review methods rebuild the stored AxisVM indexes from UIDs or names, because a deletion or a
 * meshing step can shift or replace them. Throughout, a lookup result above zero counts as found,
 * and an API call returning zero or less counts as an error. SolveInstance and
 * Bw1_RunWorkerCompleted pass control back and forth through the setoutput, isDAnull and arg
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using Grasshopper.Kernel;
using AxisVM;
using System.Reflection.Emit;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        #region Collect IDs
        /// <summary>
        /// Each Collect method clears its cached field and refills it from the sent members, then
        /// returns that same field. A list a caller still holds is therefore emptied and refilled
        /// by the next call of the same method.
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
        /// Covers plain lines and mesh edges only. CollectAllLineIDs also adds the lines of mesh
        /// surfaces, mesh domains and domains.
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
        /// Starts from the lineUIDs field instead of reading lines and mesh edges again, so
        /// CollectLineUIDs must run first or these entries are stale. The order is lines, mesh
        /// edges, surfaces, mesh domains, domains. CollectAllLineIDs uses lines, surfaces, mesh
        /// domains, edges, domains, so positions in the two results do not correspond.
        /// </summary>
        private List<int> CollectAllLineUIDs()
        {
            lineUIDsAll.Clear();
            lineUIDsAll.AddRange(this.lineUIDs);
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
        /// Meshed domains come first, then plain domains. The UID version uses the same order, so
        /// the two lists line up only if each member's own index and UID lists do.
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
        #endregion
        #region Update IDs
        /// <summary>
        /// Rebuilds each member's node index list from its node UIDs. Lookups of zero or below are
        /// skipped, so axisid_point can end up shorter than axisUID_point. For example, UIDs [12,
        /// 40] where 40 is no longer in the model leave a single index.
        /// </summary>
        private void UpdateNodeIDs(List<Structs.AxisMember> memberList)
        {
            foreach (Structs.AxisMember member in memberList)
            {
                member.ClearPointIDs();
                foreach (int nodeUID in member.axisUID_point)
                {
                    int index = axNodes.get_IndexOfUID(nodeUID);
                    if (index > 0)
                    {
                        member.axisid_point.Add(index);
                    }
                }
            }
        }
        /// <summary>
        /// All six sent lists are typed as AxisMember lists, so one loop serves points, lines,
        /// edges, surfaces, mesh domains and domains.
        /// </summary>
        private void UpdateAllNodeIDs()
        {
            UpdateNodeIDs(this.points_sent);
            UpdateNodeIDs(this.lines_sent);
            UpdateNodeIDs(this.meshEdges_sent);
            UpdateNodeIDs(this.meshSurfaces_sent);
            UpdateNodeIDs(this.meshDomains_sent);
            UpdateNodeIDs(this.domains_sent);
            return;
        }
        private void UpdateLineAndNodeIDs(Array lineIDs, Structs.AxisMember axisMember)
        {
            foreach (int lineID in lineIDs)
            {
                axisMember.axisid_line.Add(lineID);
                axisMember.axisUID_line.Add(axLines.get_UID(lineID));
                int startNodeID = axLines[lineID].StartNode;
                int startNodeUID = axNodes.get_UID(startNodeID);
                axisMember.axisid_point.Add(startNodeID);
                axisMember.axisUID_point.Add(startNodeUID);
                int endNodeID = axLines[lineID].EndNode;
                // A line whose end node equals its start node adds that node only once.
                if (endNodeID != startNodeID)
                {
                    int endNodeUID = axNodes.get_UID(endNodeID);
                    axisMember.axisid_point.Add(endNodeID);
                    axisMember.axisUID_point.Add(endNodeUID);
                }
            }
            return;
        }
        /// <summary>
        /// After AxisVM meshing, a member or domain is made of new lines and nodes. This method
        /// replaces the stored line and node IDs of the matching sent records with those read back
        /// from the model.
        /// </summary>
        private void UpdateIDsInMeshedMembers()
        {
            Array meshMemberLineIDs = null;
            // Settings of any type other than member or domain are skipped. The foreach casts each
            // AxMemberList entry to the type named by the setting, so a mismatched entry throws an
            // InvalidCastException.
            foreach (Structs.AxMeshSettings meshSetting in this.meshSettings_sent)
            {
                if (meshSetting.Type == ItemType.member)
                {
                    foreach (Structs.AxisLine member in meshSetting.AxMemberList)
                    {
                        // The match requires the whole member UID sequence to be equal. Meshed
                        // members with no sent counterpart are ignored.
                        var memberInModel = (Structs.AxisLine)lines_sent.Find(x => x.axisUID_member.SequenceEqual(member.axisUID_member));
                        if (memberInModel is null)
                        {
                            continue;
                        }
                        memberInModel.axisUID_line.Clear();
                        memberInModel.axisid_line.Clear();
                        memberInModel.axisUID_point.Clear();
                        memberInModel.axisid_point.Clear();
                        foreach (int axisid_member in member.axisid_member)
                        {
                            // GetLinesLocX fills the array through ref. The same variable is
                            // reused for every member index.
                            this.axMembers[axisid_member].GetLinesLocX(ref meshMemberLineIDs);
                            int noLinesInMesh = meshMemberLineIDs.Length;
                            int j = 0;
                            foreach (int lineID in meshMemberLineIDs)
                            {
                                j++;
                                // add line id and uid
                                memberInModel.axisid_line.Add(lineID);
                                memberInModel.axisUID_line.Add(axLines.get_UID(lineID));
                                // add start node id and uid
                                int startNodeID = axLines[lineID].StartNode;
                                memberInModel.axisid_point.Add(startNodeID);
                                memberInModel.axisUID_point.Add(axNodes.get_UID(startNodeID));
                                if (j != noLinesInMesh)
                                {
                                    continue;
                                }
                                // add end node id and uid, only for last line in meshed member
                                int endNodeID = axLines[lineID].EndNode;
                                memberInModel.axisid_point.Add(endNodeID);
                                memberInModel.axisUID_point.Add(axNodes.get_UID(endNodeID));
                            }
                        }
                    }
                    continue;
                }
                if(meshSetting.Type == ItemType.domain)
                {
                    foreach (Structs.AxisDomain member in meshSetting.AxMemberList)
                    {
                        // Domains are matched on their full domain UID sequence, and unmatched
                        // entries are skipped.
                        var memberInModel = (Structs.AxisDomain)domains_sent.Find(x => x.axisUID_domain.SequenceEqual(member.axisUID_domain));
                        if (memberInModel is null)
                        {
                            continue;
                        }
                        memberInModel.axisUID_line.Clear();
                        memberInModel.axisid_line.Clear();
                        memberInModel.axisUID_point.Clear();
                        memberInModel.axisid_point.Clear();
                        memberInModel.axisid_meshSurface.Clear();
                        memberInModel.axisUID_meshSurface.Clear();
                        // The stored UIDs are cleared above, so no index is looked up from them
                        // here. Node indexes and UIDs are both rebuilt from the contour and hole
                        // lines below.
                        memberInModel.axisid_point.AddRange(memberInModel.axisUID_point.ConvertAll(nodeUID => axNodes.get_IndexOfUID(nodeUID)));
                        foreach (int domainID in member.axisid_domain)
                        {
                            IAxisVMDomain domain = axDomains.get_Item(domainID);
                            if (domain is null)
                            {
                                continue;
                            }
                            // The domain's mesh surface IDs and their UIDs are appended. A null or
                            // empty array adds nothing.
                            Array meshingSurfaceIDs = domain.MeshSurfaceIds;
                            if(!(meshingSurfaceIDs is null) && meshingSurfaceIDs.Length != 0)
                            {
                                int elementCount = meshingSurfaceIDs.Length;
                                int count = 0;
                                foreach (int meshingSurfaceID in meshingSurfaceIDs)
                                {
                                    count++;
                                    memberInModel.axisid_meshSurface.Add(meshingSurfaceID);
                                    memberInModel.axisUID_meshSurface.Add(axSurfaces.get_UID(meshingSurfaceID));
                                }
                            }
                            // Contour lines are added before hole lines. Holes are read only when
                            // the contour is non-empty.
                            Array contourLineIDs = domain.ContourLines;
                            if(!(contourLineIDs is null) && contourLineIDs.Length > 0)
                            {
                                UpdateLineAndNodeIDs(contourLineIDs, memberInModel);
                                int holeCount = domain.HoleCount;
                                // HoleLines is indexed from 1 up to and including HoleCount.
                                for (int holeNum = 1; holeNum <= holeCount; holeNum++)
                                {
                                    Array holeLines = domain.HoleLines[holeNum];
                                    UpdateLineAndNodeIDs(holeLines, memberInModel);
                                }
                            }
                        }
                        // Only the index list is filtered, so the UID list keeps all of its
                        // entries and the two may differ in length.
                        memberInModel.axisid_point.RemoveAll(x => x < 0);
                    }
                    continue;
                }
            }
            return;
        }
        #endregion
        #region Delete Functions
        /// <summary>
        /// Clears the load cases recorded in lc_sent, after first removing seismic load cases and
        /// groups through an AxSeismicSettings instance.
        /// </summary>
        private void DeleteLoadsAndLoadcases()
        {
            AxSeismicSettings dummy = new AxSeismicSettings();
            dummy.DeleteSeismicLoadCasesAndGroups(axModel);

            // The index is looked up from the UID on every pass instead of being stored, so it
            // reflects the model after earlier deletions. lc_sent itself is not changed.
            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                int index = axLoadcases.get_IndexOfUID(lc_sent[i].axisUID);
                if (index <= 0)
                {
                    continue;
                }
                int error;
                error = this.axLoadcases.DeleteAllLoadsFromLoadCase(index);
                // As elsewhere in this code, a result of zero or less is an error code. It is
                // converted to the enum member and recorded, and the loop goes on.
                if (error <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Some loads have not been deleted from the loadcase {0}.", lc_sent[i].lcName), "");
                }
                // A case named ST1 is emptied of loads but never deleted here.
                if (lc_sent[i].lcName != "ST1")
                {
                    error = this.axLoadcases.Delete_V153(index, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                    if (error <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Deletion of the loadcase {0} failed.", lc_sent[i].lcName), "");
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Deletes cross sections whose names carry the delete marker, removes their records from
        /// both app data lists, then re-indexes by name and drops records whose name is no longer
        /// found.
        /// </summary>
        private void ReviewCSLists()
        {
            // The collection is 1-based, and walking down from Count means deleting item i does
            // not shift indexes still to be visited.
            for (int i = this.axCrossSections.Count; i >= 1; i--) {
                AxisVM.AxisVMCrossSection axCrs = this.axCrossSections[i];
                int stringLength = axCrs.Name.Length;
                string delSuffix = "_TO_DELETE";
                if(stringLength > delSuffix.Length && axCrs.Name.Contains(delSuffix))
                {
                    // The kept name runs to the end of the marker, so it includes it.
                    // "HEA200_TO_DELETE" gives 6 + 10 = 16 characters, the whole name, so matching
                    // records must carry the marker too.
                    int delStart = axCrs.Name.IndexOf(delSuffix) + delSuffix.Length;
                    string crsName = axCrs.Name.Substring(0, delStart);
                    // When Find returns null, Remove does nothing, so a missing record is not an
                    // error.
                    this.appData.crsInModel.Remove(this.appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(axCrs.CrossSectionShapeEx, "", crsName, i))));
                    this.appData.crs_sent.Remove(this.appData.crs_sent.Find(x => x.csName == crsName && x.axisID == i && x.csShape == axCrs.CrossSectionShapeEx.ToString()));
                    this.axCrossSections.Delete(i);
                    continue;
                }
            }
            // Indexes are refreshed first, so records whose name lookup now gives a negative index
            // are the ones removed.
            UpdateCSIDs();
            appData.crsInModel.RemoveAll(x => x.index < 0);
            appData.crs_sent.RemoveAll(x => x.axisID < 0);
            return;
        }
        /// <summary>
        /// Name is the key: the index comes from the name, and for sent sections the UID is then
        /// read at that index.
        /// </summary>
        private void UpdateCSIDs()
        {
            foreach (CrossSectionData cs in this.appData.crsInModel)
            {
                int index = this.axCrossSections.IndexOf(cs.name);
                cs.index = index;
            }
            foreach (Structs.CrossSection cs in this.appData.crs_sent)
            {
                int index = this.axCrossSections.IndexOf(cs.csName);
                cs.axisID = index;
                cs.axisUID = this.axCrossSections.get_UID(index);
            }
            return;
        }
        /// <summary>
        /// Only the parts directly in each top-level folder are re-indexed, not those in
        /// subfolders. Parts without a positive UID keep their old axisID.
        /// </summary>
        private void ReviewPartIDs()
        {
            foreach(Structs.AxisPartFolder partFolder in this.partFolders_sent)
            {
                partFolder.parts.ForEach(part =>
                {
                    if(part.axisUID > 0)
                    {
                        int axisPartIndex = this.axCustomParts.get_IndexOfUID(part.axisUID);
                        part.axisID = axisPartIndex;
                    }
                });
            }
        }
        /// <summary>
        /// Acts only when the model has more than one load case and no sent case is named ST1. In
        /// that situation, empty ST1 cases are removed.
        /// </summary>
        private void ReviewLoadCaseList()
        {
            int count = this.axLoadcases.Count;
            if (!(count > 1) || lc_sent.Exists(x => x.lcName == "ST1")) // if no other cases than ST1 or there is at least one ST1 case
            {
                return;
            }
            // Once set, deleted stays true, so every later and lower i also refreshes the sent
            // indexes.
            bool deleted = false;
            for (int i = count; i >= 1; i--)
            {
                // delete all loadcases called ST1
                if (this.axLoadcases.get_Name(i) == "ST1" && this.axLoadcases.get_LoadCount(i) == 0 && this.axLoadcases.get_GroupID(i) == 0)
                {
                    // Only ST1 cases with no loads and group ID 0 are deleted, with both flags
                    // false, unlike the true flags used in DeleteLoadsAndLoadcases.
                    int error = this.axLoadcases.Delete_V153(i, ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                    if(error > 0)
                    {
                        deleted = true;
                    } else
                    {
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(error), "Loadcase", string.Format("Deletion of the empty ST1 loadcase failed."), "");
                    }
                }
                // After a deletion, sent cases recorded above index i get their index looked up
                // again from their UID.
                if (deleted)
                {
                    foreach (var lc in lc_sent.FindAll(x => x.axisid > i))
                    {
                        lc.axisid = axLoadcases.get_IndexOfUID(lc.axisUID);
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Deletes materials whose names carry the delete marker, removes their sent record, and
        /// then re-indexes both material lists by name.
        /// </summary>
        private void ReviewMaterialLists()
        {
            List<string> matNames = new List<string>();
            for (int i = this.axMaterials.Count; i >= 1; i--)
            {
                AxisVM.AxisVMMaterial axMat = this.axMaterials[i];
                string axName = axMaterials[i].Name;
                int stringLength = axName.Length;
                string delSuffix = "_TO_DELETE";
                if (stringLength > delSuffix.Length && axName.Contains(delSuffix))
                {
                    string designCode = axMat.NationalDesignCode.ToString();
                    // Unlike cross sections, the marker is cut off: "S235_TO_DELETE" has the
                    // marker at 4, giving "S235".
                    int delStart = axName.IndexOf(delSuffix);
                    string matName = axName.Substring(0, delStart);
                    this.appData.mat_sent.Remove(this.appData.mat_sent.Find(x => x.name == matName && x.axisID == i && x.designCode == designCode));
                    this.axMaterials.Delete(i);
                } else
                {
                    // Only unmarked names are collected, so matNames holds the materials that
                    // remain in the model.
                    matNames.Add(axName);
                }
            }
            // matlsInModel is pruned to surviving names. mat_sent is not pruned, and an entry
            // whose name is missing keeps whatever IndexOf returned.
            appData.matlsInModel.RemoveAll(x => !matNames.Contains(x.name));
            UpdateMaterialIDs(appData.matlsInModel);
            UpdateMaterialIDs(appData.mat_sent);
        }
        /// <summary>
        /// Both overloads change the records in place and return the same list they were given.
        /// </summary>
        private List<MaterialData> UpdateMaterialIDs(List<MaterialData> source)
        {
            foreach (MaterialData data in source)
            {
                string name = data.name;
                int index = this.axMaterials.IndexOf(name);
                data.index = index;
            }
            return source;
        }
        private List<Structs.Material> UpdateMaterialIDs(List<Structs.Material> source)
        {
            foreach (Structs.Material data in source)
            {
                string name = data.name;
                int index = this.axMaterials.IndexOf(name);
                data.axisID = index;
                data.axisUID = this.axMaterials.get_UID(index);
            }
            return source;
        }
        /// <summary>
        /// A panel in the model is kept only if its generated name exists in both xlamPanelsInModel
        /// and xlamPanels_sent. Otherwise it is deleted, walking down so that lower indexes stay
        /// valid.
        /// </summary>
        private void ReviewXLAMLists()
        {
            for (int i = this.axXLAMPanels.Count; i >= 1; i--)
            {
                string omnName = axXLAMPanels.get_Name(i);
                if ( !this.appData.xlamPanelsInModel.Exists(x => x.GenerateAxisName() == omnName)
                    || !this.appData.xlamPanels_sent.Exists(y => y.GenerateAxisName() == omnName))
                {
                    this.axXLAMPanels.Delete(i);
                }
            }
            UpdateXLAMPanelIDs(appData.xlamPanelsInModel);
            UpdateXLAMPanelIDs(appData.xlamPanels_sent);
            // Records whose name lookup gives zero or less are dropped. Cross sections, by
            // contrast, drop only negative values.
            appData.xlamPanelsInModel.RemoveAll(x => x.index <= 0);
            appData.xlamPanels_sent.RemoveAll(x => x.axisid <= 0);
        }
        private List<XLAMPanelData> UpdateXLAMPanelIDs(List<XLAMPanelData> source)
        {
            foreach(var panel in source)
            {
                string omnName = panel.GenerateAxisName();
                int index = this.axXLAMPanels.IndexOf(omnName);
                panel.index = index;
            }
            return source;
        }
        private List<Structs.AxXLAMPanel> UpdateXLAMPanelIDs(List<Structs.AxXLAMPanel> source)
        {
            foreach (var panel in source)
            {
                string omnName = panel.GenerateAxisName();
                int index = this.axXLAMPanels.IndexOf(omnName);
                panel.axisid = index;
            }
            return source;
        }
        /// <summary>
        /// Recursively deletes the parts of a folder, then its subfolders depth-first. When called
        /// on the top folder, it also deletes that folder's entry under the AxisVM root.
        /// </summary>
        private void DeleteAxisPartsAndFolders(Structs.AxisPartFolder partFolder, bool isTopFolder = false)
        {
            if (partFolder == null)
                return;
            foreach (var part in partFolder.parts)
            {
                // Parts that are null, have no positive UID, or are no longer found in the model
                // are skipped.
                if (part == null || part.axisUID <= 0) continue;
                int index = axCustomParts.get_IndexOfUID(part.axisUID);
                if (index <= 0)
                    continue;
                int error = axCustomParts.DeletePart(index);
                if (error <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part", $"Deletion of custom part '{part.name}' failed.", "");
                }
            }
            // The subfolder list is walked backwards and left unchanged. Each subfolder is emptied
            // by recursion before its own entry is deleted.
            for (int i = partFolder.subFolders.Count - 1; i >= 0; i--)
            {
                var subFolder = partFolder.subFolders[i];
                DeleteAxisPartsAndFolders(subFolder);
                // The parent folder is looked up by path after the recursion, and the subfolder ID
                // is resolved through GetCustomPartSubfolderID.
                var axFolder = axCustomParts.GetCustomPartFolderByPath(partFolder.path);
                if( !(axFolder is null) )
                {
                    int asfID = GetCustomPartSubfolderID(axFolder, subFolder);
                    int error = axFolder.DeleteSubFolder(asfID, EPartControl.PartControlNone);
                    if( error <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part Folder", $"Deletion of custom part folder '{subFolder.name}' failed.", "");
                    }
                }
            }
            // Root entries are compared against the folder name prefixed with a tab character, and
            // only the first match is deleted.
            if (isTopFolder && axCustomParts.RootFolder.SubFolderCount > 0)
            {
                AxisVM.AxisVMCustomPartFolder rootFolder = axCustomParts.RootFolder;
                int axSubFolderCount = rootFolder.SubFolderCount;
                int ID = 0;
                for (int asfID = 1; asfID <= axSubFolderCount; asfID++)
                {
                    var aFolder = rootFolder.get_SubFolder(asfID);
                    if (aFolder.Name == "\t" + partFolder.name)
                    {
                        ID = asfID;
                        break;
                    }
                }
                if (ID > 0)
                {
                    int error = axCustomParts.RootFolder.DeleteSubFolder(ID, EPartControl.PartControlNone);
                    if (error <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error), "Custom Part Folder", $"Deletion of custom part folder '{partFolder.name}' failed.", "");
                    }
                }
            }
            return;
        }
        #endregion

        /// <summary>
        /// Called when bw1 finishes. If a request arrived while it was busy, it reruns with the
        /// latest stored DA. Otherwise it sets setoutput and calls SolveInstance so that the
        /// outputs are written.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (isDAnull == false)
            {
                bw1.RunWorkerAsync(arg);
                isDAnull = true;
            }
            else
            {
                setoutput = true;
                SolveInstance(arg);
            }
        }
        /// <summary>
        /// Has two modes. With setoutput set, it publishes the error list to output 0 and the app
        /// data to output 1. Otherwise it hands DA to bw1.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput == true)
            {
                ExpireDownStreamObjects();
                DA.SetDataList(0, this.errorList);
                if(!(axApp is null))
                {
                    AxisAppData gH_AxisModel = new AxisAppData();
                    gH_AxisModel.Value = this.appData;
                    DA.SetData(1, gH_AxisModel);
                }
                // Asks the active Grasshopper document for a new solution, if a document exists.
                // setoutput is cleared afterwards, so the next call starts the worker again.
                Grasshopper.Instances.ActiveCanvas.Document?.NewSolution(false);
                setoutput = false;
            }
            else
            {
                // RunWorkerAsync throws while the worker is busy. In that case the latest DA is
                // stored, and isDAnull false marks a pending rerun for the completion handler.
                if (bw1.IsBusy != true)
                {
                    bw1.RunWorkerAsync(DA);
                    arg = DA;
                    isDAnull = true;
                }
                else
                {
                    arg = DA;
                    isDAnull = false;
                }
            }
        }
    }
}
