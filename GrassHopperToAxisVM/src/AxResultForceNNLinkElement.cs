/*
 * Reads the forces of one AxisVM NN link element for a result case and holds them as a single
 * AxResultLocal for Grasshopper output. The constructor names the item type, the result interface,
 * the API force enum and a description for each of its six components, and CreateNewInstance
 * builds configured copies by component number. StoreResults picks the API call by result case
 * type, writes the combination name into the private field, checks that the record really is an NN
 * link, and only then calls FillDictWithResults. The remaining methods read values and extremes
 * from the stored locals by the first index of a GH_Path.
 */
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Force class for NN link forces
        public partial class AxResultForceNNLinkElement : AxResultValue
        {
            #region Properties
            /// <summary>
            /// Lookup key
            /// </summary>
            public override string Key
            {
                // This fixed string is the lookup key for this result type.
                get => "NNLinkForce";
            }
            #endregion
            #region Private fields
            // combination name
            private string combination = null;
            #endregion
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            public AxResultForceNNLinkElement()
            {
                // These settings give the result interface, the item kind and the API enum whose
                // members serve as component keys.
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itNNLink;
                axAPIResultEnumType = typeof(ELinkElementForce);

                // One description per ELinkElementForce component: three forces in kN and three
                // moments in kNm.
                resCompDesciptions = new Dictionary<Enum, string>()
            {

                {ELinkElementForce.lefNx,"Force x component ([kN] for NN links"},
                {ELinkElementForce.lefVy,"Force y component ([kN] for NN links"},
                {ELinkElementForce.lefVz,"Force z component ([kN] for NN links"},
                {ELinkElementForce.lefTx,"Moment x component ([kNm] for NN links"},
                {ELinkElementForce.lefMy,"Moment y component ([kNm] for NN links"},
                {ELinkElementForce.lefMz,"Moment z component ([kNm] for NN links"},
            };
            }
            #endregion

            #region Public methods
            /// <summary>
            /// Creates a new instance
            /// </summary>
            /// <param name="itemID"></param>
            /// <param name="axResultCase"></param>
            /// <param name="resultComponentEnumID"></param>
            /// <returns></returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // The component arrives as an int so that "none" can be passed. Any negative
                // number gives null, and zero or more is cast to ELinkElementForce; for example,
                // -1 gives null.
                Enum resultComponent;
                if (resultComponentEnumID < 0)
                    resultComponent = null;
                else
                    resultComponent = (ELinkElementForce)resultComponentEnumID;
                // The new instance gets only the ID, case and component; its result list and
                // combination start fresh from the constructor and field defaults.
                return new AxResultForceNNLinkElement() { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponent };
            }
            /// <summary>
            /// Stores results
            /// </summary>
            /// <param name="axModel">AxisVM model</param>
            public override void StoreResults(IAxisVMModel axModel)
            {
                // link elements interface
                IAxisVMLinkElements axLinkForces = axModel.LinkElements;
                // results interface
                IAxisVMResults axResults = axModel.Results;
                // forces interface
                IAxisVMForces axForces = axResults.Forces;
                // result case type interface
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                // link forces record
                RLinkElementForces axLinkForceRec = new RLinkElementForces();
                // check result case type
                if (resultCaseType == null)
                {
                    // Without a known case type no API call can be chosen, so only this error is
                    // recorded and no results are stored.
                    AddError(itemID: null,
                        message: "Link Element Force",
                        extraOrErrorText: "Type of the result case could not be identified.",
                        extraErrorText: "");
                }
                else
                {
                    // analysis type
                    EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                    // param for CCloadcase or CCenvelope type
                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    // param for CCcombination and CCmodalcheck type
                    int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1; // minimum value 1 for combinatin and modalcheck
                    // levelShapeOrTime was just clamped so that zero or negative inputs become 1,
                    // for example -2 becomes 1; lcOrEnvID is passed on as given.
                    switch (resultCaseType.t)
                    {
                        case EResultType.rtLoadCase:
                            // The call fills the link record and writes the combination name into
                            // the private field; a result of zero or less is reported as a mapped
                            // EForcesError.
                            var resLC = axForces.GetLinkElementForcesByLoadCaseId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axLinkForceRec, ref combination);
                            if (resLC <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resLC),
                                    message: "Link Element Force",
                                    extraOrErrorText: $"Link #{itemID}: get forces by load case ID has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtLoadCombination:
                            var resLoadComb = axForces.GetLinkElementForcesByLoadCombinationId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axLinkForceRec, ref combination);
                            if (resLoadComb <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resLoadComb),
                                    message: "Link Element Force",
                                    extraOrErrorText: $"Link #{itemID}: get forces by load combination ID has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtEnvelope:
                            // Envelope and critical queries need a force component to rank
                            // results, so without one the method returns before any query.
                            if (axResultComponent == null) return;
                            var envlCompType = (ELinkElementForce)axResultComponent;
                            // The envelope is chosen on the forces interface by UID before the
                            // query, because the envelope call takes no envelope identifier.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            // Only section 1 is queried, matching the single local that
                            // FillDictWithResults creates from lefSection1.
                            var resEnvLS1 = axForces.GetEnvelopeLinkElementForces(itemID, 1, axResultCase.minMaxType.t, analysisType, envlCompType, ref axLinkForceRec, ref combination);
                            if (resEnvLS1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resEnvLS1),
                                    message: "Link Element Force",
                                    extraOrErrorText: $"Link #{itemID}: get envelope forces has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtCritical:
                            if (axResultComponent == null) return;
                            var critCompType = (ELinkElementForce)axResultComponent;
                            // The critical query also passes the combination type from the result
                            // case, and it too asks only for section 1.
                            var resNSLCrit1 = axForces.GetCriticalLinkElementForces(itemID, 1, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, critCompType, ref axLinkForceRec, ref combination);
                            if (resNSLCrit1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resNSLCrit1),
                                    message: "Link Element Force",
                                    extraOrErrorText: $"Link #{itemID}: get forces for critical combination has failed.",
                                    extraErrorText: "");
                            break;
                    }
                    // A null combination means no query set it, so nothing is checked or stored.
                    if (combination == null) return;
                    // The record's link type is checked after fetching. A record of any other link
                    // type is reported as an error and its forces are not stored.
                    if (axLinkForceRec.lefLinkElementType != ELinkElementType.leNN)
                    {
                        AddError(itemID: null,
                            message: "Link Element Force",
                            extraOrErrorText: $"Link #{itemID} is not a NN link element.",
                            extraErrorText: "");
                    }
                    else
                        FillDictWithResults(axLinkForceRec);
                }
            }
            /// <summary>
            /// Fills the initial dictionary with the forces record
            /// </summary>
            /// <param name="linkForceRec">link force rec</param>
            /// <returns></returns>
            public override bool FillDictWithResults(object linkForceRec)
            {
                RLinkElementForces linkFRec;
                if (linkForceRec is RLinkElementForces)
                {
                    // The record is unboxed only after the type test; any other object gives false
                    // and adds nothing.
                    linkFRec = (RLinkElementForces)linkForceRec;
                }
                else { return false; }
                // sec1
                AxResultLocal firstNodeResultLocal = new AxResultLocal(this);
                // Only section 1 of the record is read, so each call appends exactly one local
                // holding the six components under their ELinkElementForce keys.
                RLinkElementForceValues sec1ResultValues = linkFRec.lefSection1;
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefNx, sec1ResultValues.lefvNx);
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefVy, sec1ResultValues.lefvVy);
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefVz, sec1ResultValues.lefvVz);
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefTx, sec1ResultValues.lefvTx);
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefMy, sec1ResultValues.lefvMy);
                firstNodeResultLocal.resultValues.Add(ELinkElementForce.lefMz, sec1ResultValues.lefvMz);
                // The local takes the combination name fetched in StoreResults, so it must be set
                // before this call to be carried along.
                firstNodeResultLocal.combination = combination;
                axResultList.Add(firstNodeResultLocal);
                // True means one local was appended; existing entries are kept, so repeated calls
                // grow the list.
                return true;
            }
            /// <summary>
            /// Fills a result dictionary with the section positions
            /// </summary>
            /// <param name="posXArray">section positions</param>
            /// <returns></returns>
            public override bool FillSectionPosXList(Array posXArray)
            {
                // NN link results have no section position list, so this returns false and stores
                // nothing.
                return false;
            }
            /// <summary>
            /// Gets the resulting extreme value path
            /// </summary>
            /// <returns></returns>
            public override GH_Path GetExtremumPath()
            {
                // One value per stored local is gathered; after a single StoreResults there is one
                // local, so the returned path is {0}.
                List<double> values = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double value = GetResultComponentValue(new GH_Path(i));
                    values.Add(value);
                }
                // Any min/max type other than MMT_MIN is treated as a maximum search.
                bool minExtremeValue = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN ? true : false;
                int extremeIndex = -1;
                if (minExtremeValue)
                {
                    var minVal = values.Min();
                    // FindIndex returns the first equal entry, so ties resolve to the lower index;
                    // for example, [5.0, 5.0] under MMT_MIN gives {0}.
                    extremeIndex = values.FindIndex(x => x == minVal);
                }
                else
                {
                    var maxValue = values.Max();
                    extremeIndex = values.FindIndex(x => x == maxValue);
                }
                return new GH_Path(extremeIndex);
            }
            /// <summary>
            /// Gets the result component value
            /// </summary>
            /// <param name="path"></param>
            /// <param name="resultComponent"></param>
            /// <returns></returns>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The instance's own component takes precedence over the argument, which is used
                // only when none is set.
                Enum resComp = axResultComponent == null ? resultComponent : axResultComponent;
                int[] paths = path.Indices;
                // The first path index selects the local, which is then asked with an empty path,
                // so deeper indices have no effect.
                double value = ((AxResultLocal)axResultList[paths[0]]).GetResultComponentValue(new GH_Path(), resComp);
                return value;
            }
            /// <summary>
            /// Gets the extreme result value
            /// </summary>
            /// <param name="path"></param>
            /// <returns></returns>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps the instance's settings but loses its locals, so it ends with
                // just the extreme form of the selected local and is flagged as an extreme value.
                AxResultValue cloneResVal = Clone();
                cloneResVal.isExtremeValue = true;
                cloneResVal.axResultList.Clear();
                int[] paths = path.Indices;
                var resVal = axResultList[paths[0]].GetExtremeResultValue(new GH_Path());
                cloneResVal.axResultList.Add(resVal);
                return cloneResVal;
            }
            #endregion
        }
        #endregion
    }
}
