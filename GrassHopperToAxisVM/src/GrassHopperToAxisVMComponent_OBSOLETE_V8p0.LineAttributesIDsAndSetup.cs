/*
 * Builds AxisVM model data from Grasshopper inputs and binds the component to an AxisVM
 * application and model. DrawDomains_JP writes domain corner coordinates to existing nodes in one
 * bulk call. SetLineExtended, SetLineGap and SetLineSpring fill a line attribute record passed by
 * ref, and SetLineExtended hands releases and eccentricities to helper methods. The ID and UID
 * helpers convert between model indices and UIDs so member references can be rebuilt after a model
 * changes. Initialize chains InitializeAxisVMApplication, CheckLoadingOfAxisVMApplication and
 * LoadModel, and the flags those set decide whether the shared item lists are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Flattens the points of every usable domain into one list: outline edge start points
        /// first, then hole segment start points, domain after domain in list order. The list is
        /// paired with ids in a single bulk call, so ids must hold node indices in that same order.
        /// Example: a four-edge outline with one three-segment hole adds 7 points, and skipped
        /// domains add none.
        /// </summary>
        public void DrawDomains_JP(List<AxisDomain> lista, Array ids)
        {
            List<AxisVM.RPoint3d> nodeCoords_get = new List<AxisVM.RPoint3d>();
            foreach (AxisDomain domain in lista)
            {
                // Empty or open outlines are skipped without a message, so ids must not hold nodes
                // for them either.
                if (domain.Value.polyline.Count == 0 || !Converter.IsClosedCurveList(domain.Value.polyline))
                {
                    continue;
                }
                // Only start points are taken. In a closed loop each edge's end is the next edge's
                // start, so this yields each corner once.
                List<Point3d> meshPoints = new List<Rhino.Geometry.Point3d> { };
                foreach (Curve edgeCurve in domain.Value.polyline)
                {
                    meshPoints.Add(edgeCurve.PointAtStart);
                }
                // Holes are PolyCurves, so their corners are read segment by segment rather than
                // from a curve list.
                foreach (PolyCurve hole in domain.Value.holes)
                {
                    for (int i = 0; i < hole.SegmentCount; i++)
                    {
                        meshPoints.Add(hole.SegmentCurve(i).PointAtStart);
                    }
                }
                // Sized to this domain's point count, so the running index fills it exactly before
                // it is appended.
                AxisVM.RPoint3d[] nodeCoords_get_toAdd = new AxisVM.RPoint3d[meshPoints.Count];
                int nodeCoords_getIter = 0;
                foreach (Point3d meshPoint in meshPoints)
                {
                    AxisVM.RPoint3d toAdd = new AxisVM.RPoint3d();
                    toAdd.x = meshPoint.X;
                    toAdd.y = meshPoint.Y;
                    toAdd.z = meshPoint.Z;
                    nodeCoords_get_toAdd[nodeCoords_getIter] = toAdd;
                    nodeCoords_getIter++;
                }
                nodeCoords_get.AddRange(nodeCoords_get_toAdd);
            }
            // One call for all domains; the combined point array and ids line up by position.
            axNodes.BulkSetNodeCoord(ids, nodeCoords_get.ToArray());
        }

        /// <summary>
        /// Resolves the material and cross-section indices by generating them through this
        /// component, then fills attr for a non-cable line. If either end's section is unresolved
        /// (&lt;= 0), it takes the other end's value. Example: crs_start gives 5 and crs_end is
        /// null, so csIdEnd stays -1 and becomes 5. A cable gets only its line type, and any other
        /// type without both a material and a start section gets an error instead.
        /// </summary>
        private void SetLineExtended(Structs.AxisLine lista_x, ref AxisVM.RLineAttr_V161 attr)
        {
            int mtId = -1;
            int csIdStart = -1;
            int csIdEnd = -1;
            // Both material and start section are generated only when the line already has an id
            // and both are set. Otherwise mtId stays -1, which leads to the error branch unless
            // the type is cable.
            if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
            {
                mtId = lista_x.material.GenMat(this);
                csIdStart = lista_x.crs_start.GenCrs(this);
            }
            // An end section equal to the start section is not generated a second time; csIdEnd
            // stays -1 and is then copied from the start.
            if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null && !lista_x.crs_end.Equals(lista_x.crs_start))
                csIdEnd = lista_x.crs_end.GenCrs(this);
            if (csIdStart <= 0)
                csIdStart = csIdEnd;
            if (csIdEnd <= 0)
                csIdEnd = csIdStart;

            // Cable lines skip every material, section, release and eccentricity setting below.
            if (lista_x.lineType.t == AxisVM.ELineType.LT_CABLE)
                attr.LineType = AxisVM.ELineType.LT_CABLE;
            else if (mtId > 0 && csIdStart > 0)
            {
                attr.LineType = lista_x.lineType.t;
                attr.MaterialIndex = mtId;
                attr.EndCrossSectionIndex = csIdEnd;
                attr.StartCrossSectionIndex = csIdStart;
                // A line without a local x orientation is oriented along the line.
                attr.LocalXOrientation = lista_x.localXOrientation == null ? AxisVM.EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t;
                // Releases are filled before Beam7DOF is set, using the input flag directly, so
                // the warping release depends on beam7DOF even for non-beam types.
                SetLineReleases(lista_x, ref attr);
                if (attr.LineType == AxisVM.ELineType.LT_BEAM)
                    attr.Beam7DOF = lista_x.beam7DOF ? AxisVM.ELongBoolean.lbTrue : AxisVM.ELongBoolean.lbFalse;
                SetLineEccentricity(lista_x.eccentricity, ref attr);
                if (attr.LineType == AxisVM.ELineType.LT_TRUSS)
                    attr.TrussType = lista_x.trussType.t;
                attr.ContourColor = lista_x.contourcolor;
                attr.MaterialColor = lista_x.materialcolor;

                // Only the first AxisVM id of each linked domain is used; a domain with no id yet
                // leaves Domain1/Domain2 unchanged.
                if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0)
                    attr.Domain1 = lista_x.domain1.axisid_domain[0];
                if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0)
                    attr.Domain2 = lista_x.domain2.axisid_domain[0];

                // -1 in serviceClass and kdef means "not given" and is replaced by 2 and 0.8; any
                // other value is passed through as is.
                if (lista_x.serviceClass == -1)
                    attr.ServiceClass = 2;
                else
                    attr.ServiceClass = lista_x.serviceClass;

                if (lista_x.kdef == -1)
                    attr.kdef = 0.8;
                else
                    attr.kdef = lista_x.kdef;

                attr.kx = lista_x.kx;

                // A reference that has no positive id is written as 0, not left at its previous
                // value.
                if (lista_x.reference != null && lista_x.reference.axisid > 0)
                    attr.Reference = lista_x.reference.axisid;
                else
                    attr.Reference = 0;

                attr.Resistance = lista_x.resistance;
            }
            else
            {
                // Only an error entry is added; attr keeps whatever it held before this call apart
                // from nothing changed here.
                AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.", "");
            }
        }

        /// <summary>
        /// Fresh release records are created first, so values from an earlier use of attr do not
        /// carry over into unset DOFs.
        /// </summary>
        private void SetLineReleases(Structs.AxisLine lista_x, ref AxisVM.RLineAttr_V161 attr)
        {
            attr.StartRelease = new AxisVM.RReleases_V161();
            attr.EndRelease = new AxisVM.RReleases_V161();

            FillRelease(lista_x.start_release, ref attr.StartRelease, lista_x.beam7DOF);
            FillRelease(lista_x.end_release, ref attr.EndRelease, lista_x.beam7DOF);
        }

        /// <summary>
        /// Checks each assigned spring function against the DOF kind it is used for: translational
        /// for x, y and z, rotational for xx, yy and zz, and warping for e_w only when dof7 is set.
        /// A mismatch only records an error; the release is still filled with that function id.
        /// Function ids &lt;= 0 are written as 0.
        /// </summary>
        private void FillRelease(Structs.AxReleases releases, ref AxisVM.RReleases_V161 release, bool dof7)
        {
            int x_funcId = releases.x.func.axisid;
            int y_funcId = releases.y.func.axisid;
            int z_funcId = releases.z.func.axisid;
            int xx_funcId = releases.xx.func.axisid;
            int yy_funcId = releases.yy.func.axisid;
            int zz_funcId = releases.zz.func.axisid;
            int ew_funcId = releases.ew.func.axisid;

            // axSpringParams is indexed by the function id itself, and only positive ids are
            // checked.
            if (x_funcId > 0 && axSpringParams[x_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFTrans)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{x_funcId} is not translational " +
                    $"but it is assigned to a translational DOF (X) of a beam end release. Use a translational characteristic instead.", "");
            if (y_funcId > 0 && axSpringParams[y_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFTrans)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{y_funcId} is not translational " +
                    $"but it is assigned to a translational DOF (Y) of a beam end release. Use a translational characteristic instead.", "");
            if (z_funcId > 0 && axSpringParams[z_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFTrans)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{z_funcId} is not translational " +
                    $"but it is assigned to a translational DOF (Z) of a beam end release. Use a translational characteristic instead.", "");
            if (xx_funcId > 0 && axSpringParams[xx_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFRotDeg)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{xx_funcId} is not rotational " +
                    $"but it is assigned to a rotational DOF (XX) of a beam end release. Use a rotational characteristic instead.", "");
            if (yy_funcId > 0 && axSpringParams[yy_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFRotDeg)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{yy_funcId} is not rotational " +
                    $"but it is assigned to a rotational DOF (YY) of a beam end release. Use a rotational characteristic instead.", "");
            if (zz_funcId > 0 && axSpringParams[zz_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFRotDeg)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{zz_funcId} is not rotational " +
                    $"but it is assigned to a rotational DOF (ZZ) of a beam end release. Use a rotational characteristic instead.", "");
            // The warping check is skipped without 7 DOF, because e_w is not written then.
            if (ew_funcId > 0 && axSpringParams[ew_funcId].FullRec_V161.DOFType != AxisVM.ESpringParDOFType.eSpringDOFRotWarp && dof7)
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{ew_funcId} is not warping characteristics " +
                    $"but it is assigned to a warping DOF (e_w) of a beam end release. Use warping characteristic instead.", "");

            // Each DOF gets a new record holding the release type and the function id clamped to 0
            // when not positive.
            release.x = new AxisVM.RRelease_V161
            {
                FunctionId = releases.x.func.axisid > 0 ? releases.x.func.axisid : 0,
                ReleaseType = releases.x.release.t
            };

            release.y = new AxisVM.RRelease_V161
            {
                FunctionId = releases.y.func.axisid > 0 ? releases.y.func.axisid : 0,
                ReleaseType = releases.y.release.t
            };

            release.z = new AxisVM.RRelease_V161
            {
                FunctionId = releases.z.func.axisid > 0 ? releases.z.func.axisid : 0,
                ReleaseType = releases.z.release.t
            };

            release.xx = new AxisVM.RRelease_V161
            {
                FunctionId = releases.xx.func.axisid > 0 ? releases.xx.func.axisid : 0,
                ReleaseType = releases.xx.release.t
            };

            release.yy = new AxisVM.RRelease_V161
            {
                FunctionId = releases.yy.func.axisid > 0 ? releases.yy.func.axisid : 0,
                ReleaseType = releases.yy.release.t
            };

            release.zz = new AxisVM.RRelease_V161
            {
                FunctionId = releases.zz.func.axisid > 0 ? releases.zz.func.axisid : 0,
                ReleaseType = releases.zz.release.t
            };

            // Without 7 DOF the ew entry keeps the default from the fresh record created in
            // SetLineReleases.
            if (dof7)
            {
                release.ew = new AxisVM.RRelease_V161
                {
                    FunctionId = releases.ew.func.axisid > 0 ? releases.ew.func.axisid : 0,
                    ReleaseType = releases.ew.release.t
                };
            }
        }

        /// <summary>
        /// Copies eccentricity types, alignment points, offsets, reference lines and eccentricity
        /// releases into attr. A null ecc returns at once and leaves every eccentricity field as it
        /// was. Reference lines are resolved through their first AxisVM id, so a referred line must
        /// already have been sent to have one.
        /// </summary>
        private void SetLineEccentricity(Structs.AxLineEccentricity ecc, ref AxisVM.RLineAttr_V161 attr)
        {
            if (ecc == null) return;

            attr.StartEccentricityType = ecc.startEccentricityType.t;
            attr.EndEccentricityType = ecc.endEccentricityType.t;
            attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
            attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
            attr.RibAutoEccentricityType = ecc.aeType.t;

            //Start Ecc
            attr.StartEccentricity = new AxisVM.RPoint3d();
            // The offset along the member axis is always 0; only the local y and z offsets come
            // from the input.
            attr.StartEccentricity.x = 0;
            attr.StartEccentricity.y = ecc.startEccentricity_Y;
            attr.StartEccentricity.z = ecc.startEccentricity_Z;

            //End Ecc
            attr.EndEccentricity = new AxisVM.RPoint3d();
            attr.EndEccentricity.x = 0;
            attr.EndEccentricity.y = ecc.endEccentricity_Y;
            attr.EndEccentricity.z = ecc.endEccentricity_Z;

            //Grouped Ecc
            attr.EccGroupIndex = ecc.eccGroupIndex;

            //Start Ref
            if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0)
                attr.StartRefLine = ecc.startRefLine.axisid_line[0];

            attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;

            //End Ref
            if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0)
                attr.EndRefLine = ecc.endRefLine.axisid_line[0];

            attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;

            // Each end gets a new release record before it is filled, so no earlier values remain.
            attr.StartEccRelease = new AxisVM.REccReleases();
            FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
            attr.EndEccRelease = new AxisVM.REccReleases();
            FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);

            // Checked after assignment: a Ref eccentricity whose reference line had no id leaves
            // StartRefLine below 1, and the error explains the input order needed.
            if (attr.StartEccentricityType == AxisVM.ELEEccType.EccentricityType_Ref && attr.StartRefLine < 1)
            {
                AddError(null, "Line Eccentricity", "Start ecc. type is Ref, but the given StartRefLine is not found in the model. " +
                    "Cross-check the order of AxLines in the input list. The referred lines/members must be sent before those refer to it.", "");
            }
            if (attr.EndEccentricityType == AxisVM.ELEEccType.EccentricityType_Ref && attr.EndRefLine < 1)
            {
                AddError(null, "Line Eccentricity", "End ecc. type is Ref, but the given EndRefLine is not found in the model. " +
                    "Cross-check the order of AxLines in the input list. The referred lines/members must be sent before those refer to it.", "");
            }
        }

        /// <summary>
        /// Copies the six eccentricity release flags and the position type. Pos is written only for
        /// a non-automatic position type, so with RPT_Auto the record keeps its default Pos.
        /// </summary>
        private void FillEccReleaseData(Structs.AxEccReleases ecc, ref AxisVM.REccReleases eccRelease)
        {
            eccRelease.x = ecc.x.t;
            eccRelease.y = ecc.y.t;
            eccRelease.z = ecc.z.t;
            eccRelease.xx = ecc.xx.t;
            eccRelease.yy = ecc.yy.t;
            eccRelease.zz = ecc.zz.t;
            eccRelease.PosType = ecc.posType.t;
            if (eccRelease.PosType != AxisVM.EReleasePosType.RPT_Auto)
                eccRelease.Pos = ecc.pos;
        }

        /// <summary>
        /// Fills the gap-specific fields directly from settings without checking for missing
        /// values, except for the local x orientation.
        /// </summary>
        private void SetLineGap(Structs.AxisLine settings, ref AxisVM.RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            // As in the beam path, a gap line without a local x orientation is oriented along its line.
            attr.LocalXOrientation = settings.localXOrientation == null ? AxisVM.EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t;
            attr.GapType = settings.gapType.t;
            attr.ActiveStiffness = settings.activeStiffness;
            attr.InactiveStiffness = settings.inactiveStiffness;
            attr.InitialOpening = settings.initialOpening;
        }

        /// <summary>
        /// Looks up each given spring characteristic in the list read from appData. A match
        /// supplies the model's instance and id, and no match keeps the given object. A seismic
        /// isolator uses one characteristic plus D2, and every other spring type uses six per-DOF
        /// characteristics.
        /// </summary>
        private void SetLineSpring(Structs.AxisLine settings, ref AxisVM.RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.SpringType = settings.springType.t;

            Structs.AxSpringCharacteristics springChars = new Structs.AxSpringCharacteristics();
            List<Structs.AxSpringCharacteristics> list = springChars.GetAxItemList(appData);

            // For an isolator, a null isolatorChar falls back to settings.seismicIsolatorIndex.
            if (attr.SpringType == AxisVM.ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                // One not found in the list (given by its id) is sent with the id it has.
                attr.SeismicIsolatorIndex = (list.Find(x => x.Equals(settings.isolatorChar)) ?? settings.isolatorChar)?.axisid ?? settings.seismicIsolatorIndex;
                attr.IsolatorD2 = settings.isolatorD2;
            }
            else
            {
                // A new record is created so DOFs without a characteristic end up as 0 rather than
                // keeping earlier ids.
                attr.SpringCharacteristics = new AxisVM.RSpringCharacteristics();
                Structs.XYZXXYYZZ_SC sChars = settings.springCharacteristics;
                var scX = list.Find(x => x.Equals(sChars.scX)) ?? sChars.scX;
                var scY = list.Find(x => x.Equals(sChars.scY)) ?? sChars.scY;
                var scZ = list.Find(x => x.Equals(sChars.scZ)) ?? sChars.scZ;
                var scXX = list.Find(x => x.Equals(sChars.scXX)) ?? sChars.scXX;
                var scYY = list.Find(x => x.Equals(sChars.scYY)) ?? sChars.scYY;
                var scZZ = list.Find(x => x.Equals(sChars.scZZ)) ?? sChars.scZZ;

                // A characteristic not found keeps the id it is given; one with no valid ID is written as 0.
                attr.SpringCharacteristics.x = scX != null && scX.axisid > 0 ? scX.axisid : 0;
                attr.SpringCharacteristics.y = scY != null && scY.axisid > 0 ? scY.axisid : 0;
                attr.SpringCharacteristics.z = scZ != null && scZ.axisid > 0 ? scZ.axisid : 0;
                attr.SpringCharacteristics.xx = scXX != null && scXX.axisid > 0 ? scXX.axisid : 0;
                attr.SpringCharacteristics.yy = scYY != null && scYY.axisid > 0 ? scYY.axisid : 0;
                attr.SpringCharacteristics.zz = scZZ != null && scZZ.axisid > 0 ? scZZ.axisid : 0;
            }
        }

        /// <summary>
        /// Rebuilds each member's ID lists from its stored UIDs, so the references follow the
        /// current model indices. UIDs that no longer resolve are dropped, and an ID list can end
        /// up shorter than its UID list. The items are changed in place and the same list is
        /// returned.
        /// </summary>
        public List<Structs.AxisMember> UpdateIDs(List<Structs.AxisMember> source)
        {
            foreach (Structs.AxisMember item in source)
            {
                // All lookups run before the clears, and only the ID lists are replaced; the UID
                // lists stay as they are.
                List<int> pointIDs = GetPointIDsFromUIDs(item.axisUID_point);
                List<int> lineIDs = GetLineIDsFromUIDs(item.axisUID_line);
                List<int> meshSurfaceIDs = GetMeshSurfaceIDsFromUIDs(item.axisUID_meshSurface);
                List<int> domainIDs = GetDomainIDsFromUIDs(item.axisUID_domain);
                List<int> memberIDs = GetMemberIDsFromUIDs(item.axisUID_member);

                item.ClearPointIDs();
                item.ClearLineIDs();
                item.ClearMeshSurfaceIDs();
                item.ClearDomainIDs();
                item.ClearMemberIDs();

                item.AddPointIDs(pointIDs.ToArray());
                item.AddLineIDs(lineIDs.ToArray());
                item.AddMeshSurfaceIDs(meshSurfaceIDs.ToArray());
                item.AddDomainIDs(domainIDs.ToArray());
                item.AddMemberIDs(memberIDs.ToArray());
            }

            return source;
        }

        /// <summary>
        /// Empties only the index lists and keeps the UIDs, so UpdateIDs can rebuild them later.
        /// </summary>
        public List<Structs.AxisMember> ClearIDs(List<Structs.AxisMember> source)
        {
            foreach (Structs.AxisMember item in source)
            {
                item.ClearPointIDs();
                item.ClearLineIDs();
                item.ClearMeshSurfaceIDs();
                item.ClearDomainIDs();
                item.ClearMemberIDs();
            }

            return source;
        }

        /// <summary>
        /// Empties only the UID lists; the index lists stay as they are.
        /// </summary>
        public List<Structs.AxisMember> ClearUIDs(List<Structs.AxisMember> source)
        {
            foreach (Structs.AxisMember item in source)
            {
                item.ClearPointUIDs();
                item.ClearLineUIDs();
                item.ClearMeshSurfaceUIDs();
                item.ClearDomainUIDs();
                item.ClearMemberUIDs();
            }

            return source;
        }

        /// <summary>
        /// A null array gives an empty list. Each element is cast to int by the foreach, so the
        /// array must hold ints.
        /// </summary>
        public List<int> GetPointUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int item in input)
                    output.Add(axNodes.get_UID(item));
            }

            return output;
        }

        /// <summary>
        /// Keeps only UIDs whose index is positive, which drops UIDs not found in the model. The
        /// input list must not be null, unlike the array in GetPointUIDs.
        /// </summary>
        public List<int> GetPointIDsFromUIDs(List<int> input)
        {
            List<int> ids = new List<int>();
            foreach (int uid in input)
            {
                if (axNodes.get_IndexOfUID(uid) > 0)
                    ids.Add(axNodes.get_IndexOfUID(uid));
            }

            return ids;
        }

        /// <summary>
        /// Same mapping as GetPointUIDs, applied to lines.
        /// </summary>
        public List<int> GetLineUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int item in input)
                    output.Add(axLines.get_UID(item));
            }
            return output;
        }

        /// <summary>
        /// Same filtering as GetPointIDsFromUIDs: indices &lt;= 0 are left out.
        /// </summary>
        public List<int> GetLineIDsFromUIDs(List<int> input)
        {
            List<int> ids = new List<int>();
            foreach (int uid in input)
            {
                if (axLines.get_IndexOfUID(uid) > 0)
                    ids.Add(axLines.get_IndexOfUID(uid));
            }

            return ids;
        }

        /// <summary>
        /// Same mapping as GetPointUIDs, applied to surfaces.
        /// </summary>
        public List<int> GetMeshSurfaceUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int item in input)
                    output.Add(axSurfaces.get_UID(item));
            }
            return output;
        }

        /// <summary>
        /// Unresolved surface UIDs are left out, as for points.
        /// </summary>
        public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
        {
            List<int> ids = new List<int>();
            foreach (int uid in input)
            {
                if (axSurfaces.get_IndexOfUID(uid) > 0)
                    ids.Add(axSurfaces.get_IndexOfUID(uid));
            }

            return ids;
        }

        /// <summary>
        /// Same mapping as GetPointUIDs, applied to domains.
        /// </summary>
        public List<int> GetDomainUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int item in input)
                    output.Add(axDomains.get_UID(item));
            }
            return output;
        }

        /// <summary>
        /// Unresolved domain UIDs are left out, as for points.
        /// </summary>
        public List<int> GetDomainIDsFromUIDs(List<int> input)
        {
            List<int> ids = new List<int>();
            foreach (int uid in input)
            {
                if (axDomains.get_IndexOfUID(uid) > 0)
                    ids.Add(axDomains.get_IndexOfUID(uid));
            }

            return ids;
        }

        /// <summary>
        /// There is no matching UID getter for members here; this direction follows the same
        /// filtering as the others.
        /// </summary>
        public List<int> GetMemberIDsFromUIDs(List<int> input)
        {
            List<int> ids = new List<int>();
            foreach (int uid in input)
            {
                if (axMembers.get_IndexOfUID(uid) > 0)
                    ids.Add(axMembers.get_IndexOfUID(uid));
            }

            return ids;
        }

        #region Public Inherited Methods

        /// <summary>
        /// Errors are collected in errorList rather than raised; callers in this file pass null for
        /// the enum.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Returns whether a model is ready. On an API mismatch it stops before touching any
        /// application. Otherwise it binds the application, waits for it and loads or saves the
        /// model. The item lists are cleared when the application was just started, the application
        /// changed, or a file was loaded. The three flags are then reset so the next call clears
        /// only on a new change.
        /// </summary>
        public bool Initialize(Structs.AxisData settings, Structs.AxisAppData appDataInput)
        {
            if (CheckAPIVersion.ToCloseAtAPIMismatch())
            {
                loaded = false;
                AddError(null, "", "Registered type library is incompatible with AXISVM X8. Update to the latest version. See further information in the Rhino command history.", "");
                return loaded;
            }

            InitializeAxisVMApplication(appDataInput);
            CheckLoadingOfAxisVMApplication();
            LoadModel(settings);

            if (loaded)
            {
                if (axAppStarted || axAppChanged || loadedFromFile)
                    ClearItemLists();

                InitializeModelContents();

                // Model data is read back only when a file path was given.
                if (settings.filePath != null)
                    FillModelData();

                axAppStarted = false;
                axAppChanged = false;
                loadedFromFile = false;
            }

            return loaded;
        }

        /// <summary>
        /// With no usable application in the input, starts a new one that stays open after the last
        /// reference is released and marks it as owned and just started. Otherwise it adopts the
        /// given appData and sets axAppChanged when the application object or the model file path
        /// differs from the previous one, or when there was no previous one.
        /// </summary>
        private void InitializeAxisVMApplication(Structs.AxisAppData appDataInput)
        {
            if (appDataInput == null || appDataInput.axApp == null)
            {
                this.appData = new Structs.AxisAppData();
                this.appData.axApp = new AxisVM.AxisVMApplicationClass()
                {
                    CloseOnLastReleased = AxisVM.ELongBoolean.lbFalse,
                    AskCloseOnLastReleased = AxisVM.ELongBoolean.lbTrue
                };

                ownedAxApp = true;
                axAppStarted = true;
            }
            else
            {
                if (appData == null || !appData.axApp.Equals(appDataInput.axApp) || !appData.ModelFilePath.Equals(appDataInput.ModelFilePath))
                {
                    axAppChanged = true;
                }
                this.appData = appDataInput;
            }

            this.axApp = appData.axApp;
        }

        /// <summary>
        /// Polls every 100 ms with no time limit until the application reports it is loaded, then
        /// brings it to the front. The start call with its fixed argument is made only for an
        /// application this component started.
        /// </summary>
        private void CheckLoadingOfAxisVMApplication()
        {
            while (axApp.Loaded != AxisVM.ELongBoolean.lbTrue)
            {
                System.Threading.Thread.Sleep(100);
            }
            axApp.BringToFront();

            if (axAppStarted)
            {
                this.axApp.COMAxisVMStartFromGrasshopper(36941);
            }
        }

        /// <summary>
        /// Always works on the first model of the application. If the file exists and no appData
        /// was given, the file is loaded, with an offer to save unsaved changes first. If the file
        /// exists and appData was given, the user is asked whether to overwrite the file with the
        /// current model. If the file does not exist, a model is ensured and saved to the path when
        /// one is given. Each early return sets loaded to false; reaching the end sets it to true.
        /// </summary>
        private void LoadModel(Structs.AxisData settings)
        {
            string modelFilePath = settings.filePath;
            this.axModels = axApp.Models;
            this.axModel = axModels[1];

            if (System.IO.File.Exists(modelFilePath))
            {
                if (settings.appData == null)
                {
                    if (axModel.NeedsSaving == AxisVM.ELongBoolean.lbTrue)
                    {
                        // If no path is recorded, the current model's own file name is used for
                        // the save prompt.
                        string modelFilePathOld = (appData.ModelFilePath == null || appData.ModelFilePath == "") ? axModel.FileName : appData.ModelFilePath;

                        AxisVM.EMessageDialogButton userAsk = axApp.MessageDlg("Save file", ShortFilePathForDlgs(modelFilePathOld) +
                            "\nThe model file contains unsaved modifications.\nDo you want to save it before loading the other file?",
                            AxisVM.EMessageDialogType.mdlTypeWarning, AxisVM.Constants.I3MESSDLG_Yes | AxisVM.Constants.I3MESSDLG_No | AxisVM.Constants.I3MESSDLG_Cancel);

                        // Yes saves to the old path before loading, Cancel stops the load, and No
                        // discards the changes and continues to LoadFromFile.
                        if (userAsk == AxisVM.EMessageDialogButton.mdlButtonYes)
                        {
                            AxisVM.ELongBoolean fileSaved = axModel.SaveToFile(modelFilePathOld, AxisVM.ELongBoolean.lbTrue);
                            if (fileSaved == AxisVM.ELongBoolean.lbFalse)
                            {
                                AddError(null, "Save model", "Model could not be saved to " + modelFilePathOld + ".\n The file may already be open in another window and therefore read-only.", "");
                                loaded = false;
                                return;
                            }
                        }
                        else if (userAsk == AxisVM.EMessageDialogButton.mdlButtonCancel)
                        {
                            loaded = false;
                            return;
                        }
                    }

                    // On failure a Grasshopper warning is shown instead of an entry in errorList.
                    AxisVM.ELongBoolean fileLoaded = axModel.LoadFromFile(modelFilePath);

                    if (fileLoaded == AxisVM.ELongBoolean.lbFalse)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
                        loaded = false;
                        return;
                    }

                    //Model succesfully loaded from file
                    appData.ModelFilePath = modelFilePath;
                    loadedFromFile = true;
                }
                else
                {
                    // Only Yes and Cancel are offered; any other answer keeps the file and still
                    // ends with loaded set to true.
                    AxisVM.EMessageDialogButton userAsk = axApp.MessageDlg("Overwrite file", ShortFilePathForDlgs(modelFilePath) + "\nThe given file already exists. Do you want to overwrite it with the contents of the current model window?",
                        AxisVM.EMessageDialogType.mdlTypeWarning, AxisVM.Constants.I3MESSDLG_Yes | AxisVM.Constants.I3MESSDLG_Cancel);

                    if (userAsk == AxisVM.EMessageDialogButton.mdlButtonYes)
                    {
                        AxisVM.ELongBoolean fileSaved = axModel.SaveToFile(modelFilePath, AxisVM.ELongBoolean.lbTrue);
                        if (fileSaved == AxisVM.ELongBoolean.lbFalse)
                        {
                            AddError(null, "Save model", "Model could not be saved to " + modelFilePath + ".\n The file may already be open in another window and therefore read-only.", "");
                            loaded = false;
                            return;
                        }
                        else
                        {
                            // The path is recorded both in the referenced settings and in the
                            // component's own appData.
                            axisDataRef.appData.ModelFilePath = modelFilePath;
                            appData.ModelFilePath = modelFilePath;
                        }
                    }
                    else if (userAsk == AxisVM.EMessageDialogButton.mdlButtonCancel)
                    {
                        loaded = false;
                        return;
                    }
                }
            }
            else
            {
                // Reading Count is used as a probe. If it throws, a new model is created and the
                // item lists are cleared, because they no longer match it.
                try
                {
                    int count = axModels.Count;
                }
                catch (Exception)
                {
                    axModels.New();
                    ClearItemLists();
                }
                axModel = axModels[1];

                // A failed save only records an error; loaded still becomes true with the unsaved
                // model.
                if (modelFilePath != null && modelFilePath != "")
                {
                    AxisVM.ELongBoolean fileSaved = axModel.SaveToFile(modelFilePath, AxisVM.ELongBoolean.lbTrue);
                    if (fileSaved == AxisVM.ELongBoolean.lbFalse)
                    {
                        AddError(null, "Save model", "Model could not be saved to " + modelFilePath + ".\n The file may already be open in another window and therefore read-only.", "");
                    }
                    else
                    {
                        appData.ModelFilePath = modelFilePath;
                        if (settings.appData != null)
                        {
                            axisDataRef.appData.ModelFilePath = modelFilePath;
                        }

                    }
                }

                // With no path, the recorded path is kept when appData was supplied and cleared
                // otherwise.
                if (modelFilePath == null || modelFilePath == "")
                    appData.ModelFilePath = settings.appData != null ? appData.ModelFilePath : "";
            }

            loaded = true;
        }

        /// <summary>
        /// Empties the error list, every ID and UID list and every record of sent items together,
        /// so none of them refer to a model that is no longer bound.
        /// </summary>
        private void ClearItemLists()
        {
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
    }
}
