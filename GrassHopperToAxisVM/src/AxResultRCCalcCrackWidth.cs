/*
 * Reads surface crack widths for calculated reinforcement from AxisVM and spreads them over one
 * child result per surface point for Grasshopper output. StoreResults picks the API query by
 * result case type and passes the returned record to FillDictWithResults. FillDictWithResults
 * fills nine point slots (center, four contour points, four edge midpoints), drops the fourth
 * contour point and fourth midpoint for a triangle, and then creates and fills one
 * AxResultRCCrackWidthPoint per slot. Extremum search, value lookup and extreme-value extraction
 * all use the first element of a GH_Path as the index into axResultList and pass the rest of the
 * path to that point. StoreCombinationString later labels the first point's local result with its
 * governing combination, reusing the string cached by StoreResults when it can.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
// Grasshopper Libraries
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Special;
// AxisVM Libraries
using AxisVM;
// External Libraries
using Rhino;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Class AxResultRCCalcCrackWidth
        public partial class AxResultRCCalcCrackWidth : AxResultValue
        {
            #region Methods
            /// <summary>
            /// Fetches one RCrackWidths record for surface itemID and hands it to
            /// FillDictWithResults; any failure is logged through AddError and nothing is stored.
            /// It also caches the model's line and surface collections, and FillDictWithResults
            /// needs axLines to resolve edge midpoint IDs, so StoreResults must run first.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;

                IAxisVMResults axResults = axModel.Results;
                IAxisVMCalcCrackWidth axCrackWidth = axResults.CalcCrackWidth;

                // With no interface there is nothing to query, so the method reports and returns
                // before touching the result case.
                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)",
                        "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }
                // Determine the result case type.

                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();

                if (resultCaseType == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                // Get the data input needed to call get-function of the result object. 
                // Neglect unsupported result case types.  

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int resultID = axResultCase.lcOrEnvID;
                // A level, shape or time index of zero or less becomes 1: 0 gives 1, while 3 stays
                // 3.
                int shapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                RCrackWidths results = new RCrackWidths();
                // Only the envelope and critical queries take a direction type, and both use Deff
                // here.
                ECrackWidth axDirType = ECrackWidth.Deff;

                // Each branch fills results and the combination field through ref. A result case
                // type that matches no case leaves results at its default, and the equality check
                // below then returns early.
                switch (resultCaseType.t)
                {
                    case EResultType.rtLoadCase:
                        int resultCode1 = axCrackWidth.GetCrackWidthsByLoadCaseId(itemID, resultID, shapeOrTime,
                                                                           axAnalysisType, ref results, ref combination);

                        // A return code of zero or less marks failure and is mapped to an
                        // ECrackWidthsError member for the report. The method does not return
                        // here; the default-record check decides whether anything is stored.
                        if (resultCode1 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode1),
                                     "Cracking (Calc. Reinf.)",
                                     $"Surface #{itemID}: get cracking values (for calculated reinforcement) by load case ID has failed.",
                                     "");
                        break;

                    case EResultType.rtLoadCombination:
                        int resultCode2 = axCrackWidth.GetCrackWidthsByLoadCombinationId(itemID, resultID, shapeOrTime,
                                                                           axAnalysisType, ref results, ref combination);
                        if (resultCode2 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode2),
                                "Cracking (Calc. Reinf.)",
                                $"Surface #{itemID}: get cracking values (for calculated reinforcement) by load combination ID has failed.",
                                "");
                        break;

                    case EResultType.rtEnvelope:
                        // The envelope is chosen by setting its UID on the interface, so this
                        // assignment has to come before GetEnvelopeCrackWidths.
                        axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int resultCode3 = axCrackWidth.GetEnvelopeCrackWidths(
                                                itemID, axAnalysisType, axDirType, ref results, ref combination);

                        if (resultCode3 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode3),
                                     "Cracking (Calc. Reinf.)",
                                     $"Surface #{itemID}: get envelope cracking values (for calculated reinforcement) has failed.",
                                     "");
                        break;

                    case EResultType.rtCritical:

                        // Critical results are selected by the case's combination type rather than
                        // by resultID or shapeOrTime.
                        int resultCode4 = axCrackWidth.GetCriticalCrackWidths(
                                                itemID, axResultCase.combType.t, axAnalysisType, axDirType, ref results, ref combination);
                        if (resultCode4 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode4),
                                     "Cracking (Calc. Reinf.)",
                                     $"Surface #{itemID}: get cracking values (for calculated reinforcement) for critical combination has failed.",
                                     "");
                        break;
                }

                // Store results. 
                if (results.Equals(new RCrackWidths()))
                    return;

                // Only a record that differs from a default RCrackWidths gets here, so unsupported
                // or empty queries leave all point lists untouched.
                FillDictWithResults(results);
            }

            /// <summary>
            /// Returns false for anything other than an RCrackWidths record. Slots are always added
            /// in the order center, contour points 1 to 4, edge midpoints 1 to 4, so index i names
            /// the same point in the bottom, top, vertex type and ID lists.
            /// </summary>
            public override bool FillDictWithResults(object record)
            {
                RCrackWidths axResults;

                if (record is RCrackWidths) axResults = (RCrackWidths)record;
                else return false;

                // If the surface is not rectangular

                bool notRect = (axResults.ContourPointCount == 3);
                // A contour with three points is treated as a triangle with 7 point slots; any
                // other count gets 9.
                int numSurfPoints = (notRect) ? 7 : 9;

                #region Read result values at Top and Bottom left in struct

                // Bottom values are collected first here, but each point later receives its pair
                // as top first, then bottom.
                surfPtResults_bottom.Add(axResults.cwvCenterPoint_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourPoint1_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourPoint2_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourPoint3_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourPoint4_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourLineMidPoint1_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourLineMidPoint2_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourLineMidPoint3_Bottom);
                surfPtResults_bottom.Add(axResults.cwvContourLineMidPoint4_Bottom);

                surfPtResults_top.Add(axResults.cwvCenterPoint_Top);
                surfPtResults_top.Add(axResults.cwvContourPoint1_Top);
                surfPtResults_top.Add(axResults.cwvContourPoint2_Top);
                surfPtResults_top.Add(axResults.cwvContourPoint3_Top);
                surfPtResults_top.Add(axResults.cwvContourPoint4_Top);
                surfPtResults_top.Add(axResults.cwvContourLineMidPoint1_Top);
                surfPtResults_top.Add(axResults.cwvContourLineMidPoint2_Top);
                surfPtResults_top.Add(axResults.cwvContourLineMidPoint3_Top);
                surfPtResults_top.Add(axResults.cwvContourLineMidPoint4_Top);
                #endregion

                #region Create a list of surfaces vertex/midpoint type names and identifier numbers
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svCenterPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));

                // The center slot has no node of its own and gets ID 0. Midpoint IDs are looked up
                // from the contour line IDs through axLines.
                idList.Add(0);
                idList.Add(axResults.ContourPoint1Id);
                idList.Add(axResults.ContourPoint2Id);
                idList.Add(axResults.ContourPoint3Id);
                idList.Add(axResults.ContourPoint4Id);
                idList.Add(axLines.get_MidPointId(axResults.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(axResults.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(axResults.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(axResults.ContourLine4Id));
                #endregion

                // Clean up the combination string and store the surface result combinations. 
                surfPtCombinations = SplitRCCombinationString(combination, notRect);

                // If the surface was triangle, remove the non-existing edges and vertices
                if (notRect)
                {
                    // Index 8 is removed before index 4 so the first removal cannot shift the
                    // second. For example, [C,P1,P2,P3,P4,M1,M2,M3,M4] loses M4 and then P4,
                    // leaving [C,P1,P2,P3,M1,M2,M3]. In the reverse order only eight entries would
                    // remain, and RemoveAt(8) would throw. The combination list is not trimmed
                    // here because SplitRCCombinationString already receives the triangle flag.
                    surfPtResults_bottom.RemoveAt(8);
                    surfPtResults_bottom.RemoveAt(4);
                    surfPtResults_top.RemoveAt(8);
                    surfPtResults_top.RemoveAt(4);
                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);
                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }

                EResultType axResultType = axResultCase.GetResultCaseType().t;
                int axComponentNumber =
                    (axResultType == EResultType.rtEnvelope || axResultType == EResultType.rtCritical)
                    && axResultComponent != null
                ? (int)(GHAxCrackWidth)axResultComponent : -1;

                // Appends one point result per remaining ID, so axResultList gains 7 or 9 children
                // in slot order.
                FillSurfacePointList();

                // Child i is matched to slot i. This expects axResultList to hold only the
                // children just added, and surfPtCombinations to have at least numSurfPoints
                // entries.
                for (int i = 0; i < numSurfPoints; i++)
                {
                    AxResultRCCrackWidthPoint tempSurfPointResult =
                        (AxResultRCCrackWidthPoint)axResultList[i];
                    tempSurfPointResult.combination = surfPtCombinations[i];
                    tempSurfPointResult.vertexType = vertexTypeList[i];
                    // The point gets a two-item list ordered top, bottom.
                    List<RCrackWidthValues> resultSet = new List<RCrackWidthValues>
                        { surfPtResults_top[i], surfPtResults_bottom[i] };
                    tempSurfPointResult.FillDictWithResults(resultSet);
                }
                return true;
            }

            /// <summary>
            /// Forwards the component ID only for envelope and critical cases that have a component
            /// set, and passes -1 otherwise. Each point object is built by the result handler
            /// registered under "SurfPointCrackWidth" and appended in idList order.
            /// </summary>
            private void FillSurfacePointList()
            {
                EResultType axResultType = axResultCase.GetResultCaseType().t;
                int axComponentNumber =
                    (axResultType == EResultType.rtEnvelope || axResultType == EResultType.rtCritical)
                    && axResultComponent != null
                ? (int)(GHAxCrackWidth)axResultComponent : -1;
                for (int i = 0; i < idList.Count; i++)
                {
                    AxResultRCCrackWidthPoint axResult = (AxResultRCCrackWidthPoint)
                       ResultHandler.GetByKey("SurfPointCrackWidth").
                       CreateNewInstance(idList[i], axResultCase, axComponentNumber);

                    axResultList.Add(axResult);
                }
            }

            /// <summary>
            /// Ignores the array and reports success, since this result keeps no section positions.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Asks each point for its own extremum path and scores it by the cwwk value read
            /// through GetResultComponentValue with the point index prepended. It then returns the
            /// winning path with that index in front. FindIndex picks the first of equal maxima:
            /// scores [0.1, 0.3, 0.3] give index 1. At least one point is needed, because
            /// Enumerable.Max throws on an empty list.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<GH_Path> surfacePathList = new List<GH_Path>();

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path surfacePath = axResultList[i].GetExtremumPath();
                    surfacePathList.Add(surfacePath);
                }

                List<double> valuesFromSurfacePathList = new List<double>();

                for (int j = 0; j < surfacePathList.Count; j++)
                {
                    GH_Path preparedPath = new GH_Path(surfacePathList[j]).PrependElement(j);

                    double val = GetResultComponentValue(preparedPath,
                        GHAxCrackWidth.cwwk);

                    valuesFromSurfacePathList.Add(val);
                }

                double maxValue = valuesFromSurfacePathList.Max();
                int maxIndex = valuesFromSurfacePathList.FindIndex(x => x == maxValue);

                return (new GH_Path(surfacePathList[maxIndex])).PrependElement(maxIndex);
            }

            /// <summary>
            /// The first path element selects the point in axResultList, and the remaining elements
            /// are handed to that point. With no component given, cwwk is read. An index outside
            /// the list throws.
            /// </summary>
            public override double
                GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                double result = 0.0;
                int[] pathIndices = path.Indices;
                if (resultComponent == null)
                {
                    result = axResultList[pathIndices[0]].GetResultComponentValue(
                         path.CullFirstElement(), GHAxCrackWidth.cwwk);
                }
                else
                {
                    Enum componentEnum = resultComponent;
                    result = axResultList[pathIndices[0]].GetResultComponentValue(
                        path.CullFirstElement(), componentEnum);
                }
                return result;
            }

            /// <summary>
            /// Returns a clone flagged as extreme whose only child is the extreme value from the
            /// point at the first path element. The rest of the path is handed to that point.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axResultRCCalcCrackWidth = Clone();
                axResultRCCalcCrackWidth.isExtremeValue = true;
                axResultRCCalcCrackWidth.axResultList.Clear();
                int[] pathIndices = path.Indices;
                AxResultValue axResultRCCalcCrackWidthPoint =
                    axResultList[pathIndices[0]].GetExtremeResultValue(path.CullFirstElement());
                axResultRCCalcCrackWidth.axResultList.Add(axResultRCCalcCrackWidthPoint);
                return axResultRCCalcCrackWidth;
            }

            /// <summary>
            /// Writes the governing combination into the extremeCombination of the first local
            /// result of the first point. Load cases and load combinations just copy the case or
            /// combination name. Envelope and critical cases reuse the cached string or query
            /// AxisVM again, then format the string for this surface and point.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMCalcCrackWidth axCrackWidth = axResults.CalcCrackWidth;

                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)",
                        "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }
                // Determine the result case type.

                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();

                if (resultCaseType == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                // Get the data input needed to call get-function of the result object. 
                // Neglect unsupported result case types.  

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int resultID = axResultCase.lcOrEnvID;
                int shapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                RCrackWidths results = new RCrackWidths();
                String tempCombination = null;
                // Only the first point and its first local result are read, so the point list must
                // already be filled.
                AxResultRCCrackWidthPoint axResultRCCrackWidthPoint =
                    (AxResultRCCrackWidthPoint)axResultList[0];
                AxResultLocal axResultLocal =
                    (AxResultLocal)axResultRCCrackWidthPoint.axResultList[0];

                // Deff is used when the stress position is ssBottom, otherwise DsurfBot is used.
                // Only the Deff string from StoreResults can be reused, so DsurfBot always
                // triggers a fresh query.
                ECrackWidth axDirType = (axResultLocal.surfStressPos.t ==
                    ESurfaceStressPosition.ssBottom) ? ECrackWidth.Deff : ECrackWidth.DsurfBot;

                switch (resultCaseType.t)
                {
                    // For these two types tempCombination stays null, so the formatting block
                    // after the switch is skipped and the plain name remains.
                    case EResultType.rtLoadCase:
                        axResultLocal.extremeCombination = String.Copy(axResultCase.loadCaseName);
                        break;

                    case EResultType.rtLoadCombination:
                        axResultLocal.extremeCombination = String.Copy(axResultCase.loadCombName);
                        break;

                    case EResultType.rtEnvelope:
                        // A null cached string also forces a query. Only tempCombination is used
                        // after the call; the queried record in results is discarded.
                        if (combination == null || axDirType == ECrackWidth.DsurfBot)
                        {
                            axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;
                            int resultCode3 = axCrackWidth.GetEnvelopeCrackWidths(
                                            itemID, axAnalysisType, axDirType, ref results, ref tempCombination);

                            if (resultCode3 <= 0)
                                AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode3),
                                         "Cracking (Calc. Reinf.)",
                                         $"Surface #{itemID}: get envelope cracking values (for calculated reinforcement) has failed.",
                                         "");
                        }
                        else
                        {
                            tempCombination = combination;
                        }
                        break;

                    case EResultType.rtCritical:
                        if (combination == null || axDirType == ECrackWidth.DsurfBot)
                        {
                            int resultCode4 = axCrackWidth.GetCriticalCrackWidths(
                                                    itemID, axResultCase.combType.t, axAnalysisType, axDirType, ref results, ref tempCombination);

                            if (resultCode4 <= 0)
                                AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode4),
                                         "Cracking (Calc. Reinf.)",
                                         $"Surface #{itemID}: get cracking values (for calculated reinforcement) for critical combination has failed.",
                                         "");
                        }
                        else
                        {
                            tempCombination = combination;
                        }
                        break;
                }

                // A null or empty string leaves extremeCombination as it was. Otherwise the string
                // is formatted for surface itemID and the point's own ID.
                if (tempCombination != null && tempCombination != "")
                {
                    IAxisVMSurface axSurface = axModel.Surfaces[itemID];
                    int surfPointId = axResultRCCrackWidthPoint.itemID;
                    axResultLocal.extremeCombination =
                        GetRCExtremeCombinationString(tempCombination, axSurface, surfPointId);
                }
            }

            /// <summary>
            /// Headers are taken from the first point only; with no points an empty list comes
            /// back.
            /// </summary>
            public override List<String> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<String>();
                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Has no empty-list guard, unlike GetColumnHeaders, so at least one point must exist.
            /// </summary>
            public override List<String> GetParameterDescriptions(List<String> colHeaders)
            {
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }
            /// <summary>
            /// With no points it returns a new empty structure instead of ghs. Otherwise the
            /// surface ID goes on path, and point i writes under path extended by i. For example,
            /// path {0;2} gets the ID, and its points go to {0;2;0}, {0;2;1} and so on.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                else
                {
                    GH_Path cleanedPath = path.CullElement();
                    // The result case text goes on the parent path (last element removed) only
                    // when that branch is missing or empty, so surfaces sharing a parent write it
                    // once.
                    if (!ghs.PathExists(cleanedPath) || (ghs.get_Branch(cleanedPath).Count == 0))
                        ghs.Append(new GH_String(axResultCase.ToString()), cleanedPath);
                    ghs.Append(new GH_Number((double)itemID), path);

                    for (int i = 0; i < axResultList.Count; i++)
                    {
                        GH_Path pathSurfPt = path.AppendElement(i);
                        axResultList[i].ConvertToGHStructure(itemType, ghs, pathSurfPt, false);
                    }
                    return ghs;
                }
            }
            /// <summary>
            /// A null component is cloned as cwAsx, so the copy always carries a component. Every
            /// list is rebuilt as a new list, and vertex types, points and strings are copied per
            /// element, while the line and surface collections are shared with the original.
            /// </summary>
            public override AxResultValue Clone()
            {
                int ghAxCrackWidthEnumID =
                    (axResultComponent == null) ? (int)GHAxCrackWidth.cwAsx : (int)(GHAxCrackWidth)axResultComponent;

                AxResultRCCalcCrackWidth axResultClone =
                    (AxResultRCCalcCrackWidth)CreateNewInstance(itemID, axResultCase.Clone(), ghAxCrackWidthEnumID);

                axResultClone.isExtremeValue = isExtremeValue;
                axResultClone.surfPtResults_bottom = surfPtResults_bottom.ConvertAll(x => x);
                axResultClone.surfPtResults_top = surfPtResults_top.ConvertAll(x => x);
                axResultClone.vertexTypeList = vertexTypeList.ConvertAll(x => x?.Clone());
                axResultClone.idList = idList.ConvertAll(x => x);
                axResultClone.axLines = axLines;
                axResultClone.axSurfaces = axSurfaces;
                axResultClone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                axResultClone.surfPtCombinations.AddRange(surfPtCombinations.ConvertAll(x => (x == null) ? null : String.Copy(x)));
                axResultClone.combination = (combination == null) ? null : String.Copy(combination);

                return axResultClone;
            }

            /// <summary>
            /// Writes a header with the item type, ID and result interface, then one line per
            /// point. Each child is cast to AxResultRCCrackWidthPoint.
            /// </summary>
            public override String ToString()
            {
                StringBuilder descriptionBuilder = new StringBuilder();
                descriptionBuilder.Append(String.Format("{0} #{1}, {2} \n\n", itemType.ToString(), itemID, resultInterface.ToString()));

                foreach (AxResultRCCrackWidthPoint axResult in axResultList)
                    descriptionBuilder.Append(axResult.ToString()).Append('\n');

                return descriptionBuilder.ToString();
            }

            #endregion
        }
        #endregion
    }
}
