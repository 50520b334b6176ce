/*
 * Sends Grasshopper link elements and custom part folders to an AxisVM model through its COM
 * interfaces, and reports failures through AddError. DrawLinkElements turns each link into either
 * a node-to-node or a line-to-line record and adds it through axLinkElements. It writes the
 * returned id back onto the link's value and returns clones of the links that were accepted.
 * CreatePartsAndFolders warns about duplicate top-level folder names and then hands the tree to
 * CreatePartsAndFoldersRecursive. That method walks the folders depth-first, creates each named
 * subfolder, adds every part as a list of typed item ids and reads back the part's id and UID. All
 * item ids are taken from the axisid lists already stored on the input structures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Grasshopper.Kernel;

using GrassHopperToAxisVM;
using AxisVM;

using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// The clones are taken after the id is assigned, so each returned link carries its AxisVM
        /// id. A link rejected by AxisVM is left out of the result, but its input value still holds
        /// the non-positive error code in axisid. Skipped links keep their axisid unchanged.
        /// </summary>
        public List<Structs.AxLink> DrawLinkElements(List<AxLink> links)
        {
            List<Structs.AxLink> link_elements = new List<Structs.AxLink>();

            foreach (AxLink link in links)
            {
                // A link with no line id has nothing to attach to, so it is skipped silently and
                // no error is reported.
                if (link.Value.line.axisid_line.Count == 0) continue;

                // All three property records are built up front for every link. Node-to-node links
                // use resistances and nonlinearity only when isNonlinear is set.
                RStiffnesses stiffnesses = new RStiffnesses()
                { 
                    x = link.Value.stiffnesses.x, 
                    y = link.Value.stiffnesses.y, 
                    z = link.Value.stiffnesses.z, 
                    xx = link.Value.stiffnesses.xx, 
                    yy = link.Value.stiffnesses.yy,
                    zz = link.Value.stiffnesses.zz 
                };
                // Each value is cast directly to ELineNonLinearity, so the source values must
                // already follow that enum's numbering.
                RNonLinearity nonlinearity = new RNonLinearity()
                {
                    x = (ELineNonLinearity)link.Value.nonlinearity.x,
                    y = (ELineNonLinearity)link.Value.nonlinearity.y,
                    z = (ELineNonLinearity)link.Value.nonlinearity.z,
                    xx = (ELineNonLinearity)link.Value.nonlinearity.xx,
                    yy = (ELineNonLinearity)link.Value.nonlinearity.yy,
                    zz = (ELineNonLinearity)link.Value.nonlinearity.zz
                };
                RResistances resistances = new RResistances()
                {
                    x = link.Value.resistances.x,
                    y = link.Value.resistances.y,
                    z = link.Value.resistances.z,
                    xx = link.Value.resistances.xx,
                    yy = link.Value.resistances.yy,
                    zz = link.Value.resistances.zz
                };

                // These are two separate ifs, not an else-if chain. A link whose type is neither
                // of them sends nothing and is dropped from the result without any error.
                if (link.Value.linkType.t == ELineType.LT_NN_LINK)
                {
                    // Only the first id in the line's axisid_line list is used. RefZId passes the
                    // reference's id when it is positive and 0 otherwise, so a reference axisid of
                    // -1 is sent as 0.
                    RNNLinkElementRec nnlink = new RNNLinkElementRec()
                    {
                        LineId = link.Value.line.axisid_line[0],
                        SystemGLR = link.Value.csys.t,
                        MasterPoint = link.Value.masterPoint,
                        RefZId = link.Value.reference.axisid > 0 ? link.Value.reference.axisid : 0,

                        PositionType = link.Value.positionType.t,
                        Position = link.Value.position,

                        Stiffnesses = stiffnesses
                    };

                    // For a linear node-to-node link, Resistances and NonLinearity stay at the
                    // record's defaults.
                    if (link.Value.isNonlinear)
                    {
                        nnlink.Resistances = resistances;
                        nnlink.NonLinearity = nonlinearity;
                    }

                    // A positive return is the new element id. Zero or negative values are error
                    // codes, which GetErrorEnumMember maps onto ELinkElementError to build the
                    // message.
                    link.Value.axisid = axLinkElements.AddNN(ref nnlink);
                    if (link.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(link.Value.axisid), $"Node to Node Link Element",
                            $"Node to Node Link Element(s) have not been sent.", "");
                    else
                        link_elements.Add(link.Value.Clone());
                }

                // A line-to-line link needs four line ids: the master line, the slave line, and
                // the master start and end link lines.
                if (link.Value.linkType.t == ELineType.LT_LL_LINK)
                {
                    // If any of the other three line lists is empty, the link is skipped without
                    // an error, unlike the reported failure of AddLL below.
                    if (link.Value.slaveLine.axisid_line.Count == 0 || link.Value.masterStartLink.axisid_line.Count == 0 || link.Value.masterEndLink.axisid_line.Count == 0) continue;

                    // Unlike the node-to-node case, this record always carries resistances and
                    // nonlinearity, with no isNonlinear check. It sets no coordinate system,
                    // master point or reference.
                    RLLLinkElementRec llling = new RLLLinkElementRec()
                    {
                        MasterLine = link.Value.line.axisid_line[0],
                        SlaveLine = link.Value.slaveLine.axisid_line[0],
                        MasterStartLink = link.Value.masterStartLink.axisid_line[0],
                        MasterEndLink = link.Value.masterEndLink.axisid_line[0],

                        PositionType = link.Value.positionType.t,
                        Position = link.Value.position,

                        Stiffnesses = stiffnesses,
                        Resistances = resistances,
                        NonLinearity = nonlinearity
                    };

                    // AddLL uses the same convention as AddNN: a positive id on success, a
                    // non-positive error code otherwise.
                    link.Value.axisid = axLinkElements.AddLL(ref llling);
                    if (link.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(link.Value.axisid), $"Line to Line Link Element",
                            $"Line to Line Link Element(s) have not been sent.", "");
                    else
                        link_elements.Add(link.Value.Clone());
                }
            }

            return link_elements;
        }

        public List<Structs.AxisPartFolder> CreatePartsAndFolders (List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {
            // For each non-null folder, this counts how many non-null folders share its name,
            // which is quadratic in the list length. Only the top level of the list is checked,
            // not nested subfolders. Duplicates matter because the subfolder lookup below takes
            // the first subfolder whose name matches.
            List<AxisPartFolder> duplicateFolders = partFolders.FindAll(x => x != null && partFolders.FindAll(y => y != null && y.Value.name == x.Value.name).Count > 1);
            if (duplicateFolders.Count > 0)
            {
                // Keeps one entry per duplicated name, in first-seen order. For example, folders
                // named A, A, B, B, C give the list A, B.
                List<string> missingFolders = duplicateFolders.GroupBy(x => x.Value.name).Select(group => group.First()).ToList().ConvertAll(item => item.Value.name);
                StringBuilder stringBuilder = new StringBuilder();

                foreach (string missingFolder in missingFolders)
                {
                    stringBuilder.Append("\"" + missingFolder + "\", ");
                }

                // Removes the trailing comma and space left by the loop, so A and B become "A",
                // "B". The list is never empty here, so the builder always holds at least one
                // quoted name and its separator.
                string missingFolders_string = stringBuilder.ToString().Remove(stringBuilder.Length - 2);

                // The error code is null, so this is only a note: the parts and folders are still
                // created below.
                AddError(null, "", $"Note: In the root folder of User-defined parts some AXISVM Custom Part Folders with the same name have been detected ({missingFolders_string}). Therefore the data organization may be different from user expectations. \nRecommendation: review the folder names and remove duplications. \n", "");
            }

            // The recursion stores part ids and UIDs on the part objects before the folders are
            // cloned for the result.
            CreatePartsAndFoldersRecursive(partFolders, axCustomPartFolder);

            List<Structs.AxisPartFolder> sPartFolders = new List<Structs.AxisPartFolder>();

            // Null folders are dropped, so the returned list can be shorter than the input.
            sPartFolders = partFolders.Where(y => y != null).ToList().ConvertAll(x => x.Value.Clone());

            return sPartFolders;
        }

        /// <summary>
        /// Scans the subfolders with a 1-based index and compares each name with the folder's name
        /// prefixed by a tab character. The first match is stored in sPartFolder.subFolderID and
        /// returned. If nothing matches, it returns -1.
        /// </summary>
        private int GetCustomPartSubfolderID(IAxisVMCustomPartFolder axCustomPartFolder, Structs.AxisPartFolder sPartFolder)
        {
            int subFolderCount = axCustomPartFolder.SubFolderCount;

            for (int i = 1; i <= subFolderCount; i++)
            {
                if (axCustomPartFolder.get_SubFolder(i).Name == $"\t{sPartFolder.name}")
                {
                    sPartFolder.subFolderID = i;
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// Handles each folder's parts before its subfolders, passing the folder just created as
        /// the parent for the next level.
        /// </summary>
        public void CreatePartsAndFoldersRecursive(List<AxisPartFolder> partFolders, IAxisVMCustomPartFolder axCustomPartFolder)
        {

            foreach (AxisPartFolder axpF in partFolders)
            {
                // Null entries are skipped, as they are everywhere else in this file.
                if (axpF == null) continue;

                Structs.AxisPartFolder sPartFolder = axpF.Value;

                IAxisVMCustomPartFolder axSubFolder = null;
                // A folder with a null or empty name creates no subfolder. Its parts and children
                // go straight into the parent folder passed in.
                if (sPartFolder.name != null && sPartFolder.name != "")
                {
                    int error_axSubFolder = axCustomPartFolder.AddSubFolder(sPartFolder.name);
                    // On failure, the whole folder is skipped, including its parts and all nested
                    // subfolders.
                    if (error_axSubFolder <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error_axSubFolder), $"Custom Part Folder",
                            $"Custom part subfolder '{sPartFolder.name}' has not been created.", "");
                        continue;
                    }
                    // The return value of AddSubFolder is only checked for success. The new
                    // subfolder is then found again by name through GetCustomPartSubfolderID.
                    int id_sudFolder = GetCustomPartSubfolderID(axCustomPartFolder, sPartFolder);

                    axSubFolder = axCustomPartFolder.get_SubFolder(id_sudFolder);
                }
                else
                {
                    axSubFolder = axCustomPartFolder;
                }

                foreach (Structs.AxisPart sPart in sPartFolder.parts)
                {
                    // A null part is skipped, so AddPart is never called for it.
                    if (sPart == null) continue;

                    // Each item of the part is flattened into RPartItem entries, one per id, each
                    // tagged with its item type. Items of any other type add nothing.
                    List<RPartItem> axParts = new List<RPartItem>();

                    foreach (object part in sPart.axItems)
                    {
                        if (part is Structs.AxisPoint point)
                        {
                            foreach (int id in point.axisid_point)
                            {
                                RPartItem axPoint = new RPartItem
                                {
                                    ItemType = EPartItemType.epitpoint,
                                    Id = id
                                };

                                axParts.Add(axPoint);
                            }
                        }
                        else if (part is Structs.AxisLine line)
                        {
                            foreach (int id in line.axisid_line)
                            {
                                RPartItem axLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = id
                                };

                                axParts.Add(axLine);
                            }
                        }
                        else if (part is Structs.AxisMesh mesh)
                        {
                            foreach (int id in mesh.axisid_line)
                            {
                                RPartItem axMeshLine = new RPartItem
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = id
                                };

                                axParts.Add(axMeshLine);
                            }
                            foreach (int id in mesh.axisid_meshSurface)
                            {
                                RPartItem axMeshSurface = new RPartItem
                                {
                                    ItemType = EPartItemType.epitmeshsurface,
                                    Id = id
                                };

                                axParts.Add(axMeshSurface);
                            }
                            foreach (int id in mesh.axisid_domain)
                            {
                                RPartItem axMeshSolid = new RPartItem
                                {
                                    ItemType = EPartItemType.epitdomain,
                                    Id = id
                                };

                                axParts.Add(axMeshSolid);
                            }
                        }
                        else if (part is Structs.AxisDomain domain)
                        {
                            foreach (int id in domain.axisid_domain)
                            {
                                RPartItem axDomainSolid = new RPartItem
                                {
                                    ItemType = EPartItemType.epitdomain,
                                    Id = id
                                };

                                axParts.Add(axDomainSolid);
                            }
                        }
                        else if (part is Structs.AxLink link)
                        {
                            // A node-to-node link adds its line ids and the point ids of that
                            // line.
                            if (link.linkType.t == ELineType.LT_NN_LINK)
                            {
                                foreach (int id in link.line.axisid_line)
                                {
                                    RPartItem axLine = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = id
                                    };

                                    axParts.Add(axLine);
                                }
                                foreach (int id in link.line.axisid_point)
                                {
                                    RPartItem axPoint = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitpoint,
                                        Id = id
                                    };

                                    axParts.Add(axPoint);
                                }
                            }
                            else if (link.linkType.t == ELineType.LT_LL_LINK)
                            {
                                foreach (int id in link.line.axisid_line)
                                {
                                    RPartItem axMasterLine = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = id
                                    };

                                    axParts.Add(axMasterLine);
                                }
                                foreach (int id in link.slaveLine.axisid_line)
                                {
                                    RPartItem axSlaveLine = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = id
                                    };

                                    axParts.Add(axSlaveLine);
                                }
                                foreach (int id in link.masterStartLink.axisid_line)
                                {
                                    RPartItem axStartLink = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = id
                                    };

                                    axParts.Add(axStartLink);
                                }
                                foreach (int id in link.masterEndLink.axisid_line)
                                {
                                    RPartItem axEndLink = new RPartItem()
                                    {
                                        ItemType = EPartItemType.epitline,
                                        Id = id
                                    };

                                    axParts.Add(axEndLink);
                                }
                            }
                        }
                        else if (part is Structs.AxDiaphragm diaphragm)
                        {
                            foreach (int id in diaphragm.lines.axisid_line)
                            {
                                RPartItem axLine = new RPartItem()
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = id
                                };

                                axParts.Add(axLine);
                            }
                        }
                        else if (part is Structs.AxRigidBody rigidBody)
                        {
                            foreach (int id in rigidBody.lines.axisid_line)
                            {
                                RPartItem axLine = new RPartItem()
                                {
                                    ItemType = EPartItemType.epitline,
                                    Id = id
                                };

                                axParts.Add(axLine);
                            }
                        }
                    }

                    // AddPart takes the items as a System.Array passed by ref, so the list is
                    // copied into an array first.
                    Array axPartItems = axParts.ToArray();
                    int error_axPart = axSubFolder.AddPart(sPart.name, ref axPartItems);
                    // A non-positive return is an error code. In that case the part gets no id or
                    // UID, and the loop moves on to the next part.
                    if (error_axPart <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ECustomPartsError>(error_axPart), $"Custom Part",
                            $"Custom part '{sPart.name}' has not been added to folder '{sPartFolder.name}'.", "");
                        continue;
                    }
                    else
                    {
                        //Total number of Item IDs in all the parts could be more than Part.ID, because the custom part may contain duplicated object
                        int part_index = error_axPart; //errorcode contains Part.ID
                        for (int j = 1; j <= axSubFolder.PartCount; j++)
                        {
                            Array axPartItem = null;
                            // GetPart fills axPartItem with that part's items, which are copied
                            // into a list so Contains can be used on them.
                            axSubFolder.GetPart(j, ref axPartItem);

                            List<RPartItem> part_ids = new List<RPartItem>();
                            foreach (RPartItem axPartItemItem in axPartItem)
                            {
                                part_ids.Add(axPartItemItem);
                            }
                            if (axParts.All(x => part_ids.Contains(x)))
                            {
                                part_index = j;
                            }
                        }
                        // The id and UID are both read with the same part_index, which uses the
                        // subfolder's 1-based part numbering.
                        sPart.axisID = axSubFolder.get_PartId(part_index);
                        sPart.axisUID = axSubFolder.get_PartUID(part_index);
                    }
                }

                // Each child folder is wrapped in a new one-element list so this method can handle
                // it. Its parent is the subfolder just created, or the current parent if this
                // folder has no name.
                foreach (Structs.AxisPartFolder sPartF in sPartFolder.subFolders)
                {
                    AxisPartFolder asPartF = new AxisPartFolder { Value = sPartF };

                    List<AxisPartFolder> ad_subfolders = new List<AxisPartFolder> { asPartF };

                    CreatePartsAndFoldersRecursive(ad_subfolders, axSubFolder);
                }
            }
        }
    }
}
