/*
 * Turns selected Grasshopper objects, either bare or wrapped in GH_Goo, into the integer AxisVM
 * IDs recorded when the model was sent. GetAxItemIDs looks first at the item type. An
 * ENUM_ItemType is passed on to the overload that takes a typed item type. An ENUM_SelectItemType
 * is converted first and, where it maps to a plain item type, forwarded the same way, with parts
 * unpacked into their items. Select types that the converter maps to itNone are resolved here by
 * matching the inputs against the *_sent collections held on AxisAppData and reading the IDs
 * stored on the matched entries.
 */
using AxisVM;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisAppData
        {
            /// <summary>
            /// Returns the AxisVM ID of the identified items, selected items must be of the same type.
            /// </summary>
            /// <typeparam name="T">Type of the selected objects</typeparam>
            /// <param name="itemTypeObject">Item type, either ENUM_ItemType or ENUM_SelectItemType</param>
            /// <param name="axObjects">List of selected objects, all of the same type</param>
            public List<int> GetAxItemIDs<T>(object itemTypeObject, List<T> axObjects) where T : class
            {
                // Every branch below assigns axIds exactly once, and it is the only value
                // returned. Branches that find nothing leave an empty list, never null.
                List<int> axIds;
                // An empty selection returns an empty list before itemTypeObject is inspected, so
                // even an unsupported item type object gives no error in that case.
                if (axObjects.Count == 0)
                {
                    axIds = new List<int>();
                }
                else if (itemTypeObject is ENUM_ItemType it)
                {
                    // The item type is already the typed enum, so the whole list is passed on
                    // unchanged and no conversion or unwrapping happens here.
                    axIds = GetAxItemIDs(it, axObjects);
                }
                else if (itemTypeObject is ENUM_SelectItemType selectType)
                {
                    // Maps the selection type to an item type. Only select types that come back as
                    // itNone reach the switch further down. All others are resolved through the
                    // item-type overload.
                    var ghAxItemType = Converter.ConvertToGHAxItemType(selectType.t);
                    if (ghAxItemType != GHAxItemType.itNone)
                    {
                        // Only the first element is tested. The loop below casts every element the
                        // same way, so the list must hold only AxisPart or GH_Goo<AxisPart>
                        // values.
                        if (axObjects[0] is GH_Goo<AxisPart> || axObjects[0] is AxisPart)
                        {
                            List<int> axIdsList = new List<int>();
                            foreach (var obj in axObjects)
                            {
                                // A bare AxisPart is used as is. Otherwise the value is unwrapped
                                // from its GH_Goo container.
                                var axisPar = obj is AxisPart ? obj as AxisPart :
                                    (obj as GH_Goo<AxisPart>).Value;
                                var newSelectionType = new ENUM_ItemType(ghAxItemType);

                                // A part's items are split by concrete type so that each call
                                // receives a list of a single type, as the overload expects. IDs
                                // are appended in a fixed order: points, lines, meshes, domains,
                                // diaphragms, rigid bodies, links. Items of any other type are
                                // left out.
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxisPoint).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxisLine).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxisMesh).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxisDomain).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxDiaphragm).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxRigidBody).ToList()));
                                axIdsList.AddRange(GetAxItemIDs(newSelectionType, axisPar.axItems.Where(x => x is AxLink).ToList()));
                            }
                            // IDs from several parts are concatenated without removing duplicates,
                            // so an item shared by two selected parts appears twice.
                            axIds = axIdsList;
                        }
                        else
                        {
                            // A non-part selection with a plain item type is forwarded whole, with
                            // the converted type wrapped in ENUM_ItemType.
                            axIds = GetAxItemIDs(new ENUM_ItemType(ghAxItemType), axObjects);
                        }
                    }
                    else
                    {
                        // Each case below finds stored copies in the *_sent collections that match
                        // the inputs by Equals or GeometryEquals, and reads the IDs from those
                        // copies rather than from the inputs themselves.
                        switch (selectType.t)
                        {
                            case GHAxSelectItemType.sitReference:
                                // Stays empty if no branch below matches the first element's type,
                                // and is returned as is.
                                var axisidsRef = new List<int>();
                                // A bare AxReference is only searched when something was sent,
                                // while a GH_Goo-wrapped one always enters this branch. With
                                // nothing sent, FindAll simply returns no matches.
                                if (axObjects[0] is GH_Goo<AxReference> || (axObjects[0] is AxReference && references_sent.Count > 0))
                                {
                                    List<AxReference> axReferences = new List<AxReference>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxReference axRef = obj is AxReference ? obj as AxReference :
                                         (obj as GH_Goo<AxReference>).Value;
                                        // Every sent reference equal to the input is collected, so
                                        // duplicates in either list give repeated IDs.
                                        axReferences.AddRange(references_sent.FindAll(x => axRef.Equals(x)));
                                    }
                                    axisidsRef = axReferences.Select(x => x.axisid).ToList();
                                }
                                else if (axObjects[0] is GH_Goo<AxisMesh> || axObjects[0] is AxisMesh)
                                {
                                    List<AxisMesh> axMeshList = new List<AxisMesh>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisMesh axMesh = obj is AxisMesh ? obj as AxisMesh :
                                        (obj as GH_Goo<AxisMesh>).Value;
                                        axMeshList.AddRange(meshSurfaces_sent.Where(y => y.refX?.axisid > 0).ToList().FindAll(x => axMesh.GeometryEquals(x)));
                                        axMeshList.AddRange(meshDomains_sent.Where(y => y.refX?.axisid > 0).ToList().FindAll(x => axMesh.GeometryEquals(x)));
                                    }
                                    // X-reference IDs come first: surface matches, then domain
                                    // matches, for each input in turn. Z-reference IDs are
                                    // appended after them below.
                                    axisidsRef = axMeshList.Select(x => x.refX.axisid).ToList();
                                    List<AxisMesh> axMeshListZ = new List<AxisMesh>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisMesh axMesh = obj is AxisMesh ? obj as AxisMesh :
                                        (obj as GH_Goo<AxisMesh>).Value;
                                        // Z references are also searched among mesh edges, which
                                        // were not searched for X references above.
                                        axMeshListZ.AddRange(meshEdges_sent.Where(y => y.refZ?.axisid > 0).ToList().FindAll(x => axMesh.GeometryEquals(x)));
                                        axMeshListZ.AddRange(meshSurfaces_sent.Where(y => y.refZ?.axisid > 0).ToList().FindAll(x => axMesh.GeometryEquals(x)));
                                        axMeshListZ.AddRange(meshDomains_sent.Where(y => y.refZ?.axisid > 0).ToList().FindAll(x => axMesh.GeometryEquals(x)));
                                    }
                                    // The list already holds only entries with a positive refZ id,
                                    // so this filter keeps every entry. The result ends with all Z
                                    // ids after all X ids.
                                    axisidsRef.AddRange(axMeshListZ.Where(y => y.refZ?.axisid > 0).ToList().Select(x => x.refZ.axisid));
                                }
                                // This starts a second, separate if-chain rather than continuing
                                // the mesh chain. A branch that matches here replaces whatever
                                // axisidsRef already holds.
                                if (axObjects[0] is GH_Goo<AxisDomain> || (axObjects[0] is AxisDomain && domains_sent.Count > 0))
                                {
                                    List<AxisDomain> axDomainList = new List<AxisDomain>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisDomain axDomainPoly = obj is AxisDomain ? obj as AxisDomain :
                                         (obj as GH_Goo<AxisDomain>).Value;
                                        // A sent domain is a candidate if either its X or its Z
                                        // reference has an id. Below, each id is taken only from
                                        // the side that has one. Example: one match with
                                        // refX.axisid 5 and refZ null yields [5].
                                        axDomainList.AddRange(domains_sent.Where(y => y.refX?.axisid > 0 || y.refZ?.axisid > 0).ToList().FindAll(x => axDomainPoly.GeometryEquals(x)));
                                    }
                                    axisidsRef = axDomainList.Where(y => y.refX?.axisid > 0).Select(x => x.refX.axisid).ToList();
                                    axisidsRef.AddRange(axDomainList.Where(y => y.refZ?.axisid > 0).Select(x => x.refZ.axisid).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisLine> || (axObjects[0] is AxisLine && lines_sent.Count > 0))
                                {
                                    List<AxisLine> axLineList = new List<AxisLine>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisLine axLinePoly = obj is AxisLine ? obj as AxisLine :
                                         (obj as GH_Goo<AxisLine>).Value;
                                        // Lines are matched by geometry, and only sent lines whose
                                        // single reference has a positive id are considered.
                                        axLineList.AddRange(lines_sent.Where(y => y.reference?.axisid > 0).ToList().FindAll(x => axLinePoly.GeometryEquals(x)));
                                    }
                                    axisidsRef = axLineList.Select(x => x.reference.axisid).ToList();
                                }
                                else if (axObjects[0] is GH_Goo<AxisNodalSupport> || (axObjects[0] is AxisNodalSupport && nodalSupports_sent.Count > 0))
                                {
                                    List<AxisNodalSupport> axNodeSupport = new List<AxisNodalSupport>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisNodalSupport axNodeSupportPoly = obj is AxisNodalSupport ? obj as AxisNodalSupport :
                                         (obj as GH_Goo<AxisNodalSupport>).Value;
                                        // Supports are matched only by the geometry of their
                                        // point. Two supports at the same point both match, and
                                        // both contribute IDs.
                                        axNodeSupport.AddRange(nodalSupports_sent.Where(y => y.reference?.axisid > 0 || y.referenceZ?.axisid > 0).ToList().FindAll(x => axNodeSupportPoly.point.GeometryEquals(x.point)));
                                    }
                                    // Ids from reference come before ids from referenceZ, and each
                                    // is included only when it is positive.
                                    axisidsRef = axNodeSupport.Where(y => y.reference?.axisid > 0).Select(x => x.reference.axisid).ToList();
                                    axisidsRef.AddRange(axNodeSupport.Where(y => y.referenceZ?.axisid > 0).Select(x => x.referenceZ.axisid).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisLineSupport> || (axObjects[0] is AxisLineSupport && lineSupports_sent.Count > 0))
                                {
                                    List<AxisLineSupport> axLineSupport = new List<AxisLineSupport>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisLineSupport axLineSupportPoly = obj is AxisLineSupport ? obj as AxisLineSupport :
                                         (obj as GH_Goo<AxisLineSupport>).Value;
                                        // Line supports are compared through their line geometry
                                        // alone.
                                        axLineSupport.AddRange(lineSupports_sent.Where(y => y.reference?.axisid > 0).ToList().FindAll(x => axLineSupportPoly.line.GeometryEquals(x.line)));
                                    }
                                    axisidsRef = axLineSupport.Select(x => x.reference.axisid).ToList();
                                }
                                else if (axObjects[0] is GH_Goo<AxLink> || (axObjects[0] is AxLink && links_sent.Count > 0))
                                {
                                    List<AxLink> axLines = new List<AxLink>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxLink axLinkPoly = obj is AxLink ? obj as AxLink :
                                        (obj as GH_Goo<AxLink>).Value;
                                        // Only sent links of type LT_NN_LINK with a positive
                                        // reference id are candidates. A match needs both an equal
                                        // master point and an equal line geometry.
                                        axLines.AddRange(links_sent.Where(y => y.linkType.t == AxisVM.ELineType.LT_NN_LINK && y.reference?.axisid > 0).ToList().FindAll(x => axLinkPoly.masterPoint.Equals(x.masterPoint) && axLinkPoly.line.GeometryEquals(x.line)));
                                    }
                                    axisidsRef = axLines.Select(x => x.reference.axisid).ToList();
                                }
                                axIds = axisidsRef;
                                break;

                            // Domain IDs are collections (axisid_domain), so SelectMany flattens
                            // them. One matched object can contribute several IDs.
                            case GHAxSelectItemType.sitDomain:
                                var axisidsDomain = new List<int>();
                                if (axObjects[0] is GH_Goo<AxisDomain> || (axObjects[0] is AxisDomain && domains_sent.Count > 0))
                                {
                                    List<AxisDomain> axDomainList = new List<AxisDomain>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisDomain axDomainPoly = obj is AxisDomain ? obj as AxisDomain :
                                         (obj as GH_Goo<AxisDomain>).Value;
                                        // There is no id filter here, so each geometrically equal
                                        // sent domain contributes all of its axisid_domain
                                        // entries, including when that collection is empty.
                                        axDomainList.AddRange(domains_sent.FindAll(x => axDomainPoly.GeometryEquals(x)));
                                    }
                                    axisidsDomain = axDomainList.SelectMany(x => x.axisid_domain).ToList();
                                }
                                else if (axObjects[0] is GH_Goo<AxisMesh> || (axObjects[0] is AxisMesh && meshDomains_sent.Count > 0))
                                {
                                    List<AxisMesh> axMeshList = new List<AxisMesh>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisMesh axMesh = obj is AxisMesh ? obj as AxisMesh :
                                        (obj as GH_Goo<AxisMesh>).Value;
                                        axMeshList.AddRange(meshDomains_sent.FindAll(x => axMesh.GeometryEquals(x)));
                                    }
                                    axisidsDomain = axMeshList.SelectMany(x => x.axisid_domain).ToList();
                                }
                                else if (axObjects[0] is GH_Goo<AxisLine> || (axObjects[0] is AxisLine && lines_sent.Count > 0))
                                {
                                    List<AxisLine> axLineList = new List<AxisLine>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisLine axLinePoly = obj is AxisLine ? obj as AxisLine :
                                        (obj as GH_Goo<AxisLine>).Value;
                                        // A sent line is a candidate only if domain1 is set and
                                        // has polyline points. Once it matches, domain2's IDs are
                                        // added as well when domain2 is also set and non-empty.
                                        axLineList.AddRange(lines_sent.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).ToList().FindAll(x => axLinePoly.GeometryEquals(x)));
                                    }
                                    // All domain1 ids come before all domain2 ids.
                                    axisidsDomain = axLineList.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).SelectMany(x => x.domain1.axisid_domain).ToList();
                                    axisidsDomain.AddRange(axLineList.Where(y => y.domain2 != null && y.domain2.polyline.Count > 0).SelectMany(x => x.domain2.axisid_domain).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisNodalSupport> || (axObjects[0] is AxisNodalSupport && nodalSupports_sent.Count > 0))
                                {
                                    List<AxisNodalSupport> axNodalSuppList = new List<AxisNodalSupport>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisNodalSupport axNodalSuppPoly = obj is AxisNodalSupport ? obj as AxisNodalSupport :
                                        (obj as GH_Goo<AxisNodalSupport>).Value;
                                        // As with lines, the candidate filter looks only at
                                        // domain1, and matching compares only the support points.
                                        axNodalSuppList.AddRange(nodalSupports_sent.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).ToList().FindAll(x => axNodalSuppPoly.point.GeometryEquals(x.point)));
                                    }
                                    axisidsDomain = axNodalSuppList.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).SelectMany(x => x.domain1.axisid_domain).ToList();
                                    axisidsDomain.AddRange(axNodalSuppList.Where(y => y.domain2 != null && y.domain2.polyline.Count > 0).SelectMany(x => x.domain2.axisid_domain).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisLineSupport> || (axObjects[0] is AxisLineSupport && lineSupports_sent.Count > 0))
                                {
                                    List<AxisLineSupport> axLineSuppList = new List<AxisLineSupport>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisLineSupport axLineSuppPoly = obj is AxisLineSupport ? obj as AxisLineSupport :
                                        (obj as GH_Goo<AxisLineSupport>).Value;
                                        // Candidates need a non-empty domain1, and they are
                                        // matched by comparing line geometry.
                                        axLineSuppList.AddRange(lineSupports_sent.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).ToList().FindAll(x => axLineSuppPoly.line.GeometryEquals(x.line)));
                                    }
                                    axisidsDomain = axLineSuppList.Where(y => y.domain1 != null && y.domain1.polyline.Count > 0).SelectMany(x => x.domain1.axisid_domain).ToList();
                                    axisidsDomain.AddRange(axLineSuppList.Where(y => y.domain2 != null && y.domain2.polyline.Count > 0).SelectMany(x => x.domain2.axisid_domain).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisSurfaceSupport> || (axObjects[0] is AxisSurfaceSupport && surfaceSupports_sent.Count > 0))
                                {
                                    List<AxisSurfaceSupport> axSurfaceSuppList = new List<AxisSurfaceSupport>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisSurfaceSupport axSurfaceSuppPoly = obj is AxisSurfaceSupport ? obj as AxisSurfaceSupport :
                                        (obj as GH_Goo<AxisSurfaceSupport>).Value;
                                        // A sent surface support matches only when both its domain
                                        // and its mesh agree with the input: both null, or both
                                        // set and geometrically equal. Example: an input with a
                                        // domain and no mesh matches only sent supports that have
                                        // an equal domain and no mesh.
                                        axSurfaceSuppList.AddRange(surfaceSupports_sent.FindAll(x => (axSurfaceSuppPoly.domain == null ? x.domain == null : x.domain != null && axSurfaceSuppPoly.domain.GeometryEquals(x.domain)) && (axSurfaceSuppPoly.mesh == null ? x.mesh == null : x.mesh != null && axSurfaceSuppPoly.mesh.GeometryEquals(x.mesh))));
                                    }
                                    // Domain ids need a non-empty polyline. Mesh ids need a set
                                    // inner mesh. A support with both set contributes ids from
                                    // each.
                                    axisidsDomain = axSurfaceSuppList.Where(y => y.domain != null && y.domain.polyline.Count > 0).SelectMany(x => x.domain.axisid_domain).ToList();
                                    axisidsDomain.AddRange(axSurfaceSuppList.Where(y => y.mesh?.mesh != null).SelectMany(x => x.mesh.axisid_domain).ToList());
                                }
                                else if (axObjects[0] is GH_Goo<AxisPart> || axObjects[0] is AxisPart)
                                {
                                    List<AxisDomain> axDomainList = new List<AxisDomain>();
                                    foreach (var obj in axObjects)
                                    {
                                        AxisPart axPart = obj is AxisPart ? obj as AxisPart :
                                        (obj as GH_Goo<AxisPart>).Value;
                                        // The domain items of every selected part are collected
                                        // first. They are looked up against domains_sent
                                        // afterwards because the part's own copies are not used as
                                        // the source of IDs.
                                        axDomainList.AddRange(axPart.axItems.Where(x => x is AxisDomain).ToList().ConvertAll(d => d as AxisDomain));
                                    }
                                    var axDomainListReal = new List<AxisDomain>();
                                    foreach (var domain in axDomainList)
                                    {
                                        // Each part domain can match several sent domains, and all
                                        // of their IDs are kept.
                                        axDomainListReal.AddRange(domains_sent.FindAll(x => domain.GeometryEquals(x)));
                                    }
                                    axisidsDomain = axDomainListReal.SelectMany(x => x.axisid_domain).ToList();
                                }

                                axIds = axisidsDomain;
                                break;

                            case GHAxSelectItemType.sitPart:
                                // The full list of parts comes from the sent folder structure.
                                // Selected parts are then matched against that list with Equals.
                                var partsListFull = AxisPartFolder.GetPartsFromFolderStructure(partFolders_sent);
                                var partsList = new List<AxisPart>();
                                // Unlike the other cases, this one filters the selection rather
                                // than trusting the first element. Anything that is not a part,
                                // bare or wrapped, is skipped.
                                var selectedItems = axObjects.Where(x => x is AxisPart || x is GH_Goo<AxisPart>).ToList();
                                foreach (var obj in selectedItems)
                                {
                                    AxisPart axPart = obj is AxisPart ? obj as AxisPart :
                                        (obj as GH_Goo<AxisPart>).Value;
                                    partsList.AddRange(partsListFull.FindAll(x => axPart.Equals(x)));
                                }
                                // Each matched part contributes one axisID. A part that appears
                                // several times in the folder structure gives several entries.
                                var partIds = partsList.ConvertAll(x => x.axisID).ToList();
                                axIds = partIds;
                                break;

                            default:
                                // Select types that map to itNone but have no case here return an
                                // empty list.
                                axIds = new List<int>();
                                break;
                        }
                    }
                }
                else
                {
                    // An item type object that is neither enum wrapper gives an empty list rather
                    // than an exception.
                    axIds = new List<int>();
                }
                return axIds;
            }
        }
    }
}
