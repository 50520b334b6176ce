/*
 * Reads the stresses of all members of an AxisVM model in one query and splits them into one
 * member-level result per member that has stress sections. StoreResults picks the query by result
 * case type, keeps the per-member section counts and fetches each member's line IDs with
 * BulkGetLines. It then calls FillLineSectionCountList, FillDictWithResults and
 * FillSectionPosXList in that order. The first builds per-member positions and per-line section
 * counts, the second creates the child results and hands them their stress chunks, and the third
 * gives each child its positions.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxResultStressAllMembers : AxResultValue
        {
            public override string Key { get { return "AllMemberStress"; } }
            public ELongBoolean independentStressPt = ELongBoolean.lbFalse;
            /// <summary>
            /// Section count of every member in member ID order (index i is member i+1), zeros
            /// included.
            /// </summary>
            List<int> memberSectionCountList = new List<int>();
            /// <summary>
            /// Section counts of the members with sections only; entry k is the length of the k-th
            /// stress and position chunk.
            /// </summary>
            List<int> nonnullMemberSecCountList = new List<int>();
            /// <summary>
            /// For each member with sections, the number of stress points on each of its lines,
            /// built by FillLineSectionCountList.
            /// </summary>
            List<List<int>> lineSectionCountListList = new List<List<int>>();
            /// <summary>
            /// For each member with sections, its stress point positions in the order received.
            /// </summary>
            List<List<double>> memberPosXListList = new List<List<double>>();
            List<int> validMemberIDList = new List<int>();
            /// <summary>
            /// For each member with sections, the IDs of its lines as returned by BulkGetLines.
            /// </summary>
            List<List<int>> validLineIDListList = new List<List<int>>();

            /// <summary>
            /// Set in StoreResults and handed to each child result and to clones.
            /// </summary>
            IAxisVMMembers axMembers = null;

            public AxResultStressAllMembers()
            {
                this.resultInterface.t = GHAxResultInterface.rtStress;
                this.itemType.t = GHAxItemType.itMember;
                this.axAPIResultEnumType = typeof(ELineStress);
            }

            /// <summary>
            /// A negative component ID means no component: -1 gives a null axResultComponent, which
            /// the envelope and critical branches of StoreResults answer by returning early.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resComp;
                if (resultComponentEnumID < 0) resComp = null;
                else resComp = (ELineStress)resultComponentEnumID;

                return new AxResultStressAllMembers()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resComp,
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                axMembers = axModel.Members;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType axResultType = axResultCase.GetResultCaseType();
                if (axResultType == null)
                {
                    AddError(null, "Member Stress", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int LevelShapeOrTime = axResultCase.levelShapeOrTime;
                // Levels below 1 are raised to 1, e.g. 0 becomes 1.
                if (LevelShapeOrTime < 1) LevelShapeOrTime = 1;

                int count = axMembers.Count;
                // recordArray starts as an int array with one slot per member and is passed by ref
                // so the API can replace it; the stress and position arrays start null.
                Array recordArray = new int[count];
                Array recLinestressArray = null;
                Array posXArray = null;

                // --------------------------------------------------------

                int resultError = 0;

                // A result type outside these four cases runs no query, so the stress and position
                // arrays stay null and the method returns at the null check after the switch.
                switch (axResultType.t)
                {
                    case EResultType.rtLoadCase:

                        resultError = axStresses.GetAllMemberStressesByLoadCaseId(
                            lcOrEnvID, LevelShapeOrTime, analysisType, 
                            ref recordArray, ref recLinestressArray, ref posXArray);

                        // A failed query is only reported; execution continues to the null check
                        // after the switch.
                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Member Stress", "Get all member stresses by load case ID has failed.");
                        break;

                    case EResultType.rtLoadCombination:

                        resultError = axStresses.GetAllMemberStressesByLoadCombinationId(
                            lcOrEnvID, LevelShapeOrTime, analysisType, 
                            ref recordArray, ref recLinestressArray, ref posXArray);

                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Member Stress", "Get all member stresses by load combination ID has failed.");

                        break;

                    case EResultType.rtEnvelope:

                        // Envelope and critical queries need a stress component; without one the
                        // method returns without reporting an error.
                        if (axResultComponent == null) return;
                        ELineStress lineStressComp = (ELineStress)axResultComponent;

                        // The envelope is chosen by setting EnvelopeUID on the stresses object
                        // before the call, not by an ID argument.
                        axStresses.EnvelopeUID = this.axResultCase.lcOrEnvUID;

                        resultError = axStresses.GetAllEnvelopeMemberStresses(
                            axResultCase.minMaxType.t,
                            analysisType,
                            lineStressComp, ref recordArray, ref recLinestressArray, ref posXArray);


                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Member Stress", "Get all member envelope stresses has failed.");
                        break;


                    case EResultType.rtCritical:

                        if (axResultComponent == null) return;
                        lineStressComp = (ELineStress)axResultComponent;

                        resultError = axStresses.GetAllCriticalMemberStresses(
                            axResultCase.minMaxType.t,
                            (EVariabilityType)axResultCase.combType.t, 
                            analysisType,
                            lineStressComp, ref recordArray, ref recLinestressArray, ref posXArray);


                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Member Stress", "Get all member stresses for critical combination has failed.");
                        break;
                }

                // All three arrays are used below; if any is still null nothing is stored.
                if (recordArray == null || recLinestressArray == null || posXArray == null) return;

                foreach (int item in recordArray)
                {
                    memberSectionCountList.Add(item); //section count per member
                }
                // Index i maps to member ID i+1; e.g. counts [3, 0, 5] give valid IDs [1, 3] and
                // nonzero counts [3, 5].
                for (int i = 0; i < memberSectionCountList.Count; i++)
                {
                    int item = memberSectionCountList[i];
                    if (item > 0)
                    {
                        validMemberIDList.Add(i + 1); //Add valid member IDs
                        nonnullMemberSecCountList.Add(item); //Add section counts without the properties in the dictionary
                        continue;
                    }
                }

                List<int> memberId = new List<int>();
                // Every member ID from 1 to count is requested, not just those with sections, so
                // the returned line data lines up with memberSectionCountList.
                for (int i = 1; i <= count; i++)
                {
                    memberId.Add(i);
                }
                Array linesOfMembers = null;
                Array positionXlines = null;

                // The first array comes back with the number of lines per member, the second with
                // the line IDs of all members back to back.
                int LineOfMemberError = axMembers.BulkGetLines(memberId.ToArray(), ref linesOfMembers, ref positionXlines);
                if (LineOfMemberError <= 0 || linesOfMembers == null || positionXlines == null)
                {
                    AddError(Converter.GetErrorEnumMember<EMembersError>(LineOfMemberError),
                        "Member Stress", "Bulk get line data by members failed (to collect line IDs).");
                    return;
                }

                //Collect the number of lines (lineSecCount) per member
                List<int> numberOfLinePerMember = new List<int>();
                // linesOfMembers is set here, because a failed BulkGetLines returns above.
                foreach (var numberOfLine in linesOfMembers)
                {
                    numberOfLinePerMember.Add((int)numberOfLine);
                }
                // The flat line ID list is cut into one list per member by counting up to that
                // member's line count. E.g. counts [2, 1] and IDs [10, 11, 12] give {10, 11} for
                // member 1 and {12} for member 2. Lists of members whose section count is zero are
                // dropped.
                int memberIndex = 0;
                int lineCounter = 0;
                List<int> tempLineID = new List<int>();
                foreach (var lineID in positionXlines)
                {
                    tempLineID.Add((int)lineID);
                    lineCounter++;

                    if (lineCounter == numberOfLinePerMember[memberIndex])
                    {
                        if (this.memberSectionCountList[memberIndex] != 0)
                            validLineIDListList.Add(tempLineID);

                        memberIndex++;
                        lineCounter = 0;
                        // A new list is made instead of clearing, because the previous list object
                        // is now stored in validLineIDListList.
                        tempLineID = new List<int>();
                    }
                }

                // Order matters: FillDictWithResults reads lineSectionCountListList built here and
                // creates the child results that FillSectionPosXList then indexes.
                FillLineSectionCountList(posXArray); // After we know all the lines
                FillDictWithResults(recLinestressArray);
                FillSectionPosXList();
            }


            /// <summary>
            /// Splits the stress point positions into lists per member and counts the sections referring to each line.
            /// </summary>
            /// <param name="posX">The positions of the stress points of all valid members.</param>
            public void FillLineSectionCountList(Array posX)
            {
                int i = 1;                  // counter for all positions
                int secCount = 1;           // counter for sections
                int memCount = 0;           // index of validMemberIDList and nonnullMemberSecCountList (used as index of members)
                List<int> sectionList = new List<int>();        // temporary list for FillLineSectionCountList (not the section count per lines, but the number of sections referring to lines) 
                List<double> tempList = new List<double>();     // temporary list for the PosX
                double posStart = 0, posEnd = 0;

                // Two consecutive equal positions mark the end of one line and the start of the
                // next, and a member's chunk closes when it holds that member's section count.
                // E.g. with a count of 4 and positions [0, 0.5, 0.5, 1], the repeated 0.5 adds 2
                // for the first line. The fourth point closes the member and adds 2 for the second
                // line, giving line counts [2, 2].
                foreach (double p in posX)
                {
                    if (i == 1)
                    {
                        posStart = p;
                        tempList.Add(p);
                        secCount++;
                        i++;
                        continue;
                    }
                    else
                    {
                        // From the third position on, the previous end becomes the new start, so
                        // posStart and posEnd are the last two positions read.
                        if (i > 2)
                            posStart = posEnd;

                        posEnd = p; //posEnd needs to be in this position
                        tempList.Add(posEnd); //Add all the unsorted PosX values per member

                        // The member is closed before the boundary test, so its last line's count
                        // is secCount at that moment. secCount is then reset to 0 and reaches 2
                        // after the next member's first point, just as it does for the first
                        // member.
                        if(tempList.Count == nonnullMemberSecCountList[memCount])
                        {
                            sectionList.Add(secCount);                   //if member's last line
                            lineSectionCountListList.Add(sectionList);
                            memberPosXListList.Add(tempList);
                            // Fresh lists are made because the old ones are now stored in the
                            // per-member lists.
                            sectionList = new List<int>();              //initialize the temporary lists at
                            tempList = new List<double>();              //the end of each member's iteration

                            memCount++;
                            secCount = 0;
                        }
                        // Positions are compared for exact equality, so a line boundary is only
                        // seen when the same value is repeated.
                        if (posEnd == posStart && secCount > 1)         //If there is more than one point in a line
                        {
                            sectionList.Add(secCount - 1);
                            secCount = 1;
                        }
                        secCount++;
                        i++;
                    }
                }
            }

            public override bool FillDictWithResults(object recordArray)
            {
                // Children are created before the input is checked, so a null input still leaves
                // one empty child per member with sections.
                FillMemberResultList();

                Array results = recordArray as Array;
                if (results == null) return false;

                List<RLineStressValues> list = new List<RLineStressValues>();
                int c = 0;
                int ctr = 0;

                // The flat stress array is cut into chunks of nonnullMemberSecCountList[c]
                // records; chunk c goes to child c with that member's line IDs and line section
                // counts. E.g. counts [3, 5] send records 0 to 2 to the first child and 3 to 7 to
                // the second.
                foreach (RLineStressValues stress in results)
                {
                    list.Add(stress);
                    ctr++;

                    if (ctr == nonnullMemberSecCountList[c])
                    {
                        AxResultStressMember result = this.axResultList[c] as AxResultStressMember;
                        result.lineIDList = validLineIDListList[c];
                        result.lineSectionCountList = lineSectionCountListList[c];
                        // ToArray copies the chunk, so clearing list afterwards does not empty
                        // what the child received.
                        result.FillDictWithResults(list.ToArray());

                        ctr = 0;
                        c++;
                        list.Clear();
                    }
                }
                return true;
            }
            private void FillMemberResultList()
            {
                EResultType resType = axResultCase.GetResultCaseType().t;
                // Only envelope and critical children carry the component; for load cases and
                // combinations -1 gives them none.
                int resCompID = (resType == EResultType.rtEnvelope || resType == EResultType.rtCritical) && axResultComponent != null ?
                    (int)(ELineStress)this.axResultComponent : -1;

                for (int i = 0; i < validMemberIDList.Count; i++)
                {
                    // One child per member with sections is made through the handler registered
                    // under the MemberStress key, with the member's real ID and the shared members
                    // object.
                    AxResultStressMember result = (AxResultStressMember)ResultHandler.GetByKey("MemberStress")
                        .CreateNewInstance(validMemberIDList[i], this.axResultCase, resCompID);
                    result.axMembers = this.axMembers;
                    this.axResultList.Add(result);
                }
            }
            public bool FillSectionPosXList()
            {
                int z = 0;

                // Child i receives the positions of the i-th member with sections; z and i move
                // together, so the children must already exist from FillDictWithResults.
                for (int i = 0; i < nonnullMemberSecCountList.Count; i++)
                {
                    AxResultStressMember result = this.axResultList[z] as AxResultStressMember;
                    result.FillSectionPosXList(memberPosXListList[i].ToArray());
                    z++;
                }
                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (this.axResultList.Count == 0) return new List<string>();
                // The first child's column headers stand for all children; with no children an
                // empty list comes back.
                return this.axResultList[0].GetColumnHeaders(itemType);
            }

            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                // An empty list is returned if no results were stored.
                if (this.axResultList.Count == 0) return new List<string>();
                return this.axResultList[0].GetParameterDescriptions(colHeaders);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {

                if (this.axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                // Child i goes to path+{i}, where i is its position in the list, not its member
                // ID; e.g. members 1 and 3 land at path+{0} and path+{1}.
                for (int i = 0; i < this.axResultList.Count; i++)
                {
                    GH_Path p = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }

                return ghs;
            }

            public override bool SetIndependentStressPt(bool isIndependentStressPt)
            {
                // The flag is stored in the API's ELongBoolean form, and the input is returned
                // unchanged.
                this.independentStressPt = isIndependentStressPt ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                return isIndependentStressPt;
            }

            public override AxResultValue Clone()
            {
                // A null component becomes -1, so the clone also holds no component.
                int resCompID = this.axResultComponent == null ? -1 : (int)(ELineStress)this.axResultComponent;
                AxResultStressAllMembers clonedResult = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resCompID) as AxResultStressAllMembers;
                clonedResult.isExtremeValue = this.isExtremeValue;
                clonedResult.independentStressPt = this.independentStressPt;
                clonedResult.axMembers = this.axMembers;

                // Every list and each inner list is copied, so the clone's bookkeeping can change
                // on its own; axMembers is shared and the children are cloned one by one.
                clonedResult.memberSectionCountList = this.memberSectionCountList.ConvertAll(x=>x);
                clonedResult.nonnullMemberSecCountList = this.nonnullMemberSecCountList.ConvertAll(x => x);
                clonedResult.lineSectionCountListList = this.lineSectionCountListList.ConvertAll(x=>x.ConvertAll(y=>y));
                clonedResult.memberPosXListList = this.memberPosXListList.ConvertAll(x => x.ConvertAll(y => y));
                clonedResult.validLineIDListList = this.validLineIDListList.ConvertAll(x => x.ConvertAll(y => y));
                clonedResult.validMemberIDList = this.validMemberIDList.ConvertAll(x => x);

                clonedResult.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clonedResult;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                foreach (AxResultStressMember ax in this.axResultList)
                    s.Append(ax.ToString()).Append("\n");
                return s.ToString();
            }

        }
    }
}
