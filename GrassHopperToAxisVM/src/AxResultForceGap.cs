/*
 * Reads the axial force of one gap element for one result case and wraps it in a single
 * AxResultLocal child. StoreResults caches the line at itemID and selects the API call from the
 * result case type. It collects the force and a combination string, then FillDictWithResults
 * builds the child. GetResultComponentValue, GetExtremeResultValue and StoreCombinationString all
 * read axResultList[0], so they depend on StoreResults having filled it first.
 * StoreCombinationString queries the combination again only when none was captured.
 * ConvertToGHStructure, Clone and ToString carry gapID, parsed from the line's Name, next to the
 * API itemID.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Grasshopper
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

// AxisVM
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxResultForceGap : AxResultValue
        {
            public override string Key { get => "GapForce"; }

            /// <summary>
            /// Set by ref from the API calls in StoreResults and StoreCombinationString; null means
            /// no combination has been captured yet, which makes StoreCombinationString query the
            /// API again.
            /// </summary>
            private string combination = null;

            /// <summary>
            /// Set in FillDictWithResults from the line's Name; stays 0 when no line is cached.
            /// </summary>
            public int gapID = 0;
            public IAxisVMLines axLines = null;
            public IAxisVMLine axLine = null;

            #region Constructors
            public AxResultForceGap()
            {
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itGap;
                axAPIResultEnumType = typeof(ELineForce);
                // Only the axial component lfAx is described, matching the single value stored per
                // gap.
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    { ELineForce.lfAx, "Gap force [m]" },
                };
            }
            #endregion

            #region Required virtual functions
            /// <summary>
            /// A negative resultComponentEnumID gives a null component; Clone passes -1 for that
            /// case.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumDesc;
                if (resultComponentEnumID < 0) enumDesc = null;
                else enumDesc = (ELineForce)resultComponentEnumID;
                return new AxResultForceGap
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumDesc
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                // itemID is used both as the line index here and as the gap ID in the force calls
                // below.
                axLine = axLines[itemID];

                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Gap Force", 
                        "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType anaType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // Zero or negative values fall back to 1, e.g. 0 becomes 1.
                int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                // Keeps 0.0 if the API call fails; no case returns early, so a child holding 0.0
                // is still added below.
                double gapForce = 0.0;

                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        int resultBasic = axForces.GetGapForceByLoadCaseId(itemID, lcOrEnvID, levelShapeOrTime, anaType, ref gapForce, ref combination);
                        if (resultBasic <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultBasic), "Gap Force",
                            $"Gap #{itemID}: get forces by load case ID has failed.", "");
                        break;
                    case EResultType.rtLoadCombination:
                        int resultComb = axForces.GetGapForceByLoadCombinationId(itemID, lcOrEnvID, levelShapeOrTime, anaType, ref gapForce, ref combination);
                        if (resultComb <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultComb), "Gap Force",
                            $"Gap #{itemID}: get forces by load combination ID has failed.", "");
                        break;
                    case EResultType.rtEnvelope:
                        // The envelope is selected through EnvelopeUID on the forces object before
                        // the call.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int resultEnv = axForces.GetEnvelopeGapForce(itemID, axResultCase.minMaxType.t, anaType, 
                            ref gapForce, ref combination);
                        if (resultEnv <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultEnv), "Gap Force",
                            $"Gap #{itemID}: get envelope forces has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        int resultCritical = axForces.GetCriticalGapForce(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, anaType,
                            ref gapForce, ref combination);
                        if (resultCritical <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultCritical), "Gap Force",
                            $"Gap #{itemID}: get forces for critical combination has failed.", "");
                        break;
                }

                // The boxed double matches the type test in FillDictWithResults.
                FillDictWithResults(gapForce);
            }

            /// <summary>
            /// Populates the resultList of this AxResultValue with the result data.
            /// </summary>
            /// <param name="results"></param>
            /// <returns></returns>
            public override bool FillDictWithResults(Object results)
            {
                // Only a boxed double is accepted; any other object adds no child and returns
                // false.
                if (!(results is double)) return false;

                double forceAx = (double)results;

                // The line Name must hold integer text, since Convert.ToInt32 throws on a
                // non-numeric string.
                if (axLine != null) gapID = Convert.ToInt32(axLine.Name);
                AxResultLocal axResultLocal = new AxResultLocal(this);
                axResultLocal.resultValues.Add(ELineForce.lfAx, forceAx);
                // The combination captured by StoreResults is copied onto the child at fill time.
                axResultLocal.combination = combination;
                axResultList.Add(axResultLocal);
    
                return true;
            }

            /// <summary>
            /// Returns the result component as a double.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="resultComponent"></param>
            /// <returns></returns>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The component fixed on this instance takes precedence over the argument; the
                // argument is used only when none is set.
                Enum resultComponent_ = (axResultComponent == null) ? resultComponent : axResultComponent;
                // The path is ignored because a gap has exactly one child result.
                double resultValue = axResultList[0].GetResultComponentValue(new GH_Path(), resultComponent_);
                return resultValue;
            }

            /// <summary>
            /// Returns the extreme result (as a cloned object).
            /// isExtremeValue will be true.
            /// </summary>
            /// <param name="path"></param>
            /// <returns></returns>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps the case and gap data, but its cloned children are dropped and
                // replaced by the child's extreme value.
                AxResultValue axValueData = Clone();
                axValueData.isExtremeValue = true;
                axValueData.axResultList.Clear();

                AxResultValue extValue = axResultList[0].GetExtremeResultValue(new GH_Path());
                axValueData.axResultList.Add(extValue);
                return axValueData;
            }

            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // The combination string is written to the single local child.
                AxResultLocal axResultData = axResultList[0] as AxResultLocal;

                // The API is queried only when StoreResults did not capture a combination.
                if (combination == null)
                {
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMForces axForces = axResults.Forces;
                    ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                    if (resultType == null)
                    {
                        AddError(null, "Gap Force", 
                            "Type of the result case could not be identified.", "");
                        return;
                    }

                    EAnalysisType anaType = axResultCase.GetAnalysisType().t;
                    int lcOrEnvID = axResultCase.lcOrEnvID;
                    int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                    // Receives the force again; only the combination from this call is used.
                    double resVal = 0.0;

                    switch (resultType.t)
                    {
                        case EResultType.rtLoadCase:
                            // For load cases and load combinations the case name itself serves as
                            // the extreme combination, and combination stays null.
                            axResultData.extremeCombination = String.Copy(axResultCase.loadCaseName);
                            break;
                        case EResultType.rtLoadCombination:
                            axResultData.extremeCombination = String.Copy(axResultCase.loadCombName);
                            break;
                        case EResultType.rtEnvelope:
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            int resultEnv = axForces.GetEnvelopeGapForce(this.itemID, axResultCase.minMaxType.t, anaType, ref resVal, ref combination);
                            if (resultEnv <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultEnv), "Gap Force",
                                $"Gap #{itemID}: get envelope forces has failed.", "");
                            break;
                        case EResultType.rtCritical:
                            int resultCritical = axForces.GetCriticalGapForce(this.itemID, axResultCase.minMaxType.t, axResultCase.combType.t,
                                anaType, ref resVal, ref combination);
                            if (resultCritical <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultCritical), "Gap Force",
                                $"Gap #{itemID}: get forces for critical combination has failed.", "");
                            break;
                    }
                }

                // An empty string is ignored the same way as null, so the child keeps any earlier
                // value.
                if (combination != null && combination != "") 
                {
                    axResultData.combination = combination;
                }

                // If more levels are added to the tree (e.g. along axis).
                axResultData.StoreCombinationString(axModel, path);
            }

            /// <summary>
            /// Returns the header strings to be used in a DataTree conversion or table representation, for the corresponding result interface and item type.
            /// All headers for each child AxResultValue should be returned.
            /// </summary>
            /// <param name="itemType"></param>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Without a child there are no headers to add, so the list is empty.
                if (axResultList.Count == 0) return new List<string>();
                // These three columns come before the child's own headers, matching the case
                // label, gapID and itemID branches written by ConvertToGHStructure.
                List<string> resultHead = new List<string>
                {
                    "ResultCase",
                    "GapID",
                    "LineID"
                };
                resultHead.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return resultHead;
            }

            /// <summary>
            /// Converts the AxResultValue to Grasshopper IGH_Goo-s and appends them in a GH_Path to a GH_Structure. 
            /// Returns the result structure.
            /// </summary>
            /// <param name="itemType"></param>
            /// <param name="ghs"></param>
            /// <param name="path"></param>
            /// <param name="param">This option was reserved throughout the AXH23 library, in order to enable 
            /// conversion of only the geometric parameters of the objects to GH structures.
            /// This option is not available now as of AXH23-7.</param>
            /// <returns></returns>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs,
              GH_Path path, Boolean param = false)
            {
                // With no child a new empty structure is returned, and the passed ghs is left
                // unchanged.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path parentPath = path.CullElement();
                // The case label is appended only when the parent branch is missing or empty, so
                // sibling gaps under the same parent add it once.
                if (!(ghs.PathExists(parentPath)) || ghs.get_Branch(parentPath).Count == 0) ghs.Append(new GH_String(axResultCase.ToString()), parentPath);

                // The gap branch uses path itself. Example: path {0;3} puts the
                // case label at {0}, gapID at {0;3}, and itemID plus local values at {0;3;0}.
                GH_Path ghLinePath = new GH_Path(path);
                ghs.Append(new GH_Number(gapID), ghLinePath);

                GH_Path ghAPIIdPath = ghLinePath.AppendElement(0);
                ghs.Append(new GH_Number(itemID), ghAPIIdPath);
                // Each child writes its values into the same itemID branch.
                for (int i = 0; i < axResultList.Count; i++)
                {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, ghAPIIdPath);
                }
                return ghs;
            }

            /// <summary>
            /// Deep clones the AxResultValue and returns result.
            /// </summary>
            /// <returns></returns>
            public override AxResultValue Clone()
            {
                // A null component maps to -1, so CreateNewInstance sets a null component again on
                // the clone.
                int AxRodresultComponent = (axResultComponent == null) ? -1 : (int)((ELineForce)axResultComponent);
                AxResultForceGap axRes = CreateNewInstance(this.itemID, this.axResultCase.Clone(), AxRodresultComponent) as AxResultForceGap;

                axRes.isExtremeValue = this.isExtremeValue;
                // The model line references are shared with the original, not copied.
                axRes.axLines = this.axLines;
                axRes.axLine = this.axLine;
                axRes.gapID = this.gapID;
                // String.Copy gives the clone its own combination string.
                axRes.combination = (combination == null) ? null : String.Copy(combination);

                // Children are cloned one by one so the copy does not share result objects with
                // the original.
                axRes.axResultList.AddRange(this.axResultList.ConvertAll(x =>
                {
                    return x.Clone();
                }));

                return axRes;
            }

            /// <summary>
            /// Creates a string from the AxResultValue (e.g. for displaying data).
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                StringBuilder sB = new StringBuilder();
                // Shows both the gap ID from the line Name and the API itemID.
                sB.Append($"{itemType} #{gapID} (API: {itemID}), {resultInterface} \n");
                foreach(AxResultLocal resultComp in axResultList) sB.Append(resultComp.ToString()).Append("\n");

                return sB.ToString();
            }
            #endregion
        }
    }
}
