/*
 * Reads bulk analysis results from an AxisVM model and splits them into per-item result objects
 * for Grasshopper output. It covers cross-section optimisation from predefined shapes,
 * displacements of all members, forces of all gaps and forces of all line supports. Each "all"
 * class makes one API call, chosen by the result case type (load case, combination, envelope or
 * critical), and gets flat arrays back. It cuts these arrays into consecutive chunks using
 * per-item record counts and hands each chunk or value to a child result created through
 * ResultHandler.GetByKey(...).CreateNewInstance. StoreResults is the entry point, and the fill
 * helpers it calls read lists built earlier in the same call, so their order matters. Clone copies
 * the collected lists and clones the child results, while API interface references are assigned as
 * they are.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel.Special;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Axis = AxisVM;
using CSDir = AxisVM.EPointCSDirection;
using Rhino.Geometry.Intersect;




namespace GrassHopperToAxisVM

{
    public partial class Structs
    {
        public partial class AxResultCSOpt_PS : AxResultValue
        {

            /// <summary>
            /// Turns each predefined-shape optimisation record into one AxResultLocal keyed by
            /// GHAxCSOptResults values and appends it to axResultList. It returns false only when
            /// the input is not an array. The overall utilisation is taken from the optimisation
            /// settings, not from the record, so every row carries the same value.
            /// </summary>
            public override bool FillDictWithResults(object results)
            {

                Array localResultArray = results as Array;
                if (localResultArray == null) return false;

                // The foreach casts each element to RCSOptimizationResultsPredefinedShapes, so an
                // array of any other element type throws InvalidCastException.
                foreach (Axis.RCSOptimizationResultsPredefinedShapes localResult in localResultArray)
                {
                    AxResultLocal axResultOpt = new AxResultLocal(this);

                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_GroupCS, localResult.GroupCrossSection);
                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_OptUtilization, localResult.OptimizationEfficiency);
                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_AllUtilization, optTypeSpecSettings.generalOptSettings.maxUtilization);
                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_Utilization, localResult.Efficiency);
                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_Mass, localResult.M);
                    // DeltaM is stored multiplied by 100, so an API value of 0.12 is stored as 12;
                    // GetColumnHeaders marks this column with a percent sign to match.
                    axResultOpt.resultValues.Add(GHAxCSOptResults.opt_DeltaM, localResult.DeltaM * 100);

                    axResultList.Add(axResultOpt);
                }
                return true;

            }

            /// <summary>
            /// Builds the header row in the same order ConvertToGHStructure fills branches: four
            /// fixed columns, then one column per key of resCompDesciptions, named by passing the
            /// key text through GetWordWithoutPrefix with 4.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                List<string> headerList = new List<string>
                {
                    "ResultCase",
                    "OptGroup",
                    "OptType",
                    "AxCS"
                };

                List<string> descriptionList = resCompDesciptions.Keys.Select(x => CamelCaseStringTools.GetWordWithoutPrefix(x.ToString(),4)).ToList();
                string deltaM = CamelCaseStringTools.GetWordWithoutPrefix(GHAxCSOptResults.opt_DeltaM.ToString(),4);
                // FindIndex returns -1 when no header matches the DeltaM name, and the list is
                // then left unchanged; otherwise that header gets a percent sign.
                int pos = descriptionList.FindIndex(x => x == deltaM);
                if (pos>=0 && pos < descriptionList.Count) descriptionList[pos] = deltaM+"%";
                headerList.AddRange(descriptionList);
                return headerList;
            }

            /// <summary>
            /// Writes one table into ghs: the result case goes to the parent of path, the group
            /// name to path itself, and the columns to the child branches path+0, path+1 and
            /// path+(i+2). When axResultList is empty, a new empty structure is returned and ghs is
            /// not touched.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count==0) return new GH_Structure<IGH_Goo>();

                ghs.Append(new GH_String(axResultCase.ToString()), path.CullElement()); //< -- removes last element of this path
                ghs.Append(new GH_String(optTypeSpecSettings.optGroupName), path);


                GH_Path branch1 = path.AppendElement(0);
                ghs.Append(new GH_String("Predefined shapes"), branch1);

                // Axcs column
                GH_Path branch3 = path.AppendElement(1);
                // A null item reserves the AxCS branch, so branch index 1 lines up with the fourth
                // header and the value columns start at index 2.
                ghs.Append(null, branch3);

                for (int item = 0; item < axResultList.Count; item++)
                {
                    AxResultLocal result = (AxResultLocal)axResultList[item];

                    // Values are read in the key order of resCompDesciptions, which is the order
                    // GetColumnHeaders uses; a key absent from resultValues throws
                    // KeyNotFoundException.
                    List<GH_Number> values = resCompDesciptions.Keys.Select(x => new GH_Number(result.resultValues[x])).ToList();

                    for (int i = 0; i < values.Count; i++)
                    {
                        // Each value column has its own branch, and several results stack as
                        // successive items in the same branches. For example, the third key of the
                        // second result is appended as item 1 of branch path+4.
                        GH_Path branch = path.AppendElement(i + 2);
                        ghs.Append(values[i], branch);
                    }
                }
                return ghs;
            }


            /// <summary>
            /// Clones the result case, the best cross-section and each local result;
            /// optTypeSpecSettings, axResultComponent and bestPSResult are assigned directly rather
            /// than cloned.
            /// </summary>
            public override AxResultValue Clone()
            {
                AxResultCSOpt_PS final = new AxResultCSOpt_PS
                {
                    itemID = itemID, axResultCase = axResultCase?.Clone(), axResultComponent = axResultComponent, optTypeSpecSettings = optTypeSpecSettings,
                    bestPSResult = bestPSResult, bestCrossSection = bestCrossSection?.Clone()
                };
                final.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return final;

            }


            /// <summary>
            /// Builds readable text: the group and method, and the result case when its text is not
            /// empty. For each local result it adds the cross-section name, then every component of
            /// axAPIResultEnumType that has a description, in the order Enum.GetValues returns
            /// them. It ends with the best cross-section if one was chosen.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("Opt.group '"+ optTypeSpecSettings.optGroupName+"' \n");
                sb.Append("CS opt. from predef. shapes \n");
                string resultCaseString = axResultCase.ToString();
                if (resultCaseString != "") sb.Append("Result case: " + resultCaseString + " \n");



                for (int item = 0; item < axResultList.Count; item++)
                {
                    Structs.AxResultLocal localResult = axResultList[item] as Structs.AxResultLocal;
                    // The cross-section name is the one FillCrossSectionData attached to this
                    // local result.
                    sb.Append(localResult.crossSection.csName + " \n");

                    Array resCompEnumValues = Enum.GetValues(axAPIResultEnumType);

                    foreach (Enum enumKey in resCompEnumValues)
                    {
                        if (resCompDesciptions.ContainsKey(enumKey))
                        {
                            sb.Append((CamelCaseStringTools.GetWordWithoutPrefix(enumKey.ToString(),4) + ": "));

                            string strDoubleValue = Converter.MyDoubleToString(localResult.resultValues[enumKey]);
                            sb.Append(strDoubleValue + " \n");
                        }
                    }

                    sb.AppendLine();
                }

                if (bestCrossSection != null)
                {
                    sb.Append("Best CS: " + bestCrossSection.csName + " \n");
                }

                return sb.ToString();
            }

            public override AxOptTypeSpecificSettings GetOptTypeSpecSettings() => optTypeSpecSettings;

            /// <summary>
            /// Attaches a cloned candidate cross-section to each local result and picks the best
            /// one; it does nothing unless the settings are predefined-shape settings.
            /// </summary>
            private void FillCrossSectionData()
            {
                AxOptSettingsPredefinedShapes localSet = optTypeSpecSettings as AxOptSettingsPredefinedShapes;
                if (localSet == null) return;


                foreach (Structs.AxResultLocal result in axResultList)
                {
                    // The stored group cross-section value is a 1-based position in
                    // crossSectionCandidates, hence the -1 below; for example, a value of 3
                    // selects crossSectionCandidates[2].
                    int addr = (int)result.resultValues[GHAxCSOptResults.opt_GroupCS];

                    result.crossSection = localSet.crossSectionCandidates[addr-1].Clone();
                }

                // bestPSResult is a 1-based index into axResultList, and zero, negative or too
                // large values clear bestCrossSection. With three results and bestPSResult 2, the
                // cross-section of axResultList[1] is cloned.
                if (bestPSResult>0 && bestPSResult <= axResultList.Count)
                {
                    Structs.AxResultLocal bestResult = (Structs.AxResultLocal)axResultList[bestPSResult-1];
                    bestCrossSection = bestResult.crossSection.Clone();
                }
                else
                {
                    bestCrossSection = null;
                }
            }
        }


        /// <summary>
        /// Collects the displacements of every member in one bulk query. It creates one
        /// AxResultDisplacementMember per member that has sections and gives each its own line IDs,
        /// per-line section counts and section positions.
        /// </summary>
        public class AxResultDisplacementAllMembers : AxResultValue
        {
            public override string Key
            {
                get => "AllMemberDisplacement";
            }

            // Output data
            public Axis.EDisplacementSystem displSystem = Axis.EDisplacementSystem.DS_Global;

            /// <summary>
            /// Section count of every member as reported by the API, zeros included, in the order
            /// of the record count array.
            /// </summary>
            List<int> memberSectionCountList = new List<int>();
            /// <summary>
            /// Section counts of only the members with at least one section. This list runs
            /// parallel to validMemberIDList and axResultList and is used to cut the flat results
            /// and positions into per-member chunks.
            /// </summary>
            List<int> nonnullMemberSecCountList = new List<int>();
            /// <summary>
            /// For each valid member, the number of section positions on each of its lines, built
            /// by FillLineSectionCountList.
            /// </summary>
            List<List<int>> lineSectionCountListList = new List<List<int>>();
            /// <summary>
            /// For each valid member, its section positions in the order the API returned them.
            /// </summary>
            List<List<double>> memberPosXListList = new List<List<double>>();
            /// <summary>
            /// IDs of members with at least one section, taken as index + 1 in the record count
            /// array.
            /// </summary>
            List<int> validMemberIDList = new List<int>();
            /// <summary>
            /// For each valid member, the IDs of its lines, split out of the flat BulkGetLines
            /// output.
            /// </summary>
            List<List<int>> validLineIDListList = new List<List<int>>();

            /// <summary>
            /// Members interface kept from the model passed to StoreResults; clones receive the
            /// same reference.
            /// </summary>
            AxisVM.IAxisVMMembers axMembers = null;


            // Parameterless constructor

            public AxResultDisplacementAllMembers()
            {
                // Marks this as a member displacement result, with EDisplacement as the component
                // enum used for headers and text.
                resultInterface.t = GHAxResultInterface.rtDisplacement;
                itemType.t = GHAxItemType.itMember;

                axAPIResultEnumType = typeof(AxisVM.EDisplacement);
            }

            /// <summary>
            /// Creates an empty instance for the given item and case; a negative component ID gives
            /// a null component, which is how cases other than envelope and critical are requested.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resultComp;

                if (resultComponentEnumID < 0)  resultComp = null;
                else resultComp = (Axis.EDisplacement)resultComponentEnumID;

                return new AxResultDisplacementAllMembers
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComp
                };
            }

            /// <summary>
            /// Runs one bulk displacement query chosen by the result case type, finds the members
            /// that have sections and fetches and splits their line IDs. It then hands everything
            /// to the fill helpers. A failed status is recorded with AddError but does not stop the
            /// method; the null check after the switch decides whether processing goes on.
            /// </summary>
            public override void StoreResults(Axis.IAxisVMModel axModel)
            {
                axMembers = axModel.Members;
                Axis.IAxisVMResults axResults = axModel.Results;
                Axis.IAxisVMDisplacements axDisplacements = axResults.Displacements;
                // The displacement system is set on the API object before querying, so the
                // returned values are expressed in it.
                axDisplacements.DisplacementSystem = this.displSystem;

                Structs.ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                if (resultType == null)
                {
                    AddError(null, "Member Displacement", "Type of the result case could not be identified.");
                }
                else
                {
                    Axis.EAnalysisType resAnType = axResultCase.GetAnalysisType().t;

                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    // A level, shape or time of zero or less selects 1.
                    int timeOrShapeID = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                    int memberCount = axMembers.Count;

                    // recordCount is sized to the member count for the API to fill with one
                    // section count per member; results and posX start null and are only used if
                    // the call fills them.
                    System.Array recordCount = new int[memberCount];
                    System.Array results = null;
                    System.Array posX = null;

                    // Load case and combination calls take the case ID and the level, shape or
                    // time. Envelope and critical calls take the min/max type and a single
                    // component instead.
                    switch (resultType.t)
                    {
                        case Axis.EResultType.rtLoadCase:
                            int axResultStatusL = axDisplacements.GetAllMemberDisplacementsByLoadCaseId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            Axis.ELongBoolean.lbFalse,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusL <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EDisplacementsError>(axResultStatusL), "Member Displacement", "Get all member displacements by load case ID has failed.");
                            break;

                        case Axis.EResultType.rtLoadCombination:
                            int axResultStatusC = axDisplacements.GetAllMemberDisplacementsByLoadCombinationId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            Axis.ELongBoolean.lbFalse,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EDisplacementsError>(axResultStatusC), "Member Displacement", "Get all member displacements by load combination ID has failed.");
                            break;

                        case Axis.EResultType.rtEnvelope:
                            // Envelope and critical queries need one displacement component;
                            // without it, the method returns with nothing stored.
                            if (this.axResultComponent == null) return;
                            Axis.EDisplacement enumOut = (Axis.EDisplacement)this.axResultComponent;

                            // The envelope is selected by setting EnvelopeUID before the query,
                            // not by a call parameter.
                            axDisplacements.EnvelopeUID = axResultCase.lcOrEnvUID;

                            int axResultStatusE = axDisplacements.GetAllEnvelopeMemberDisplacements(
                            axResultCase.minMaxType.t,
                            resAnType,
                            Axis.ELongBoolean.lbFalse,
                            enumOut,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusE <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EDisplacementsError>(axResultStatusE), "Member Displacement", "Get all member envelope displacements has failed.");
                            break;

                        case Axis.EResultType.rtCritical:
                            if (this.axResultComponent == null) return;
                            enumOut = (Axis.EDisplacement)this.axResultComponent;

                            int axResultStatusCC = axDisplacements.GetAllCriticalMemberDisplacements(
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            resAnType,
                            Axis.ELongBoolean.lbFalse,
                            enumOut,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusCC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EDisplacementsError>(axResultStatusCC), "Member Displacement", "Get all member displacements for critical combination has failed.");
                            break;
                    }

                    // Result types the switch does not handle, or calls that left any array
                    // unfilled, end processing here.
                    if (recordCount == null || results == null || posX == null) return;

                    foreach (int rec in recordCount)
                        memberSectionCountList.Add(rec);

                    // Members with zero sections are dropped. For example, counts [4, 0, 3] give
                    // validMemberIDList [1, 3] and nonnullMemberSecCountList [4, 3].
                    for (int i = 0; i < memberSectionCountList.Count; i++)
                    {
                        int count = memberSectionCountList[i];
                        if (count > 0)
                        {
                            validMemberIDList.Add(i + 1);  // members with more than 0 sections
                            nonnullMemberSecCountList.Add(count);  
                        }
                    }

                    // Line ID list
                    System.Array lineCountPerMembers = null;
                    System.Array lineIDs = null;
                    // Line data are requested only for valid members, so lineCountPerMembers lines
                    // up with validMemberIDList.
                    int GetLineDataStatus = axMembers.BulkGetLines(validMemberIDList.ToArray(), ref lineCountPerMembers, ref lineIDs);
                    if (GetLineDataStatus <= 0) AddError(Converter.GetErrorEnumMember<Axis.EMembersError>(GetLineDataStatus), "Member Stress", "Bulk get line data by members failed (to collect line IDs).");

                    List<int> lineCountPerValidMembers = new List<int>();
                    foreach (int lineCount in lineCountPerMembers)
                    {
                        lineCountPerValidMembers.Add(lineCount);
                    }

                    // Splits the flat line ID array into one list per valid member using each
                    // member's line count; for example, counts [2, 1] and IDs [5, 6, 9] give [[5,
                    // 6], [9]].
                    int counter = 0;
                    int count2 = 0;
                    List<int> tempValidLineIDList = new List<int>();
                    foreach (int lineID in lineIDs)
                    {
                        tempValidLineIDList.Add(lineID);

                        count2++;
                        if (count2 == lineCountPerValidMembers[counter])
                        {
                            validLineIDListList.Add(tempValidLineIDList);
                            counter++;
                            count2 = 0;
                            tempValidLineIDList = new List<int>();
                        }
                    }

                    // FillLineSectionCountList must come first, because FillDictWithResults reads
                    // lineSectionCountListList and validLineIDListList. FillSectionPosXList must
                    // come last, because it needs the member results that FillDictWithResults
                    // creates.
                    FillLineSectionCountList(posX);
                    FillDictWithResults(results);
                    FillSectionPosXList();

                }
            }

            /// <summary>
            /// Walks the flat position array once and cuts it into per-member chunks by
            /// nonnullMemberSecCountList. Within a member it starts a new line wherever a position
            /// exactly equals the one before it. For example, a member with positions [0, 1, 1, 2]
            /// gets line counts [2, 2], and one with [0, 0.5, 1] gets [3].
            /// </summary>
            public void FillLineSectionCountList(System.Array posX)
            {
                // count is 1 only for the very first position overall; localX1 and localX2 hold
                // the previous and the current position.
                int count = 1;
                // When checked, lineSectionCount equals the number of positions on the current
                // line, counting the current one.
                int lineSectionCount = 1;
                int counter = 0;
                List<int> tempLineSectionCountList = new List<int>();
                List<double> tempPosXList = new List<double>();
                double localX1 = 0;
                double localX2 = 0;

                foreach (double pos in posX)
                {
                    if (count == 1)
                    {
                        localX1 = pos;
                        tempPosXList.Add(pos);
                        lineSectionCount++;
                        count++;
                    }
                    else
                    {
                        if (count > 2) localX1 = localX2;
                        localX2 = pos;
                        tempPosXList.Add(localX2);

                        // The member's chunk is complete: its last line count is stored, both
                        // lists are published and fresh lists are started for the next member.
                        if (tempPosXList.Count == nonnullMemberSecCountList[counter])
                        {
                            tempLineSectionCountList.Add(lineSectionCount);
                            lineSectionCountListList.Add(tempLineSectionCountList);
                            memberPosXListList.Add(tempPosXList);
                            tempLineSectionCountList = new List<int>();
                            tempPosXList = new List<double>();
                            counter++;
                            // Reset to 0 so that the increment below gives 1 for the next member's
                            // first position.
                            lineSectionCount = 0;
                        }

                        // A repeated position closes the current line with the positions before it
                        // and starts a new line at the repeated one. The guard lineSectionCount >
                        // 1 prevents a split at a member's first position, where localX1 still
                        // holds the previous member's last position.
                        if (localX2 == localX1 && lineSectionCount > 1)
                        {
                            tempLineSectionCountList.Add(lineSectionCount - 1);
                            lineSectionCount = 1;
                        }
                        lineSectionCount++;
                        count++;
                    }
                }
            }

            /// <summary>
            /// Creates the member results first, then cuts the flat displacement records into
            /// chunks of each member's section count. Each chunk goes to the matching
            /// AxResultDisplacementMember together with that member's displacement system, line IDs
            /// and line section counts. Chunk k goes to axResultList[k], so that list must follow
            /// the order of nonnullMemberSecCountList.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                // The member result objects are created before the array check, so they exist even
                // when false is returned.
                FillMemberResultList();
                Array localResultArray = recordArray as Array;
                if (localResultArray == null) return false;

                List<Axis.RDisplacementValues> tempResults = new List<Axis.RDisplacementValues>();

                int counter = 0;
                int counter2 = 0;

                // For example, section counts [3, 2] and five records give records 0 to 2 to the
                // first member result and records 3 to 4 to the second.
                foreach (Axis.RDisplacementValues disp in localResultArray)
                {
                    tempResults.Add(disp);
                    counter2++;

                    if (counter2 == nonnullMemberSecCountList[counter])
                    {
                        AxResultDisplacementMember localResult = axResultList[counter] as AxResultDisplacementMember;
                        localResult.displSystem = displSystem;
                        localResult.lineIDList = validLineIDListList[counter];
                        localResult.lineSectionCountList = lineSectionCountListList[counter];
                        localResult.FillDictWithResults(tempResults.ToArray());

                        counter2 = 0;
                        counter++;

                        // tempResults can be reused because ToArray above copied its items into a
                        // new array.
                        tempResults.Clear();
                    }
                }

                return true;
            }

            /// <summary>
            /// Creates one empty AxResultDisplacementMember per valid member through the handler
            /// registered as MemberDisplacement. Each gets its member ID, and also the component ID
            /// for envelope and critical cases; other cases get -1.
            /// </summary>
            private void FillMemberResultList()
            {
                // result component ID
                Axis.EResultType resultType = axResultCase.GetResultCaseType().t;
                int resultComponentEnumID = ((resultType == Axis.EResultType.rtEnvelope || resultType == Axis.EResultType.rtCritical) && this.axResultComponent != null) ? (int)(Axis.EDisplacement)axResultComponent : -1;

                for (int i = 0; i < validMemberIDList.Count; i++)
                {
                    AxResultDisplacementMember localResult = (AxResultDisplacementMember)ResultHandler.GetByKey("MemberDisplacement").CreateNewInstance(validMemberIDList[i], axResultCase, resultComponentEnumID);
                    axResultList.Add(localResult);
                }

            }

            /// <summary>
            /// Headers are taken from the first member result; an empty list is returned when there
            /// is none.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                else return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Each member result writes into its own branch path+index, where index is its
            /// position in axResultList, not its member ID.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                for (int item = 0; item < axResultList.Count; item++)
                {
                    GH_Path branch = path.AppendElement(item);
                    axResultList[item].ConvertToGHStructure(itemType, ghs, branch);
                }
                return ghs;
            }

            /// <summary>
            /// Gives member result i the positions memberPosXListList[i]; it needs axResultList to
            /// hold one result per valid member, so it only works after FillDictWithResults.
            /// </summary>
            public bool FillSectionPosXList()
            {
                int counter = 0;

                for (int i = 0; i < nonnullMemberSecCountList.Count; i++)
                {
                    AxResultDisplacementMember memberRes = axResultList[counter] as AxResultDisplacementMember;
                    memberRes.FillSectionPosXList(memberPosXListList[i].ToArray());
                    counter++;
                }

                return true;
            }

            public override AxResultValue Clone()
            {
                // A missing component is passed as -1, so CreateNewInstance gives the clone a null
                // component too.
                int resultComponentEnumID = (axResultComponent == null) ? -1 : (int)(Axis.EDisplacement)axResultComponent;

                AxResultDisplacementAllMembers final = CreateNewInstance(this.itemID, this.axResultCase.Clone(), resultComponentEnumID) as AxResultDisplacementAllMembers;
                final.isExtremeValue = this.isExtremeValue;
                final.displSystem = this.displSystem;
                // axMembers is shared, while every list below, inner lists included, is copied
                // element by element and each member result is cloned, so the two objects' lists
                // can change independently.
                final.axMembers = this.axMembers;
                final.memberSectionCountList = this.memberSectionCountList.ConvertAll(x => x);
                final.nonnullMemberSecCountList = this.nonnullMemberSecCountList.ConvertAll(x => x);
                final.lineSectionCountListList = this.lineSectionCountListList.ConvertAll(x => x.ConvertAll(y => y));
                final.memberPosXListList = this.memberPosXListList.ConvertAll(x => x.ConvertAll(y => y));
                final.validLineIDListList = this.validLineIDListList.ConvertAll(x => x.ConvertAll(y => y));
                final.validMemberIDList = this.validMemberIDList.ConvertAll(x => x);

                final.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return final;

            }

            /// <summary>
            /// Writes the item type and interface once, then each member's own text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));

                foreach (AxResultDisplacementMember member in this.axResultList) sb.Append(member.ToString()).Append("\n");

                return sb.ToString();

            }
        }

        /// <summary>
        /// Collects the force of every gap element in one bulk query and wraps each value in an
        /// AxResultForceGap whose item ID is the line ID of that gap.
        /// </summary>
        public class AxResultForceAllGaps : AxResultValue
        {
            public override string Key
            {
                get => "AllGapForce";
            }

            /// <summary>
            /// Lines interface kept from the model, used to find which lines are gaps.
            /// </summary>
            AxisVM.IAxisVMLines axLines = null;
            /// <summary>
            /// Number of gap finite elements; it sizes the output arrays and ends the line scan in
            /// GapIDLineIDConversion.
            /// </summary>
            int gapCount = 0;

            /// <summary>
            /// Maps each 1-based gap ordinal, counted in line ID order, to the line ID that carries
            /// it.
            /// </summary>
            public Dictionary<int, int> gapIDToLineIDDict = new Dictionary<int, int>();

            public AxResultForceAllGaps()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itGap;

                axAPIResultEnumType = typeof(Axis.ELineForce);

            }

            /// <summary>
            /// A negative component ID gives a null component.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resultComp;

                if (resultComponentEnumID < 0)  resultComp = null;
                else resultComp = (Axis.ELineForce)resultComponentEnumID;

                return new AxResultForceAllGaps
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComp
                };
            }

            /// <summary>
            /// Sizes the output arrays to the number of gap finite elements and runs the query
            /// chosen by the result case type. It returns at once on any failed status. On success
            /// it builds the gap-to-line map and then the per-gap results, which read that map.
            /// </summary>
            public override void StoreResults(Axis.IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                Axis.IAxisVMResults axResults = axModel.Results;
                Axis.IAxisVMForces axForces = axResults.Forces;

                Structs.ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                if (resultType == null)
                {
                    AddError(null, "Gap Force", "Type of the result case could not be identified.");
                }
                else
                {
                    Axis.EAnalysisType resAnType = axResultCase.GetAnalysisType().t;

                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    int timeOrShapeID = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                    gapCount = axLines.GetFiniteElementCount(Axis.ELineType.LT_GAP);
                    
                    // Both arrays are sized to the gap count and passed by reference for the call
                    // to fill.
                    System.Array results = new double[gapCount];
                    System.Array gapIDsInResult = new int[gapCount];

                    switch (resultType.t)
                    {
                        case Axis.EResultType.rtLoadCase:
                            int axResultStatusL = axForces.GetAllGapForcesByLoadCaseId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            ref results, ref gapIDsInResult);

                            if (axResultStatusL <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusL), "Gap Force", "Get all gap forces by load case ID has failed.");
                            if (axResultStatusL <= 0) return;
                            break;

                        case Axis.EResultType.rtLoadCombination:
                            int axResultStatusC = axForces.GetAllGapForcesByLoadCombinationId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            ref results, ref gapIDsInResult);

                            if (axResultStatusC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusC), "Gap Force", "Get all gap forces by load combination ID has failed.");
                            if (axResultStatusC <= 0) return;
                            break;

                        case Axis.EResultType.rtEnvelope:
                            // Unlike the member and line support queries, the gap envelope and
                            // critical calls take no component argument, so no component check is
                            // made.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                            int axResultStatusE = axForces.GetAllEnvelopeGapForces(
                            axResultCase.minMaxType.t,
                            resAnType,
                            ref results, ref gapIDsInResult);

                            if (axResultStatusE <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusE), "Gap Force", "Get all gap envelope forces has failed.");
                            if (axResultStatusE <= 0) return;
                            break;

                        case Axis.EResultType.rtCritical:

                            int axResultStatusCC = axForces.GetAllCriticalGapForces(
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            resAnType,
                            ref results, ref gapIDsInResult);

                            if (axResultStatusCC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusCC), "Gap Force", "Get all gap forces for critical combination has failed.");
                            if (axResultStatusCC <= 0) return;
                            break;
                    }

                    if (results == null) return;

                    // The map must be built before FillDictWithResults, which looks up each gap's
                    // line ID in gapIDToLineIDDict.
                    GapIDLineIDConversion();
                    FillDictWithResults(results);
                }
            }

            private void GapIDLineIDConversion()
            {
                int count = 1;
                int totalLineCount = axLines.Count;

                for (int lineID = 1; lineID <= totalLineCount; lineID++)
                {
                    Axis.IAxisVMLine localLine = (Axis.IAxisVMLine)axLines[lineID];
                    if (localLine.LineType == Axis.ELineType.LT_GAP)
                    {
                        gapIDToLineIDDict.Add(count, lineID);
                        count++;
                    }
                    if (count > gapCount) break;
                }
            }

            /// <summary>
            /// Pairs the i-th value (counted from 1) with the i-th gap line in gapIDToLineIDDict,
            /// so values are taken to come in gap line order. Each value becomes an
            /// AxResultForceGap whose item ID is the line ID and whose gapID is the ordinal. A
            /// value with no map entry throws KeyNotFoundException.
            /// </summary>
            public override bool FillDictWithResults(object doubleArray)
            {
                Array localResultArray = doubleArray as Array;

                if (localResultArray == null) return false;

                Axis.EResultType resultType = axResultCase.GetResultCaseType().t;
                // A component ID is passed only for envelope and critical cases, and -1 otherwise.
                int resultComponentEnumID = ((resultType == Axis.EResultType.rtEnvelope || resultType == Axis.EResultType.rtCritical) && this.axResultComponent != null) ? (int)(Axis.ELineForce)axResultComponent : -1;

                int counter = 1;
                foreach (double result in localResultArray)
                {
                    int lineID = gapIDToLineIDDict[counter];
                    AxResultForceGap localResult = (AxResultForceGap)ResultHandler.GetByKey("GapForce").CreateNewInstance(lineID, axResultCase, resultComponentEnumID);

                    localResult.gapID = counter;
                    // A single double, not an array, is passed as the result object.
                    localResult.FillDictWithResults(result);
                    axResultList.Add(localResult);
                    counter++;
                }


                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                else return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Each gap result writes into branch path+index, where index is its position in
            /// axResultList.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count==0) return new GH_Structure<IGH_Goo>();

                for (int item = 0; item < axResultList.Count; item++)
                {
                    GH_Path branch = path.AppendElement(item);
                    axResultList[item].ConvertToGHStructure(itemType, ghs, branch);
                }
                return ghs;

            }
            

            /// <summary>
            /// Copies the gap-to-line map into a new dictionary and clones each gap result, while
            /// axLines and gapCount are carried over as they are.
            /// </summary>
            public override AxResultValue Clone()
            {
                int resultComponentEnumID = (axResultComponent == null) ? -1 : (int)(Axis.ELineForce)axResultComponent;

                AxResultForceAllGaps final = CreateNewInstance(this.itemID, this.axResultCase.Clone(), resultComponentEnumID) as AxResultForceAllGaps;
                final.isExtremeValue = this.isExtremeValue;

                final.axLines = this.axLines;
                final.gapCount = this.gapCount;

                Dictionary<int, int> gapIDToLineIDDict = new Dictionary<int, int>();
                foreach (KeyValuePair<int, int> item in this.gapIDToLineIDDict)
                {
                    gapIDToLineIDDict.Add(item.Key, item.Value);
                }
                final.gapIDToLineIDDict = gapIDToLineIDDict;

                final.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return final;
            }

            /// <summary>
            /// Writes the item type and interface once, then each gap's own text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));

                foreach (AxResultForceGap gap in this.axResultList) sb.Append(gap.ToString()).Append("\n");

                return sb.ToString();

            }
        }

        public partial class AxResultForceAllLineSupports : AxResultValue
        {
            public override string Key
            {
                get => "AllLineSupportForce";
            }

            /// <summary>
            /// Per support, the number of records kept after repeated positions are dropped; used
            /// to cut the results into chunks.
            /// </summary>
            List<int> validSupportSectionCountList = new List<int>();
            /// <summary>
            /// Flat indexes into the posX and results arrays whose position equals the previous
            /// one; the records at these indexes are skipped.
            /// </summary>
            List<int> skipIndeces = new List<int>();
            
            /// <summary>
            /// Member supports interface from the model; each child result receives the same
            /// reference.
            /// </summary>
            public Axis.IAxisVMMembersSupports axMemberSupports = null;

            public AxResultForceAllLineSupports()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itLineSupport;

                axAPIResultEnumType = typeof(Axis.ELineSupportForce);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resultComp;

                if (resultComponentEnumID < 0)  resultComp = null;
                else resultComp = (Axis.ELineSupportForce)resultComponentEnumID;

                return new AxResultForceAllLineSupports
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComp
                };
            }

            /// <summary>
            /// Runs one bulk query for all line supports, chosen by the result case type. It then
            /// derives the kept record count per support and the flat indexes to skip, and only
            /// then distributes records and positions. A failed status is recorded but does not
            /// stop the method; the null check after the switch decides.
            /// </summary>
            public override void StoreResults(Axis.IAxisVMModel axModel)
            {
                axMemberSupports = axModel.MembersSupports;
                Axis.IAxisVMResults axResults = axModel.Results;
                Axis.IAxisVMForces axForces = axResults.Forces;

                Structs.ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                if (resultType == null)
                {
                    AddError(null, "Line Support Force", "Type of the result case could not be identified.");
                }
                else
                {
                    Axis.EAnalysisType resAnType = axResultCase.GetAnalysisType().t;

                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    int timeOrShapeID = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                    int supportCount = axMemberSupports.Count;
                    // recordCount is sized to the support count for the API to fill; results and
                    // posX start null.
                    System.Array recordCount = new int[supportCount];
                    System.Array results = null;
                    System.Array posX = null;



                    switch (resultType.t)
                    {
                        case Axis.EResultType.rtLoadCase:
                            int axResultStatusL = axForces.GetAllMemberSupportForcesByLoadCaseId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusL <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusL), "Line Support Force", "Get all line support forces by load case ID has failed.");
                            break;

                        case Axis.EResultType.rtLoadCombination:
                            int axResultStatusC = axForces.GetAllMemberSupportForcesByLoadCombinationId(
                            lcOrEnvID,
                            timeOrShapeID,
                            resAnType,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusC), "Line Support Force", "Get all line support forces by load combination ID has failed.");
                            break;

                        case Axis.EResultType.rtEnvelope:
                            // Envelope and critical queries need one line support force component;
                            // without it, the method returns with nothing stored.
                            if (this.axResultComponent == null) return;
                            Axis.ELineSupportForce enumOut = (Axis.ELineSupportForce)this.axResultComponent;

                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                            int axResultStatusE = axForces.GetAllEnvelopeMemberSupportForces(
                            axResultCase.minMaxType.t,
                            resAnType,
                            enumOut,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusE <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusE), "Line Support Force", "Get all line support envelope forces has failed.");
                            break;

                        case Axis.EResultType.rtCritical:
                            if (this.axResultComponent == null) return;
                            enumOut = (Axis.ELineSupportForce)this.axResultComponent;

                            int axResultStatusCC = axForces.GetAllCriticalMemberSupportForces(
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            resAnType,
                            enumOut,
                            ref recordCount, ref results, ref posX);

                            if (axResultStatusCC <= 0)
                                AddError(Converter.GetErrorEnumMember<Axis.EForcesError>(axResultStatusCC), "Line Support Force", "Get all line support forces for critical combination has failed.");
                            break;
                    }

                    // Result types the switch does not handle, or calls that left any array
                    // unfilled, end processing here.
                    if (recordCount == null || results == null || posX == null) return;

                    // Worked numbers for the kept count below, using integer division: 3 records
                    // keep 3 - 0 = 3, 6 keep 6 - 1 = 5, and 9 keep 9 - 2 = 7.
                    foreach (int rec in recordCount)
                    {
                        int validRecord = rec - (rec / 3 - 1); // every eccentricity x = 0 case + "Skip" for every x = 1 case -1
                        validSupportSectionCountList.Add(validRecord);
                    }

                    // Marks each position that exactly equals the one before it, across the whole
                    // flat array; for example, posX [0, 0.5, 1, 1, 1.5, 2] gives skip index 3.
                    int counter = 0;
                    double prevValue = -1;

                    foreach (double value in posX)
                    {
                        if (counter>0 && value == prevValue) skipIndeces.Add(counter);
                        prevValue = value;
                        counter++;
                    }



                    // FillDictWithResults must run before FillSectionPosXList because it creates
                    // the per-support results.
                    FillDictWithResults(results);
                    FillSectionPosXList(posX);
                }

            }

            /// <summary>
            /// Creates one result per support, then walks the flat records, skipping indexes listed
            /// in skipIndeces, and gives each support its next validSupportSectionCountList[k] kept
            /// records. For example, a count of [5] with skip index 3 over six records passes
            /// records 0, 1, 2, 4 and 5 to the first support.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                FillLineResultList();

                // counter starts at -1 so that after the increment it is the 0-based flat index,
                // matching the indexes in skipIndeces.
                int counter = -1;
                int listNumber = 0;
                int counter2 = 0;
                List<Axis.RLineSupportForceValues> tempResults = new List<Axis.RLineSupportForceValues>();

                Array localResultArray = recordArray as Array;
                if (localResultArray == null) return false;

                foreach (Axis.RLineSupportForceValues disp in localResultArray)
                {
                    counter++;

                    // Skipped records do not count toward any support's total.
                    if (skipIndeces.Contains(counter)) continue;
                    // Records beyond those the counts cover are ignored.
                    if (listNumber >= validSupportSectionCountList.Count) break;

                    // A record is added only while the current support still needs records; once
                    // it has its count, the chunk is handed over and the next support begins.
                    if (counter2 < validSupportSectionCountList[listNumber])
                    {
                        tempResults.Add(disp);
                        counter2++;
                    }

                    if (counter2 == validSupportSectionCountList[listNumber])
                    {
                        // axResultList[listNumber] is the result FillLineResultList numbered
                        // listNumber + 1.
                        axResultList[listNumber].FillDictWithResults(tempResults.ToArray());
                        listNumber++;
                        counter2 = 0;
                        tempResults.Clear();
                    }
                }

                return true;
            }

            /// <summary>
            /// Creates one empty AxResultForceLineSupport per entry of
            /// validSupportSectionCountList, numbered from 1 in the order the API returned the
            /// supports. Each gets the shared member supports interface, and the component ID only
            /// for envelope and critical cases.
            /// </summary>
            private void FillLineResultList()
            {
                // result component ID
                Axis.EResultType resultType = axResultCase.GetResultCaseType().t;
                int resultComponentEnumID = ((resultType == Axis.EResultType.rtEnvelope || resultType == Axis.EResultType.rtCritical) && this.axResultComponent != null) ? (int)(Axis.ELineSupportForce)axResultComponent : -1;

                for (int i = 0; i < validSupportSectionCountList.Count; i++)
                {
                    AxResultForceLineSupport localResult = (AxResultForceLineSupport)ResultHandler.GetByKey("LineSupportForce").CreateNewInstance(i + 1, axResultCase, resultComponentEnumID);
                    localResult.axMemberSupports = this.axMemberSupports;
                    axResultList.Add(localResult);
                }

            }
        }
    }
}
