/*
 * Reads internal-force results from an AxisVM model and lays them out as Grasshopper data trees,
 * for members, single lines and line supports. A member result is built from the lines that make
 * up the member. It gets one flat per-section force array from the API, cuts it into one batch per
 * line using each line's section count, and hands each batch to a line result. Each line result
 * holds one local result per section. StoreResults must run before the other methods: it reads
 * IDs, section counts and line types, calls the API method for the result case type, and then
 * fills the records before the section positions. Path-based lookups (extremum, component value,
 * extreme clone) descend the same hierarchy one path element per level. ConvertToGHStructure
 * writes the result case label once per parent branch, then the item ID, and then the children
 * below.
 */
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultForceLineSupport : AxResultValue
        {
            /// <summary>
            /// The header row is the two ID columns followed by the first local result's own
            /// headers. With no stored results it is an empty list, so nothing is written.
            /// </summary>
            public override List<string> GetColumnHeaders(Structs.ENUM_ItemType itemType)
            {
                if (this.axResultList.Count == 0) return new List<string>();

                List<string> header = new List<string>() { "ResultCase", "LineSuppID" };
                header.AddRange(this.axResultList[0].GetColumnHeaders(itemType));
                return header;
            }

            /// <summary>
            /// Writes the result case label into the parent branch only when that branch is missing
            /// or empty, so several supports under one case share a single label. The support ID
            /// goes on the given path. Every child appends to path + 0, so all sections land in one
            /// branch. Example: path {0;3} puts the label in {0}, the ID in {0;3} and the sections
            /// in {0;3;0}. With no results a new empty structure is returned and the caller's ghs
            /// is left unchanged.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(Structs.ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (this.axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path currentPath = path;
                GH_Path parentPath = path.CullElement();

                if (!ghs.PathExists(parentPath) || ghs.get_Branch(parentPath).Count == 0)
                {
                    ghs.Append(new GH_String(this.axResultCase.ToString()), parentPath);
                }
                ghs.Append(new GH_Number(this.itemID), path);


                currentPath = path.AppendElement(0);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, currentPath);
                }

                return ghs;
            }

            public override Structs.AxResultValue Clone()
            {
                // Without a component the clone gets -1, so it ends up with no component set.
                int resComponentEnumID = this.axResultComponent == null ? -1 : (int)(AxisVM.ELineSupportForce)this.axResultComponent; // no component

                // The clone gets a clone of the result case and the same item ID and component.
                // The fields set below are copied over one by one.
                AxResultForceLineSupport clone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComponentEnumID) as AxResultForceLineSupport;
                clone.isExtremeValue = this.isExtremeValue;
                // axMemberSupports is assigned directly, while the two ID lists below are rebuilt
                // element by element.
                clone.axMemberSupports = this.axMemberSupports;
                clone.skipIndeces = this.skipIndeces.ConvertAll<int>(x => x);
                clone.lineSuppIDs = this.lineSuppIDs.ConvertAll<int>(x => x);

                // Children are cloned one by one, so later changes to the clone's list do not
                // reach this object's list.
                clone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clone;
            }

            public override String ToString()
            {
                StringBuilder str = new StringBuilder();
                // Header line with the item type, ID and result interface, followed by one block
                // per section result.
                str.Append(String.Format("{0} #{1}, {2} \n\n", this.itemType, this.itemID, this.resultInterface));

                foreach (AxResultLocal resLoc in this.axResultList) str.Append(resLoc.ToString()).Append("\n");

                return str.ToString();
            }
        }

        /// <summary>
        /// Member force result: one AxResultForceLine child per line of the member, in the order
        /// AxisVM returns the member's lines.
        /// </summary>
        public class AxResultForceMember : AxResultValue
        {
            public override string Key => "MemberForce";
            /// <summary>
            /// Line IDs of the member in GetLines order. Index i here matches axResultList[i] and
            /// lineSectionCountList[i].
            /// </summary>
            public List<int> lineIDList = new List<int>();
            private int sectionCount;
            private Array lineIDs;
            /// <summary>
            /// Section count of each line, used to cut the member's flat force and position arrays
            /// into per-line batches.
            /// </summary>
            public List<int> lineSectionCountList = new List<int>();
            ENUM_LineType lineType = null;
            /// <summary>
            /// For truss members, the integer parsed from the member name, shown in place of the
            /// API ID.
            /// </summary>
            int trussID = 0;
            /// <summary>
            /// Kept from StoreResults so FillDictWithResults can read the member name; clones share
            /// the same object.
            /// </summary>
            AxisVM.IAxisVMMembers axMembers = null;
            AxisVM.IAxisVMMember axMember = null;
            public AxResultForceMember()
            {
                // Marks the result as a force on a member and declares ELineForce as the enum that
                // result component IDs are cast to.
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itMember;
                this.axAPIResultEnumType = typeof(AxisVM.ELineForce);
            }
            /// <summary>
            /// A negative component ID means no component. Example: -1 gives a null
            /// axResultComponent, while a non-negative value is cast to ELineForce.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                System.Enum axResultComponent = resultComponentEnumID < 0 ? null : (AxisVM.ELineForce)resultComponentEnumID;
                return new AxResultForceMember() { itemID = itemID, axResultCase = axResultCase, axResultComponent = axResultComponent };
            }

            public override void StoreResults(AxisVM.IAxisVMModel axModel)
            {
                this.axMembers = axModel.Members;
                // The member is looked up by itemID, which is used as the AxisVM API index
                // throughout.
                this.axMember = this.axMembers[this.itemID];

                AxisVM.IAxisVMLines axLines = axModel.Lines;

                // check if truss or beam
                AxisVM.ELineType lineType = axMember.MemberType;
                // The line type is stored before validation, so an invalid member still keeps its
                // type.
                this.lineType = new ENUM_LineType(lineType);
                bool isNotValid = false;
                switch (lineType)
                {
                    case AxisVM.ELineType.LT_TRUSS: isNotValid = false; break;
                    case AxisVM.ELineType.LT_BEAM: isNotValid = false; break;
                    case AxisVM.ELineType.LT_RIB: isNotValid = false; break;
                    default:
                        isNotValid = true; break;
                }
                // Returning here leaves axResultList empty, so headers and tree conversion produce
                // nothing for this member apart from the recorded error.
                if (isNotValid)
                {
                    AddError(null, "Member Force", extraOrErrorText: String.Format("Invalid line type '{0}' at Member #{1}. (Valid types: truss, beam, rib.)", CamelCaseStringTools.GetWordWithoutPrefix(lineType), this.itemID));
                    return;
                }


                // results
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMForces axForces = axResults.Forces;            // !important! needs to be taken out of this scope (donot get as a class memeber!), otherwise crash when reset into null at the end of ax handling!

                // check result case
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Member Force", extraOrErrorText: "Type of the result case could not be identified.");
                    return;
                }
                AxisVM.EAnalysisType anType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A non-positive level, shape or time value is replaced by 1. Example: 0 becomes
                // 1, and 3 stays 3.
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;


                // get section count
                axMember.GetLines(ref this.lineIDs);
                // Each line's section count is read for the same analysis type as the member.
                // FillDictWithResults consumes these counts in this order, so their order and sum
                // decide which records go to which line.
                foreach (int id in this.lineIDs)
                {
                    lineIDList.Add(id);
                    this.lineSectionCountList.Add(((AxisVM.IAxisVMLine)axLines[id]).get_SectionCount(anType));
                }
                // The member-level section count only sizes the arrays passed to the API below.
                this.sectionCount = axMember.get_SectionsCount(anType);

                // get results local
                Array lineForceValues = new AxisVM.RLineForceValues[sectionCount];
                // combinationID and locations are only passed to the envelope call. The other
                // cases use lineForceValues and posX alone.
                Array combinationID = new int[sectionCount];
                Array locations = new double[sectionCount];
                Array posX = new double[sectionCount];
                // No default branch: a result type not listed here skips the API call and goes on
                // with the arrays as allocated.
                switch (resultType.t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        int result_LOAD_CASE = axForces.GetMemberForcesByLoadCaseId(this.itemID, lcOrEnvID, levelShapeOrTime, anType, ref lineForceValues, ref posX);
                        // A failure is recorded, but the method does not return, so the arrays are
                        // still passed on to the fill steps below.
                        if (result_LOAD_CASE <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_LOAD_CASE), "Member Force", extraOrErrorText: String.Format("Member #{0}: get forces by load case ID has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtLoadCombination:
                        int result_COMBINATION = axForces.GetMemberForcesByLoadCombinationId(this.itemID, lcOrEnvID, levelShapeOrTime, anType, ref lineForceValues, ref posX);
                        if (result_COMBINATION <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_COMBINATION), "Member Force", extraOrErrorText: String.Format("Member #{0}: get forces by load combination ID has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtEnvelope:
                        // Envelope and critical queries need a single force component; without one
                        // the method returns with no results and no error.
                        if (axResultComponent == null) return;
                        AxisVM.ELineForce enumE = (AxisVM.ELineForce)axResultComponent;
                        // The envelope is chosen by lcOrEnvUID, passed as an argument here. The
                        // line version instead sets EnvelopeUID on the forces object.
                        int result_ENVELOPE = axForces.GetEnvelopeMemberForces(this.itemID, axResultCase.lcOrEnvUID, axResultCase.minMaxType.t, anType, enumE, ref lineForceValues, ref posX, ref combinationID, ref locations);
                        if (result_ENVELOPE <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_ENVELOPE), "Member Force", extraOrErrorText: String.Format("Member #{0}: get envelope forces has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        enumE = (AxisVM.ELineForce)axResultComponent;
                        int result_CRITICAL = axForces.GetCriticalMemberForces(this.itemID, axResultCase.minMaxType.t, axResultCase.combType.t, anType, enumE, ref lineForceValues, ref posX);
                        if (result_CRITICAL <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_CRITICAL), "Member Force", extraOrErrorText: String.Format("Member #{0}: get forces for critical combination has failed.", this.itemID));
                        break;
                }

                // fill results to data struct
                if (lineForceValues == null || posX == null) return;
                // Records must be filled first: FillDictWithResults creates the line children that
                // FillSectionPosXList indexes into.
                FillDictWithResults(lineForceValues);
                FillSectionPosXList(posX);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                this.FillLineResultList();

                int i = 0;
                int j = 0;
                List<AxisVM.RLineForceValues> lRFVList = new List<AxisVM.RLineForceValues>();
                Array resultValues = recordArray as Array;
                if (resultValues == null) return false;

                bool firstSection = false;
                foreach (AxisVM.RLineForceValues resVal in resultValues)
                {
                    if (!firstSection)
                    {
                        // lineType is only taken from the record when StoreResults did not set it,
                        // for example when this method is called on its own.
                        if (this.lineType == null) this.lineType = new ENUM_LineType(resVal.lfvLineType);
                        // For a truss the member name is read as an integer and kept as the
                        // displayed ID; a name that is not an integer falls back to the API ID.
                        if (this.axMember != null && resVal.lfvLineType == AxisVM.ELineType.LT_TRUSS) this.trussID = int.TryParse(this.axMember.Name, out int parsedTrussID) ? parsedTrussID : this.itemID;
                        firstSection = true;
                    }

                    if (j < lineSectionCountList[i])
                    {
                        lRFVList.Add(resVal);
                        j++;
                    }
                    if (j == lineSectionCountList[i])
                    {
                        // A copy is passed because lRFVList is cleared right after for the next
                        // line's batch.
                        axResultList[i].FillDictWithResults(lRFVList.ToArray());
                        i++;
                        j = 0;
                        lRFVList.Clear();
                    }
                }
                return true;
            }

            /// <summary>
            /// Line children get the member's component only for envelope and critical cases. For
            /// any other case they get -1, which means no component. Each child is made through the
            /// registered "LineForce" prototype and shares the member's ENUM_LineType object.
            /// </summary>
            private void FillLineResultList()
            {
                int resultComponent = this.axResultCase.GetResultCaseType().t == AxisVM.EResultType.rtEnvelope || this.axResultCase.GetResultCaseType().t == AxisVM.EResultType.rtCritical ? 
                    this.axResultComponent == null ? -1 : (int)(AxisVM.ELineForce)this.axResultComponent : -1;

                for (int i = 0; i < this.lineIDList.Count; i++)
                {
                    // The children have no axLines, so they never parse a truss name themselves.
                    // Only the member's trussID is shown for trusses.
                    AxResultForceLine axResultForceLine = (ResultHandler.GetByKey("LineForce").CreateNewInstance(this.lineIDList[i], this.axResultCase, resultComponent)) as AxResultForceLine;
                    axResultForceLine.lineType = this.lineType;
                    this.axResultList.Add(axResultForceLine);
                }
            }

            public override bool FillSectionPosXList(Array posXArray)
            {
                int i = 0;
                int j = 0;
                List<double> doubleList = new List<double>();
                foreach (double val in posXArray)
                {
                    if (j < lineSectionCountList[i])
                    {
                        doubleList.Add(val);
                        j++;
                    }
                    if (j == lineSectionCountList[i])
                    {

                        // The cast holds because FillLineResultList creates every child as an
                        // AxResultForceLine.
                        AxResultForceLine curAxRes = this.axResultList[i] as AxResultForceLine;
                        curAxRes.FillSectionPosXList(doubleList.ToArray());
                        i++;
                        j = 0;
                        doubleList.Clear();
                    }
                }

                return true;
            }

            public override GH_Path GetExtremumPath()
            {
                List<GH_Path> extremePaths = new List<GH_Path>();
                for (int item = 0; item < this.axResultList.Count; item++)
                {
                    GH_Path curPath = this.axResultList[item].GetExtremumPath();
                    extremePaths.Add(curPath);
                }

                List<double> doubleList = new List<double>();
                for (int j = 0; j < extremePaths.Count; j++)
                {
                    GH_Path curPath = new GH_Path(extremePaths[j]).PrependElement(j);
                    double val = this.GetResultComponentValue(curPath);
                    doubleList.Add(val);
                }
                // Any min/max type other than MMT_MIN is treated as a maximum search.
                bool flag1 = this.axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int index = -1;
                if (flag1)
                {
                    double minVal = doubleList.Min();
                    index = doubleList.FindIndex(x => x == minVal);
                }
                else
                {
                    double maxVal = doubleList.Max();
                    index = doubleList.FindIndex(x => x == maxVal);
                }

                return new GH_Path(extremePaths[index]).PrependElement(index);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum resComp = this.axResultComponent == null ? resultComponent : this.axResultComponent;
                int[] indices = path.Indices;
                double val = this.axResultList[indices[0]].GetResultComponentValue(path.CullFirstElement(), resComp);
                return val;
            }

            /// <summary>
            /// Returns a clone that keeps only the single extreme entry chosen by the path. Its
            /// first element picks the line, and the line builds its own one-section extreme clone.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                AxResultValue clone = this.Clone();
                clone.isExtremeValue = true;
                clone.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue curValue = this.axResultList[indices[0]].GetExtremeResultValue(path.CullFirstElement());

                clone.axResultList.Add(curValue);
                return clone;
            }

            /// <summary>
            /// Only the first line result is used, which matches the single child left by
            /// GetExtremeResultValue. The line index is culled from the path before passing it
            /// down.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                this.axResultList[0].StoreCombinationString(axModel, path.CullFirstElement());
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (this.axResultList.Count == 0) return new List<string>();
                // Members use the first line's headers unchanged; the line adds the ResultCase and
                // MemberID columns because itemType is a member here.
                return this.axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Writes the case label once per parent branch and the member ID (or truss ID) on the
            /// path. Each line i then writes under path + i. Because the passed itemType is a
            /// member and differs from the line's own type, the lines add no label or ID of their
            /// own. Example: path {0;2} with two lines fills {0;2;0} and {0;2;1}.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {

                if (this.axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path parentPath = path.CullElement();

                if (!ghs.PathExists(parentPath) || ghs.get_Branch(parentPath).Count == 0)
                {
                    ghs.Append(new GH_String(this.axResultCase.ToString()), parentPath);
                }
                // lineType is expected to be non-null here; StoreResults or the first record in
                // FillDictWithResults sets it.
                if (this.lineType.t == AxisVM.ELineType.LT_TRUSS) ghs.Append(new GH_Number(this.trussID), path);
                else ghs.Append(new GH_Number(this.itemID), path);


                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path curPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, curPath);
                }

                return ghs;
            }

            public override AxResultValue Clone()
            {
                // Without a component the clone is built with -1, so a cloned envelope-free
                // result gets no component, like the source.
                int resComponentEnumID = this.axResultComponent == null ? -1 : (int)(AxisVM.ELineForce)this.axResultComponent; // no component

                AxResultForceMember clone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComponentEnumID) as AxResultForceMember;
                clone.isExtremeValue = this.isExtremeValue;
                // The ID array is copied into a new int array only when it has elements; otherwise
                // the clone keeps a null lineIDs.
                if (this.lineIDs != null && this.lineIDs.Length != 0)
                {
                    clone.lineIDs = Array.CreateInstance(typeof(int), this.lineIDs.Length);
                    this.lineIDs.CopyTo(clone.lineIDs, 0);
                }
                clone.sectionCount = this.sectionCount;
                clone.lineIDList = this.lineIDList.ConvertAll<int>(x => x);
                clone.lineSectionCountList = this.lineSectionCountList.ConvertAll<int>(x => x);
                // The AxisVM member handles are shared with the clone, not copied.
                clone.axMembers = this.axMembers;
                clone.axMember = this.axMember;
                // The null-conditional operator keeps a null line type null in the clone instead
                // of throwing.
                clone.lineType = this.lineType?.Clone();
                clone.trussID = this.trussID;
                clone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clone;
            }

            public override String ToString()
            {
                StringBuilder str = new StringBuilder();
                // truss: global ID is the API ID and the textbox ID is the local ID
                if (this.axMembers != null && this.lineType != null && this.lineType.t == AxisVM.ELineType.LT_TRUSS)
                    str.Append(String.Format("{0} #{1} (API: #{2}), {3}, {4} \n\n", this.itemType, this.trussID, this.itemID, this.lineType, this.resultInterface));
                else str.Append(String.Format("{0} #{1}, {2}, {3} \n\n", this.itemType, this.itemID, this.lineType, this.resultInterface));
                
                foreach (AxResultForceLine resLoc in this.axResultList) str.Append(resLoc.ToString()).Append("\n");

                return str.ToString();
            }
        }

        /// <summary>
        /// Force result of one line: one AxResultLocal child per section, each holding all seven
        /// ELineForce components.
        /// </summary>
        public class AxResultForceLine : AxResultValue
        {
            public override string Key => "LineForce";
            public ENUM_LineType lineType = null;

            /// <summary>
            /// Set only by StoreResults. Line results created by a member leave both handles null,
            /// so they skip the truss-name lookup and the ToString header.
            /// </summary>
            public AxisVM.IAxisVMLines axLines = null;
            public AxisVM.IAxisVMLine axLine = null;
            int trussID = 0;
            public AxResultForceLine()
            {
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itLine;
                this.axAPIResultEnumType = typeof(AxisVM.ELineForce);

                // Maps each force component to a label with its unit; several components are
                // marked as applying only to ribs and beams.
                this.resCompDesciptions = new Dictionary<Enum, string>()
                {
                    { AxisVM.ELineForce.LF_NX, "Nx normal force [kN]" },
                    { AxisVM.ELineForce.LF_VY, "Vy shear force [kN] (only for ribs and beams)" },
                    { AxisVM.ELineForce.LF_VZ, "Vz shear force [kN] (only for ribs and beams)" },
                    { AxisVM.ELineForce.LF_TX, "Tx twisting moment [kNm] (only for ribs and beams)" },
                    { AxisVM.ELineForce.LF_MY, "My bending moment [kNm] (only for ribs and beams)" },
                    { AxisVM.ELineForce.LF_MZ, "Mz bending moment [kNm] (only for ribs and beams)" },
                    { AxisVM.ELineForce.LF_MYD, "My bending moment considering rib eccentricity [kNm] (only for ribs)" }
                };
            }
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // Same component mapping as for members: negative means no component, otherwise
                // the ID is cast to ELineForce.
                System.Enum axResultComponent = resultComponentEnumID < 0 ? null : (AxisVM.ELineForce)resultComponentEnumID;
                return new AxResultForceLine() { itemID = itemID, axResultCase = axResultCase, axResultComponent = axResultComponent };
            }

            public override void StoreResults(AxisVM.IAxisVMModel axModel)
            {
                this.axLines = axModel.Lines;
                this.axLine = this.axLines[this.itemID];

                AxisVM.ELineType lineType = axLine.LineType;
                this.lineType = new ENUM_LineType(lineType);
                bool isNotValid = false;
                switch (lineType)
                {
                    case AxisVM.ELineType.LT_TRUSS: isNotValid = false; break;
                    case AxisVM.ELineType.LT_BEAM: isNotValid = false; break;
                    case AxisVM.ELineType.LT_RIB: isNotValid = false; break;
                    default:
                        isNotValid = true; break;
                }
                if (isNotValid)
                {
                    // As with members, an invalid type returns before any API call and leaves no
                    // section results.
                    AddError(null, "Line Force", extraOrErrorText: String.Format("Invalid line type '{0}' at Line #{1}. (Valid types: truss, beam, rib.)", CamelCaseStringTools.GetWordWithoutPrefix(lineType), this.itemID));
                    return;
                }


                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMForces axForces = axResults.Forces;            // !important! needs to be taken out of this scope (donot get as a class memeber!), otherwise crash when reset into null at the end of ax handling!

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Line Force", extraOrErrorText: "Type of the result case could not be identified.");
                    return;
                }
                AxisVM.EAnalysisType anType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;


                // The line's section count for this analysis type sizes both arrays passed to the
                // API.
                int sectionCount = this.axLine.get_SectionCount(anType);

                Array lineForceValues = new AxisVM.RLineForceValues[sectionCount];
                Array locations = new double[sectionCount];
                switch (resultType.t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        int result_LOAD_CASE = axForces.GetLineForcesByLoadCaseId(this.itemID, lcOrEnvID, levelShapeOrTime, anType, ref lineForceValues, ref locations);
                        if (result_LOAD_CASE <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_LOAD_CASE), "Line Force", extraOrErrorText: String.Format("Line #{0}: get forces by load case ID has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtLoadCombination:
                        int result_COMBINATION = axForces.GetLineForcesByLoadCombinationId(this.itemID, lcOrEnvID, levelShapeOrTime, anType, ref lineForceValues, ref locations);
                        if (result_COMBINATION <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_COMBINATION), "Line Force", extraOrErrorText: String.Format("Line #{0}: get forces by load combination ID has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtEnvelope:
                        if (this.axResultComponent == null) return;
                        AxisVM.ELineForce enumE = (AxisVM.ELineForce)this.axResultComponent;
                        // The envelope is selected by setting EnvelopeUID on the forces object
                        // before the query, not by passing it as an argument.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int result_ENVELOPE = axForces.GetEnvelopeLineForces(this.itemID, axResultCase.minMaxType.t, anType, enumE, ref lineForceValues, ref locations);
                        if (result_ENVELOPE <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_ENVELOPE), "Line Force", extraOrErrorText: String.Format("Line #{0}: get envelope forces has failed.", this.itemID));
                        break;
                    case AxisVM.EResultType.rtCritical:
                        if (this.axResultComponent == null) return;
                        enumE = (AxisVM.ELineForce)this.axResultComponent;
                        int result_CRITICAL = axForces.GetCriticalLineForces(this.itemID, axResultCase.minMaxType.t, axResultCase.combType.t, anType, enumE, ref lineForceValues, ref locations);
                        if (result_CRITICAL <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_CRITICAL), "Line Force", extraOrErrorText: String.Format("Line #{0}: get forces for critical combination has failed.", this.itemID));
                        break;
                }
                // Filling is skipped when a call replaced either ref array with null; records go
                // in first so positions have entries to attach to.
                if (lineForceValues == null || locations == null) return;
                FillDictWithResults(lineForceValues);
                FillSectionPosXList(locations);
            }

            /// <summary>
            /// Appends one AxResultLocal per record, keyed by the seven ELineForce components. Each
            /// call adds to the existing list, so the section index is the record's position in the
            /// array. A non-array argument returns false and adds nothing.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                Array resultValues = recordArray as Array;
                if (resultValues == null) return false;

                bool firstSection = false;
                foreach (AxisVM.RLineForceValues resVal in resultValues)
                {
                    if (!firstSection)
                    {
                        if (this.lineType == null) this.lineType = new ENUM_LineType(resVal.lfvLineType);
                        // The truss name is read from axLine when set and otherwise looked up by
                        // itemID. A name that does not parse as an integer falls back to itemID.
                        if (this.axLines != null && resVal.lfvLineType == AxisVM.ELineType.LT_TRUSS)
                        {
                            string name = this.axLine == null ? this.axLines[this.itemID].Name : this.axLine.Name;
                            this.trussID = int.TryParse(name, out int parsedTrussID) ? parsedTrussID : this.itemID;
                        }

                        firstSection = true;
                    }

                    // Each section result is given this line as its owner and shares its
                    // ENUM_LineType object.
                    AxResultLocal axResLoc = new AxResultLocal(this);

                    axResLoc.lineType = this.lineType;
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_NX, resVal.lfvNx);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_VY, resVal.lfvVy);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_VZ, resVal.lfvVz);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_TX, resVal.lfvTx);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_MY, resVal.lfvMy);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_MZ, resVal.lfvMz);
                    axResLoc.resultValues.Add(AxisVM.ELineForce.LF_MYD, resVal.lfvMyD);

                    this.axResultList.Add(axResLoc);
                }

                return true;
            }

            /// <summary>
            /// Positions are assigned in order to the existing section results, so position k
            /// belongs to record k from FillDictWithResults.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray) 
            {
                int counter = 0;
                foreach (double val in posXArray)
                {
                    if (counter > this.axResultList.Count) return false;
                    AxResultLocal curAxRes = this.axResultList[counter] as AxResultLocal;
                    curAxRes.sectionPosX = val;
                    counter++;
                }

                return true;
            }

            /// <summary>
            /// Evaluates every section with the stored component and returns the index of the
            /// smallest value for MMT_MIN, otherwise the largest, as a one-element path. Example:
            /// values [2, 9, 9] with a maximum search give {1}, the first of the tied entries.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> doubleList = new List<double>();
                for (int item = 0; item < this.axResultList.Count; item++)
                {
                    double val = this.GetResultComponentValue(new GH_Path(item));
                    doubleList.Add(val);
                }
                bool flag1 = this.axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int index = -1;
                if (flag1)
                {
                    double minVal = doubleList.Min();
                    index = doubleList.FindIndex(x => x == minVal);
                }
                else
                {
                    double maxVal = doubleList.Max();
                    index = doubleList.FindIndex(x => x == maxVal);
                }

                return new GH_Path(index);
            }

            /// <summary>
            /// Only the first path element is used, to pick the section. The section result then
            /// gets an empty path.
            /// </summary>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                Enum resComp = this.axResultComponent == null ? resultComponent : this.axResultComponent;
                int[] indices = path.Indices;
                double val = ((this.axResultList[indices[0]] as AxResultLocal)).GetResultComponentValue(new GH_Path(), resComp);
                return val;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The extreme clone keeps the line's IDs and type but holds only the one section
                // picked by the path.
                AxResultValue clone = this.Clone();
                clone.isExtremeValue = true;
                clone.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue curValue = this.axResultList[indices[0]].GetExtremeResultValue(new GH_Path());

                clone.axResultList.Add(curValue);
                return clone;
            }

            /// <summary>
            /// Fills the extreme combination name of the first section result, which after
            /// GetExtremeResultValue is the only one. Load cases and combinations use the stored
            /// names with no API call. Envelope and critical cases query AxisVM for the single
            /// entry.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.IAxisVMForces axForces = axResults.Forces;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Line Force", extraOrErrorText: "Type of the result case could not be identified.");
                    return;
                }
                EAnalysisType anType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int levelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;

                // The zero-based path index is made one-based for the API call. Example: {2} gives
                // 3.
                int lineID = path.Indices[0] + 1;
                //--------- line result values ----------
                AxisVM.RLineForceValues lineForceValues = new AxisVM.RLineForceValues();
                double pos = 0;
                string combinationString = null;


                AxResultLocal resForceLocal = this.axResultList[0] as AxResultLocal;

                switch (resultType.t)
                {
                    // String.Copy gives the section result its own string instance instead of the
                    // case's name object.
                    case EResultType.rtLoadCase: resForceLocal.extremeCombination = String.Copy(this.axResultCase.loadCaseName); return;
                    case EResultType.rtLoadCombination: resForceLocal.extremeCombination = String.Copy(this.axResultCase.loadCombName); return;
                    case EResultType.rtEnvelope:
                        if (this.axResultComponent == null) return;
                        AxisVM.ELineForce enumE = (AxisVM.ELineForce)this.axResultComponent;
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int result_ENVELOPE = axForces.GetEnvelopeLineForce(this.itemID, lineID, axResultCase.minMaxType.t, anType, enumE, ref lineForceValues, ref pos, ref combinationString);
                        if (result_ENVELOPE <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_ENVELOPE), "Line Force", extraOrErrorText: String.Format("Line #{0}: get envelope forces has failed.", this.itemID));
                        break;
                    case EResultType.rtCritical:
                        if (this.axResultComponent == null) return;
                        enumE = (AxisVM.ELineForce)this.axResultComponent;
                        int result_CRITICAL = axForces.GetCriticalLineForce(this.itemID, lineID, axResultCase.minMaxType.t, axResultCase.combType.t, anType, enumE, ref lineForceValues, ref pos, ref combinationString);
                        if (result_CRITICAL <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EForcesError>(result_CRITICAL), "Line Force", extraOrErrorText: String.Format("Line #{0}: get forces for critical combination has failed.", this.itemID));
                        break;
                }
                // Only a non-empty API string replaces the stored name, so after a failed query
                // the earlier value stays.
                if (combinationString != null && combinationString != "")
                {
                    resForceLocal.extremeCombination = combinationString;
                }
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (this.axResultList.Count == 0) return new List<string>();

                // The second column is named after the type the tree is rendered for: MemberID
                // when the line sits under a member, LineID otherwise.
                List<string> header = new List<string>() { "ResultCase", itemType.t == GHAxItemType.itMember ? "MemberID" : "LineID" };
                header.AddRange(this.axResultList[0].GetColumnHeaders(itemType));
                return header;
            }

            /// <summary>
            /// When rendered as lines, this writes the case label once per parent branch and the
            /// ID, and the sections go to path + 0. When called from a member, the passed item type
            /// differs from this line's own, so nothing is written at this level and the sections
            /// append directly to the member's path for this line. Example: called from a member
            /// with path {0;2;1}, the sections go into {0;2;1}.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (this.axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                GH_Path nextPath = path;

                if (itemType.t == this.itemType.t)     // to avoid mixed types GH conversion
                {
                    GH_Path parentPath = path.CullElement();
                    if (!ghs.PathExists(parentPath) || ghs.get_Branch(parentPath).Count == 0)
                    {
                        ghs.Append(new GH_String(this.axResultCase.ToString()), parentPath);
                    }
                    if (this.lineType.t == AxisVM.ELineType.LT_TRUSS) ghs.Append(new GH_Number(this.trussID), path);
                    else ghs.Append(new GH_Number(this.itemID), path);
                    nextPath = path.AppendElement(0);
                }

                for (int i = 0; i < axResultList.Count; i++)
                {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, nextPath);
                }

                return ghs;
            }

            /// <summary>
            /// The clone shares the AxisVM line handles, gets its own copy of the line type, and
            /// gets cloned section results.
            /// </summary>
            public override AxResultValue Clone()
            {
                int resComponentEnumID = this.axResultComponent == null ? -1 : (int)(AxisVM.ELineSupportForce)this.axResultComponent; // no component

                AxResultForceLine clone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComponentEnumID) as AxResultForceLine;
                clone.isExtremeValue = this.isExtremeValue;
                clone.axLines = this.axLines;
                clone.axLine = this.axLine;
                clone.lineType = this.lineType?.Clone();
                clone.trussID = this.trussID;
                clone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clone;
            }

            /// <summary>
            /// The header line is only written when the line handles and type are set, so lines
            /// created under a member print only their sections.
            /// </summary>
            public override String ToString()
            {
                StringBuilder str = new StringBuilder();
                if (this.axLines != null && this.lineType != null)
                {
                    // truss: global ID is the API ID and the textbox ID is the local ID
                    if (this.lineType.t == AxisVM.ELineType.LT_TRUSS) str.Append(String.Format("{0} #{1} (API: #{2}), {3}, {4} \n\n", this.itemType, this.trussID, this.itemID, this.lineType, this.resultInterface));
                    else str.Append(String.Format("{0} #{1}, {2}, {3} \n\n", this.itemType, this.itemID, this.lineType, this.resultInterface));
                }
                
                foreach (AxResultLocal resLoc in this.axResultList) str.Append(resLoc.ToString()).Append("\n");

                return str.ToString();
            }
        }

        public partial class AxResultDisplacementMember : AxResultValue
        {
            /// <summary>
            /// A key string like "LineForce", which FillLineResultList passes to
            /// ResultHandler.GetByKey to get a prototype.
            /// </summary>
            public override string Key => "MemberDisplacement";
            private int sectionCount;
            private Array lineIDs;
        }
    }
}
