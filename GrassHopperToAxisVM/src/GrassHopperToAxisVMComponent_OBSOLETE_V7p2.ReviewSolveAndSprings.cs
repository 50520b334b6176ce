/*
 * Moves Grasshopper input sent to AxisVM back into line with the AxisVM model. The Collect methods
 * flatten the per-item AxisVM ID and UID lists of the sent collections into shared list fields.
 * The Update and Review methods rebuild those IDs from UIDs, delete cross-sections, XLAM panels
 * and load cases that are no longer needed, and renumber what remains. SolveInstance runs the work
 * on the bw1 background worker and publishes errors and app data in a second pass, started from
 * the worker's completion handler. DrawSpringChars replaces spring characteristics by name and
 * records each one's new UID and index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;

using Rhino.Geometry;

using AxisVM;
using Grasshopper.Kernel.Special;
using System.ComponentModel;
using Rhino.Render;
using System.Security.Cryptography;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Clears the shared pointIDs field and refills it with every sent point's AxisVM IDs in
        /// list order. It returns the field itself, so a caller's reference is overwritten by the
        /// next call.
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
        /// Collects line IDs from plain lines and mesh edges only; CollectAllLineIDs below also
        /// takes line IDs from mesh surfaces, mesh domains and domains.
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
        /// Starts from the lineUIDs field as it stands rather than recollecting it, so
        /// CollectLineUIDs must run first or the line and mesh-edge part is stale or empty.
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

        /// <summary>
        /// Its result, the meshSurfaceIDs field, also decides in UpdateIDsInMeshedMembers whether
        /// domain mesh surfaces are rebuilt at all.
        /// </summary>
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
        /// Rebuilds each member's node IDs from its node UIDs. A UID whose index lookup returns
        /// zero or less is dropped, so the ID list can end up shorter than the UID list and lose
        /// position-by-position pairing: UIDs [5, 9, 12] with 9 no longer in the model give two
        /// IDs.
        /// </summary>
        private void UpdateNodeIDs(List<Structs.AxisMember> memberList)
        {
            foreach (var member in memberList)
            {
                member.ClearPointIDs();
                foreach (var axisUID in member.axisUID_point)
                {
                    var axisid = axNodes.get_IndexOfUID(axisUID);
                    if (axisid > 0) member.axisid_point.Add(axisid);
                }
            }
        }

        /// <summary>
        /// Refreshes node IDs for every sent collection, so it belongs after any model change that
        /// may renumber nodes.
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

        /// <summary>
        /// After meshing, rewrites the line, node and mesh-surface references of sent beams and
        /// domains from what AxisVM now holds. The same dynamicArr is filled by reference on each
        /// GetLinesLocX call.
        /// </summary>
        private void UpdateIDsInMeshedMembers()
        {
            Array dynamicArr = null;
            foreach (var ms in meshSettings_sent)
            {
                if (ms.Type == ItemType.member)
                {
                    foreach (Structs.AxisLine member in ms.AxMemberList)
                    {
                        // Pairs the mesh setting's member with the sent line whose member UID
                        // sequence matches exactly; with no match the cast result is null and the
                        // member is skipped.
                        var axBeam = (Structs.AxisLine)lines_sent.Find(x => x.axisUID_member.SequenceEqual(member.axisUID_member));

                        if (axBeam is null) continue;

                        axBeam.axisUID_line.Clear();
                        axBeam.axisid_line.Clear();
                        axBeam.axisUID_point.Clear();
                        axBeam.axisid_point.Clear();
                        foreach (var axisid in member.axisid_member)
                        {
                            // A member can be split into several lines, read here along its local
                            // x direction. Each line adds its start node and only the last one
                            // adds its end node, so a chain of three lines gives three line
                            // entries and four node entries with no shared node repeated.
                            axMembers.Item[axisid].GetLinesLocX(ref dynamicArr);
                            int len = dynamicArr.Length;
                            int itr = 0;
                            foreach (int id in dynamicArr)
                            {
                                itr++;
                                axBeam.axisid_line.Add(id);
                                axBeam.axisUID_line.Add(axLines.get_UID(id));

                                var sN = axLines.Item[id].StartNode;
                                axBeam.axisid_point.Add(sN);
                                axBeam.axisUID_point.Add(axNodes.get_UID(sN));
                                if (itr == len)
                                {
                                    var eN = axLines.Item[id].EndNode;
                                    axBeam.axisid_point.Add(eN);
                                    axBeam.axisUID_point.Add(axNodes.get_UID(eN));
                                }
                            }
                        }
                    }
                }
                if (ms.Type == ItemType.domain)
                {
                    foreach (Structs.AxisDomain domain in ms.AxMemberList)
                    {
                        // Finds the sent domain whose domain UID sequence matches; a domain with
                        // no match is left unchanged.
                        var axDomain = (Structs.AxisDomain)domains_sent.Find(x => x.axisUID_domain.SequenceEqual(domain.axisUID_domain));

                        if (axDomain is null) continue;

                        axDomain.axisUID_line.Clear();
                        axDomain.axisid_line.Clear();
                        axDomain.axisid_point.Clear();
                        axDomain.axisid_meshSurface.Clear();
                        axDomain.axisUID_meshSurface.Clear();
                        // Point IDs are regenerated from the stored point UIDs through aci rather
                        // than read back from the domain.
                        axDomain.axisid_point.AddRange(axDomain.axisUID_point.ConvertAll(aci));
                        foreach (var axisid in domain.axisid_domain)
                        {
                            var axisIdMeshSurfaces = axDomains.Item[axisid].MeshSurfaceIds;

                            // Depends on meshSurfaceIDs being filled earlier by
                            // CollectMeshSurfaceIDs; while it is empty, no mesh surfaces are
                            // added, so both mesh-surface lists stay cleared.
                            if (meshSurfaceIDs.Count == 0) continue;
                            int len = axisIdMeshSurfaces.Length;
                            int itr = 0;
                            foreach (int id in axisIdMeshSurfaces)
                            {
                                itr++;
                                axDomain.axisid_meshSurface.Add(id);
                                axDomain.axisUID_meshSurface.Add(axSurfaces.get_UID(id));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes seismic load cases and groups first, then walks the sent load cases from the
        /// last to the first, deleting each one's loads and then the case itself.
        /// </summary>
        private void DeleteLoadsAndLoadcases()
        {
            AxSeismicSettings LCgeneratorData = new AxSeismicSettings();

            LCgeneratorData.DeleteSeismicLoadCasesAndGroups(axModel);

            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {
                // The index is looked up again from the UID on every pass, so renumbering caused
                // by an earlier deletion does not send a call to the wrong case.
                var axisID = axLoadcases.get_IndexOfUID(lc_sent[i].axisUID);

                var err1_loads = axLoadcases.DeleteAllLoadsFromLoadCase(axisID);                                                                                                                                    //delete loads
                if (err1_loads <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(err1_loads), "Loadcase", $"Some loads have not been deleted from the loadcase {lc_sent[i].lcName}.", "");
                // ST1 is kept as a load case and only emptied of its loads.
                if (lc_sent[i].lcName != "ST1")
                {
                    var err1_lcs = axLoadcases.Delete_V153(axisID, ELongBoolean.lbTrue, ELongBoolean.lbTrue);                                                                                                              //delete loadcases
                    if (err1_lcs <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(err1_lcs), "Loadcase", $"Deletion of the loadcase {lc_sent[i].lcName} failed.", "");
                }
            }
        }

        /// <summary>
        /// Deletes every cross-section whose name holds the "_TO_DELETE" marker, drops its entry
        /// from appData.crsInModel, and then refreshes the stored indices. Indices go from the
        /// highest down to 1, so a deletion cannot renumber entries not yet visited.
        /// </summary>
        private void ReviewCSLists()
        {
            for (int axisId = axCrossSections.Count; axisId >= 1; axisId--)                                                                                                                                        // all cross-sections
            {
                var axCrs = axCrossSections.Item[axisId];
                var length = axCrs.Name.Length;
                string deleteString = "_TO_DELETE";

                // A name equal to the bare marker is not deleted, because its length must be
                // greater than the marker's.
                if (length > deleteString.Length && axCrs.Name.Contains(deleteString))
                {
                    // The name is cut just after the first marker: "A_TO_DELETE_2" becomes
                    // "A_TO_DELETE", which is the name used to match the entry in crsInModel. When
                    // nothing matches, Find gives null and Remove simply returns false.
                    int a = axCrs.Name.IndexOf(deleteString) + deleteString.Length;
                    string crsName = axCrs.Name.Substring(0, a);
                    appData.crsInModel.Remove(appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(axCrs.CrossSectionShapeEx, "", crsName, axisId))));
                    axCrossSections.Delete(axisId);
                }
            }

            UpdateCSIDs(appData.crsInModel);
        }

        /// <summary>
        /// Rewrites each item's index in place by looking its name up among the AxisVM
        /// cross-sections, and returns the same list.
        /// </summary>
        private List<CrossSectionData> UpdateCSIDs(List<CrossSectionData> source)
        {
            foreach (var item in source)
            {
                var index = axCrossSections.IndexOf(item.name);
                item.index = index;
            }
            return source;
        }

        /// <summary>
        /// Removes a leftover empty ST1 load case when the model holds more than one case and none
        /// of the sent cases is called ST1.
        /// </summary>
        private void ReviewLoadCaseList()
        {
            var n = axLoadcases.Count;

            if (n > 1 && !lc_sent.Exists(x => x.lcName == "ST1"))
            {
                bool changedSomething = false;
                for (int run = 1; run <= n; run++)
                {
                    // Only the first ST1 that has no loads and group ID 0 is deleted;
                    // changedSomething blocks any second deletion.
                    if (!changedSomething && axLoadcases.get_Name(run) == "ST1" && axLoadcases.get_LoadCount(run) == 0 && axLoadcases.get_GroupID(run) == 0)
                    {
                        var err = axLoadcases.Delete_V153(run, ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                        if (err <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(err), "Loadcase", "Deletion of the empty ST1 loadcase failed.", "");
                        else changedSomething = true;
                    }

                    // From the deletion onward, any sent case stored with the current index gets
                    // its index read again from its UID, because the deletion may have renumbered
                    // it. The loop bound n was taken before the deletion.
                    if (changedSomething)
                    {
                        var LCInList = lc_sent.Find(x => x.axisid == run);
                        if (LCInList != null) LCInList.axisid = axLoadcases.get_IndexOfUID(LCInList.axisUID);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes, from the highest index down, every AxisVM XLAM panel whose name is not
        /// generated by any panel in appData.xlamPanelsInModel, then refreshes the stored indices.
        /// </summary>
        private void ReviewXLAMLists()
        {
            for (int axisId = axXLAMPanels.Count; axisId >= 1; axisId--)
            {
                var name = axXLAMPanels.get_Name(axisId);
                if (!appData.xlamPanelsInModel.Exists(x => x.GenerateAxisName() == name))
                {
                    axXLAMPanels.Delete(axisId);
                }
            }

            UpdateXLAMPanelIDs(appData.xlamPanelsInModel);
        }

        /// <summary>
        /// Sets each panel's index from the AxisVM index of its generated name and returns the same
        /// list, changed in place.
        /// </summary>
        private List<XLAMPanelData> UpdateXLAMPanelIDs(List<XLAMPanelData> source)
        {
            foreach (var item in source)
            {
                var name = item.GenerateAxisName();
                var index = axXLAMPanels.IndexOf(name);
                item.index = index;
            }
            return source;
        }

        /// <summary>
        /// When SolveInstance arrived while the worker was busy, isDAnull is false, so the worker
        /// is run again with the latest saved data access. Otherwise setoutput is raised and
        /// SolveInstance is called directly to publish the results.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isDAnull)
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
        /// Works in two phases. A normal call starts the background worker, or just stores DA when
        /// the worker is busy. A call with setoutput raised, made from the completion handler,
        /// writes the outputs instead.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput)
            {
                ExpireDownStreamObjects();

                // Output 0 always receives errorList; output 1 receives appData wrapped in
                // AxisAppData only when axApp is set.
                DA.SetDataList(0, errorList);

                if (axApp != null)
                {
                    AxisAppData AA_dataOut = new AxisAppData();
                    AA_dataOut.Value = appData;
                    DA.SetData(1, AA_dataOut);
                }

                // Asks the active canvas document for a new solution without expiring all objects,
                // and clears setoutput so the next call starts a fresh run.
                Grasshopper.Instances.ActiveCanvas.Document?.NewSolution(false);
                setoutput = false;
            }
            else
            {
                if (!bw1.IsBusy)
                {
                    // The worker gets DA as its argument directly, and arg keeps it for a rerun
                    // started from the completion handler.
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

        /// <summary>
        /// For each non-null item, deletes any existing spring characteristic with the same name,
        /// builds an RSpringParam_V161 for its type and adds it, recording the new UID. A second
        /// pass reads back each index from the UID and returns clones of the values; empty input
        /// returns an empty list.
        /// </summary>
        public List<Structs.AxSpringCharacteristics> DrawSpringChars(List<AxSpringCharacteristics> springChars)
        {
            List<Structs.AxSpringCharacteristics> springCharsOut = new List<Structs.AxSpringCharacteristics>();

            if (springChars.Count == 0) return springCharsOut;

            foreach (var item in springChars)
            {
                if (item is null) continue;
                var data = item.Value;

                int axisId = axSpringParams.IndexOfName(data.name);
                if (axisId > 0)
                {
                    axSpringParams.Delete(axisId);
                    data.axisid = -100;
                }

                // Only the fields that belong to the chosen type are set; any spring type other
                // than user, isolator or warping is sent with its type alone.
                RSpringParam_V161 sp = new RSpringParam_V161
                {
                    SpringType = data.springType.t
                };

                if (sp.SpringType == ESpringParType.eSpringUSER)
                {

                    sp.NNType = data.nnType.t;
                    sp.DOFType = data.springDOFType.t;
                    sp.KVib = data.kVib;
                    sp.DampingType = data.springDampingType.t;

                    // Linear user springs take only K and C; the tension and compression values
                    // below apply to the nonlinear types.
                    if (sp.NNType == ESpringParNNType.eSpringLIN)
                    {
                        sp.K = data.k;
                        sp.C = data.c;
                    }
                    else if (sp.NNType == ESpringParNNType.eSpringNL)
                    {
                        sp.NLESimplified = data.nleSimplified ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        sp.NonLinearity = data.springNonlinearity.t;
                        sp.NLDefType = data.springNLDefType.t;
                        sp.MatrixType = data.springStiffnessType.t;
                        // With a function definition, the stiffness and resistance values are not
                        // set here; the function points are written after the add succeeds.
                        if (sp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            sp.K_T = data.k_T;
                            sp.K_C = data.k_C;
                            sp.ResistanceDef_T = data.resistanceDef_T ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            sp.ResistanceDef_C = data.resistanceDef_C ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            sp.TangentStiffness_T = data.tangentStiffness_T;
                            sp.TangentStiffness_C = data.tangentStiffness_C;
                            sp.Resistance_T = data.resistance_T;
                            sp.Resistance_C = data.resistance_C;
                            sp.C_t = data.c_T;
                            sp.C_C = data.c_C;
                        }
                    }
                    else if (sp.NNType == ESpringParNNType.eSpringNLP)
                    {
                        sp.NLESimplified = ELongBoolean.lbFalse;
                        sp.NonLinearity = data.springNonlinearity.t;
                        sp.NLDefType = data.springNLDefType.t;
                        sp.MatrixType = data.springStiffnessType.t;
                        sp.HardeningRule = data.springHardeningRule.t;
                        if (sp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            sp.K_T = data.k_T;
                            sp.K_C = data.k_T;
                            sp.ResistanceDef_T = ELongBoolean.lbTrue;
                            sp.ResistanceDef_C = ELongBoolean.lbTrue;
                            sp.TangentStiffness_T = data.tangentStiffness_T;
                            sp.TangentStiffness_C = data.tangentStiffness_C;
                            sp.Resistance_T = data.resistance_T;
                            sp.Resistance_C = data.resistance_C;
                            sp.C_t = data.c_T;
                            sp.C_C = data.c_C;
                        }
                    }
                }
                else if (sp.SpringType == ESpringParType.eSpringISOL)
                {
                    sp.IsolatorType = data.isolatorType.t;
                    sp.VerticalStiffness = data.verticalStiffness;

                    // Each isolator kind sets its own parameters; an isolator type not listed sets
                    // vertical stiffness only.
                    switch (sp.IsolatorType)
                    {
                        case ESpringParIsolatorType.eSpringRUBBER:
                            sp.K1 = data.k1;
                            sp.kt = data.kT;
                            sp.F1 = data.f1;
                            break;

                        case ESpringParIsolatorType.eSpringSLIDER:
                            sp.Mu = data.mu;
                            sp.R = data.r;
                            break;

                        case ESpringParIsolatorType.eSpringCUSTOM:
                            sp.HorizontalStiffness = data.horizontalStiffness;
                            sp.Ksi = data.ksi;
                            break;
                    }
                }
                else if (sp.SpringType == ESpringParType.SPT_WARPING)
                {
                    sp.WF = data.wF;
                }

                // A positive result is the new item's index, used below to set the function points
                // and read the UID; zero or less is an error code.
                var err = axSpringParams.Add_V161(item.Value.name, ref sp);
                if (err <= 0) AddError(Converter.GetErrorEnumMember<ESpringParError>(err), "Spring Characteristics", $"Spring characteristics (name: {data.name}, type: {data.springType.ToString()}) have not been sent.", ""); //spring char
                else
                {
                    if (sp.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC)
                    {
                        // Points are paired by position from funcU and funcF, with the count taken
                        // from funcU: funcU [0, 0.01] and funcF [0, 50] give (0, 0) and (0.01,
                        // 50).
                        List<RPoint2d> point2d = new List<RPoint2d>();
                        for (int j = 0; j < data.funcU.Count; j++)
                        {
                            point2d.Add(new RPoint2d { Coord1 = data.funcU[j], Coord2 = data.funcF[j] });
                        }
                        axSpringParams.Item[err].FunctionPoints = point2d.ToArray();
                    }

                    item.Value.uid = axSpringParams.get_UID(err);
                }
            }

            foreach (var item in springChars)
            {
                // Skips nulls and values whose UID holds the -100 marker.
                if (item is null || item.Value.uid == -100) continue;

                var id = axSpringParams.IndexOfUID(item.Value.uid);
                // A UID with no index is reported, but the item is still added to the output with
                // its earlier axisid.
                if (id <= 0) AddError(null, "Spring Characteristics", $"Spring characteristics ID not found for UID #{item.Value.uid}", "");
                else item.Value.axisid = id;

                springCharsOut.Add(item.Value.Clone());
            }

            return springCharsOut;

        }
    }
}
