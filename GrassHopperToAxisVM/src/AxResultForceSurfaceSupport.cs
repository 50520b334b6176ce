using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;


using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Surface Support Force

        /// <summary>
        /// Result of surface support force in Grasshopper structure.
        /// </summary>
        public partial class AxResultForceSurfaceSupport : AxResultValue
        {
            /// <summary>
            /// Dictionary storage key.
            /// </summary>
            public override string Key { get { return "SurfaceSupportForce"; } }

            // api: axResultCase - combination

            #region Public fields

            List<RSurfaceSupportForceValues> surfPtResults = new List<RSurfaceSupportForceValues>();
            /// <summary>
            /// The three lists run in parallel: index i gives a point's force values, vertex type
            /// and node ID.
            /// </summary>
            List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            List<int> idList = new List<int>();

            /// <summary>Surface ID, on which the current surface support is located.</summary> 
            public int surfaceID = -1;

            /// <summary>AxisVM API surface support collection object</summary>
            public IAxisVMSurfaceSupports axSurfaceSupports = null;
            /// <summary>The AxisVM API surface support object.</summary> 
            public IAxisVMSurfaceSupport axSurfaceSupport = null;
            /// <summary>AxisVM API line objects</summary>
            public IAxisVMLines axLines = null;
            #endregion


            /// <summary>
            /// Parameterless public constructor initializes the isntance with the necessary property definitions: axResultInterface, itemType, axAPIResultEnumType, axResultComponent, resCompDesciptions
            /// </summary>
            public AxResultForceSurfaceSupport()
            {
                // resCompDesciptions gives the text shown for each of the three support force
                // components.
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itSurfaceSupport;
                axAPIResultEnumType = typeof(ESurfaceSupportForce);
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    { ESurfaceSupportForce.ssfRx, "Support force in local x axis [kN/m2]" },
                    { ESurfaceSupportForce.ssfRy, "Support force in local y axis [kN/m2]" },
                    { ESurfaceSupportForce.ssfRz, "Support force in local z axis [kN/m2]" },
                };
            }

            /// <summary>
            /// Creates a new instance of this very same object within the ResultHandler class. View the private method defaultInstances.
            /// Pointer member to the current object c-t-or method.
            /// </summary>
            /// <param name="axResultComponentEnum">The AxisVM API enum ESurfaceSupportForce as int that we want to provide in the ENUM_Component object.</param>
            /// <returns>Same type of instantiated constructor object.</returns>
            /// <example>
            /// <code>
            /// AxResultValue goo.Value.CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID);
            /// </code>
            /// </example>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum axResultEnum;
                // Negative means no component; any other value is cast to ESurfaceSupportForce
                // unchecked.
                if (resultComponentEnumID < 0) axResultEnum = null;
                else axResultEnum = (ESurfaceSupportForce)resultComponentEnumID; // casting to enum if there is a real enum ID
                return new AxResultForceSurfaceSupport { itemID = itemID, axResultCase = axResultCase, axResultComponent = axResultEnum };
            }

            /// <summary>
            /// Stores structural force result of the single specified surface support in the API object. All results of the
            /// same case will be stored in the same AxResultCase object.
            /// </summary>
            /// <param name="axModel">The AxisVM API model object</param>
            /// <example>
            /// <code>
            /// string key = goo_srfSupport.Value.Key;
            /// goo_srfSupport.Value.StoreResults(axModels);
            /// </code>
            /// </example>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaceSupports = axModel.SurfaceSupports;
                // The support object is cached here; FillDictWithResults uses it to find the
                // surface ID and falls back to the collection.
                axSurfaceSupport = axSurfaceSupports[itemID];

                //Results and force results
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                //Query the load case/load combination/envelope
                ENUM_ResultType axResultCaseType = axResultCase.GetResultCaseType();
                if (axResultCaseType is null)
                {
                    AddError(null, "Surface Support Force", "Type of the result case could not be identified.", "");
                    return;
                }

                //Analysis type
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                //LoadCase/LoadCombination/Envelope ID
                int lcOrEnvID = axResultCase.lcOrEnvID;

                //ShapeOrStageOrTime
                int shapeOrStageOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                //Results
                RSurfaceSupportForces axRSSFValues = new RSurfaceSupportForces();

                ESurfaceSupportForce ssForce;
                switch (axResultCaseType.t)
                {
                    //LoadCase
                    case EResultType.rtLoadCase:
                        int lcResult = axForces.GetSurfaceSupportForcesByLoadCaseId(itemID, lcOrEnvID, shapeOrStageOrTime, analysisType, ref axRSSFValues);
                        if (lcResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcResult), "Surface Support Force", $"Surface support #{itemID}: get forces by load case ID has failed.");
                        break;

                    //LoadCombination
                    case EResultType.rtLoadCombination:
                        int lcombResult = axForces.GetSurfaceSupportForcesByLoadCombinationId(itemID, lcOrEnvID, shapeOrStageOrTime, analysisType, ref axRSSFValues);
                        if (lcombResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcombResult), "Surface Support Force", $"Surface support #{itemID}: get forces by load combination ID has failed.");
                        break;

                    //Envelope
                    case EResultType.rtEnvelope:
                        if (axResultComponent is null) return;
                        ssForce = (ESurfaceSupportForce)axResultComponent;
                        // The envelope is selected through EnvelopeUID, which must be set before
                        // the query.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                        int envResult = axForces.GetEnvelopeSurfaceSupportForces(itemID, axResultCase.minMaxType.t, analysisType, ssForce, ref axRSSFValues);
                        if (envResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(envResult), "Surface Support Force", $"Surface support #{itemID}: get envelope forces has failed.");
                        break;

                    //Critical combintion
                    case EResultType.rtCritical:
                        if (axResultComponent is null) return;
                        ssForce = (ESurfaceSupportForce)axResultComponent;

                        int criticalResult = axForces.GetCriticalSurfaceSupportForces(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, ssForce, ref axRSSFValues);
                        if (criticalResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(criticalResult), "Surface Support Force", $"Surface support #{itemID}: get forces for critical combination has failed.");
                        break;
                }

                // An all-default record is taken as no data and skipped; a real result equal to
                // the default would be dropped too.
                if (axRSSFValues.Equals(default(RSurfaceSupportForces))) return;

                // storing the results in the dictionary
                FillDictWithResults(axRSSFValues);
            }

            /// <summary>
            /// Stores the results in the result dictionary using the enum type as key. Results are exploded step by step into the dictionary.
            /// The first element in the dictionary contains the surface support's ID.
            /// </summary>
            /// <param name="record">The raw record from AxisVM API: a RSurfaceSupportForces struct.</param>
            /// <example>
            /// <code>
            /// string key = goo_srfSupport.Value.Key;
            /// goo_srfSupport.Value.StoreResults(axModels);
            /// 
            /// //fill the result list of values
            /// goo_srfSupport.Value.FillDictWithResults(axSF);
            /// </code>
            /// </example>
            public override bool FillDictWithResults(object record)
            {
                if (!(record is RSurfaceSupportForces axRSSFValues)) return false;

                // Three contour points mean a triangular support: 7 points (centre, 3 corners, 3
                // edge midpoints) instead of 9.
                bool isSwapped = axRSSFValues.ContourPointCount == 3;
                int forceResultCount = (isSwapped) ? 7 : 9;

                // stuff the different result parts inside the list
                surfPtResults.Add(axRSSFValues.ssfvCenterPoint);
                surfPtResults.Add(axRSSFValues.ssfvContourPoint1);
                surfPtResults.Add(axRSSFValues.ssfvContourPoint2);
                surfPtResults.Add(axRSSFValues.ssfvContourPoint3);
                surfPtResults.Add(axRSSFValues.ssfvContourPoint4);
                surfPtResults.Add(axRSSFValues.ssfvContourLineMidPoint1);
                surfPtResults.Add(axRSSFValues.ssfvContourLineMidPoint2);
                surfPtResults.Add(axRSSFValues.ssfvContourLineMidPoint3);
                surfPtResults.Add(axRSSFValues.ssfvContourLineMidPoint4);

                // vertex type list
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svCenterPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));

                // The centre point has no node, so 0 fills its ID slot to keep the lists aligned.
                idList.Add(0);
                idList.Add(axRSSFValues.ContourPoint1Id);
                idList.Add(axRSSFValues.ContourPoint2Id);
                idList.Add(axRSSFValues.ContourPoint3Id);
                idList.Add(axRSSFValues.ContourPoint4Id);
                // Contour lines are turned into their midpoint node IDs so that every entry holds
                // a node ID.
                idList.Add(axLines.get_MidPointId(axRSSFValues.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(axRSSFValues.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(axRSSFValues.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(axRSSFValues.ContourLine4Id));

                // Triangular support: drop the fourth contour point and the fourth contour line midpoint
                if (isSwapped)
                {
                    // Index 8 is removed before 4 so that removing 4 doesn't shift index 8; the
                    // result is centre, corners 1-3, midpoints 1-3.
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);
                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);
                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }

                // The surface ID is looked up only once; -1 marks it as not yet known.
                if (surfaceID < 0)
                {
                    surfaceID = (axSurfaceSupport is null) ?
                        axSurfaceSupports[itemID].SurfaceId :
                        axSurfaceSupport.SurfaceId;
                }

                //result component for envelope and critical combination
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;
                int forceType = ((resultCaseType == EResultType.rtEnvelope || resultCaseType == EResultType.rtCritical) && axResultComponent != null) ?
                    (int)((ESurfaceSupportForce)axResultComponent) : -1;

                // fill the result list of values

                for (int i = 0; i < forceResultCount; i++)
                {
                    AxResultLocal axResultLocal = new AxResultLocal(this);
                    // For non-envelope cases forceType is -1, cast to an enum value with no named
                    // member.
                    axResultLocal.axResultComponent = (ESurfaceSupportForce)forceType;
                    axResultLocal.vertexType = vertexTypeList[i];
                    // itemID on the local result holds a node ID (corner or midpoint), not the
                    // support ID.
                    axResultLocal.itemID = idList[i];

                    RSurfaceSupportForceValues forceValues = surfPtResults[i];

                    axResultLocal.resultValues.Add(ESurfaceSupportForce.ssfRx, forceValues.Rx);
                    axResultLocal.resultValues.Add(ESurfaceSupportForce.ssfRy, forceValues.Ry);
                    axResultLocal.resultValues.Add(ESurfaceSupportForce.ssfRz, forceValues.Rz);

                    axResultList.Add(axResultLocal);
                }
                return true;
            }

            /// <summary>
            /// Not implemented. There are no section positions along the axes of surfaces.
            /// </summary>
            /// <param name="posXArray">Not used.</param>
            /// <returns>Always true.</returns>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Gets the Grasshopper path to the element in the data tree structure that represents the minimum extreme value for the query.
            /// </summary>
            /// <returns>Point to the minimum extermum path to the raw data in a GH DataTree structure.</returns>
            /// <example>
            /// <code>
            /// GH_Path goo.Value.GetExtremumPath()
            /// </code>
            /// </example>
            public override GH_Path GetExtremumPath()
            {
                // Get all result values and find the min max stuff accordingly ...

                List<double> resultList = new List<double>();

                // Each vertex entry is read by its list index, so the result index equals the path
                // index.
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double val = GetResultComponentValue(new GH_Path(i));
                    resultList.Add(val);
                }

                // Any min/max type other than mmtMin is treated as max.
                bool isMin = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int minMaxPath = -1; // Wrong path to show if something went wrong ...
                if (isMin)
                {
                    // Min and Max throw on an empty list, so this needs stored results; FindIndex
                    // returns the first match when values tie.
                    double min = resultList.Min();
                    minMaxPath = resultList.FindIndex(x => x == min);
                }
                else
                {
                    double max = resultList.Max();
                    minMaxPath = resultList.FindIndex(x => x == max);

                }
                return new GH_Path(minMaxPath);
            }

            /// <summary>
            /// Gets the result value of the query parameters as returned by the parametrized constructor: itemID, axResultCase, axResultEnumID.
            /// If the outer object does not define the result component (axResultComponent) within all results for the Grasshopper path, then
            /// the resultComponent argument will be used.
            /// </summary>
            /// <param name="path">The Grasshopper path for the percific result component value. It is more specific than the current object definition in this meaning.</param>
            /// <param name="resultComponent">Optional ESurfaceSupportForce enum type, is the component is not explitely defined in the outer object definition.</param>
            /// <returns>Double precission result component value for the specific surface support ID and result case.</returns>
            /// <example>
            /// <code>
            /// double doubleVal = goo_srfSupport.Value.GetResultComponentValue(path, ESurfaceSupportForce.ssfRx);
            /// </code>
            /// </example>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The first path index selects the vertex entry, and the rest of the path goes to
                // that entry.
                int[] branch = path.Indices;

                //Resolve result component
                Enum rc = (axResultComponent is null) ? resultComponent : axResultComponent;
                double val = axResultList[branch[0]].GetResultComponentValue(path.CullFirstElement(), rc);
                return val;
            }

            /// <summary>
            /// Gets the extreme result AxResultValue object for the specified query parameters as returned by the parametrized constructor: itemID, axResultCase, axResultComponent.
            /// </summary>
            /// <param name="path">The Grasshopper path for the percific result component value. It is more specific than the current object definition in this meaning.</param>
            /// <returns>Cloned AxResultValue object with one single AxResultLocal item in the list with the extreme result value for the specific specified surface support ID and result case.
            /// The flag "isExtremeValue" is set to <c>true</c>.
            /// </returns>
            /// <example>
            /// <code>
            /// double extremeDouble = goo_srfSupport.Value.GetExtremeResultValue(path).GetResultComponentValue(path, axResultComponent);
            /// </code>
            /// </example>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axValue = Clone();
                axValue.isExtremeValue = true;
                axValue.axResultList.Clear();

                int[] branch = path.Indices;
                // A path without indices, or one beyond the list, throws here.
                AxResultValue axLocalClone = axResultList[branch[0]].GetExtremeResultValue(path.CullFirstElement());

                axValue.axResultList.Add(axLocalClone);
                return axValue;
            }

            /// <summary>
            /// Fills the local extemeCombination variable of the AxResultLocal object with the name of the respective combination comming from the API.
            /// If the API do not give back the combination name, then the name of the result case is that goes to this variable.
            /// </summary>
            /// <param name="axModel">The axis vm model object.</param>
            /// <param name="path">The Grasshopper data path object to select the specific item or element (AxResultValue objects) of the entire structure.</param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                //Results and force results
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                //Query the load case/load combination/envelope
                ENUM_ResultType axResultCaseType = axResultCase.GetResultCaseType();
                if (axResultCaseType is null)
                {
                    AddError(null, "Surface Support Force", "Type of the result case could not be identified.", "");
                    return;
                }

                //Analysis type
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                //LoadCase/LoadCombination/Envelope ID
                int lcOrEnvID = axResultCase.lcOrEnvID;

                //ShapeOrStageOrTime
                int shapeOrStageOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                //Results
                RSurfaceSupportForceValues axRSSFPValues = new RSurfaceSupportForceValues();
                string tmpComb = null;
                // Only the first vertex entry is looked up, so on an extreme-value clone this is
                // the single extreme point.
                AxResultLocal axResultLocal = axResultList[0] as AxResultLocal;
                int vertexID = axResultLocal.itemID;
                // Midpoint entries store a node ID, but the API query wants the line, so it is
                // mapped back; other vertex types pass the node ID as is.
                int lineID = (axResultLocal.vertexType.t == ESurfaceVertexType.svContourLineMidPoint) ? axLines.get_LineByMidPoint(vertexID) : vertexID;

                ESurfaceSupportForce ssForce;
                switch (axResultCaseType.t)
                {
                    //LoadCase
                    case EResultType.rtLoadCase:
                        tmpComb = String.Copy(axResultCase.loadCaseName);
                        break;
                    //LoadCombination
                    case EResultType.rtLoadCombination:
                        tmpComb = String.Copy(axResultCase.loadCombName);
                        break;
                    //Envelope
                    case EResultType.rtEnvelope:
                        if (axResultComponent is null) return;
                        ssForce = (ESurfaceSupportForce)axResultComponent;
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                        // Unlike StoreResults this is the per-vertex API call, returning the
                        // combination name for that one vertex.
                        int envResult = axForces.GetEnvelopeSurfaceSupportForce(itemID, axResultLocal.vertexType.t, lineID, axResultCase.minMaxType.t, analysisType, ssForce, ref axRSSFPValues, ref tmpComb);
                        if (envResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(envResult), "Surface Support Force", $"Surface support #{itemID}: get envelope forces has failed.");
                        break;
                    //Critical combintion
                    case EResultType.rtCritical:
                        if (axResultComponent is null) return;
                        ssForce = (ESurfaceSupportForce)axResultComponent;

                        int criticalResult = axForces.GetCriticalSurfaceSupportForce(itemID, axResultLocal.vertexType.t, lineID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, ssForce, ref axRSSFPValues, ref tmpComb);
                        if (criticalResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(criticalResult), "Surface Support Force", $"Surface support #{itemID}: get forces for critical combination has failed.");
                        break;
                }
                //Storing the extreme combination string in the appropriate variable
                axResultLocal.extremeCombination = tmpComb;
            }

            /// <summary>
            /// Returns the column headers of the full line result only. (This size cannot be changed in the calculation.) The rest of the elements are provided by the base result class.
            /// The description of the first axis (sectionPosX) is overwritten by the number of sections. In this case of the shell line force this equals to 2.
            /// </summary>
            /// <param name="itemType">The item type of the output from the Structs.ENUM_ItemType list.</param>
            /// <returns>List of strings. The length of the list is 10 by thsi one.</returns>
            /// <example>
            /// <code>
            /// List"string" copyColumnHeaders = goo.Value.GetColumnHeaders(itemType);
            /// </code>
            /// </example>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();

                // The four support-specific headers come before the per-vertex headers from the
                // first local result.
                List<string> surfaceSupportForceHeaders = new List<string> { "ResultCase", "SurfaceSupportID", "SurfaceID", "NodeID" };
                surfaceSupportForceHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType));

                return surfaceSupportForceHeaders;
            }
        }

        #endregion
    }
}
