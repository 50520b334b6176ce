/*
 * Builds reinforced-concrete surface results from the AxisVM COM API and turns them into
 * Grasshopper data trees. The all-surface calculated-reinforcement result gets one record array
 * covering every surface in a single API call. It then creates one per-surface child for each
 * record through the factory registered under the key "CalculatedReinforcement", and hands each
 * child the shared line and surface collections and its combination string. The shear-resistance
 * result reads one surface's record and expands it into up to nine point results: the center, the
 * contour points and the contour-line midpoints. Conversion, cloning, extremum search and text
 * output then work through axResultList, so StoreResults has to fill that list first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultRCAllCalcCrackWidth : AxResultValue
        {
            /// <summary>
            /// Writes each child under the given path extended by the child's index, so with path
            /// {0;2} child 1 goes to {0;2;1}. With no children it returns a new empty structure
            /// instead of the ghs that was passed in.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();


                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path newPath = path.AppendElement(i);
                    var axRes = axResultList[i];
                    axRes.ConvertToGHStructure(itemType, ghs, newPath);
                }

                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component becomes cwAsx here, not -1, so the clone always gets a concrete
                // crack-width component even when this instance has none.
                int resultCompEnumID = (int)((axResultComponent == null) ? GHAxCrackWidth.cwAsx : (GHAxCrackWidth)axResultComponent);

                AxResultRCAllCalcCrackWidth clone = CreateNewInstance(this.itemID, this.axResultCase.Clone(), resultCompEnumID) as AxResultRCAllCalcCrackWidth;
                clone.isExtremeValue = this.isExtremeValue;
                // The line and surface collections are shared by reference with the clone, while
                // the children and combination strings below are copied into the clone's own
                // lists.
                clone.axLines = this.axLines;
                clone.axSurfaces = this.axSurfaces;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                clone.combinationList.AddRange(combinationList.ConvertAll(x => (x == null) ? null : string.Copy(x)));

                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Writes a one-line header naming the item type and result interface, then the
                // text of each child.
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));

                // Each child is cast to AxResultRCCalcCrackWidth by the foreach, so a child of any
                // other type throws InvalidCastException.
                foreach (AxResultRCCalcCrackWidth item in axResultList)
                    sb.Append(item.ToString()).Append("\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Calculated reinforcement for all surfaces from one API call, stored as one
        /// AxResultRCCalcReinf child per surface record.
        /// </summary>
        public class AxResultRCAllCalcReinf : AxResultValue
        {
            public override string Key
            {
                get { return "AllCalculatedReinforcement"; }
            }

            /// <summary>
            /// Holds one combination string per surface record, in the same order as the records,
            /// so FillDictWithResults can pair them by index.
            /// </summary>
            public List<string> combinationList = new List<string>();
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;

            /// <summary>
            /// Sets the surface item type and the calculated-reinforcement interface that this
            /// result reports.
            /// </summary>
            public AxResultRCAllCalcReinf()
            {
                this.resultInterface.t = GHAxResultInterface.rtCalculatedReinforcement;
                this.itemType.t = GHAxItemType.itSurface;
                this.axAPIResultEnumType = typeof(GHAxReinforcementValues);
            }

            /// <summary>
            /// A negative component id gives a null component; for example -1, which Clone uses for
            /// a null component, creates an instance with no component.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumVal = (resultComponentEnumID < 0)
                    ? null
                    : (Enum)(EReinforcement)resultComponentEnumID;

                return new AxResultRCAllCalcReinf
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumVal,
                };
            }

            /// <summary>
            /// Fetches every surface's calculated reinforcement for the stored result case and
            /// builds the per-surface children; any failure records an error and returns with the
            /// child list left empty.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                // The collections are stored first because FillDictWithResults passes them on to
                // every child it creates.
                this.axLines = axModel.Lines;
                this.axSurfaces = axModel.Surfaces;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMCalculatedReinforcement axCalcRf = axResults.CalculatedReinforcement;
                ENUM_ResultType resType = axResultCase.GetResultCaseType();
                if (resType == null)
                {
                    this.AddError(null, "Calculated Reinforcement", "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType anType = this.axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level, shape or time index of zero or less becomes 1; for example 0 gives 1,
                // and 3 stays 3.
                int lvOrTh = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                // Both arrays are sized to the surface count and passed by ref, so the API call
                // may replace them with arrays of its own.
                int surfCount = axSurfaces.Count;
                Array recordArray = new int[surfCount];
                Array combinationArray = new string[surfCount];

                int errorCode;
                EReinforcement rfResCompAsx;
                switch (resType.t)
                {

                    case EResultType.rtLoadCase:
                        errorCode = axCalcRf.GetAllCalculatedReinforcementsByLoadCaseId(lcOrEnvID, lvOrTh, anType, ref recordArray, ref combinationArray);
                        // A return code of zero or less counts as failure and is mapped to an
                        // ECalculatedReinforcementError member for the error message.
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<ECalculatedReinforcementError>(errorCode),
                            "Calculated Reinforcement", "Get all calculated reinforcements by load case ID has failed.", "");
                        if (errorCode <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        errorCode = axCalcRf.GetAllCalculatedReinforcementsByLoadCombinationId(lcOrEnvID, lvOrTh, anType, ref recordArray, ref combinationArray);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<ECalculatedReinforcementError>(errorCode),
        "Calculated Reinforcement", "Get all calculated reinforcements by load combination ID has failed.", "");
                        if (errorCode <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // Envelopes need a component to rank by, so a null component returns
                        // without an error and without results.
                        if (this.axResultComponent == null) return;
                        rfResCompAsx = (EReinforcement)this.axResultComponent;
                        // Component and EnvelopeUID are set as properties on the shared API object
                        // before the call that reads them.
                        axCalcRf.Component = rfResCompAsx;
                        axCalcRf.EnvelopeUID = axResultCase.lcOrEnvUID;
                        errorCode = axCalcRf.GetAllEnvelopeCalculatedReinforcements(anType, ref recordArray, ref combinationArray);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<ECalculatedReinforcementError>(errorCode),
                            "Calculated Reinforcement", "Get all envelope calculated reinforcements has failed.", "");
                        if (errorCode <= 0) return;
                        break;

                    case EResultType.rtCritical:
                        if (this.axResultComponent == null) return;
                        rfResCompAsx = (EReinforcement)this.axResultComponent;
                        // Critical combinations set LoadLevel and AnalysisType on the API object
                        // and also pass the combination type and component directly.
                        axCalcRf.LoadLevel = lvOrTh;
                        axCalcRf.AnalysisType = anType;
                        errorCode = axCalcRf.GetAllCriticalCalculatedReinforcements(axResultCase.combType.t, anType, rfResCompAsx, ref recordArray, ref combinationArray);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<ECalculatedReinforcementError>(errorCode),
                            "Calculated Reinforcement", "Get all calculated reinforcements for critical combination has failed.", "");
                        if (errorCode <= 0) return;
                        break;
                }

                // Without a record array nothing is stored and axResultList stays empty.
                if (recordArray == null) return;

                // Strings are appended in array order, which keeps index j of combinationList
                // matched to record j.
                if (combinationArray != null)
                {
                    foreach (string item in combinationArray)
                        combinationList.Add(item);
                }

                this.FillDictWithResults(recordArray);
            }

            /// <summary>
            /// Casts each array element to RReinforcements and creates one child per element. Child
            /// ids start at 1, so the third record becomes item 3.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                Array tmpArray = recordArray as Array;
                if (tmpArray == null) return false;

                EResultType enumVal = this.axResultCase.GetResultCaseType().t;
                // Only envelope and critical cases pass their component on to the children; load
                // cases and combinations pass -1, which makes each child's component null.
                int resultCompEnumID = ((enumVal == EResultType.rtEnvelope || enumVal == EResultType.rtCritical) && this.axResultComponent != null)
                                                    ? (int)(GHAxReinforcementValues)this.axResultComponent : -1;
                int j = 0;
                foreach (RReinforcements item in tmpArray)
                {
                    // The registered "CalculatedReinforcement" prototype acts as a factory, and
                    // its result is cast to AxResultRCCalcReinf, so the registry must return that
                    // type for this key.
                    var axResCalcRf = ((AxResultRCCalcReinf)ResultHandler.GetByKey("CalculatedReinforcement").CreateNewInstance(j + 1, this.axResultCase, resultCompEnumID));
                    axResCalcRf.axSurfaces = this.axSurfaces;
                    axResCalcRf.axLines = this.axLines;
                    // Needs combinationList to be at least as long as the record array; otherwise
                    // the index throws ArgumentOutOfRangeException.
                    axResCalcRf.combination = combinationList[j];
                    axResCalcRf.FillDictWithResults(item);
                    axResultList.Add(axResCalcRf);
                    j++;
                }

                return true;
            }

            /// <summary>
            /// Surface results have no section positions, so this only reports success.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Headers come from the first child alone, so every child is assumed to share its
            /// layout; with no children the list is empty.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                List<string> columnHeaders = axResultList[0].GetColumnHeaders(itemType);


                return columnHeaders;
            }

            /// <summary>
            /// Same layout as the crack-width version: child i goes under the path extended by i,
            /// and with no children a new empty structure is returned.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();


                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path newPath = path.AppendElement(i);
                    var axRes = axResultList[i];
                    axRes.ConvertToGHStructure(itemType, ghs, newPath);
                }

                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component becomes -1, so the clone receives a null component too.
                int resultCompEnumID = (axResultComponent == null) ? -1 : (int)(EReinforcement)axResultComponent;

                AxResultRCAllCalcReinf clone = CreateNewInstance(this.itemID, this.axResultCase.Clone(), resultCompEnumID) as AxResultRCAllCalcReinf;
                clone.isExtremeValue = this.isExtremeValue;
                // The clone shares the model collections by reference but gets deep-cloned
                // children and copied combination strings.
                clone.axLines = this.axLines;
                clone.axSurfaces = this.axSurfaces;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                clone.combinationList.AddRange(combinationList.ConvertAll(x => (x == null) ? null : string.Copy(x)));

                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));

                // The foreach casts every child to AxResultRCCalcReinf, which matches the type
                // that FillDictWithResults creates.
                foreach (AxResultRCCalcReinf item in axResultList)
                    sb.Append(item.ToString()).Append("\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Shear resistance for one surface, expanded into one AxResultLocal per evaluated surface
        /// point.
        /// </summary>
        public class AxResultRCShearCapacity : AxResultValue
        {
            public override string Key
            {
                get { return "ShearResistance"; }
            }

            /// <summary>
            /// Entries are added in a fixed order: center, contour points 1 to 4, then contour-line
            /// midpoints 1 to 4. Triangles then drop the fourth point and the fourth midpoint.
            /// </summary>
            public List<RShearCapacityValues> surfPtResults = new List<RShearCapacityValues>(); //a surfaceID-n belüli eredményeket gyűjti
            public List<string> surfPtCombinations = new List<string>(); //a surface ID-hoz tartozó kombinációs stringek


            /* ITEM IDS */
            public List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            /// <summary>
            /// Runs parallel to surfPtResults; 0 marks the center point and the other entries are
            /// node ids.
            /// </summary>
            public List<int> idList = new List<int>();

            /// <summary>
            /// The raw combination string that the API returns through ref; FillDictWithResults
            /// splits it per point and StoreCombinationString reuses it.
            /// </summary>
            public string combination = null;
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;

            /// <summary>
            /// Besides the interface and item type, maps each shear component to the label and unit
            /// used for display.
            /// </summary>
            public AxResultRCShearCapacity()
            {
                this.resultInterface.t = GHAxResultInterface.rtShearCapacity;
                this.itemType.t = GHAxItemType.itSurface;
                this.axAPIResultEnumType = typeof(EShearCapacity);

                this.resCompDesciptions = new Dictionary<Enum, string>()
                {
                    {EShearCapacity.scVRdc, "Shear resistance [kN/m]" },
                    {EShearCapacity.scVEdMinusVRdc, "Resultant shear force minus shear resistance [kN/m]" },
                    {EShearCapacity.scVRdmax, "Maximum shear resistance [kN/m]" },
                    {EShearCapacity.scVEdDivVRdmax, "Resultant shear force divided by maximum shear resistance [kN/m]" },
                    {EShearCapacity.scAngle, "Angle of resultant shear force [°]" },
                };
            }

            /// <summary>
            /// A negative id gives a null component; any other value is cast to EShearCapacity.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumVal = (resultComponentEnumID < 0)
                    ? null
                    : (Enum)(EShearCapacity)resultComponentEnumID;

                return new AxResultRCShearCapacity
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumVal,
                };
            }

            /// <summary>
            /// Reads the record for the surface given by itemID. A null ShearCapacity interface is
            /// reported as a missing module, and the method stops before touching the result case.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                this.axLines = axModel.Lines;
                this.axSurfaces = axModel.Surfaces;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMShearCapacity axSc = axResults.ShearCapacity;

                if (axSc == null)
                {
                    this.AddError(null, "Shear Resistance", "AXISVM module RC3 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }

                ENUM_ResultType resType = axResultCase.GetResultCaseType();
                if (resType == null)
                {
                    this.AddError(null, "Shear Resistance", "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType anType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int lvOrTh = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                int errorCode;
                // Starts as the default value so the check after the switch can tell whether any
                // call filled it.
                RShearCapacities record = default(RShearCapacities);
                EShearCapacity rfResCompAsx;
                switch (resType.t)
                {
                    case EResultType.rtLoadCase:
                        // A failed call here only records an error and does not return; the
                        // default-record check below decides whether anything is stored.
                        errorCode = axSc.GetShearCapacitiesByLoadCaseId(itemID, lcOrEnvID, lvOrTh, anType, ref record, ref combination);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                            "Shear Resistance", string.Format("Surface #{0}: get shear resistance by load case ID has failed.", itemID), "");
                        break;
                    case EResultType.rtLoadCombination:
                        errorCode = axSc.GetShearCapacitiesByLoadCombinationId(itemID, lcOrEnvID, lvOrTh, anType, ref record, ref combination);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                            "Shear Resistance", string.Format("Surface #{0}: get shear resistance by load combination ID has failed.", itemID), "");
                        break;
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        rfResCompAsx = (EShearCapacity)axResultComponent;
                        axSc.EnvelopeUID = axResultCase.lcOrEnvUID;
                        // MinMaxType is set on the API object and is also passed directly as an
                        // argument.
                        axSc.MinMaxType = axResultCase.minMaxType.t;
                        errorCode = axSc.GetEnvelopeShearCapacities(itemID, axResultCase.minMaxType.t, anType, rfResCompAsx, ref record, ref combination);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                            "Shear Resistance", string.Format("Surface #{0}: get envelope shear resistance has failed.", itemID), "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        rfResCompAsx = (EShearCapacity)axResultComponent;
                        axSc.MinMaxType = axResultCase.minMaxType.t;
                        errorCode = axSc.GetCriticalShearCapacities(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, anType, rfResCompAsx, ref record, ref combination);
                        if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                            "Shear Resistance", string.Format("Surface #{0}: get shear resistance for critical combination has failed.", itemID), "");
                        break;
                }

                // A record still equal to its default means nothing was returned, for example when
                // the component was null or no case matched, so no point results are built.
                if (record.Equals(default(RShearCapacities))) return;

                this.FillDictWithResults(record);
            }

            /// <summary>
            /// Returns false for anything that is not an RShearCapacities record. Otherwise it
            /// appends the point results, vertex types and ids to the lists, then creates one local
            /// result per point.
            /// </summary>
            public override bool FillDictWithResults(object record)
            {
                RShearCapacities item = default(RShearCapacities);
                if (!(record is RShearCapacities))
                    return false;

                item = (RShearCapacities)record;


                #region RESULT DICT EXTRACTION

                // Three contour points mean a triangle with 7 points (1 center + 3 contour points
                // + 3 midpoints); any other count gets 9 (1 + 4 + 4).
                bool isTriangle = (item.ContourPointCount == 3);
                int valueCount = (isTriangle) ? 7 : 9;

                //RESULT DICT
                //Középpont(spontant)
                surfPtResults.Add(item.scvCenterPoint);
                //Csúcspontok
                surfPtResults.Add(item.scvContourPoint1);
                surfPtResults.Add(item.scvContourPoint2);
                surfPtResults.Add(item.scvContourPoint3);
                surfPtResults.Add(item.scvContourPoint4);
                //Középpontok(kontúrvonal)
                surfPtResults.Add(item.scvContourLineMidPoint1);
                surfPtResults.Add(item.scvContourLineMidPoint2);
                surfPtResults.Add(item.scvContourLineMidPoint3);
                surfPtResults.Add(item.scvContourLineMidPoint4);

                
                //VERTEX TYPE
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svCenterPoint));
                // Vertex types follow the same nine-slot order as surfPtResults.
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));
                vertexTypeList.Add(new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourLineMidPoint));

                //ITEM IDS
                //Felület
                idList.Add(0);
                //Csúcspontok
                idList.Add(item.ContourPoint1Id);
                idList.Add(item.ContourPoint2Id);
                idList.Add(item.ContourPoint3Id);
                idList.Add(item.ContourPoint4Id);
                //Középpontok(kontúrvonal)
                idList.Add(axLines.get_MidPointId(item.ContourLine1Id));
                idList.Add(axLines.get_MidPointId(item.ContourLine2Id));
                idList.Add(axLines.get_MidPointId(item.ContourLine3Id));
                idList.Add(axLines.get_MidPointId(item.ContourLine4Id));

                // The loop below reads this list by point index up to valueCount, so the split
                // must give at least 7 or 9 entries to match the shape.
                surfPtCombinations = SplitRCCombinationString(combination, isTriangle);

                //CSAK HÁROMSZÖGNÉL:
                //4-es
                if (isTriangle)
                {
                    // Index 8 is removed before index 4 because removing 4 first would shift the
                    // fourth midpoint from 8 to 7. A triangle thus keeps the center, points 1 to 3
                    // and midpoints 1 to 3.
                    surfPtResults.RemoveAt(8);
                    surfPtResults.RemoveAt(4);

                    vertexTypeList.RemoveAt(8);
                    vertexTypeList.RemoveAt(4);

                    idList.RemoveAt(8);
                    idList.RemoveAt(4);
                }
                #endregion


                #region FILL DICT WITH RESULTS

                EResultType enumVal = this.axResultCase.GetResultCaseType().t;
                // Only envelope and critical cases carry their component into the point results;
                // other case types use -1.
                int resultCompEnumID = ((enumVal == EResultType.rtEnvelope || enumVal == EResultType.rtCritical) && this.axResultComponent != null)
                                                    ? (int)(EShearCapacity)this.axResultComponent : -1;

                for (int i = 0; i < valueCount; i++)
                {
                    // Each point result is given this surface result as its parent, along with its
                    // own vertex type, node id and combination.
                    AxResultLocal newLocalRes = new AxResultLocal(this);

                    newLocalRes.axResultComponent = (Enum)(EShearCapacity)resultCompEnumID;
                    newLocalRes.vertexType = vertexTypeList[i];
                    newLocalRes.itemID = idList[i];
                    newLocalRes.combination = surfPtCombinations[i];

                    var ptVal = surfPtResults[i];

                    // Every point stores all five components, keyed by EShearCapacity, in kN/m
                    // except the angle in degrees.
                    newLocalRes.resultValues.Add(EShearCapacity.scVRdc, ptVal.VRdc); //kN/m
                    newLocalRes.resultValues.Add(EShearCapacity.scVEdMinusVRdc, ptVal.VEdMinusVRdc);
                    newLocalRes.resultValues.Add(EShearCapacity.scVRdmax, ptVal.VRdmax);
                    newLocalRes.resultValues.Add(EShearCapacity.scVEdDivVRdmax, ptVal.VEdDivVRdmax);
                    newLocalRes.resultValues.Add(EShearCapacity.scAngle, ptVal.aVEd); //deg

                    axResultList.Add(newLocalRes);
                }
                #endregion

                return true;
            }

            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Computes each point's component value, picks the smallest when minMaxType is MMT_MIN
            /// and the largest otherwise, and returns a one-element path holding its index. The
            /// first match wins on ties: for values [2, 5, 5] with max, the path is {1}. With no
            /// children, Min or Max throws InvalidOperationException.
            /// </summary>
            public override Grasshopper.Kernel.Data.GH_Path GetExtremumPath()
            {
                List<double> resList = new List<double>();

                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Path {i} selects point i in GetResultComponentValue, and the remaining empty
                    // path goes to that point.
                    double tmp = this.GetResultComponentValue(new GH_Path(i));
                    resList.Add(tmp);
                }

                bool isMin = (this.axResultCase.minMaxType.t == EMinMaxType.MMT_MIN);

                int index = -1;
                if (isMin)
                {
                    double min = resList.Min();
                    index = resList.FindIndex(x => x == min);
                }
                else
                {
                    double max = resList.Max();
                    index = resList.FindIndex(x => x == max);
                }

                return new GH_Path(index);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // This result's own component, when set, overrides the one passed in.
                Enum resComp = this.axResultComponent == null ? resultComponent : this.axResultComponent;

                int[] indices = path.Indices;

                // The first path index picks the point result, and the rest of the path is passed
                // on to it.
                double val = axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), resComp);

                return val;
            }

            /// <summary>
            /// Returns a clone flagged as extreme that holds one child: the extreme value of the
            /// point chosen by the first path index.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue axRes = this.Clone();
                axRes.isExtremeValue = true;
                axRes.axResultList.Clear();

                int[] indices = path.Indices;

                // Only the indexed point contributes, so the returned result always has exactly
                // one child.
                AxResultValue tmp = axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());
                axRes.axResultList.Add(tmp);

                return axRes;
            }

            /// <summary>
            /// Builds the readable combination text for the first point result and stores it as
            /// that point's extremeCombination.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMShearCapacity axSc = axResults.ShearCapacity;

                if (axSc == null)
                {
                    this.AddError(null, "Shear Resistance", "AXISVM module RC3 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }

                ENUM_ResultType resType = axResultCase.GetResultCaseType();
                if (resType == null)
                {
                    this.AddError(null, "Shear Resistance", "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType anType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int lvOrTh = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                RShearCapacities record = default(RShearCapacities);
                string combination = null;

                // After GetExtremeResultValue the list holds exactly one point, so the first
                // element is the chosen point; the cast needs it to be an AxResultLocal.
                AxResultLocal ptResLoc = axResultList[0] as AxResultLocal;

                // This is the point's node id (0 for the center); this.itemID stays the surface
                // id, and both are used below.
                int itemID = ptResLoc.itemID;

                int errorCode;
                EShearCapacity axResCompAsx;
                switch (resType.t)
                {
                    case EResultType.rtLoadCase:
                        // For load cases and load combinations the result case's own name is the
                        // combination text, so no API call is needed.
                        combination = string.Copy(axResultCase.loadCaseName);
                        break;
                    case EResultType.rtLoadCombination:
                        combination = string.Copy(axResultCase.loadCombName);
                        break;
                    case EResultType.rtEnvelope:
                        // For envelope and critical cases, the string kept from StoreResults is
                        // reused; only when it is null is the surface queried again for it.
                        if (this.combination == null)
                        {
                            if (this.axResultComponent == null) return;
                            axResCompAsx = (EShearCapacity)this.axResultComponent;
                            axSc.EnvelopeUID = axResultCase.lcOrEnvUID;
                            errorCode = axSc.GetEnvelopeShearCapacities(this.itemID, axResultCase.minMaxType.t,
                                anType, axResCompAsx, ref record, ref combination);
                            if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                                "Shear Resistance", string.Format("Surface #{0}: get envelope shear resistance has failed.", this.itemID), "");
                        }
                        else combination = this.combination;
                        break;
                    case EResultType.rtCritical:
                        if (this.combination == null)
                        {
                            if (this.axResultComponent == null) return;
                            axResCompAsx = (EShearCapacity)this.axResultComponent;

                            errorCode = axSc.GetCriticalShearCapacities(this.itemID, axResultCase.minMaxType.t,
                                axResultCase.combType.t, anType, axResCompAsx, ref record, ref combination);
                            if (errorCode <= 0) this.AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(errorCode),
                                "Shear Resistance", string.Format("Surface #{0}: get shear resistance for critical combination has failed.", this.itemID), "");
                        }
                        else combination = this.combination;
                        break;
                }

                // A null or empty string leaves extremeCombination unchanged.
                if (combination != null && combination != "")
                {
                    // The surface is looked up by this result's surface id, not by the point's
                    // node id.
                    IAxisVMSurface axSurface = axModel.Surfaces[this.itemID];
                    ptResLoc.extremeCombination = this.GetRCExtremeCombinationString(combination, axSurface, itemID);
                }

            }

            /// <summary>
            /// Adds result case, surface id and node id columns in front of the point headers, then
            /// renames the "VEd" column to the angle component's name. If the point headers lack
            /// "VEd", IndexOf returns -1 and the assignment throws.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                List<string> columnHeaders = new List<string> { "ResultCase", "SurfaceID", "NodeID" };

                columnHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType));

                int index = columnHeaders.IndexOf("VEd");
                columnHeaders[index] = CamelCaseStringTools.GetWordWithoutPrefix(EShearCapacity.scAngle.ToString(), 2); //a szög lesz helyettesítve

                return columnHeaders;
            }

            /// <summary>
            /// Writes the result case text once into the parent branch, the surface id into the
            /// given branch, and each point under the path extended by its index. For path {0;3}:
            /// case text in {0} if empty, surface id in {0;3}, point 2 in {0;3;2}.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();


                // Drops the last path element to address the branch that is shared by all surfaces
                // of this result case.
                GH_Path caseIDpath = path.CullElement();

                // The case text is added only when that branch is missing or empty, so several
                // surfaces in the same case don't repeat it.
                if (!ghs.PathExists(caseIDpath) || ghs.get_Branch(caseIDpath).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), caseIDpath);

                ghs.Append(new GH_Number(itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path newPath = path.AppendElement(i);
                    var axRes = axResultList[i];
                    axRes.ConvertToGHStructure(itemType, ghs, newPath);
                }

                return ghs;
            }

            /// <summary>
            /// Builds new lists for the points, vertex types, ids, children and combinations, so
            /// changes to the clone's lists don't reach this instance. The model collections stay
            /// shared.
            /// </summary>
            public override AxResultValue Clone()
            {
                int resultCompEnumID = (axResultComponent == null) ? -1 : (int)(EShearCapacity)axResultComponent;

                AxResultRCShearCapacity clone = CreateNewInstance(this.itemID, this.axResultCase.Clone(), resultCompEnumID) as AxResultRCShearCapacity;
                clone.isExtremeValue = this.isExtremeValue;
                clone.surfPtResults = this.surfPtResults.ConvertAll(x => x);
                clone.vertexTypeList = this.vertexTypeList.ConvertAll(x => (x == null) ? null : x.Clone());
                clone.idList = this.idList.ConvertAll(x => x);
                clone.axLines = this.axLines;
                clone.axSurfaces = this.axSurfaces;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                clone.surfPtCombinations.AddRange(surfPtCombinations.ConvertAll(x => (x == null) ? null : string.Copy(x)));
                clone.combination = (this.combination == null) ? null : string.Copy(combination);

                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} #{1}, {2} \n", this.itemType, this.itemID, this.resultInterface));

                foreach (AxResultLocal item in axResultList)
                {
                    // Node id 0 is the center point, matching the 0 placed first in idList.
                    string tmpPointID = (item.itemID == 0) ? "Center point" : string.Format("Node #{0}", item.itemID);
                    sb.Append(tmpPointID).AppendLine().AppendLine();

                    StringBuilder tmpSb = new StringBuilder();
                    // Keys are copied to a list before iteration, and each component name is
                    // printed with its two-character prefix removed.
                    List<Enum> keys = item.resultValues.Keys.ToList();
                    foreach (Enum resComp in keys)
                    {
                        tmpSb.Append(CamelCaseStringTools.GetWordWithoutPrefix(resComp.ToString(), 2) + ": ");
                        string s = Converter.MyDoubleToString(item.resultValues[resComp]);
                        tmpSb.Append(s + " \n");
                    }

                    // Only extreme results print the combination text that StoreCombinationString
                    // produced.
                    if (isExtremeValue)
                    {
                        tmpSb.AppendLine();
                        tmpSb.Append("Case: ").Append(item.extremeCombination).AppendLine();
                        tmpSb.AppendLine();
                    }

                    sb.Append(tmpSb.ToString()).Append("\n");
                }

                return sb.ToString();
            }
        }

        #region AxResultRCCalcCrackWidth
        public partial class AxResultRCCalcCrackWidth : AxResultValue
        {
            /// <summary>
            /// Lookup key for this crack-width result from calculated reinforcement.
            /// </summary>
            public override string Key
            {
                get { return "Cracking_CalcReinf"; }
            }

            public List<RCrackWidthValues> surfPtResults_bottom = new List<RCrackWidthValues>(); //a surfaceID-n belüli eredményeket gyűjti
            public List<RCrackWidthValues> surfPtResults_top = new List<RCrackWidthValues>(); //a surfaceID-n belüli eredményeket gyűjti
            public List<string> surfPtCombinations = new List<string>(); //a surface ID-hoz tartozó kombinációs stringek


            /* ITEM IDS */
            public List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            /// <summary>
            /// Runs parallel to the point result lists, with 0 used for the center point.
            /// </summary>
            public List<int> idList = new List<int>();

            /// <summary>
            /// Raw combination string for the surface, kept for later splitting and copying.
            /// </summary>
            public string combination = null;
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;

            /// <summary>
            /// Sets the surface item type and the calculated crack-width interface, and uses
            /// GHAxCrackWidth for its components.
            /// </summary>
            public AxResultRCCalcCrackWidth()
            {
                this.resultInterface.t = GHAxResultInterface.rtCalcCrackWidth;
                this.itemType.t = GHAxItemType.itSurface;
                this.axAPIResultEnumType = typeof(GHAxCrackWidth);
            }

            /// <summary>
            /// A negative component id gives a null component; any other value is cast to
            /// GHAxCrackWidth.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumVal = (resultComponentEnumID < 0)
                    ? null
                    : (Enum)(GHAxCrackWidth)resultComponentEnumID;

                return new AxResultRCCalcCrackWidth
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumVal,
                };
            }
        }
        #endregion

    }
}
