/*
 * Reads support reactions and line stresses from an AxisVM model and turns them into Grasshopper
 * data trees. Each object holds one item's results for one result case. In the support classes,
 * StoreResults queries the AxisVM API by the case's type (load case, load combination, envelope or
 * critical). FillDictWithResults then wraps each returned record in an AxResultLocal child in
 * axResultList. GetExtremeResultValue picks one child for extreme output, and
 * StoreCombinationString labels it with the case or combination that produced it; it writes into
 * axResultList[0], so the list must be filled first. ConvertToGHStructure and GetColumnHeaders lay
 * out the case name, the item ID and the children's values as tree branches and table columns.
 */
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static GrassHopperToAxisVM.Structs;
namespace GrassHopperToAxisVM {
    public partial class Structs {
        public partial class AxResultStressLine : AxResultValue {
            /// <summary>
            /// Finds the name of the case or combination that produced a line stress extreme and
            /// writes it into the first child's extremeCombination. For a load case or load
            /// combination, the name comes straight from the result case. For an envelope or a
            /// critical combination, the API is asked again for the selected component at one
            /// section, and the combination string it returns replaces that name.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path) {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                // Without a known case type no API call can be chosen, so the error is recorded
                // and nothing is written.
                if (resultCaseType == null) {
                    AddError(null, "Line Stress", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level, shape or time of zero or below becomes 1. For example, 0 becomes 1 and
                // 4 stays 4.
                int shapeOrTime = (axResultCase.levelShapeOrTime <= 0)? 1: axResultCase.levelShapeOrTime; // specific for acceleration / harmonic response anaylsis results
                // The first path index is the zero-based position of the result along the line,
                // and the API counts sections from 1. For example, path {2} asks for section point
                // 3.
                int pointCount = path.Indices[0] + 1; //non zero based index
                RLineStressValues lineStressValues = new RLineStressValues();
                double sectionPosX = 0.0;
                string combination = null;
                // The combination label is written into the first child only, so axResultList must
                // hold at least one AxResultLocal before this call.
                var axResult = axResultList[0] as AxResultLocal;

                switch (resultCaseType.t) {
                    case EResultType.rtLoadCase:
                        // For a plain load case the extreme can only come from that case, so its
                        // name is the label and no API query is needed.
                        axResult.extremeCombination = string.Copy(axResultCase.loadCaseName);
                        break;
                    case EResultType.rtLoadCombination:
                        axResult.extremeCombination = string.Copy(axResultCase.loadCombName);
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need a single component to search on, so
                        // without one the method stops and leaves the label unchanged.
                        if (axResultComponent == null) return;
                        ELineStress lineStressEnvelope = (ELineStress)axResultComponent;
                        // The envelope is chosen by setting EnvelopeUID on the stresses object
                        // before the query. The query itself only takes the item, the point and
                        // the min/max type.
                        axStresses.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int errCodeEnv = axStresses.GetEnvelopeLineStress(itemID, pointCount, axResultCase.minMaxType.t, analysisType, lineStressEnvelope, ref lineStressValues, ref sectionPosX, ref combination); 
                        // The API reports failure with a code of zero or below. The error is
                        // recorded, and the method carries on with whatever combination string
                        // came back.
                        if (errCodeEnv <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(errCodeEnv), "Line Stress", $"Line #{itemID}: get envelope stresses has failed.", "");                        
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        ELineStress lineStressCritical = (ELineStress)axResultComponent;
                        int errCodeCrit = axStresses.GetCriticalLineStress(itemID, pointCount, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, lineStressCritical, ref lineStressValues, ref sectionPosX, ref combination);
                        if (errCodeCrit <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(errCodeCrit), "Line Stress", $"Line #{itemID}: get stresses for critical combination has failed.", "");
                        break;
                    default:
                        break;
                }
                // The label is overwritten only when the API returned a non-empty string. A null
                // or empty result keeps the name set earlier, or leaves the field untouched.
                if (combination != null && combination != "") {
                    axResult.extremeCombination = combination;
                }
            }
            /// <summary>
            /// Returns list of strings with header for GH structure column header and Excel spreadsheet table
            /// </summary>
            /// <param name="itemType"></param>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType) {
                // With no children there are no value columns to describe, so an empty header list
                // is returned instead of the two leading columns alone.
                if (axResultList.Count == 0) return new List<string>();
                List<string> colHeaders = new List<string>() {
                    $"ResultCase", // column: 1
                    (itemType.t == GHAxItemType.itMember) ? $"MemberID" : $"LineID" // column: 2
                };
                // The child supplies the per-component value columns, so the header count follows
                // whatever the first child reports.
                colHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType)); // gives the rest of the columns
                return colHeaders;
            }
            /// <summary>
            /// Returns list of strings with description of results for output column dictionary
            /// </summary>
            /// <param name="colHeaders"></param>
            /// <returns></returns>
            public override List<string> GetParameterDescriptions(List<string> colHeaders) {
                // Starts from the base descriptions and then rebuilds the combination entry so it
                // appears only where this class places it.
                List<string> paramDescription = base.GetParameterDescriptions(colHeaders);
                string combinationStr = $"Load case, load combination or critical combination of the extreme (as string description)";
                if (paramDescription.Contains(combinationStr)) {
                    // Removes only the first occurrence. A copy is added back at the end when the
                    // result is an extreme.
                    int i = paramDescription.IndexOf(combinationStr); // skip initial load case description, superseded by one from axResultList
                    paramDescription.RemoveAt(i);
                }
                // Walks every stress component in enum order and takes its description from the
                // first level that has one: this object, then the first child, then the first
                // grandchild. A component with no description anywhere adds an empty placeholder,
                // but only while the list is still shorter than the column headers.
                Array enumArray = Enum.GetValues(typeof(GHAxLineStressSCP));
                foreach (Enum e in  enumArray) {
                    if (resCompDesciptions.ContainsKey(e))
                        paramDescription.Add(resCompDesciptions[e]);
                    else if (axResultList.Count > 0 && axResultList[0].resCompDesciptions.ContainsKey(e))
                        paramDescription.Add(axResultList[0].resCompDesciptions[e]);
                    else if (axResultList.Count > 0 && axResultList[0].axResultList.Count > 0 && axResultList[0].axResultList[0].resCompDesciptions.ContainsKey(e))
                        paramDescription.Add(axResultList[0].axResultList[0].resCompDesciptions[e]);
                    else if (paramDescription.Count < colHeaders.Count)
                        paramDescription.Add("");
                }
                // Extreme results carry one extra column for the combination. The first empty
                // placeholder is turned into the combination description, and one more combination
                // entry is appended. For example, ["ResultCase","LineID","", ...] becomes
                // ["ResultCase","LineID","Load case...", ..., "Load case..."].
                if (isExtremeValue) {
                    if (paramDescription.Contains("")) {
                        int searchInd = paramDescription.FindIndex(x => x == ""); // skip initial load case description, superseded by one from axResultList
                        paramDescription[searchInd] = combinationStr; // will replace already existing description last required column (index) with the one from axResultList (e.g. load case, combination, ...)
                    }
                    paramDescription.Add(combinationStr); // extreme results need one more column that is not required otherwise
                }
                return paramDescription;
            }
            /// <summary>
            /// Converts axResultList content to representation as Grass Hopper tree structure
            /// </summary>
            /// <param name="itemType"></param>
            /// <param name="ghs"></param>
            /// <param name="path"></param>
            /// <param name="param"></param>
            /// <returns></returns>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false) {
                // A result with no children returns a fresh empty tree, not the tree passed in, so
                // callers get nothing appended for it.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                // The case name and ID are written only when the requested item type matches this
                // object's own type. Otherwise only the children's values are added under the
                // given path.
                if (itemType.t == this.itemType.t) {
                    // The case name goes one level up and is written only once, when that branch
                    // is missing or empty. For example, path {0;3} puts the case name at {0} and
                    // the ID at {0;3}.
                    GH_Path branchPath = path.CullElement();
                    if (!ghs.PathExists(branchPath) || ghs.get_Branch(branchPath).Count == 0)
                        ghs.Append(new GH_String(axResultCase.ToString()), branchPath);
                    // Truss lines show their truss number rather than the API line ID, matching
                    // what ToString prints.
                    if (lineType.t == ELineType.LT_TRUSS)
                        ghs.Append(new GH_Number(trussID), path);
                    else
                        ghs.Append(new GH_Number(itemID), path);
                }
                // Each child gets its own sub-branch numbered by its list position. For example,
                // path {0;3} gives {0;3;0}, {0;3;1} and so on.
                for (int i = 0; i < axResultList.Count; i++) {
                    GH_Path newBranch = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType,ghs, newBranch);
                }
                return ghs;
            }
            public override bool SetIndependentStressPt(bool isIndependentStressPt) {
                // Stores the flag in the API's ELongBoolean form and hands the input back
                // unchanged as the return value.
                independentStressPt = isIndependentStressPt?ELongBoolean.lbTrue:ELongBoolean.lbFalse;
                return isIndependentStressPt;
            }
            public override AxResultValue Clone() {
                // A missing component is passed on as -1 so the new instance is created without
                // one; otherwise the enum's integer value is passed.
                var newInstance = CreateNewInstance(itemID, axResultCase.Clone(), (axResultComponent == null) ? -1 : (int)(ELineStress)axResultComponent) as AxResultStressLine;
                newInstance.isExtremeValue = this.isExtremeValue;
                newInstance.independentStressPt = this.independentStressPt;
                // The line collections and the line reference are assigned, not cloned, so both
                // instances point to the same objects. The line type is cloned, and each child is
                // cloned through its own Clone.
                newInstance.axLines = axLines;
                newInstance.axLine = axLine;
                newInstance.lineType = this.lineType?.Clone();
                newInstance.trussID = this.trussID;
                newInstance.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }
            public override string ToString() {
                StringBuilder sb = new StringBuilder();
                // The item header line is written only when both the line collection and the line
                // type are set; otherwise only the children's lines appear.
                if (axLines != null && lineType != null) {
                    if (lineType.t == ELineType.LT_TRUSS)
                        sb.Append($"{itemType} #{trussID} (API: #{itemID}), {lineType}, {resultInterface} \n\n");
                    else
                        sb.Append($"{itemType} #{itemID}, {lineType}, {resultInterface} \n\n");
                }
                foreach (AxResultLocal item in axResultList)
                    sb.Append(item.ToString()).Append("\n");
                return sb.ToString();
            }

        }

        /// <summary>
        /// Holds the reaction at one nodal support for one result case, as a single AxResultLocal
        /// child with eight force and moment components.
        /// </summary>
        public class AxResultForceNodalSupport : AxResultValue {
            /// <summary>
            /// Key under which this result kind is identified.
            /// </summary>
            public override string Key { get => "NodalSupportForce"; }
            /// <summary>
            /// Receives the combination string the API returns during StoreResults or
            /// StoreCombinationString. Once it is set, StoreCombinationString skips its API query.
            /// </summary>
            string combination = null;
            public AxResultForceNodalSupport() {
                // Fixes the result interface, the item type and the API component enum. The enum
                // is what the component IDs given to CreateNewInstance are cast to. The
                // description table supplies the parameter descriptions, with units kN and kNm.
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itNodalSupport;
                axAPIResultEnumType = typeof(ENodalSupportForce);
                resCompDesciptions = new Dictionary<Enum, string>() {
                    {ENodalSupportForce.Rx, "Support reaction force in local x direction [kN]" },
                    {ENodalSupportForce.Ry, "Support reaction force in local y direction [kN]" },
                    {ENodalSupportForce.Rz, "Support reaction force in local z direction [kN]" },
                    {ENodalSupportForce.Rxx, "Support reaction moment about local x axis [kNm]" },
                    {ENodalSupportForce.Ryy, "Support reaction moment about local y axis [kNm]" },
                    {ENodalSupportForce.Rzz, "Support reaction moment about local z axis [kNm]" },
                    {ENodalSupportForce.Rr, "Resultant support reaction force [kN]" },
                    {ENodalSupportForce.Rrr, "Resultant support reaction moment [kNm]" },
                };
            }
            /// <summary>
            /// A negative component ID means no component is selected. For example, -1 gives a null
            /// component and 3 gives the fourth ENodalSupportForce value.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID) {
                Enum resultComponent = (resultComponentEnumID < 0) ? null: (Enum)(ENodalSupportForce)resultComponentEnumID;
                return new AxResultForceNodalSupport() { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponent };
            }
            /// <summary>
            /// Fetches one reaction record for the support, using the API call that matches the
            /// result case type, and stores it as a single child. The API writes its combination
            /// string straight into the combination field.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel) {
                IAxisVMNodesSupports axNodeSupports = axModel.NodesSupports;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                if (resultCaseType == null) {
                    AddError(null, "Nodal Support Force", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int shapeOrTime = (axResultCase.levelShapeOrTime <= 0) ? 1 : axResultCase.levelShapeOrTime; // specific for acceleration / harmonic response anaylsis results
                // The record starts empty. If the API call fails, or the case type matches no
                // branch, this same record is still passed to FillDictWithResults.
                RNodalSupportForceValues nodalSupportForceRecord = new RNodalSupportForceValues();
                ENodalSupportForce nodalSupportForceEnvelope, nodalSupportForceCritical;
                switch (resultCaseType.t) {
                    case EResultType.rtLoadCase:
                        int errCodeLoadCase = axForces.GetNodalSupportForceByLoadCaseId(itemID, lcOrEnvID, shapeOrTime, analysisType, ref nodalSupportForceRecord, ref combination);
                        // Failure is a code of zero or below; the error is recorded and the result
                        // is still stored.
                        if (errCodeLoadCase <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeLoadCase), "Nodal Support Force", $"Nodal support #{itemID}: get forces by load case ID has failed.", "");

                        break;
                    case EResultType.rtLoadCombination:
                        int errCodeLoadComb = axForces.GetNodalSupportForceByLoadCombinationId(itemID, lcOrEnvID, shapeOrTime, analysisType, ref nodalSupportForceRecord, ref combination);
                        if (errCodeLoadComb <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeLoadComb), "Nodal Support Force", $"Nodal support #{itemID}: get forces by load combination ID has failed.", "");

                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need one component to search on. Without
                        // one the method returns before anything is stored, so axResultList stays
                        // unchanged.
                        if (axResultComponent == null) return;
                        nodalSupportForceEnvelope = (ENodalSupportForce)axResultComponent;
                        // The envelope is selected by setting EnvelopeUID on the forces object;
                        // the query call itself does not name it.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int errCodeEnv = axForces.GetEnvelopeNodalSupportForce(itemID, axResultCase.minMaxType.t, analysisType, nodalSupportForceEnvelope, ref nodalSupportForceRecord, ref combination);
                        if (errCodeEnv <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeEnv), "Nodal Support Force", $"Nodal support #{itemID}: get envelope forces has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        nodalSupportForceCritical = (ENodalSupportForce)axResultComponent;
                        // Critical queries also pass the combination type, so the search is
                        // limited to that kind of combination.
                        int errCodeCrit = axForces.GetCriticalNodalSupportForce(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, nodalSupportForceCritical, ref nodalSupportForceRecord, ref combination);
                        if (errCodeCrit <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeCrit), "Nodal Support Force", $"Nodal support #{itemID}: get forces for critical combination has failed.", "");
                        break;
                    default:
                        break;
                }
                FillDictWithResults(nodalSupportForceRecord);
            }

            /// <summary>
            /// Returns false for anything that is not an RNodalSupportForceValues record. Otherwise
            /// it adds one child holding all eight components, plus the combination string current
            /// at that moment.
            /// </summary>
            public override bool FillDictWithResults(object record) {
                if (!(record is RNodalSupportForceValues)) return false;
                RNodalSupportForceValues nodalSupportForceRecord = (RNodalSupportForceValues)record;
                AxResultLocal axResult = new AxResultLocal(this);
                axResult.resultValues.Add(ENodalSupportForce.Rx, nodalSupportForceRecord.Rx);
                axResult.resultValues.Add(ENodalSupportForce.Ry, nodalSupportForceRecord.Ry);
                axResult.resultValues.Add(ENodalSupportForce.Rz, nodalSupportForceRecord.Rz);
                axResult.resultValues.Add(ENodalSupportForce.Rxx, nodalSupportForceRecord.Rxx);
                axResult.resultValues.Add(ENodalSupportForce.Ryy, nodalSupportForceRecord.Ryy);
                axResult.resultValues.Add(ENodalSupportForce.Rzz, nodalSupportForceRecord.Rzz);
                axResult.resultValues.Add(ENodalSupportForce.Rr, nodalSupportForceRecord.Rr);
                axResult.resultValues.Add(ENodalSupportForce.Rrr, nodalSupportForceRecord.Rrr);
                axResult.combination = combination;
                // Each call appends a child. Readers such as GetResultComponentValue and
                // GetExtremeResultValue use only axResultList[0].
                axResultList.Add(axResult);
                return true;
            }
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null) {
                // A component fixed on this object takes precedence over the one asked for. The
                // path is not used, because the value always comes from the first and only child.
                Enum axResultCmObject = (this.axResultComponent == null) ? resultComponent : this.axResultComponent;
                var res = axResultList[0].GetResultComponentValue(new GH_Path(), axResultCmObject); // Nodal supports contain only one Result Component
                return res;
            }

            /// <summary>
            /// Returns object of type AxResultValue with result that has extreme value of specified component
            /// </summary>
            /// <param name="path">Grass Hopper access to areaResult list</param> 
            /// <returns></returns>
            public override AxResultValue GetExtremeResultValue(GH_Path path) {
                // Returns a clone flagged as extreme whose children are replaced by the extreme
                // taken from the first child, so the original object is left as it was.
                AxResultValue extClone= Clone();
                extClone.isExtremeValue = true;
                extClone.axResultList.Clear();
                AxResultValue resClone = axResultList[0].GetExtremeResultValue(new GH_Path());
                extClone.axResultList.Add(resClone);
                return extClone;
            }
            /// <summary>
            /// Skips the API query when combination is already set, which happens when StoreResults
            /// got a string back. In every case it finally hands labelling on to the first child.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path) {
                var axResult = axResultList[0] as AxResultLocal;
                // The switch below matches StoreResults, but here it labels rather than fetches. A
                // load case or combination name goes into extremeCombination, and an envelope or
                // critical query fills the combination field, which is then copied to the child's
                // combination.
                if (combination == null) {
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMForces axForces = axResults.Forces;
                    ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                    if (resultCaseType == null) {
                        AddError(null, "Nodal Support Force", $"Type of the result case could not be identified.", "");
                        return;
                    }
                    EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    int shapeOrTime = (axResultCase.levelShapeOrTime <= 0) ? 1 : axResultCase.levelShapeOrTime; // specific for acceleration / harmonic response anaylsis results
                    RNodalSupportForceValues nodalSupportForceRecord = new RNodalSupportForceValues();
                    ENodalSupportForce nodalSupportForceEnvelope, nodalSupportForceCritical;
                    switch (resultCaseType.t) {
                        case EResultType.rtLoadCase:
                            axResult.extremeCombination = string.Copy(axResultCase.loadCaseName);
                            break;
                        case EResultType.rtLoadCombination:
                            axResult.extremeCombination = string.Copy(axResultCase.loadCombName);
                            break;
                        case EResultType.rtEnvelope:
                            if (axResultComponent == null) return;
                            nodalSupportForceEnvelope = (ENodalSupportForce)axResultComponent;
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            int errCodeEnv = axForces.GetEnvelopeNodalSupportForce(itemID, axResultCase.minMaxType.t, analysisType, nodalSupportForceEnvelope, ref nodalSupportForceRecord, ref combination);
                            if (errCodeEnv <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeEnv), "Nodal Support Force", $"Nodal support #{itemID}: get envelope forces has failed.", "");
                            break;
                        case EResultType.rtCritical:
                            if (axResultComponent == null) return;
                            nodalSupportForceCritical = (ENodalSupportForce)axResultComponent;
                            int errCodeCrit = axForces.GetCriticalNodalSupportForce(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, nodalSupportForceCritical, ref nodalSupportForceRecord, ref combination);
                            if (errCodeCrit <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeCrit), "Nodal Support Force", $"Nodal support #{itemID}: get forces for critical combination has failed.", "");
                            break;
                        default:
                            break;
                    }
                    // Only a non-empty string from the API replaces the child's combination.
                    if (combination != null && combination != "") {
                        axResult.combination = combination;
                    }
                }
                // Runs even when the query was skipped, so the child always gets the chance to set
                // its own label.
                axResult.StoreCombinationString(axModel, path);
            }
            /// <summary>
            /// Returns list of strings with header for GH structure column header and Excel spreadsheet table
            /// </summary>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType) {
                // Nodal supports always use NodeSuppID as the ID column, whatever item type is
                // passed.
                if (axResultList.Count == 0) return new List<string>();
                List<string> colHeaders = new List<string>() {
                    $"ResultCase", // column: 1
                    $"NodeSuppID" // column: 2
                };
                colHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType)); // gives the rest of the columns
                return colHeaders;
            }

            /// <summary>
            /// Lays out three levels, and the last element of the incoming path is dropped. For
            /// example, path {2;5} gives the case name at {2} (only if that branch is empty), the
            /// item ID at {2;0} and the component values at {2;0;0}.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false) {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                GH_Path branchPath = path.CullElement();
                if (!ghs.PathExists(branchPath) || ghs.get_Branch(branchPath).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), branchPath);
                GH_Path valuePath = path.CullElement().AppendElement(0);
                ghs.Append(new GH_Number(itemID), valuePath);
                GH_Path compPath = valuePath.AppendElement(0);
                // Every child is written into the same compPath branch rather than its own
                // sub-branch.
                for (int i = 0; i < axResultList.Count; i++) {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, compPath);
                }
                return ghs;
            }
            public override AxResultValue Clone() {
                var newInstance = CreateNewInstance(itemID, axResultCase.Clone(), (axResultComponent == null)? -1: (int)(ENodalSupportForce)axResultComponent) as AxResultForceNodalSupport;
                newInstance.isExtremeValue = this.isExtremeValue;
                // The combination string is copied so the clone does not share its string with the
                // original, and a null value stays null.
                newInstance.combination = (combination == null) ? null : string.Copy(combination);
                newInstance.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }

            public override string ToString() {
                StringBuilder sb = new StringBuilder();
                // Unlike the line classes, the header is printed unconditionally, followed by one
                // line per child.
                sb.Append($"{itemType} #{itemID}, {resultInterface} \n");
                foreach (AxResultLocal item in axResultList)
                    sb.Append(item.ToString()).Append("\n");
                return sb.ToString();
            }

        }
        public partial class AxResultForceLineSupport : AxResultValue {
            public override string Key { get => "LineSupportForce"; }
            /// <summary>
            /// Raw section indices whose position repeats the previous one. They are filled in
            /// StoreResults and left out by both FillDictWithResults and FillSectionPosXList, so
            /// values and positions stay paired.
            /// </summary>
            List<int> skipIndeces = new List<int>();
            /// <summary>
            /// API line support IDs attached to the member. They are filled in StoreResults, or on
            /// demand in StoreCombinationString, and indexed by the extreme path there.
            /// </summary>
            List<int> lineSuppIDs = new List<int>();
            /// <summary>
            /// Used by StoreCombinationString to read line support IDs when lineSuppIDs is still
            /// empty, so it must be set before that call in that case.
            /// </summary>
            public IAxisVMMembersSupports axMemberSupports = null;
            public AxResultForceLineSupport() {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itLineSupport;
                axAPIResultEnumType = typeof(ELineSupportForce);
                resCompDesciptions = new Dictionary<Enum, string>() {
                    {ELineSupportForce.Rx, "Support reaction force in local x direction [kN/m]" },
                    {ELineSupportForce.Ry, "Support reaction force in local y direction [kN/m]" },
                    {ELineSupportForce.Rz, "Support reaction force in local z direction [kN/m]" },
                    {ELineSupportForce.Rxx, "Support reaction moment about local x axis [kNm/m]" },
                    {ELineSupportForce.Ryy, "Support reaction moment about local y axis [kNm/m]" },
                    {ELineSupportForce.Rzz, "Support reaction moment about local z axis [kNm/m]" },
                    {ELineSupportForce.Rr, "Resultant support reaction force [kN/m]" },
                    {ELineSupportForce.Rrr, "Resultant support reaction moment [kNm/m]" },
                };
            }
            /// <summary>
            /// A negative component ID gives a null component; any other value is cast to
            /// ELineSupportForce.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID) {
                Enum resultComponent = (resultComponentEnumID < 0) ? null : (Enum)(ELineSupportForce)resultComponentEnumID;
                return new AxResultForceLineSupport() { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponent };
            }
            /// <summary>
            /// Fetches reactions at every section of the member's line supports in one API call
            /// chosen by the case type. It then drops repeated positions and stores one child per
            /// remaining section, each with its position.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel) {
                IAxisVMMembersSupports axMemberSupports = axModel.MembersSupports;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                if (resultCaseType == null) {
                    AddError(null, "Line Support Force", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int shapeOrTime = (axResultCase.levelShapeOrTime <= 0) ? 1 : axResultCase.levelShapeOrTime; // specific for acceleration / harmonic response anaylsis results
                // Each call appends the member's line support IDs to lineSuppIDs.
                axMemberSupports.GetLineSupportIds(itemID, out Array lineSupportIDs);
                
                foreach (int lineSuppID in lineSupportIDs)
                    lineSuppIDs.Add(lineSuppID);
                // The section count sizes the arrays handed to the API. Both arrays are passed by
                // ref, so the API may return arrays of its own.
                int pointCount = axMemberSupports.get_SectionCount(itemID, analysisType);
                Array lineSupportForceArray = new RLineSupportForceValues[pointCount];
                Array positionsArray = new double[pointCount];
                ELineSupportForce lineSupportForceEnvelope, lineSupportForceCritical;
                switch (resultCaseType.t) {
                    case EResultType.rtLoadCase:
                        int errCodeLoadCase = axForces.GetMembersSupportForcesByLoadCaseId(itemID, lcOrEnvID, shapeOrTime, analysisType, ref lineSupportForceArray, ref positionsArray);
                        if (errCodeLoadCase <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeLoadCase), "Line Support Force", $"Line support #{itemID}: get forces by load case ID has failed.", "");
                        break;
                    case EResultType.rtLoadCombination:
                        int errCodeLoadComb = axForces.GetMembersSupportForcesByLoadCombinationId(itemID, lcOrEnvID, shapeOrTime, analysisType, ref lineSupportForceArray, ref positionsArray);
                        if (errCodeLoadComb <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeLoadComb), "Line Support Force", $"Line support #{itemID}: get forces by load combination ID has failed.", "");
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need one component to search on. Without
                        // one the method returns before any child is created.
                        if (axResultComponent == null) return;
                        lineSupportForceEnvelope = (ELineSupportForce)axResultComponent;
                        // Selects the envelope by UID on the forces object before the query.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int errCodeEnv = axForces.GetEnvelopeMembersSupportForces(itemID, axResultCase.minMaxType.t, analysisType, lineSupportForceEnvelope, ref lineSupportForceArray, ref positionsArray);
                        if (errCodeEnv <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeEnv), "Line Support Force", $"Line support #{itemID}: get envelope forces has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        lineSupportForceCritical = (ELineSupportForce)axResultComponent;
                        int errCodeCrit = axForces.GetCriticalMembersSupportForces(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, lineSupportForceCritical, ref lineSupportForceArray, ref positionsArray);
                        if (errCodeCrit <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeCrit), "Line Support Force", $"Line support #{itemID}: get forces for critical combination has failed.", "");
                        break;
                    default:
                        break;
                }
                // If the API handed back no arrays, nothing is stored and skipIndeces stays
                // unchanged.
                if (lineSupportForceArray == null || positionsArray == null) return;
                // multiple sections with same length(20.0) and position(0) may occur -> skip those sections other than the first one
                int ind = 0;
                // Marks an index whenever its position equals the one just before it. For example,
                // positions [0, 0, 2.5, 5] mark index 1, leaving three children.
                double prevPos = -1.0;
                foreach (double pos in positionsArray) {
                    if (ind > 0 && pos == prevPos) skipIndeces.Add(ind);
                    prevPos = pos;
                    ind++;
                }
                FillDictWithResults(lineSupportForceArray);
                FillSectionPosXList(positionsArray);
            }
            /// <summary>
            /// Returns false unless it gets an array. Each record whose raw index is not in
            /// skipIndeces becomes one child with all eight components, added in array order.
            /// </summary>
            public override bool FillDictWithResults(object recordArray) {
                Array lineSuppportForceRecords = recordArray as Array;
                if (lineSuppportForceRecords == null) return false;
                int i = 0;
                foreach (RLineSupportForceValues lineSuppportForceRecord in lineSuppportForceRecords) {
                    if (!skipIndeces.Contains(i)) {
                        AxResultLocal axResult = new AxResultLocal(this);
                        axResult.resultValues.Add(ELineSupportForce.Rx, lineSuppportForceRecord.Rx);
                        axResult.resultValues.Add(ELineSupportForce.Ry, lineSuppportForceRecord.Ry);
                        axResult.resultValues.Add(ELineSupportForce.Rz, lineSuppportForceRecord.Rz);
                        axResult.resultValues.Add(ELineSupportForce.Rxx, lineSuppportForceRecord.Rxx);
                        axResult.resultValues.Add(ELineSupportForce.Ryy, lineSuppportForceRecord.Ryy);
                        axResult.resultValues.Add(ELineSupportForce.Rzz, lineSuppportForceRecord.Rzz);
                        axResult.resultValues.Add(ELineSupportForce.Rr, lineSuppportForceRecord.Rr);
                        axResult.resultValues.Add(ELineSupportForce.Rrr, lineSuppportForceRecord.Rrr);
                        axResultList.Add(axResult);
                    }
                    i++;
                }
                return true;
            }
            /// <summary>
            /// Walks the positions alongside the raw indices. It gives the j-th kept child the
            /// position of the j-th non-skipped entry, so it must use the same skipIndeces as
            /// FillDictWithResults.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray) {
                int i = 0;
                int j = 0;
                foreach (double sectionPosX in posXArray) {
                    // Stops with false once the child counter has gone past the number of
                    // children.
                    if (j > axResultList.Count) 
                        return false;
                    if (!skipIndeces.Contains(i)) {
                        AxResultLocal axResult = axResultList[j] as AxResultLocal;
                        axResult.sectionPosX = sectionPosX;
                        j++;
                    }
                    i++;
                }
                return true;
            }
            /// <summary>
            /// Computes the selected component for every child and returns a one-element path to
            /// the smallest value when the case asks for a minimum, or to the largest otherwise.
            /// Ties resolve to the first matching child. For example, values [3, -7, -7] with a
            /// minimum give path {1}.
            /// </summary>
            public override GH_Path GetExtremumPath() {
                List<double> compValues = new List<double>();
                for (int i = 0; i < axResultList.Count; i++) {
                    double compVal = GetResultComponentValue(new GH_Path(i), null);
                    compValues.Add(compVal);
                }
                bool isMinVal = (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN);
                int maxInd = -1;
                if (isMinVal) {
                    // LINQ Min and Max throw on an empty sequence, so this needs at least one
                    // child.
                    double minVal = compValues.Min();
                    maxInd = compValues.FindIndex(x => x == minVal);
                } else {
                    double maxVal = compValues.Max();
                    maxInd = compValues.FindIndex(x => x == maxVal);
                }
                GH_Path path = new GH_Path(maxInd);
                return path;
            }
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null) {
                // A component fixed on this object takes precedence. The first path index selects
                // the child, so the path must hold a valid child index.
                Enum axResultCmObject = (this.axResultComponent == null) ? resultComponent : this.axResultComponent;
                int[] pathIndices = path.Indices;
                var res = ((AxResultLocal)axResultList[pathIndices[0]]).GetResultComponentValue(new GH_Path(), axResultCmObject);
                return res;
            }
            /// <summary>
            /// Returns object of type AxResultValue with result that has extreme value of specified component
            /// </summary>
            /// <param name="path">Grass Hopper access to areaResult list</param> 
            /// <returns></returns>
            public override AxResultValue GetExtremeResultValue(GH_Path path) {
                // Clones this object, marks the clone as extreme and keeps only the extreme of the
                // child picked by the first path index.
                AxResultValue extClone = Clone();
                extClone.isExtremeValue = true;
                extClone.axResultList.Clear();
                int[] pathIndices = path.Indices;
                AxResultValue resClone = axResultList[pathIndices[0]].GetExtremeResultValue(new GH_Path());
                extClone.axResultList.Add(resClone);
                return extClone;
            }
            /// <summary>
            /// Labels the extreme at one section with its combination. The first path index is
            /// split into a line support and a section on the assumption of three sections per
            /// support: support index = index / 3 and section = index % 3 + 1. For example, index 7
            /// gives lineSuppIDs[2] and section 2.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path) {
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType resultCaseType = axResultCase.GetResultCaseType();
                if (resultCaseType == null) {
                    AddError(null, "Line Support Force", $"Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int shapeOrTime = (axResultCase.levelShapeOrTime <= 0) ? 1 : axResultCase.levelShapeOrTime; // specific for acceleration / harmonic response anaylsis results
                int pathInd = path.Indices[0];
                // When StoreResults has not run on this instance, the IDs are read through the
                // axMemberSupports field instead.
                if (lineSuppIDs.Count == 0) {
                    axMemberSupports.GetLineSupportIds(itemID, out Array lineSupportIDs);
                    foreach (int lineSuppID in lineSupportIDs)
                        lineSuppIDs.Add(lineSuppID);
                }
                int lineSuppID_calc = lineSuppIDs[pathInd / 3];
                int sectionIndex = (pathInd % 3) + 1;
                RLineSupportForceValues lineSupportForceRecord = new RLineSupportForceValues();
                double sectionPosX = 0.0;
                string combination = null;
                // The label is always written into the first child, whatever child the path points
                // to.
                var axResult = axResultList[0] as AxResultLocal;
                ELineSupportForce lineSupportForceEnvelope, lineSupportForceCritical;
                switch (resultCaseType.t) {
                    case EResultType.rtLoadCase:
                        // For a load case or load combination the case name is the label, and no
                        // section query is made.
                        axResult.extremeCombination = string.Copy(axResultCase.loadCaseName);
                        break;
                    case EResultType.rtLoadCombination:
                        axResult.extremeCombination = string.Copy(axResultCase.loadCombName);
                        break;
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        lineSupportForceEnvelope = (ELineSupportForce)axResultComponent;
                        // The envelope is selected by UID before asking for the extreme at the
                        // computed support and section.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int errCodeEnv = axForces.GetEnvelopeLineSupportForce(lineSuppID_calc, sectionIndex, axResultCase.minMaxType.t, analysisType, lineSupportForceEnvelope, ref lineSupportForceRecord, ref sectionPosX, ref combination);
                        if (errCodeEnv <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeEnv), "Line Support Force", $"Line support #{itemID}: get envelope forces has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        lineSupportForceCritical = (ELineSupportForce)axResultComponent;
                        // Critical queries also pass the combination type and return the governing
                        // combination for that section.
                        int errCodeCrit = axForces.GetCriticalLineSupportForce(lineSuppID_calc, sectionIndex, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, lineSupportForceCritical, ref lineSupportForceRecord, ref sectionPosX, ref combination);
                        if (errCodeCrit <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(errCodeCrit), "Line Support Force", $"Line support #{itemID}: get forces for critical combination has failed.", "");
                        break;
                    default:
                        break;
                }
                // Only a non-empty combination from the API replaces the label; otherwise the
                // earlier value stays.
                if (combination != null && combination != "") {
                    axResult.extremeCombination = combination;
                }
            }
        }
    }
}
