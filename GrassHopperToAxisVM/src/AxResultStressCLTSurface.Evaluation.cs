/*
 * Evaluates CLT surface stresses for one surface element and exposes them per point.
 * FillDictWithResults reads one RXLAMSurfaceStresses record into three parallel lists (point
 * values, vertex types and IDs). For elements with three contour points it trims them to seven,
 * then builds one AxResultLocal per point. GetExtremumPath scans the points for the minimum or
 * maximum of the selected component, and GetExtremeResultValue returns a clone holding only that
 * point. StoreCombinationString then asks the AxisVM API which case or combination produced the
 * value and stores the text on that point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultStressCLTSurface : AxResultValue
        {
            /// <summary>
            /// Returns false for any record other than RXLAMSurfaceStresses. The three lists are
            /// appended to and then read from index 0, so they are expected to be empty on entry.
            /// They must stay the same length, because index i pairs them.
            /// </summary>
            public override bool FillDictWithResults(object record)
            {
                if (!(record is RXLAMSurfaceStresses xlamStresses)) return false;

                // Three contour points leave seven points: the center, three contour points and
                // three midpoints. Otherwise all nine points are kept.
                bool isQuadranglar3NodeId = xlamStresses.ContourPointCount == 3;
                int count = isQuadranglar3NodeId ? 7 : 9;

                surfPtResults.Add(xlamStresses.xssvCenterPoint);
                surfPtResults.Add(xlamStresses.xssvContourPoint1);
                surfPtResults.Add(xlamStresses.xssvContourPoint2);
                surfPtResults.Add(xlamStresses.xssvContourPoint3);
                surfPtResults.Add(xlamStresses.xssvContourPoint4);
                surfPtResults.Add(xlamStresses.xssvContourLineMidPoint1);
                surfPtResults.Add(xlamStresses.xssvContourLineMidPoint2);
                surfPtResults.Add(xlamStresses.xssvContourLineMidPoint3);
                surfPtResults.Add(xlamStresses.xssvContourLineMidPoint4);

                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svCenterPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));

                // The center has no node, so its ID is 0, which ToString prints as Center point.
                // Midpoint IDs are looked up from their contour lines through axLines.
                idList.Add(0);
                idList.Add(xlamStresses.ContourPoint1Id);
                idList.Add(xlamStresses.ContourPoint2Id);
                idList.Add(xlamStresses.ContourPoint3Id);
                idList.Add(xlamStresses.ContourPoint4Id);
                idList.Add(axLines.get_MidPointId(xlamStresses.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(xlamStresses.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(xlamStresses.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(xlamStresses.ContourLine4Id));

                if (isQuadranglar3NodeId)
                {
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);

                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);

                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }

                EResultType resultType = axResultCase.GetResultCaseType().t;

                // A component is attached to the points only for envelope and critical cases that
                // have one set. Otherwise resultEnum is -1, and that value is still cast to
                // EXLAMSurfaceStress on each point.
                int resultEnum = (resultType == EResultType.rtEnvelope |
                   resultType == EResultType.rtCritical) && axResultComponent != null ?
                  (int)(EXLAMSurfaceStress)axResultComponent : -1;

                for (int i = 0; i < count; ++i)
                {
                    AxResultLocal partialResultValue = new AxResultLocal(this);
                    partialResultValue.axResultComponent = (EXLAMSurfaceStress)resultEnum;
                                        
                    partialResultValue.vertexType = vertexTypeList[i];
                    partialResultValue.itemID = idList[i];

                    RXLAMSurfaceStressValues r = surfPtResults[i];
                    // The _m_T values fill the Plus components and the _m_B values the Minus ones.
                    // The _n values fill the plain in-plane components, and the _max values fill
                    // XZ, YZ, SRX and SRY.
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XX_Plus, r.xssvSxx_m_T);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_YY_Plus, r.xssvSyy_m_T);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XY_Plus, r.xssvSxy_m_T);

                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XX_Minus, r.xssvSxx_m_B);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_YY_Minus, r.xssvSyy_m_B);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XY_Minus, r.xssvSxy_m_B);

                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XX, r.xssvSxx_n);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_YY, r.xssvSyy_n);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XY, r.xssvSxy_n);
                    
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_XZ, r.xssvSxz_max);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstS_YZ, r.xssvSyz_max);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstSRX, r.xssvSrx_max);
                    partialResultValue.resultValues.Add(EXLAMSurfaceStress.rxstSRY, r.xssvSry_max);

                    // Points are added in list order, so path index i later refers to the i-th
                    // point, with 0 being the center.
                    axResultList.Add(partialResultValue);
                }
                return true;
            }

            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            public override GH_Path GetExtremumPath()
            {
                // No component is passed, so each point is valued by this instance's
                // axResultComponent through GetResultComponentValue.
                List<double> values = new List<double>();

                for (int i = 0; i < axResultList.Count; ++i)
                {
                    double val = GetResultComponentValue(new GH_Path(i));
                    values.Add(val);
                }

                // MMT_MIN selects the smallest value and any other setting the largest. FindIndex
                // keeps the first point on ties, and an empty list makes Min or Max throw
                // InvalidOperationException.
                bool isMinimum = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int extremeId = -1;

                if (isMinimum)
                {
                    double minValue = values.Min();
                    extremeId = values.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxValue = values.Max();
                    extremeId = values.FindIndex(x => x == maxValue);
                }


                return new GH_Path(extremeId);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The instance's component overrides the argument when set. The first path index
                // picks the point, and the rest of the path is handed to that point.
                Enum resultComponent2 = axResultComponent == null ? resultComponent : axResultComponent;

                int[] indices = path.Indices;
                double val = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), resultComponent2);

                return val;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps the lists and handles but holds only the selected point, marked
                // as extreme. StoreCombinationString later reads that point as the first entry.
                AxResultValue temp = Clone();
                temp.isExtremeValue = true;
                temp.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue extremAxResVal = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());

                temp.axResultList.Add(extremAxResVal);

                return temp;
            }

            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                IAxisVMResults results = axModel.Results;
                IAxisVMStresses results2 = results.Stresses;
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                // Without a result case type an error is recorded and the point's combination text
                // is left untouched.
                if (resultType == null) {
                    AddError(null, "CLT Surface Stress", "Type of the result case could not be identified.");
                    return;
                }


                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int loadCaseOrComb = axResultCase.lcOrEnvID;
                int shapeID = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                RXLAMSurfaceStressValues val2 = new RXLAMSurfaceStressValues();
                string combinationText = null;

                // Only the first point is looked up, which after GetExtremeResultValue is the
                // single extreme point. An empty list makes First throw.
                AxResultLocal temp = axResultList.First() as AxResultLocal;
                int newID = temp.itemID;
                // For a contour-line midpoint, the API receives the line found from the stored
                // midpoint ID, reversing the lookup done in FillDictWithResults. Other points pass
                // their node ID.
                int midLineId = temp.vertexType.t == ESurfaceVertexType.svContourLineMidPoint ? axLines.get_LineByMidPoint(newID) : newID;

                // Load cases and combinations take their stored name, while envelopes and critical
                // combinations ask the API, which writes the name into combinationText. Any other
                // result type leaves it null.
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        combinationText = string.Copy(axResultCase.loadCaseName);
                        break;

                    case EResultType.rtLoadCombination:
                        combinationText = string.Copy(axResultCase.loadCombName);
                        break;

                    case EResultType.rtEnvelope:
                        // Without a selected component the envelope cannot be queried, so the
                        // method returns and extremeCombination keeps its previous value.
                        if (axResultComponent == null) return;
                        EXLAMSurfaceStress compEnv = (EXLAMSurfaceStress)axResultComponent;
                        int resultEnv = results2.GetEnvelopeXLAMSurfaceStress2(
                            itemID, loadCaseOrComb, temp.vertexType.t,
                            midLineId,
                            axResultCase.minMaxType.t,
                            analysisType, compEnv, ref val2, ref combinationText);
                        // A return value of zero or less is recorded as an error using the
                        // matching EStressesError member. The method still goes on to store
                        // whatever combinationText holds.
                        if (resultEnv <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultEnv),
                            "CLT Surface Stress", string.Format("Surface #{0}: get envelope stresses has failed.", itemID));
                        break;

                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        EXLAMSurfaceStress compCrit = (EXLAMSurfaceStress)axResultComponent;
                        int resultCrit = results2.GetCriticalXLAMSurfaceStress2(
                            itemID, temp.vertexType.t, midLineId,
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            analysisType, compCrit, ref val2, ref combinationText);
                        if (resultCrit <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultCrit),
                            "CLT Surface Stress", string.Format("Surface #{0}: get stresses for critical combination has failed.", itemID));
                        break;
                }

                // The text, possibly null, is stored on the extreme point.
                temp.extremeCombination = combinationText;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // No points means no headers. Otherwise three identity columns come before the
                // first point's own headers, whose layout is taken to hold for every point.
                if (axResultList.Count == 0) return new List<string>();

                List<string> headers = new List<string>() { "ResultCase", "SurfaceID", "NodeID" };

                headers.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return headers;
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // An empty result returns a new empty structure, and ghs is left unchanged.
                // Otherwise the case name goes once into the parent branch, the item ID into path,
                // and each point into path extended by its index.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path basePath = path.CullElement();
                if (!ghs.PathExists(basePath) || ghs.get_Branch(basePath).Count == 0) ghs.Append(new GH_String(this.axResultCase.ToString()), basePath);

                ghs.Append(new GH_Number(this.itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path tempPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, tempPath);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // When no component is set, -1 is used, so the clone receives no component
                // either.
                int enumID = axResultComponent == null ? -1 : (int)(EXLAMSurfaceStress)axResultComponent;

                AxResultStressCLTSurface axResultClone = CreateNewInstance(itemID, axResultCase.Clone(), enumID) as AxResultStressCLTSurface;

                axResultClone.isExtremeValue = this.isExtremeValue;

                // Value and ID lists are copied into new lists, vertex types are cloned one by
                // one, the API handles are shared, and each point is cloned. Editing the clone's
                // lists therefore leaves the original's lists unchanged.
                axResultClone.surfPtResults = surfPtResults.ConvertAll(x => x);
                axResultClone.vertexTypeList = vertexTypeList.ConvertAll(x => x?.Clone());
                axResultClone.idList = idList.ConvertAll(x => x);
                axResultClone.axLines = axLines;
                axResultClone.axSurfaces = axSurfaces;
                axResultClone.axSurface = axSurface;
                axResultClone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return axResultClone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The header line shows item type, ID and result interface. Each point then gets a
                // title: ID 0 is the center point and other IDs are node numbers.
                sb.Append(string.Format("{0} #{1}, {2} \n", this.itemType, this.itemID, this.resultInterface));

                foreach (AxResultLocal axResHeadLocal in axResultList)
                {
                    string title = axResHeadLocal.itemID == 0 ? "Center point" : string.Format("Node #{0}", axResHeadLocal.itemID);
                    sb.Append(title).AppendLine().AppendLine();
                    
                    sb.Append(axResHeadLocal.ToString()).Append("\n");
                }
                return sb.ToString();
            }
        }
    }
}
