/*
 * Fetches force results from an AxisVM model in single bulk calls, for every member and for every
 * surface support, and splits the flat arrays the API returns into one child result per item. In
 * both StoreResults methods the result case type picks the API call; envelope and critical cases
 * also need a chosen force component. The member class keeps several parallel lists, each indexed
 * by position among the members that have sections. It must run FillLineSectionCountList, then
 * FillDictWithResults, then FillSectionPosXList, because each step reads lists the one before it
 * filled. A small edge hinge type sets up unit descriptions for its force components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultForceAllMembers : AxResultValue
        {
            /// <summary>
            /// Section count reported for each member, in member order, so index i refers to member
            /// ID i + 1; zero-count members stay in this list.
            /// </summary>
            List<int> memberSectionCountList = new List<int>();
            /// <summary>
            /// Section counts of the members with at least one section, in the same order as
            /// validMemberIDList; these counts are used to cut every flat result array into
            /// per-member slices.
            /// </summary>
            List<int> nonnullMemberSecCountList = new List<int>();                              //.RMemberForces.Count

            /// <summary>
            /// For each valid member, how many sections fall on each of its lines, worked out from
            /// repeated positions in FillLineSectionCountList.
            /// </summary>
            List<List<int>> lineSectionCountListList = new List<List<int>>();
            /// <summary>
            /// Section positions for each valid member, sliced from the flat position array.
            /// </summary>
            List<List<double>> memberPosXListList = new List<List<double>>();                   //.RMemberForces.PosX[]

            /// <summary>
            /// IDs of the members with at least one section; one child result is created per entry,
            /// in this order.
            /// </summary>
            List<int> validMemberIDList = new List<int>();
            /// <summary>
            /// Line IDs of each valid member, grouped from the flat array that BulkGetLines
            /// returns.
            /// </summary>
            List<List<int>> validLineIDListList = new List<List<int>>();

            /// <summary>
            /// Kept so StoreResults can query member lines; Clone shares this reference rather than
            /// copying it.
            /// </summary>
            IAxisVMMembers axMembers = null;

            public AxResultForceAllMembers()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itMember;

                axAPIResultEnumType = typeof(ELineForce);
            }

            /// <summary>
            /// The component is left null when the ID is negative, which is how callers ask for no
            /// specific component; envelope and critical cases need one to fetch anything.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultForceAllMembers()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponentEnumID < 0 ? null : (ELineForce)resultComponentEnumID
                };
            }

            /// <summary>
            /// Picks the bulk force call that matches the result case type, then builds the
            /// per-member lists and child results from the three output arrays.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axMembers = axModel.Members;

                //---------------------------------------------------------------

                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                // A null type means the case cannot be mapped to any of the four API calls, so
                // nothing is fetched.
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Member Force", "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType LinTypeOrModType = axResultCase.GetAnalysisType().t;
                int LCOrEnvID = axResultCase.lcOrEnvID;
                // Any value of 0 or below, not only -1, becomes 1; for example a levelShapeOrTime
                // of 0 requests level 1.
                int LevelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;        //-1 (ALL) is not available so it becomes 1

                // Get forces as rforces
                int memberCount = axMembers.Count;
                // Preallocated with one slot per member and passed by ref, so the API call can
                // replace it with its own section-count array.
                Array rMemberForces = new int[memberCount];

                Array rPositions = null;
                Array rForces = null;

                // A failed call only records an error here. If no case matches, rPositions and
                // rForces stay null and the null check after the switch ends the method.
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:

                        int ret1 = axForces.GetAllMemberForcesByLoadCaseId(LCOrEnvID, LevelShapeOrTime, LinTypeOrModType, ref rMemberForces, ref rPositions, ref rForces);

                        if (!(ret1 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret1),
                                                    "Member Force", "Get all member forces by load case ID has failed.", "");

                        break;

                    case EResultType.rtLoadCombination:

                        int ret2 = axForces.GetAllMemberForcesByLoadCombinationId(LCOrEnvID, LevelShapeOrTime, LinTypeOrModType, ref rMemberForces, ref rPositions, ref rForces);

                        if (!(ret2 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret2),
                                                    "Member Force", "Get all member forces by load combination ID has failed.", "");

                        break;

                    case EResultType.rtEnvelope:

                        // Envelope results are fetched for one force component, so without a
                        // component there is nothing to ask for.
                        if (axResultComponent == null) return;

                        ELineForce component1 = (ELineForce)axResultComponent;                           //cast

                        // The envelope call takes no envelope ID argument, so the envelope is
                        // selected through this property and must be set before the call.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                        int ret3 = axForces.GetAllEnvelopeMemberForces(axResultCase.minMaxType.t, LinTypeOrModType, component1, ref rMemberForces, ref rPositions, ref rForces);

                        if (!(ret3 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret3),
                                                    "Member Force", "Get all member envelope forces has failed.", "");

                        break;

                    case EResultType.rtCritical:

                        // Critical combination results are also fetched per component, so a
                        // missing component ends the method here.
                        if (axResultComponent == null) return;

                        ELineForce component2 = (ELineForce)axResultComponent;                           //cast

                        int ret4 = axForces.GetAllCriticalMemberForces(axResultCase.minMaxType.t, axResultCase.combType.t, LinTypeOrModType, component2, ref rMemberForces, ref rPositions, ref rForces);

                        if (!(ret4 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret4),
                                                    "Member Force", "Get all member forces for critical combination has failed.", "");

                        break;
                }

                //--------------------------------------------
                if ((rMemberForces == null || rPositions == null || rForces == null)) return;
                //--------------------------------------------

                // Fill out the lists
                foreach (int m in rMemberForces) memberSectionCountList.Add(m);

                //loop START
                for (int i = 0; i < memberSectionCountList.Count; i++)
                {
                    // A count of 0 means the member returned no sections; it gets no child result
                    // and no slice of the flat arrays.
                    int cnt = memberSectionCountList[i];
                    if (cnt > 0)
                    {
                        // Member IDs start at 1, so list index 0 is member 1.
                        validMemberIDList.Add(i + 1);                           //i + 1 memberID
                        nonnullMemberSecCountList.Add(cnt);
                    }
                }

                //Get all the IDs of the lines belonging to the given members in a specified array
                Array rMemberIndices = null;
                Array rLineIDs = null;

                // Only the valid members are queried, so the grouped line lists line up with
                // nonnullMemberSecCountList and the child results.
                int ret5 = axMembers.BulkGetLines(validMemberIDList.ToArray(), ref rMemberIndices, ref rLineIDs);

                if (!(ret5 > 0)) AddError(Converter.GetErrorEnumMember<EMembersError>(ret5),
                                                    "Member Stress", "Bulk get line data by members failed (to collect line IDs).", "");

                List<int> lineCountPerMember = new List<int>();
                // rMemberIndices is read as the number of lines for each requested member, in
                // request order.
                foreach (int m in rMemberIndices)
                {
                    lineCountPerMember.Add(m);
                }

                // n1 is the member being filled and n2 counts the line IDs taken for it so far.
                // Once n2 reaches that member's line count, its list is closed and the next member
                // starts. For example, counts [2, 1] and IDs [5, 6, 9] give [[5, 6], [9]].
                int n1 = 0;
                int n2 = 0;
                List<int> validLinesPerMember = new List<int>();
                foreach (int r in rLineIDs)
                {
                    validLinesPerMember.Add(r);

                    n2++;
                    if (n2 == lineCountPerMember[n1])
                    {
                        validLineIDListList.Add(validLinesPerMember);
                        n1++;
                        n2 = 0;
                        validLinesPerMember = new List<int>();
                    }
                }

                // Must run before FillDictWithResults, which hands lineSectionCountListList to
                // each child.
                FillLineSectionCountList(rPositions);

                FillDictWithResults(rForces);                    //rRMemberForcesNtimes, create a List of lists, foreach > all axResultMember fill dictionary with RMemberForces[i]

                // Runs last because it writes into the children that FillDictWithResults creates.
                FillSectionPosXList();
            }

            /// <summary>
            /// Splits the flat position array into per-member slices using
            /// nonnullMemberSecCountList. Inside a member, a position equal to the one before it
            /// marks where one line ends and the next begins. For example, one member with 6
            /// sections at positions 0, 1, 2, 2, 3, 4 gives line section counts [3, 3], because the
            /// repeated 2 starts the second line.
            /// </summary>
            public void FillLineSectionCountList(Array posX)     // posX = rPosX / all lines
            {
                // i tells the first position apart from the rest. When the boundary test runs, c1
                // equals the number of positions in the current line including the current one. n1
                // indexes the member being filled.
                int i = 1;                                    //helper
                int c1 = 1;                                     //counter
                int n1 = 0;                                     //counter
                List<int> miniList = new List<int>();            //sum per line, then add to big list
                List<double> posXPerMember = new List<double>();
                double bMax = 0;
                double mod = 0;

                foreach (double p in posX)
                {
                    // The very first position has nothing before it to compare with, so it only
                    // seeds bMax.
                    if (i == 1)
                    {
                        bMax = p;
                        posXPerMember.Add(p);

                        c1++;
                        i++;
                    }
                    else
                    {
                        // From the third position on, bMax takes the previous position, so the
                        // test below compares each position with the one just before it.
                        if (i > 2)                                  //wait for 2. section (mod = 3, bMax = mod.prev)
                        {
                            bMax = mod;
                        }
                        mod = p;
                        posXPerMember.Add(mod);

                        // Closes the member when its slice reaches its section count. c1 then
                        // restarts at 0 and is raised to 1, so the next member's first position
                        // counts as 1.
                        if (posXPerMember.Count == nonnullMemberSecCountList[n1])
                        {
                            miniList.Add(c1);
                            lineSectionCountListList.Add(miniList);
                            memberPosXListList.Add(posXPerMember);

                            miniList = new List<int>();
                            posXPerMember = new List<double>();
                            n1++;
                            c1 = 0;
                        }
                        // c1 > 1 stops a new member's first position from being treated as a line
                        // boundary when it equals the previous member's last position. c1 - 1
                        // leaves the repeated position out of the line it closes, and c1 = 1
                        // counts it in the next line.
                        if (mod == bMax && c1 > 1)
                        {
                            miniList.Add(c1 - 1);
                            c1 = 1;
                        }

                        c1++;
                        i++;
                    }
                }
            }

            /// <summary>
            /// Creates the child results first, then cuts the flat force records into per-member
            /// slices using the same counts as the positions. Each slice goes to the matching child
            /// together with its line IDs and line section counts.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)         //recordArray = rRMemberForcesNTimes
            {
                // Children are created here, so axResultList[k] is the child for
                // validMemberIDList[k], and the slice index below can address it directly.
                FillMemberResultList();

                Array arrayOfStructs = recordArray as Array;
                if (arrayOfStructs == null) return false;

                List<RLineForceValues> RLineForcesList = new List<RLineForceValues>();
                int nVirtualCount = 0;
                int nCount = 0;

                foreach (RLineForceValues tempStruct in arrayOfStructs)
                {
                    RLineForcesList.Add(tempStruct);
                    nCount++;

                    // nVirtualCount is the position among valid members, not a member ID; member
                    // IDs come from validMemberIDList.
                    if (nCount == nonnullMemberSecCountList[nVirtualCount])
                    {
                        AxResultForceMember axResultMember = axResultList[nVirtualCount] as AxResultForceMember;

                        axResultMember.lineIDList = validLineIDListList[nVirtualCount];
                        axResultMember.lineSectionCountList = lineSectionCountListList[nVirtualCount];

                        // Passes a copy of the slice, because the list is cleared and reused for
                        // the next member.
                        axResultMember.FillDictWithResults(RLineForcesList.ToArray());          //RMemberForces.Count[nVirtualCount]

                        nCount = 0;
                        nVirtualCount++;
                        RLineForcesList.Clear();
                    }
                }

                return true;
            }

            /// <summary>
            /// Builds one child per valid member through the result registry, so children are made
            /// the same way as single-member results.
            /// </summary>
            private void FillMemberResultList()
            {
                EResultType resultType = axResultCase.GetResultCaseType().t;
                // The component is passed only for envelope and critical cases, which fetch a
                // single component; other cases pass -1 and the child gets a null component.
                int axEnum = (resultType == EResultType.rtEnvelope || resultType == EResultType.rtCritical) && axResultComponent != null ? (int)(ELineForce)axResultComponent : -1;

                for (int i = 0; i < validMemberIDList.Count; i++)
                {
                    AxResultForceMember p = (AxResultForceMember)ResultHandler.GetByKey("MemberForce").CreateNewInstance(validMemberIDList[i], axResultCase, axEnum);
                    axResultList.Add(p);
                }
            }

            public bool FillSectionPosXList()
            {
                int h = 0;

                // Relies on axResultList holding one child per valid member, in the same order as
                // memberPosXListList; h moves in step with i.
                for (int i = 0; i < nonnullMemberSecCountList.Count; i++)
                {
                    AxResultForceMember axResultMember = axResultList[h] as AxResultForceMember;
                    axResultMember.FillSectionPosXList(memberPosXListList[i].ToArray());

                    h++;
                }
                return true;
            }

            /// <summary>
            /// Takes headers from the first child, so every child is expected to produce the same
            /// columns; with no children there are no headers.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();

                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Each child writes into the caller's structure under its own branch, the given path
            /// plus its index. With no children a new empty structure is returned instead of ghs.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path path1 = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, path1, false);
                }

                return ghs;
            }

            /// <summary>
            /// Copies every list, including the inner lists, so changes to the copy do not affect
            /// this instance. Children are cloned one by one.
            /// </summary>
            public override AxResultValue Clone()
            {
                int axEnum = axResultComponent == null ? -1 : (int)(ELineForce)axResultComponent;
                var ret = CreateNewInstance(itemID, axResultCase.Clone(), axEnum) as AxResultForceAllMembers;

                ret.isExtremeValue = isExtremeValue;
                // The API interface is shared, not copied.
                ret.axMembers = axMembers;
                ret.memberSectionCountList = memberSectionCountList.ConvertAll(x => x);
                ret.nonnullMemberSecCountList = nonnullMemberSecCountList.ConvertAll(x => x);
                ret.lineSectionCountListList = lineSectionCountListList.ConvertAll(x => x.ConvertAll(y => y));
                ret.memberPosXListList = memberPosXListList.ConvertAll(x => x.ConvertAll(y => y));
                ret.validLineIDListList = validLineIDListList.ConvertAll(x => x.ConvertAll(y => y));
                ret.validMemberIDList = validMemberIDList.ConvertAll(x => x);
                ret.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return ret;
            }

            /// <summary>
            /// A header line naming the item type and result interface, followed by each child's
            /// text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(string.Format("{0} {1} (all) \n\n",
                        itemType,
                        resultInterface
                        ));

                foreach (AxResultForceMember axResultList in axResultList) sb.Append(axResultList.ToString()).Append("\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Holds surface support force results for one result case, fetched in one call and kept as
        /// one child per support record.
        /// </summary>
        public class AxResultForceAllSurfaceSupports : AxResultValue
        {
            public override string Key => "AllSurfaceSupportForce";

            /// <summary>
            /// Kept so the children can reach model lines; Clone and FillDictWithResults share this
            /// reference.
            /// </summary>
            public IAxisVMLines axLines = null;

            public IAxisVMSurfaceSupports axSurfaceSupports = null;

            public AxResultForceAllSurfaceSupports()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itSurfaceSupport;

                axAPIResultEnumType = typeof(ESurfaceSupportForce);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultForceAllSurfaceSupports()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponentEnumID < 0 ? null : (ESurfaceSupportForce)resultComponentEnumID
                };
            }

            /// <summary>
            /// Unlike the member version, every failed call records an error and returns at once,
            /// so FillDictWithResults runs only after a call returned a positive value.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaceSupports = axModel.SurfaceSupports;
                axLines = axModel.Lines;

                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                if (resultType == null)
                {
                    AddError(null, "SurfaceSupport Force", "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType LinTypeOrModType = axResultCase.GetAnalysisType().t;
                int LCOrEnvID = axResultCase.lcOrEnvID;
                // Any value of 0 or below becomes 1, as in the member version.
                int LevelShapeOrTime = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;        //-1 (ALL) is not available so it becomes 1

                // Get forces as rforces
                int surfaceSupportCount = axSurfaceSupports.Count;
                // Preallocated and passed by ref; the call can replace it with the array of force
                // records.
                Array rSurfaceSupportForces = new int[surfaceSupportCount];

                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:

                        int ret1 = axForces.GetAllSurfaceSupportForcesByLoadCaseId(LCOrEnvID, LevelShapeOrTime, LinTypeOrModType, ref rSurfaceSupportForces);

                        if (!(ret1 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret1),
                                                    "Surface Support Force", "Get all surface support forcees by load case ID has failed.", "");
                        if (!(ret1 > 0)) return;

                        break;

                    case EResultType.rtLoadCombination:

                        int ret2 = axForces.GetAllSurfaceSupportForcesByLoadCombinationId(LCOrEnvID, LevelShapeOrTime, LinTypeOrModType, ref rSurfaceSupportForces);

                        if (!(ret2 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret2),
                                                    "Surface Support Force", "Get all surface support forcees by load combination ID has failed.", "");
                        if (!(ret2 > 0)) return;

                        break;

                    case EResultType.rtEnvelope:

                        if (axResultComponent == null) return;

                        ESurfaceSupportForce component1 = (ESurfaceSupportForce)axResultComponent;                           //cast

                        // The envelope is selected through this property, so it must be set before
                        // the envelope call.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int retA = axForces.GetAllEnvelopeSurfaceSupportForces(axResultCase.minMaxType.t, LinTypeOrModType, component1, ref rSurfaceSupportForces);

                        if (!(retA > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(retA),
                                                    "Surface Support Force", "Get all surface support envelope forcees has failed.", "");
                        if (!(retA > 0)) return;

                        break;

                    case EResultType.rtCritical:

                        if (axResultComponent == null) return;

                        ESurfaceSupportForce component2 = (ESurfaceSupportForce)axResultComponent;                           //cast

                        int ret3 = axForces.GetAllCriticalSurfaceSupportForces(axResultCase.minMaxType.t, axResultCase.combType.t, LinTypeOrModType, component2, ref rSurfaceSupportForces);

                        if (!(ret3 > 0)) AddError(Converter.GetErrorEnumMember<EForcesError>(ret3),
                                                    "Surface Support Force", "Get all surface support forcees for critical combination has failed.", "");
                        if (!(ret3 > 0)) return;

                        break;
                }

                //--------------------------------------------
                if (rSurfaceSupportForces == null) return;
                //--------------------------------------------

                FillDictWithResults(rSurfaceSupportForces);
            }

            /// <summary>
            /// Creates one child per force record. The n-th record gets item ID n + 1 and, when
            /// available, the n-th surface ID from BulkGetSurfaces.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)         //recordArray = rSurfaceSupportForces
            {
                Array arrayOfStructs = recordArray as Array;
                if (arrayOfStructs == null) return false;

                EResultType resultType = axResultCase.GetResultCaseType().t;
                // As for members, a component is passed only for envelope and critical cases;
                // otherwise -1 leaves the child without one.
                int axEnum = (resultType == EResultType.rtEnvelope || resultType == EResultType.rtCritical) && axResultComponent != null ? (int)(ESurfaceSupportForce)axResultComponent : -1;

                List<int> IDList = new List<int>();
                int surfaceSupportCount = axSurfaceSupports.Count;
                // Surface support IDs are taken as 1 to Count, so the surfaces are looked up for
                // every support in ID order.
                for (int i = 1; i <= surfaceSupportCount; i++) IDList.Add(i);

                Array surfaceIndices = null;
                // The return value is not checked; if no array comes back, collectSurfaceIDs stays
                // empty and no child gets a surface ID.
                axSurfaceSupports.BulkGetSurfaces(IDList.ToArray(), ref surfaceIndices);
                List<int> collectSurfaceIDs = new List<int>();
                if (surfaceIndices != null)
                {
                    foreach (int sID in surfaceIndices) collectSurfaceIDs.Add(sID);
                }
                // Guards the lookup below: with more records than surface IDs, the extra children
                // keep their default surfaceID.
                int maxSurfaces = collectSurfaceIDs.Count;

                int n = 0;
                foreach (RSurfaceSupportForces r in arrayOfStructs)
                {
                    // Each child gets the model interfaces before FillDictWithResults runs, so it
                    // can use them while filling.
                    AxResultForceSurfaceSupport p = (AxResultForceSurfaceSupport)ResultHandler.GetByKey("SurfaceSupportForce").CreateNewInstance(n + 1, axResultCase, axEnum);
                    p.axSurfaceSupports = axSurfaceSupports;
                    p.axLines = axLines;

                    if (n < maxSurfaces) p.surfaceID = collectSurfaceIDs[n];

                    p.FillDictWithResults(r);
                    axResultList.Add(p);
                    n++;
                }

                return true;
            }

            /// <summary>
            /// Surface supports have no section positions, so there is nothing to fill and it
            /// reports success.
            /// </summary>
            public bool FillSectionPosXList()
            {
                return true;
            }

            /// <summary>
            /// Headers come from the first child, so all children are expected to share one column
            /// layout.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();

                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Descriptions also come from the first child; with no children the list is empty.
            /// </summary>
            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                if (axResultList.Count == 0) return new List<string>();

                return axResultList[0].GetParameterDescriptions(colHeaders);
            }

            /// <summary>
            /// Same branching as the member version: child i goes under path plus i. An empty
            /// result returns a new structure, not ghs.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path path1 = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, path1, false);
                }

                return ghs;
            }

            /// <summary>
            /// Children are cloned one by one, while the model interfaces are shared with the copy.
            /// </summary>
            public override AxResultValue Clone()
            {
                int axEnum = axResultComponent == null ? -1 : (int)(ESurfaceSupportForce)axResultComponent;
                var ret = CreateNewInstance(itemID, axResultCase.Clone(), axEnum) as AxResultForceAllSurfaceSupports;

                ret.isExtremeValue = isExtremeValue;
                ret.axSurfaceSupports = axSurfaceSupports;
                ret.axLines = axLines;
                ret.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return ret;
            }

            /// <summary>
            /// A header line, then each child's text on its own line.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(string.Format("{0} {1} (all) \n\n",
                        itemType,
                        resultInterface
                        ));

                foreach (AxResultForceSurfaceSupport axResultList in axResultList) sb.Append(axResultList.ToString()).Append("\n");

                return sb.ToString();
            }
        }

        public partial class AxResultForceEdgeHinge : AxResultValue
        {
            /// <summary>
            /// The key under which this type is registered; other types look result types up by
            /// key, as "MemberForce" and "SurfaceSupportForce" are used above.
            /// </summary>
            public override string Key => "EdgeHingeForce";

            string combination = null;

            public AxResultForceEdgeHinge()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itEdgeHinge;

                axAPIResultEnumType = typeof(EEdgeConnectionForce);

                // Maps each edge connection force component to a readable text with its unit,
                // forces per metre and moments per metre.
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    { EEdgeConnectionForce.ecfLocalX, "Force in local x direction [kN/m]" },
                    { EEdgeConnectionForce.ecfLocalY, "Force in local y direction [kN/m]" },
                    { EEdgeConnectionForce.ecfLocalZ, "Force in local z direction [kN/m]" },
                    { EEdgeConnectionForce.ecfLocalMx, "Moment about the local x axis [kNm/m]" },
                    { EEdgeConnectionForce.ecfLocalMy, "Moment about the local y axis [kNm/m]" },
                    { EEdgeConnectionForce.ecfLocalMz, "Moment about the local z axis [kNm/m]" }
                };
            }

            /// <summary>
            /// A negative ID leaves the component null, as in the other result types.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultForceEdgeHinge()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponentEnumID < 0 ? null : (EEdgeConnectionForce)resultComponentEnumID
                };
            }
        }
    }
}
