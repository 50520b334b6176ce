/*
 * Reads the members and lines of the AxisVM model held in the shared application data into
 * AxisLine objects with Rhino curve geometry, and appends them to appData.lines_sent. SetupAxItem
 * reads members in bulk. It splits the flat line, line-data and UID arrays back into per-member
 * groups using each member's line count. It then collects every domain contour and hole line so
 * that simple lines bounding plates can be left out. Materials, cross sections, references,
 * domains, spring characteristics and reference lines are found by searching lists already held in
 * the application data, and a lookup with no match yields null. GetAxisLine builds one simple line
 * from a single model line, and CreateCommonSimpleAxisLine merges simple lines into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisLine : AxisMember, IAXISVMItem
        {
            /// <summary>
            /// Returns false when appData or its model is null, without changing anything.
            /// Otherwise it returns true after appending the kept lines. Member-based lines come
            /// first, then lines that belong to no member, and all of them reach appData.lines_sent
            /// in one step at the end.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                List<int> bulkDomainLineIDs; // Lines which describes Domain boundaries

                // Results stay local until the end, so the reference-line lookups below see only
                // lines that earlier calls added to appData.lines_sent, not lines created in this
                // call.
                List<AxisLine> createdAxLines = new List<AxisLine>();
                // The null-conditional call makes a null appData give a null model, which leads to
                // the false return.
                IAxisVMModel axModel = appData?.GetAxModel();
                if (axModel != null)
                {
                    var axNodes = axModel.Nodes;
                    var axMembers = axModel.Members;
                    var axLines = axModel.Lines;
                    var axMaterials = axModel.Materials;
                    var axCrossSections = axModel.CrossSections;

                    // Filling axMembers Info:
                    //  Member IDs, Members End Attributes, 
                    int memberCount = axMembers.Count;
                    // Member IDs are taken as 1 through Count. Position i in every bulk member
                    // result below corresponds to IDsMembers[i].
                    List<int> IDsMembers = new List<int>();
                    for (int i = 1; i <= memberCount; ++i) { IDsMembers.Add(i); }
                    List<List<Curve>> memberCurves = new List<List<Curve>>();
                    // ptIdTabs receives one count per member, used below as the number of model
                    // lines the member spans. lnIdTabs receives all of those line IDs as one flat
                    // array in member order, and the data and UID calls on the next two lines
                    // follow the same flat order.
                    Array ptIdTabs = null, lnIdTabs = null; axMembers.BulkGetLines(IDsMembers.ToArray(), ref ptIdTabs, ref lnIdTabs);
                    Array lineDataTabs = null; axLines.BulkGetLineData(lnIdTabs, out lineDataTabs);
                    Array lineUIDs = null; axLines.BulkGetUIDs(lnIdTabs, ref lineUIDs);

                    var linePointIDcount = new List<int>(); var psIds = new List<int>();
                    var axisid_line = new List<List<int>>();
                    var axisUID_line = new List<List<int>>();
                    // When ptIdTabs is null, axisid_line and axisUID_line stay empty.
                    if (ptIdTabs != null)
                    {
                        foreach (int p in ptIdTabs) linePointIDcount.Add(p);
                        foreach (int p in lineUIDs) psIds.Add(p);
                        // index walks the members, and linePTscount counts lines within the
                        // current member. matlUID_index walks the flat UID list in step with
                        // lnIdTabs.
                        int index = 0; int linePTscount = 0;
                        int matlUID_index = 0; var mi = new List<int>();
                        var l = new List<int>();
                        foreach (int lineId in lnIdTabs)
                        {
                            l.Add(lineId); mi.Add(psIds[matlUID_index]); linePTscount++;
                            matlUID_index++;
                            // Closes a member's group once its line count is reached. Example:
                            // counts [2, 1] and line IDs [5, 6, 9] give axisid_line [[5, 6], [9]],
                            // and axisUID_line is grouped the same way.
                            if (linePTscount == linePointIDcount[index])
                            {
                                axisid_line.Add(l);
                                axisUID_line.Add(mi);
                                index++;
                                linePTscount = 0;

                                // New lists are needed because the filled ones now belong to
                                // axisid_line and axisUID_line.
                                l = new List<int>(); mi = new List<int>();
                                continue;
                            }
                        }
                    }

                    // geomAx gathers the curves of the member in progress. memberCurves receives
                    // one curve list per member, in member order, and is later indexed by the same
                    // member index as the attribute records.
                    var geomAx = new List<Curve>();
                    var axLinePointsID = new List<List<int>>();
                    var lstAxLines = new List<int> { };
                    if (lineDataTabs != null)
                    {
                        int countLinesPoints = 0; int countPoints = 0;
                        // Walks the flat line data in the same order as lnIdTabs. Each line
                        // becomes a Rhino curve, resolved through the points already sent, and the
                        // group closes when the member's line count from linePointIDcount is
                        // reached.
                        foreach (RLineData rLND in lineDataTabs)
                        {
                            countPoints++;

                            var mm = new List<int>();
                            // A new node pair is made for every line. The pair stored in
                            // axLinePointsID and lstAxLines is the one from the line that closes
                            // the member's group.
                            mm.Add(rLND.NodeId1); mm.Add(rLND.NodeId2);
                            var curve = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, axNodes, rLND);
                            geomAx.Add(curve);
                            if (countPoints == linePointIDcount[countLinesPoints])
                            {
                                axLinePointsID.Add(mm);
                                lstAxLines.AddRange(mm);

                                memberCurves.Add(geomAx);
                                geomAx = new List<Curve>();
                                countPoints = 0;
                                countLinesPoints++;
                            }
                        }
                    }

                    Array pointUIDs = null;
                    // Node UIDs come back as one flat array in the order of lstAxLines, two per
                    // member.
                    axNodes.BulkGetUIDs(lstAxLines.ToArray(), ref pointUIDs);

                    var pointIDs = new List<List<int>>();
                    var linePointsIDs = new List<int>();

                    if (pointUIDs != null)
                    {
                        int countLinesPoints = 0; int countPoints = 0;
                        foreach (int pointUID in pointUIDs)
                        {
                            linePointsIDs.Add(pointUID);
                            countPoints++;
                            // Each entry of axLinePointsID holds two node IDs, so the UIDs are
                            // regrouped in pairs and pointIDs[i] matches axLinePointsID[i].
                            // Example: nodes [[3, 4], [7, 8]] split four UIDs into two pairs.
                            if (countPoints == axLinePointsID[countLinesPoints].Count)
                            {
                                pointIDs.Add(linePointsIDs);

                                countLinesPoints++;
                                countPoints = 0;
                                linePointsIDs = new List<int>();
                            }
                        }
                    }

                    // Domains - Plates :
                    AxisVMDomains axDomains = axModel.Domains;
                    // Domain IDs are taken as 1 through Count, in the same way as member IDs.
                    int domainCount = axDomains.Count;
                    var idListDomains = new List<int>();
                    for (int i = 1; i <= domainCount; ++i) idListDomains.Add(i);
                    var idsArray = idListDomains.ToArray();
                    Array domainIDtabs = null;
                    Array pointIDsData = null;
                    Array axLinesTabDomains = null;
                    // Of the three outputs, only axLinesTabDomains is used below, as one flat
                    // array of line IDs. The code only asks whether a line is in that set, so no
                    // per-domain grouping is kept.
                    axDomains.BulkGetDomains(idsArray, ref domainIDtabs, ref axLinesTabDomains, ref pointIDsData);

                    // Holds every line that bounds a domain, both the outer contours and the hole
                    // lines. Simple lines made only of such lines are not reported as separate lines.
                    bulkDomainLineIDs = new List<int>();
                    if (axLinesTabDomains != null)
                    {
                        foreach (int bulkID in axLinesTabDomains)
                        {
                            bulkDomainLineIDs.Add(bulkID);
                        }
                    }
                    // Hole lines are read domain by domain, with hole indices from 1 to HoleCount.
                    // Duplicates in the set do no harm because it is only searched with Contains.
                    foreach (int id in idListDomains)
                    {
                        AxisVMDomain dom = axDomains[id];
                        int holeLineCount = dom.HoleCount;
                        for (int i = 1; i <= holeLineCount; ++i)
                        {
                            var lns = dom.get_HoleLines(i);
                            foreach (int lnId in lns)
                            {
                                bulkDomainLineIDs.Add(lnId);
                            }
                        }
                    }


                    Array MemberAttrTabs = null;
                    Array memberLineIDs = null;
                    // Both calls use the member ID order of BulkGetLines. As a result
                    // MemberAttrTabs, memberLineIDs (which holds member UIDs), memberCurves and
                    // the grouped ID lists all share the index below.
                    axMembers.BulkGetMembers_V161(IDsMembers.ToArray(), ref MemberAttrTabs);
                    axMembers.BulkGetUIDs(IDsMembers.ToArray(), ref memberLineIDs);

                    var axMemberUIDs = new List<int>();
                    if (MemberAttrTabs != null)
                    {
                        foreach (int i in memberLineIDs) axMemberUIDs.Add(i);

                        // index must advance once per attribute record on every path, including
                        // the skips, or the per-member lists fall out of step.
                        int index = 0;
                        foreach (RLineAttr_V161 memberAttr in MemberAttrTabs)
                        {
                            AxisLine axisLineSent = null;
                            ELineType lineType = memberAttr.LineType;
                            Material mTerial = null;
                            CrossSection csStart = null;
                            CrossSection csEnd = null;

                            // Composite ribs are left out entirely: rib members whose start
                            // eccentricity is of rib type and whose first domain reports as a
                            // composite rib.
                            if (lineType == ELineType.LT_RIB && memberAttr.StartEccentricityType == ELEEccType.EccentricityType_Rib && axModel.Domains.get_IsCompositeRib(memberAttr.Domain1) == ELongBoolean.lbTrue)
                            {
                                index++;
                                continue;
                            }

                            // Gap and spring members leave axisLineSent null and are skipped
                            // further down. Only other types get material, sections, releases and
                            // eccentricities.
                            if (lineType != ELineType.LT_GAP && lineType != ELineType.LT_SPRING)
                            {
                                int matID = memberAttr.MaterialIndex;
                                // Find returns null when no sent material has this model index, so
                                // the line is then built with a null material.
                                mTerial = appData.mat_sent.Find(x => x.axisID == matID);

                                int csID_start = memberAttr.StartCrossSectionIndex;
                                int csID_end = memberAttr.EndCrossSectionIndex;
                                csStart = appData.crs_sent.Find(x => x.axisID == csID_start);
                                // When both ends use the same section index, the start object
                                // serves both ends and the second search is skipped.
                                csEnd = csID_start == csID_end ? csStart : appData.crs_sent.Find(x => x.axisID == csID_end);

                                int refID = memberAttr.Reference;
                                AxReference refer = null;
                                // refer stays null when no sent reference carries this ID.
                                if (appData.references_sent.Any(x => x.axisid == refID))
                                {
                                    refer = appData.references_sent.Find(x => x.axisid == refID);
                                }

                                // A domain matches when its ID list contains the model domain
                                // index. No match gives null, as does a member with no domain.
                                int domainID1 = memberAttr.Domain1; AxisDomain domain1 = appData.domains_sent.Find(x => x.axisid_domain.Contains(domainID1));
                                int domainID2 = memberAttr.Domain2; AxisDomain domain2 = appData.domains_sent.Find(x => x.axisid_domain.Contains(domainID2));

                                RReleases_V161 ends_start = memberAttr.StartRelease;
                                // Releases are copied for seven components, x, y, z, xx, yy, zz
                                // and ew. Each keeps its release type and the ID of its spring
                                // function.
                                var starts = new AxReleases(
                                    new AxRelease(new ENUM_ReleaseType(ends_start.x.ReleaseType), new AxSpringCharacteristics(ends_start.x.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.y.ReleaseType), new AxSpringCharacteristics(ends_start.y.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.z.ReleaseType), new AxSpringCharacteristics(ends_start.z.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.xx.ReleaseType), new AxSpringCharacteristics(ends_start.xx.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.yy.ReleaseType), new AxSpringCharacteristics(ends_start.yy.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.zz.ReleaseType), new AxSpringCharacteristics(ends_start.zz.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_start.ew.ReleaseType), new AxSpringCharacteristics(ends_start.ew.FunctionId)));

                                RReleases_V161 ends_end = memberAttr.EndRelease;
                                var ends = new AxReleases(
                                    new AxRelease(new ENUM_ReleaseType(ends_end.x.ReleaseType), new AxSpringCharacteristics(ends_end.x.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.y.ReleaseType), new AxSpringCharacteristics(ends_end.y.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.z.ReleaseType), new AxSpringCharacteristics(ends_end.z.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.xx.ReleaseType), new AxSpringCharacteristics(ends_end.xx.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.yy.ReleaseType), new AxSpringCharacteristics(ends_end.yy.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.zz.ReleaseType), new AxSpringCharacteristics(ends_end.zz.FunctionId)),
                                    new AxRelease(new ENUM_ReleaseType(ends_end.ew.ReleaseType), new AxSpringCharacteristics(ends_end.ew.FunctionId))
                                    );

                                // Ends eccentricities
                                REccReleases start = memberAttr.StartEccRelease;
                                // End eccentric releases keep six release types plus the position
                                // type and the position value.
                                var rib_ends_start = new AxEccReleases(
                                    new ENUM_ReleaseType(start.x),
                                    new ENUM_ReleaseType(start.y),
                                    new ENUM_ReleaseType(start.z),
                                    new ENUM_ReleaseType(start.xx),
                                    new ENUM_ReleaseType(start.yy),
                                    new ENUM_ReleaseType(start.zz),
                                    new ENUM_ReleasePosType(start.PosType),
                                    start.Pos
                                    );

                                REccReleases end = memberAttr.EndEccRelease;
                                var rib_ends_end = new AxEccReleases(
                                        new ENUM_ReleaseType(end.x),
                                        new ENUM_ReleaseType(end.y),
                                        new ENUM_ReleaseType(end.z),
                                        new ENUM_ReleaseType(end.xx),
                                        new ENUM_ReleaseType(end.yy),
                                        new ENUM_ReleaseType(end.zz),
                                        new ENUM_ReleasePosType(end.PosType),
                                        end.Pos
                                    );

                                int startRefLineID = memberAttr.StartRefLine;
                                // Reference lines are searched among lines already in
                                // appData.lines_sent, which here holds only lines from earlier
                                // calls. A missing match leaves the reference line null.
                                AxisLine startRefline = appData.lines_sent.Find(x => x.axisid_line.Contains(startRefLineID));
                                int endRefLineID = memberAttr.EndRefLine;
                                AxisLine endRefline = appData.lines_sent.Find(x => x.axisid_line.Contains(endRefLineID));

                                // Copies the start and end eccentricity types, their y and z
                                // offsets, the alignment points, the eccentricity group, the
                                // reference lines with their alignment points, and the rib end
                                // releases built above.
                                var ends_Eccentricities = new AxLineEccentricity(
                                    new ENUM_AutoExcentricityType(memberAttr.RibAutoEccentricityType),
                                    new ENUM_LEEccType(memberAttr.StartEccentricityType),
                                    memberAttr.StartEccentricity.y,
                                    memberAttr.StartEccentricity.z,
                                    new ENUM_LEEccType(memberAttr.EndEccentricityType),
                                    memberAttr.EndEccentricity.y,
                                    memberAttr.EndEccentricity.z,
                                    new ENUM_LEEccAlignementPoint(memberAttr.StartAlignementPoint),
                                    new ENUM_LEEccAlignementPoint(memberAttr.EndAlignementPoint),
                                    memberAttr.EccGroupIndex,
                                    startRefline,
                                    endRefline,
                                    new ENUM_LEEccAlignementPoint(memberAttr.RefStartAlignementPoint),
                                    new ENUM_LEEccAlignementPoint(memberAttr.RefEndAlignementPoint),
                                    rib_ends_start,
                                    rib_ends_end);

                                bool isBeam7DOF = memberAttr.Beam7DOF == ELongBoolean.lbTrue;

                                // materialcolor and contourcolor are not read from memberAttr. The
                                // member's curves are the group built for this same index.
                                axisLineSent = new AxisLine(
                                       line: memberCurves[index],
                                       lineType: new ENUM_LineType(lineType),
                                       material: mTerial,
                                       crs_start: csStart,
                                       crs_end: csEnd,
                                       localXOrientation: new ENUM_MemberLocXOrientation(memberAttr.LocalXOrientation),  // The local coordinate system of the lines
                                       start_release: starts,
                                       end_release: ends,
                                       reference: refer,
                                       eccentricity: ends_Eccentricities,
                                       trussType: new ENUM_LineNonLinearity(memberAttr.TrussType), // These are related to the bearing type of the member.
                                       resistance: memberAttr.Resistance,
                                       serviceClass: memberAttr.ServiceClass,
                                       kdef: memberAttr.kdef,
                                       kx: memberAttr.kx,
                                       domain1: domain1,
                                       domain2: domain2,
                                       beam7DOF: isBeam7DOF,
                                       materialcolor: materialcolor,
                                       contourcolor: contourcolor);
                            }

                            // Gap and spring members, which were not built above, are skipped with
                            // the index still advanced.
                            if (axisLineSent == null)
                            {
                                index++;
                                continue;
                            }

                            // createMember marks lines that come from model members. Lines built
                            // later from non-member lines get false.
                            axisLineSent.createMember = true;

                            // Node IDs, node UIDs, line IDs, line UIDs, the member ID and the
                            // member UID all come from lists at the same index. Each of these
                            // lists must therefore hold at least one entry per member reached
                            // here.
                            axisLineSent.axisid_point.AddRange(axLinePointsID[index]);
                            axisLineSent.axisUID_point.AddRange(pointIDs[index]);

                            axisLineSent.axisid_line.AddRange(axisid_line[index]);
                            axisLineSent.axisUID_line.AddRange(axisUID_line[index]);

                            axisLineSent.axisid_member.Add(IDsMembers[index]);
                            axisLineSent.axisUID_member.Add(axMemberUIDs[index]);


                            // Cables and rigid links are stored as simple lines, so later code
                            // sees a single kind for these lines.
                            if (axisLineSent.lineType.t == ELineType.LT_CABLE || axisLineSent.lineType.t == ELineType.LT_RIGIDLINK)
                            {
                                axisLineSent.lineType.t = ELineType.LT_SIMPLELINE;
                            }

                            // lineType here is the model's own type, read before the cable/rigid
                            // link remap above, so remapped cables and rigid links always pass the
                            // simple-line test. Node-node and line-line links are never kept. A
                            // real simple line is dropped only when every one of its lines is a
                            // domain boundary or hole line.
                            if (lineType != ELineType.LT_NN_LINK && lineType != ELineType.LT_LL_LINK && (lineType != ELineType.LT_SIMPLELINE || !axisid_line[index].TrueForAll(x => bulkDomainLineIDs.Contains(x))))
                            {
                                createdAxLines.Add(axisLineSent);
                            }

                            index++;
                        }
                    }

                    // Lines :
                    int lineCount = axLines.Count;
                    var idListLines = new List<int>();
                    // Line IDs are taken as 1 through Count.
                    for (int i = 1; i <= lineCount; ++i) { idListLines.Add(i); }

                    Array axNodeIDsInLineData = null;
                    Array lineAttrTabs = null;
                    Array axLineUIDs = null;
                    var allMemberLineIDs = axisid_line.SelectMany(x => x).ToList();
                    var idListLinesMatchingWithDomain = idListLines.Except(allMemberLineIDs).ToList();

                    // All three calls take the same filtered ID array, so their results line up by
                    // position.
                    axLines.BulkGetLineData(idListLinesMatchingWithDomain.ToArray(), out axNodeIDsInLineData);
                    axLines.BulkGetAttr_V161(idListLinesMatchingWithDomain.ToArray(), ref lineAttrTabs);
                    axLines.BulkGetUIDs(idListLinesMatchingWithDomain.ToArray(), ref axLineUIDs);

                    // convert native data into own object:
                    if (lineAttrTabs != null)
                    {
                        var axLineUIDs_lines = new List<int>();
                        foreach (int axID in axLineUIDs)
                        {
                            axLineUIDs_lines.Add(axID);
                        }

                        var geomAx_rLinData_matches = new List<List<Curve>>();
                        var rLinData_axLinesIDs_matches = new List<List<int>>();
                        var lstRLines = new List<int> { };

                        // Each non-member line gives its node pair and a curve list holding a
                        // single curve.
                        foreach (RLineData rLND2 in axNodeIDsInLineData)
                        {
                            var ids = new List<int>();
                            ids.Add(rLND2.NodeId1); ids.Add(rLND2.NodeId2);
                            rLinData_axLinesIDs_matches.Add(ids);
                            lstRLines.AddRange(ids);

                            var curve = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, axNodes, rLND2);
                            geomAx_rLinData_matches.Add(new List<Curve> { curve });
                        }

                        Array axLineUIDs_rLineData = null;
                        axNodes.BulkGetUIDs(lstRLines.ToArray(), ref axLineUIDs_rLineData);

                        var axLineUIDs_rLineDataList = new List<List<int>>();
                        var axPointUIDs = new List<int>();

                        int countLinesPoints2 = 0; int countPoints2 = 0;
                        // The node UIDs are regrouped in pairs, as was done for members, so
                        // axLineUIDs_rLineDataList[i] matches rLinData_axLinesIDs_matches[i].
                        foreach (int lineUID in axLineUIDs_rLineData)
                        {
                            axPointUIDs.Add(lineUID);
                            countPoints2++;
                            if (countPoints2 == rLinData_axLinesIDs_matches[countLinesPoints2].Count)
                            {
                                axLineUIDs_rLineDataList.Add(axPointUIDs);

                                countLinesPoints2++;
                                countPoints2 = 0;
                                axPointUIDs = new List<int>();
                            }

                        }

                        // lineAttrTabsIndex is the shared position into the filtered IDs, curves,
                        // node pairs and UIDs. It must advance on every path, including skipped
                        // lines.
                        int lineAttrTabsIndex = 0;
                        foreach (RLineAttr_V161 lineAttr in lineAttrTabs)
                        {
                            ELineType lineType = lineAttr.LineType;
                            AxisLine lineSent = null;
                            // Gap lines keep their orientation, gap type, active and inactive
                            // stiffness, and initial opening.
                            if (lineType == ELineType.LT_GAP)
                            {
                                lineSent = new AxisLine(
                                    line: geomAx_rLinData_matches[lineAttrTabsIndex],
                                    localXOrientation: new ENUM_MemberLocXOrientation(lineAttr.LocalXOrientation),
                                    gapType: new ENUM_GapType(lineAttr.GapType),
                                    activeStiffness: lineAttr.ActiveStiffness,
                                    inactiveStiffness: lineAttr.InactiveStiffness,
                                    initialOpening: lineAttr.InitialOpening);
                            }
                            else if (lineType == ELineType.LT_SPRING)
                            {
                                RSpringCharacteristics sprCharRec = lineAttr.SpringCharacteristics;
                                // A positive index is looked up among the sent spring
                                // characteristics and gives null when nothing matches. Otherwise a
                                // clone of the default is used for that direction.
                                AxSpringCharacteristics spr_x = (sprCharRec.x > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.x) : AxSpringCharacteristics.Default.Clone();
                                AxSpringCharacteristics spr_y = (sprCharRec.y > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.y) : AxSpringCharacteristics.Default.Clone();
                                AxSpringCharacteristics spr_z = (sprCharRec.z > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.z) : AxSpringCharacteristics.Default.Clone();
                                AxSpringCharacteristics spr_xx = (sprCharRec.xx > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.xx) : AxSpringCharacteristics.Default.Clone();
                                AxSpringCharacteristics spr_yy = (sprCharRec.yy > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.yy) : AxSpringCharacteristics.Default.Clone();
                                AxSpringCharacteristics spr_zz = (sprCharRec.zz > 0) ? appData.springChars_sent.Find(x => x.axisid == sprCharRec.zz) : AxSpringCharacteristics.Default.Clone();
                                var chars = new XYZXXYYZZ_SC(
                                    spr_x,
                                    spr_y,
                                    spr_z,
                                    spr_xx,
                                    spr_yy,
                                    spr_zz);

                                // The isolator characteristic is looked up only for a positive
                                // index and is null otherwise.
                                AxSpringCharacteristics isolator = (lineAttr.SeismicIsolatorIndex > 0) ? appData.springChars_sent.Find(x => x.axisid == lineAttr.SeismicIsolatorIndex) : null;

                                lineSent = new AxisLine(
                                    line: geomAx_rLinData_matches[lineAttrTabsIndex],
                                    springDir: new ENUM_SpringDirection(lineAttr.SpringType),
                                    stiffness: chars,
                                    isolatorChar: isolator,
                                    isolatorD2: lineAttr.IsolatorD2);
                            }
                            else
                            {
                                AxisVMLine axLine = axLines[lineAttrTabsIndex + 1];
                                // Only simple lines that bound no domain become standalone lines.
                                // Every other line type that is neither a gap nor a spring is
                                // skipped here.
                                if (lineType == ELineType.LT_SIMPLELINE && !bulkDomainLineIDs.Contains(idListLinesMatchingWithDomain[lineAttrTabsIndex]))
                                {
                                    // The standalone simple line carries no material or cross
                                    // section and uses -1 as its id.
                                    lineSent = new AxisLine(
                                        line: geomAx_rLinData_matches[lineAttrTabsIndex],
                                        material: null,
                                        crosssection: null,
                                        lineType: new ENUM_LineType(lineAttr.LineType),
                                        id: -1);
                                }
                                else
                                {
                                    // The index still advances when a line is skipped, so the next
                                    // record reads matching entries.
                                    ++lineAttrTabsIndex;
                                    continue;
                                }
                            }


                            // A non-member line maps to exactly one model line, so it gets one
                            // line ID and UID together with its two node IDs and UIDs.
                            lineSent.createMember = false;
                            lineSent.axisid_point.AddRange(rLinData_axLinesIDs_matches[lineAttrTabsIndex]);
                            lineSent.axisUID_point.AddRange(axLineUIDs_rLineDataList[lineAttrTabsIndex]);
                            lineSent.axisid_line.Add(idListLinesMatchingWithDomain[lineAttrTabsIndex]);
                            lineSent.axisUID_line.Add(axLineUIDs_lines[lineAttrTabsIndex]);

                            createdAxLines.Add(lineSent);
                            ++lineAttrTabsIndex;
                        }

                    }

                    // fill lines :
                    appData.lines_sent.AddRange(createdAxLines);
                    // true means the model was available, even when no line was added.
                    return true;
                }
                return false;
            }

            public void SetupGeomRecFromThis()
            {
                // Always throws NotSupportedException, so no caller can use it on an AxisLine.
                throw new NotSupportedException();
            }

            public void SetupRecordFromThis()
            {
                // Always throws NotSupportedException, as the method above does.
                throw new NotSupportedException();
            }

            // Find Localized LINE in axModel:
            public static AxisLine GetAxisLine(List<AxisPoint> points_sent, IAxisVMModel axModel, int lineid)
            {
                // Reads one model line by ID and returns it as a simple line with one curve,
                // whatever its type in the model. It returns null when the bulk call yields no
                // line data, and it adds nothing to any shared list.
                var axNodes = axModel.Nodes;
                var axLines = axModel.Lines;

                AxisLine axisLineSent = null;

                Array axNodeIDsInLineData = null;
                // The bulk call is given a one-element array, so at most one record is expected
                // back.
                axLines.BulkGetLineData(new List<int> { lineid }.ToArray(), out axNodeIDsInLineData);
                foreach (RLineData rLND in axNodeIDsInLineData)
                {
                    var nds = new List<int> { rLND.NodeId1, rLND.NodeId2 };
                    var axLinePtsIds = new List<int>();
                    Array axLineUIDs_rLineData = null;
                    // The node UIDs come back in the order of nds, so axisUID_point lines up with
                    // axisid_point.
                    axNodes.BulkGetUIDs(nds.ToArray(), ref axLineUIDs_rLineData);

                    foreach (int id in axLineUIDs_rLineData) axLinePtsIds.Add(id);

                    var curve = Converter.ConvertRLineDataToRhinoGeom(points_sent, axNodes, rLND);
                    // The positional arguments are the curve list, no material, no cross section,
                    // the simple-line type and -1 as the id, matching the named form used for
                    // standalone lines.
                    axisLineSent = new AxisLine(new List<Curve> { curve }, null, null, new ENUM_LineType(ELineType.LT_SIMPLELINE), -1);
                    axisLineSent.axisid_point.AddRange(nds);
                    axisLineSent.axisUID_point.AddRange(axLinePtsIds);
                    axisLineSent.axisid_line.Add(lineid);
                    // The line UID is read directly by line ID rather than in bulk.
                    axisLineSent.axisUID_line.Add(axLines.get_UID(lineid));

                    axisLineSent.createMember = false;
                }


                return axisLineSent;
            }

            /// <summary>
            /// Merges several simple lines into one, concatenating geometry and IDs in list order.
            /// Returns null when the list is empty or any line is not a simple line.
            /// </summary>
            public static AxisLine CreateCommonSimpleAxisLine(List<AxisLine> axLines)
            {
                AxisLine lineCombined = null; 
                if (axLines.Count > 0 && axLines.TrueForAll(x => x.lineType.t == ELineType.LT_SIMPLELINE))
                {
                    var combinedGeom = new List<Curve>();
                    var combinedpts = new List<int>();
                    var combinedptsUIDs = new List<int>();
                    var combinedlinesIDs = new List<int>();
                    var combinedlinesUIDs = new List<int>();
                    foreach (AxisLine axL in axLines)
                    {
                        // Geometry and IDs are appended without removing duplicates. Example:
                        // lines with node IDs [1, 2] and [2, 3] give axisid_point [1, 2, 2, 3],
                        // and the curves follow the same list order.
                        combinedGeom.AddRange(axL.line);
                        combinedpts.AddRange(axL.axisid_point);
                        combinedptsUIDs.AddRange(axL.axisUID_point);
                        combinedlinesIDs.AddRange(axL.axisid_line);
                        combinedlinesUIDs.AddRange(axL.axisUID_line);
                    }
                    lineCombined = new AxisLine(combinedGeom, null, null, new ENUM_LineType(ELineType.LT_SIMPLELINE), -1);
                    // ConvertAll with an identity function copies each collected list into the new
                    // line's ID lists.
                    lineCombined.axisid_point = combinedpts.ConvertAll(x => x);
                    lineCombined.axisUID_point = combinedptsUIDs.ConvertAll(x => x);

                    lineCombined.axisid_line = combinedlinesIDs.ConvertAll(x => x);
                    lineCombined.axisUID_line = combinedlinesUIDs.ConvertAll(x => x);

                }
                return lineCombined;
            }


        }

    }
}
