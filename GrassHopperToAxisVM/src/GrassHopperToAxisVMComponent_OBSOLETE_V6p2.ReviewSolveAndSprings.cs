/*
 * Keeps the component's lists of sent elements in step with the AxisVM model, and runs the
 * component's solve on a background worker. The Collect methods each clear a shared field list and
 * refill it from the *_sent lists. UpdateNodeIDs rebuilds node indices from the stored UIDs. The
 * Review methods delete loadcases, cross sections and XLAM panels from the model and then re-read
 * indices that the deletions may have shifted. SolveInstance and Bw1_RunWorkerCompleted form a
 * two-pass cycle: the first pass starts the worker, and the second, called from the completion
 * handler, writes the outputs. DrawSpringChars replaces spring characteristics by name and returns
 * clones carrying their new indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using AxisVM;

using Rhino.Geometry;
using System.ComponentModel;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Generation of cross sections, nodes, lines, materials, mesh surfaces, mesh domains, loadcases, loads, settings on AxisVM
    /// </summary>
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        #region Collect IDs and UIDs

        /// <summary>
        /// Each Collect method empties its field before refilling it, so repeated calls give the
        /// same content rather than duplicates. The returned list is that field itself, not a copy,
        /// so a later call to the same method changes what an earlier caller holds.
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
        private List<int> CollectLineIDs()
        {
            lineIDs.Clear();
            lineIDs.AddRange(lines_sent.SelectMany( line => line.axisid_line).ToList());
            // Line-object IDs come first, then mesh-edge IDs, so positions in the result follow
            // that order.
            lineIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisid_line).ToList());

            return lineIDs;
        }
        /// <summary>
        /// Unlike CollectLineIDs, this also gathers the lines belonging to mesh surfaces, mesh
        /// domains and domains.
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
            lineUIDs.AddRange(meshEdges_sent.SelectMany(meshEdge => meshEdge.axisUID_line).ToList());

            return lineUIDs;
        }
        /// <summary>
        /// Starts from the lineUIDs field instead of re-reading lines_sent and meshEdges_sent.
        /// CollectLineUIDs must therefore run first, or the result carries whatever lineUIDs last
        /// held.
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
        /// Domain IDs come from both mesh domains and plain domains, mesh domains first.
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
        #endregion Collect IDs and UIDs
        /// <summary>
        /// Rebuilds each member's axisid_point from its axisUID_point, treating the UID as the key
        /// that locates the node and the index as the value to refresh.
        /// </summary>
        private void UpdateNodeIDs(List<Structs.AxisMember> memberList)
        {
            foreach (Structs.AxisMember member in memberList)
            {
                member.ClearPointIDs();

                foreach (int uid in member.axisUID_point)
                {
                    int pointID = axNodes.IndexOfUID[uid];
                    // Only positive indices are kept. A UID that resolves to zero or less is
                    // dropped, so the member can end with fewer IDs than UIDs and positions stop
                    // lining up. For example, UIDs {10, 11} resolving to {4, 0} leave axisid_point
                    // = {4}.
                    if (pointID > 0)
                        member.axisid_point.Add(pointID);
                }
            }
        }

        /// <summary>
        /// Refreshes the node indices of every sent member group in one pass, so callers don't have
        /// to know which groups hold node references.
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

        #region Review Lists and delete obsolete elements in the model (loadcases, csections, xlam panels)
        private void DeleteLoadsAndLoadcases()
        {

            // Seismic load cases and groups are removed before the sent loadcases are processed.
            AxSeismicSettings_OBSOLETE_V6p2 axSeismicSettings = new AxSeismicSettings_OBSOLETE_V6p2();
            axSeismicSettings.DeleteSeismicLoadCasesAndGroups(axModel);

            // Walks the sent list from the end. Each loadcase index is looked up fresh from its
            // UID rather than taken from a stored axisid.
            for (int i = lc_sent.Count - 1; i >= 0; i--)
            {

                //delete loads in a LoadCase
                int index_lc = axLoadcases.IndexOfUID[lc_sent[i].axisUID];
                int deleteLoadsResult = axLoadcases.DeleteAllLoadsFromLoadCase(index_lc);
                // A result of zero or less is reported as an error, but the loop still goes on to
                // try deleting the loadcase itself.
                if (deleteLoadsResult <= 0)
                {
                    AddError(
                        Converter.GetErrorEnumMember<ELoadCasesError>(deleteLoadsResult),
                        "Loadcase",
                        String.Format("Some loads have not been deleted from the loadcase {0}.", lc_sent[i].lcName),
                        ""
                    );
                }


                //delete loadcase
                if (lc_sent[i].lcName != "ST1")
                {
                    // A sent loadcase named ST1 is only emptied of loads and stays in the model;
                    // every other sent loadcase is deleted after its loads are removed.
                    int deleteLoadCaseResult = axLoadcases.Delete_V153(index_lc, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                    if (deleteLoadCaseResult <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<ELoadCasesError>(deleteLoadCaseResult),
                            "Loadcase",
                            String.Format("Deletion of the loadcase {0} failed.", lc_sent[i].lcName),
                            ""
                        );
                    }
                }
            }


        }
        /// <summary>
        /// Deletes every model cross section whose name carries the "_TO_DELETE" marker, drops the
        /// matching entry from appData.crsInModel, and then re-reads the indices of the entries
        /// that remain.
        /// </summary>
        private void ReviewCSLists()
        {

            int count = axCrossSections.Count;
            // Model cross sections are indexed from 1 to Count. Going from the highest index down
            // means a deletion at i cannot move an index that has not been visited yet.
            for (int i = count; i >= 1; i--)
            {
                AxisVMCrossSection axCrs = axCrossSections[i];

                int csNameLength = axCrs.Name.Length;

                string deleteFlag = "_TO_DELETE";

                //If cross section name is too big and it contains deleteFlag
                if (csNameLength > deleteFlag.Length && axCrs.Name.Contains(deleteFlag))
                {
                    // The name is cut just after the marker. For example, "IPE300_TO_DELETE" gives
                    // IndexOf = 6, and 6 + 10 = 16, so the whole 16-character name is kept.
                    // Anything after the marker is dropped before the name is compared.
                    int cutIndex = axCrs.Name.IndexOf(deleteFlag) + deleteFlag.Length;
                    string crsName = axCrs.Name.Substring(0, cutIndex);


                    //Remove cross section from appData.crsInModel

                    appData.crsInModel.Remove(
                            appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(axCrs.CrossSectionShapeEx, "", crsName, i)))
                        );

                    //Delete cross section from AxisVM model
                    axCrossSections.Delete(i);

                }


            }

            // Deletions can renumber the cross sections that remain, so every stored index is
            // looked up again by name.
            UpdateCSIDs(appData.crsInModel);


        }
        //Update indices of cross sections.
        private List<CrossSectionData> UpdateCSIDs(List<CrossSectionData> source)
        {
            // Mutates the entries in place and returns the same list it was given.
            foreach (CrossSectionData cs in source)
            {
                int csIndex = axCrossSections.IndexOf(cs.name);
                cs.index = csIndex;
            }

            return source;


        }

        /// <summary>
        /// Removes the model's ST1 loadcase only when it is empty and ungrouped, the model has more
        /// than one loadcase, and no sent loadcase is named ST1. It then corrects the stored axisid
        /// of sent loadcases that sat after ST1.
        /// </summary>
        private void ReviewLoadCaseList()
        {
            int lcCount = axLoadcases.Count;
            if (lcCount <= 1) return;
            if (lc_sent.Exists(x => x.lcName == "ST1")) return;

            bool ST1_found = false;
            // lcCount is taken before the deletion. Once ST1_found is true, the !ST1_found check
            // short-circuits the condition, so Name[i] is not read at an index that no longer
            // exists.
            for (int i = 1; i <= lcCount; i++)
            {
                //Find and delete ST1 loadcase (if it is not contained by lc_sent)
                if (!ST1_found && axLoadcases.Name[i] == "ST1" && axLoadcases.LoadCount[i] == 0 && axLoadcases.GroupID[i] == 0)
                {
                    // Both delete flags are false here, whereas DeleteLoadsAndLoadcases passes
                    // true for both.
                    int deleteLCResult = axLoadcases.Delete_V153(i, ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                    if (deleteLCResult <= 0)
                    {
                        AddError(
                            Converter.GetErrorEnumMember<ELoadCasesError>(deleteLCResult),
                            "Loadcase",
                            String.Format("Deletion of the empty ST1 loadcase failed."),
                            ""
                        );
                    }
                    else
                        ST1_found = true;
                }

                //Update axisids of remaining loadcases
                if (ST1_found)
                {
                    // Only loadcases after the deleted ST1 are refreshed; earlier ones keep their
                    // indices. For example, with ST1 at 1 and sent cases at 2 and 3, the loop
                    // finds axisid 2 at i = 2 and resets it from its UID to 1, then does the same
                    // at i = 3.
                    Structs.AxLoadCase remainingItem = lc_sent.Find(x => x.axisid == i);
                    if (remainingItem != null)
                        remainingItem.axisid = axLoadcases.IndexOfUID[remainingItem.axisUID];
                }
            }


        }


        /// <summary>
        /// Deletes every model XLAM panel whose name is not produced by GenerateAxisName of any
        /// entry in appData.xlamPanelsInModel, then refreshes the entries' indices.
        /// </summary>
        private void ReviewXLAMLists()
        {

            // Iterates from Count down to 1 so that deleting panel i does not disturb indices
            // below it.
            for (int i = axXLAMPanels.Count; i >= 1; i--)
            {
                string axName_ = axXLAMPanels.Name[i];

                if (!appData.xlamPanelsInModel.Exists(x => x.GenerateAxisName() == axName_))
                {
                    axXLAMPanels.Delete(i);
                }


            }

            // Indices are read again by generated name because deletions may have renumbered the
            // remaining panels.
            UpdateXLAMPanelIDs(appData.xlamPanelsInModel);


        }
        /// <summary>
        /// Writes each panel's current model index, looked up by its generated name, into the entry
        /// and returns the same list.
        /// </summary>
        private List<XLAMPanelData> UpdateXLAMPanelIDs(List<XLAMPanelData> source)
        {
            foreach (XLAMPanelData xlamPanel in source)
            {
                string xlamPanelName = xlamPanel.GenerateAxisName();
                int xlamPanelIndex = axXLAMPanels.IndexOf(xlamPanelName);
                xlamPanel.index = xlamPanelIndex;
            }

            return source;


        }


        #endregion Review Lists and delete obsolete elements in the model (loadcases, csections, xlam panels)

        #region event handlers
        /// <summary>
        /// isDAnull == false means SolveInstance was called again while the worker was busy. In
        /// that case the worker is restarted once with the latest stored arg and the flag is reset.
        /// Otherwise the run is finished and the outputs are published.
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
                // setoutput is raised before the call so that SolveInstance takes its output
                // branch instead of starting the worker again.
                setoutput = true;
                SolveInstance(arg);
            }
        }
        #endregion



        /// <summary>
        /// Each solve arrives in one of two modes. A normal call starts the worker, or stores the
        /// request as pending if the worker is busy. A call made from the completion handler, with
        /// setoutput true, writes errorList and appData to the outputs.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (setoutput)
            {
                // Downstream objects are expired first, so the new solution requested below
                // recomputes them from the outputs set here.
                ExpireDownStreamObjects();

                DA.SetDataList(0, errorList);

                // The appData output is set only when an AxisVM application object exists.
                if (axApp != null)
                {
                    AxisAppData axAppData = new AxisAppData() { Value = appData };
                    DA.SetData(1, axAppData);
                }

                Grasshopper.Instances.ActiveCanvas.Document.NewSolution(false);

                // Clearing the flag makes the next solve start a fresh worker run rather than
                // publish again.
                setoutput = false;

            }
            else
            {
                if (!bw1.IsBusy)
                {
                    bw1.RunWorkerAsync(DA);
                    // The access object is kept in arg so the completion handler can pass it back
                    // to SolveInstance.
                    arg = DA;

                    isDAnull = true;
                }
                else
                {
                    // Only the latest DA is kept, so several calls that arrive while the worker is
                    // busy collapse into a single rerun.
                    arg = DA;
                    isDAnull = false;
                }


            }

        }
        /// <summary>
        /// For each non-null input, removes any model spring characteristic with the same name,
        /// builds a parameter record for the spring type and adds it. The new UID is stored on the
        /// input. A second pass resolves every UID to its final index, because later deletions can
        /// renumber springs added earlier.
        /// </summary>
        public List<Structs.AxSpringCharacteristics> DrawSpringChars(List<AxSpringCharacteristics> springChars)
        {
            List<Structs.AxSpringCharacteristics> springCharList = new List<Structs.AxSpringCharacteristics>();
            int springCharsCount = springChars.Count;
            // An empty input returns an empty list without touching the model.
            if (springCharsCount == 0) return springCharList;
            foreach (AxSpringCharacteristics springChar in springChars)
            {
                //in the list there can be null element
                if (springChar == null) continue;

                // axSpringChar and springChar.Value refer to the same object, as the later uid and
                // axisid writes through springChar.Value show.
                Structs.AxSpringCharacteristics axSpringChar = springChar.Value;

                //Delete the spring with same name if it already exists
                int axIndex = axSpringParams.IndexOfName(axSpringChar.name);
                // IndexOfName results above zero mean a spring with this name already exists.
                if (axIndex > 0)
                {
                    axSpringParams.Delete(axIndex);
                    axSpringChar.axisid = -100;//mark spring characteristics as created in the model
                }
                //Create Spring Char in AxisVM
                RSpringParam_V161 newSpringParam = new RSpringParam_V161() { SpringType = axSpringChar.springType.t };

                // Only the user-defined type reads the linear and non-linear fields. Isolators and
                // warping springs set their own smaller groups of parameters below.
                if (newSpringParam.SpringType == ESpringParType.eSpringUSER)
                {
                    newSpringParam.NNType = axSpringChar.nnType.t;
                    newSpringParam.DOFType = axSpringChar.springDOFType.t;

                    newSpringParam.KVib = axSpringChar.kVib;
                    newSpringParam.DampingType = axSpringChar.springDampingType.t;


                    //linear behaviour
                    if (newSpringParam.NNType == ESpringParNNType.eSpringLIN)
                    {
                        newSpringParam.K = axSpringChar.k;
                        newSpringParam.C = axSpringChar.c;
                    }

                    //non-linear behaviour
                    else if (newSpringParam.NNType == ESpringParNNType.eSpringNL)
                    {
                        newSpringParam.NLESimplified = (axSpringChar.nleSimplified) ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        newSpringParam.NonLinearity = axSpringChar.springNonlinearity.t;
                        newSpringParam.NLDefType = axSpringChar.springNLDefType.t;
                        newSpringParam.MatrixType = axSpringChar.springStiffnessType.t;

                        // When the non-linear curve is defined by a function, the scalar stiffness
                        // and resistance values are skipped, and function points are set after the
                        // spring has been created.
                        if (newSpringParam.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            newSpringParam.K_T = axSpringChar.k_T;
                            newSpringParam.K_C = axSpringChar.k_C;
                            newSpringParam.ResistanceDef_T = (axSpringChar.resistanceDef_T) ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            newSpringParam.ResistanceDef_C = (axSpringChar.resistanceDef_C) ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            newSpringParam.TangentStiffness_T = axSpringChar.tangentStiffness_T;
                            newSpringParam.TangentStiffness_C = axSpringChar.tangentStiffness_C;
                            newSpringParam.Resistance_T = axSpringChar.resistance_T;
                            newSpringParam.Resistance_C = axSpringChar.resistance_C;
                            newSpringParam.C_t = axSpringChar.c_T;
                            newSpringParam.C_C = axSpringChar.c_C;
                        }
                    }

                    //non-linear with hardening rule behaviour 
                    else if (newSpringParam.NNType == ESpringParNNType.eSpringNLP)
                    {
                        // In the hardening-rule branch the simplified flag is forced off and both
                        // resistance definitions are forced on, whatever the input says.
                        newSpringParam.NLESimplified = ELongBoolean.lbFalse;
                        newSpringParam.NonLinearity = axSpringChar.springNonlinearity.t;
                        newSpringParam.NLDefType = axSpringChar.springNLDefType.t;
                        newSpringParam.MatrixType = axSpringChar.springStiffnessType.t;
                        newSpringParam.HardeningRule = axSpringChar.springHardeningRule.t;

                        if (newSpringParam.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            newSpringParam.K_T = axSpringChar.k_T;
                            newSpringParam.K_C = axSpringChar.k_T;
                            newSpringParam.ResistanceDef_T = ELongBoolean.lbTrue;
                            newSpringParam.ResistanceDef_C = ELongBoolean.lbTrue;
                            newSpringParam.TangentStiffness_T = axSpringChar.tangentStiffness_T;
                            newSpringParam.TangentStiffness_C = axSpringChar.tangentStiffness_C;
                            newSpringParam.Resistance_T = axSpringChar.resistance_T;
                            newSpringParam.Resistance_C = axSpringChar.resistance_C;
                            newSpringParam.C_t = axSpringChar.c_T;
                            newSpringParam.C_C = axSpringChar.c_C;
                        }
                    }
                }
                else if (newSpringParam.SpringType == ESpringParType.eSpringISOL)
                {
                    newSpringParam.IsolatorType = axSpringChar.isolatorType.t;
                    newSpringParam.VerticalStiffness = axSpringChar.verticalStiffness;
                    // An isolator type other than rubber, slider or custom sets no horizontal
                    // parameters.
                    switch (newSpringParam.IsolatorType)
                    {
                        case ESpringParIsolatorType.eSpringRUBBER:
                            newSpringParam.K1 = axSpringChar.k1;
                            newSpringParam.kt = axSpringChar.kT;
                            newSpringParam.F1 = axSpringChar.f1;
                            break;

                        case ESpringParIsolatorType.eSpringSLIDER:
                            newSpringParam.Mu = axSpringChar.mu;
                            newSpringParam.R = axSpringChar.r;
                            break;

                        case ESpringParIsolatorType.eSpringCUSTOM:
                            newSpringParam.HorizontalStiffness = axSpringChar.horizontalStiffness;
                            newSpringParam.Ksi = axSpringChar.ksi;
                            break;

                    }

                }
                else if (newSpringParam.SpringType == ESpringParType.SPT_WARPING)
                {
                    newSpringParam.WF = axSpringChar.wF;
                }

                //Add new spring - Add_v161
                int newSpringIndex = axSpringParams.Add_V161(springChar.Value.name, ref newSpringParam);

                // A failed add is reported and the spring is skipped, so neither function points
                // nor a new uid are written for it.
                if (newSpringIndex <= 0)
                {
                    AddError(
                        Converter.GetErrorEnumMember<ESpringParError>(newSpringIndex),
                        "Spring Characteristics",
                        String.Format("Spring characteristics (name: {0}, type: {1}) have not been sent.", axSpringChar.name, axSpringChar.springType.ToString()),
                        ""
                        );

                    continue;

                }
                //set function points
                if (newSpringParam.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC)
                {
                    var functionPoints = new List<RPoint2d>();
                    // funcU and funcF are paired by position, and the loop runs over funcU.Count,
                    // so funcF must have at least as many entries as funcU. For example, funcU =
                    // {0, 0.01} and funcF = {0, 5} give the points (0,0) and (0.01,5).
                    for (int i = 0; i < axSpringChar.funcU.Count; i++)
                    {
                        functionPoints.Add(new RPoint2d() { Coord1 = axSpringChar.funcU[i], Coord2 = axSpringChar.funcF[i] });
                    }
                    axSpringParams[newSpringIndex].FunctionPoints = functionPoints.ToArray();
                }

                // The UID is kept as the stable key because the index returned by the add can
                // change when later springs in the same input are deleted.
                springChar.Value.uid = axSpringParams.UID[newSpringIndex];

            }

            //Update indexes, {uid,index} relations could change due to spring char deletion and creation
            foreach (var springChar in springChars)
            {
                //if spring char index not found then go to the another one
                if (springChar == null || springChar.Value.uid == -100)
                    continue;
                // Each index is looked up again from the UID, so axisid reflects the model after
                // every deletion and addition in the first loop.
                int springCharAxIndex = axSpringParams.IndexOfUID(springChar.Value.uid);
                if (springCharAxIndex <= 0)
                {
                    // An unresolved UID is reported with no error code. The entry is still added
                    // to the result below with its previous axisid.
                    AddError(
                        null,
                        "Spring Characteristics",
                        String.Format("Spring characteristics ID not found for UID #{0}", springChar.Value.uid),
                        ""
                    );
                }
                else
                {
                    springChar.Value.axisid = springCharAxIndex;
                }

                // The caller receives clones, while the input objects themselves also carry the
                // updated uid and axisid.
                springCharList.Add(springChar.Value.Clone());

            }
            return springCharList;

        }

    }
}
