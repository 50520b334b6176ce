/*
 * Reads AxisVM calculated reinforcement for one surface and turns it into one local result per
 * surface point, for display, extreme-value search and export to Grasshopper trees. StoreResults
 * picks the API query from the result case type: load case, load combination, envelope or
 * critical. It then passes the returned record to FillDictWithResults. That method builds parallel
 * lists for the center point, the contour corners and the contour line midpoints, and adds one
 * AxResultLocal per point to axResultList. StoreResults must run first, because it caches axLines
 * (needed for midpoint IDs) and sets the combination string. GetExtremumPath,
 * GetExtremeResultValue and StoreCombinationString work on the filled axResultList, and Clone
 * copies the lists but shares the API handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using static GrassHopperToAxisVM.Converter;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// The result value class to handle AxisVM reinforcements. 
        /// Inherits from <c>AxResultValue</c>, which derives from <c>IAxResultValue</c>.
        /// </summary>
        public class AxResultRCCalcReinf : AxResultValue
        {
            public override string Key => "CalculatedReinforcement";

            /// <summary>
            /// Parallel lists indexed by point: 0 is the center, 1-4 are contour points and 5-8 are
            /// contour line midpoints; for a three-vertex surface, entries 4 and 8 are removed.
            /// </summary>
            public List<RReinforcementValues> surfPtReinfValues = new List<RReinforcementValues>();
            public List<string> surfPtCombinations = new List<string>();
            public List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            public List<int> idList = new List<int>();
            /// <summary>
            /// Combination text returned by the API for the whole surface; FillDictWithResults
            /// splits it per point, and StoreCombinationString fills it when it is still null.
            /// </summary>
            public string combination = null;
            /// <summary>
            /// API collections cached by StoreResults; Clone hands the same objects to the clone.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;
            /// <summary>
            /// Needed by FillDictWithResults to turn contour line IDs into midpoint node IDs, so it
            /// stays null until StoreResults has run.
            /// </summary>
            public IAxisVMLines axLines = null;

            /// <summary>
            /// The parameterless constructor sets the dictionary.
            /// </summary>
            public AxResultRCCalcReinf() : base()
            {
                this.resultInterface.t = GHAxResultInterface.rtCalculatedReinforcement;
                this.itemType.t = GHAxItemType.itSurface;

                // The result values themselves are keyed by GHAxReinforcementValues members, while
                // the selected component is an EReinforcement value.
                this.axAPIResultEnumType = typeof(GHAxReinforcementValues);
                this.resCompDesciptions = new Dictionary<Enum, string>()
                {
                    { GHAxReinforcementValues.rvAsbx, "Bottom reinforcement in x (or ξ) direction [m2/m]" },
                    { GHAxReinforcementValues.rvAsby, "Bottom reinforcement in y (or η) direction [m2/m]" },
                    { GHAxReinforcementValues.rvAstx, "Top reinforcement in x (or ξ) direction [m2/m]" },
                    { GHAxReinforcementValues.rvAsty, "Top reinforcement in y (or η) direction [m2/m]" },
                    { GHAxReinforcementValues.rvAsbxStatus, "Status of bottom reinforcement in x (or ξ) direction" },
                    { GHAxReinforcementValues.rvAsbyStatus, "Status of bottom reinforcement in y (or η) direction" },
                    { GHAxReinforcementValues.rvAstxStatus, "Status of top reinforcement in x (or ξ) direction" },
                    { GHAxReinforcementValues.rvAstyStatus, "Status of top reinforcement in y (or η) direction" }
                };
            }

            /// <summary>
            /// Creates a new instance with the given parameters.
            /// </summary>
            /// <param name="itemID">The ID of the item.</param>
            /// <param name="axResultCase">The result case of the result value instance.</param>
            /// <param name="resultComponentEnumID">The enum ID of the result component. -1 is for not specified.</param>
            /// <returns>A new instance of the <c>IAxResultValue</c> type.</returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // A negative ID leaves the component null (e.g. -1 → null), any other ID is cast
                // to EReinforcement (e.g. 2 → (EReinforcement)2).
                Enum resultComponent = resultComponentEnumID < 0 ? null : (EReinforcement)resultComponentEnumID;
                return new AxResultRCCalcReinf
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponent
                };
            }

            /// <summary>
            /// Stores the calculated reinforcement from AxisVM for the specified surface, case, and result component.
            /// </summary>
            /// <param name="axModel">The AxisVM model object.</param>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMCalculatedReinforcement axCalculatedReinforcement = axResults.CalculatedReinforcement;

                // A null result means the case type is unknown, so an error is recorded and
                // nothing is stored.
                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();

                // Unknown result case type
                if (enumResultType == null)
                {
                    AddError(null, "Calculated Reinforcement",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level of zero or below falls back to level 1 (e.g. 0 → 1, 3 → 3).
                int loadLevel = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                // Starts as the default struct, so the check after the switch can tell whether any
                // query filled it.
                RReinforcements reinforcements = new RReinforcements();
                EReinforcement axEnumReinforcement;

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:
                        // Fills both the reinforcement record and the combination string through
                        // out parameters.
                        int errorCode0 = axCalculatedReinforcement.GetCalculatedReinforcementsByLoadCaseId(itemID,
                                                            lcOrEnvID, loadLevel, analysisType, out reinforcements,
                                                            out combination);
                        // A code of zero or below counts as failure; the error is recorded, but
                        // the method still continues to the default-record check.
                        if (errorCode0 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode0),
                            "Calculated Reinforcement",
                            $"Surface #{itemID}: get calculated reinforcement by load case ID has failed.", "");
                        break;
                    case EResultType.rtLoadCombination: // 'lcOrEnvID' is LoadCombinationID
                        // Same call pattern as the load case branch, but it takes the combination
                        // ID.
                        int errorCode1 = axCalculatedReinforcement.GetCalculatedReinforcementsByLoadCombinationId(itemID,
                                                            lcOrEnvID, loadLevel, analysisType, out reinforcements,
                                                            out combination);
                        if (errorCode1 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode1),
                            "Calculated Reinforcement",
                            $"Surface #{itemID}: get calculated reinforcement by load combination ID has failed.", "");
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope results need a specific component; without one the method
                        // returns without storing anything.
                        if (axResultComponent == null) return;
                        axEnumReinforcement = (EReinforcement)axResultComponent;
                        // The component and envelope UID are set as properties on the shared
                        // calculated reinforcement object before the query, because the query
                        // itself takes only the surface ID and analysis type.
                        axCalculatedReinforcement.Component = axEnumReinforcement;
                        axCalculatedReinforcement.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int errorCode2 = axCalculatedReinforcement.GetEnvelopeCalculatedReinforcements(itemID,
                                                            analysisType, out reinforcements, out combination);
                        if (errorCode2 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode2),
                            "Calculated Reinforcement",
                            $"Surface #{itemID}: get envelope calculated reinforcement has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        axEnumReinforcement = (EReinforcement)axResultComponent;
                        // Load level and analysis type are set as properties here, and the
                        // analysis type is also passed to the call.
                        axCalculatedReinforcement.LoadLevel = loadLevel;
                        axCalculatedReinforcement.AnalysisType = analysisType;
                        // combType selects which critical combination type the API searches.
                        int errorCode3 = axCalculatedReinforcement.GetCriticalCalculatedReinforcements(itemID, axResultCase.combType.t,
                                                            analysisType, axEnumReinforcement, out reinforcements, out combination);
                        if (errorCode3 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode3),
                            "Calculated Reinforcement",
                            $"Surface #{itemID}: get calculated reinforcement for critical combination has failed.", "");
                        break;
                }

                // A record still equal to the default means no query produced data, so no point
                // results are added.
                if (reinforcements.Equals(default(RReinforcements))) return;
                FillDictWithResults(reinforcements);
            }

            /// <summary>
            /// Fills the dictionary with results from the provided record.
            /// </summary>
            /// <param name="record">The record containing the results.</param>
            /// <returns>True if the dictionary was filled successfully, otherwise false.</returns>
            public override bool FillDictWithResults(object record) 
            {
                // Any other record type returns false and leaves every list unchanged.
                if (!(record is RReinforcements reinf)) return false;

                // A triangle has a center, 3 corners and 3 edge midpoints, which is 7 points;
                // otherwise there are 4 + 4 + 1 = 9.
                bool has3Vertices = reinf.ContourPointCount == 3;
                int pointCount = has3Vertices ? 7 : 9;

                // All nine entries are always added in fixed point order, and the extra ones are
                // removed below for triangles.
                surfPtReinfValues.Add(reinf.rvCenterPoint);
                surfPtReinfValues.Add(reinf.rvContourPoint1);
                surfPtReinfValues.Add(reinf.rvContourPoint2);
                surfPtReinfValues.Add(reinf.rvContourPoint3);
                surfPtReinfValues.Add(reinf.rvContourPoint4);
                surfPtReinfValues.Add(reinf.rvContourLineMidPoint1);
                surfPtReinfValues.Add(reinf.rvContourLineMidPoint2);
                surfPtReinfValues.Add(reinf.rvContourLineMidPoint3);
                surfPtReinfValues.Add(reinf.rvContourLineMidPoint4);

                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svCenterPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));

                // ID 0 marks the center point, which has no node; ToString prints it as "Center
                // point".
                idList.Add(0);
                idList.Add(reinf.ContourPoint1Id);
                idList.Add(reinf.ContourPoint2Id);
                idList.Add(reinf.ContourPoint3Id);
                idList.Add(reinf.ContourPoint4Id);
                // The midpoint node ID is looked up from the contour line ID, which relies on
                // axLines having been set by StoreResults.
                idList.Add(axLines.get_MidPointId(reinf.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(reinf.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(reinf.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(reinf.ContourLine4Id));

                // The loop below reads one entry per point from this list, by the same index as
                // the other lists.
                surfPtCombinations = SplitRCCombinationString(combination, has3Vertices);

                if (has3Vertices)
                {
                    // Index 8 is removed before index 4 so both indices still point at the
                    // intended entries. Removing 4 first would shrink the list to 8 entries, and
                    // RemoveAt(8) would then throw.
                    surfPtReinfValues.RemoveAt(8);
                    surfPtReinfValues.RemoveAt(4);
                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);
                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }
                // Load case and load combination results are not tied to one component, so they
                // get -1; envelope and critical keep theirs (e.g. component 2 stays 2).
                EResultType resType = axResultCase.GetResultCaseType().t;
                int enumMemberResultComp = axResultComponent == null || resType == EResultType.rtLoadCase
                || resType == EResultType.rtLoadCombination ? -1 : (int)(EReinforcement)axResultComponent;

                // Builds one AxResultLocal per point, so axResultList grows by 7 or 9 per call.
                for (int i = 0; i < pointCount; i++)
                {
                    // Create and initialize a new local result corresponding to the point type
                    AxResultLocal surfPtResult = new AxResultLocal(this)
                    {
                        axResultComponent = (EReinforcement)enumMemberResultComp,
                        vertexType = vertexTypeList[i],
                        itemID = idList[i],
                        combination = surfPtCombinations[i]
                    };

                    // Store every result component
                    RReinforcementValues resultValue = surfPtReinfValues[i];
                    // Dictionary.Add throws on a duplicate key; each new local result receives
                    // these eight keys once, and this order is the order ToString prints them in.
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAsbx, resultValue.Asbx);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAsby, resultValue.Asby);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAstx, resultValue.Astx);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAsty, resultValue.Asty);
                    // Status enums are stored as doubles so that all values share one dictionary;
                    // ToString casts them back through int.
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAsbxStatus, (double)resultValue.AsbxStatus);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAsbyStatus, (double)resultValue.AsbyStatus);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAstxStatus, (double)resultValue.AstxStatus);
                    surfPtResult.resultValues.Add(GHAxReinforcementValues.rvAstyStatus, (double)resultValue.AstyStatus);

                    // Appends to the list, so calling this method twice on one instance gives
                    // duplicate points.
                    axResultList.Add(surfPtResult);
                } 
                return true;
            }

            // No positions defined for surface results
            public override bool FillSectionPosXList(Array posXArray) => true;

            // Finds the path of the extreme result value among the point results.
            public override GH_Path GetExtremumPath()
            {
                // One value per point result, taken from the active component; path i addresses
                // point i.
                List<double> extremeList = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double value = GetResultComponentValue(new GH_Path(i));
                    extremeList.Add(value);
                }

                // Only MMT_MIN searches for the minimum; every other min/max type searches for the
                // maximum.
                bool isMin = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN ? true : false;
                int minMaxIndex = -1;
                if (isMin)
                {
                    // Min and Max throw on an empty list, so at least one point result must exist.
                    double min = extremeList.Min();
                    // FindIndex returns the first match, so ties go to the lowest point index
                    // (e.g. values [2, 5, 5] with max → index 1).
                    minMaxIndex = extremeList.FindIndex((double x) => x == min);
                }
                else
                {
                    double max = extremeList.Max();
                    minMaxIndex = extremeList.FindIndex((double x) => x == max);
                }

                // A one-element path that selects the extreme point in axResultList.
                return new GH_Path(minMaxIndex);
            }

            /// <summary>
            /// Retrieves the value of the specified result component at the specified path of the result value list.
            /// If parameter 'resultComponent' is not specified, the cached 'axResultComponent' is used.
            /// Prefer to use the GetResultComponentValue() alternative of 
            /// AxResultLocal GetResultComponentValue() if both Local and Extremum values are required.
            /// </summary>
            /// <param name="path">The path to the result value list.</param>
            /// <param name="resultComponent">The result component to retrieve. If not speciefied, uses the current parameter.</param>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The cached component wins, and the argument is used only when no component is
                // cached.
                Enum axResComp = axResultComponent == null ? resultComponent : axResultComponent;
                // The first path index selects the point, and the rest of the path goes to that
                // local result.
                return axResultList[path.Indices[0]].GetResultComponentValue(path.CullFirstElement(), axResComp);
            }

            /// <summary>
            /// Retrieves extreme combination string.
            /// </summary>
            /// <param name="path">The GH path.</param>
            /// <returns>An instance of the extreme result.</returns>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // Clone copies every point result; the list is then cleared so that only the
                // chosen point remains.
                AxResultValue extreme = Clone();
                extreme.isExtremeValue = true;
                extreme.axResultList.Clear();

                // Choose one component branch based on path, which has range(0, axResultList.Count)
                extreme.axResultList.Add(axResultList[path.Indices[0]].GetExtremeResultValue(path.CullFirstElement())); // Cull RC
                return extreme;
            }

            /// <summary>
            /// Stores the combination string for each surface point result when Axis results are not filtered. 
            /// The function accesses the AxisVM API, so it should not be used other than to store combination strings.
            /// </summary>
            /// <param name="axModel">The Axis model.</param>
            /// <param name="path">The GH path.</param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // Queries the full, unfiltered model results again just to get the combination
                // text.
                IAxisVMResults axNonFilteredResults = axModel.Results;
                IAxisVMCalculatedReinforcement axNonFilteredRCResults = axNonFilteredResults.CalculatedReinforcement;

                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();
                if (enumResultType == null)
                {
                    AddError(null, "Calculated Reinforcement",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int loadLevel = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                RReinforcements reinforcements = new RReinforcements();
                // The first point result holds the extreme combination text, so axResultList must
                // be non-empty and hold AxResultLocal items.
                AxResultLocal result0 = axResultList[0] as AxResultLocal;
                // This is the ID of the first local result, which need not equal this surface's
                // itemID.
                int surfaceID = result0.itemID;
                EReinforcement axEnumReinforcement;

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:
                        // Load case and combination names come straight from the result case, so
                        // no API query is needed.
                        result0.extremeCombination = string.Copy(axResultCase.loadCaseName);
                        break;
                    case EResultType.rtLoadCombination:
                        result0.extremeCombination = string.Copy(axResultCase.loadCombName);
                        break;
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        // A combination already stored by StoreResults skips the query.
                        if (combination != null) break;
                        axEnumReinforcement = (EReinforcement)axResultComponent;
                        axNonFilteredRCResults.Component = axEnumReinforcement;
                        axNonFilteredRCResults.EnvelopeUID = axResultCase.lcOrEnvUID;
                        // Both arrays are sized by the model's surface count and filled by the API
                        // through ref.
                        int surfaceCount = axSurfaces.Count;
                        Array ids = new int[surfaceCount];
                        Array combinations = new string[surfaceCount];
                        int errorCode0 = axNonFilteredRCResults.GetAllEnvelopeCalculatedReinforcements(analysisType, ref ids, ref combinations);
                        // The counter starts at 1 and stops at itemID, so the string at position
                        // itemID - 1 is taken (e.g. itemID 3 → the third string); the ids array is
                        // not consulted.
                        int surfaceIDCounter = 1;
                        foreach (string loopCombination in combinations)
                        {
                            if (surfaceIDCounter == itemID)
                            {
                                combination = loopCombination;
                                break;
                            }
                            surfaceIDCounter++;
                        }
                        if (errorCode0 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode0), "Calculated Reinforcement",
                            $"Surface #{itemID}: get envelope calculated reinforcement has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        if (combination != null) break;
                        axEnumReinforcement = (EReinforcement)axResultComponent;
                        axNonFilteredRCResults.LoadLevel = loadLevel;
                        axNonFilteredRCResults.AnalysisType = analysisType;
                        // Only the combination out value is used here; the reinforcement record is
                        // discarded.
                        int errorCode1 = axNonFilteredRCResults.GetCriticalCalculatedReinforcements(itemID, axResultCase.combType.t,
                                                            analysisType, axEnumReinforcement, out reinforcements, out combination);
                        if (errorCode1 <= 0) AddError(GetErrorEnumMember<ECalculatedReinforcementError>(errorCode1),
                            "Calculated Reinforcement",
                            $"Surface #{itemID}: get calculated reinforcement for critical combination has failed.", "");
                        break;
                }

                // Combination string is not empty
                if (combination != null && combination != "")
                {
                    IAxisVMSurface axSurface = axModel.Surfaces[itemID];
                    result0.extremeCombination = GetRCExtremeCombinationString(
                        combination, axSurface, surfaceID);
                }
            }

            /// <summary>
            /// Gets the header name of all <c>ResultComponents</c> in the values array.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Without point results there are no columns at all.
                if (axResultList.Count == 0) return new List<string>();

                // Three leading identification columns, followed by the value columns of the first
                // point result.
                var headers = new List<string> { "ResultCase", "SurfaceID", "NodeID" };
                headers.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return headers;
            }

            /// <summary>
            /// <para>Converts the <c>axResultList</c> to a GH_Path-based GH_Structure.
            /// <c>AxResultLocal's</c> <c>ConvertToGHStructure()</c> is used to assemble the data.</para>
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, 
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no results, a new empty structure is returned instead of the passed one.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // Add string/IDs
                GH_Path pathParent = path.CullElement();
                // The result case text is written once per parent branch, so later surfaces under
                // the same parent add only their ID.
                if (!ghs.PathExists(pathParent) || ghs.get_Branch(pathParent).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), pathParent);
                ghs.Append(new GH_Number(itemID), path);

                // Add values
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Each point gets its own sub-branch, path + i, under the surface path.
                    GH_Path newPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, newPath);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component maps to enum ID -1 here, so the clone stays unspecified.
                int resultComponentEnumID = axResultComponent == null ? -1 : (int)(EReinforcement)axResultComponent;
                // CreateNewInstance sets the item ID, a cloned result case and the component.
                AxResultRCCalcReinf clone = CreateNewInstance(itemID, this.axResultCase.Clone(), resultComponentEnumID) as AxResultRCCalcReinf;
                clone.isExtremeValue = isExtremeValue;
                // New lists are built, so changes to the clone's lists do not affect this
                // instance.
                clone.surfPtReinfValues = this.surfPtReinfValues.ConvertAll((RReinforcementValues x) => x);
                clone.vertexTypeList = this.vertexTypeList.ConvertAll((ENUM_SurfaceVertexType x) => x?.Clone());
                clone.idList = this.idList.ConvertAll((int x) => x);
                // The API handles are shared, not cloned.
                clone.axLines = axLines;
                clone.axSurfaces = axSurfaces;
                // Point results are cloned one by one, so the clone does not share AxResultLocal
                // objects.
                clone.axResultList.AddRange(this.axResultList.ConvertAll((AxResultValue x) => x.Clone()));
                clone.surfPtCombinations.AddRange(this.surfPtCombinations.ConvertAll((string x) => x == null ? null : string.Copy(x)));
                clone.combination = combination == null ? null : string.Copy(combination);
                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"{itemType} #{itemID}, {resultInterface} \n");

                foreach (AxResultLocal pointResult in axResultList)
                {
                    // ID 0 is the center point marker set in FillDictWithResults.
                    string centerOrNode = pointResult.itemID == 0 ? "Center point" : $"Node #{pointResult.itemID}";
                    sb.Append(centerOrNode).AppendLine().AppendLine();

                    StringBuilder tmp = new StringBuilder();
                    List<Enum> keyList = pointResult.resultValues.Keys.ToList();
                    foreach (Enum key in keyList)
                    {
                        tmp.Append($"{CamelCaseStringTools.GetWordWithoutPrefix(key.ToString(), 2)}: ");
                        string doubleOrString = null;
                        // Status values were stored as doubles, so they are cast back through int
                        // to EReinforcementStatus to print their name.
                        if (key.Equals(GHAxReinforcementValues.rvAsbxStatus) ||
                            key.Equals(GHAxReinforcementValues.rvAsbyStatus) ||
                            key.Equals(GHAxReinforcementValues.rvAstxStatus) ||
                            key.Equals(GHAxReinforcementValues.rvAstyStatus))
                        {
                            doubleOrString = CamelCaseStringTools.GetWordWithoutPrefix(
                                (EReinforcementStatus)(int)pointResult.resultValues[key]);
                        }
                        else
                        {
                            // Reinforcement areas are printed as numbers.
                            doubleOrString = MyDoubleToString(pointResult.resultValues[key]);
                        }
                        tmp.Append($"{doubleOrString} \n");
                    }
                    // Only extreme results print the governing combination of each point.
                    if (isExtremeValue)
                    {
                        tmp.AppendLine();
                        tmp.Append($"Case: {pointResult.extremeCombination}").AppendLine();
                        tmp.AppendLine();
                    }
                    sb.Append(tmp.ToString()).Append("\n");
                }
                return sb.ToString();
            }
        }
    }
}
