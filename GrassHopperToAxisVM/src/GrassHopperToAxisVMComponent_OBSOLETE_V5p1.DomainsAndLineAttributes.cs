/*
 * Sends domain (surface) definitions into an AxisVM model and fills AxisVM line attribute records
 * from line definitions. DrawDomains takes each domain through nodes (axNodes.BulkAdd), then
 * closing edge lines (axLines.BulkAdd), then the domain itself (axDomains.Add) and its holes. It
 * then stores the returned IDs and UIDs on the member, clones it into the result list and applies
 * any variable thickness, type-specific or eccentricity settings. The line helpers write into one
 * RLineAttr_V161 passed by ref, and SetLineExtended calls SetLineReleases and SetLineEccentricity
 * itself. UpdateIDs and ClearIDs rebuild or empty the numeric ID lists kept on members, and each
 * failed AxisVM call is reported through AddError without stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Canvas;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using Grasshopper;
using Grasshopper.Kernel.Data;
using GH_IO.Types;

// THIS IS THE VERSION FOR AXISVM V5.1 (2024-10-20)
namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        /// <summary>
        /// Returns one clone per domain that got past the null and closed-outline checks, taken
        /// after its node, line and domain IDs were recorded; skipped domains add nothing, so the
        /// result can be shorter than the input.
        /// </summary>
        public List<AxisMember> DrawDomains(List<AxisDomain_OBSOLETE_V5p0> lista)
        {
            List<AxisMember> memberlist = new List<AxisMember>();

            foreach (AxisDomain_OBSOLETE_V5p0 _lista in lista)
            {
                // Null entries are skipped before any AxisVM call is made for them.
                if (_lista is null) continue;

                // Material, thickness and surface type are gathered first but only reach AxisVM
                // through axDomains.Add further down.
                RSurfaceAttr attr = new RSurfaceAttr();

                // A missing material, or one with no design code, falls back to
                // Material_OBSOLETE_V5p0.Default, so GenMat is always called and the domain always
                // gets some material id.
                if (_lista.Value.material != null && _lista.Value.material.designCode != "")
                    attr.MaterialId = GenMat(_lista.Value.material);
                else attr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);
                // A zero first thickness counts as unset and takes the first thickness of
                // AxDomainThickness.Default instead.
                if (_lista.Value.thickness.thicknesses.x != 0) attr.Thickness = _lista.Value.thickness.thicknesses.x;
                else attr.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;
                attr.SurfaceType = _lista.Value.surfaceType.t;

                // Open or missing outlines are skipped, so they produce no nodes, lines or domain
                // and no entry in the returned list.
                if (_lista.Value.polyline == null) continue;
                if (!_lista.Value.polyline.IsClosed) continue;

                List<Point3d> pts = _lista.Value.polyline.ToList();

                // A closed Rhino polyline repeats its first point at the end, so the last point is
                // dropped to avoid a duplicate node; a square given as 5 points becomes 4 nodes.
                pts.RemoveAt(pts.Count - 1);
                RPoint3d[] arr_pts = new RPoint3d[pts.Count];
                int ii = 0;
                foreach (Point3d pt in pts)
                {
                    RPoint3d tmppnt = new RPoint3d()
                    {
                        x = pt.X,
                        y = pt.Y,
                        z = pt.Z
                    };
                    arr_pts[ii] = tmppnt;
                    ii++;
                }

                Array pt_id = null;
                // All corner nodes are sent in one bulk call, and pt_id receives the ids AxisVM
                // assigned to them.
                int num = axNodes.BulkAdd(arr_pts, ref pt_id);
                // A non-positive count is cast to EGeneralError and reported, but the domain is
                // still processed with whatever pt_id holds.
                if (num <= 0)
                    AddError((EGeneralError)num, "Domain", "Points of Domain(s) have not been sent.", "");

                // The point ID and UID lists are cleared first, so the outline's nodes replace
                // anything left from an earlier run.
                _lista.Value.ClearPointIDs();
                _lista.Value.AddPointIDs(pt_id);
                _lista.Value.ClearPointUIDs();
                _lista.Value.AddPointUIDs(GetPointUIDs(pt_id));

                // The loop below treats pointIDs as ordered like the polyline corners, so
                // neighbouring entries are neighbouring corners.
                int[] pointIDs = Converter.ToArray(pt_id);

                List<RLineData> li = new List<RLineData>();

                // Builds one straight edge per corner, and the last edge wraps back to the first
                // node to close the loop; with 4 nodes a,b,c,d the edges are a-b, b-c, c-d and
                // d-a.
                for (int i = 0; i < pointIDs.Length; i++)
                {
                    RLineData linedat = new RLineData();
                    linedat.GeomType = ELineGeomType.lgtStraightLine;
                    if (i < pointIDs.Length - 1)
                    {
                        linedat.NodeId1 = pointIDs[i];
                        linedat.NodeId2 = pointIDs[i + 1];
                    }
                    else
                    {
                        linedat.NodeId1 = pointIDs[i];
                        linedat.NodeId2 = pointIDs[0];
                    }

                    li.Add(linedat);
                }

                int ii_ = 0;
                // axLines.BulkAdd takes an array, so the edge list is copied into one of the same
                // length.
                RLineData[] arr_pts_ = new RLineData[li.Count];
                foreach (RLineData lin in li)
                {
                    arr_pts_[ii_] = lin;
                    ii_++;
                }

                Array lin_id = null;
                // lin_id receives the AxisVM ids of the new edges, and that same array is what
                // defines the domain outline in axDomains.Add.
                int num_ = axLines.BulkAdd(arr_pts_, ref lin_id);
                if (num_ <= 0)
                    AddError(Converter.GetErrorEnumMember<ELineError>(num_), "Domain",
                        "Lines of Domain(s) have not been sent.", "");

                // As with points, the line lists are cleared before the outline edges are stored,
                // and hole edges are appended to them later.
                _lista.Value.ClearLineIDs();
                _lista.Value.AddLineIDs(lin_id);
                _lista.Value.ClearLineUIDs();
                _lista.Value.AddLineUIDs(GetLineUIDs(lin_id));

                // num__ is the new domain's index; every later call on this domain (colours,
                // holes, thickness, type parameters, eccentricity) addresses it through this
                // value.
                int num__ = axDomains.Add(lin_id, ref attr);

                if (num__ <= 0)
                    AddError(Converter.GetErrorEnumMember<EDomainsError>(num__), "Domain",
                        "Domain(s) have not been sent.", "");
                else
                {
                    // Colours can only be set on a domain that exists, so they are applied only on
                    // a successful add.
                    axDomains[num__].MaterialColour = _lista.Value.materialColor;
                    axDomains[num__].ContourColour = _lista.Value.contourColor;
                }

                // Each hole goes through the same node, edge and line steps as the outline and is
                // then attached to the domain with AddHole.
                foreach (Polyline pl_loop in _lista.Value.holes)
                {
                    // Open hole polylines are skipped without reporting anything.
                    if (!pl_loop.IsClosed) continue;

                    List<Point3d> pts_loop = pl_loop.ToList();

                    // The duplicated closing point is dropped here as well, so a triangular hole
                    // given as 4 points becomes 3 nodes.
                    pts_loop.RemoveAt(pts_loop.Count - 1);
                    RPoint3d[] arr_pts_loop = new RPoint3d[pts_loop.Count];
                    int n_loop = 0;
                    foreach (Point3d pt in pts_loop)
                    {
                        RPoint3d tmppnt = new RPoint3d()
                        {
                            x = pt.X,
                            y = pt.Y,
                            z = pt.Z
                        };
                        arr_pts_loop[n_loop] = tmppnt;
                        n_loop++;
                    }

                    Array pt_id_loop = null;
                    int num_loop = axNodes.BulkAdd(arr_pts_loop, ref pt_id_loop);
                    if (num_loop <= 0)
                        AddError((EGeneralError)num_loop, "Domain", "Points of Domain hole(s) have not been sent.", "");

                    // Hole node ids are appended without clearing, so the member's point list ends
                    // up holding the outline nodes followed by every hole's nodes.
                    _lista.Value.AddPointIDs(pt_id_loop);
                    _lista.Value.AddPointUIDs(GetPointUIDs(pt_id_loop));

                    int[] pointIDs_loop = Converter.ToArray(pt_id_loop);

                    List<RLineData> li_loop = new List<RLineData>();

                    for (int i = 0; i < pointIDs_loop.Length; i++)
                    {
                        RLineData linedat = new RLineData();
                        linedat.GeomType = ELineGeomType.lgtStraightLine;
                        if (i < pointIDs_loop.Length - 1)
                        {
                            linedat.NodeId1 = pointIDs_loop[i];
                            linedat.NodeId2 = pointIDs_loop[i + 1];
                        }
                        else
                        {
                            linedat.NodeId1 = pointIDs_loop[i];
                            linedat.NodeId2 = pointIDs_loop[0];
                        }

                        li_loop.Add(linedat);
                    }

                    // The counter declared for the outline edges is reset and reused to fill this
                    // hole's edge array.
                    ii_ = 0;
                    RLineData[] arr_pts_loop_ = new RLineData[li_loop.Count];
                    foreach (RLineData lin in li_loop)
                    {
                        arr_pts_loop_[ii_] = lin;
                        ii_++;
                    }

                    Array lin_id_loop = null;
                    int num_loop_ = axLines.BulkAdd(arr_pts_loop_, ref lin_id_loop);
                    if (num_loop_ <= 0)
                        AddError(Converter.GetErrorEnumMember<ELineError>(num_loop_), "Domain",
                            "Lines of Domain hole(s) have not been sent.", "");

                    // Hole edge ids are appended after the outline edge ids in the member's line
                    // lists.
                    _lista.Value.AddLineIDs(lin_id_loop);
                    _lista.Value.AddLineUIDs(GetLineUIDs(lin_id_loop));

                    // AddHole receives only this hole's edge ids, and the hole attaches to the
                    // domain created above.
                    int num_loop__ = axDomains[num__].AddHole(lin_id_loop);

                    if (num_loop__ <= 0)
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(num_loop__), "Domain",
                            "Domain hole(s) have not been sent.", "");
                }

                // The domain list is replaced with the single new index num__, so the member
                // records exactly one domain id.
                int[] id_1 = new int[] { num__ };
                _lista.Value.ClearDomainIDs();
                _lista.Value.AddDomainIDs(id_1);
                _lista.Value.ClearDomainUIDs();
                _lista.Value.AddDomainUIDs(GetDomainUIDs(id_1));

                // The clone is taken after every node, line and domain id has been recorded, so
                // the returned member carries them even if a later parameter call fails.
                memberlist.Add(_lista.Value.Clone());

                // Variable thickness is sent only for non-constant types; the constant case was
                // already covered by attr.Thickness.
                if (_lista.Value.thickness != null && _lista.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant)
                {
                    Structs.AxDomainThickness thick = _lista.Value.thickness;
                    RDomainVariableThickness ax_thick = new RDomainVariableThickness()
                    {
                        VariableThicknessType = thick.type.t,
                        t1 = thick.thicknesses.x,
                        t2 = thick.thicknesses.y,
                        P1 = new RPoint3d()
                        {
                            x = thick.P1.X,
                            y = thick.P1.Y,
                            z = thick.P1.Z
                        },
                        P2 = new RPoint3d()
                        {
                            x = thick.P2.X,
                            y = thick.P2.Y,
                            z = thick.P2.Z
                        }
                    };
                    // Only the two-way type uses a third thickness and reference point; other
                    // variable types send t1/t2 with P1/P2 only.
                    if (ax_thick.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                    {
                        ax_thick.t3 = thick.thicknesses.z;
                        ax_thick.P3.x = thick.P3.X;
                        ax_thick.P3.y = thick.P3.Y;
                        ax_thick.P3.z = thick.P3.Z;
                    }

                    // The thickness is applied to the domain index returned by axDomains.Add.
                    int result = axDomains.SetVariableThickness(num__, ref ax_thick);
                    if (result <= 0)
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(result), "Domain",
                            "Domain variable thickness have not been set.", "");
                }
                
                // Ribbed domains get rib parameters for both local directions and one shared
                // origin point.
                if (_lista.Value.TYPE == DomainType.RIBBED) {
                    RPoint3d origin = new RPoint3d() {
                        x = _lista.Value.p1_origin_ref.X,
                        y = _lista.Value.p1_origin_ref.Y,
                        z = _lista.Value.p1_origin_ref.Z
                    };
                    // xParams and yParams have the same layout: auto eccentricity type, d, exc, h
                    // and w for one direction each.
                    RRibbedDomainParameters xParams = new RRibbedDomainParameters {
                        AutoExcentricityType = _lista.Value.aetypeX.t,
                        d = _lista.Value.xd,
                        exc = _lista.Value.xConstEcc,
                        h = _lista.Value.xh,
                        w = _lista.Value.xw
                    };
                    RRibbedDomainParameters yParams = new RRibbedDomainParameters {
                        AutoExcentricityType = _lista.Value.aetypeY.t,
                        d = _lista.Value.yd,
                        exc = _lista.Value.yConstEcc,
                        h = _lista.Value.yh,
                        w = _lista.Value.yw
                    };

                    int result = axDomains.SetRibbedDomainParameters(num__, ref origin, ref xParams, ref yParams);
                    int rr = -1;
                    // A call can return a positive value and still leave the domain non-ribbed, so
                    // the IsRibbed flag is checked as well before it counts as success.
                    if (result <= 0 || axDomains.IsRibbed[num__] == ELongBoolean.lbFalse) {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(result), "Domain",
                            "Ribbed Domain parameters have not been set.", "");
                    } else {
                        // The actual-ribs flag is sent only after the ribbed parameters were
                        // accepted.
                        rr = axDomains.SetRibbedDomainActual(num__, _lista.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        if (rr <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(result), "Domain",
                                "Ribbed Domain actual ribs have not been set.", "");
                    }
                }
                // Composite rib settings are built in one record, and rib material and
                // cross-section are added to it only when given.
                if (_lista.Value.TYPE == DomainType.COMPOSITE) {
                    RDomainCompositeRib attr_cop = new RDomainCompositeRib() {
                        d = _lista.Value.d_DIST,
                        Direction = _lista.Value.dir.t,
                        EccType = _lista.Value.ribEccType.t,
                        Eccentricity = _lista.Value.ribConstEcc,
                        ActualRibs = _lista.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        HasCustomShear = _lista.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        CustomShear = _lista.Value.customShear,
                        Origin = new RPoint3d() {
                            x = _lista.Value.p1_origin_ref.X,
                            y = _lista.Value.p1_origin_ref.Y,
                            z = _lista.Value.p1_origin_ref.Z
                        }
                    };

                    // Without a rib material that has a design code, RibMaterial is left at the
                    // record's default value.
                    if (_lista.Value.ribMaterial != null && _lista.Value.ribMaterial.designCode != "") attr_cop.RibMaterial = GenMat(_lista.Value.ribMaterial);
                    // GenCrs is called only for a rib section that has a non-empty name, and a
                    // non-positive result is reported with no error code.
                    if (_lista.Value.ribCRS != null && _lista.Value.ribCRS.csName != "" && _lista.Value.ribCRS.csName != null)
                    { 
                        int dom = attr_cop.CrossSection = GenCrs(_lista.Value.ribCRS);
                        if (dom <= 0) AddError(null, "Domain", "Composite Rib cross-section have not been created.", "");
                    }

                    // The domain is addressed through the first entry of axisid_domain, the list
                    // refilled from id_1 above, and success needs both a positive return and the
                    // IsCompositeRib flag.
                    int crs = axDomains.SetCompositeRibParameters(_lista.Value.axisid_domain[0], ref attr_cop);
                    if (crs <= 0 || axDomains.IsCompositeRib[num__] == ELongBoolean.lbFalse)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domain",
                        "Composite Rib Domain parameters have not been set.", "");
                    }

                }
                // Hollow core slabs send width, spacing, direction, hole diameter, height, hole
                // type and origin in one record.
                if (_lista.Value.TYPE == DomainType.HOLLOW) {
                    RDomainHollowCore attr_hollow = new RDomainHollowCore() {
                        b = _lista.Value.b_width,
                        d = _lista.Value.d_DIST,
                        Direction = _lista.Value.dir.t,
                        fi = _lista.Value.Fi_diameter,
                        h = _lista.Value.h_height,
                        HoleType = _lista.Value.holeType.t,
                        Origin = new RPoint3d() {
                            x = _lista.Value.p1_origin_ref.X,
                            y = _lista.Value.p1_origin_ref.Y,
                            z = _lista.Value.p1_origin_ref.Z
                        }
                    };

                    // Success needs both a positive return and the IsHollowCore flag on num__.
                    int crs = axDomains.SetHollowCoreParameters(_lista.Value.axisid_domain[0], ref attr_hollow);
                    if (crs <= 0 || axDomains.IsHollowCore[num__] == ELongBoolean.lbFalse)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domain",
                        "Hollow Core Domain parameters have not been set.", "");
                    }
                }
                // XLAM panels map the k_fin and k_sys booleans to ELongBoolean and send k_def,
                // service class, top layer direction and the XLAM index.
                if (_lista.Value.TYPE == DomainType.XLAM) {
                    RXLAMParams att = new RXLAMParams {
                        k_def = _lista.Value.k_def,
                        k_fin = _lista.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        k_sys = _lista.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        ServiceClass = _lista.Value.serviceClass.t,
                        TopLayerDirection = _lista.Value.topLayDir.t,
                        XLAMindex = _lista.Value.index_xlam
                    };

                    // Success needs both a positive return and the IsXLAM flag on num__.
                    int crs = axDomains.SetXLAMParameters_V161(_lista.Value.axisid_domain[0], ref att);
                    if (crs <= 0 || axDomains.IsXLAM[num__] == ELongBoolean.lbFalse)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domain",
                        "XLAM Domain parameters have not been set.", "");
                    }
                }
                // Custom stiffness is sent only when all four matrices A, B, D and S are present;
                // with any one of them null the domain keeps no custom matrix and nothing is
                // reported.
                if (_lista.Value.TYPE == DomainType.CUSTOM && _lista.Value.A != null && _lista.Value.B != null && _lista.Value.S != null && _lista.Value.D != null) {
                    // Each matrix is copied row by row, so eRC takes element [R-1, C-1]; for
                    // example e23 comes from A[1,2].
                    RMatrix3x3 A = new RMatrix3x3() {
                        e11 = _lista.Value.A[0,0],
                        e12 = _lista.Value.A[0,1],
                        e13 = _lista.Value.A[0,2],
                        e21 = _lista.Value.A[1,0],
                        e22 = _lista.Value.A[1,1],
                        e23 = _lista.Value.A[1,2],
                        e31 = _lista.Value.A[2,0],
                        e32 = _lista.Value.A[2,1],
                        e33 = _lista.Value.A[2,2],
                    };
                    RMatrix3x3 B = new RMatrix3x3() {
                        e11 = _lista.Value.B[0,0],
                        e12 = _lista.Value.B[0,1],
                        e13 = _lista.Value.B[0,2],
                        e21 = _lista.Value.B[1,0],
                        e22 = _lista.Value.B[1,1],
                        e23 = _lista.Value.B[1,2],
                        e31 = _lista.Value.B[2,0],
                        e32 = _lista.Value.B[2,1],
                        e33 = _lista.Value.B[2,2],
                    };
                    RMatrix3x3 D = new RMatrix3x3() {
                        e11 = _lista.Value.D[0,0],
                        e12 = _lista.Value.D[0,1],
                        e13 = _lista.Value.D[0,2],
                        e21 = _lista.Value.D[1,0],
                        e22 = _lista.Value.D[1,1],
                        e23 = _lista.Value.D[1,2],
                        e31 = _lista.Value.D[2,0],
                        e32 = _lista.Value.D[2,1],
                        e33 = _lista.Value.D[2,2],
                    };
                    // S is the only 2x2 matrix, and it is copied with the same row-by-row rule.
                    RMatrix2x2 S = new RMatrix2x2() {
                        e11 = _lista.Value.S[0,0],
                        e12 = _lista.Value.S[0,1],
                        e21 = _lista.Value.S[1,0],
                        e22 = _lista.Value.S[1,1],
                    };

                    // Only the return value is checked here, because no custom-stiffness flag is
                    // queried.
                    int crs = axDomains.SetCustomStiffnessMatrix(_lista.Value.axisid_domain[0], ref A, ref B, ref D, ref S);
                    if (crs <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domain",
                        "Custom Stiffness Domain parameters have not been set.", "");
                    }
                }
                // Trapezoidal decks carry their profile geometry, direction and origin in one
                // record; infill and plate materials are optional.
                if (_lista.Value.TYPE == DomainType.TRAPEZOID) {
                    RDomainTrapezoidal att = new RDomainTrapezoidal() {
                        b = _lista.Value.trap_b,
                        d = _lista.Value.trap_d,
                        Direction = _lista.Value.dir.t,
                        Eta = _lista.Value.trap_eta,
                        h = _lista.Value.trap_h,
                        P = _lista.Value.trap_p,
                        t = _lista.Value.trap_t,
                        V = _lista.Value.trap_v,
                        w = _lista.Value.trap_w,
                        Origin = new RPoint3d() {
                            x = _lista.Value.p1_origin_ref.X,
                            y = _lista.Value.p1_origin_ref.Y,
                            z = _lista.Value.p1_origin_ref.Z
                        }
                    };
                    // The infill material is skipped when it equals
                    // Material_OBSOLETE_V5p0.Default, so the default material is never sent as
                    // infill.
                    if (_lista.Value.infillMaterial != null && _lista.Value.infillMaterial.designCode != "" && !_lista.Value.infillMaterial.Equals(Structs.Material_OBSOLETE_V5p0.Default))
                        att.InfillMaterial = GenMat(_lista.Value.infillMaterial);
                    // The plate material only needs a design code and has no default check.
                    if (_lista.Value.plateMaterial != null && _lista.Value.plateMaterial.designCode != "")
                        att.PlateMaterial = GenMat(_lista.Value.plateMaterial);
                    
                    // Success needs both a positive return and the IsTrapezoidal flag on num__.
                    int crs = axDomains.SetTrapezoidalParameters(num__, ref att);
                    if (crs <= 0 || axDomains.IsTrapezoidal[num__] == ELongBoolean.lbFalse)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domains",
                        "Trapezoidal Domain parameters have not been set.", "");
                    }
                }
                // An eccentricity is applied only when its type is not DET_NotDefined; it takes
                // three offsets and three reference points.
                if (_lista.Value.eccentricity != null && _lista.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined) {
                    RDomainExcentricity att = new RDomainExcentricity() {
                        exc1 = _lista.Value.eccentricity.eccentricities.x,
                        exc2 = _lista.Value.eccentricity.eccentricities.y,
                        exc3 = _lista.Value.eccentricity.eccentricities.z,
                        ExcentricityType = _lista.Value.eccentricity.type.t,
                        GroupID = _lista.Value.eccentricity.groupID,
                        P1 = new RPoint3d() {
                            x = _lista.Value.eccentricity.P1.X,
                            y = _lista.Value.eccentricity.P1.Y,
                            z = _lista.Value.eccentricity.P1.Z
                        },
                        P2 = new RPoint3d() {
                            x = _lista.Value.eccentricity.P2.X,
                            y = _lista.Value.eccentricity.P2.Y,
                            z = _lista.Value.eccentricity.P2.Z
                        },
                        P3 = new RPoint3d() {
                            x = _lista.Value.eccentricity.P3.X,
                            y = _lista.Value.eccentricity.P3.Y,
                            z = _lista.Value.eccentricity.P3.Z
                        }
                    };

                    // A new eccentricity group is created before the eccentricity is set, and a
                    // failure here is reported without stopping SetExcentricity.
                    int idd = axDomains.CreateNewExcentricityGroup();
                    if (idd <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(idd), "Domain", "Domain Eccentricity Group(s) have not been created.", "");

                    int crs = axDomains.SetExcentricity(num__, ref att);
                    // Success needs both a positive return and the IsExcentic flag on num__.
                    if (crs <= 0 || axDomains.IsExcentic[num__] == ELongBoolean.lbFalse)
                    {
                        AddError(Converter.GetErrorEnumMember<EDomainsError>(crs), "Domain",
                        "Domain Eccentricities have not been set.", "");
                    }
                }
            }
            return memberlist;
        }

        /// <summary>
        /// Fills the structural part of a line attribute: type, material, start and end sections,
        /// orientation, releases, eccentricity, colours, adjacent domains and timber factors. It
        /// writes nothing if no material and start section could be created.
        /// </summary>
        private void SetLineExtended(Structs.AxisLine_OBSOLETE_V5p0 lista_x, ref RLineAttr_V161 attr)
        {
            int material = -1;
            int crosS_TART = -1;
            int crosS_END = -1;

            // Material and start section are generated only for a line that already has an AxisVM
            // id and has both a material and a start cross-section.
            if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
            {
                material = GenMat(lista_x.material);
                crosS_TART = GenCrs(lista_x.crs_start);
            }

            // An end section equal to the start section is not generated again; it stays -1 and
            // takes the start id below.
            if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null && !lista_x.crs_end.Equals(lista_x.crs_start))
                crosS_END = GenCrs(lista_x.crs_end);

            // Each section falls back to the other, so a beam with only one usable section gets
            // the same index at both ends; with start 5 and end -1 both become 5.
            if (crosS_TART <= 0) crosS_TART = crosS_END;
            if (crosS_END <= 0) crosS_END = crosS_TART;

            // The material and start section must both be valid, otherwise only an error is
            // reported and attr is left as it was.
            if (material > 0 && crosS_TART > 0)
            {
                attr.LineType = lista_x.lineType.t;
                attr.MaterialIndex = material;
                attr.EndCrossSectionIndex = crosS_END;
                attr.StartCrossSectionIndex = crosS_TART;
                // A missing orientation falls back to MLXO_LINE.
                attr.LocalXOrientation = lista_x.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t;

                SetLineReleases(lista_x, ref attr);
                // The 7-DOF flag is meaningful only for beams and the truss type only for trusses,
                // so each is set for its own line type only.
                if (attr.LineType == ELineType.LT_BEAM)
                    attr.Beam7DOF = lista_x.beam7DOF ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                SetLineEccentricity(lista_x.eccentricity, ref attr);
                if (attr.LineType == ELineType.LT_TRUSS)
                    attr.TrussType = lista_x.trussType.t;
                attr.ContourColor = lista_x.contourcolor;
                attr.MaterialColor = lista_x.materialcolor;
                // Adjacent domains are linked through the first AxisVM id of each referenced
                // domain, and only when that domain has one.
                if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0) attr.Domain1 = lista_x.domain1.axisid_domain[0];
                if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0) attr.Domain2 = lista_x.domain2.axisid_domain[0];
                
                // -1 marks unset values: service class -1 becomes 2 and kdef -1 becomes 0.8, and
                // any other value is passed through.
                if (lista_x.serviceClass == -1) attr.ServiceClass = 2; else attr.ServiceClass = lista_x.serviceClass;
                if (lista_x.kdef == -1d) attr.kdef = 0.8; else attr.kdef = lista_x.kdef;
                attr.kx = lista_x.kx;
                attr.Reference = lista_x.reference;
                attr.Resistance = lista_x.resistance;

            } else {
                // Reached when the material is missing or no start or end section could be
                // created.
                AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.", "");
            }
        }

        /// <summary>
        /// Both release records are created new, so no values from earlier lines carry over, and
        /// then the start and end releases are filled in.
        /// </summary>
        private void SetLineReleases(Structs.AxisLine_OBSOLETE_V5p0 lista_x, ref RLineAttr_V161 attr)
        {
            attr.StartRelease = new RReleases_V161();
            attr.EndRelease = new RReleases_V161();

            FillRelease(lista_x.start_release, ref attr.StartRelease);
            FillRelease(lista_x.end_release, ref attr.EndRelease);
        }

        /// <summary>
        /// Copies the function id and release type for each of the seven components: x, y, z, xx,
        /// yy, zz and ew.
        /// </summary>
        private static void FillRelease(Structs.AxReleases_OBSOLETE_V5p0 releases, ref RReleases_V161 release) {
            release.x = new RRelease_V161()
            {
                FunctionId = releases.x.func,
                ReleaseType = releases.x.release.t
            };
            release.y = new RRelease_V161()
            {
                FunctionId = releases.y.func,
                ReleaseType = releases.y.release.t
            };
            release.z = new RRelease_V161()
            {
                FunctionId = releases.z.func,
                ReleaseType = releases.z.release.t
            };
            release.xx = new RRelease_V161()
            {
                FunctionId = releases.xx.func,
                ReleaseType = releases.xx.release.t
            };
            release.yy = new RRelease_V161()
            {
                FunctionId = releases.yy.func,
                ReleaseType = releases.yy.release.t
            };
            release.zz = new RRelease_V161()
            {
                FunctionId = releases.zz.func,
                ReleaseType = releases.zz.release.t
            };
            release.ew = new RRelease_V161()
            {
                FunctionId = releases.ew.func,
                ReleaseType = releases.ew.release.t
            };
        }

        /// <summary>
        /// Fills eccentricity types, alignment points, offsets, reference lines and eccentric
        /// releases for both ends of a line.
        /// </summary>
        private void SetLineEccentricity(Structs.AxLineEccentricity_OBSOLETE_V5p0 ecc, ref RLineAttr_V161 attr)
        {
            // With no eccentricity given, every eccentricity field of attr keeps its existing
            // value.
            if (ecc == null) return;
            attr.StartEccentricityType = ecc.startEccentricityType.t;
            attr.EndEccentricityType = ecc.endEccentricityType.t;
            attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
            attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
            attr.RibAutoEccentricityType = ecc.aeType.t;
            attr.StartEccentricity = new RPoint3d();

            // The offset along the local x axis is always written as 0; only the y and z offsets
            // come from the input.
            attr.StartEccentricity.x = 0;
            attr.StartEccentricity.y = ecc.startEccentricity_Y;
            attr.StartEccentricity.z = ecc.startEccentricity_Z;
            attr.EndEccentricity = new RPoint3d();
            attr.EndEccentricity.x = 0;
            attr.EndEccentricity.y = ecc.endEccentricity_Y;
            attr.EndEccentricity.z = ecc.endEccentricity_Z;

            attr.EccGroupIndex = ecc.eccGroupIndex;
            // A reference line is linked by its first AxisVM id and only when it has one; the
            // alignment point is copied in either case.
            if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0) attr.StartRefLine = ecc.startRefLine.axisid_line[0];
            attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;
            if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0) attr.EndRefLine = ecc.endRefLine.axisid_line[0];
            attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;

            // Fresh release records are created for each end before they are filled, so earlier
            // values are not reused.
            attr.StartEccRelease = new REccReleases();
            FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
            attr.EndEccRelease = new REccReleases();
            FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
        }

        /// <summary>
        /// Copies the six eccentric release types and the position type into the AxisVM record.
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
            // An explicit position is copied only for non-automatic position types; with RPT_Auto,
            // Pos keeps whatever the record already held.
            if (eccRelease.PosType != EReleasePosType.RPT_Auto)
                eccRelease.Pos = ecc.pos;
        }

        /// <summary>
        /// Fills a gap-element attribute: line type, local x orientation (MLXO_LINE when unset),
        /// gap type, active and inactive stiffness, and initial opening.
        /// </summary>
        private void SetLineGap(Structs.AxisLine_OBSOLETE_V5p0 settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.LocalXOrientation = settings.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t;
            attr.GapType = settings.gapType.t;
            attr.ActiveStiffness = settings.activeStiffness;
            attr.InactiveStiffness = settings.inactiveStiffness;
            attr.InitialOpening = settings.initialOpening;
        }

        /// <summary>
        /// Fills a spring-line attribute, either as a seismic isolator or as six directional spring
        /// characteristics.
        /// </summary>
        private void SetLineSpring(Structs.AxisLine_OBSOLETE_V5p0 settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.SpringType = settings.springType.t;
            // Isolators take only an isolator index and D2 value; SpringCharacteristics is left
            // unset for them.
            if (attr.SpringType == ESpringDirection.ESD_SEISMIC_ISOLATOR) 
            {
                attr.SeismicIsolatorIndex = settings.seismicIsolatorIndex;
                attr.IsolatorD2 = settings.isolatorD2;
            } else {
                // Each characteristic is cast to int before it is stored in the AxisVM record.
                attr.SpringCharacteristics = new RSpringCharacteristics();
                attr.SpringCharacteristics.x = (int)settings.springCharacteristics.x;
                attr.SpringCharacteristics.y = (int)settings.springCharacteristics.y;
                attr.SpringCharacteristics.z = (int)settings.springCharacteristics.z;
                attr.SpringCharacteristics.xx = (int)settings.springCharacteristics.xx;
                attr.SpringCharacteristics.yy = (int)settings.springCharacteristics.yy;
                attr.SpringCharacteristics.zz = (int)settings.springCharacteristics.zz;
            }
        }

        /// <summary>
        /// Rebuilds each member's numeric point, line, mesh surface and domain IDs from its stored
        /// UIDs, changing the members in place and returning the same list.
        /// </summary>
        public List<AxisMember> UpdateIDs(List<AxisMember> source)
        {
            foreach (AxisMember mInte in source)
            {
                // All four ID lists are looked up before any list is cleared, so each member's
                // UIDs are read before its IDs are replaced.
                List<int> PntIDs = GetPointIDsFromUIDs(mInte.axisUID_point);
                List<int> LineIDs = GetLineIDsFromUIDs(mInte.axisUID_line);
                List<int> msIDs = GetMeshSurfaceIDsFromUIDs(mInte.axisUID_meshSurface);
                List<int> domainIDs = GetDomainIDsFromUIDs(mInte.axisUID_domain);

                // Clearing before adding makes the rebuilt lists replace the old IDs instead of
                // being appended to them.
                mInte.ClearPointIDs();
                mInte.ClearLineIDs();
                mInte.ClearMeshSurfaceIDs();
                mInte.ClearDomainIDs();

                mInte.AddPointIDs(PntIDs.ToArray());
                mInte.AddLineIDs(LineIDs.ToArray());
                mInte.AddMeshSurfaceIDs(msIDs.ToArray());
                mInte.AddDomainIDs(domainIDs.ToArray());
            }

            return source;
        }

        /// <summary>
        /// Empties the four numeric ID lists of every member in place and returns the same list;
        /// the stored UIDs are left unchanged.
        /// </summary>
        public List<AxisMember> ClearIDs(List<AxisMember> source)
        {
            foreach (AxisMember mInte in source)
            {
                mInte.ClearPointIDs();
                mInte.ClearLineIDs();
                mInte.ClearMeshSurfaceIDs();
                mInte.ClearDomainIDs();
            }

            return source;
        }
    }
}
