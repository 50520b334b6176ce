/*
 * Reads the internal forces of one AxisVM edge connection (edge hinge) for a result case at three
 * positions along its line, start, mid and end, and turns them into Grasshopper tree data.
 * StoreResults picks the API call by result case type; for envelope and critical cases it queries
 * all three sections and keeps the record whose own section holds the extreme of the chosen
 * component. FillDictWithResults then appends one AxResultLocal per position, and StoreResults
 * stamps each with a node ID of the hinge's line. The combination field, written by reference by
 * the API calls, is copied into the locals and is fetched later by StoreCombinationString if it is
 * still null. The other methods pick a local by the first index of a GH_Path, and
 * ConvertToGHStructure writes the case, the hinge ID and every local into the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Force class for edge hinge forces
        public partial class AxResultForceEdgeHinge : AxResultValue
        {
            #region Public methods
            /// <summary>
            /// Stores results
            /// </summary>
            /// <param name="axModel">AxisVM model</param>
            public override void StoreResults(IAxisVMModel axModel)
            {
                // edge connection forces interface
                IAxisVMEdgeConnections axEdgeConnForces = axModel.EdgeConnections;
                // results interface
                IAxisVMResults axResults = axModel.Results;
                // forces interface
                IAxisVMForces axForces = axResults.Forces;
                // result case type interface
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                // edge connection forces record
                REdgeConnectionForces axEConForces = new REdgeConnectionForces();
                // check result case type
                if (resultCaseType == null)
                {
                    // Without a known case type no API call can be chosen, so only the error is
                    // recorded and the result list stays empty.
                    AddError(itemID: null,
                        message: "Edge Hinge Force",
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
                    // for example 0 becomes 1 and 4 stays 4; lcOrEnvID is passed as given.
                    switch (resultCaseType.t)
                    {
                        case EResultType.rtLoadCase:
                            // The call fills the whole three-section record and writes the
                            // combination string by reference into the shared combination field.
                            var resLC = axForces.GetEdgeConnectionForcesByLoadCaseId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axEConForces, ref combination);
                            // A return value of zero or less means failure; the code is mapped to
                            // an EForcesError member so the error entry names the cause.
                            if (resLC <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resLC),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces by load case ID has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtLoadCombination:
                            var resLoadComb = axForces.GetEdgeConnectionForcesByLoadCombinationId(itemID, lcOrEnvID, levelShapeOrTime, analysisType, ref axEConForces, ref combination);
                            if (resLoadComb <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resLoadComb),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces by load combination ID has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtEnvelope:
                            // An envelope query needs one force component to decide which section
                            // is extreme, so without one nothing is stored and the method ends
                            // early.
                            if (axResultComponent == null) return;
                            var envlCompType = (EEdgeConnectionForce)axResultComponent;
                            // The envelope is chosen on the forces interface by UID before the
                            // queries, because the envelope calls below take no envelope
                            // identifier.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            var locSec1 = new REdgeConnectionForces();
                            string comb1 = null;
                            // Each of the three calls asks for the record that is extreme at one
                            // section, 1, 2 or 3. Each returns a full record and its own
                            // combination text.
                            var resEnvLS1 = axForces.GetEnvelopeEdgeConnectionForces(itemID, 1, axResultCase.minMaxType.t, analysisType, envlCompType, ref locSec1, ref comb1);
                            var locSec2 = new REdgeConnectionForces();
                            string comb2 = null;
                            var resEnvLS2 = axForces.GetEnvelopeEdgeConnectionForces(itemID, 2, axResultCase.minMaxType.t, analysisType, envlCompType, ref locSec2, ref comb2);
                            var locSec3 = new REdgeConnectionForces();
                            string comb3 = null;
                            var resEnvLS3 = axForces.GetEnvelopeEdgeConnectionForces(itemID, 3, axResultCase.minMaxType.t, analysisType, envlCompType, ref locSec3, ref comb3);
                            // Each failed section is reported separately, so up to three errors
                            // can be added for one hinge.
                            if (resEnvLS1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resEnvLS1),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get envelope forces has failed.",
                                    extraErrorText: "");
                            if (resEnvLS2 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resEnvLS2),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get envelope forces has failed.",
                                    extraErrorText: "");
                            if (resEnvLS3 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resEnvLS3),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get envelope forces has failed.",
                                    extraErrorText: "");
                            // The comparison only runs when all three queries succeeded; otherwise
                            // axEConForces stays empty and combination keeps whatever value it had
                            // before this call.
                            if (resEnvLS1 > 0 && resEnvLS2 > 0 && resEnvLS3 > 0)
                            {
                                // The record list and the combination list are in the same order
                                // as valueList, so one index picks the matching record and
                                // combination text.
                                var axESEForceList = new List<REdgeConnectionForces>() { locSec1, locSec2, locSec3 };
                                var combList = new List<string>() { comb1, comb2, comb3 };
                                var valueList = new List<double>();
                                int index = -1;
                                // Only the diagonal is compared: record i gives the value at
                                // section i, because that is the section for which it was returned
                                // as extreme.
                                switch (envlCompType)
                                {
                                    case EEdgeConnectionForce.ecfNx:
                                        valueList.Add(locSec1.ecfSection1.ecfvNx);
                                        valueList.Add(locSec2.ecfSection2.ecfvNx);
                                        valueList.Add(locSec3.ecfSection3.ecfvNx);
                                        break;
                                    case EEdgeConnectionForce.ecfVy:
                                        valueList.Add(locSec1.ecfSection1.ecfvVy);
                                        valueList.Add(locSec2.ecfSection2.ecfvVy);
                                        valueList.Add(locSec3.ecfSection3.ecfvVy);
                                        break;
                                    case EEdgeConnectionForce.ecfVz:
                                        valueList.Add(locSec1.ecfSection1.ecfvVz);
                                        valueList.Add(locSec2.ecfSection2.ecfvVz);
                                        valueList.Add(locSec3.ecfSection3.ecfvVz);
                                        break;
                                    case EEdgeConnectionForce.ecfTx:
                                        valueList.Add(locSec1.ecfSection1.ecfvTx);
                                        valueList.Add(locSec2.ecfSection2.ecfvTx);
                                        valueList.Add(locSec3.ecfSection3.ecfvTx);
                                        break;
                                    case EEdgeConnectionForce.ecfMy:
                                        valueList.Add(locSec1.ecfSection1.ecfvMy);
                                        valueList.Add(locSec2.ecfSection2.ecfvMy);
                                        valueList.Add(locSec3.ecfSection3.ecfvMy);
                                        break;
                                    case EEdgeConnectionForce.ecfMz:
                                        valueList.Add(locSec1.ecfSection1.ecfvMz);
                                        valueList.Add(locSec2.ecfSection2.ecfvMz);
                                        valueList.Add(locSec3.ecfSection3.ecfvMz);
                                        break;
                                }
                                // For example, with values [2.0, -5.0, 3.5] and MMT_MIN the
                                // minimum is -5.0 and IndexOf gives 1, so the section 2 record and
                                // comb2 are kept. On equal values IndexOf returns the first match.
                                if (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN)
                                {
                                    var minValue = valueList.Min();
                                    index = valueList.IndexOf(minValue);
                                }
                                else if (axResultCase.minMaxType.t == EMinMaxType.MMT_Maximum)
                                {
                                    var maxValue = valueList.Max();
                                    index = valueList.IndexOf(maxValue);
                                }
                                // The whole record of the winning section is stored, so all three
                                // positions later show the forces of that one combination.
                                axEConForces = axESEForceList[index];
                                combination = combList[index];
                            }
                            break;
                        case EResultType.rtCritical:
                            // A critical query, like an envelope, needs a component; with none the
                            // method returns without storing.
                            if (axResultComponent == null) return;
                            var critCompType = (EEdgeConnectionForce)axResultComponent;
                            var critLocSec1 = new REdgeConnectionForces();
                            string critCombElementText1 = null;
                            // Besides the min/max choice, the critical query also passes the
                            // combination type of the result case, then returns one full record
                            // per section.
                            var resNSLCrit1 = axForces.GetCriticalEdgeConnectionForces(itemID, 1, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, critCompType, ref critLocSec1, ref critCombElementText1);
                            var critLocSec2 = new REdgeConnectionForces();
                            string critCombElementText2 = null;
                            var resNSLCrit2 = axForces.GetCriticalEdgeConnectionForces(itemID, 2, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, critCompType, ref critLocSec2, ref critCombElementText2);
                            var critLocSec3 = new REdgeConnectionForces();
                            string critCombElementText3 = null;
                            var resNSLCrit3 = axForces.GetCriticalEdgeConnectionForces(itemID, 3, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, critCompType, ref critLocSec3, ref critCombElementText3);
                            if (resNSLCrit1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resNSLCrit1),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces for critical combination has failed.",
                                    extraErrorText: "");
                            if (resNSLCrit2 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resNSLCrit2),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces for critical combination has failed.",
                                    extraErrorText: "");
                            if (resNSLCrit3 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resNSLCrit3),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces for critical combination has failed.",
                                    extraErrorText: "");
                            // The same diagonal comparison as in the envelope case follows: record
                            // i gives its value at section i, and the extreme decides the record
                            // and text that are kept.
                            if (resNSLCrit1 > 0 && resNSLCrit2 > 0 && resNSLCrit3 > 0)
                            {
                                var axESEForceList = new List<REdgeConnectionForces>() { critLocSec1, critLocSec2, critLocSec3 };
                                var combList = new List<string>() { critCombElementText1, critCombElementText2, critCombElementText3 };
                                var valueList = new List<double>();
                                int index = -1;
                                switch (critCompType)
                                {
                                    case EEdgeConnectionForce.ecfNx:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvNx);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvNx);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvNx);
                                        break;
                                    case EEdgeConnectionForce.ecfVy:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvVy);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvVy);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvVy);
                                        break;
                                    case EEdgeConnectionForce.ecfVz:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvVz);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvVz);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvVz);
                                        break;
                                    case EEdgeConnectionForce.ecfTx:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvTx);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvTx);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvTx);
                                        break;
                                    case EEdgeConnectionForce.ecfMy:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvMy);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvMy);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvMy);
                                        break;
                                    case EEdgeConnectionForce.ecfMz:
                                        valueList.Add(critLocSec1.ecfSection1.ecfvMz);
                                        valueList.Add(critLocSec2.ecfSection2.ecfvMz);
                                        valueList.Add(critLocSec3.ecfSection3.ecfvMz);
                                        break;
                                }
                                // For example, with MMT_Maximum and values [1.2, 4.0, 4.0], Max is
                                // 4.0 and IndexOf returns 1, so the section 2 record is used.
                                if (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN)
                                {
                                    var minValue = valueList.Min();
                                    index = valueList.IndexOf(minValue);
                                }
                                else if (axResultCase.minMaxType.t == EMinMaxType.MMT_Maximum)
                                {
                                    var maxValue = valueList.Max();
                                    index = valueList.IndexOf(maxValue);
                                }
                                axEConForces = axESEForceList[index];
                                combination = combList[index];
                            }
                            break;
                    }
                    // A null combination means no call set it, through failure or an early path,
                    // so no locals are created and the node IDs below are never touched.
                    if (combination == null) return;
                    // This appends the three locals in the order start, mid, end. The indexes 0 to
                    // 2 used below depend on that order.
                    FillDictWithResults(axEConForces);
                    // lines interface
                    IAxisVMLines axLines = axModel.Lines;
                    // The hinge record is read only to learn which line it lies on, so that the
                    // three positions can be tied to that line's nodes.
                    REdgeConnectionRec_V172 axERec = new REdgeConnectionRec_V172();
                    axEdgeConnForces.GetRec_V172(itemID, ref axERec);
                    // The line's start node, midpoint ID and end node match the start, mid and end
                    // sections in that order.
                    var line = axLines[axERec.LineId];
                    // These writes assume the three new locals are the first entries of
                    // axResultList, so the list must be empty when StoreResults begins.
                    axResultList[0].itemID = line.StartNode;
                    axResultList[1].itemID = line.MidPointId;
                    axResultList[2].itemID = line.EndNode;
                }
            }
            /// <summary>
            /// Fills the initial dictionary with the edge connection force record
            /// </summary>
            /// <param name="ecForceRec"></param>
            /// <returns></returns>
            public override bool FillDictWithResults(object ecForceRec)
            {
                // Any object that is not an REdgeConnectionForces record is rejected with false,
                // and nothing is added.
                REdgeConnectionForces resultObj;
                if (ecForceRec is REdgeConnectionForces)
                {
                    resultObj = (REdgeConnectionForces)ecForceRec;
                }
                else { return false; }
                // sec1
                AxResultLocal firstNodeResultLocal = new AxResultLocal(this);
                // Each local carries its link position (start, mid or end) so later code knows
                // which part of the hinge it describes; StoreCombinationString reads this from the
                // first local.
                firstNodeResultLocal.linkSection = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpStart);
                REdgeConnectionForceValues sec1ResultValues = resultObj.ecfSection1;
                // All six components are added under their EEdgeConnectionForce keys, so a local
                // can be queried by the same enum used as axResultComponent.
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfNx, sec1ResultValues.ecfvNx);
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVy, sec1ResultValues.ecfvVy);
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVz, sec1ResultValues.ecfvVz);
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfTx, sec1ResultValues.ecfvTx);
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMy, sec1ResultValues.ecfvMy);
                firstNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMz, sec1ResultValues.ecfvMz);
                // Every local gets the same combination string, because one record from one
                // combination is spread over all three positions.
                firstNodeResultLocal.combination = combination;
                axResultList.Add(firstNodeResultLocal);

                // sec2
                AxResultLocal midNodeResultLocal = new AxResultLocal(this);
                midNodeResultLocal.linkSection = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpMid);
                REdgeConnectionForceValues sec2ResultValues = resultObj.ecfSection2;
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfNx, sec2ResultValues.ecfvNx);
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVy, sec2ResultValues.ecfvVy);
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVz, sec2ResultValues.ecfvVz);
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfTx, sec2ResultValues.ecfvTx);
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMy, sec2ResultValues.ecfvMy);
                midNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMz, sec2ResultValues.ecfvMz);
                midNodeResultLocal.combination = combination;
                axResultList.Add(midNodeResultLocal);

                // sec3
                AxResultLocal lastNodeResultLocal = new AxResultLocal(this);
                lastNodeResultLocal.linkSection = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpEnd);
                REdgeConnectionForceValues sec3ResultValues = resultObj.ecfSection3;
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfNx, sec3ResultValues.ecfvNx);
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVy, sec3ResultValues.ecfvVy);
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfVz, sec3ResultValues.ecfvVz);
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfTx, sec3ResultValues.ecfvTx);
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMy, sec3ResultValues.ecfvMy);
                lastNodeResultLocal.resultValues.Add(EEdgeConnectionForce.ecfMz, sec3ResultValues.ecfvMz);
                lastNodeResultLocal.combination = combination;
                axResultList.Add(lastNodeResultLocal);

                // True is returned once all three positions are appended; entries already in the
                // list are kept, so calling this twice gives six locals.
                return true;
            }
            /// <summary>
            /// Fills a result dictionary with the section positions
            /// </summary>
            /// <param name="posXArray">section positions</param>
            /// <returns></returns>
            public override bool FillSectionPosXList(Array posXArray)
            {
                // Edge hinge results use the fixed start, mid and end positions rather than a list
                // of section positions, so this returns false and stores nothing.
                return false;
            }
            /// <summary>
            /// Gets the resulting extreme value path
            /// </summary>
            /// <returns></returns>
            public override GH_Path GetExtremumPath()
            {
                // One value per local is gathered through GetResultComponentValue, so the chosen
                // component decides which entry is extreme.
                List<double> values = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    double value = GetResultComponentValue(new GH_Path(i));
                    values.Add(value);
                }
                // Here any type other than MMT_MIN counts as a maximum search, while StoreResults
                // compares only against MMT_MIN and MMT_Maximum.
                bool minExtremeValue = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN ? true : false;
                int extremeIndex = -1;
                if (minExtremeValue)
                {
                    var minVal = values.Min();
                    // FindIndex returns the first equal entry, so on a tie the earlier position
                    // wins; for example, with [3.0, 7.0, 7.0] and a maximum search the path is
                    // {1}.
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
                // The component set on the instance takes precedence; the argument is used only
                // when the instance has none.
                Enum resComp = axResultComponent == null ? resultComponent : axResultComponent;
                int[] paths = path.Indices;
                // Only the first path index is used, to pick the local, and the local is then
                // asked with an empty path, so any deeper indices are ignored.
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
                // The clone carries over the item ID, result case, component and combination, and
                // its local list is then emptied so only the chosen position stays.
                AxResultValue cloneResVal = Clone();
                cloneResVal.isExtremeValue = true;
                // After clearing, the clone holds exactly one entry: the extreme form of the local
                // at the given index.
                cloneResVal.axResultList.Clear();
                int[] paths = path.Indices;
                var resVal = axResultList[paths[0]].GetExtremeResultValue(new GH_Path());
                cloneResVal.axResultList.Add(resVal);
                return cloneResVal;
            }
            /// <summary>
            /// Stores the result comb string for the element. It must be called before any conversion
            /// </summary>
            /// <param name="axModel"></param>
            /// <param name="path"></param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // The combination text is stored only on the first local, and its link position
                // decides which section an envelope or critical query asks for.
                AxResultLocal firstResNode = axResultList[0] as AxResultLocal;
                // if result comb string were not set during the analysis
                if (combination == null) // we need to fetch them
                {
                    // results interface
                    IAxisVMResults axResults = axModel.Results;
                    // forces interface
                    IAxisVMForces axForces = axResults.Forces;
                    // result case type interface
                    ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                    // check result case type
                    if (resultCaseType == null)
                    {
                        AddError(itemID: null,
                            message: "Edge Hinge Force",
                            extraOrErrorText: "Type of the result case could not be identified.",
                            extraErrorText: "");
                        return;
                    }
                    // analysis type
                    EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                    // param for CCloadcase or CCenvelope type
                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    // param for CCcombination and CCmodalcheck type
                    int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1; // minimum value 1 for combinatin and modalcheck
                    // edge connection forces record
                    REdgeConnectionForces axEConForces = new REdgeConnectionForces();
                    // The link position enum of the first local is cast to an int and used as the
                    // section number for the API queries below.
                    int axLineLoc = (int)firstResNode.linkSection.t;

                    switch (resultCaseType.t)
                    {
                        case EResultType.rtLoadCase:
                            // For a plain load case or combination, no query is needed: the case's
                            // own name is copied as the extreme combination text.
                            firstResNode.extremeCombination = string.Copy(axResultCase.loadCaseName);
                            break;
                        case EResultType.rtLoadCombination:
                            firstResNode.extremeCombination = string.Copy(axResultCase.loadCombName);
                            break;
                        case EResultType.rtEnvelope:
                            if (axResultComponent == null) return;
                            var envlCompType = (EEdgeConnectionForce)axResultComponent;
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            // Unlike StoreResults, only the single section of the first local is
                            // queried, and the call writes into the shared combination field.
                            var resEnvLS1 = axForces.GetEnvelopeEdgeConnectionForces(itemID, axLineLoc, axResultCase.minMaxType.t, analysisType, envlCompType, ref axEConForces, ref combination);
                            if (resEnvLS1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resEnvLS1),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get envelope forces has failed.",
                                    extraErrorText: "");
                            break;
                        case EResultType.rtCritical:
                            if (axResultComponent == null) return;
                            var critCompType = (EEdgeConnectionForce)axResultComponent;
                            var resNSLCrit1 = axForces.GetCriticalEdgeConnectionForces(itemID, axLineLoc, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, critCompType, ref axEConForces, ref combination);
                            if (resNSLCrit1 <= 0)
                                AddError(itemID: Converter.GetErrorEnumMember<EForcesError>(resNSLCrit1),
                                    message: "Edge Hinge Force",
                                    extraOrErrorText: $"Edge Hinge #{itemID}: get forces for critical combination has failed.",
                                    extraErrorText: "");
                            break;
                    }
                    // An empty string is treated like null, so the first local keeps its earlier
                    // combination unless a real text was returned.
                    if (combination != null && combination != "")  // if result comb string were successfully set
                    {
                        firstResNode.combination = combination;
                    }
                }
                // The first local is always asked to store its own string, whether or not a fetch
                // happened above.
                firstResNode.StoreCombinationString(axModel, path);
            }
            /// <summary>
            /// Gets the column headers for the GH structure
            /// </summary>
            /// <param name="itemType"></param>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // With no locals there are no headers to copy, so an empty list is returned.
                if (axResultList.Count == 0) return new List<string>();
                // The two leading columns hold the result case and hinge ID that
                // ConvertToGHStructure writes; the rest come from the first local, on the
                // assumption that all locals share its layout.
                List<string> columnHeaders = new List<string>() { "ResultCase", "EdgeHingeID" };
                columnHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return columnHeaders;
            }
            /// <summary>
            /// Converts to GH structure. If there are more results linked to an item, all are stored on separate branchs in ghs.
            /// </summary>
            /// <param name="itemType"></param>
            /// <param name="ghs"></param>
            /// <param name="path"></param>
            /// <param name="param"></param>
            /// <returns></returns>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure
                (ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no locals, a new empty structure is returned and the passed ghs is left
                // unchanged.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                GH_Path resultGenericPath = path;
                // The result case text goes one level up. For example, path {0;3} gives {0}, and
                // the hinge's locals are written under {0;3;0}.
                GH_Path preStemPath = path.CullElement();
                // The case text is appended only when that branch is missing or empty, so several
                // hinges under one case write it once.
                if (!ghs.PathExists(preStemPath) || ghs.get_Branch(preStemPath).Count == 0) 
                    ghs.Append(new GH_String(axResultCase.ToString()), preStemPath);
                ghs.Append(new GH_Number(itemID), path);
                // Every local is written under the same sub-branch ending in 0, so the three
                // positions follow each other in one branch.
                resultGenericPath = path.AppendElement(0);
                for (int i = 0; i < axResultList.Count; i++)
                {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, resultGenericPath, false);
                }
                return ghs;
            }
            /// <summary>
            /// Clones the instance
            /// </summary>
            /// <returns></returns>
            public override AxResultValue Clone()
            {
                // A missing component is passed as -1, which CreateNewInstance turns into null,
                // since only negatives give null.
                int edgeForceCompInt = axResultComponent == null ? -1 : (int)(EEdgeConnectionForce)axResultComponent;
                // The result case is cloned too, so changing the copy's case does not alter this
                // instance.
                var resVal = CreateNewInstance(itemID, axResultCase.Clone(), edgeForceCompInt) as AxResultForceEdgeHinge;
                resVal.isExtremeValue = isExtremeValue;
                // The combination is copied only when present, so a null combination stays null in
                // the clone.
                resVal.combination = combination == null ? null : string.Copy(combination);
                // Each local is replaced by its own Clone result, so the copy's list holds new
                // entries, not the originals.
                resVal.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return resVal;
            }
            /// <summary>
            /// String representation
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The header line gives the item type, the hinge ID and the result interface; then
                // each local follows under its node ID, set in StoreResults.
                stringBuilder.Append($"{itemType} #{itemID}, {resultInterface} \n");
                foreach (AxResultLocal node in axResultList)
                {
                    // Each block starts with the node ID and a blank line, and then the local's
                    // own text.
                    stringBuilder.Append($"Node #{node.itemID}").AppendLine().AppendLine();
                    stringBuilder.Append(node.ToString()).Append("\n");
                }
                return stringBuilder.ToString();
            }
            #endregion
        }
        #endregion
    }
}
