/*
 * Two result holders turn AxisVM surface records into per-point results for Grasshopper: one for
 * CLT surface utilization and one for surface forces. FillDictWithResults splits a record into one
 * AxResultLocal per vertex (center, contour points, contour-line mid-points), seven for triangles
 * and nine otherwise, and looks up mid-point node IDs through the model's lines. GetExtremumPath
 * and GetResultComponentValue find the point with the smallest or largest value of the selected
 * component. GetExtremeResultValue wraps that point in a clone, and StoreCombinationString then
 * asks AxisVM which combination produced it. ConvertToGHStructure and GetColumnHeaders lay the
 * points out as a tree and a header row. For surface forces, StoreResults runs the query and
 * caches the line collection, so it has to run before the other members.
 */
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultUtilizationCLTSurface : AxResultValue
        {
            /// <summary>
            /// Converts one RXLAMSurfaceEfficiencies record into point results appended to
            /// axResultList, and returns false without changing anything for any other record type.
            /// It reads axLines and axResultCase, so both must be set before the call.
            /// </summary>
            public override bool FillDictWithResults(Object record)
            {
                ESurfaceVertexType vtpCenter = ESurfaceVertexType.svCenterPoint;
                ESurfaceVertexType vtpContour = ESurfaceVertexType.svContourPoint;
                ESurfaceVertexType vtpEdge = ESurfaceVertexType.svContourLineMidPoint;

                RXLAMSurfaceEfficiencies surfaceEfficiencies;
                if (record is RXLAMSurfaceEfficiencies)
                {
                    surfaceEfficiencies = (RXLAMSurfaceEfficiencies)record;
                }
                else
                {
                    return false;
                }
                // Three contour points mark a triangle. Its fourth contour point and fourth
                // mid-point are dropped below, leaving 7 of the 9 vertices, and pointCount already
                // holds that final length.
                bool isTriangularShape = surfaceEfficiencies.ContourPointCount == 3;
                int pointCount = isTriangularShape ? 7 : 9;

                // Store the points
                surfPtResults.Add(surfaceEfficiencies.xsevCenterPoint);          
                surfPtResults.Add(surfaceEfficiencies.xsevContourPoint1);
                surfPtResults.Add(surfaceEfficiencies.xsevContourPoint2);
                surfPtResults.Add(surfaceEfficiencies.xsevContourPoint3);               
                surfPtResults.Add(surfaceEfficiencies.xsevContourPoint4);
                surfPtResults.Add(surfaceEfficiencies.xsevContourLineMidPoint1);
                surfPtResults.Add(surfaceEfficiencies.xsevContourLineMidPoint2);
                surfPtResults.Add(surfaceEfficiencies.xsevContourLineMidPoint3);
                surfPtResults.Add(surfaceEfficiencies.xsevContourLineMidPoint4);
              
                // The three lists run in parallel with one index per vertex: 0 is the center, 1–4
                // are the contour points and 5–8 are the contour-line mid-points. All three must
                // be filled and trimmed in the same order, or a point would get another vertex's
                // type or ID.
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpCenter));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                

                // The center point has no node, so it gets ID 0, and ToString labels it by that
                // value. Each mid-point is stored as the node ID that MidPointId gives for its
                // contour line ID, not as the line ID itself.
                idList.Add(0);
                idList.Add(surfaceEfficiencies.ContourPoint1Id);
                idList.Add(surfaceEfficiencies.ContourPoint2Id);
                idList.Add(surfaceEfficiencies.ContourPoint3Id);
                idList.Add(surfaceEfficiencies.ContourPoint4Id);
                idList.Add(axLines.MidPointId[surfaceEfficiencies.ContourLine1Id]);
                idList.Add(axLines.MidPointId[surfaceEfficiencies.ContourLine2Id]);
                idList.Add(axLines.MidPointId[surfaceEfficiencies.ContourLine3Id]);
                idList.Add(axLines.MidPointId[surfaceEfficiencies.ContourLine4Id]);

                // Index 8 must be removed before index 4. From [center, c1, c2, c3, c4, m1, m2,
                // m3, m4], dropping 8 then 4 leaves [center, c1, c2, c3, m1, m2, m3]. Removing 4
                // first would leave only eight entries, and RemoveAt(8) would throw.
                if (isTriangularShape)
                {
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);
                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);
                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }

                // A component ID is carried into the points only for envelope and critical cases
                // that have a component set. Every other case passes -1.
                var rt = (axResultCase.GetResultCaseType()).t;
                int enumID = ((rt == EResultType.rtEnvelope || rt == EResultType.rtCritical) && axResultComponent != null) ? (int)(EXLAMSurfaceEfficiency)axResultComponent : -1;

                // Each point result refers back to this holder and gets its vertex type, its node
                // ID and all five utilization values keyed by component.
                for (int i = 0; i < pointCount; i++)
                {
                    var ares = new AxResultLocal(this);
                    ares.axResultComponent = (EXLAMSurfaceEfficiency)enumID;
                    ares.vertexType = vertexTypeList[i];
                    ares.itemID = idList[i];
                    RXLAMSurfaceEfficiencyValues xp = surfPtResults[i];
                    ares.resultValues.Add(EXLAMSurfaceEfficiency.xsev_M_N_0, xp.xsev_M_N_0);
                    ares.resultValues.Add(EXLAMSurfaceEfficiency.xsev_M_N_90, xp.xsev_M_N_90);
                    ares.resultValues.Add(EXLAMSurfaceEfficiency.xsev_V_T, xp.xsev_V_T);
                    ares.resultValues.Add(EXLAMSurfaceEfficiency.xsev_Vr_N, xp.xsev_Vr_N);
                    ares.resultValues.Add(EXLAMSurfaceEfficiency.xsev_Max, xp.xsev_Max);
                    axResultList.Add(ares);
                }

                return true;
            }

            /// <summary>
            /// Surface results have no section positions: the array is ignored and true is
            /// returned.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }
            /// <summary>
            /// Collects the selected component's value for every point and returns a one-element
            /// path holding the index of the first point with the minimum (for an MMT_MIN case) or
            /// the maximum (otherwise). For example, values [0.2, 0.9, 0.9] in a maximum case give
            /// path {1}. Min and Max throw on an empty list, so points must be filled first.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> valueList = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double rValue = GetResultComponentValue(new GH_Path(i));
                    valueList.Add(rValue);
                }
                bool isMinimum = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int extrISize = -1;
                if (isMinimum)
                {
                    var min = valueList.Min();
                    extrISize = valueList.FindIndex(x => x == min);
                }
                else
                {
                    var max = valueList.Max();
                    extrISize = valueList.FindIndex(x => x == max);
                }
                return new GH_Path(extrISize);
            }
            /// <summary>
            /// The holder's own component takes precedence, so the argument is used only when none
            /// is set. The first path index picks the point, and the remaining path is passed down
            /// to it.
            /// </summary>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum rcv = axResultComponent == null ? resultComponent : axResultComponent;
                int[] indices = path.Indices;
                double res = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), rcv);
                return res;
            }
            /// <summary>
            /// Returns a clone flagged as extreme that holds only the chosen point's extreme value.
            /// Later calls such as StoreCombinationString therefore find that point at index 0.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axResult = Clone();
                axResult.isExtremeValue = true;
                axResult.axResultList.Clear();
                int[] indices = path.Indices;
                AxResultValue rValue = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());
                axResult.axResultList.Add(rValue);
                return axResult;
            }

            /// <summary>
            /// Sets extremeCombination on the first point. For load cases and combinations this is
            /// the case or combination name; for envelope and critical cases it is the combination
            /// AxisVM reports for that vertex. It is meant for a result already reduced to one
            /// point by GetExtremeResultValue.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;
                ENUM_ResultType rtp = axResultCase.GetResultCaseType();
                if (rtp == null)
                {
                    AddError(null, "CLT Surface Utilization", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lc_env_id = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                RXLAMSurfaceEfficiencyValues ePVAL = new RXLAMSurfaceEfficiencyValues();
                String combString = null;
                var ares = axResultList[0] as AxResultLocal;
                int surfaceId = ares.itemID; // nodeId, surfaceId or lineId
                // Mid-point results carry a node ID, so the query gets the contour line ID that
                // LineByMidPoint maps it back to. Center and contour points pass their ID
                // unchanged.
                int setID = ares.vertexType.t == ESurfaceVertexType.svContourLineMidPoint ? axLines.LineByMidPoint[surfaceId] : surfaceId;
                switch (rtp.t)
                {
                    case EResultType.rtLoadCase:
                        {
                            // Plain load cases and combinations need no query: their own name is
                            // the combination text.
                            combString = String.Copy(axResultCase.loadCaseName);
                            break;
                        }
                    case EResultType.rtLoadCombination:
                        {
                            combString = String.Copy(axResultCase.loadCombName);
                            break;
                        }
                    case EResultType.rtEnvelope:
                        {
                            // Without a component the envelope cannot be queried, so the method
                            // returns here and extremeCombination keeps its old value.
                            if (axResultComponent == null) return;
                            EXLAMSurfaceEfficiency eRCV = (EXLAMSurfaceEfficiency)axResultComponent;
                            int errNum = axStresses.GetEnvelopeXLAMSurfaceEfficiency2(itemID, lc_env_id, ares.vertexType.t, setID, axResultCase.minMaxType.t, analysisType, eRCV, ref ePVAL, ref combString);
                            // A return code of zero or less counts as failure and is turned into
                            // an EStressesError member for the message. The assignment after the
                            // switch still runs.
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EStressesError>(errNum), "CLT Surface Utilization", $"Surface #{itemID}: get envelope utilization has failed.", "");
                            }
                            break;
                        }
                    case EResultType.rtCritical:
                        {
                            // As for envelopes, a critical query needs a single component, and the
                            // method returns early without one.
                            if (axResultComponent == null) return;
                            EXLAMSurfaceEfficiency eRCV = (EXLAMSurfaceEfficiency)axResultComponent;
                            int errNum = axStresses.GetCriticalXLAMSurfaceEfficiency2(itemID, ares.vertexType.t, setID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, eRCV, ref ePVAL, ref combString);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EStressesError>(errNum), "CLT Surface Utilization", $"Surface #{itemID}: get utilization for critical combination has failed.", "");
                            }
                            break;
                        }
                }
                // Reached for every case type except the early returns for a missing component,
                // including after a failed query.
                ares.extremeCombination = combString;
            }

            /// <summary>
            /// Builds the header row: three fixed columns for the result case, surface ID and node
            /// ID, followed by the first point's own headers. It is empty when there are no points.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                List<string> strlist = new List<string>() { "ResultCase", "SurfaceID", "NodeID" };
                strlist.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return strlist;
            }
            /// <summary>
            /// Lays this surface out under path: the result case text goes into the parent branch,
            /// the surface ID into path, and each point into path plus its index. For example, path
            /// {0;3} with nine points gives the case text at {0}, the surface ID at {0;3} and the
            /// points at {0;3;0} to {0;3;8}.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no points, a new empty structure is returned instead of ghs.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                GH_Path culledPath = path.CullElement();
                // The parent branch gets the case text only while it is missing or empty, so
                // several surfaces under the same case add it once.
                if (!ghs.PathExists(culledPath) || ghs.get_Branch(culledPath).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), culledPath);
                ghs.Append(new GH_Number(itemID), path);
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path istPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, istPath);
                }
                return ghs;
            }
            public override AxResultValue Clone()
            {
                // A missing component is passed on as ID -1, which gives the clone none either.
                int enumId = axResultComponent == null ? -1 : (int)(EXLAMSurfaceEfficiency)axResultComponent;
                AxResultUtilizationCLTSurface res = CreateNewInstance(itemID, axResultCase.Clone(), enumId) as AxResultUtilizationCLTSurface;
                res.isExtremeValue = isExtremeValue;
                // ConvertAll gives the clone new list objects, so trimming or adding to them
                // leaves this object's lists alone. Vertex type entries are cloned individually,
                // and null entries stay null.
                res.surfPtResults = surfPtResults.ConvertAll(x => x);
                res.vertexTypeList = vertexTypeList.ConvertAll(x => x?.Clone());
                res.idList = idList.ConvertAll(x => x);
                // The AxisVM line and surface handles are shared with the clone, not copied.
                res.axLines = axLines;
                res.axSurfaces = axSurfaces;
                res.axSurface = axSurface;
                // Point results are cloned one by one, so GetExtremeResultValue can clear the
                // clone's list without touching this one.
                res.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return res;
            }
            /// <summary>
            /// Writes a header with item type, ID and result interface, then each point labelled
            /// "Center point" for ID 0 or by its node number, followed by its values.
            /// </summary>
            public override string ToString()
            {
                StringBuilder builder = new StringBuilder();
                builder.Append($"{itemType } #{itemID}, {resultInterface} \n");
                foreach (AxResultLocal ares in axResultList)
                {
                    string addText = ares.itemID == 0 ? "Center point" : $"Node #{ares.itemID}";
                    builder.Append(addText).AppendLine().AppendLine();
                    builder.Append(ares.ToString()).Append("\n");
                }
                return builder.ToString();
            }
        }
        public partial class AxResultForceSurface : AxResultValue
        {
            public override string Key => "SurfaceForce";
            /// <summary>
            /// Holds one force record per vertex, parallel to vertexTypeList and idList, in the
            /// same 0 center, 1–4 contour, 5–8 mid-point order.
            /// </summary>
            private List<RSurfaceForceValues> surfPtResults = new List<RSurfaceForceValues>();
            private List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            /// <summary>
            /// Holds node IDs per vertex, with 0 for the center point.
            /// </summary>
            private List<int> idList = new List<int>();
            /// <summary>
            /// These model collections are cached by StoreResults. axLines turns contour line IDs
            /// into mid-point node IDs and mid-point node IDs back into line IDs.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMSurface axSurface = null;
            public IAxisVMLines axLines = null;
            /// <summary>
            /// Marks the holder as a surface force result and maps each ESurfaceForce component to
            /// its label and unit.
            /// </summary>
            public AxResultForceSurface()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(ESurfaceForce);
                resCompDesciptions = new Dictionary<Enum, string>()
                {
                    {ESurfaceForce.xsfrNx,  "[nx] cross-section force [kN/m]" },
                    {ESurfaceForce.xsfrNy,  "[ny] cross-section force [kN/m]" },
                    {ESurfaceForce.xsfrNxy,  "[nxy] cross-section torsional force [kN/m]" },
                    {ESurfaceForce.xsfrMx,  "[mx] bending moment [kNm/m]" },
                    {ESurfaceForce.xsfrMy,  "[my] bending moment [kNm/m]" },
                    {ESurfaceForce.xsfrMxy,  "[mxy] torsional moment [kNm/m]" },
                    {ESurfaceForce.xsfrVxz,  "[vxz] shear force [kN/m]" },
                    {ESurfaceForce.xsfrVyz,  "[vyz] shear force [kN/m]" },
                    {ESurfaceForce.xsfrVRz,  "[vRz] resultant shear force [kN/m]" },
                    {ESurfaceForce.xsfrN1, "[n1] 1st principal force [kN/m]" },
                    {ESurfaceForce.xsfrN2, "[n2] 2nd principal force [kN/m]" },
                    {ESurfaceForce.xsfrAn, "[an] principal force direction [°]" },
                    {ESurfaceForce.xsfrM1, "[m1] 1st principal moment [kN/m]" },
                    {ESurfaceForce.xsfrM2, "[m2] 2nd principal moment [kN/m]" },
                    {ESurfaceForce.xsfrAm, "[am] principal moment direction [°]" },
                    {ESurfaceForce.xsfrNxD, "[nxD] design force [kN/m]" },
                    {ESurfaceForce.xsfrNyD, "[nyD] design force [kN/m]" },
                    {ESurfaceForce.xsfrMxDp, "[mxD+] design moment (plus) [kNm/m]" },
                    {ESurfaceForce.xsfrMxDm, "[mxD-] design moment (minus) [kNm/m]" },
                    {ESurfaceForce.xsfrMyDp, "[myD+] design moment (plus) [kNm/m]" },
                    {ESurfaceForce.xsfrMyDm, "[myD-] design moment (minus) [kNm/m]" }
                };
            }
            /// <summary>
            /// A negative component ID gives a result with no component, which is how -1 from
            /// callers round-trips through cloning.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum eNUM = resultComponentEnumID < 0 ? null : (ESurfaceForce)resultComponentEnumID;
                return new AxResultForceSurface() { itemID = itemID, axResultCase = axResultCase, axResultComponent = eNUM };
            }
            /// <summary>
            /// Caches the model's line and surface collections, queries AxisVM for this surface
            /// according to the case's result type, and fills the points from the returned record.
            /// Query failures are recorded through AddError rather than thrown.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;
                axSurface = axSurfaces[itemID];
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType rtp = axResultCase.GetResultCaseType();
                if (rtp == null)
                {
                    AddError(null, "Surface Force", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lc_env_id = axResultCase.lcOrEnvID;
                // A level, shape or time of zero or below is sent as 1.
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                RSurfaceForces rSF = new RSurfaceForces();
                switch (rtp.t)
                {
                    case EResultType.rtLoadCase:
                        {
                            int errNum = axForces.GetSurfaceForcesByLoadCaseId(itemID, lc_env_id, levelShapeOrTime, analysisType, ref rSF);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get forces by load case ID has failed.", "");
                            }
                            break;
                        }
                    case EResultType.rtLoadCombination:
                        {
                            int errNum = axForces.GetSurfaceForcesByLoadCombinationId(itemID, lc_env_id, levelShapeOrTime, analysisType, ref rSF);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get forces by load combination ID has failed.", "");
                            }
                            break;
                        }
                    case EResultType.rtEnvelope:
                        {
                            // Envelope and critical queries return a single component. Without
                            // one, nothing is queried and no points are stored.
                            if (axResultComponent == null) return;
                            ESurfaceForce eRCV = (ESurfaceForce)axResultComponent;
                            // The envelope is selected by setting EnvelopeUID on the forces
                            // interface before the query. lc_env_id is not passed to this call.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            int errNum = axForces.GetEnvelopeSurfaceForces(itemID, axResultCase.minMaxType.t, analysisType, eRCV, ref rSF);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get envelope forces has failed.", "");
                            }
                            break;
                        }
                    case EResultType.rtCritical:
                        {
                            if (axResultComponent == null) return;
                            ESurfaceForce eRCV = (ESurfaceForce)axResultComponent;
                            int errNum = axForces.GetCriticalSurfaceForces(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, eRCV, ref rSF);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get forces for critical combination has failed.", "");
                            }
                            break;
                        }
                }
                // If no query changed the record, it still equals its default value, and the
                // method returns with axResultList left empty.
                if (rSF.Equals(default(RSurfaceForces))) return;
                FillDictWithResults(rSF);
            }

            /// <summary>
            /// Converts one RSurfaceForces record into point results appended to axResultList, in
            /// the same way as the utilization holder. It reads axLines, which StoreResults sets.
            /// </summary>
            public override bool FillDictWithResults(Object record)
            {
                ESurfaceVertexType vtpCenter = ESurfaceVertexType.svCenterPoint;
                ESurfaceVertexType vtpContour = ESurfaceVertexType.svContourPoint;
                ESurfaceVertexType vtpEdge = ESurfaceVertexType.svContourLineMidPoint;

                RSurfaceForces surfaceForces;
                if (record is RSurfaceForces)
                {
                    surfaceForces = (RSurfaceForces)record;
                }
                else
                {
                    return false;
                }
                // A triangle keeps 7 of the 9 vertices, as trimmed below.
                bool isTriangularShape = surfaceForces.ContourPointCount == 3;
                int pointCount = isTriangularShape ? 7 : 9;

                // Store the points
                surfPtResults.Add(surfaceForces.sfvCenterPoint);
                surfPtResults.Add(surfaceForces.sfvContourPoint1);
                surfPtResults.Add(surfaceForces.sfvContourPoint2);
                surfPtResults.Add(surfaceForces.sfvContourPoint3);
                surfPtResults.Add(surfaceForces.sfvContourPoint4);
                surfPtResults.Add(surfaceForces.sfvContourLineMidPoint1);
                surfPtResults.Add(surfaceForces.sfvContourLineMidPoint2);
                surfPtResults.Add(surfaceForces.sfvContourLineMidPoint3);
                surfPtResults.Add(surfaceForces.sfvContourLineMidPoint4);

                // The vertex types follow the same index layout as surfPtResults and idList.
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpCenter));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpContour));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(vtpEdge));


                // The center gets ID 0, and each mid-point gets the node ID that MidPointId gives
                // for its contour line.
                idList.Add(0);
                idList.Add(surfaceForces.ContourPoint1Id);
                idList.Add(surfaceForces.ContourPoint2Id);
                idList.Add(surfaceForces.ContourPoint3Id);
                idList.Add(surfaceForces.ContourPoint4Id);
                idList.Add(axLines.MidPointId[surfaceForces.ContourLine1Id]);
                idList.Add(axLines.MidPointId[surfaceForces.ContourLine2Id]);
                idList.Add(axLines.MidPointId[surfaceForces.ContourLine3Id]);
                idList.Add(axLines.MidPointId[surfaceForces.ContourLine4Id]);

                // Removing 8 before 4 keeps index 4 pointing at the fourth contour point, so the
                // fourth mid-point and fourth contour point are the entries dropped.
                if (isTriangularShape)
                {
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);
                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);
                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }
                // A component ID is carried into the points only for envelope and critical cases
                // with a component set, and is -1 otherwise.
                var rt = (axResultCase.GetResultCaseType()).t;
                int enumID = ((rt == EResultType.rtEnvelope || rt == EResultType.rtCritical) && axResultComponent != null) ? (int)(ESurfaceForce)axResultComponent : -1;

                // Each point gets its vertex type, its node ID and all 21 force components from
                // its record, keyed by ESurfaceForce.
                for (int i = 0; i < pointCount; i++)
                {
                    var ares = new AxResultLocal(this);
                    ares.axResultComponent = (ESurfaceForce)enumID;
                    ares.vertexType = vertexTypeList[i];
                    ares.itemID = idList[i];
                    RSurfaceForceValues xp = surfPtResults[i];
                    ares.resultValues.Add(ESurfaceForce.xsfrNx, xp.sfvNx);
                    ares.resultValues.Add(ESurfaceForce.xsfrNy, xp.sfvNy);
                    ares.resultValues.Add(ESurfaceForce.xsfrNxy, xp.sfvNxy);
                    ares.resultValues.Add(ESurfaceForce.xsfrMx, xp.sfvMx);
                    ares.resultValues.Add(ESurfaceForce.xsfrMy, xp.sfvMy);
                    ares.resultValues.Add(ESurfaceForce.xsfrMxy, xp.sfvMxy);
                    ares.resultValues.Add(ESurfaceForce.xsfrVxz, xp.sfvVxz);
                    ares.resultValues.Add(ESurfaceForce.xsfrVyz, xp.sfvVyz);
                    ares.resultValues.Add(ESurfaceForce.xsfrVRz, xp.sfvVSz);
                    ares.resultValues.Add(ESurfaceForce.xsfrN1, xp.sfvN1);
                    ares.resultValues.Add(ESurfaceForce.xsfrN2, xp.sfvN2);
                    ares.resultValues.Add(ESurfaceForce.xsfrAn, xp.sfvAn);
                    ares.resultValues.Add(ESurfaceForce.xsfrM1, xp.sfvM1);
                    ares.resultValues.Add(ESurfaceForce.xsfrM2, xp.sfvM2);
                    ares.resultValues.Add(ESurfaceForce.xsfrAm, xp.sfvAm);
                    ares.resultValues.Add(ESurfaceForce.xsfrNxD, xp.sfvNxD);
                    ares.resultValues.Add(ESurfaceForce.xsfrNyD, xp.sfvNyD);
                    ares.resultValues.Add(ESurfaceForce.xsfrMxDp, xp.sfvMxDp);
                    ares.resultValues.Add(ESurfaceForce.xsfrMxDm, xp.sfvMxDm);
                    ares.resultValues.Add(ESurfaceForce.xsfrMyDp, xp.sfvMyDp);
                    ares.resultValues.Add(ESurfaceForce.xsfrMyDm, xp.sfvMyDm);
                    axResultList.Add(ares);
                }

                return true;
            }
            /// <summary>
            /// Surface forces have no section positions: the array is ignored and true is returned.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }
            /// <summary>
            /// Returns the path of the first point with the minimum (MMT_MIN) or maximum value of
            /// the selected component. For example, [-3, 5, 5] in a minimum case gives {0}. Needs
            /// at least one point, since Min and Max throw on an empty list.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> valueList = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double rValue = GetResultComponentValue(new GH_Path(i));
                    valueList.Add(rValue);
                }
                bool isMinimum = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int extrISize = -1;
                if (isMinimum)
                {
                    var min = valueList.Min();
                    extrISize = valueList.FindIndex(x => x == min);
                }
                else
                {
                    var max = valueList.Max();
                    extrISize = valueList.FindIndex(x => x == max);
                }
                return new GH_Path(extrISize);
            }
            /// <summary>
            /// The holder's component overrides the argument, and the first path index selects the
            /// point that answers.
            /// </summary>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum rcv = axResultComponent == null ? resultComponent : axResultComponent;
                int[] indices = path.Indices;
                double res = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), rcv);
                return res;
            }
            /// <summary>
            /// Returns a clone marked extreme that contains only the selected point's extreme
            /// value, placed at index 0.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axResult = Clone();
                axResult.isExtremeValue = true;
                axResult.axResultList.Clear();
                int[] indices = path.Indices;
                AxResultValue rValue = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());
                axResult.axResultList.Add(rValue);
                return axResult;
            }

            /// <summary>
            /// Stores in the first point the text of the combination behind its value. This is the
            /// case or combination name, or the combination AxisVM reports for envelope and
            /// critical results at that vertex.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType rtp = axResultCase.GetResultCaseType();
                if (rtp == null)
                {
                    AddError(null, "Surface Force", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lc_env_id = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                RSurfaceForceValues eFVAL = new RSurfaceForceValues();
                String combString = null;
                var ares = axResultList[0] as AxResultLocal;
                int surfaceId = ares.itemID; // nodeId, surfaceId or lineId
                // Mid-point vertices are queried by the contour line found through LineByMidPoint;
                // center and contour points use their own ID.
                int setID = ares.vertexType.t == ESurfaceVertexType.svContourLineMidPoint ? axLines.LineByMidPoint[surfaceId] : surfaceId;
                switch (rtp.t)
                {
                    case EResultType.rtLoadCase:
                        {
                            combString = String.Copy(axResultCase.loadCaseName);
                            break;
                        }
                    case EResultType.rtLoadCombination:
                        {
                            combString = String.Copy(axResultCase.loadCombName);
                            break;
                        }
                    case EResultType.rtEnvelope:
                        {
                            // A missing component ends the method before any query, leaving
                            // extremeCombination unchanged.
                            if (axResultComponent == null) return;
                            ESurfaceForce eRCV = (ESurfaceForce)axResultComponent;
                            // As in StoreResults, the envelope is selected through EnvelopeUID
                            // before the query.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            int errNum = axForces.GetEnvelopeSurfaceForce(itemID, ares.vertexType.t, setID, axResultCase.minMaxType.t, analysisType, eRCV, ref eFVAL, ref combString);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get envelope forces has failed.", "");
                            }
                            break;
                        }
                    case EResultType.rtCritical:
                        {
                            if (axResultComponent == null) return;
                            ESurfaceForce eRCV = (ESurfaceForce)axResultComponent;
                            // The critical query also takes the case's combination type alongside
                            // the min/max choice.
                            int errNum = axForces.GetCriticalSurfaceForce(itemID, ares.vertexType.t, setID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, eRCV, ref eFVAL, ref combString);
                            if (errNum <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errNum), "Surface Force", $"Surface #{itemID}: get forces for critical combination has failed.", "");
                            }
                            break;
                        }
                }
                // Also runs after a failed query, since failures are only recorded through
                // AddError.
                ares.extremeCombination = combString;
            }

            /// <summary>
            /// Builds three fixed columns (result case, surface ID, node ID) plus the first point's
            /// headers. It is empty when there are no points.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                List<string> strlist = new List<string>() { "ResultCase", "SurfaceID", "NodeID" };
                strlist.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return strlist;
            }
            /// <summary>
            /// Writes the case text to the parent branch, the surface ID to path and point i to
            /// path plus {i}. An empty holder returns a new empty structure instead of ghs.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                GH_Path culledPath = path.CullElement();
                // The case text is added only while the parent branch is missing or empty, so it
                // appears once per case.
                if (!ghs.PathExists(culledPath) || ghs.get_Branch(culledPath).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), culledPath);
                ghs.Append(new GH_Number(itemID), path);
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path istPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, istPath);
                }
                return ghs;
            }
        }
    }
}
