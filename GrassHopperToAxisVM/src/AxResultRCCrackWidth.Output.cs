using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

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
        public partial class AxResultRCCrackWidth : AxResultValue
        {
            #region Required virtual functions
            /// <summary>
            /// Stores a combination string in the parent AxResultRCCrackWidthPoint (AxResultRCCrackWidthPoint.extremeCombination),
            /// if isExtremeValue is true.
            /// The string should identify the combination if it has a corresponding extreme value.
            /// Otherwise it should contain all combinations separated by commas.
            /// </summary>
            /// <param name="axModel"></param>
            /// <param name="path">The parent AxResultRCCrackWidthPoint is located at path. 
            /// Note that multiple AxResultRCCrackWidths may share the same AxResultRCCrackWidthPoint (at the same, or different levels of the result tree),
            /// so in that case this function will be called multiple times. If not careful, this may result in assigning a wrong string, or repeating assignments to the
            /// same AxResultRCCrackWidthPoint. Note, however, that the this is not a problem per se, because each AxResultRCCrackWidthPoint will correspond to a unique ID,
            /// extreme values are determined at that ID, and it contains all results for this extreme value, so storing the combination string to them is a one-to-one operation.
            /// However, here we want to keep it simple and go through all possible AxResultValue-s (of type AxResultRCCrackWidthPoint) contained by this object (although note
            /// that the provided path should be sufficient at the end).
            /// </param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // Crack widths results are stored in RCrackWidths (through AxResultRCCrackWidthPoint-s).
                // However, the corresponding combination string is only stored in RCrackWidthValues,
                // so we will store it in AxResultRCCrackWidthPoint (which contains two RCrackWidthValues s).

                IAxisVMResults axResults = axModel.Results;
                IAxisVMCrackWidth axCrackWidth = axResults.CrackWidth;
                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)",
                        "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.", "");
                    return;
                }

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                // Analysis type, case ID and level are read once here and reused by whichever
                // query branch runs below.
                EAnalysisType anaType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                RCrackWidths cwAll = new RCrackWidths();
                string combination_ = null;

                // For RC elements we have one result for each surface (not each point of the surface),
                // So we only need to assign the string to one result in resultList
                AxResultRCCrackWidthPoint axResult = axResultList[0] as AxResultRCCrackWidthPoint;
                // Precondition: axResultList must hold at least one AxResultRCCrackWidthPoint, and
                // that point at least one AxResultLocal. Only this first local result receives the
                // combination string.
                AxResultLocal axResultLocal = axResult.axResultList[0] as AxResultLocal;

                // Only the bottom surface position maps to Deff, the direction StoreResults read.
                // Every other position gives DsurfBot, which forces the API query in the envelope
                // and critical branches even if a combination is already stored.
                ECrackWidth stressDirection = (axResultLocal.surfStressPos.t == ESurfaceStressPosition.ssBottom) ?
                    ECrackWidth.Deff : ECrackWidth.DsurfBot;

                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        // For a basic load case the case name is itself the combination, so no API
                        // query is needed.
                        axResultLocal.extremeCombination = String.Copy(axResultCase.loadCaseName);
                        break;
                    case EResultType.rtLoadCombination:
                        axResultLocal.extremeCombination = String.Copy(axResultCase.loadCombName);
                        break;
                    case EResultType.rtEnvelope:

                        // A stored combination is reused only when a direction is known. Otherwise
                        // the envelope is queried again to obtain the combination string.
                        if (combination == null || stressDirection == ECrackWidth.DsurfBot)
                        {
                            // The envelope query reads its envelope from EnvelopeUID on the
                            // interface, so the UID must be set before the call.
                            axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;

                            int result = axCrackWidth.GetEnvelopeCrackWidths(itemID, anaType, stressDirection, ref cwAll, ref combination_);
                            // A result of zero or below is a failure. The error is recorded but
                            // execution continues; combination_ then stays null and the string is
                            // left unchanged.
                            if (result <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(result), "Cracking (Act. Reinf.)",
                                $"Surface #{itemID}: get envelope crack widths has failed.", "");
                        }
                        else combination_ = combination;

                        break;
                    case EResultType.rtCritical:
                        if (combination == null || stressDirection == ECrackWidth.DsurfBot)
                        {
                            // Critical combinations are selected by combination type rather than
                            // by an envelope UID, so EnvelopeUID is not set here.
                            int result = axCrackWidth.GetCriticalCrackWidths(itemID, axResultCase.combType.t, anaType, stressDirection, ref cwAll, ref combination_);
                            if (result <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(result), "Cracking (Act. Reinf.)",
                                $"Surface #{itemID}: get crack widths for critical combination has failed.", "");
                        }
                        else combination_ = combination;

                        break;
                }

                // If we have found a combination_ string, set the extremeCombination of this
                if (combination_ != null && combination_ != "")
                {
                    // The raw combination string is resolved against this surface and the RC
                    // point's itemID, producing the text shown for that point.
                    IAxisVMSurface axSurface = axModel.Surfaces[itemID];
                    int axRCPointID = axResult.itemID;
                    axResultLocal.extremeCombination = GetRCExtremeCombinationString(combination_, axSurface, axRCPointID);
                }
            }

            /// <summary>
            /// Returns the header strings to be used in a DataTree conversion or table representation, for the corresponding result interface and item type.
            /// All headers for each child AxResultValue should be returned.
            /// </summary>
            /// <param name="itemType"></param>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                // All children share one layout, so the first child's headers stand for the whole
                // list. An empty list gives no headers.
                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Returns the header descriptions to be used for the component output parameters. Due to looping of the output function in
            /// ClearSelectionComponentT, this is called many times, so here the provided list of column headers are used.
            /// </summary>
            /// <param name="colHeaders"></param>
            /// <returns></returns>
            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                // Precondition: axResultList is not empty, because only the first child supplies
                // the descriptions.
                return axResultList[0].GetParameterDescriptions(colHeaders);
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
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path parentPath = path.CullElement();
                // The result-case label is written to the parent branch only once. Later siblings
                // find the branch filled and skip it.
                if (!(ghs.PathExists(parentPath)) || ghs.get_Branch(parentPath).Count == 0) ghs.Append(new GH_String(axResultCase.ToString()), parentPath);
                // Layout example for path {0;2}: the case label goes to {0}, itemID to {0;2}, and
                // children to {0;2;0}, {0;2;1} and so on.
                ghs.Append(new GH_Number(itemID), path);
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path axResultPath = path.AppendElement(i);                    
                    axResultList[i].ConvertToGHStructure(itemType, ghs, axResultPath);
                }
                return ghs;
            }

            /// <summary>
            /// Deep clones the AxResultValue and returns result.
            /// </summary>
            /// <returns></returns>
            public override AxResultValue Clone()
            {
                // With no component set, the clone falls back to cwAsx as the component ID.
                int AxRCCWresultComponent = (axResultComponent != null) ? (int)((GHAxCrackWidth)axResultComponent) : (int)GHAxCrackWidth.cwAsx;
                AxResultRCCrackWidth axRes = CreateNewInstance(this.itemID, this.axResultCase.Clone(), AxRCCWresultComponent) as AxResultRCCrackWidth;

                axRes.isExtremeValue = this.isExtremeValue;
                // ConvertAll with an identity lambda gives a new list, but the clone shares the
                // same elements with this object.
                axRes.surfPtResults_bottom = this.surfPtResults_bottom.ConvertAll(x =>
                {
                    return x;
                });
                axRes.surfPtResults_top = this.surfPtResults_top.ConvertAll(x =>
                {
                    return x;
                });

                // vertex types are cloned one by one; null entries stay null.
                axRes.vertexTypeList = this.vertexTypeList.ConvertAll(x =>
                {
                    return x?.Clone();
                });
                axRes.idList = this.idList.ConvertAll(x =>
                {
                    return x;
                });
                // The line and surface COM collections are shared by reference, not copied.
                axRes.axLines = this.axLines;
                axRes.axSurfaces = this.axSurfaces;
                // Children are deep-cloned, so changing the clone's extremeCombination leaves this
                // object untouched.
                axRes.axResultList.AddRange(this.axResultList.ConvertAll(x =>
                {
                    return x.Clone();
                }));

                axRes.surfPtCombinations.AddRange(this.surfPtCombinations.ConvertAll(x =>
                {
                    // Per-point combination strings are copied, and null entries are kept in
                    // place.
                    return (x == null) ? null : String.Copy(x);
                }));
                axRes.combination = (combination == null) ? null : String.Copy(combination);

                return axRes;
            }

            /// <summary>
            /// Creates a string from the AxResultValue (e.g. for displaying data).
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                StringBuilder sB = new StringBuilder();
                sB.Append($"{itemType} #{itemID}, {resultInterface} \n\n");
                foreach (AxResultRCCrackWidthPoint result in axResultList) sB.Append(result.ToString()).Append("\n");

                return sB.ToString();
            }
            #endregion
        }
    }
}
