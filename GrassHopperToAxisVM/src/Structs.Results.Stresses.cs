/*
 * Fetches stress results from an AxisVM model for surfaces and for members, and stores them as a
 * tree of result objects that can be searched and turned into Grasshopper data trees. A surface
 * result splits its API record into one child per surface point (nine, or seven for triangles),
 * and each child fills its own local results. A member result splits its flat section arrays among
 * child line results according to each line's section count. StoreResults must run first, because
 * it caches the model collections and section counts that the fill methods read. The extremum
 * search walks the tree recursively and returns a path of child indices, which
 * GetResultComponentValue and GetExtremeResultValue follow back down; StoreCombinationString then
 * attaches the name of the governing combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;


/// <summary>
/// namespace for classes that store AxisVM result values in generic (recursive) structure
/// </summary>
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Surface Stresses

        public partial class AxResultStressSurfPoint : AxResultValue
        {
            /// <summary>
            /// Puts the point's own key columns in front of the headers of its first local result,
            /// so all children are assumed to share one header layout. With no children, the point
            /// yields no columns at all.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                List<string> list = new List<string>() { "ResultCase", "SurfaceID", "NodeID" };
                list.AddRange(axResultList[0].GetColumnHeaders(itemType));

                return list;
            }

            /// <summary>
            /// Writes the point into a Grasshopper tree: the result case label goes once into the
            /// parent branch, the point ID into this branch, and each child one level deeper. For
            /// example, path {0;1;4} puts the case text in {0;1} only if that branch is missing or
            /// empty, the ID in {0;1;4}, and the children in {0;1;4;0}, {0;1;4;1} and so on.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // An empty point returns a fresh empty structure instead of the one passed in, so
                // the caller's tree is left untouched.
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                // CullElement drops the last index, which gives the branch shared by all sibling
                // points of this surface.
                GH_Path ghp = path.CullElement();

                // This check keeps the case label from being added once per sibling: only the
                // first point to reach a missing or empty parent branch writes it.
                if (!ghs.PathExists(ghp) || ghs.get_Branch(ghp).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), ghp);

                ghs.Append(new GH_Number(itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path ghpAppended = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, ghpAppended, false);
                }

                return ghs;
            }

            /// <summary>
            /// Builds the copy through CreateNewInstance, so the component enum is rebuilt from its
            /// integer value; -1 stands for no component and comes back as null.
            /// </summary>
            public override AxResultValue Clone()
            {
                int resultComponentID = axResultComponent == null ? -1 : (int)(AxisVM.ESurfaceStress)axResultComponent;
                AxResultStressSurfPoint result = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentID) as AxResultStressSurfPoint;

                result.isExtremeValue = isExtremeValue;

                // The AxisVM surface collection and surface object are shared with the copy, while
                // the vertex type and every child result are cloned.
                result.axSurfaces = axSurfaces;
                result.axSurface = axSurface;
                result.vertexType = vertexType?.Clone();
                result.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return result;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // ID 0 marks the centre point, because the parent surface stores 0 in the centre
                // slot of its ID list; any other ID is a node number.
                string itemFirstWords = itemID == 0 ? "Center point" : $"Node #{itemID}";
                sb.Append(itemFirstWords).AppendLine().AppendLine();

                // Each child must be an AxResultLocal, since the foreach cast fails on any other
                // type.
                foreach (AxResultLocal axRL in axResultList)
                    sb.Append(axRL.ToString()).Append("\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Holds the stress result of one surface for one result case. After StoreResults it owns
        /// one AxResultStressSurfPoint per surface point, in the order centre, contour points, then
        /// contour line midpoints. For triangles, the fourth corner and the fourth midpoint are
        /// left out.
        /// </summary>
        public class AxResultStressSurface : AxResultValue
        {
            #region Fields and Properties

            public override string Key
            {
                get { return "SurfaceStress"; }
            }

            // List for storing stress values at the 9 (or 7 at triangles) surface points
            private List<AxisVM.RSurfaceStressValuesTMB> surfPtResults = new List<AxisVM.RSurfaceStressValuesTMB>();
            // List for storing surface vertex types of surface points
            private List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            // List for storing IDs of surface points
            private List<int> idList = new List<int>();

            /// <summary>
            /// These references are cached by StoreResults. axLines must be set before
            /// FillDictWithResults runs, because that method reads midpoint node IDs through it.
            /// </summary>
            public AxisVM.IAxisVMSurfaces axSurfaces = null;
            public AxisVM.IAxisVMSurface axSurface = null;
            public AxisVM.IAxisVMLines axLines = null;

            #endregion


            #region Constructors

            /// <summary>
            /// Marks the instance as a stress result on a surface and names ESurfaceStress as the
            /// enum that its result component is cast from.
            /// </summary>
            public AxResultStressSurface()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itSurface;

                axAPIResultEnumType = typeof(AxisVM.ESurfaceStress);
            }

            #endregion


            #region Methods

            /// <summary>
            /// A negative component ID yields a null component, which the envelope and critical
            /// branches treat as nothing to fetch.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultStressSurface
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponentEnumID >= 0 ? (Enum)(AxisVM.ESurfaceStress)resultComponentEnumID : null
                };
            }

            /// <summary>
            /// Queries the API record for this surface according to the result case type and, when
            /// a non-empty record comes back, splits it into point children. A failed query is
            /// logged through AddError, but the method carries on to the emptiness check.
            /// </summary>
            public override void StoreResults(AxisVM.IAxisVMModel axModel)
            {
                // Cached here because FillDictWithResults and StoreCombinationString convert
                // between contour lines and their midpoint nodes.
                axLines = axModel.Lines;

                axSurfaces = axModel.Surfaces;
                axSurface = axSurfaces[itemID];
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Surface Stress", $"Type of the result case could not be identified.", "");
                    return;
                }

                AxisVM.EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level, mode shape or time value that is not positive falls back to 1; for
                // example, both 0 and -1 query index 1.
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                
                AxisVM.RSurfaceStresses axRecord = new AxisVM.RSurfaceStresses();

                switch (resultType.t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        int ok1 = axStresses.GetSurfaceStressesByLoadCaseId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axRecord);
                        if (!(ok1 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok1), "Surface Stress",
                                     $"Surface #{itemID}: get stresses by load case ID has failed.", "");
                        break;

                    case AxisVM.EResultType.rtLoadCombination:
                        int ok2 = axStresses.GetSurfaceStressesByLoadCombinationId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axRecord);
                        if (!(ok2 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok2), "Surface Stress",
                                     $"Surface #{itemID}: get stresses by load combination ID has failed.", "");
                        break;

                    case AxisVM.EResultType.rtEnvelope:
                        // Envelope results are read per stress component, so without a component
                        // the method returns silently with nothing stored.
                        if (axResultComponent == null) return;
                        AxisVM.ESurfaceStress axSurfaceStress = (AxisVM.ESurfaceStress)axResultComponent;
                        // The envelope is chosen through a property on the stresses object, which
                        // has to be set before the query call that follows.
                        axStresses.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int ok3 = axStresses.GetEnvelopeSurfaceStresses(itemID, axResultCase.minMaxType.t, analysisType, axSurfaceStress, ref axRecord);
                        if (!(ok3 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok3), "Surface Stress",
                                     $"Surface #{itemID}: get envelope stresses has failed.", "");
                        break;

                    case AxisVM.EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        axSurfaceStress = (AxisVM.ESurfaceStress)axResultComponent;
                        int ok4 = axStresses.GetCriticalSurfaceStresses(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, axSurfaceStress, ref axRecord);
                        if (!(ok4 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok4), "Surface Stress",
                                     $"Surface #{itemID}: get stresses for critical combination has failed.", "");
                        break;
                }

                // A record still equal to a default-constructed one means nothing was filled in,
                // for example when the case type matches none of the four branches; nothing is
                // then stored.
                if (axRecord.Equals(new AxisVM.RSurfaceStresses())) // empty struct => no results
                    return;

                // fill dictionary of wrapper class
                bool ok5 = FillDictWithResults(axRecord);
            }

            public override bool FillDictWithResults(object record)
            {
                AxisVM.RSurfaceStresses axRecord;
                // Any object that is not an RSurfaceStresses is rejected with false and leaves the
                // instance unchanged.
                if (record is AxisVM.RSurfaceStresses)
                    axRecord = (AxisVM.RSurfaceStresses)record;
                else
                    return false;

                // A triangle has three contour points, which gives seven surface points: centre,
                // three corners and three midpoints. Any other count is handled as four corners
                // and nine points.
                bool is3node = axRecord.ContourPointCount == 3;
                int surfPtCount = is3node ? 7 : 9;

                // fill local lists
                surfPtResults.Add(axRecord.ssvtmbCenterPoint);
                surfPtResults.Add(axRecord.ssvtmbContourPoint1);
                surfPtResults.Add(axRecord.ssvtmbContourPoint2);
                surfPtResults.Add(axRecord.ssvtmbContourPoint3);
                surfPtResults.Add(axRecord.ssvtmbContourPoint4);
                surfPtResults.Add(axRecord.ssvtmbContourLineMidPoint1);
                surfPtResults.Add(axRecord.ssvtmbContourLineMidPoint2);
                surfPtResults.Add(axRecord.ssvtmbContourLineMidPoint3);
                surfPtResults.Add(axRecord.ssvtmbContourLineMidPoint4);

                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svCenterPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(AxisVM.ESurfaceVertexType.svContourLineMidPoint));

                // The centre has no node, so 0 holds its place; the point child's ToString relies
                // on this to print "Center point".
                idList.Add(0);
                idList.Add(axRecord.ContourPoint1Id);
                idList.Add(axRecord.ContourPoint2Id);
                idList.Add(axRecord.ContourPoint3Id);
                idList.Add(axRecord.ContourPoint4Id);
                // The record names contour lines rather than midpoints, so each line's midpoint
                // node ID is looked up through the cached axLines.
                idList.Add(axLines.get_MidPointId(axRecord.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(axRecord.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(axRecord.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(axRecord.ContourLine4Id));

                // Index 8 is removed before index 4 so that index 4 still points at the fourth
                // corner. Removing index 4 first would shift the fourth midpoint to index 7 and
                // leave only eight items, so RemoveAt(8) would then be out of range.
                if (is3node)
                {
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);

                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);

                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }

                // fill result list and fill local and recursively child class results
                FillSurfacePointList();

                // Children are created from idList, so child i lines up with vertexTypeList[i] and
                // surfPtResults[i]. Each child gets its vertex type before it is filled with that
                // point's stresses.
                for(int i = 0; i < surfPtCount; i++)
                {
                    AxResultStressSurfPoint children = axResultList[i] as AxResultStressSurfPoint;
                    children.vertexType = vertexTypeList[i];
                    children.FillDictWithResults(surfPtResults[i]);
                }

                return true;
            }

            /// <summary>
            /// Creates one surface point child per stored ID from the SurfPointStress prototype.
            /// The component is passed on only for envelope and critical cases; for load cases and
            /// combinations -1 is passed, so those children carry no component.
            /// </summary>
            private void FillSurfacePointList()
            {
                AxisVM.EResultType resultType = axResultCase.GetResultCaseType().t;

                // only for Env and Max load cases
                int resultComponentEnumID = 
                    (resultType == AxisVM.EResultType.rtEnvelope || resultType == AxisVM.EResultType.rtCritical) && axResultComponent != null ? 
                    (int)(AxisVM.ESurfaceStress)axResultComponent : -1;

                for (int i = 0; i < idList.Count; i++)
                {
                    AxResultStressSurfPoint storeVariable = (AxResultStressSurfPoint)ResultHandler.GetByKey("SurfPointStress")
                                                              .CreateNewInstance(idList[i], axResultCase, resultComponentEnumID);
                    axResultList.Add(storeVariable);
                }
            }

            /// <summary>
            /// Surfaces have no cross-section positions, so the call just reports success.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true; // has no sections
            }

            /// <summary>
            /// Finds the path to the extreme value among all points. Each child first reports its
            /// own extreme path; the child index is then prepended and the value is read back
            /// through GetResultComponentValue, so this surface's component is applied. MMT_MIN
            /// takes the smallest value and every other min/max type takes the largest, with ties
            /// going to the lowest child index. With no children, Min and Max throw, so results
            /// must be stored first.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<GH_Path> pathList = new List<GH_Path>();
                // lowest level results can be retreived only with recursion
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path extremePath = axResultList[i].GetExtremumPath();
                    pathList.Add(extremePath);
                }

                // lowest level results require results before in the tree structure
                List<double> allAxResults = new List<double>();
                for (int i = 0; i < pathList.Count; i++)
                {
                    GH_Path fullPath = new GH_Path(pathList[i]).PrependElement(i);
                    double axResult = GetResultComponentValue(fullPath);
                    allAxResults.Add(axResult);
                }

                // return full path according to max or min type
                bool areWeSearchingMin = axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN;
                int indexOfFoundResult = -1;

                if (areWeSearchingMin)
                {
                    double minValue = allAxResults.Min();
                    indexOfFoundResult = allAxResults.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxValue = allAxResults.Max();
                    indexOfFoundResult = allAxResults.FindIndex(x => x == maxValue);
                }

                // Example: child values 3.2, -5.1 and 7.0 with MMT_MIN give index 1, so the result
                // is child 1's own path with 1 put in front.
                GH_Path path = new GH_Path(pathList[indexOfFoundResult]).PrependElement(indexOfFoundResult);

                return path;
            }

            /// <summary>
            /// The first path index selects the child, and the rest of the path is passed down to
            /// it. This object's own component, when set, overrides the one passed in, so an
            /// envelope or critical result always reads the component it was queried for.
            /// </summary>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum component = axResultComponent == null ? resultComponent : axResultComponent;
                int[] indices = path.Indices;
                double value = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), component);

                return value;
            }

            /// <summary>
            /// Builds a copy of this surface, flagged as extreme, that holds only the branch along
            /// the path. The whole tree is cloned and its children dropped; the single child added
            /// back comes from the original child's own GetExtremeResultValue.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue extremeObject = Clone();
                extremeObject.isExtremeValue = true;
                extremeObject.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue resultValue = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());
                extremeObject.axResultList.Add(resultValue);

                return extremeObject;
            }

            /// <summary>
            /// Records which combination governs the stored result, reading only the first point
            /// and that point's first local result. On an object from GetExtremeResultValue, that
            /// single branch is the extreme one. Load cases and combinations take the case or
            /// combination name directly, while envelopes and critical results ask the API again
            /// for that one point and stress position.
            /// </summary>
            public override void StoreCombinationString(AxisVM.IAxisVMModel axModel, GH_Path path)
            {
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Surface Stress", $"Type of the result case could not be identified.", "");
                    return;
                }

                AxisVM.EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                int lcOrEnvID = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                AxisVM.RSurfaceStressValues axRecordValue = new AxisVM.RSurfaceStressValues();

                string strCombination = null;
                AxResultStressSurfPoint surfPt = axResultList[0] as AxResultStressSurfPoint;
                AxResultLocal axResultLoc = surfPt.axResultList[0] as AxResultLocal;
                // For a midpoint, the API expects the ID of the contour line it sits on, which is
                // found through get_LineByMidPoint; for centre and corner points, the stored node
                // ID is used as is.
                int surfPtID = surfPt.vertexType.t == AxisVM.ESurfaceVertexType.svContourLineMidPoint ? 
                               axLines.get_LineByMidPoint(surfPt.itemID) : 
                               surfPt.itemID;
                
                switch (resultType.t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        axResultLoc.extremeCombination = string.Copy(axResultCase.loadCaseName);
                        break;

                    case AxisVM.EResultType.rtLoadCombination:
                        axResultLoc.extremeCombination = string.Copy(axResultCase.loadCombName);
                        break;

                    case AxisVM.EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        AxisVM.ESurfaceStress axSurfaceStress = (AxisVM.ESurfaceStress)axResultComponent;
                        axStresses.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int ok3 = axStresses.GetEnvelopeSurfaceStress(itemID, surfPt.vertexType.t, surfPtID, axResultLoc.surfStressPos.t,
                                                                      axResultCase.minMaxType.t, analysisType, axSurfaceStress, 
                                                                      ref axRecordValue, ref strCombination);
                        if (!(ok3 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok3), "Surface Stress",
                                     $"Surface #{itemID}: get envelope stresses has failed.", "");
                        break;

                    case AxisVM.EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        axSurfaceStress = (AxisVM.ESurfaceStress)axResultComponent;
                        int ok4 = axStresses.GetCriticalSurfaceStress(itemID, surfPt.vertexType.t, surfPtID, axResultLoc.surfStressPos.t,
                                                                      axResultCase.minMaxType.t, axResultCase.combType.t, analysisType,
                                                                      axSurfaceStress, ref axRecordValue, ref strCombination);
                        if (!(ok4 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok4), "Surface Stress",
                                     $"Surface #{itemID}: get stresses for critical combination has failed.", "");
                        break;
                }

                // An empty or missing combination string from the API leaves any earlier name in
                // place rather than blanking it.
                if (strCombination != null && strCombination != "")
                {
                    axResultLoc.extremeCombination = strCombination;
                }
            }

            /// <summary>
            /// Surface headers are those of the first point, which already include the result case,
            /// surface and node columns.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Descriptions are taken from the first point, so stored results are needed before
            /// this call.
            /// </summary>
            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }

            /// <summary>
            /// Uses the same branch layout as the point level: the case label goes into the parent
            /// branch once, the surface ID into this branch, and each point one index deeper, where
            /// the point repeats the pattern for its local results.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                GH_Path ghp = path.CullElement();

                if (!ghs.PathExists(ghp) || ghs.get_Branch(ghp).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), ghp);

                ghs.Append(new GH_Number(itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path ghpAppended = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, ghpAppended, false);
                }

                return ghs;
            }

            #region Clone, ToString

            /// <summary>
            /// Copies the point lists and shares the cached AxisVM references; vertex types and
            /// child results are cloned, and a null vertex type stays null.
            /// </summary>
            public override AxResultValue Clone()
            {
                // When there is no component, -1 is passed, so the clone receives null too.
                int resultComponentID = axResultComponent == null ? -1 : (int)(AxisVM.ESurfaceStress)axResultComponent;
                AxResultStressSurface result = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentID) as AxResultStressSurface;

                result.isExtremeValue = isExtremeValue;

                // ConvertAll with an identity selector gives the copy its own list, so adding to
                // or trimming one instance's lists leaves the other's unchanged.
                result.surfPtResults = surfPtResults.ConvertAll(x => x);
                result.vertexTypeList = vertexTypeList.ConvertAll(x => x?.Clone());
                result.idList = idList.ConvertAll(x => x);

                result.axLines = axLines;
                result.axSurfaces = axSurfaces;
                result.axSurface = axSurface;

                result.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return result;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Heads the text with the item type, ID and interface, then adds each point's
                // block; every child must be an AxResultStressSurfPoint for the foreach cast to
                // succeed.
                sb.Append($"{itemType} #{itemID}, {resultInterface} \n\n");

                foreach (AxResultStressSurfPoint axRSSPt in axResultList)
                    sb.Append(axRSSPt.ToString()).Append("\n");

                return sb.ToString();
            }

            #endregion

            #endregion
        }

        #endregion

        #region Member Stresses

        public partial class AxResultStressMember : AxResultValue
        {
            #region Fields and Properties

            public override string Key
            {
                get { return "MemberStress"; }
            }

            /// <summary>
            /// Total number of sections over all lines of the member for the analysis type; it
            /// sizes the arrays passed to the stress queries.
            /// </summary>
            private int sectionCount = 0;
            /// <summary>
            /// Filled by axMember.GetLines with the IDs of the lines that make up the member.
            /// </summary>
            private Array lineIDs = null;

            /// <summary>
            /// Written to the stresses object before envelope and critical queries; it stays false
            /// unless a caller sets this field.
            /// </summary>
            public AxisVM.ELongBoolean independentStressPt = AxisVM.ELongBoolean.lbFalse;
            /// <summary>
            /// Parallel lists: entry i holds a line ID and that line's section count.
            /// FillDictWithResults and FillSectionPosXList use the counts to cut the member-wide
            /// arrays into per-line pieces.
            /// </summary>
            public List<int> lineIDList = new List<int>();
            public List<int> lineSectionCountList = new List<int>();
            /// <summary>
            /// Set from the member in StoreResults, or from the first record in FillDictWithResults
            /// when still null, and handed to every line child.
            /// </summary>
            public ENUM_LineType lineType = null;

            // for truss normal stress calculation
            private int trussID = 0;
            /// <summary>
            /// Cached by StoreResults; FillDictWithResults reads the member name through axMembers
            /// for truss members.
            /// </summary>
            public AxisVM.IAxisVMMembers axMembers = null;
            public AxisVM.IAxisVMMember axMember = null;

            #endregion


            #region Constructors

            /// <summary>
            /// Marks the instance as a stress result on a member, with ELineStress as the enum its
            /// component is cast from.
            /// </summary>
            public AxResultStressMember()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itMember;

                axAPIResultEnumType = typeof(AxisVM.ELineStress);
            }

            #endregion


            #region Methods

            /// <summary>
            /// As for surfaces, a negative component ID gives a null component.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultStressMember
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponentEnumID >= 0 ? (Enum)(AxisVM.ELineStress)resultComponentEnumID : null
                };
            }

            /// <summary>
            /// Fetches stresses for all sections of a member and splits them among the member's
            /// lines. Only truss, beam and rib members are accepted; any other type is logged and
            /// stops the method. Line IDs and their section counts are gathered before the query,
            /// because the fill methods need them to split the flat result arrays.
            /// </summary>
            public override void StoreResults(AxisVM.IAxisVMModel axModel)
            {
                axMembers = axModel.Members;
                axMember = axMembers[itemID];

                AxisVM.IAxisVMLines axLines = axModel.Lines;

                AxisVM.ELineType lineType = axMember.MemberType;
                this.lineType = new ENUM_LineType(lineType);
                switch (lineType)
                {
                    case AxisVM.ELineType.LT_TRUSS:
                    case AxisVM.ELineType.LT_BEAM:
                    case AxisVM.ELineType.LT_RIB:
                        break;

                    default:
                        AddError(null, "Member Stress", $"Invalid line type '{CamelCaseStringTools.GetWordWithoutPrefix(lineType)}'" +
                            $" at Member #{itemID}. (Valid types: truss, beam, rib.)", "");
                        return;
                }


                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Member Stress", $"Type of the result case could not be identified.", "");
                    return;
                }

                AxisVM.EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                int lcOrEnvID = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                // Section counts are read per line for the same analysis type used in the query;
                // the later split relies on their sum matching the length of the returned arrays.
                axMember.GetLines(ref lineIDs);
                foreach (int lineID in lineIDs)
                {
                    lineIDList.Add(lineID);
                    lineSectionCountList.Add(((AxisVM.IAxisVMLine)axLines[lineID]).get_SectionCount(analysisType));
                }

                sectionCount = axMember.get_SectionsCount(analysisType); // all sections of member (lines)

                // Both arrays are sized to the member's total section count and passed by ref to
                // whichever query runs.
                Array axRecord = new AxisVM.RLineStressValues[sectionCount];
                Array sectionPositionsXVentilation = new double[sectionCount];

                switch (resultType.t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        int ok1 = axStresses.GetMemberStressesByLoadCaseId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axRecord, ref sectionPositionsXVentilation);
                        if(!(ok1 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok1), "Member Stress",
                                     $"Line #{itemID}: get stresses by load case ID has failed.", "");
                        break;

                    case AxisVM.EResultType.rtLoadCombination:
                        int ok2 = axStresses.GetMemberStressesByLoadCombinationId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axRecord, ref sectionPositionsXVentilation);
                        if (!(ok2 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok2), "Member Stress",
                                     $"Line #{itemID}: get stresses by load combination ID has failed.", "");
                        break;

                    case AxisVM.EResultType.rtEnvelope:
                        // Envelope and critical results need a component; without one, the method
                        // returns with nothing stored.
                        if (axResultComponent == null) return;
                        AxisVM.ELineStress axLineStress = (AxisVM.ELineStress)axResultComponent;
                        // Unlike the surface query, the member envelope query takes the envelope
                        // UID as an argument, while the independent stress point flag is set as a
                        // property beforehand.
                        axStresses.IndependentStressPoints = independentStressPt;
                        int ok3 = axStresses.GetEnvelopeMemberStresses(itemID, axResultCase.lcOrEnvUID,
                                                                               axResultCase.minMaxType.t,
                                                                               analysisType, axLineStress,
                                                                               ref axRecord, ref sectionPositionsXVentilation);
                        if (!(ok3 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok3), "Member Stress",
                                     $"Line #{itemID}: get envelope stresses has failed.", "");
                        break;

                    case AxisVM.EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        axLineStress = (AxisVM.ELineStress)axResultComponent;
                        axStresses.IndependentStressPoints = independentStressPt;
                        int ok4 = axStresses.GetCriticalMemberStresses(itemID, axResultCase.minMaxType.t, axResultCase.combType.t,
                                                                               analysisType, axLineStress,
                                                                               ref axRecord, ref sectionPositionsXVentilation);
                        if (!(ok4 > 0))
                            AddError(Converter.GetErrorEnumMember<AxisVM.EStressesError>(ok4), "Member Stress",
                                     $"Line #{itemID}: get stresses for critical combination has failed.", "");
                        break;
                }

                // Both arrays are required, since the stress values and their section positions
                // are split among lines by the same counts.
                if (axRecord == null || sectionPositionsXVentilation == null) // no results
                    return;

                // fill dictionary of wrapper class
                bool ok5 = FillDictWithResults(axRecord);
                bool ok6 = FillSectionPosXList(sectionPositionsXVentilation);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                // Line children are created before the type check, so they exist even when false
                // is returned.
                FillLineResultList();

                int resultIndex = 0;
                int sectionIndex = 0;
                List<AxisVM.RLineStressValues> axRecordList = new List<AxisVM.RLineStressValues>(); // temporary routed results storing

                if (!(recordArray is Array axRecordArray))
                    return false;

                // just check the LineType of the first record; it shouldn't change throughout this dictionary
                bool was1stRecordHandled = false;

                foreach (AxisVM.RLineStressValues axRecord in axRecordArray)
                {
                    if (!was1stRecordHandled)
                    {
                        // lineType is normally already set by StoreResults; the first record
                        // supplies it only when it is still null.
                        if (lineType == null)
                            lineType = new ENUM_LineType(axRecord.lsvLineType);

                        if(axMembers != null && axRecord.lsvLineType == AxisVM.ELineType.LT_TRUSS)
                            trussID = int.TryParse(axMembers[itemID].Name, out int parsedTrussID) ? parsedTrussID : itemID;

                        was1stRecordHandled = true;
                    }

                    // pass section results to the appropriate line result
                    if (sectionIndex < lineSectionCountList[resultIndex])
                    {
                        axRecordList.Add(axRecord);
                        sectionIndex++;
                    }

                    // This test runs after the add, so a batch closes on the same record that
                    // reaches the line's count.
                    if(sectionIndex == lineSectionCountList[resultIndex])
                    {
                        // this fills recursively
                        axResultList[resultIndex].FillDictWithResults(axRecordList.ToArray());
                        resultIndex++;

                        sectionIndex = 0;
                        axRecordList.Clear();
                    }
                }

                return true;
            }

            /// <summary>
            /// Creates one AxResultStressLine per line ID from the LineStress prototype, passing
            /// the component only for envelope and critical cases, and gives each child this
            /// member's lineType object.
            /// </summary>
            private void FillLineResultList()
            {
                AxisVM.EResultType resultType = axResultCase.GetResultCaseType().t;

                // only for Env and Max load cases
                int resultComponentEnumID = 
                    (resultType == AxisVM.EResultType.rtEnvelope || resultType == AxisVM.EResultType.rtCritical) && axResultComponent != null ? 
                    (int)(AxisVM.ELineStress)axResultComponent : -1;

                for(int i = 0; i < lineIDList.Count; i++)
                {
                    AxResultStressLine storeVariable = (AxResultStressLine)ResultHandler.GetByKey("LineStress")
                                                       .CreateNewInstance(lineIDList[i], axResultCase, resultComponentEnumID);
                    storeVariable.lineType = lineType;
                    axResultList.Add(storeVariable);
                }
            }

            /// <summary>
            /// Splits section positions among lines with the same counting as FillDictWithResults,
            /// so position j of each line matches stress record j of that line.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                int resultIndex = 0;
                int sectionIndex = 0;

                // temporary routed results storing
                List<double> sectionPosXList = new List<double>();

                foreach (double posX in posXArray)
                {
                    // pass section results to the appropriate line result
                    if (sectionIndex < lineSectionCountList[resultIndex])
                    {
                        sectionPosXList.Add(posX);
                        sectionIndex++;
                    }

                    if (sectionIndex == lineSectionCountList[resultIndex])
                    {
                        // this fills recursively
                        AxResultStressLine children = axResultList[resultIndex] as AxResultStressLine;
                        children.FillSectionPosXList(sectionPosXList.ToArray());
                        resultIndex++;

                        sectionIndex = 0;
                        sectionPosXList.Clear();
                    }
                }

                return true;
            }

            /// <summary>
            /// Runs the same search as on surfaces: each line reports its extreme path, and values
            /// are compared after prepending the line index. MMT_MIN picks the lowest value and
            /// other types the highest, with ties going to the first line.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<GH_Path> pathList = new List<GH_Path>();
                // lowest level results can be retreived only with recursion
                for(int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path extremePath = axResultList[i].GetExtremumPath();
                    pathList.Add(extremePath);
                }

                // lowest level results require results before in the tree structure
                List<double> allAxResults = new List<double>();
                for(int i = 0; i < pathList.Count; i++)
                {
                    GH_Path fullPath = new GH_Path(pathList[i]).PrependElement(i);
                    double axResult = GetResultComponentValue(fullPath);
                    allAxResults.Add(axResult);
                }

                // return full path according to max or min type
                bool areWeSearchingMin = axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN;
                int indexOfFoundResult = -1;

                if (areWeSearchingMin)
                {
                    double minValue = allAxResults.Min();
                    indexOfFoundResult = allAxResults.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxValue = allAxResults.Max();
                    indexOfFoundResult = allAxResults.FindIndex(x => x == maxValue);
                }

                GH_Path path = new GH_Path(pathList[indexOfFoundResult]).PrependElement(indexOfFoundResult);

                return path;
            }

            /// <summary>
            /// The first index picks the line, and this member's own component overrides the one
            /// passed in.
            /// </summary>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum component = axResultComponent == null ? resultComponent : axResultComponent;
                int[] indices = path.Indices;
                double value = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), component);

                return value;
            }

            /// <summary>
            /// Returns a copy flagged as extreme that keeps only the line on the path, itself
            /// reduced to its extreme branch.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue extremeObject = Clone();
                extremeObject.isExtremeValue = true;
                extremeObject.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue resultValue = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());
                extremeObject.axResultList.Add(resultValue);

                return extremeObject;
            }

            /// <summary>
            /// Passes the rest of the path to the first line; on an object from
            /// GetExtremeResultValue, that only line is the extreme one.
            /// </summary>
            public override void StoreCombinationString(AxisVM.IAxisVMModel axModel, GH_Path path)
            {
                axResultList[0].StoreCombinationString(axModel, path.CullFirstElement());
            }

            /// <summary>
            /// Headers and descriptions come from the first line child.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                return axResultList[0].GetColumnHeaders(itemType);
            }

            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }
            #endregion
        }

        #endregion
    }
}
