/*
 * Moves line, domain and release settings from Grasshopper-side structs into AxisVM attribute
 * records, converts between AxisVM indices and UIDs, and attaches to or starts AxisVM and opens or
 * saves its model. SetLineExtended fills a line's material, sections and geometry options, handing
 * releases to SetLineReleases and FillRelease and eccentricity to SetLineEccentricity and
 * FillEccReleaseData; SetLineGap and SetLineSpring fill gap and spring lines instead. Initialize
 * runs InitializeAxisVMApplication, CheckLoadingOfAxisVMApplication and LoadModel in that order.
 * These share the flags axAppStarted, axAppChanged, loadedFromFile and loaded, which decide
 * whether ClearItemLists empties the cached id, UID and sent lists. Problems are collected in
 * errorList through AddError rather than thrown.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using BoundingBox = Rhino.Geometry.BoundingBox;
using Point = System.Drawing.Point;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
		/// <summary>
		/// Gathers one point per outline segment of each usable domain, followed by one point per
		/// hole segment, into a single flat array and sets node coordinates in one bulk call. The
		/// points are passed next to ids in that order: domain by domain, outline first, then
		/// holes. For example, a closed outline of 4 lines with one hole of 3 segments adds 7
		/// points.
		/// </summary>
		public void DrawDomains_JP(List<AxisDomain> lista, Array ids)
        {
            List<AxisVM.RPoint3d> allPoints = new List<AxisVM.RPoint3d>();
            foreach (AxisDomain polyline in lista)
            {
                // Domains with an empty outline, or one Converter.IsClosedCurveList does not
                // accept as closed, add no points at all, so later domains' points move up in the
                // array.
                if (polyline.Value.polyline.Count == 0 || !Converter.IsClosedCurveList(polyline.Value.polyline))
                {
                    continue;
                }
                List<Point3d> points = new List<Point3d>();
                // Only start points are taken: in a closed chain each segment's end is another
                // segment's start, so start points alone give each vertex once.
                foreach (Curve curve in polyline.Value.polyline)
                {
                    points.Add(curve.PointAtStart);
                }
               
                // Holes are PolyCurves, so their vertices come from the start of each segment
                // rather than from a curve list.
                foreach (PolyCurve polycurve in polyline.Value.holes)
                {
                    for (int i = 0; i < polycurve.SegmentCount; i++)
                    {
                        points.Add(polycurve.SegmentCurve(i).PointAtStart);
                    }
                }

                // Converts to the COM point struct field by field; j tracks the array slot because
                // the loop walks a List.
                AxisVM.RPoint3d[] ptarray = new AxisVM.RPoint3d[points.Count];
                int j = 0;
                foreach (Point3d point in points)
                {
                    AxisVM.RPoint3d ap = default(AxisVM.RPoint3d);
                    ap.x = point.X;
                    ap.y = point.Y;
                    ap.z = point.Z;
                    ptarray[j] = ap;
                    j++;
                }
                allPoints.AddRange(ptarray);
            }
            // Written once after every domain is collected, so ids must line up with the whole
            // flattened array, not with one domain's points.
            axNodes.BulkSetNodeCoord(ids, allPoints.ToArray());
        }

        /// <summary>
        /// Fills attr for lines that carry a material and sections. The material and start section
        /// are generated only when the line has at least one AxisVM id and both are given. The end
        /// section is generated only when it differs from the start. Lines without a valid material
        /// and start section, other than cables, get an error and keep their attr fields unchanged.
        /// </summary>
        private void SetLineExtended(Structs.AxisLine lista_x, ref RLineAttr_V161 attr)
        {
            int crsIndex_start = -1;          //set these to -1 to avoid not assigned exception.
            int crsIndex_end = -1;            //if -1 is not overridden, invalid crs is reported when generating the line.
            int materialIndex = -1;

            if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
            {
                materialIndex = lista_x.material.GenMat(this);
                crsIndex_start = lista_x.crs_start.GenCrs(this);
            }
           
            if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null && !lista_x.crs_end.Equals(lista_x.crs_start))
                crsIndex_end = lista_x.crs_end.GenCrs(this);

            // Any index of 0 or less counts as missing, and each end borrows the other's. Example:
            // crs_start gives 5 and crs_end is null, so crsIndex_end stays -1 and becomes 5. If
            // crs_start is null but crs_end gives 7, the start becomes 7, but materialIndex is
            // still -1, so the error branch runs.
            if (crsIndex_start <= 0) crsIndex_start = crsIndex_end;
            if (crsIndex_end <= 0) crsIndex_end = crsIndex_start;

            // A cable needs no material or section, so only its type is set.
            if (lista_x.lineType.t == ELineType.LT_CABLE)
            {
                // Nothing else is written for a cable, so material, sections, releases and
                // eccentricity keep whatever attr already held.
                attr.LineType = ELineType.LT_CABLE;
            }
            else if (materialIndex > 0 && crsIndex_start > 0)
            {
                // Reached only when both the material index and the start section index are
                // positive.
                attr.LineType = lista_x.lineType.t;
                attr.MaterialIndex = materialIndex;
                attr.EndCrossSectionIndex = crsIndex_end;
                attr.StartCrossSectionIndex = crsIndex_start;
                // A missing local x orientation falls back to MLXO_LINE.
                attr.LocalXOrientation = lista_x.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t;
                // Releases are filled only on this path, so lines in the error branch never get
                // release records.
                SetLineReleases(lista_x, ref attr);
                // Beam7DOF is written for beams only; a null-free bool comparison maps true to
                // lbTrue and anything else to lbFalse.
                if (attr.LineType == ELineType.LT_BEAM)  attr.Beam7DOF = lista_x.beam7DOF == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                SetLineEccentricity(lista_x.eccentricity, ref attr);
                // The truss type is copied only when the line is a truss; other types keep the
                // previous TrussType.
                if (attr.LineType == ELineType.LT_TRUSS) attr.TrussType = lista_x.trussType.t; 
                attr.ContourColor = lista_x.contourcolor;
                attr.MaterialColor = lista_x.materialcolor;
                // Only the first AxisVM id of the domain is used; a domain with no ids leaves
                // Domain1 as it was.
                if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0)
                {
                    attr.Domain1 = lista_x.domain1.axisid_domain[0];
                }
                if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0)
                {
                    attr.Domain2 = lista_x.domain2.axisid_domain[0];
                }
                // -1 marks an unset service class, which is written as 2; any other value is
                // copied as is.
                if (lista_x.serviceClass == -1)
                {
                    attr.ServiceClass = 2;
                }
                else attr.ServiceClass = lista_x.serviceClass;
                // -1 marks an unset kdef, which is written as 0.8.
                if (lista_x.kdef == -1)
                {
                    attr.kdef = 0.8;
                }
                else attr.kdef = lista_x.kdef;
                attr.kx = lista_x.kx;
                // A reference with no positive AxisVM id is written as 0, so the line gets no
                // reference.
                if (lista_x.reference != null && lista_x.reference.axisid > 0)
                {
                    attr.Reference = lista_x.reference.axisid;
                }
                else attr.Reference = 0;
                attr.Resistance = lista_x.resistance;
            }
            else
            {
                // The error is recorded but LineType, material and sections are not touched, so
                // the caller's attr keeps its previous values.
                AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.");
            }
        }

        /// <summary>
        /// Both release records are replaced with new ones before filling, so no release values
        /// from an earlier use of attr remain.
        /// </summary>
        private void SetLineReleases(Structs.AxisLine lista_x, ref RLineAttr_V161 attr)
        {
            attr.StartRelease = new RReleases_V161();
            attr.EndRelease = new RReleases_V161();

            FillRelease(lista_x.start_release, ref attr.StartRelease, lista_x.beam7DOF);
            FillRelease(lista_x.end_release, ref attr.EndRelease, lista_x.beam7DOF);
        }

        /// <summary>
        /// For each DOF, a positive spring function id is checked against the DOF kind of its
        /// characteristic in axSpringParams. A mismatch is reported, but the id is still written.
        /// Ids of 0 or less skip the check and are written as 0, for example -1 becomes 0. The
        /// warping DOF ew is checked and written only when dof7 is true.
        /// </summary>
        private void FillRelease(Structs.AxReleases releases, ref RReleases_V161 release, bool dof7)
        {
            int x_id = releases.x.func.axisid;
            int y_id = releases.y.func.axisid;
            int z_id = releases.z.func.axisid;
            int xx_id = releases.xx.func.axisid;
            int yy_id = releases.yy.func.axisid;
            int zz_id = releases.zz.func.axisid;
            int ew_id = releases.ew.func.axisid;
            // axSpringParams is indexed directly by the AxisVM id, so the check relies on that id
            // already existing in the model.
            if (x_id > 0 && axSpringParams[x_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFTrans) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{x_id} is not translational " +
                    "but it is assigned to a translational DOF (X) of a beam end release. Use a translational characteristic instead.");
            if (y_id > 0 && axSpringParams[y_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFTrans) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{y_id} is not translational " +
                    "but it is assigned to a translational DOF (Y) of a beam end release. Use a translational characteristic instead.");
            if (z_id > 0 && axSpringParams[z_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFTrans) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{z_id} is not translational " +
                    "but it is assigned to a translational DOF (Z) of a beam end release. Use a translational characteristic instead.");
            // Rotational DOFs require the eSpringDOFRotDeg kind, not only any rotational kind.
            if (xx_id > 0 && axSpringParams[xx_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFRotDeg) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{xx_id} is not rotational " +
                    "but it is assigned to a rotational DOF (XX) of a beam end release. Use a rotational characteristic instead.");
            if (yy_id > 0 && axSpringParams[yy_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFRotDeg) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{yy_id} is not rotational " +
                    "but it is assigned to a rotational DOF (YY) of a beam end release. Use a rotational characteristic instead.");
            if (zz_id > 0 && axSpringParams[zz_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFRotDeg) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{zz_id} is not rotational " +
                    "but it is assigned to a rotational DOF (ZZ) of a beam end release. Use a rotational characteristic instead.");
            // In a 6-DOF line ew is ignored, so a wrong warping characteristic raises no error
            // there.
            if (ew_id > 0 && axSpringParams[ew_id].FullRec_V161.DOFType != ESpringParDOFType.eSpringDOFRotWarp && dof7) // t / r
                AddError(null, "Beam End Release", $"DOF mismatch: spring characteristics #{ew_id} is not warping characteristics " +
                    "but it is assigned to a warping DOF (e_w) of a beam end release. Use warping characteristic instead.");

            // Each ReleaseType is copied from the input even when FunctionId is written as 0.
            release.x = new RRelease_V161()
            {
                FunctionId = releases.x.func.axisid > 0 ? releases.x.func.axisid : 0,
                ReleaseType = releases.x.release.t,
            };
            release.y = new RRelease_V161()
            {
                FunctionId = releases.y.func.axisid > 0 ? releases.y.func.axisid : 0,
                ReleaseType = releases.y.release.t,
            };
            release.z = new RRelease_V161()
            {
                FunctionId = releases.z.func.axisid > 0 ? releases.z.func.axisid : 0,
                ReleaseType = releases.z.release.t,
            };
            release.xx = new RRelease_V161()
            {
                FunctionId = releases.xx.func.axisid > 0 ? releases.xx.func.axisid : 0,
                ReleaseType = releases.xx.release.t,
            };
            release.yy = new RRelease_V161()
            {
                FunctionId = releases.yy.func.axisid > 0 ? releases.yy.func.axisid : 0,
                ReleaseType = releases.yy.release.t,
            };
            release.zz = new RRelease_V161()
            {
                FunctionId = releases.zz.func.axisid > 0 ? releases.zz.func.axisid : 0,
                ReleaseType = releases.zz.release.t,
            };
            // Without 7 DOF, ew keeps the default from the new record made in SetLineReleases.
            if (dof7)
            {
                release.ew = new RRelease_V161()
                {
                    FunctionId = releases.ew.func.axisid > 0 ? releases.ew.func.axisid : 0,
                    ReleaseType = releases.ew.release.t,
                };
            }
        }
        
        /// <summary>
        /// A null eccentricity returns at once and leaves every eccentricity field of attr
        /// unchanged. Otherwise the types, alignment points, offsets, reference lines and releases
        /// are copied. A missing reference line is then reported when its eccentricity type is Ref.
        /// </summary>
        private void SetLineEccentricity(Structs.AxLineEccentricity ecc, ref RLineAttr_V161 attr)
        {
            if (ecc == null) return;
            attr.StartEccentricityType = ecc.startEccentricityType.t;
            attr.EndEccentricityType = ecc.endEccentricityType.t;
            attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
            attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
            attr.RibAutoEccentricityType = ecc.aeType.t;
            // The x component is always 0; only the y and z offsets of each end come from the
            // input.
            attr.StartEccentricity = new RPoint3d()
            {
                x = 0,
                y = ecc.startEccentricity_Y,
                z = ecc.startEccentricity_Z
            };
            attr.EndEccentricity = new RPoint3d()
            {
                x = 0,
                y = ecc.endEccentricity_Y,
                z = ecc.endEccentricity_Z
            };
            attr.EccGroupIndex = ecc.eccGroupIndex;
            // A reference line with no AxisVM id leaves StartRefLine as it was, and the Ref check
            // below then catches a value under 1.
            if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0)
            {
                attr.StartRefLine = ecc.startRefLine.axisid_line[0];
            }
            attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;
            if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0)
            {
                attr.EndRefLine = ecc.endRefLine.axisid_line[0];
            }
            attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;
            // The eccentricity release records are created new here, so FillEccReleaseData writes
            // into clean structs.
            attr.StartEccRelease = new REccReleases();
            FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
            attr.EndEccRelease = new REccReleases();
            FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
            // A Ref type needs a reference line already created in AxisVM (id 1 or more), which is
            // why lines referred to must come earlier in the input list.
            if (attr.StartEccentricityType == ELEEccType.EccentricityType_Ref && attr.StartRefLine < 1)
            {
                AddError(null, "Line Eccentricity", "Start ecc. type is Ref, but the given StartRefLine is not found in the model. " +
                    "Cross-check the order of AxLines in the input list. The referred lines/members must be sent before those refer to it.");
            }
            if (attr.EndEccentricityType == ELEEccType.EccentricityType_Ref && attr.EndRefLine < 1)
            {
                AddError(null, "Line Eccentricity", "End ecc. type is Ref, but the given EndRefLine is not found in the model. " +
                    "Cross-check the order of AxLines in the input list. The referred lines/members must be sent before those refer to it.");
            }
        }

        /// <summary>
        /// Copies the six release flags and the position type one to one.
        /// </summary>
        private void FillEccReleaseData(AxEccReleases ecc, ref REccReleases eccRelease)
        {
            eccRelease.x = ecc.x.t;
            eccRelease.y = ecc.y.t;
            eccRelease.z = ecc.z.t;
            eccRelease.xx = ecc.xx.t;
            eccRelease.yy = ecc.yy.t;
            eccRelease.zz = ecc.zz.t;
            eccRelease.PosType = ecc.posType.t;
            // Pos is written only when a position type is set; with RPT_Auto it keeps its default.
            if (eccRelease.PosType != EReleasePosType.RPT_Auto)
                eccRelease.Pos = ecc.pos;
        }

        /// <summary>
        /// Fills a gap line: type, orientation (defaulting to MLXO_LINE when missing), gap type,
        /// both stiffnesses and the initial opening. No material or section is set here.
        /// </summary>
        private void SetLineGap(Structs.AxisLine settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.LocalXOrientation = settings.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t;
            attr.GapType = settings.gapType.t;
            attr.ActiveStiffness = settings.activeStiffness;
            attr.InactiveStiffness = settings.inactiveStiffness;
            attr.InitialOpening = settings.initialOpening;
        }

        /// <summary>
        /// Reads the spring characteristics known through appData and matches the given ones with
        /// Equals. A match supplies its own axisid; without a match, the given object and its own
        /// axisid are used.
        /// </summary>
        private void SetLineSpring(Structs.AxisLine settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.SpringType = settings.springType.t;
            Structs.AxSpringCharacteristics sc_proto = new Structs.AxSpringCharacteristics();
            List<Structs.AxSpringCharacteristics> scc = sc_proto.GetAxItemList(appData);
           
            if (attr.SpringType == ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                // The fallback order is: the matching known characteristic, then the given
                // isolatorChar, then seismicIsolatorIndex only when isolatorChar is null.
                attr.SeismicIsolatorIndex = (scc.Find(x => x.Equals(settings.isolatorChar)) ?? settings.isolatorChar)?.axisid ?? settings.seismicIsolatorIndex;
                attr.IsolatorD2 = settings.isolatorD2;
            }
            else
            {
                // Direction springs get a fresh characteristics record, so DOFs with no
                // characteristic end up as 0 rather than keeping old ids.
                attr.SpringCharacteristics = new RSpringCharacteristics();
                Structs.XYZXXYYZZ_SC spch = settings.springCharacteristics;
                Structs.AxSpringCharacteristics sc_X = scc.Find(x => x.Equals(spch.scX)) ?? spch.scX;
                Structs.AxSpringCharacteristics sc_Y = scc.Find(x => x.Equals(spch.scY)) ?? spch.scY;
                Structs.AxSpringCharacteristics sc_Z = scc.Find(x => x.Equals(spch.scZ)) ?? spch.scZ;
                Structs.AxSpringCharacteristics sc_XX = scc.Find(x => x.Equals(spch.scXX)) ?? spch.scXX;
                Structs.AxSpringCharacteristics sc_YY = scc.Find(x => x.Equals(spch.scYY)) ?? spch.scYY;
                Structs.AxSpringCharacteristics sc_ZZ = scc.Find(x => x.Equals(spch.scZZ)) ?? spch.scZZ;

                // A characteristic not found keeps the id it is given; one without a positive axisid
                // is written as 0 (none) for that DOF.
                attr.SpringCharacteristics.x = sc_X != null && sc_X.axisid > 0 ? sc_X.axisid : 0;
                attr.SpringCharacteristics.y = sc_Y != null && sc_Y.axisid > 0 ? sc_Y.axisid : 0;
                attr.SpringCharacteristics.z = sc_Z != null && sc_Z.axisid > 0 ? sc_Z.axisid : 0;
                attr.SpringCharacteristics.xx = sc_XX != null && sc_XX.axisid > 0 ? sc_XX.axisid : 0;
                attr.SpringCharacteristics.yy = sc_YY != null && sc_YY.axisid > 0 ? sc_YY.axisid : 0;
                attr.SpringCharacteristics.zz = sc_ZZ != null && sc_ZZ.axisid > 0 ? sc_ZZ.axisid : 0;
            }
        }

        /// <summary>
        /// For each member, rebuilds the AxisVM index lists of points, lines, mesh surfaces,
        /// domains and members from the stored UIDs. UIDs that no longer map to a positive index
        /// are dropped. The members are changed in place, and the same list is returned.
        /// </summary>
        public List<AxisMember> UpdateIDs(List<AxisMember> source)
        {
            foreach (AxisMember axobj in source)
            {
                List<int> pointids = GetPointIDsFromUIDs(axobj.axisUID_point);
                List<int> lineids = GetLineIDsFromUIDs(axobj.axisUID_line);
                List<int> meshsurfaceids = GetMeshSurfaceIDsFromUIDs(axobj.axisUID_meshSurface);
                List<int> domainids = GetDomainIDsFromUIDs(axobj.axisUID_domain);
                List<int> memberids = GetMemberIDsFromUIDs(axobj.axisUID_member);
                // The old ids are cleared only after every new list is computed, and then
                // replaced, so stale ids do not pile up.
                axobj.ClearPointIDs();
                axobj.ClearLineIDs();
                axobj.ClearMeshSurfaceIDs();
                axobj.ClearDomainIDs();
                axobj.ClearMemberIDs();
                axobj.AddPointIDs(pointids.ToArray());
                axobj.AddLineIDs(lineids.ToArray());
                axobj.AddMeshSurfaceIDs(meshsurfaceids.ToArray());
                axobj.AddDomainIDs(domainids.ToArray());
                axobj.AddMemberIDs(memberids.ToArray());
            }
            return source;
        }

        /// <summary>
        /// Empties only the index lists and keeps the UIDs, so UpdateIDs can rebuild the indices
        /// later. The same list is returned.
        /// </summary>
        public List<AxisMember> ClearIDs(List<AxisMember> source)
        {
            foreach (AxisMember axobj in source)
            {
                axobj.ClearPointIDs();
                axobj.ClearLineIDs();
                axobj.ClearMeshSurfaceIDs();
                axobj.ClearDomainIDs();
                axobj.ClearMemberIDs();
            }
            return source;
        }

        /// <summary>
        /// Empties only the UID lists and leaves the index lists as they are.
        /// </summary>
        public List<AxisMember> ClearUIDs(List<AxisMember> source)
        {
            foreach (AxisMember axobj in source)
            {
                axobj.ClearPointUIDs();
                axobj.ClearLineUIDs();
                axobj.ClearMeshSurfaceUIDs();
                axobj.ClearDomainUIDs();
                axobj.ClearMemberUIDs();
            }
            return source;
        }

        /// <summary>
        /// Maps each AxisVM node index to its UID without filtering. A null input gives an empty
        /// list; each element must be an int for the foreach cast.
        /// </summary>
        public List<int> GetPointUIDs(Array input)
        {
            List<int> output= new List<int>();
            if (input != null)
            {
                foreach (int i in input)
                {
                    output.Add(axNodes.UID[i]); 
                }
            }
            return output;
        }

        /// <summary>
        /// Reverse lookup: only UIDs whose index is above 0 are kept, so UIDs unknown to the model
        /// disappear from the result.
        /// </summary>
        public List<int> GetPointIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();

            foreach (int i in input)
            {
                if (axNodes.IndexOfUID[i] > 0) output.Add(axNodes.IndexOfUID[i]);
            }
            return output;
        }

        /// <summary>
        /// Same index-to-UID mapping as for points, applied to lines.
        /// </summary>
        public List<int> GetLineUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int i in input)
                {
                    output.Add(axLines.UID[i]); 
                }
            }
            return output;
        }

        /// <summary>
        /// Line UIDs resolving to an index of 0 or less are skipped, so the result can be shorter
        /// than the input.
        /// </summary>
        public List<int> GetLineIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();

            foreach (int i in input)
            {
                if (axLines.IndexOfUID[i] > 0) output.Add(axLines.IndexOfUID[i]); 
            }
            return output;
        }

        /// <summary>
        /// Index-to-UID mapping for mesh surfaces; a null input yields an empty list.
        /// </summary>
        public List<int> GetMeshSurfaceUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int i in input)
                {
                    output.Add(axSurfaces.UID[i]);
                }
            }
            return output;
        }

        /// <summary>
        /// Mesh surface UIDs without a positive index are left out of the result.
        /// </summary>
        public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();

            foreach (int i in input)
            {
                if (axSurfaces.IndexOfUID[i] > 0) output.Add(axSurfaces.IndexOfUID[i]);
            }
            return output;
        }

        /// <summary>
        /// Index-to-UID mapping for domains.
        /// </summary>
        public List<int> GetDomainUIDs(Array input)
        {
            List<int> output = new List<int>();
            if (input != null)
            {
                foreach (int i in input)
                {
                    output.Add(axDomains.UID[i]);
                }
            }
            return output;
        }

        /// <summary>
        /// Domain UIDs without a positive index are left out of the result.
        /// </summary>
        public List<int> GetDomainIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();

            foreach (int i in input)
            {
                if (axDomains.IndexOfUID[i] > 0) output.Add(axDomains.IndexOfUID[i]);
            }
            return output;
        }
        
        /// <summary>
        /// Member UIDs are resolved through axMembers the same way; only positive indices are kept.
        /// </summary>
        public List<int> GetMemberIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();

            foreach (int i in input)
            {
                if (axMembers.IndexOfUID[i] > 0) output.Add(axMembers.IndexOfUID[i]);
            }
            return output;
        }

        /// <summary>
        /// Errors are collected in errorList instead of being thrown, so processing goes on after
        /// each one.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Returns whether a model is ready. The steps must run in order: the application must
        /// exist before it is polled, and it must be loaded before its models are read.
        /// </summary>
        public bool Initialize(Structs.AxisData settings, Structs.AxisAppData appDataInput)
        {
            // A type-library mismatch stops everything before any AxisVM application is started or
            // touched.
            if (CheckAPIVersion.ToCloseAtAPIMismatch())
            {
                loaded = false;
                AddError(null, "", "Registered type library is incompatible with AXISVM X8. Update to the latest version. See further information in the Rhino command history.");
                return loaded;
            }

            InitializeAxisVMApplication(appDataInput);

            CheckLoadingOfAxisVMApplication();

            LoadModel(settings);
            if (loaded)
            {
                // The cached lists are cleared only for a new or changed application, or after a
                // file load. Otherwise the lists from earlier runs are kept.
                if (axAppStarted || axAppChanged || loadedFromFile) ClearItemLists();
                InitializeModelContents();
                // FillModelData runs only when a file path was given, even an empty one.
                if (settings.filePath != null) FillModelData();
                // The flags are reset so the next run does not clear the caches again unless
                // something changes.
                axAppStarted = axAppChanged = loadedFromFile = false;
            }

            return loaded;
        }
        /// <summary>
        /// Without an application in the input, a new AxisVM instance is created that does not
        /// close when its last reference is released, and it is marked as owned and newly started.
        /// With one, the input is adopted, and axAppChanged is set when its application or model
        /// path differs from the current one.
        /// </summary>
        private void InitializeAxisVMApplication(Structs.AxisAppData appDataInput)
        {
            if (appDataInput == null || appDataInput.axApp == null)
            {
                appData = new Structs.AxisAppData
                {
                    axApp = new AxisVMApplicationClass()
                {
                    CloseOnLastReleased = ELongBoolean.lbFalse,
                    AskCloseOnLastReleased = ELongBoolean.lbTrue,
                }
                };
                ownedAxApp = true;
                axAppStarted = true;
            }
            else
            {
                if (!(appData != null && appData.axApp.Equals(appDataInput.axApp) && appData.ModelFilePath.Equals(appDataInput.ModelFilePath)))
                {
                    axAppChanged = true;
                }
                appData = appDataInput;
            }
            axApp = appData.axApp;
        }

        /// <summary>
        /// Blocks, polling every 100 ms, until AxisVM reports loaded. The start-up call is made
        /// only for an application this component started.
        /// </summary>
        private void CheckLoadingOfAxisVMApplication()
        {
            while (axApp.Loaded != ELongBoolean.lbTrue)
            {
                System.Threading.Thread.Sleep(100);
            }
            axApp.BringToFront();
            if (axAppStarted)
            {
                axApp.COMAxisVMStartFromGrasshopper(36941);
            }
        }

        /// <summary>
        /// Always works on the first model (COM index 1). For an existing file, a null
        /// settings.appData means the file is loaded into the window, first offering to save
        /// unsaved changes. Otherwise the file is overwritten with the window's contents after
        /// confirmation. For a missing file, a model is ensured and saved to the path when one is
        /// given. Any early return leaves loaded false.
        /// </summary>
        private void LoadModel(Structs.AxisData settings)
        {
            string filePath = settings.filePath;
            axModels = axApp.Models;
            axModel = axModels[1];
            if (System.IO.File.Exists(filePath))
            {
                if (settings.appData == null) //the file in the gui should be loaded
                {
                    if (axModel.NeedsSaving == ELongBoolean.lbTrue)
                    {
                        // If no path is stored, the model's own FileName is used as the save
                        // target.
                        string prev_path_filename = (appData.ModelFilePath == null || appData.ModelFilePath == "") ?
                        axModel.FileName : appData.ModelFilePath;

                        EMessageDialogButton button = axApp.MessageDlg("Save file",
                                    $"{ShortFilePathForDlgs(prev_path_filename)}\nThe model file contains unsaved modifications.\nDo you want to save it before loading the other file?", EMessageDialogType.mdlTypeWarning,
                                    (uint)EMessageDialogButton.mdlButtonYes | (uint)EMessageDialogButton.mdlButtonNo | (uint)EMessageDialogButton.mdlButtonCancel);
                        // No continues to the load without saving, while Cancel stops without
                        // loading.
                        if (button == EMessageDialogButton.mdlButtonYes)
                        {
                            ELongBoolean endsave = axModel.SaveToFile(prev_path_filename, ELongBoolean.lbTrue);
                            if (endsave == ELongBoolean.lbFalse)
                            {
                                AddError(null, "Save model", "Model could not be saved to " + prev_path_filename + ".\n The file may already be open in another window and therefore read-only.");
                                loaded = false;
                                return;
                            }
                        }
                        else if (button == EMessageDialogButton.mdlButtonCancel)
                        {
                            loaded = false;
                            return;
                        }
                    }
                    // A failed load is a Grasshopper warning, not an errorList entry.
                    ELongBoolean endload = axModel.LoadFromFile(filePath);
                    if (endload == ELongBoolean.lbFalse)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
                        loaded = false;
                        return;
                    }
                    appData.ModelFilePath = filePath;
                    loadedFromFile = true;
                }
                else //the file in the playwindow should be overwritten.
                {
                    //to simplify the logic, this always asks for confirmation

                    EMessageDialogButton button = axApp.MessageDlg("Overwrite file",
                                    $"{ShortFilePathForDlgs(filePath)}\n" +
                                    "The given file already exists. Do you want to overwrite it with the contents of the current model window?",
                                    EMessageDialogType.mdlTypeWarning,
                                    (uint)EMessageDialogButton.mdlButtonYes | (uint)EMessageDialogButton.mdlButtonCancel);
                    // Only Yes and Cancel are offered, so the file is either saved over or the run
                    // stops.
                    if (button == EMessageDialogButton.mdlButtonYes)
                    {
                        ELongBoolean endsave = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                        if (endsave == ELongBoolean.lbFalse)
                        {
                            AddError(null, "Save model", "Model could not be saved to " + filePath + ".\n The file may already be open in another window and therefore read-only.");
                            loaded = false;
                            return;
                        }
                        // The path is also written to the component's own data so later runs see
                        // the file as associated.
                        axisDataRef.appData.ModelFilePath = filePath;
                        appData.ModelFilePath = filePath;
                    }
                    else if (button == EMessageDialogButton.mdlButtonCancel)
                    {
                        loaded = false;
                        return;
                    }
                }
            }
            else
            {
                // Reading Count probes whether the models collection is usable. If it throws, a
                // new model is made and the caches are cleared, since they refer to the old model.
                try
                {
                    int test = axModels.Count;
                }
                catch (Exception)
                {
                    axModels.New(); //need to create a model before saving
                    ClearItemLists(); //new model --> renewing proxies
                };
                axModel = axModels[1];

                //this is always the case if the file is new
                if (filePath != null && filePath != "")
                {
                    ELongBoolean endsave = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                    if (endsave == ELongBoolean.lbFalse)
                    {
                        AddError(null, "Save model", "Model could not be saved to " + filePath + ".\n The file may already be open in another window and therefore read-only.");
                    }
                    else
                    {
                        appData.ModelFilePath = filePath;
                        //Also saving the filepath to the axisappdata of the component's owndata, if this is the associated file
                        if (settings.appData != null)
                        {
                            axisDataRef.appData.ModelFilePath = filePath;
                        }
                    }
                }
                // With no path, the stored path is kept only when settings carry appData;
                // otherwise it is reset to empty.
                if (filePath == null || filePath == "")
                    appData.ModelFilePath = ((settings != null && settings.appData != null) ? appData.ModelFilePath : "");
            }

            // Reached only when no branch returned early, including when saving a new file failed.
            loaded = true;
        }

        /// <summary>
        /// Empties the errors, the cached AxisVM ids and UIDs, and every list of items already
        /// sent. After this, the next run treats the model as holding none of this component's
        /// items.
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
    }
}
