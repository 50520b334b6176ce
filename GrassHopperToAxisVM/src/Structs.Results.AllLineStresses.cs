/*
 * Reads the stresses of every line of an AxisVM model with one API call and splits the flat result
 * arrays into one line-stress result per line that has sections. StoreResults fetches the per-line
 * section counts together with the values and positions, and keeps only the lines whose count is
 * positive. FillDictWithResults first creates the per-line children through the "LineStress" key,
 * then cuts the value array into slices by those counts; FillSectionPosXList cuts the position
 * array the same way. validLineIDs, nonNullSectionCounts and axResultList share one index, so
 * these steps must run in this order.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using AxisVM;
using System;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxResultStressAllLines : AxResultValue
        {
            /// <summary>
            /// Lookup key for this all-lines result.
            /// </summary>
            public override string Key { get => "AllLineStress"; }
            public ELongBoolean independentStressPt = ELongBoolean.lbFalse;
            /// <summary>
            /// Raw section counts from the API, where index i belongs to line i+1, including lines
            /// with 0 sections.
            /// </summary>
            private List<int> lineSectionCountList = new List<int>();
            /// <summary>
            /// Parallel lists: the ID and section count of each line with at least one section, in
            /// the same order as axResultList.
            /// </summary>
            private List<int> validLineIDs = new List<int>(); 
            private List<int> nonNullSectionCounts = new List<int>();
            private IAxisVMLines axLines = null;

            public AxResultStressAllLines()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itLine;
                axAPIResultEnumType = typeof(ELineStress);
            }

            //method needs to be overriden in subclasses
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumResComp = (resultComponentEnumID < 0) ? null : (ELineStress)resultComponentEnumID;
                return new AxResultStressAllLines() { itemID = itemID, axResultCase = axResultCase, axResultComponent = enumResComp };
            }

            //member: "extreme" value
            public override void StoreResults(IAxisVMModel axModel)
            {
                    
                axLines = axModel.Lines;

                IAxisVMResults axResult = axModel.Results;
                IAxisVMStresses axStresses = axResult.Stresses;

                // Identifying Result Case
                ENUM_ResultType rType = axResultCase.GetResultCaseType(); //by loadcase, comb and env
                if (rType == null)
                {
                    AddError(null, "Line Stress", "Type of the result case could not be identified.");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;   // linear or nonlinear
                int lcOrCombOrEnvID = axResultCase.lcOrEnvID;// LoadCase ID / Load Combination ID / Envelope Element ID
                int shapeOrTimeEnumIntVal = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                // One count slot per model line; the value and position arrays are left null for
                // the API to allocate.
                int resSize = axLines.Count;
                Array sectionCount = new int[resSize];
                Array valuesListOut = null;
                Array sectionPosXListOut = null;

                ELineStress eRes;

                switch (rType.t)
                {
                    case EResultType.rtLoadCase:
                        // load case results
                        var getRes = axStresses.GetAllLineStressesByLoadCaseId(
                            lcOrCombOrEnvID,
                            shapeOrTimeEnumIntVal,
                            analysisType,
                             ref sectionCount,
                             ref valuesListOut,
                             ref sectionPosXListOut);
                        // A return value of 0 or less records the error and continues; the message
                        // uses this object's itemID, not a line ID.
                        if (!(getRes > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes), "Line Stress", string.Format("Line #{0}: get stresses by load case ID has failed.", itemID));
                        }
                        break;

                    case EResultType.rtLoadCombination:
                        // load combination results
                        var getRes1 = axStresses.GetAllLineStressesByLoadCombinationId(
                            lcOrCombOrEnvID,
                            shapeOrTimeEnumIntVal,
                            analysisType,
                             ref sectionCount,
                             ref valuesListOut,
                             ref sectionPosXListOut);
                        if (!(getRes1 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes1), "Line Stress", string.Format("Line #{0}: get stresses by load combination ID has failed.", itemID));
                        }
                        break;

                    case EResultType.rtEnvelope:
                        // envelope results
                        if (axResultComponent == null) return;

                        // Envelope and critical results need a component; without one nothing is
                        // stored. The envelope UID and the independent-point flag are set on the
                        // shared stresses object before the call.
                        eRes = (ELineStress)axResultComponent;
                        axStresses.EnvelopeUID = axResultCase.lcOrEnvUID;
                        axStresses.IndependentStressPoints = independentStressPt;
                        var getRes2 = axStresses.GetAllEnvelopeLineStresses(
                            axResultCase.minMaxType.t, analysisType, eRes,
                            ref sectionCount,
                            ref valuesListOut,
                            ref sectionPosXListOut);
                        if (!(getRes2 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes2), "Line Stress", string.Format("Line #{0}: get envelope stresses has failed.", itemID));
                        }
                        break;

                    case EResultType.rtCritical:
                        // critical combination results
                        if (axResultComponent == null) return;

                        eRes = (ELineStress)axResultComponent;
                        axStresses.IndependentStressPoints = independentStressPt;
                        var getRes3 = axStresses.GetAllCriticalLineStresses(
                            axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, eRes,
                            ref sectionCount,
                             ref valuesListOut,
                             ref sectionPosXListOut);
                        if (!(getRes3 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes3), "Line Stress", string.Format("Line #{0}: get stresses for critical combination has failed.", itemID));
                        }
                        break;
                }

                // If any of the three arrays is still null, nothing is stored.
                if (sectionCount == null || valuesListOut == null || sectionPosXListOut == null) return;

                foreach (int c in sectionCount)
                {
                    lineSectionCountList.Add(c);
                }

                // Lines with no sections are skipped, e.g. counts [3, 0, 2] give IDs [1, 3] and
                // counts [3, 2].
                for (int i = 0; i < lineSectionCountList.Count; i++)
                {
                    int counterValue = lineSectionCountList[i];
                    if (counterValue > 0)
                    {
                        validLineIDs.Add((i + 1));
                        nonNullSectionCounts.Add(counterValue);
                    }
                }

                // FillDictWithResults creates the children that FillSectionPosXList fills
                // afterwards, so the order matters.
                FillDictWithResults(valuesListOut);
                FillSectionPosXList(sectionPosXListOut);
            }

            //member: data-list of results
            public override bool FillDictWithResults(object recordArray)
            {
                // The children are created first so that axResultList lines up with
                // nonNullSectionCounts.
                FillLineResultList();

                int axResultList_index = 0;
                int valuesListOut_index = 0;
                List<RLineStressValues> newValues = new List<RLineStressValues>();
                Array valuesListOut = recordArray as Array;
                if (valuesListOut == null) return false;
                foreach (RLineStressValues val in valuesListOut)
                {
                    if (valuesListOut_index < nonNullSectionCounts[axResultList_index])
                    {
                        newValues.Add(val);
                        valuesListOut_index++;
                    }
                    // When a line's slice is complete it is handed to that child, and the slice
                    // counter resets for the next line.
                    if (valuesListOut_index == nonNullSectionCounts[axResultList_index])
                    {
                        //add member section data to axValuesList; reset axValues[] array
                        axResultList[axResultList_index].FillDictWithResults(newValues.ToArray());
                        axResultList_index++;
                        valuesListOut_index = 0;
                        newValues.Clear();
                    }                 
                }
                return true;
            }

            private void FillLineResultList()
            {
                EResultType rType = axResultCase.GetResultCaseType().t;
                // The component is passed on only for envelope and critical results; otherwise -1
                // makes the child's component null.
                int resComponentEnumInt = (rType == EResultType.rtEnvelope || rType == EResultType.rtCritical) && (axResultComponent != null) ? (int)((ELineForce)axResultComponent) : -1;
                for (int i = 0; i < validLineIDs.Count; i++)
                {
                    // Creating the child through the registry key gives an AxResultStressLine with
                    // the same case.
                    AxResultStressLine newline = (AxResultStressLine)ResultHandler.GetByKey("LineStress").CreateNewInstance(validLineIDs[i], axResultCase, resComponentEnumInt);
                    // Only the lines collection is handed over; the child's axLine stays null, so
                    // it reads truss names by ID.
                    newline.axLines = axLines;
                    axResultList.Add(newline);
                }
            }

            //member: data-list of positions
            public override bool FillSectionPosXList(Array posXArray)
            {
                int axResultList_index = 0;
                int posXArray_index = 0;
                List<double> newPosXList = new List<double>();
                // Positions are sliced with the same counts as the values, so each child gets as
                // many positions as records.
                foreach (double posX in posXArray)
                {
                    if (posXArray_index < nonNullSectionCounts[axResultList_index])
                    {
                        newPosXList.Add(posX);
                        posXArray_index++;
                    }
                    if (posXArray_index == nonNullSectionCounts[axResultList_index])
                    {
                        AxResultStressLine line = axResultList[axResultList_index] as AxResultStressLine;
                        line.FillSectionPosXList(newPosXList.ToArray());
                        axResultList_index++;
                        posXArray_index = 0;
                        newPosXList.Clear();
                    }
                }
                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers come from the first line; an empty list is returned when there are none.
                if (axResultList.Count == 0) return new List<string>();
                return axResultList[0].GetColumnHeaders(itemType);
            }

            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                // Descriptions come from the first line, so at least one line result must exist.
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // Each line is written under the path with its list index appended; this level
                // adds no label or ID of its own.
                for (int ii = 0; ii < axResultList.Count; ii++)
                {
                    GH_Path pth = path.AppendElement(ii);
                    axResultList[ii].ConvertToGHStructure(itemType, ghs, pth);
                }
                return ghs;
            }

            public override bool SetIndependentStressPt(bool isIndependentStressPt)
            {
                independentStressPt = (isIndependentStressPt ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                return isIndependentStressPt;
            }

            public override AxResultValue Clone()
            {
                int axResultComponentEnumID = (axResultComponent == null) ? -1 : (int)((ELineStress)axResultComponent);
                AxResultStressAllLines axClone = (AxResultStressAllLines)this.CreateNewInstance(itemID, axResultCase.Clone(), axResultComponentEnumID);
                axClone.isExtremeValue = isExtremeValue;
                axClone.independentStressPt = independentStressPt;
                // The count and ID lists are copied as new lists, the lines collection is shared,
                // and each child is cloned.
                axClone.axLines = axLines;
                axClone.lineSectionCountList = lineSectionCountList.ConvertAll(x => x);
                axClone.validLineIDs = validLineIDs.ConvertAll(x => x);
                axClone.nonNullSectionCounts = nonNullSectionCounts.ConvertAll(x => x);

                axClone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return axClone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // A header line is followed by each line's own text.
                sb.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                foreach (AxResultStressLine axStress in axResultList) sb.Append(axStress.ToString()).Append("\n");
                return sb.ToString();
            }
        }
    }
}
