/*
 * This code turns the plugin's line descriptions into AxisVM line attribute records, maps AxisVM
 * indices to unique IDs and back, and connects to the AxisVM application and loads or creates its
 * model. The line setters write into one RLineAttr_V161 passed by ref: SetLineExtended resolves
 * material and cross-sections, then calls SetLineReleases and SetLineEccentricity, which fill the
 * nested release records. Initialize must run first: it picks or creates the application, waits
 * for it to load, then opens, overwrites or creates the model and decides whether the shared ID,
 * UID and *_sent lists are reset. Problems are added to errorList through AddError instead of
 * being thrown, and the fields loaded, axAppStarted, axAppChanged and loadedFromFile carry state
 * between these steps.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;
using System.Threading;
using System.Linq;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        #region Drawing / XRECORD methods

            /// <summary>
            /// Builds one flat point array for all domains and moves the nodes in ids to it with
            /// one bulk call. For each usable domain it takes the start point of each contour
            /// curve, then the start point of each segment of each hole. For example, a 4-edge
            /// contour with one 3-segment hole adds 7 points. The points are passed in this order,
            /// domain after domain, so the ids array has to follow the same order.
            /// </summary>
            public void DrawDomains_JP(List<AxisDomain> lista, Array ids)
            {
                List<AxisVM.RPoint3d> lista_pt = new List<AxisVM.RPoint3d>();
                foreach (AxisDomain item in lista)
                {
                    // A domain with no contour curves or an open contour adds no points at all,
                    // including the points of its holes.
                    if (item.Value.polyline.Count == 0 || !Converter.IsClosedCurveList(item.Value.polyline)) continue;
                    List<Rhino.Geometry.Point3d> allPts = new List<Rhino.Geometry.Point3d>();
                    // For a closed chain of curves, the start points give each corner exactly
                    // once, because each end point is the start of the next curve.
                    foreach (Rhino.Geometry.Curve poly in item.Value.polyline)
                        allPts.Add(poly.PointAtStart);
                    foreach (Rhino.Geometry.PolyCurve hole in item.Value.holes)
                    {
                        // Holes are read segment by segment, so a hole adds as many points as it
                        // has segments.
                        for (int i = 0; i < hole.SegmentCount; i++)
                            allPts.Add(hole.SegmentCurve(i).PointAtStart);
                    }
                    // The conversion goes through a fixed-size array whose length is the count of
                    // points collected for this domain.
                    AxisVM.RPoint3d[] rpts = new AxisVM.RPoint3d[allPts.Count];
                    int j = 0;
                    foreach (Rhino.Geometry.Point3d pp in allPts)
                    {
                        AxisVM.RPoint3d rpt;
                        rpt.x = pp.X; rpt.y = pp.Y; rpt.z = pp.Z;
                        rpts[j] = rpt;
                        j++;
                    }
                    lista_pt.AddRange(rpts);
                }
                // This is the only call to AxisVM. It happens after every domain has been
                // collected, so nodes change only once, even for a long list.
                axNodes.BulkSetNodeCoord(ids, lista_pt.ToArray());
            }
        #endregion
        #region Line Methods
            /// <summary>
            /// translates OS4 AxisLine class data to AXISVM line data structures (offline variant)
            /// </summary>
            /// <param name="lista_x"></param>
            /// <param name="attr"></param>
            private void SetLineExtended(Structs.AxisLine lista_x, ref AxisVM.RLineAttr_V161 attr)
            {
                // A value of -1 means "not resolved". The checks below accept only indices greater
                // than zero.
                int matIndex = -1;
                int startIndex = -1;    int endIndex = -1;
                //****region Material, Cross-Sections and LineType**************
                if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
                {
                    // Material and start section are generated only when the line already has an
                    // AxisVM id and both are given. Otherwise matIndex stays -1 and the line takes
                    // the error branch, unless it is a cable.
                    matIndex = lista_x.material.GenMat(this);   // method auto-returns if mat already defined
                    startIndex = lista_x.crs_start.GenCrs(this); // method auto-returns if crs already defined
                }
                // An end section equal to the start section is not generated again. endIndex stays
                // -1 and is copied from the start below.
                if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null && !(lista_x.crs_end.Equals(lista_x.crs_start)))
                {
                    endIndex = lista_x.crs_end.GenCrs(this);
                }
                // Each end falls back on the other. For example, start not given and end resolving
                // to 5 gives start 5 and end 5. If neither is resolved, both stay at zero or
                // below.
                if (startIndex <= 0) startIndex = endIndex;
                if (endIndex <= 0) endIndex = startIndex;
                // A cable gets only its line type. Material, sections, releases, eccentricity and
                // every other attribute below are left unwritten, and no error is raised.
                if (lista_x.lineType.t == ELineType.LT_CABLE)
                    attr.LineType = ELineType.LT_CABLE;
                else if (matIndex > 0 && startIndex > 0)
                {
                    // Reached only when both the material and the start section (after the
                    // fallback) are positive, so the end index is positive as well.
                    attr.LineType = lista_x.lineType.t;
                    attr.MaterialIndex = matIndex;
                    //IMPORTANT: Start- and EndCSIndex have to be passed to the method together!
                    attr.EndCrossSectionIndex = endIndex;
                    attr.StartCrossSectionIndex = startIndex;

                    // A line with no local x orientation given is oriented along the line itself.
                    attr.LocalXOrientation = lista_x.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t;
                    //******************************************************************
                    //Releases
                    SetLineReleases(lista_x, ref attr);


                    // [GH v1.2]: 7DOF test settings for beams
                    if (attr.LineType == ELineType.LT_BEAM)
                        attr.Beam7DOF = lista_x.beam7DOF ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                    // Eccentricities
                    SetLineEccentricity(lista_x.eccentricity, ref attr);

                    //Truss
                    if (attr.LineType == ELineType.LT_TRUSS)
                        attr.TrussType = lista_x.trussType.t;
                    //Colors (line)
                    attr.ContourColor = lista_x.contourcolor;
                    // Both colour values are copied unchanged.
                    attr.MaterialColor = lista_x.materialcolor;

                    //2D Domains
                    if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0)
                        attr.Domain1 = lista_x.domain1.axisid_domain[0];
                    // A domain reference uses the first AxisVM id of that domain. If the domain is
                    // missing or has no id yet, Domain1 or Domain2 keeps whatever attr already
                    // held.
                    if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0)
                        attr.Domain2 = lista_x.domain2.axisid_domain[0];
                    //Wood
                    if (lista_x.serviceClass == -1)
                        attr.ServiceClass = 2;
                    else
                        attr.ServiceClass = lista_x.serviceClass;
                    // As with the service class just above, -1 means "not given". kdef then
                    // becomes 0.8; any other value, 0 included, is passed as is.
                    if (lista_x.kdef == -1)
                        attr.kdef = 0.8;
                    else
                        attr.kdef = lista_x.kdef;
                    // kx has no "not given" value and is always copied.
                    attr.kx = lista_x.kx;

                    //Reference
                    if (lista_x.reference != null && lista_x.reference.axisid > 0) attr.Reference = lista_x.reference.axisid;
                    else attr.Reference = 0;
                    //Resistance
                    attr.Resistance = lista_x.resistance;

                }
                else
                {
                    // Reached for every non-cable line without a positive material and start
                    // section. This also happens when the line has no AxisVM id, because the
                    // indices were never resolved. The attribute record is then left without type,
                    // material or sections.
                    AddError(null, "Line"
                              , "Line Type is set, but no Material and/or Cross-Section have been selected."
                              , "");
                }



            }


            /// <summary>
            /// Both release records are reset before filling. FillRelease writes ew only for 7-DOF
            /// beams, so without this reset a non-7-DOF line would keep whatever ew value attr held
            /// before.
            /// </summary>
            private void SetLineReleases(Structs.AxisLine lista_x, ref AxisVM.RLineAttr_V161 attr)
            {
                attr.StartRelease = default;    // Clear StartRelease
                attr.EndRelease = default;      // Clear EndRelease
                // Fills x, y, z, xx, yy, and zz free→ (either dummy or) new function ID is
                // overwritten inside the given methods
                FillRelease(lista_x.start_release, ref attr.StartRelease, lista_x.beam7DOF);
                FillRelease(lista_x.end_release, ref attr.EndRelease, lista_x.beam7DOF);
            }

            /// <summary>
            /// Works in two passes. First each DOF's function id is checked against the DOF type of
            /// the matching entry in axSpringParams. Translations need eSpringDOFTrans, rotations
            /// need eSpringDOFRotDeg, and warping needs eSpringDOFRotWarp, but warping is checked
            /// only for 7-DOF beams. A mismatch only adds an error. Second, the release records are
            /// written whatever the checks found.
            /// </summary>
            private void FillRelease(Structs.AxReleases releases, ref AxisVM.RReleases_V161 release, bool dof7)
            {
                // An id of zero or below means no function characteristic. The checks below skip
                // such DOFs.
                int x = releases.x.func.axisid;
                int y = releases.y.func.axisid;
                int z = releases.z.func.axisid;
                int xx = releases.xx.func.axisid;
                int yy = releases.yy.func.axisid;
                int zz = releases.zz.func.axisid;
                int ew = releases.ew.func.axisid;
                // Testing the validity of given beam end release DOFs
                if (x > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[x]).FullRec_V161.DOFType != AxisVM.
ESpringParDOFType.eSpringDOFTrans) AddError(null, "Beam End Release",
   $"DOF mismatch: spring characteristics #{x} is not translational " +
   "but it is assigned to a translational DOF (X) of a beam end release. " +
   "Use a translational characteristic instead.", "");
                if (y > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[y]).FullRec_V161.DOFType != AxisVM.
ESpringParDOFType.eSpringDOFTrans) AddError(null, "Beam End Release",
   $"DOF mismatch: spring characteristics #{y} is not translational " +
   "but it is assigned to a translational DOF (Y) of a beam end release. " +
   "Use a translational characteristic instead.", "");
                if (z > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[z]).FullRec_V161.DOFType != AxisVM.
    ESpringParDOFType.eSpringDOFTrans) AddError(null, "Beam End Release",
       $"DOF mismatch: spring characteristics #{z} is not translational " +
       "but it is assigned to a translational DOF (Z) of a beam end release. " +
       "Use a translational characteristic instead.", "");

                if (xx > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[xx]).FullRec_V161.DOFType != 
    AxisVM.ESpringParDOFType.eSpringDOFRotDeg) AddError(null, "Beam End Release", 
    $"DOF mismatch: spring characteristics #{xx} is not rotational " +
    "but it is assigned to a rotational DOF (XX) of a beam end release. " +
    "Use a rotational characteristic instead.", "");
                if (yy > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[yy]).FullRec_V161.DOFType != 
    AxisVM.ESpringParDOFType.eSpringDOFRotDeg) AddError(null, "Beam End Release", 
    $"DOF mismatch: spring characteristics #{yy} is not rotational " +
    "but it is assigned to a rotational DOF (YY) of a beam end release. " +
    "Use a rotational characteristic instead.", "");
                if (zz > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[zz]).FullRec_V161.DOFType !=
    AxisVM.ESpringParDOFType.eSpringDOFRotDeg) AddError(null, "Beam End Release",
    $"DOF mismatch: spring characteristics #{zz} is not rotational " +
    "but it is assigned to a rotational DOF (ZZ) of a beam end release. " +
    "Use a rotational characteristic instead.", "");

                // Warping is checked only when dof7 is set, matching the ew release that is
                // written only in that case.
                if ((ew > 0 && ((AxisVM.IAxisVMSpringParam)axSpringParams[ew]).FullRec_V161.DOFType !=
    AxisVM.ESpringParDOFType.eSpringDOFRotWarp) && dof7) AddError(null, "Beam End Release",
    $"DOF mismatch: spring characteristics #{ew} is not warping characteristics " +
    "but it is assigned to a warping DOF (e_w) of a beam end release. " +
    "Use warping characteristic instead.", "");


                //6 DOFs release
                release.x = new AxisVM.RRelease_V161() { FunctionId = releases.x.func.axisid > 0 ? releases.x.func.axisid : 0, ReleaseType = releases.x.release.t };
                // On each of these lines a non-positive function id is written as 0, and the
                // release type is copied as given. A characteristic flagged by the checks above is
                // still written.
                release.y = new AxisVM.RRelease_V161() { FunctionId = releases.y.func.axisid > 0 ? releases.y.func.axisid : 0, ReleaseType = releases.y.release.t };
                release.z = new AxisVM.RRelease_V161() { FunctionId = releases.z.func.axisid > 0 ? releases.z.func.axisid : 0, ReleaseType = releases.z.release.t };
                release.xx = new AxisVM.RRelease_V161() { FunctionId = releases.xx.func.axisid > 0 ? releases.xx.func.axisid : 0, ReleaseType = releases.xx.release.t };
                release.yy = new AxisVM.RRelease_V161() { FunctionId = releases.yy.func.axisid > 0 ? releases.yy.func.axisid : 0, ReleaseType = releases.yy.release.t };
                release.zz = new AxisVM.RRelease_V161() { FunctionId = releases.zz.func.axisid > 0 ? releases.zz.func.axisid : 0, ReleaseType = releases.zz.release.t };
                //additional 7DOF releases
                if (dof7)
                {
                    // GH v1.2: sets beam's 7DOF release data
                    release.ew = new AxisVM.RRelease_V161() { FunctionId = releases.ew.func.axisid > 0 ? releases.ew.func.axisid : 0, ReleaseType = releases.ew.release.t };
                }
            }

            /// <summary>
            /// A null eccentricity leaves every eccentricity field of attr as it was. Offsets carry
            /// only local y and z; x is always 0.
            /// </summary>
            private void SetLineEccentricity(Structs.AxLineEccentricity ecc, ref AxisVM.RLineAttr_V161 attr)
            {
                if (ecc == null) return;

                // Types and alignment points are copied from their wrappers' t values without
                // checks.
                attr.StartEccentricityType = ecc.startEccentricityType.t;
                attr.EndEccentricityType = ecc.endEccentricityType.t;
                attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
                attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
                attr.RibAutoEccentricityType = ecc.aeType.t;
                attr.StartEccentricity = new AxisVM.RPoint3d() { x = 0, y = ecc.startEccentricity_Y, z = ecc.startEccentricity_Z };
                attr.EndEccentricity = new AxisVM.RPoint3d() { x = 0, y = ecc.endEccentricity_Y, z = ecc.endEccentricity_Z };
                attr.EccGroupIndex = ecc.eccGroupIndex;
                // A reference line counts only if it already has an AxisVM id. If it has none,
                // StartRefLine keeps its previous value, and the check at the end of this method
                // reports it.
                if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0) attr.StartRefLine = ecc.startRefLine.axisid_line[0];
                attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;
                if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0) attr.EndRefLine = ecc.endRefLine.axisid_line[0];
                attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;

                //ecc. releases
                attr.StartEccRelease = default;
                // Each eccentricity release record is reset right before filling. For RPT_Auto,
                // Pos therefore ends up at its default value and not at a value left from earlier
                // use of attr.
                FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
                attr.EndEccRelease = default;
                FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
                // This check runs after the record is filled. It only adds an error, so attr still
                // carries the Ref type with no valid line.
                if (attr.StartEccentricityType == ELEEccType.EccentricityType_Ref && attr.StartRefLine < 1)
                {
                    AddError(null, "Line Eccentricity"
                                , "Start ecc. type is Ref, but the given StartRefLine is not found in the model. Cross-check the order of AxLines in the input list. " +
                "The referred lines/members must be sent before those refer to it."
                                , "");
                }
                if (attr.EndEccentricityType == ELEEccType.EccentricityType_Ref && attr.EndRefLine < 1)
                {
                    AddError(null, "Line Eccentricity"
                                , "End ecc. type is Ref, but the given EndRefLine is not found in the model. Cross-check the order of AxLines in the input list. " +
                "The referred lines/members must be sent before those refer to it."
                                , "");
                }
            }

            /// <summary>
            /// Copies the six per-DOF release settings and the position type, one for one, from the
            /// plugin wrapper into the AxisVM struct.
            /// </summary>
            private void FillEccReleaseData(AxEccReleases ecc, ref AxisVM.REccReleases eccRelease)
            {

                // struct REccReleases
                eccRelease.x = ecc.x.t;
                eccRelease.y = ecc.y.t;
                eccRelease.z = ecc.z.t;
                eccRelease.xx = ecc.xx.t;
                eccRelease.yy = ecc.yy.t;
                eccRelease.zz = ecc.zz.t;
                eccRelease.PosType = ecc.posType.t;
                // Pos is written only for position types other than RPT_Auto, so it keeps
                // whatever value it had before this call.
                if (eccRelease.PosType != EReleasePosType.RPT_Auto) eccRelease.Pos = ecc.pos;
            }

            /// <summary>
            /// Translates OS4 AxisLine class data to AXISVM line data structures for gaps
            /// </summary>
            /// <param name="settings"></param>
            /// <param name="attr"></param>
            private void SetLineGap(Structs.AxisLine settings, ref AxisVM.RLineAttr_V161 attr)
            {
                // Copies gap settings without material or cross-section checks. Gap type, both
                // stiffnesses and the initial opening are passed unchecked.
                attr.LineType = settings.lineType.t;
                // As in SetLineExtended, a gap without a local x orientation is oriented along its line.
                attr.LocalXOrientation = settings.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t;
                attr.GapType = settings.gapType.t;
                attr.ActiveStiffness = settings.activeStiffness;
                attr.InactiveStiffness = settings.inactiveStiffness;
                attr.InitialOpening = settings.initialOpening;
            }

            /// <summary>
            /// Translates OS4 AxisLine class data to AXISVM line data structures for springs
            /// </summary>
            /// <param name="settings"></param>
            /// <param name="attr"></param>
            private void SetLineSpring(Structs.AxisLine settings, ref AxisVM.RLineAttr_V161 attr)
            {
                // The spring type read back from attr decides below whether a seismic isolator or
                // six direction characteristics are written.
                attr.LineType = settings.lineType.t;
                attr.SpringType = settings.springType.t;

                // The new instance serves only to call GetAxItemList, which gives the
                // characteristics list held in appData. Lookups below compare against it with
                // Equals.
                Structs.AxSpringCharacteristics SpringChars = new Structs.AxSpringCharacteristics();
                List<Structs.AxSpringCharacteristics> axSpringChars = SpringChars.GetAxItemList(appData);

                if (attr.SpringType == AxisVM.ESpringDirection.ESD_SEISMIC_ISOLATOR)
                {
                    // The isolator is looked up by equality in the characteristics list held in
                    // appData; one not found there (given by its id) is sent with the id it has.
                    attr.SeismicIsolatorIndex = (axSpringChars.Find(x => x.Equals(settings.isolatorChar)) ?? settings.isolatorChar)?.axisid ?? settings.seismicIsolatorIndex;
                    attr.IsolatorD2 = settings.isolatorD2;
                }
                else
                {
                    // A fresh record makes every direction start at 0, so only the six assignments
                    // below set values.
                    attr.SpringCharacteristics = new AxisVM.RSpringCharacteristics();

                    Structs.XYZXXYYZZ_SC sChars = settings.springCharacteristics;
                    // Find returns the list's own instance, so an equal copy in the settings gets
                    // the list entry's id. For example, a copy without an id that equals a list
                    // entry with id 12 is sent as 12.
                    Structs.AxSpringCharacteristics axSpringChar_x = axSpringChars.Find(x => x.Equals(sChars.scX)) ?? sChars.scX;
                    Structs.AxSpringCharacteristics axSpringChar_y = axSpringChars.Find(x => x.Equals(sChars.scY)) ?? sChars.scY;
                    Structs.AxSpringCharacteristics axSpringChar_z = axSpringChars.Find(x => x.Equals(sChars.scZ)) ?? sChars.scZ;
                    Structs.AxSpringCharacteristics axSpringChar_xx = axSpringChars.Find(x => x.Equals(sChars.scXX)) ?? sChars.scXX;
                    Structs.AxSpringCharacteristics axSpringChar_yy = axSpringChars.Find(x => x.Equals(sChars.scYY)) ?? sChars.scYY;
                    Structs.AxSpringCharacteristics axSpringChar_zz = axSpringChars.Find(x => x.Equals(sChars.scZZ)) ?? sChars.scZZ;

                    // A characteristic missing from the list keeps the id it is given; one with no id above
                    // zero is sent as 0, which leaves that direction without a characteristic.
                    attr.SpringCharacteristics.x = (axSpringChar_x != null && axSpringChar_x.axisid > 0) ? axSpringChar_x.axisid : 0;
                    attr.SpringCharacteristics.y = (axSpringChar_y != null && axSpringChar_y.axisid > 0) ? axSpringChar_y.axisid : 0;
                    attr.SpringCharacteristics.z = (axSpringChar_z != null && axSpringChar_z.axisid > 0) ? axSpringChar_z.axisid : 0;
                    attr.SpringCharacteristics.xx = (axSpringChar_xx != null && axSpringChar_xx.axisid > 0) ? axSpringChar_xx.axisid : 0;
                    attr.SpringCharacteristics.yy = (axSpringChar_yy != null && axSpringChar_yy.axisid > 0) ? axSpringChar_yy.axisid : 0;
                    attr.SpringCharacteristics.zz = (axSpringChar_zz != null && axSpringChar_zz.axisid > 0) ? axSpringChar_zz.axisid : 0;
                }
            }
        #endregion
        #region General Methods
            /// <summary>
            /// Updates the AxisVM ID allocations of settings input (Set Points, Lines, Meshes)
            /// </summary>
            /// <param name="source"></param>
            /// <returns></returns>
            public List<AxisMember> UpdateIDs(List<AxisMember> source)
            {
                // Rebuilds each member's AxisVM index lists from its stored UIDs. The same list
                // objects are changed in place and returned. Any UID whose index is not above zero
                // is dropped, so a list can get shorter. All five lookups finish before any list
                // is cleared.
                foreach (AxisMember AxMem in source)
                {
                    List<int> pointIDs = GetPointIDsFromUIDs(AxMem.axisUID_point);
                    List<int> lineIDs = GetLineIDsFromUIDs(AxMem.axisUID_line);
                    List<int> surfaceIDs = GetMeshSurfaceIDsFromUIDs(AxMem.axisUID_meshSurface);
                    List<int> domainIDs = GetDomainIDsFromUIDs(AxMem.axisUID_domain);
                    List<int> memberIDs = GetMemberIDsFromUIDs(AxMem.axisUID_member);


                    AxMem.ClearPointIDs();
                    AxMem.ClearLineIDs();
                    AxMem.ClearMeshSurfaceIDs();
                    AxMem.ClearDomainIDs();
                    AxMem.ClearMemberIDs();


                    AxMem.AddPointIDs(pointIDs.ToArray());
                    AxMem.AddLineIDs(lineIDs.ToArray());
                    AxMem.AddMeshSurfaceIDs(surfaceIDs.ToArray());
                    AxMem.AddDomainIDs(domainIDs.ToArray());
                    AxMem.AddMemberIDs(memberIDs.ToArray());

                }
                return source;
            }

            /// <summary>
            /// Clears AxisVM ID allocations of settings input (Set Results)
            /// </summary>
            /// <param name="source"></param>
            /// <returns></returns>
            public List<AxisMember> ClearIDs(List<AxisMember> source)
            {
                // Removes only the index lists. UIDs stay, so UpdateIDs can rebuild the indices
                // later.
                foreach (AxisMember AxMem in source)
                {

                    AxMem.ClearPointIDs();
                    AxMem.ClearLineIDs();
                    AxMem.ClearMeshSurfaceIDs();
                    AxMem.ClearDomainIDs();
                    AxMem.ClearMemberIDs();

                }
                return source;
            }
            /// <summary>
            /// Clears AxisVM UID allocations of settings input (Set Result members by Unique IDs)
            /// </summary>
            /// <param name="source"></param>
            /// <returns></returns>
            public List<AxisMember> ClearUIDs(List<AxisMember> source)
            {
                // Removes only the UID lists; the index lists are left as they are.
                foreach (AxisMember AxMem in source)
                {

                    AxMem.ClearPointUIDs();
                    AxMem.ClearLineUIDs();
                    AxMem.ClearMeshSurfaceUIDs();
                    AxMem.ClearDomainUIDs();
                    AxMem.ClearMemberUIDs();

                }
                return source;
            }


            /// <summary>
            /// GH v1.1: internally avoids repeating temporary lists
            /// </summary>
            /// <param name="input"></param>
            /// <returns></returns>
            public List<int> GetPointUIDs(Array input) // input - long[]
            {
                
                // Converts node indices to UIDs one for one, in input order. A null array gives an
                // empty list.
                List<int> uids = new List<int>();
                if (input != null)
                {
                    foreach (int item in input)
                        uids.Add(axNodes.get_UID(item));
                }
                
                return uids;
            }


            public List<int> GetPointIDsFromUIDs(List<int> input)
            {

                List<int> ids = new List<int>();
                foreach (int item in input)
                {

                    // Index lookup for each UID. Only results above zero are kept, so UIDs no
                    // longer in the model disappear and positions shift. For example, [7, 99] with
                    // 99 unknown gives a one-element list.
                    if (axNodes.get_IndexOfUID(item) > 0) ids.Add(axNodes.get_IndexOfUID(item));

                }

                return ids;
            }

            /// <summary>
            /// GH v1.1: internally avoids repeating temporary lists
            /// </summary>
            /// <param name="input"></param>
            /// <returns></returns>
            public List<int> GetLineUIDs(Array input)
            {
                // Same mapping as for nodes, from line indices to UIDs through axLines. Null gives
                // an empty list.
                List<int> uids = new List<int>();
                if (input != null)
                {
                    foreach (int item in input)
                        uids.Add(axLines.get_UID(item));
                }
                return uids;
            }

            public List<int> GetLineIDsFromUIDs(List<int> input)
            {

                List<int> ids = new List<int>();
                foreach (int item in input)
                {

                    // Unknown line UIDs, with index zero or below, are left out rather than kept
                    // as placeholders.
                    if (axLines.get_IndexOfUID(item) > 0) ids.Add(axLines.get_IndexOfUID(item));

                }
                return ids;
            }

            /// <summary>
            /// GH v1.1: internally avoids repeating temporary lists
            /// </summary>
            /// <param name="input"></param>
            /// <returns></returns>
            public List<int> GetMeshSurfaceUIDs(Array input)
            {
                // Maps surface indices to UIDs through axSurfaces. Null input gives an empty list.
                List<int> uids = new List<int>();
                if (input != null)
                {
                    foreach (int item in input)
                        uids.Add(axSurfaces.get_UID(item));
                }
                return uids;
            }

            public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
            {

                List<int> ids = new List<int>();
                foreach (int item in input)
                {

                    // Only positive surface indices are kept. Missing UIDs are skipped.
                    if (axSurfaces.get_IndexOfUID(item) > 0) ids.Add(axSurfaces.get_IndexOfUID(item));

                }
                return ids;
            }

            /// <summary>
            /// GH v1.1: internally avoids repeating temporary lists
            /// </summary>
            /// <param name="input"></param>
            /// <returns></returns>
            public List<int> GetDomainUIDs(Array input)
            {
                // Maps domain indices to UIDs through axDomains. Null input gives an empty list.
                List<int> uids = new List<int>();
                if (input != null)
                {
                    foreach (int item in input)
                        uids.Add(axDomains.get_UID(item));
                }
                return uids;
            }

            public List<int> GetDomainIDsFromUIDs(List<int> input)
            {

                List<int> ids = new List<int>();
                foreach (int item in input)
                {

                    // Only positive domain indices are kept. Missing UIDs are skipped.
                    if (axDomains.get_IndexOfUID(item) > 0) ids.Add(axDomains.get_IndexOfUID(item));

                }
                return ids;
            }

            /// <summary>
            /// Members have only the UID-to-index direction here. It follows the same
            /// positive-index filter as the other lookups.
            /// </summary>
            public List<int> GetMemberIDsFromUIDs(List<int> input)
            {

                List<int> ids = new List<int>();
                foreach (int item in input)
                {

                    if (axMembers.get_IndexOfUID(item) > 0) ids.Add(axMembers.get_IndexOfUID(item));

                }
                return ids;
            }
        #endregion
        #region ErrorHandling
            /// <summary>
            /// abstract method of AxGH_Component class is overrided
            /// </summary>
            /// <param name="error"></param>
            /// <param name="parameter"></param>
            /// <param name="mainMessage"></param>
            /// <param name="extMessage"></param>
            public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
            {
                // Errors are only gathered here. They stay in errorList until ClearItemLists
                // empties it.
                errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
            }
        #endregion
        #region  Initialization methods
            /// <summary>
            /// Runs the setup in a fixed order: version check, application, wait for load, model.
            /// Model-dependent setup runs only if LoadModel left loaded true, and the return value
            /// is that flag.
            /// </summary>
            public bool Initialize(Structs.AxisData settings, Structs.AxisAppData appDataInput)
            {
                // Closing the app at API version mismatch
                if (CheckAPIVersion.ToCloseAtAPIMismatch())
                {
                    // On a version mismatch, the method returns before any AxisVM object is
                    // created or touched.
                    loaded = false;
                    AddError(null, "",
                          "Registered type library is incompatible with AXISVM X8. Update to the latest version. See further information in the Rhino command history."
                          , "");
                    
                    return loaded;
                }

                // GH v1.0.1: initialization in oop style
                InitializeAxisVMApplication(appDataInput); // literally initialize governing object
                // This blocks until the application reports that it has loaded, so LoadModel never
                // works on a half-started instance.
                CheckLoadingOfAxisVMApplication();
                
                // Else, everything is fine so far:
                LoadModel(settings); // also literally initialize a model

                // Methods for object independent of the model. always needed after a new model (current or loaded)
                if (loaded)
                {
                    // Sent and ID lists are reset only for a new or changed application or a model
                    // just loaded from file. In a repeat run against the same application and
                    // model, they keep tracking what was already sent.
                    if ((axAppStarted || axAppChanged) || loadedFromFile)
                        ClearItemLists();
                    // Model contents are initialized on every successful run. Model data is filled
                    // only when a file path was given, and the three flags are then cleared so the
                    // next run starts from "no change".
                    InitializeModelContents();
                    if (settings.filePath != null)
                        FillModelData();
                    // Reseting state variables by default
                    axAppStarted = false; axAppChanged = false; loadedFromFile = false;
                }

                return loaded;
            } // end of Initialize()

            private void InitializeAxisVMApplication(Structs.AxisAppData appDataInput)
            {
                // Without an external application, a new COM instance is created. It is marked as
                // owned and as newly started, which later triggers the start call and the list
                // reset.
                if (appDataInput == null || appDataInput.axApp == null)
                {
                    // COM object creation
                    appData = new Structs.AxisAppData();
                    appData.axApp = new AxisVMApplicationClass()
                    {
                        CloseOnLastReleased = ELongBoolean.lbFalse,
                        AskCloseOnLastReleased = ELongBoolean.lbTrue
                    };
                    ownedAxApp = true;
                    axAppStarted = true;
                }
                else //ExtAxApp is used
                {
                    // Check if current ProgID-connected instance of AXISVM is DIFFERENT from the one sent as ExtAxApp
                    if (!(appData != null && appData.axApp.Equals(appDataInput.axApp)) || !appData.ModelFilePath.Equals(appDataInput.ModelFilePath))
                    {
                        // Marked as changed when no previous appData exists, when the application
                        // object differs, or when the model path differs. With appData null, the
                        // || short-circuits, so the path comparison is never reached.
                        axAppChanged = true;
                    }
                    // The external appData replaces the stored one, so the next run compares
                    // against it.
                    appData = appDataInput;
                }
                axApp = appData.axApp;
            }

            /// <summary>
            /// Polls every 100 ms with no upper bound on waiting, then brings the window to the
            /// front.
            /// </summary>
            private void CheckLoadingOfAxisVMApplication()
            {
                // Checking the loading of AxisVMApplication
                while (axApp.Loaded != ELongBoolean.lbTrue)
                {
                    Thread.Sleep(100);
                }
                axApp.BringToFront();
                if (axAppStarted)
                {
                    //GH v1.2 - undocumented call for uninitialized V-starts
                    IAxisVMApplication axAppIntf = (IAxisVMApplication)axApp;
                    // Made only when this component started the application itself, not for an
                    // external one.
                    axAppIntf.COMAxisVMStartFromGrasshopper(36941);
                }
            }

            /// <summary>
            /// Handles three cases. An existing file with no appData in the settings is loaded,
            /// after offering to save unsaved work. An existing file with appData is overwritten
            /// with the current window, after confirmation. A missing file leads to a model being
            /// ensured and, if a path was given, saved there. Every early return sets loaded to
            /// false.
            /// </summary>
            private void LoadModel(Structs.AxisData settings)
            {
                string path = settings.filePath;
                axModels = axApp.Models;
                // All work targets the model at index 1 of the Models collection.
                axModel = axModels[1];
                // Load model or create new window
                if (System.IO.File.Exists(path))
                {
                    if (settings.appData == null)
                    {
                        if (axModel.NeedsSaving == ELongBoolean.lbTrue)
                        {
                            // The dialog and save use the stored path when there is one, and
                            // otherwise the model's own file name.
                            string currentModel = appData.ModelFilePath == null || appData.ModelFilePath == "" ?
                                                    axModel.FileName : appData.ModelFilePath;

                            // The buttons are combined by adding their flag values. Choosing No
                            // falls through to loading without saving.
                            EMessageDialogButton SaveUnsaved =
                              axApp.MessageDlg("Save file", ShortFilePathForDlgs(currentModel) +
                                  "\nThe model file contains unsaved modifications." +
                                  "\nDo you want to save it before loading the other file?",
                                  EMessageDialogType.MD_CONFIRMATION,
                                  (uint)EMessageDialogButton.mdlButtonYes +
                                  (uint)EMessageDialogButton.mdlButtonNo +
                                  (uint)EMessageDialogButton.mdlButtonCancel);
                            if (SaveUnsaved == EMessageDialogButton.mdlButtonYes)
                            {
                                ELongBoolean resultSave = axModel.SaveToFile(currentModel, ELongBoolean.lbTrue);
                                if (resultSave == ELongBoolean.lbFalse)
                                {
                                    AddError(null, "Save model", "Model could not be saved to " + currentModel + ".\n The file may already be open in another window and therefore read-only.", "");
                                    loaded = false;
                                    return;
                                }
                            }
                            else if (SaveUnsaved == EMessageDialogButton.mdlButtonCancel)
                            {
                                loaded = false;
                                return;
                            }
                        }
                        // Loading replaces the contents of the model window. On failure, only a
                        // Grasshopper warning is shown, not an entry in errorList.
                        ELongBoolean result = axModel.LoadFromFile(path);
                        if (result == ELongBoolean.lbFalse)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
                            loaded = false;
                            return;
                        }
                        appData.ModelFilePath = path;
                        // This flag makes Initialize clear the item lists, because IDs from the
                        // previous model no longer apply.
                        loadedFromFile = true;
                    }
                    else // close file and open a new one
                    {
                        EMessageDialogButton Overwrite =
                                  axApp.MessageDlg("Overwrite file", ShortFilePathForDlgs(path) +
                                    "\nThe given file already exists. Do you want to overwrite it with the contents of the current model window?",
                                    EMessageDialogType.MD_CONFIRMATION,
                                    (uint)EMessageDialogButton.mdlButtonYes +
                                    (uint)EMessageDialogButton.mdlButtonCancel);
                        // No is not offered. Any result other than Yes or Cancel continues with
                        // loaded true and nothing saved.
                        if (Overwrite == EMessageDialogButton.mdlButtonYes)
                        {
                            ELongBoolean result = axModel.SaveToFile(path, ELongBoolean.lbTrue);
                            if (result == ELongBoolean.lbFalse)
                            {
                                AddError(null, "Save model", "Model could not be saved to " + path + ".\n The file may already be open in another window and therefore read-only.", "");
                                loaded = false;
                                return;
                            }
                            // The new path is stored both in axisDataRef's appData and in this
                            // component's appData.
                            axisDataRef.appData.ModelFilePath = path;
                            appData.ModelFilePath = path;

                        }
                        else if (Overwrite == EMessageDialogButton.mdlButtonCancel)
                        {
                            loaded = false;
                            return;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Reading Count only tests whether the collection can be used. If it
                        // throws, a new model is created and the item lists are reset.
                        int modelCount = axModels.Count;
                        // if there is no exception, further clearing of current model is not applicable
                    }
                    catch (Exception)
                    {
                        axModels.New();
                        ClearItemLists();
                    }

                    // The model is fetched again, since a new one may have been created just
                    // above.
                    axModel = axModels[1];
                    if (path != null && path != "")
                    {
                        ELongBoolean resultSave = axModel.SaveToFile(path, ELongBoolean.lbTrue);
                        if (resultSave == ELongBoolean.lbFalse)
                        {
                            // In this branch a failed save only adds an error. The method still
                            // ends with loaded set to true.
                            AddError(null, "Save model", "Model could not be saved to " + path + ".\n The file may already be open in another window and therefore read-only.", "");
                        }
                        else
                        {
                            appData.ModelFilePath = path;
                            if (settings.appData != null)
                            {
                                axisDataRef.appData.ModelFilePath = path;
                            }
                        }
                    }
                    // With no path, ModelFilePath is reset to empty unless the settings carried
                    // appData, in which case it keeps its value.
                    if (path == null || path == "")
                        appData.ModelFilePath = settings?.appData == null ? "" : appData.ModelFilePath;
                }
                // Reached by every path that did not return early, including a failed save when
                // the file did not exist.
                loaded = true;
            }

            // Clears all item lists
            private void ClearItemLists()
            {
                // Empties the error list, the index and UID lists, and every *_sent list, so the
                // next send treats the model as having nothing from earlier runs.
                errorList.Clear();

                pointIDs.Clear();
                lineIDs.Clear();
                lineIDsAll.Clear();
                meshSurfaceIDs.Clear();
                domainIDs.Clear();

                pointUIDs.Clear();
                lineUIDs.Clear();
                lineUIDsAll.Clear();
                meshSurfaceUIDs.Clear();
                domainUIDs.Clear();

                points_sent.Clear();
                lines_sent.Clear();
                meshSurfaces_sent.Clear();
                meshDomains_sent.Clear();
                meshEdges_sent.Clear();

                lc_sent.Clear();
                lg_sent.Clear();
                lco_sent.Clear();
                lp_sent.Clear();
                domains_sent.Clear();
                supports_sent.Clear();
                rigidbodies_sent.Clear();
                edgeconnections_sent.Clear();
                diaphragms_sent.Clear();
                references_sent.Clear();
                links_sent.Clear();
                springChars_sent.Clear();
                meshSettings_sent.Clear();
                storeys_sent.Clear();
                partFolders_sent.Clear();
            }

        #endregion
    } // end of class
}
