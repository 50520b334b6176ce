/*
 * Reads the open AxisVM model and writes Grasshopper-side data into it. It covers link elements,
 * custom part folders with their parts, load groups and load combinations. InitializeModelContents
 * caches the model's collection interfaces in fields, and every other method here works through
 * those fields, so it must run first. FillModelData records what the file already holds: element
 * counts and UIDs, plus materials and cross-sections added to appData lists. Each send method
 * writes the AxisVM ids it gets back into the input records and returns clones of the records it
 * handled. Every failure goes through AddError, with the AxisVM error code mapped to an enum
 * member by Converter.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using GH_IO.Serialization;
using AxisVM;
using System.Runtime.InteropServices;
using System.Resources;
using Rhino.DocObjects.Custom;
using rhino = Rhino;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Copies each collection reference from axModel, and the object creator from
        /// appData.axApp, into fields. It also switches NodeBreaksUnmeshedMember off, so this model
        /// setting applies to everything sent after initialization.
        /// </summary>
        private void InitializeModelContents()
        {
            axNodes = axModel.Nodes;
            axLines = axModel.Lines;
            axMembers = axModel.Members;
            axMaterials = axModel.Materials;
            axCrossSections = axModel.CrossSections;
            axLoads = axModel.Loads;
            axLoadcases = axModel.LoadCases;
            axNodalSupports = axModel.NodalSupports;
            axNodesSupports = axModel.NodesSupports;
            axSurfaces = axModel.Surfaces;
            axCalculation = axModel.Calculation;
            axWindows = axModel.Windows;
            axDomains = axModel.Domains;
            axLoadGroups = axModel.LoadGroups;
            axLoadCombinations = axModel.LoadCombinations;
            axLineSupports = axModel.LineSupports;
            axDomainSupports = axModel.DomainSupports;
            axSurfaceSupports = axModel.SurfaceSupports;
            axLoadPanels = axModel.LoadPanels;
            axRigidBodies = axModel.RigidBodies;
            axReferences = axModel.References;
            axEdgeConnections = axModel.EdgeConnections;
            axDiaphragms = axModel.Diaphragm;
            axLinkElements = axModel.LinkElements;
            axXLAMPanels = axModel.XLAMpanels;
            axSpringParams = axModel.SpringParams;
            axWindLoad = axModel.WindLoad;
            axSettings = axModel.Settings;
            axSettings.NodeBreaksUnmeshedMember = ELongBoolean.lbFalse;
            axObjectCreator = appData.axApp.ObjectCreator;
            axStoreys = axModel.Storeys;
            axMembersSupports = axModel.MembersSupports;
            axMovingLoads = axModel.MovingLoads;
            axCustomParts = axModel.CustomParts;
        }
        /// <summary>
        /// Snapshots the model before anything is added. The counts and UIDs go into the *InFile
        /// fields, and the materials and cross-sections go into appData lists. AxisVM collections
        /// are 1-based, so every loop runs from 1 to Count inclusive. The lists are appended to
        /// without being cleared, so each call adds the current entries again.
        /// </summary>
        public void FillModelData()
        {
            nodeCountInFile = axNodes.Count;
            lineCountInFile = axLines.Count;
            surfaceCountInFile = axSurfaces.Count;
            domainCountInFile = axDomains.Count;

            for (int i = 1; i <= nodeCountInFile; i++)
                pointUIDsInFile.Add(axNodes.get_UID(i));
            for (int i = 1; i <= lineCountInFile; i++)
                lineUIDsInFile.Add(axLines.get_UID(i));
            for (int i = 1; i <= surfaceCountInFile; i++)
                surfaceUIDsInFile.Add(axSurfaces.get_UID(i));
            for (int i = 1; i <= domainCountInFile; i++)
                domainUIDsInFile.Add(axDomains.get_UID(i));


            for (int imatl = 1; imatl <= axMaterials.Count; imatl++)
            {
                // Stores the material's national design code, its name and its 1-based index in
                // the materials collection.
                appData.matlsInModel.Add(new MaterialData(axMaterials.get_Item(imatl).NationalDesignCode, axMaterials.get_Item(imatl).Name, imatl));
            }

            for (int icrs = 1; icrs <= axCrossSections.Count; icrs++)
            {
                // The second argument is always an empty string here; the shape, name and 1-based
                // index come from the cross-section itself.
                appData.crsInModel.Add(new CrossSectionData(axCrossSections.get_Item(icrs).CrossSectionShapeEx, "", axCrossSections.get_Item(icrs).Name, icrs));
            }
        }

        /// <summary>
        /// Shortens a path for dialog text by splitting only on backslashes. With more than four
        /// segments it keeps the first segment, "...", and the last two. For example,
        /// "C:\a\b\c\d\e.axs" has six segments and becomes "C:\...\d\e.axs". "C:\a\b\c.axs" has
        /// exactly four segments and is returned unchanged.
        /// </summary>
        public string ShortFilePathForDlgs(string filepath)
        {
            string[] sepFilePath = filepath.Split(new[] { "\\" }, StringSplitOptions.None);
            List<string> lsFilePath = new List<string> { };
            foreach (string element in sepFilePath)
                lsFilePath.Add(element);

            string dlgFilePath = "";
            if (lsFilePath.Count > 4)
                dlgFilePath = lsFilePath[0] + "\\...\\" + lsFilePath[lsFilePath.Count - 2] + "\\" + lsFilePath[lsFilePath.Count - 1];
            else dlgFilePath = filepath;

            return dlgFilePath;
        }
        /// <summary>
        /// Sends each link to AxisVM and returns clones of only those accepted. Links whose main
        /// line has no AxisVM id are skipped without an error. Line-to-line links also need ids for
        /// the slave line and both master link lines. Only the first id of each line list is used.
        /// A link type other than node-to-node or line-to-line passes these checks but is not sent
        /// and adds nothing to the result.
        /// </summary>
        public List<Structs.AxLink> DrawLinkElements(List<AxLink> links)
        {
            List<Structs.AxLink> drawnlinks = new List<Structs.AxLink>();
            foreach (var link in links)
            {
                if (link.Value.line.axisid_line.Count == 0)
                {
                    continue;
                }
                if (link.Value.linkType.t == ELineType.LT_LL_LINK && (link.Value.slaveLine.axisid_line.Count == 0 || link.Value.masterStartLink.axisid_line.Count == 0 || link.Value.masterEndLink.axisid_line.Count == 0))
                {
                    continue;
                }
                 
                // Copies the six stiffness components (three translational, three rotational)
                // field by field into the AxisVM record.
                var axisVert = default(RStiffnesses);
                axisVert.x = link.Value.stiffnesses.x;
                axisVert.y = link.Value.stiffnesses.y;
                axisVert.z = link.Value.stiffnesses.z;
                axisVert.xx = link.Value.stiffnesses.xx;
                axisVert.yy = link.Value.stiffnesses.yy;
                axisVert.zz = link.Value.stiffnesses.zz;

                var axisNonLinearity = default(RNonLinearity);
                // Each nonlinearity value is cast through int, so the local enum must share its
                // numeric values with ELineNonLinearity.
                axisNonLinearity.x = (ELineNonLinearity)(int)link.Value.nonlinearity.x;
                axisNonLinearity.y = (ELineNonLinearity)(int)link.Value.nonlinearity.y;
                axisNonLinearity.z = (ELineNonLinearity)(int)link.Value.nonlinearity.z;
                axisNonLinearity.xx = (ELineNonLinearity)(int)link.Value.nonlinearity.xx;
                axisNonLinearity.yy = (ELineNonLinearity)(int)link.Value.nonlinearity.yy;
                axisNonLinearity.zz = (ELineNonLinearity)(int)link.Value.nonlinearity.zz;

                var axisResistance = default(RResistances);
                axisResistance.x = link.Value.resistances.x;
                axisResistance.y = link.Value.resistances.y;
                axisResistance.z = link.Value.resistances.z;
                axisResistance.xx = link.Value.resistances.xx;
                axisResistance.yy = link.Value.resistances.yy;
                axisResistance.zz = link.Value.resistances.zz;

                if (link.Value.linkType.t == ELineType.LT_NN_LINK)
                {
                    var axLinkNN = default(RNNLinkElementRec);
                    axLinkNN.LineId = link.Value.line.axisid_line[0];
                    axLinkNN.SystemGLR = link.Value.csys.t;
                    axLinkNN.MasterPoint = link.Value.masterPoint;
                    // A reference id of zero or below is sent as 0.
                    axLinkNN.RefZId = link.Value.reference.axisid > 0 ? link.Value.reference.axisid : 0;
                    axLinkNN.PositionType = link.Value.positionType.t;
                    axLinkNN.Position = link.Value.position;
                    axLinkNN.Stiffnesses = axisVert;
                    // Resistances and nonlinearity are filled only for nonlinear node-to-node
                    // links; otherwise they keep the zeroed values from default(). Line-to-line
                    // links below always pass both.
                    if (link.Value.isNonlinear)
                    {
                        axLinkNN.Resistances = axisResistance;
                        axLinkNN.NonLinearity = axisNonLinearity;
                    }
                    // AddNN returns the new link element id, which is written back into the link.
                    // A result of zero or below is an error code.
                    link.Value.axisid = axLinkElements.AddNN(ref axLinkNN);

                    // A failed link stays out of the returned list, but its axisid field keeps the
                    // negative error code.
                    if (link.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(link.Value.axisid),"Node to Node Link Element", "Node to Node Link Element(s) have not been sent.","");
                    else
                        drawnlinks.Add(link.Value.Clone());
                }

                // A separate if rather than else if; a link has one type, so at most one of the
                // two branches runs.
                if (link.Value.linkType.t == ELineType.LT_LL_LINK)
                {
                    var axLinkLL = default(RLLLinkElementRec);
                    axLinkLL.MasterLine = link.Value.line.axisid_line[0];
                    axLinkLL.SlaveLine = link.Value.slaveLine.axisid_line[0];
                    axLinkLL.MasterStartLink = link.Value.masterStartLink.axisid_line[0];
                    axLinkLL.MasterEndLink = link.Value.masterEndLink.axisid_line[0];
                    axLinkLL.PositionType = link.Value.positionType.t;
                    axLinkLL.Position = link.Value.position;
                    axLinkLL.Stiffnesses = axisVert;
                    axLinkLL.Resistances = axisResistance;
                    axLinkLL.NonLinearity = axisNonLinearity;
                    link.Value.axisid = axLinkElements.AddLL(ref axLinkLL);

                    if (link.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(link.Value.axisid), "Line to Line Link Element", "Line to Line Link Element(s) have not been sent.", "");
                    else
                        drawnlinks.Add(link.Value.Clone());
                }
            }
            return drawnlinks;
        }
        /// <summary>
        /// Warns about duplicate names among the non-null top-level folders, then builds the whole
        /// folder tree under axCustomPartFolder. The recursive pass writes AxisVM ids into the
        /// parts in place. Cloning happens after it, so the returned values carry those ids.
        /// </summary>
        public List<Structs.AxisPartFolder> CreatePartsAndFolders(List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {
            // Keeps every folder whose name occurs more than once. For names A, B, A, both A
            // entries are kept. The nested FindAll makes this quadratic in the number of folders.
            List<AxisPartFolder> repeatedFolders = partFolders.FindAll(x => x != null && partFolders.FindAll(y => y != null && y.Value.name == x.Value.name).Count > 1);
            if (repeatedFolders.Count > 0)
            {
                // Reduces the repeated folders to one name per group.
                List<string> repeatedFolderNames = repeatedFolders.GroupBy(x => x.Value.name).Select(group => group.First()).ToList().ConvertAll(item => item.Value.name);

                StringBuilder sb = new StringBuilder();

                foreach (string word in repeatedFolderNames)
                {
                    sb.Append("\"" + word + "\", ");
                }

                // Drops the trailing ", ". The builder is never empty here, because this branch
                // needs at least one repeated folder. Names A and B give "A", "B" in quotes.
                string md = sb.ToString().Remove(sb.Length- 2);

                // A null error code with a "Note:" message: creation still goes ahead after this
                // warning.
                AddError(null, "", "Note: In the root folder of User-defined parts some AXISVM Custom Part Folders with the same name have been detected (" + md + "). Therefore the data organization may be different from user expectations. \nRecommendation: review the folder names and remove duplications. \n", "");
            }
            CreatePartsAndFoldersRecursive(partFolders, axCustomPartFolder);
            List<Structs.AxisPartFolder> partFoldersVal = new List<Structs.AxisPartFolder> { };
            partFoldersVal = partFolders.Where(y => y != null).ToList().ConvertAll(x => x.Value.Clone());
            return partFoldersVal;
        }


        /// <summary>
        /// Returns the 1-based index of the first subfolder whose name equals a tab character
        /// followed by the folder name. It also stores that index in sPartFolder.subFolderID. It
        /// returns -1 when nothing matches.
        /// </summary>
        private int GetCustomPartSubfolderID(IAxisVMCustomPartFolder axCustomPartFolder, Structs.AxisPartFolder sPartFolder)
        {
            for (int subfolderID = 1; subfolderID <= axCustomPartFolder.SubFolderCount; subfolderID++)
            {
                if (axCustomPartFolder.get_SubFolder(subfolderID).Name == "\t" + sPartFolder.name)
                {
                    sPartFolder.subFolderID = subfolderID;
                    return subfolderID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Creates folders and parts depth-first. A named folder becomes a new subfolder of
        /// axCustomPartFolder. If that creation fails, the folder's parts and subfolders are all
        /// skipped. A folder with a null or empty name puts its parts directly into the parent.
        /// Each part is built from the AxisVM ids of its items, then its id and UID are read back
        /// into the part object.
        /// </summary>
        public void CreatePartsAndFoldersRecursive(List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {
            foreach (AxisPartFolder AxfolParam in partFolders)
            {
                if (AxfolParam == null)
                { continue; }

                Structs.AxisPartFolder Axfol = AxfolParam.Value;

                IAxisVMCustomPartFolder axCurrentCustomPartFolder = null;
                if (Axfol.name != null && Axfol.name != "")
                {
                    int res_subFolder = axCustomPartFolder.AddSubFolder(Axfol.name);
                    if (res_subFolder <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(res_subFolder), "Custom Part Folder", "Custom part subfolder '" + Axfol.name + "' has not been created.", "");
                        continue;
                    }
                    // The subfolder is found again by name, not through the index AddSubFolder
                    // returned.
                    int subFolderID = GetCustomPartSubfolderID(axCustomPartFolder, Axfol);
                    axCurrentCustomPartFolder = axCustomPartFolder.get_SubFolder(subFolderID);
                }
                else
                {
                    axCurrentCustomPartFolder = axCustomPartFolder;
                }

                foreach (Structs.AxisPart Axc in Axfol.parts)

                {
                    if (Axc == null)
                    { continue; }

                    List<RPartItem> partItems = new List<RPartItem> { };

                    // Each item is matched against the supported types in order, and continue ends
                    // the check at the first match. Items of any other type add nothing to the
                    // part.
                    foreach (var axItem in Axc.axItems)
                    {
                        var axPt = axItem as Structs.AxisPoint;
                        if (axPt != null)
                        {
                            foreach (int points in axPt.axisid_point)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitpoint, Id = points };
                                partItems.Add(partItem);
                            }
                            continue;
                        }

                        var axLn = axItem as Structs.AxisLine;
                        if (axLn != null)
                        {
                            foreach (int lines in axLn.axisid_line)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                partItems.Add(partItem);
                            }
                            continue;
                        }

                        // A mesh adds three kinds of entries: its line ids as lines, its mesh
                        // surface ids as mesh surfaces, and its domain ids as domains.
                        var axMs = axItem as Structs.AxisMesh;
                        if (axMs != null)
                        {
                            foreach (int lines in axMs.axisid_line)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                partItems.Add(partItem);
                            }

                            foreach (int surfaces in axMs.axisid_meshSurface)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitmeshsurface, Id = surfaces };
                                partItems.Add(partItem);
                            }

                            foreach (int domains in axMs.axisid_domain)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitdomain, Id = domains };
                                partItems.Add(partItem);
                            }
                            continue;
                        }

                        var axDm = axItem as Structs.AxisDomain;
                        if (axDm != null)
                        {

                            foreach (int domains in axDm.axisid_domain)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitdomain, Id = domains };
                                partItems.Add(partItem);
                            }
                            continue;
                        }

                        var axLk = axItem as Structs.AxLink;
                        if (axLk != null)
                        {

                            Structs.AxLink link = axLk;

                            // A node-to-node link adds its line ids and the point ids of that
                            // line. A line-to-line link adds four line sets: master, slave, master
                            // start and master end. Any other link type adds nothing.
                            if (link.linkType.t == ELineType.LT_NN_LINK)
                            {
                                foreach (int lines in link.line.axisid_line)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                    partItems.Add(partItem);
                                }
                                foreach (int points in link.line.axisid_point)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitpoint, Id = points };
                                    partItems.Add(partItem);
                                }
                            }
                            else if (link.linkType.t == ELineType.LT_LL_LINK)
                            {
                                foreach (int lines in link.line.axisid_line)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                    partItems.Add(partItem);
                                }

                                foreach (int lines in link.slaveLine.axisid_line)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                    partItems.Add(partItem);
                                }

                                foreach (int lines in link.masterStartLink.axisid_line)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                    partItems.Add(partItem);
                                }

                                foreach (int lines in link.masterEndLink.axisid_line)
                                {
                                    RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                    partItems.Add(partItem);
                                }
                            }
                            continue;
                        }

                        var axDiaph = axItem as Structs.AxDiaphragm;
                        if (axDiaph != null)
                        {
                            foreach (int lines in axDiaph.lines.axisid_line)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                partItems.Add(partItem);
                            }
                            continue;
                        }

                        var axRigid = axItem as Structs.AxRigidBody;
                        if (axRigid != null)
                        {
                            foreach (int lines in axRigid.lines.axisid_line)
                            {
                                RPartItem partItem = new RPartItem { ItemType = EPartItemType.epitline, Id = lines };
                                partItems.Add(partItem);
                            }
                            continue;
                        }
                    }

                    // AddPart takes the items by reference as a System.Array, so the typed list is
                    // converted first.
                    System.Array partItemsArray = partItems.ToArray();
                    int res = axCurrentCustomPartFolder.AddPart(Axc.name, ref partItemsArray);
                    if (res <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(res), "Custom Part", "Custom part '" + Axc.name + "' has not been added to folder '" + Axfol.name + "'.", "");
                        continue;
                    }

                    // Defaults to the AddPart result when no existing part matches in the scan
                    // below.
                    int oriParID = res;

                    // Scans every part in the folder. Each part whose items include all of the new
                    // part's items overwrites oriParID, so the last such part wins. If parts 2 and
                    // 3 both contain the new items, index 3 is used. An empty item list matches
                    // every part, so it selects the last part.
                    for (int j = 1; j <= axCurrentCustomPartFolder.PartCount; j++)

                    {
                        System.Array partItems2 = null;
                        axCurrentCustomPartFolder.GetPart(j, ref partItems2);
                        List<RPartItem> ls1 = new List<RPartItem> { };

                        foreach (RPartItem item in partItems2)
                        {
                            ls1.Add(item);
                        }

                        if (partItems.All(x => ls1.Contains(x)))
                        {
                            oriParID = j;
                        }
                    }

                    // The id and UID are written into the part object itself, so they reach the
                    // clones returned by CreatePartsAndFolders.
                    Axc.axisID = axCurrentCustomPartFolder.get_PartId(oriParID);
                    Axc.axisUID = axCurrentCustomPartFolder.get_PartUID(oriParID);
                }

                // Each subfolder is wrapped on its own and recursed into under the folder just
                // created. The duplicate-name warning is therefore issued only for top-level
                // folders.
                foreach (Structs.AxisPartFolder AxPSub in Axfol.subFolders)
                {
                    AxisPartFolder objPartFolderWrap = new AxisPartFolder() { Value = AxPSub };
                    List<AxisPartFolder> ls = new List<AxisPartFolder>() { objPartFolderWrap };
                    CreatePartsAndFoldersRecursive(ls, axCurrentCustomPartFolder);
                }
            }


        }

        /// <summary>
        /// Adds each non-null load group and returns clones of all of them, including groups that
        /// were not created. The type and combination-type values are converted by enum member
        /// name. Enum.Parse throws if a name has no matching AxisVM member.
        /// </summary>
        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> loadgroupsdrawn = new List<Structs.AxLoadGroup>();
            for (int i = 0; i < lgs.Count; i++)
            {
                if (lgs[i] == null)
                    continue;

                lgs[i].Value.axisid = axLoadGroups.Add(lgs[i].Value.nameID, (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()), lgs[i].Value.simultan? ELongBoolean.lbTrue:ELongBoolean.lbFalse, (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString()));
                // Only a negative result triggers the lookup; a result of 0 is stored as is. The
                // lookup assigns the index of the last group with the same name. If no group
                // matches, the negative code stays in axisid.
                if (lgs[i].Value.axisid < 0)
                {
                    for (int j = 1; j <= axLoadGroups.Count; j++)
                    {
                        if (axLoadGroups[j].Name.Equals(lgs[i].Value.nameID))
                        {
                            lgs[i].Value.axisid = j;
                        }
                    }
                }

                loadgroupsdrawn.Add(lgs[i].Value.Clone());
            }
            return loadgroupsdrawn;
        }

        /// <summary>
        /// Adds each non-null load combination and returns clones of all of them. Each load case is
        /// resolved by its UID to an index in the model. A case that cannot be found is reported
        /// and dropped together with its factor.
        /// </summary>
        public List<Structs.AxLoadCombination> LoadCombinationFill(List<AxLoadCombination> lcos)
        {
            List<Structs.AxLoadCombination> loadcombationsdrawn = new List<Structs.AxLoadCombination>();
            for (int i = 0; i < lcos.Count; i++)
            {
                if (lcos[i] == null)
                    continue;

                List<int> indicesofLoadCases = new List<int>();
                List<int> keptPositions = new List<int>();
                int position = -1;
                // The position counter advances before the null check, so null entries still use a
                // slot. This keeps keptPositions aligned with the factors array.
                foreach (var lci in lcos[i].Value.loadcases)
                {
                    position++;
                    if (lci == null)
                        continue;

                    int index = axLoadcases.get_IndexOfUID(lci.axisUID);
                    if (index <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(index), "Load Combination", "Load case called '" + lci.lcName + " has not been found in the model.'", "");
                    else
                    {
                        indicesofLoadCases.Add(index);
                        keptPositions.Add(position);
                    }
                }

                // Keeps only the factors at the kept positions. Take cases [a, null, c] with
                // factors [1.35, 1.5, 1.0]. If a resolves to index 2 and c is not found, the call
                // gets indices [2] and factors [1.35].
                int res = axLoadCombinations.Add(lcos[i].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()), lcos[i].Value.factors.Where((f, k) => keptPositions.Contains(k)).ToArray(), indicesofLoadCases.ToArray());
                if (res <= 0)
                {
                    // On failure, an existing combination with the same name is taken over. The
                    // last one with that name wins. An error is raised only when no such
                    // combination exists.
                    bool isdone = false;
                    for (int j = 1; j <= axLoadCombinations.Count; j++)
                    {
                        if (axLoadCombinations.get_Name(j).Equals(lcos[i].Value.nameID))
                        {
                            lcos[i].Value.axisid = j;
                            lcos[i].Value.axisUID = axLoadCombinations.get_UID(j);
                            isdone = true;
                        }
                    }
                    if (!isdone)
                        AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(res), "Load Combination", "Load combination called '" + lcos[i].Value.nameID + " has not been created.'", "");
                }
                else
                {
                    lcos[i].Value.axisid = res;
                    lcos[i].Value.axisUID = axLoadCombinations.get_UID(res);
                }
                loadcombationsdrawn.Add(lcos[i].Value.Clone());
            }
            return loadcombationsdrawn;
        }
    }
}
