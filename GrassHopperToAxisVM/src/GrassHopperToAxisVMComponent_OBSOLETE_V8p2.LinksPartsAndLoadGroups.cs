/*
 * Connects a Grasshopper component to an open AxisVM model: it caches the model's collection
 * interfaces, records what the loaded file already holds, and sends link elements, custom part
 * folders, load groups and load combinations. InitializeModelContents has to run first, because
 * every other method reads the ax* fields it fills. Each send method walks its input list, skips
 * null entries, and writes the index or UID that AxisVM returns back into the input entry.
 * Failures go through AddError, and the method returns clones of entries. Custom part folders are
 * built by recursion, each subfolder being created under the AxisVM folder made for its parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        /// <summary>
        /// Caches every AxisVM collection interface of axModel in a field so the send methods share
        /// one reference to each. It also changes one model setting: NodeBreaksUnmeshedMember is
        /// switched off on the model itself.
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
            // Unlike the other fields, the object creator is taken from the application object,
            // not from the model.
            axObjectCreator = appData.axApp.ObjectCreator;
            axStoreys = axModel.Storeys;
            axMembersSupports = axModel.MembersSupports;
            axMovingLoads = axModel.MovingLoads;
            axCustomParts = axModel.CustomParts;

        }
        /// <summary>
        /// Snapshots the open file before anything is sent: the node, line, surface and domain
        /// counts, then the UID of each. AxisVM collections are 1-based, so every loop runs from 1
        /// to Count inclusive. Results are appended to the existing lists and nothing is cleared
        /// here, so a second call adds a second copy.
        /// </summary>
        public void FillModelData()
        {
            // Counts are read once and stored, so the loops below use these snapshot values, not a
            // live Count.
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

            for (int i = 1; i <= axMaterials.Count; i++)
            {
                // The AxisVM index i is stored with each material, so later code can refer to it
                // by the model's own numbering.
                appData.matlsInModel.Add(new MaterialData(axMaterials[i].NationalDesignCode, axMaterials[i].Name, i));
            }
            for (int i = 1; i <= axCrossSections.Count; i++)
            {
                // Cross sections are recorded the same way: shape, an empty second field, name,
                // and the 1-based AxisVM index.
                appData.crsInModel.Add(new CrossSectionData(axCrossSections[i].CrossSectionShapeEx, "", axCrossSections[i].Name, i));
            }

        }
        

        /// <summary>
        /// Shortens a backslash-separated path for display in dialogs. With more than four segments
        /// it keeps the first, inserts "...", then keeps the last two; for example
        /// "C:\a\b\c\d\model.axs" splits into six segments and becomes "C:\...\d\model.axs".
        /// "C:\a\b\f.axs" has four segments and is returned unchanged. Forward slashes are not
        /// treated as separators.
        /// </summary>
        public string ShortFilePathForDlgs(string filepath)
        {
            string[] stringSeparators = new string[] { "\\" };
            string[] fpsplit = filepath.Split(stringSeparators, StringSplitOptions.None);
            List<string> fpsplitList = new List<string>();
            foreach (string s in fpsplit) fpsplitList.Add(s);
            string dlgfilepath = "";
            if (fpsplitList.Count > 4)
                dlgfilepath = fpsplitList[0] + @"\...\" + fpsplitList[fpsplitList.Count - 2] + @"\" + fpsplitList[fpsplitList.Count - 1];
            else dlgfilepath = filepath;
            return dlgfilepath;
        }

        /// <summary>
        /// Sends each link to AxisVM as a node-to-node or line-to-line link element. The stiffness,
        /// nonlinearity and resistance records are copied component by component from the input.
        /// The id AxisVM returns is written into the input link, and only links that AxisVM
        /// accepted are cloned into the returned list.
        /// </summary>
        public List<Structs.AxLink> DrawLinkElements(List<AxLink> links)
        {
            List<Structs.AxLink> links_out = new List<Structs.AxLink>();
            foreach (var l in links)
            {
                // A link whose line has no AxisVM id yet cannot be placed. Only the first id in
                // axisid_line is used below.
                if (l.Value.line.axisid_line.Count == 0) continue;
                // A line-to-line link needs ids for all four lines it joins: master, slave, master
                // start and master end. If any of them is missing, the link is skipped silently.
                if (l.Value.linkType.t == ELineType.LT_LL_LINK && (l.Value.slaveLine.axisid_line.Count == 0 || l.Value.masterStartLink.axisid_line.Count == 0 || l.Value.masterEndLink.axisid_line.Count == 0)) continue;
                RStiffnesses stiffnesses = new RStiffnesses()
                {
                    x = l.Value.stiffnesses.x,
                    y = l.Value.stiffnesses.y,
                    z = l.Value.stiffnesses.z,
                    xx = l.Value.stiffnesses.xx,
                    yy = l.Value.stiffnesses.yy,
                    zz = l.Value.stiffnesses.zz
                };
                // Each component is cast through int, so this works only while the numeric values
                // of the input enum match ELineNonLinearity.
                RNonLinearity nonlinearity = new RNonLinearity()
                {
                    x = (ELineNonLinearity)(int)l.Value.nonlinearity.x,
                    y = (ELineNonLinearity)(int)l.Value.nonlinearity.y,
                    z = (ELineNonLinearity)(int)l.Value.nonlinearity.z,
                    xx = (ELineNonLinearity)(int)l.Value.nonlinearity.xx,
                    yy = (ELineNonLinearity)(int)l.Value.nonlinearity.yy,
                    zz = (ELineNonLinearity)(int)l.Value.nonlinearity.zz
                };
                RResistances resistances = new RResistances()
                {
                    x = l.Value.resistances.x,
                    y = l.Value.resistances.y,
                    z = l.Value.resistances.z,
                    xx = l.Value.resistances.xx,
                    yy = l.Value.resistances.yy,
                    zz = l.Value.resistances.zz
                };
                if (l.Value.linkType.t == ELineType.LT_NN_LINK)
                {
                    // A reference id that is not positive is passed as 0.
                    RNNLinkElementRec rNNLink = new RNNLinkElementRec()
                    {
                        LineId = l.Value.line.axisid_line[0],
                        SystemGLR = l.Value.csys.t,
                        MasterPoint = l.Value.masterPoint,
                        RefZId = l.Value.reference.axisid > 0 ? l.Value.reference.axisid : 0,
                        PositionType = l.Value.positionType.t,
                        Position = l.Value.position,
                        Stiffnesses = stiffnesses
                    };
                    // For node-to-node links, resistances and nonlinearity are attached only when
                    // the link is flagged nonlinear. Line-to-line links always carry them.
                    if (l.Value.isNonlinear)
                    {
                        rNNLink.Resistances = resistances;
                        rNNLink.NonLinearity = nonlinearity;
                    }
                    // AddNN returns the new element's index, or an error code that is not
                    // positive. The value is stored before the check, so a failed link keeps the
                    // error code in axisid.
                    l.Value.axisid = axLinkElements.AddNN(ref rNNLink);
                    if (l.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Node to Node Link Element", "Node to Node Link Element(s) have not been sent.", "");
                    else links_out.Add(l.Value.Clone());
                }
                // This is a separate if, not else-if. A link type matches at most one branch, and
                // a link of any other type is neither sent nor reported.
                if (l.Value.linkType.t == ELineType.LT_LL_LINK)
                {
                    RLLLinkElementRec rLLLink = new RLLLinkElementRec
                    {
                        MasterLine = l.Value.line.axisid_line[0],
                        SlaveLine = l.Value.slaveLine.axisid_line[0],
                        MasterStartLink = l.Value.masterStartLink.axisid_line[0],
                        MasterEndLink = l.Value.masterEndLink.axisid_line[0],
                        PositionType = l.Value.positionType.t,
                        Position = l.Value.position,
                        Stiffnesses = stiffnesses,
                        Resistances = resistances,
                        NonLinearity = nonlinearity,
                    };
                    l.Value.axisid = axLinkElements.AddLL(ref rLLLink);
                    if (l.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Line to Line Link Element", "Line to Line Link Element(s) have not been sent.", "");
                    else links_out.Add(l.Value.Clone());
                }

            }

            return links_out;
        }

        //From Grasshopper
        public List<Structs.AxisPartFolder> CreatePartsAndFolders(List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {
            // A folder is a duplicate when another folder in the same list has the same name; this
            // is quadratic in the list size. Null entries are passed over, as the recursive step
            // skips them.
            var duplicates = partFolders.FindAll(x => x != null && partFolders.FindAll(y => y != null && y.Value.name == x.Value.name).Count > 1);
            // Duplicate names only produce a note; sending continues and every folder is still
            // created.
            if (duplicates.Count > 0)
            {
                // Groups by name and keeps one entry per name, in order of first appearance, so
                // each duplicated name is listed once.
                List<string> duplicatesFoldersToWrite = duplicates.GroupBy(x => x.Value.name).Select(group => group.First()).ToList().ConvertAll(item => item.Value.name);
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var s in duplicatesFoldersToWrite)
                {
                    stringBuilder.Append('"' + s + '"' + ", ");
                }
                // Drops the trailing ", " left by the loop. This is safe here because the list
                // holds at least one name.
                string duplicatesFoldersToWriteString = stringBuilder.ToString().Remove(stringBuilder.Length - 2);
                this.AddError(null, "",
                "Note: In the root folder of User-defined parts some AXISVM Custom Part Folders with the same name have been detected (" + duplicatesFoldersToWriteString
                + "). Therefore the data organization may be different from user expectations. \n" +
                "Recommendation: review the folder names and remove duplications. \n", "");
            }





            // The recursion writes AxisVM part ids and UIDs into the parts, so the clones are
            // taken after it and carry those ids.
            CreatePartsAndFoldersRecursive(partFolders, axCustomPartFolder);
            List<Structs.AxisPartFolder> partFolders_out = new List<Structs.AxisPartFolder>();
            // Null folders are dropped before cloning.
            partFolders_out = partFolders.Where(y => (object)y != null).ToList().ConvertAll(x => x.Value.Clone());
            return partFolders_out;
        }
        /// <summary>
        /// Looks up the 1-based position of a subfolder by name. The comparison expects the stored
        /// name to be the folder's name with a tab in front, so folder "Walls" matches a subfolder
        /// named tab plus "Walls". On a match the index is also stored in subFolderID; -1 means no
        /// subfolder matched.
        /// </summary>
        private int GetCustomPartSubfolderID(IAxisVMCustomPartFolder axCustomPartFolder, Structs.AxisPartFolder sPartFolder)
        {
            int subFolderCount = axCustomPartFolder.SubFolderCount;
            for (int i = 1; i <= subFolderCount; ++i)
            {
                if (axCustomPartFolder.get_SubFolder(i).Name == '\t' + sPartFolder.name)
                {
                    sPartFolder.subFolderID = i;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// For each folder entry, creates the folder under axCustomPartFolder if it has a name, or
        /// uses axCustomPartFolder directly if the name is null or empty. It then adds the folder's
        /// parts and recurses into its subfolders, using the new folder as their parent. If AxisVM
        /// refuses the folder, the error is reported, and that folder's parts and subfolders are
        /// skipped.
        /// </summary>
        public void CreatePartsAndFoldersRecursive(List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {
            foreach (AxisPartFolder asPartFolder in partFolders)
            {
                if ((object)asPartFolder == null) continue;
                Structs.AxisPartFolder sPartFolder = asPartFolder.Value;

                IAxisVMCustomPartFolder axSubParentFolder = null;
                if (sPartFolder.name != null && sPartFolder.name != "")
                {
                    int addsubfolder = axCustomPartFolder.AddSubFolder(sPartFolder.name);
                    if (addsubfolder <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(addsubfolder), "Custom Part Folder", "Custom part subfolder '" + sPartFolder.name + "' has not been created.", "");
                        continue;
                    }

                    /// Since the id of the subfolder changes based on what tree you give it
                    /// we look at the whole tree to check for the right name, and take that id

                    int subFolderID = 0;
                    // The value AddSubFolder returns is only checked for failure; the index
                    // actually used comes from this search by name.
                    subFolderID = GetCustomPartSubfolderID(axCustomPartFolder, sPartFolder);


                    axSubParentFolder = axCustomPartFolder.get_SubFolder(subFolderID);
                }
                else
                {
                    axSubParentFolder = axCustomPartFolder;
                }

                foreach (Structs.AxisPart asPart in sPartFolder.parts)
                {
                    if (asPart == null) continue;
                    // Each part's items are flattened into RPartItem records, one per AxisVM id,
                    // tagged with the kind of model object the id refers to.
                    List<RPartItem> rPartItems = new List<RPartItem>();
                    // Each item is tested against every supported struct type with "as"; items of
                    // other types add nothing. Meshes contribute their lines, mesh surfaces and
                    // domains. Node-to-node links contribute their line and points, line-to-line
                    // links their four lines, and diaphragms and rigid bodies their lines.
                    foreach (var item in asPart.axItems)
                    {
                        Structs.AxisPoint sPoint = item as Structs.AxisPoint;
                        if (sPoint != null)
                            foreach (int i in sPoint.axisid_point)
                            {
                                RPartItem rPoint = new RPartItem
                                {
                                    ItemType = EPartItemType.epitpoint,
                                    Id = i
                                };
                                rPartItems.Add(rPoint);
                            }
                        Structs.AxisLine sLine = item as Structs.AxisLine;
                        if (sLine != null)
                            foreach (int i in sLine.axisid_line)
                            {
                                RPartItem rLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = i
                                };
                                rPartItems.Add(rLine);
                            }
                        Structs.AxisMesh sMesh = item as Structs.AxisMesh;
                        if (sMesh != null)
                        {
                            foreach (int i in sMesh.axisid_line)
                            {
                                RPartItem rLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = i
                                };
                                rPartItems.Add(rLine);
                            }
                            foreach (int i in sMesh.axisid_meshSurface)
                            {
                                RPartItem rMeshSurface = new RPartItem
                                {
                                    ItemType = EPartItemType.epitmeshsurface,
                                    Id = i
                                };
                                rPartItems.Add(rMeshSurface);
                            }
                            foreach (int i in sMesh.axisid_domain)
                            {
                                RPartItem rDomain = new RPartItem
                                {
                                    ItemType = EPartItemType.epitdomain,
                                    Id = i
                                };
                                rPartItems.Add(rDomain);
                            }
                        }

                        Structs.AxisDomain sDomain = item as Structs.AxisDomain;
                        if (sDomain != null)
                            foreach (int i in sDomain.axisid_domain)
                            {
                                RPartItem rDomain = new RPartItem
                                {
                                    ItemType = EPartItemType.epitdomain,
                                    Id = i
                                };
                                rPartItems.Add(rDomain);
                            }
                        Structs.AxLink sLink = item as Structs.AxLink;
                        if (sLink != null)
                        {
                            if (sLink.linkType.t == ELineType.LT_NN_LINK)
                            {
                                foreach (int i in sLink.line.axisid_line)
                                {
                                    RPartItem rLine = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = i
                                    };
                                    rPartItems.Add(rLine);
                                }
                                foreach (int i in sLink.line.axisid_point)
                                {
                                    RPartItem rPoint = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitpoint,
                                        Id = i
                                    };
                                    rPartItems.Add(rPoint);
                                }

                            }
                            else if (sLink.linkType.t == ELineType.LT_LL_LINK)
                            {
                                foreach (int i in sLink.line.axisid_line)
                                {
                                    RPartItem rLine = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = i
                                    };
                                    rPartItems.Add(rLine);
                                }
                                foreach (int i in sLink.slaveLine.axisid_line)
                                {
                                    RPartItem rLine = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = i
                                    };
                                    rPartItems.Add(rLine);
                                }
                                foreach (int i in sLink.masterStartLink.axisid_line)
                                {
                                    RPartItem rLine = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = i
                                    };
                                    rPartItems.Add(rLine);
                                }
                                foreach (int i in sLink.masterEndLink.axisid_line)
                                {
                                    RPartItem rLine = new RPartItem
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = i
                                    };
                                    rPartItems.Add(rLine);
                                }

                            }

                        }
                        Structs.AxDiaphragm sDia = item as Structs.AxDiaphragm;
                        if (sDia != null)
                        {
                            foreach (int i in sDia.lines.axisid_line)
                            {
                                RPartItem rLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = i
                                };
                                rPartItems.Add(rLine);
                            }

                        }
                        Structs.AxRigidBody sBody = item as Structs.AxRigidBody;
                        if (sBody != null)
                        {
                            foreach (int i in sBody.lines.axisid_line)
                            {
                                RPartItem rLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = i
                                };
                                rPartItems.Add(rLine);
                            }

                        }
                    }
                    
                    // AddPart takes the items as an untyped Array passed by ref, hence the
                    // conversion from the list.
                    Array partItems = rPartItems.ToArray();
                    int partAddID = axSubParentFolder.AddPart(asPart.name, ref partItems);
                    // On failure the part keeps whatever axisID it had before, and the loop moves
                    // on to the next part.
                    if (partAddID <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(partAddID), "Custom Part", "Custom part '" + asPart.name + "' has not been added to folder '" + sPartFolder.name+ "'.", "");
                        continue;
                    }
                    // partAddID is an index within this folder. The loop below may replace it with
                    // the index of a matching part.
                    int id = partAddID;

                    // was a earlier part in the same folder identical? Then get its ID
                    for (int i = 1, cnt = axSubParentFolder.PartCount ; i <= cnt; i++)
                    {
                        Array existparts = null;
                        // GetPart fills existparts with that part's items, which are copied into a
                        // list so Contains can be used.
                        axSubParentFolder.GetPart(i, ref existparts);
                        List<RPartItem> existPartItems = new List<RPartItem>();
                            foreach (RPartItem pID in existparts)
                            {
                                existPartItems.Add(pID);
                            }

                        if (rPartItems.All(x => existPartItems.Contains(x)))
                        {
                            id = i;
                        }
                    }
                    // The folder-local index is turned into the model-wide part id and UID, which
                    // are written back into the input part.
                    asPart.axisID = axSubParentFolder.get_PartId(id);
					asPart.axisUID = axSubParentFolder.get_PartUID(id);
                }
                //Recursive
                foreach (Structs.AxisPartFolder p in sPartFolder.subFolders)
                {
                    // Each subfolder struct is wrapped in a one-element list so the same method
                    // can handle it. Its folder is created under axSubParentFolder, the folder
                    // just resolved for its parent.
                    AxisPartFolder pf = new AxisPartFolder() { Value = p };
                    List<AxisPartFolder> pfl = new List<AxisPartFolder>() { pf };
                    CreatePartsAndFoldersRecursive(pfl, axSubParentFolder);
                }
            }

        }




        /// <summary>
        /// Adds each non-null load group to AxisVM and returns clones of all of them, whether or
        /// not they were added. The group type and combination type are converted by enum name
        /// through Enum.Parse, so every name in the input enums must also exist in ELoadGroupType
        /// and EGroupCombinationType; otherwise Enum.Parse throws.
        /// </summary>
        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> lgs_out = new List<Structs.AxLoadGroup>();
            for (int i = 0; i < lgs.Count; i++)
            {
                if ((object)lgs[i] == null) continue;

                lgs[i].Value.axisid = axLoadGroups.Add(lgs[i].Value.nameID,
                    (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()),
                    lgs[i].Value.simultan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                    (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString()));
                // Only a negative result triggers the lookup. The lookup treats a group with the
                // same name already in the model as the target, and the last index with an equal
                // name wins. If no name matches, axisid keeps the negative code and no error is
                // reported.
                if (lgs[i].Value.axisid < 0)
                {
                    for (int j = 1; j <= axLoadGroups.Count; j++)
                    {
                        if(axLoadGroups[j].Name.Equals(lgs[i].Value.nameID))
                        {
                            lgs[i].Value.axisid = j;
                        }
                    }
                }
                lgs_out.Add(lgs[i].Value.Clone());

            }
            return lgs_out;
        }

        /// <summary>
        /// Adds each non-null load combination, resolving its load cases by UID. The returned list
        /// holds clones of every non-null entry, including combinations AxisVM refused.
        /// </summary>
        public List<Structs.AxLoadCombination> LoadCombinationFill(List<AxLoadCombination> lcos)
        {

            List<Structs.AxLoadCombination> lcos_out = new List<Structs.AxLoadCombination>();
            for (int i = 0; i < lcos.Count; i++)
            {
                if ((object)lcos[i] == null) continue;
                List<int> lcoLCIDs = new List<int>();
                List<int> keptFactors = new List<int>();
                // position counts every slot in loadcases, nulls included, so it stays aligned
                // with the factors list. For example, with cases [A, null, C] and factors [1.35,
                // 1.5, 1.0], keptFactors becomes [0, 2], and the factors sent are [1.35, 1.0] with
                // the ids of A and C.
                int position = -1;
                foreach (Structs.AxLoadCase lc in lcos[i].Value.loadcases)
                {
                    position++;
                    if (lc == null) continue;
                    // Load cases are resolved by UID; missing ones are reported and left out, and
                    // their factors are left out of the factor list passed below with them.
                    int indexOf = axLoadcases.get_IndexOfUID(lc.axisUID);
                    // An index that is not positive means the UID was not found in the model. The
                    // case is reported and left out, and its factor is left out with it.
                    if (indexOf <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(indexOf), "Load Combination", "Load case called '" + lc.lcName + " has not been found in the model.'", "");
                        continue;
                    }
                    lcoLCIDs.Add(indexOf);
                    keptFactors.Add(position);
                }
                // The indexed overload of Where keeps only factors whose position was recorded, so
                // factors and load case ids reach AxisVM with equal length and in the same order.
                int lcoID = axLoadCombinations.Add(lcos[i].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()),
                    lcos[i].Value.factors.Where((f, n) => keptFactors.Contains(n)).ToArray(), lcoLCIDs.ToArray());
                
                // When AxisVM refuses the combination, a combination with the same name already in
                // the model is taken instead. The last index with an equal name wins, and no error
                // is reported in that case.
                if (lcoID <= 0)
                {
                    bool success = false;
                    //check if exists
                    for (int j = 1; j <= axLoadCombinations.Count; j++)
                    {
                        if (axLoadCombinations.get_Name(j).Equals(lcos[i].Value.nameID))
                        {
                            lcos[i].Value.axisid = j;
                            lcos[i].Value.axisUID = axLoadCombinations.get_UID(j);
                            success = true;
                        }
                    }
                    // An error is reported only when no combination with this name exists. axisid
                    // and axisUID are then left as they were on input.
                    if(!success)
                        AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(lcoID), "Load Combination", "Load combination called '" + lcos[i].Value.nameID + " has not been created.'", "");
                
                }
                else
                {
                    // On success the returned index is stored, and the UID is read back for that
                    // same index.
                    lcos[i].Value.axisid = lcoID;
                    lcos[i].Value.axisUID = axLoadCombinations.get_UID(lcoID);
                }


                // The entry is cloned into the output whether or not it was created.
                lcos_out.Add(lcos[i].Value.Clone());
            }
            return lcos_out;

        }




    }

}
