/*
 * Holds surface crack widths for the actual reinforcement, read through the AxisVM CrackWidth
 * interface and identified by the key "Cracking_ActualReinf". StoreResults queries that interface
 * according to the result case type into an RCrackWidths record plus the combination field.
 * FillDictWithResults then spreads the record over nine point slots, or seven for a triangle, and
 * creates one AxResultRCCrackWidthPoint per slot. The value, vertex type, ID and combination lists
 * stay index-aligned, and lookups or extreme-value extraction reach a point through the first
 * element of a GH_Path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        #region Class AxResultRCCrackWidth
        public partial class AxResultRCCrackWidth : AxResultValue
        {
            #region Declarations
            public override String Key { get => "Cracking_ActualReinf"; }
            /// <summary>
            /// Per-slot bottom and top values in the order center, contour points 1 to 4, edge
            /// midpoints 1 to 4, trimmed to seven entries for a triangular surface.
            /// </summary>
            public List<RCrackWidthValues> surfPtResults_bottom = new List<RCrackWidthValues>();
            public List<RCrackWidthValues> surfPtResults_top = new List<RCrackWidthValues>();
            /// <summary>
            /// Vertex types and node IDs share the value lists' indexing, and the center slot's ID
            /// is 0.
            /// </summary>
            public List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            public List<int> idList = new List<int>();
            /// <summary>
            /// Raw combination text filled by the AxisVM query through ref.
            /// SplitRCCombinationString turns it into one entry per point in surfPtCombinations.
            /// </summary>
            public String combination = null;
            public List<String> surfPtCombinations = new List<string>();
            /// <summary>
            /// Set by StoreResults. FillDictWithResults needs axLines to turn contour line IDs into
            /// midpoint node IDs.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;
            #endregion

            #region Methods
            /// <summary>
            /// Tags every instance as a crack width result on surface items, with GHAxCrackWidth as
            /// its component enum type.
            /// </summary>
            public AxResultRCCrackWidth()
            {
                resultInterface.t = GHAxResultInterface.rtCrackWidth;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(GHAxCrackWidth);
            }

            /// <summary>
            /// A negative component ID gives a null component: -1 gives null, and 2 gives
            /// (GHAxCrackWidth)2. The new instance carries only the ID, case and component, and all
            /// of its lists start empty.
            /// </summary>
            public override AxResultValue CreateNewInstance(
                int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum ghResultComponent = (resultComponentEnumID < 0) ?
                    null : (Enum)(GHAxCrackWidth)resultComponentEnumID;

                AxResultRCCrackWidth axResult = new AxResultRCCrackWidth
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = ghResultComponent
                };

                return axResult;
            }

            /// <summary>
            /// Caches the line and surface collections, checks the interface and result case type,
            /// and runs the query that matches the case type. Unless the record is still default,
            /// it then calls FillDictWithResults.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;

                IAxisVMResults axResults = axModel.Results;
                IAxisVMCrackWidth axCrackWidth = axResults.CrackWidth;

                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)",
                        "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }
                // Determine the result case type.

                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();

                if (resultCaseType == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                // Get the data input needed to call get-function of the result object. 
                // Neglect unsupported result case types.  

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int resultID = axResultCase.lcOrEnvID;
                // Any level, shape or time index below 1 is sent as 1.
                int shapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                RCrackWidths results = new RCrackWidths();
                ECrackWidth axDirType = ECrackWidth.Deff;

                // Case types without a branch leave results at its default, which ends the method
                // at the check below.
                switch (resultCaseType.t)
                {
                    case EResultType.rtLoadCase:
                        int resultCode1 = axCrackWidth.GetCrackWidthsByLoadCaseId(
                             itemID, resultID, shapeOrTime, axAnalysisType, ref results, ref combination);

                        if (resultCode1 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode1),
                                     "Cracking (Act. Reinf.)",
                                     $"Surface #{itemID}: get crack widths by load case ID has failed.", "");
                        break;

                    case EResultType.rtLoadCombination:
                        int resultCode2 = axCrackWidth.GetCrackWidthsByLoadCombinationId(
                            itemID, resultID, shapeOrTime, axAnalysisType, ref results, ref combination);
                        if (resultCode2 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode2),
                                "Cracking (Act. Reinf.)",
                                $"Surface #{itemID}: get crack widths by load combination ID has failed.", "");
                        break;

                    case EResultType.rtEnvelope:
                        // The envelope UID must be on the interface before the envelope query
                        // runs.
                        axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int resultCode3 = axCrackWidth.GetEnvelopeCrackWidths(itemID,
                            axAnalysisType, axDirType, ref results, ref combination);

                        if (resultCode3 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode3),
                                     "Cracking (Act. Reinf.)",
                                     $"Surface #{itemID}: get envelope crack widths has failed.", "");
                        break;

                    case EResultType.rtCritical:

                        int resultCode4 = axCrackWidth.GetCriticalCrackWidths(
                            itemID, axResultCase.combType.t, axAnalysisType, axDirType, ref results, ref combination);
                        // A failure code is reported but does not stop the method. If results is
                        // still default afterwards, the check below returns.
                        if (resultCode4 <= 0)
                            AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(resultCode4),
                                     "Cracking (Act. Reinf.)",
                                     $"Surface #{itemID}: get crack widths for critical combination has failed.", "");
                        break;
                }

                // Store results. 
                if (results.Equals(new RCrackWidths()))
                    return;

                // Reached only with a record that differs from a default RCrackWidths.
                FillDictWithResults(results);
            }

            /// <summary>
            /// Rejects any input that is not an RCrackWidths record by returning false. It fills
            /// nine slots, trims triangles, creates the point children, and pairs child i with the
            /// values, vertex type and combination at index i.
            /// </summary>
            public override bool FillDictWithResults(object record)
            {
                RCrackWidths axResults;

                if (record is RCrackWidths) axResults = (RCrackWidths)record;
                else return false;

                // If the surface is not rectangular

                bool notRect = (axResults.ContourPointCount == 3);
                // Three contour points mean a triangle with 7 slots; any other count keeps 9.
                int numSurfPoints = (notRect) ? 7 : 9;

                #region Read result values at Top and Bottom left in struct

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

                // Zero stands for the center slot, which has no node ID of its own.
                idList.Add(0);
                idList.Add(axResults.ContourPoint1Id);
                idList.Add(axResults.ContourPoint2Id);
                idList.Add(axResults.ContourPoint3Id);
                idList.Add(axResults.ContourPoint4Id);
                // axLines must already have been set by StoreResults, or this lookup cannot run.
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
                    // Removing index 8 first keeps index 4 on contour point 4. Removing index 4
                    // first would leave eight entries, and RemoveAt(8) would throw.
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

                // Appends one child per remaining ID, in slot order.
                FillSurfacePointList();

                for (int i = 0; i < numSurfPoints; i++)
                {
                    AxResultRCCrackWidthPoint tempSurfPointResult =
                        (AxResultRCCrackWidthPoint)axResultList[i];
                    tempSurfPointResult.combination = surfPtCombinations[i];
                    tempSurfPointResult.vertexType = vertexTypeList[i];
                    // Values are passed as top, then bottom.
                    List<RCrackWidthValues> resultSet = new List<RCrackWidthValues>
                        { surfPtResults_top[i], surfPtResults_bottom[i] };
                    tempSurfPointResult.FillDictWithResults(resultSet);
                }
                return true;
            }

            /// <summary>
            /// Passes the component ID only for envelope and critical cases with a component set,
            /// and -1 otherwise.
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
            /// No section positions are kept, so the array is ignored and true is returned.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Picks the point whose own extremum has the largest cwwk value, with the first of
            /// equal maxima winning. An empty point list makes Max throw.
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
            /// The first path element picks the point, the rest is passed on, and cwwk is read when
            /// no component is given.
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
            /// Returns a clone flagged as extreme that holds only the extreme child of the point at
            /// the first path element.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axResultRCCrackWidth = Clone();
                axResultRCCrackWidth.isExtremeValue = true;
                axResultRCCrackWidth.axResultList.Clear();
                int[] pathIndices = path.Indices;
                AxResultValue axResultRCCrackWidthPoint =
                    axResultList[pathIndices[0]].GetExtremeResultValue(path.CullFirstElement());
                axResultRCCrackWidth.axResultList.Add(axResultRCCrackWidthPoint);
                return axResultRCCrackWidth;
            }
            #endregion
        }
        #endregion
    }
}
