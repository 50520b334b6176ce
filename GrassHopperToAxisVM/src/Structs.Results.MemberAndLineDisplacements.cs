/*
 * Fetches beam and rib displacement results from an AxisVM model and keeps them as a three-level
 * tree: a member result holds one line result per line of the member, and each line result holds
 * one node result per section. StoreResults on a member or a line queries the API for the whole
 * item. FillDictWithResults then cuts the flat record array into per-line chunks and per-section
 * nodes. FillSectionPosXList must run after it, because it attaches each section position to the
 * node already created at the same index. Paths follow the same tree: a member path is {line
 * index; node index} and a line path is {node index}, which the extremum, value, extreme-copy and
 * combination-name methods all rely on. AxResultLocal holds result values keyed by component enum
 * for one section or position.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using AxisVM;
using System.Runtime.Remoting.Messaging;
using Rhino.Collections;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
		public partial class AxResultDisplacementMember : AxResultValue
        {
            /// <summary>
            /// Coordinate system set on the API displacements object before each query.
            /// SetDisplSystem changes it, and FillLineResultList hands it on to every line result
            /// it creates.
            /// </summary>
            public EDisplacementSystem displSystem = EDisplacementSystem.DS_LOCAL;
            /// <summary>
            /// API IDs of the member's lines in the order GetLines returned them. Index i here
            /// matches index i of lineSectionCountList and, after FillLineResultList, index i of
            /// axResultList.
            /// </summary>
            public List<int> lineIDList = new List<int>();
            /// <summary>
            /// Section count of each line for the current analysis type. The member's flat arrays
            /// are cut into chunks of these sizes: for [3, 2], records 0-2 go to the first line and
            /// records 3-4 to the second.
            /// </summary>
            public List<int> lineSectionCountList = new List<int>();
            /// <summary>
            /// Set in StoreResults. Clone copies these references, so a clone points at the same
            /// API objects as the original.
            /// </summary>
            public IAxisVMMembers axMembers = null;
            public IAxisVMMember axMember = null;
            /// <summary>
            /// Built from the member type in StoreResults and assigned to every line result by
            /// FillLineResultList; null before StoreResults runs.
            /// </summary>
            public ENUM_LineType lineType = null;

            /// <summary>
            /// Rácsrúd típusú elemek esetén a Name property-ből kiolvasott azonosító.
            /// </summary>
            public int trussID = 0;


            /// <summary>
            /// Konstruktor.
            /// </summary>
            public AxResultDisplacementMember()
            {                
                // Fixes the result interface, item type and component enum type that identify this
                // class to the rest of the result handling.
                resultInterface.t = GHAxResultInterface.rtDisplacement;
                itemType.t = GHAxItemType.itMember;
                axAPIResultEnumType = typeof(EDisplacement);
            }

            /// <summary>
            /// Létrehozza a metódust meghívó osztályból az új példányt.
            /// </summary>
            /// <param name="itemID">Az aktuális elem azonosítója.</param>
            /// <param name="axResultCase">Az aktuális eredményeset vagy esetek hivatkozása.</param>
            /// <param name="resultComponentEnumID">Az AxisVM API-ból származó gyűjtőlista enumeráció típusú lekérdezése.</param>
            /// <returns>Visszatér az aktuálisan létrehozott példánnyal, amely abból az osztályból származik, amelyből a metódust meghívtuk.</returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // Component IDs below DS_UX give a null component, and with a null component the
                // envelope and critical branches of StoreResults return without data. Any other ID
                // is cast to EDisplacement as is.
                Enum resComp = (resultComponentEnumID < (int)EDisplacement.DS_UX) ? null : (Enum)(EDisplacement)resultComponentEnumID;

                // Only identity fields are set; the line lists, API references and children stay
                // empty until StoreResults runs.
                return new AxResultDisplacementMember()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resComp
                };
            }

            /// <summary>
            /// Queries the whole member in one API call and then hands the records to per-line
            /// results. Failed checks record an error through AddError and return before any result
            /// objects are created.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axMembers = axModel.Members;
                axMember = axMembers[itemID];

                IAxisVMLines axLines = axModel.Lines;
                ELineType axLineType = axMember.MemberType;
                lineType = new ENUM_LineType(axLineType);

                // Only beam and rib members are queried. Any other type records an error naming
                // the type without its prefix, and axResultList stays empty.
                if (axLineType != ELineType.LT_BEAM && axLineType != ELineType.LT_RIB)
                {
                    AddError(null, "Member Displacement", $"Invalid line type '{CamelCaseStringTools.GetWordWithoutPrefix(axLineType)}' at Member #{itemID}. (Valid types: beam, rib.)");
                    return;
                }

                IAxisVMResults iResults = axModel.Results;
                IAxisVMDisplacements displacements = iResults.Displacements;
                // Set on the API displacements object before the query so the returned values use
                // this instance's system.
                displacements.DisplacementSystem = displSystem;

                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();

                // Without a known case type the switch below could not choose an API call, so the
                // method stops after recording the error.
                if (enumResultType == null)
                {
                    AddError(null, "Member Displacement", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int axResCaseID = axResultCase.lcOrEnvID;
                // A level, shape or time index of zero or less is replaced by 1: 0 becomes 1,
                // while 3 stays 3.
                int levelShapeTimeID = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                EDisplacementsError displError;
                // Fills the inherited lineIDs array through ref; the loop below takes the line
                // order from it.
                axMember.GetLines(ref lineIDs);

                foreach (int id in lineIDs)
                {
                    lineIDList.Add(id);
                    // Uses the same analysis type as the member total below, because the two fill
                    // methods expect these per-line counts to split the member's flat arrays
                    // exactly.
                    lineSectionCountList.Add(axLines[id].get_SectionCount(axAnalysisType));
                }

                sectionCount = axMember.get_SectionsCount(axAnalysisType);

                // Buffers sized to the member's total section count. resultInteraction and
                // resultTemp are passed only to the envelope call, and their contents are not read
                // afterwards.
                Array resultArray = new RDisplacementValues[sectionCount];
                Array resultInteraction = new Int32[sectionCount];
                Array resultTemp = new Double[sectionCount];
                Array resultposX = new Double[sectionCount];

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:
                        // A return value of zero or less is treated as an error code and turned
                        // into an EDisplacementsError member for the message. Processing still
                        // continues with whatever the arrays hold.
                        displError = (EDisplacementsError)displacements.GetMemberDisplacementsByLoadCaseId(itemID, axResCaseID, levelShapeTimeID, axAnalysisType, ELongBoolean.lbFalse, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Member Displacement", $"Member #{itemID}: get displacements by load case ID has failed.");

                        break;
                    case EResultType.rtLoadCombination:
                        displError = (EDisplacementsError)displacements.GetMemberDisplacementsByLoadCombinationId(itemID, axResCaseID, levelShapeTimeID, axAnalysisType, ELongBoolean.lbFalse, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Member Displacement", $"Member #{itemID}: get displacements by load combination ID has failed.");

                        break;
                    case EResultType.rtEnvelope:

                        // Envelope queries need one specific component. Without one, the method
                        // returns before any line results are created.
                        if (axResultComponent is null)
                            return;

                        EDisplacement displType = (EDisplacement)axResultComponent;

                        // Unlike the line version, which sets the EnvelopeUID property, the member
                        // envelope call takes the envelope UID as an argument.
                        displError = (EDisplacementsError)displacements.GetEnvelopeMemberDisplacements(itemID, axResultCase.lcOrEnvUID, axResultCase.minMaxType.t, axAnalysisType, displType, ELongBoolean.lbFalse, ref resultArray,
                                                                                                                            ref resultInteraction, ref resultTemp, ref resultposX);    
                        
                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Member Displacement", $"Member #{itemID}: get envelope displacements has failed.");

                        break;
                    case EResultType.rtCritical:

                        if (axResultComponent is null)
                            return;

                        displType = (EDisplacement)axResultComponent;

                        // minMaxType and combType from the result case choose which critical
                        // combination the API evaluates for the chosen component.
                        displError = (EDisplacementsError)displacements.GetCriticalMemberDisplacements(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, axAnalysisType, displType, ELongBoolean.lbFalse, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Member Displacement", $"Member #{itemID}: get displacements for critical combination has failed.");

                        break;
                }
                

                // Both arrays are ref arguments, so the API call can replace them. A null array
                // stops the method before any distribution.
                if (resultArray is null || resultposX is null)
                    return;

                // The order matters: FillDictWithResults creates the line and node results that
                // FillSectionPosXList then looks up by index.
                FillDictWithResults(resultArray);
                FillSectionPosXList(resultposX);
            }

			/// <summary>
			/// Cuts the member's flat record array into consecutive per-line chunks, using the
			/// sizes in lineSectionCountList, and passes each chunk to the line result at the same
			/// index.
			/// </summary>
			public override bool FillDictWithResults(object recordArray)
			{
                // Appends one empty line result per stored line ID to axResultList without
                // clearing it first, so the chunk index below matches the line index.
                FillLineResultList();

                int lineCntIDEx = 0;        //aktuális szakasz sorszáma.
                int sectCnt = 0;        //az aktuális szakasz szakaszrészeit jelöli.
                List<RDisplacementValues> resultValues = new List<RDisplacementValues>();
                // Input that is not an Array returns false, but only after the empty line results
                // have already been added.
                Array record = recordArray as Array;

                if (record is null)
                    return false;

                // Truss members carry their user-facing number in Name; a Name that is not numeric
                // falls back to the API ID.
                if ((!(axMember is null)) && lineType.t == ELineType.LT_TRUSS)
                    trussID = int.TryParse(axMember.Name, out int parsedTrussID) ? parsedTrussID : itemID;

                foreach (RDisplacementValues rec in record)
                {
                    if (sectCnt < lineSectionCountList[lineCntIDEx])
                    {
                        resultValues.Add(rec);
                        sectCnt++;
                    }

                    // Checked right after the add so that a chunk is flushed by the same record
                    // that completes it.
                    if (sectCnt == lineSectionCountList[lineCntIDEx])
                    {
                        // Each line gets only its own slice, so node indices inside every line
                        // start again at 0.
                        axResultList[lineCntIDEx].FillDictWithResults(resultValues.ToArray());
                        lineCntIDEx++;
                        sectCnt = 0;
                        // Clearing after ToArray is needed because the same list is reused for the
                        // next line's records.
                        resultValues.Clear();

                    }
                }

                return true;
			}

            /// <summary>
            /// Legyűjti soronként az összes szükséges eredmény eltárolására szolgáló objektumot. Jelenleg csak az elmozduláshoz tartozik.
            /// </summary>
            private void FillLineResultList()
            {
                // Only envelope and critical results pass their component on to the lines. Load
                // case and combination results pass -1, which CreateNewInstance maps to a null
                // component because it is below DS_UX.
                EResultType enumResultType = axResultCase.GetResultCaseType().t;
                int dispComponent = ((enumResultType == EResultType.rtEnvelope || enumResultType == EResultType.rtCritical) && (axResultComponent != null)) ? (int)(EDisplacement)axResultComponent : -1;

                for (int i = 0; i < lineIDList.Count; i++)
                {
                    // Looks up the prototype registered under "LineDisplacement", the Key of
                    // AxResultDisplacementLine, and asks it for a fresh line result with this line
                    // ID and the shared result case.
                    AxResultDisplacementLine res = ((AxResultDisplacementLine)ResultHandler.GetByKey("LineDisplacement").CreateNewInstance(lineIDList[i], axResultCase, dispComponent));
                    // The line gets the member's coordinate system, and its own SetDisplSystem
                    // also builds its component descriptions.
                    res.SetDisplSystem(displSystem == EDisplacementSystem.DS_LOCAL);
                    // Lines made here keep a null axLines. Their FillDictWithResults therefore
                    // skips its own type lookup and uses this copied type.
                    res.lineType = lineType;
                    axResultList.Add(res);
                }
            }

            /// <summary>
            /// Cuts the member's flat position array into the same per-line chunks as the records
            /// and hands each chunk to the matching line result. It must run after
            /// FillDictWithResults, which creates those line results.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
		    {
                int idx = 0;
                int cnt = 0;
                List<double> resultX = new List<double>();

                foreach (double val in posXArray)
                {
                    if (cnt < lineSectionCountList[idx])
                    {
                        resultX.Add(val);
                        cnt++;
                    }

                    if (cnt == lineSectionCountList[idx])
                    {
                        // The line at idx was created by FillLineResultList, so it is an
                        // AxResultDisplacementLine, and its nodes already exist from the record
                        // pass.
                        AxResultDisplacementLine res = axResultList[idx] as AxResultDisplacementLine;
                        res.FillSectionPosXList(resultX.ToArray());
                        idx++;
                        cnt = 0;
                        resultX.Clear();
                    }
                }

                return true;
		    }

            /// <summary>
            /// Finds the extreme section over all lines of the member. It first takes each line's
            /// own extremum node, then compares those candidates with the component value, and
            /// returns {line index; node index}.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<GH_Path> axExtremumList = new List<GH_Path>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Each line returns a one-element path {node index} holding its own minimum or
                    // maximum.
                    GH_Path path = (axResultList[i] as AxResultDisplacementLine).GetExtremumPath();
                    axExtremumList.Add(path);
                }


                List<double> resultList = new List<double>();

                for (int i = 0; i < axExtremumList.Count; i++)
                {
                    GH_Path currpath = new GH_Path(axExtremumList[i]).PrependElement(i);
                    double res = GetResultComponentValue(currpath);
                    resultList.Add(res);
                }

                // Any minMaxType other than MMT_MIN is searched as a maximum. Min and Max throw on
                // an empty list, so at least one line result must exist.
                bool minSearch = (this.axResultCase.minMaxType.t == EMinMaxType.MMT_MIN);
                int resultID = -1;

                if (minSearch)
                {
                    double minValue = resultList.Min();
                    resultID = resultList.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxValue = resultList.Max();
                    resultID = resultList.FindIndex(x => x == maxValue);
                }

                // The result is the winning line's own candidate path with that line index
                // prepended, e.g. {1;0}.
                return new GH_Path(axExtremumList[resultID]).PrependElement(resultID);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The component stored on this instance overrides the argument; the argument is
                // used only when this instance has none.
                Enum resultcomp = (axResultComponent == null) ? resultComponent : axResultComponent;
                int[] pathIndex = path.Indices;

                double resultVal = ((AxResultDisplacementLine)axResultList[pathIndex[0]]).GetResultComponentValue(path.CullFirstElement(), resultcomp);

                return resultVal;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // Starts from a clone of this member so identity, result case and line data are
                // kept, then drops the copied children.
                AxResultValue axMaxResVal = Clone();
                axMaxResVal.isExtremeValue = true;
                axMaxResVal.axResultList.Clear();

                int[] pathIndex = path.Indices;

                // Only the line named by the first path index is kept, reduced to its extreme
                // node, so the returned member holds exactly one line holding one node.
                AxResultValue res = axResultList[pathIndex[0]].GetExtremeResultValue(path.CullFirstElement());
                axMaxResVal.axResultList.Add(res);

                return axMaxResVal;
            }

            /// <summary>
            /// Eltárolja a szélsőértékhez tartozó teherkombináció nevét.
            /// </summary>
            /// <param name="axModel">Az AxisVM modell.</param>
            /// <param name="path">Az eredmény elérési útja.</param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // Works on the first child only. In an object returned by GetExtremeResultValue
                // that is the single remaining line. The line index at the start of the path is
                // dropped, so the line receives {node index}.
                axResultList[0].StoreCombinationString(axModel, path.CullFirstElement());
            }

            /// <summary>
            /// Beállítja az elemek lokális vagy globális koordinátarendszerét.
            /// </summary>
            /// <param name="isLocal">Lokális-e a rendszer?</param>
            /// <returns>Visszatér a beállított rendszerrel.</returns>
            public override bool SetDisplSystem(bool isLocal)
            {
                // Only stores the system. It takes effect at the next StoreResults, which sets it
                // on the API before querying.
                displSystem = ((isLocal) ? EDisplacementSystem.DS_LOCAL : EDisplacementSystem.DS_Global);

                // Returns the flag it received, not a value read back from the API.
                return isLocal;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Nothing has been stored yet, so no headers are returned.
                if (axResultList.Count == 0)
                    return new List<string>();

                // Takes the headers from the first line. With a member item type, that line puts
                // "ResultCase" and "MemberID" in front of its node headers.
                return axResultList[0].GetColumnHeaders(itemType);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, 
                                                                    GH_Structure<IGH_Goo> ghs, 
                                                                    GH_Path path, 
                                                                    bool param = false)
            {
                // With no line results, ghs is left untouched and a new empty structure is
                // returned instead.
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                // CullElement removes the last path index, giving the parent branch. The result
                // case label is written there only if that branch is missing or empty, so members
                // that share a parent write it once.
                GH_Path ghPath = path.CullElement();

                if ((!ghs.PathExists(ghPath)) || ghs[ghPath].Count == 0) //csak az elvárt kimenet esetén hívjuk meg!
                    ghs.Append(new GH_String(axResultCase.ToString()), ghPath);

                // The member ID is stored at the member's own path, and each line writes into the
                // sub-branch path plus its index.
                ghs.Append(new GH_Number(itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path ghPath2 = path.AppendElement(i);
                    // Called with the member item type, each line skips its own label and ID and
                    // writes its nodes straight into this branch.
                    axResultList[i].ConvertToGHStructure(itemType, ghs, ghPath2);
                }                

                return ghs;
            }

            public override AxResultValue Clone()
			{
                // A null component is passed on as 0 and goes through the same DS_UX check in
                // CreateNewInstance as any other ID.
                int gathComp = (axResultComponent == null) ? 0 : (int)((EDisplacement)axResultComponent);
                // The result case is cloned too, so the copy can be changed without affecting this
                // instance.
                AxResultDisplacementMember resValIns = CreateNewInstance(itemID, axResultCase.Clone(), gathComp) as AxResultDisplacementMember;
                resValIns.isExtremeValue = isExtremeValue;
                resValIns.displSystem = displSystem;

                // The line ID array is copied into a new array so the clone does not share it with
                // the original.
                if (!(lineIDs is null) && lineIDs.Length > 0)
                {
                    resValIns.lineIDs = Array.CreateInstance(typeof(int), lineIDs.Length);
                    lineIDs.CopyTo(resValIns.lineIDs, 0);
                }

                resValIns.sectionCount = sectionCount;
                // ConvertAll with an identity lambda builds new lists holding the same integers.
                resValIns.lineIDList = lineIDList.ConvertAll(x => x);
                resValIns.lineSectionCountList = lineSectionCountList.ConvertAll(x => x);
                // The API objects are shared by reference, not copied.
                resValIns.axMembers = axMembers;
                resValIns.axMember = axMember;
                resValIns.lineType = lineType?.Clone();
                resValIns.trussID = trussID;
                // Children are cloned one by one, so clearing the clone's list, as
                // GetExtremeResultValue does, leaves this instance intact.
                resValIns.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return resValIns;
            }

            /// <summary>
            /// Kinyomatása egy szöveges kimenetre, pl. konzol vagy debug.
            /// </summary>
            /// <returns>Visszatér a teljes eltárolt tartalommal szöveges formában.</returns>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                // The truss form shows both the ID parsed from the name and the API ID. It applies
                // only when axMembers is set and the stored type is truss.
                if (!(axMembers is null) && (!(lineType is null)) && lineType.t == ELineType.LT_TRUSS)
                    sb.Append($"{itemType} #{trussID} (API: #{itemID}), {lineType}, {resultInterface} \n\n");
                else
                    sb.Append($"{itemType} #{itemID}, {lineType}, {resultInterface} \n\n");

                // The foreach cast expects every child to be a line result, as FillLineResultList
                // creates them.
                foreach (AxResultDisplacementLine result in axResultList)
                {
                    sb.Append(result.ToString()).Append("\n");
                }

                return sb.ToString();
            }
        }


        /// <summary>
        /// Displacement results of one line, stored as one node result per section in section
        /// order. It can be queried on its own through StoreResults or filled by a member with a
        /// slice of the member's records.
        /// </summary>
        public class AxResultDisplacementLine : AxResultValue
		{
            /// <summary>
            /// The key under which ResultHandler.GetByKey finds this type; FillLineResultList
            /// relies on it to create line results.
            /// </summary>
            public override string Key => "LineDisplacement";

            /// <summary>
	        /// Az elmozdulás vektor koordinátarendszere (lokális vagy globális).
	        /// </summary>
	        public EDisplacementSystem displSystem = EDisplacementSystem.DS_LOCAL;

            /// <summary>
            /// Set by StoreResults and StoreCombinationString. It stays null for lines created by a
            /// member, which turns off the name-based lookup in FillDictWithResults and the header
            /// line in ToString.
            /// </summary>
            public IAxisVMLines axLines = null;
            public IAxisVMLine axLine = null;
            public ENUM_LineType lineType = null;
            /// <summary>
            /// The number parsed from a truss line's Name, or itemID when the name is not numeric;
            /// set in FillDictWithResults.
            /// </summary>
            private int trussID = 0;

			/// <summary>
			/// Fixes the result interface, item type and component enum type for line displacement
			/// results.
			/// </summary>
			public AxResultDisplacementLine()
            {
                resultInterface.t = GHAxResultInterface.rtDisplacement;
                itemType.t = GHAxItemType.itLine;
                axAPIResultEnumType = typeof(EDisplacement);
            }

            /// <summary>
            /// Létrehozza a metódust meghívó osztályból az új példányt.
            /// </summary>
            /// <param name="itemID">Az aktuális elem azonosítója.</param>
            /// <param name="axResultCase">Az aktuális eredményeset vagy esetek hivatkozása.</param>
            /// <param name="resultComponentEnumID">Az AxisVM API-ból származó gyűjtőlista enumeráció típusú lekérdezése.</param>
            /// <returns>Visszatér az aktuálisan létrehozott példánnyal, amely abból az osztályból származik, amelyből a metódust meghívtuk.</returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // Component IDs below DS_UX give a null component, which makes the envelope and
                // critical branches of StoreResults return without data.
                Enum resComp = (resultComponentEnumID < (int)EDisplacement.DS_UX) ? null : (Enum)(EDisplacement)resultComponentEnumID;

                return new AxResultDisplacementLine()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resComp
                };
            }

            /// <summary>
            /// Queries one line on its own. It follows the same steps as the member version, but
            /// the buffer size comes from the line's own section count.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axLine = axLines[itemID];
                ELineType axLineType = axLine.LineType;
                lineType = new ENUM_LineType(axLineType);

                // Only beam and rib lines are queried; any other type records an error and leaves
                // no nodes.
                if (axLineType != ELineType.LT_BEAM && axLineType != ELineType.LT_RIB)
                {
                    AddError(null, "Line Displacement", $"Invalid line type '{CamelCaseStringTools.GetWordWithoutPrefix(axLineType)}' at Line #{itemID}. (Valid types: beam, rib.)");
                    return;
                }

                IAxisVMResults iResults = axModel.Results;
                IAxisVMDisplacements displacements = iResults.Displacements;
                // Sets the stored system on the API object before any query, as the member version
                // does.
                displacements.DisplacementSystem = displSystem;

                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();

                if (enumResultType == null)
                {
                    AddError(null, "Line Displacement", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int axResCaseID = axResultCase.lcOrEnvID;
                // A level, shape or time index of zero or less is replaced by 1.
                int levelShapeTimeID = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                EDisplacementsError displError;
                int sectionCount = axLine.get_SectionCount(axAnalysisType);

                // Buffers sized to this line's section count; the API can replace them through
                // ref.
                Array resultArray = new RDisplacementValues[sectionCount];
                Array resultposX = new Double[sectionCount];

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:
                        displError = (EDisplacementsError)displacements.GetLineDisplacementsByLoadCaseId(itemID, axResCaseID, levelShapeTimeID, axAnalysisType, ELongBoolean.lbFalse, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get displacements by load case ID has failed.");
                        
                        break;
                    case EResultType.rtLoadCombination:
                        displError = (EDisplacementsError)displacements.GetLineDisplacementsByLoadCombinationId(itemID, axResCaseID, levelShapeTimeID, axAnalysisType, ELongBoolean.lbFalse, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get displacements by load combination ID has failed.");
                        
                        break;
                    case EResultType.rtEnvelope:

                        if (axResultComponent is null)
                            return;

                        EDisplacement displType = (EDisplacement)axResultComponent;
                        // For lines the envelope is chosen through the EnvelopeUID property, which
                        // must be set before the call.
                        displacements.EnvelopeUID = axResultCase.lcOrEnvUID;
                        displError = (EDisplacementsError)displacements.GetEnvelopeLineDisplacements(itemID, axResultCase.minMaxType.t, axAnalysisType, ELongBoolean.lbFalse, displType, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get envelope displacements has failed.");
                        
                        break;
                    case EResultType.rtCritical:

                        if (axResultComponent is null)
                            return;

                        displType = (EDisplacement)axResultComponent;
                        // minMaxType and combType from the result case select the critical
                        // combination for the chosen component.
                        displError = (EDisplacementsError)displacements.GetCriticalLineDisplacements(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, axAnalysisType, 
                                                                            ELongBoolean.lbFalse, displType, ref resultArray, ref resultposX);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get displacements for critical combination has failed.");

                        break;
                }

                // A null array after the ref call stops before any node results are created.
                if (resultArray is null || resultposX is null)
                    return;

                // Nodes must exist before FillSectionPosXList assigns their positions by index.
                FillDictWithResults(resultArray);
                FillSectionPosXList(resultposX);
            }

            /// <summary>
            /// Turns each record into a node result, appended in section order, so node index
            /// equals section index within this line. An empty array adds nothing and still returns
            /// true.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
			{
                // Makes sure the type and name lookup runs at most once per call, on the first
                // record.
                bool lineTypeAllocated = false;
                Array record = recordArray as Array;

                if (record is null)
                    return false;

                foreach (RDisplacementValues rec in record)
                {
                    // Runs only when axLines is set. Lines created by a member keep a null
                    // axLines, skip this block and keep the type copied from the member.
                    if (!lineTypeAllocated && !(axLines is null))
                    {
                        if (lineType is null)
                        {
                            // Uses the stored line when there is one, and otherwise looks the line
                            // up by itemID.
                            ELineType _lineType = (axLine is null) ? axLines[itemID].LineType : axLine.LineType;
                            lineType = new ENUM_LineType(_lineType);
                        }

                        //rácsrudak esetén a Name property tartalmazza az azonosítót.
                        if (lineType.t == ELineType.LT_TRUSS)
                        {
                            String _name = ((axLine is null) ? axLines[itemID].Name : axLine.Name);
                            // A truss named "12" gets trussID 12. A name that does not parse as an
                            // integer falls back to itemID.
                            trussID = int.TryParse(_name, out int parsedTrussID) ? parsedTrussID : itemID;
                        }

                        lineTypeAllocated = true;
                    }

                    // Every node is created with ID 0 and component 0. Its values come only from
                    // the record passed in on the next line.
                    AxResultDisplacementNode node = ((AxResultDisplacementNode)ResultHandler.GetByKey("NodeDisplacement").CreateNewInstance(0, axResultCase, 0));
                    node.FillDictWithResults(rec);
                    axResultList.Add(node);
                }

                return true;
			}

            /// <summary>
            /// Assigns positions to the nodes in order. If there are more positions than nodes, it
            /// returns false after setting those that fit.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
		    {
                int idx = 0;
                foreach (double val in posXArray)
                {
                    if (idx >= axResultList.Count)
                        return false;

                    // The position at index i belongs to the node created from record i in
                    // FillDictWithResults.
                    AxResultDisplacementNode node = axResultList[idx] as AxResultDisplacementNode;
                    node.sectionPosX = val;
                    idx++;
                }

                return true;
		    }

            /// <summary>
            /// Evaluates every node with the stored component and returns {index} of the minimum,
            /// or of the maximum for any other minMaxType. Min and Max throw when there are no
            /// nodes.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> resultList = new List<double>();
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // A one-element path {i} reaches node i through GetResultComponentValue.
                    double res = GetResultComponentValue(new GH_Path(i));
                    resultList.Add(res);
                }

                bool minSearch = (this.axResultCase.minMaxType.t == EMinMaxType.MMT_MIN);

                int resultID = -1;

                if (minSearch) 
                { 
                    double minValue = resultList.Min();
                    // IndexOf returns the first section on a tie, e.g. for [0.2, 0.5, 0.5] a
                    // maximum search gives index 1.
                    resultID = resultList.IndexOf(minValue);
                }
                else
                {
                    double maxValue = resultList.Max();
                    resultID = resultList.IndexOf(maxValue);
                }

                return new GH_Path(resultID);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The stored component wins; the argument is used only when this line has none.
                Enum resultcomp = (axResultComponent == null) ? resultComponent : axResultComponent;
                int[] pathIndex = path.Indices;

                // Nodes are leaves and get an empty path. Only the first index is read, so any
                // deeper indices are ignored.
                double resultVal = ((AxResultDisplacementNode)axResultList[pathIndex[0]]).GetResultComponentValue(new GH_Path(), resultcomp);

                return resultVal;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // Starts from a clone and drops its copied nodes, keeping the line's identity,
                // type and system.
                AxResultValue axMaxResVal = Clone();
                axMaxResVal.isExtremeValue = true;
                axMaxResVal.axResultList.Clear();

                int[] pathIndex = path.Indices;

                // Keeps only the node at the first path index, so the returned line holds exactly
                // one node.
                AxResultValue res = axResultList[pathIndex[0]].GetExtremeResultValue(new GH_Path());
                axMaxResVal.axResultList.Add(res);

                return axMaxResVal;
            }

            /// <summary>
            /// Eltárolja a szélsőértékhez tartozó teheresetet vagy teherkombináció nevét.
            /// </summary>
            /// <param name="axModel">Az AxisVM modell.</param>
            /// <param name="path">Az eredmény elérési útja, első indexe a keresztmetszet sorszáma.</param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // Reads the collection and the line again from the model and overwrites any stored
                // references.
                axLines = axModel.Lines;
                axLine = axLines[itemID];
                ELineType axLineType = axLine.LineType;

                IAxisVMResults iResults = axModel.Results;
                IAxisVMDisplacements displacements = iResults.Displacements;
                // The system is set before the single-section envelope or critical query, as in
                // StoreResults.
                displacements.DisplacementSystem = displSystem;

                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();

                if (enumResultType == null)
                {
                    AddError(null, "Line Displacement", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType axAnalysisType = axResultCase.GetAnalysisType().t;
                int axResCaseID = axResultCase.lcOrEnvID;
                int levelShapeTimeID = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                EDisplacementsError displError;

                // Turns the zero-based node index into the section number passed to the API: path
                // {2} gives 3.
                int secID = path.Indices[0] + 1;

                RDisplacementValues resultValues = new RDisplacementValues();
                Double resulposX = 0;
                String comb = null;
                // Writes the name to the first node, which is the single node left in an object
                // returned by GetExtremeResultValue.
                AxResultDisplacementNode thisRes = axResultList[0] as AxResultDisplacementNode;
                

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:

                        // For a load case or combination, the name already stored on the result
                        // case is used and no API call is made.
                        thisRes.extremeCombination = String.Copy(axResultCase.loadCaseName);

                        break;
                    case EResultType.rtLoadCombination:

                        thisRes.extremeCombination = String.Copy(axResultCase.loadCombName);

                        break;
                    case EResultType.rtEnvelope:

                        if (axResultComponent is null)
                            return;

                        EDisplacement displType = (EDisplacement)axResultComponent;

                        displacements.EnvelopeUID = axResultCase.lcOrEnvUID;
                        // Asks the API for the single section's value, position and combination
                        // name. Only the combination name in comb is used afterwards.
                        displError = (EDisplacementsError)displacements.GetEnvelopeLineDisplacement(itemID, secID, axResultCase.minMaxType.t, axAnalysisType, ELongBoolean.lbFalse, displType, ref resultValues, ref resulposX, ref comb);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get envelope displacements has failed.");
                        
                        break;
                    case EResultType.rtCritical:

                        if (axResultComponent is null)
                            return;

                        displType = (EDisplacement)axResultComponent;
                        // Same single-section query as the envelope branch, with combType added to
                        // pick the critical combination.
                        displError = (EDisplacementsError)displacements.GetCriticalLineDisplacement(itemID, secID, axResultCase.minMaxType.t, axResultCase.combType.t, 
                                                                axAnalysisType, ELongBoolean.lbFalse, displType, ref resultValues, ref resulposX, ref comb);

                        if (displError <= 0)
                            AddError(Converter.GetErrorEnumMember<EDisplacementsError>((int)displError), "Line Displacement", $"Line #{itemID}: get displacements for critical combination has failed.");

                        break;
                }


                // Only a non-empty name from the API overwrites the node's value. In the load case
                // and combination branches comb stays null, so the names set there remain.
                if ((comb != null) && (comb != ""))
                {
                    thisRes.extremeCombination = comb;
                }
            }

			/// <summary>
			/// Beállítja az elemek lokális vagy globális koordinátarendszerét.
			/// </summary>
			/// <param name="isLocal">Lokális-e a rendszer?</param>
			/// <returns>Visszatér a beállított rendszerrel.</returns>
			public override bool SetDisplSystem(bool isLocal)
            {

                // The system is stored for the next query, and the component descriptions below
                // are rebuilt on every call so their wording matches it.
                displSystem = ((isLocal) ? EDisplacementSystem.DS_LOCAL : EDisplacementSystem.DS_Global);
                // The description texts give units of m for displacements and rad for rotations,
                // with the word local or global chosen by the flag.
                resCompDesciptions = new Dictionary<Enum, string>()
                                {
                                    { EDisplacement.DS_UX, "Displacement in " + ((isLocal) ? "local" : "global") + " x direction [m]" },
                                    { EDisplacement.DS_UY, "Displacement in " + ((isLocal) ? "local" : "global") + " y direction [m]" },
                                    { EDisplacement.DS_UZ, "Displacement in " + ((isLocal) ? "local" : "global") + " z direction [m]" },
                                    { EDisplacement.DS_FIX, "Rotation about the " + ((isLocal) ? "local" : "global") + " x direction [rad]" },
                                    { EDisplacement.DS_FIY, "Rotation about the " + ((isLocal) ? "local" : "global") + " y direction [rad]" },
                                    { EDisplacement.DS_FIZ, "Rotation about the " + ((isLocal) ? "local" : "global") + " z direction [rad]" },
                                    { EDisplacement.DS_TOTAL_U, "Resultant displacement (" + ((isLocal) ? "local" : "global") + ") [m]" },
                                    { EDisplacement.DS_TOTAL_FI, "Resultant rotation (" + ((isLocal) ? "local" : "global") + ") [rad]" }

                                };

				// Returns the flag it received.
				return isLocal;

			}


            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {

                // No nodes means no headers are returned.
                if (axResultList.Count == 0)
                    return new List<string>();

                    // The second header follows the requested item type, not this line's own, so a
                    // member table gets "MemberID" while a line table gets "LineID".
                    List<string> system = new List<string>() { "ResultCase", itemType.t == GHAxItemType.itMember ? "MemberID" : "LineID" };
                    system.AddRange(axResultList[0].GetColumnHeaders(itemType));
                    return system;

            }

            /// <summary>
            /// Writes the node results into the Grasshopper tree. It writes the case label and line
            /// ID itself only when the requested item type is the line type.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, 
                                                                    GH_Structure<IGH_Goo> ghs, 
                                                                    GH_Path path, 
                                                                    bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                    GH_Path ghPath = path;
                    // When called for lines, the label goes to the parent branch once, the ID goes
                    // at path, and the nodes go into path plus 0. When called from a member, the
                    // nodes go straight into the branch the member passed in.
                    if (itemType.t == this.itemType.t)
                    {
                        ghPath = path.CullElement();

                        if ((!ghs.PathExists(ghPath)) || ghs[ghPath].Count == 0) // csak az elvárt kimenet esetén hívjuk meg!
                            ghs.Append(new GH_String(axResultCase.ToString()), ghPath);

                        ghs.Append(new GH_Number(itemID), path);
                        ghPath = path.AppendElement(0);
                    }

                    for (int j = 0; j < axResultList.Count; j++)
                    {
                            // Every node appends into the same branch, one after another in
                            // section order.
                            axResultList[j].ConvertToGHStructure(itemType, ghs, ghPath, false);
                    }

                return ghs;
            }

            /// <summary>
            /// Klónozza az objektumot egy mélymásolattal.
            /// </summary>
            /// <returns>Visszatér az objektummal, mely egy mélymásolat.</returns>
            public override AxResultValue Clone()
            {
                // A null component is passed on as 0 and goes through the same DS_UX check in
                // CreateNewInstance.
                int gathComp = (axResultComponent == null) ? 0 : (int)((EDisplacement)axResultComponent);
                AxResultDisplacementLine resValIns = CreateNewInstance(itemID, axResultCase.Clone(), gathComp) as AxResultDisplacementLine;
                resValIns.isExtremeValue = isExtremeValue;
                resValIns.displSystem = displSystem;
                // The API references are shared by reference; lineType and the nodes are cloned.
                resValIns.axLines = axLines;
                resValIns.axLine = axLine;
                resValIns.lineType = lineType?.Clone();
                resValIns.trussID = trussID;
                
                // Cloning each node separately keeps the original's nodes intact when a copy's
                // list is cleared.
                resValIns.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return resValIns;
            }

            /// <summary>
            /// Kinyomatása egy szöveges kimenetre, pl. konzol vagy debug.
            /// </summary>
            /// <returns>Visszatér a teljes eltárolt tartalommal szöveges formában.</returns>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                // No header is written when axLines or lineType is null, which is the case for
                // lines created by a member.
                if (!(axLines is null) && (!(lineType is null)))
                    if (lineType.t == ELineType.LT_TRUSS)
                        sb.Append($"{itemType} #{trussID} (API: #{itemID}), {lineType}, {resultInterface} \n\n");
                    else
                        sb.Append($"{itemType} #{itemID}, {lineType}, {resultInterface} \n\n");                                

                foreach (AxResultDisplacementNode result in axResultList)
                {
                    sb.Append(result.ToString()).Append("\n");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Osztály, amely tárolja a konkrét eredmények típusát (belső erőket, elmozdulásokat, stb...) az adott tartományokra, szakaszokra, felületekre.
        /// </summary>
        public partial class AxResultLocal : AxResultValue
        {
            /// <summary>
            /// The key under which ResultHandler can find this type.
            /// </summary>
            public override string Key => "LocalResult";

            public Structs.CrossSection crossSection;

            /// <summary>
            /// Section position, -1 until a position is assigned.
            /// </summary>
            public double sectionPosX = -1;

            public ENUM_LineType lineType = null;

            /// <summary>
            /// -1 until a count is assigned.
            /// </summary>
            public int scpCount = -1;

            public ENUM_SurfaceStressPosition surfStressPos = null;

            public ENUM_SurfaceVertexType vertexType = null;

            public ENUM_LinkForcePosition linkSection = null;
            
            public String combination = null;

            /// <summary>
            /// The combination name stored as the source of an extreme value, as opposed to
            /// combination.
            /// </summary>
            public String extremeCombination = null;


            /// <summary>
            /// Tárolja a lekérdezett eredményértékeket az eredménykomponens enum értékéhez rendelve.
            /// </summary>
            public Dictionary<Enum, double> resultValues = new Dictionary<Enum, double>();


            /// <summary>
            /// Tárolja a lekérdezett eredményértékek listáit az eredménykomponens enum értékéhez rendelve.
            /// </summary>
            public Dictionary<Enum, List<double>> resultValueLists = new Dictionary<Enum, List<double>>();

            /// <summary>
            /// Konstruktor.
            /// </summary>
            /// <param name="parentClass">Egy AxResultValue típusú objektum, amely az azonosító információkat tartalmazza, és eltárolja az AxisVM-ből lekérdezett információkat.</param>
            public AxResultLocal(AxResultValue parentClass)
            {
                // Copies the interface and component enum type from the parent result so values
                // can be read with the same components.
                this.resultInterface = parentClass.resultInterface;
                this.axAPIResultEnumType = parentClass.axAPIResultEnumType;

                // For parent item types listed in ResultHandler.ItemsWithSections, itemID keeps
                // its default and is not copied from the parent.
                if (!ResultHandler.ItemsWithSections.Contains(parentClass.itemType.t))
                    this.itemID = parentClass.itemID;
            }

            /// <summary>
            /// Privát Konstruktor.
            /// </summary>
            /// <param name="resultInterface">Az eredmény interfész típusa.</param>
            /// <param name="axAPIResultEnumType">Az AxisVM API eredménykomponenseinek enum típusa.</param>
            /// <param name="itemID">Az elem azonosítója.</param>
            private AxResultLocal(ENUM_ResultInterface resultInterface, Type axAPIResultEnumType, int itemID)
            {
                // Unlike the public constructor, this one sets itemID whatever the item type.
                this.resultInterface = resultInterface;
                this.axAPIResultEnumType = axAPIResultEnumType;

                this.itemID = itemID;
            }            

            /// <summary>
            /// Létrehozza a metódust meghívó osztályból az új példányt.
            /// </summary>
            /// <param name="itemID">Az aktuális elem azonosítója.</param>
            /// <param name="axResultCase">Az aktuális eredményeset vagy esetek hivatkozása.</param>
            /// <param name="resultComponentEnumID">Az AxisVM API-ból származó gyűjtőlista enumeráció típusú lekérdezése.</param>
            /// <returns>Visszatér az aktuálisan létrehozott példánnyal, amely abból az osztályból származik, amelyből a metódust meghívtuk.</returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // Always returns null; instances come only from the constructors.
                return null;                
            }

            /// <summary>
            /// Does nothing; this class issues no API query of its own.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                
            }

            /// <summary>
            /// Always returns false and stores nothing.
            /// </summary>
            public override bool FillDictWithResults(object results)
            {
                return false;
            }
        }


    }
}
