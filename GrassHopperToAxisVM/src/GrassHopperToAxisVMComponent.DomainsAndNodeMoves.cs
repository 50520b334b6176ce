/*
 * Sends structural geometry to AxisVM through the shared axNodes, axLines and axDomains handles,
 * and reports each failed call through AddError rather than stopping. DrawDomains builds each
 * domain in a fixed order. It adds boundary nodes, then lines that join consecutive nodes, then
 * the domain from those line ids, then holes, and finally the optional thickness, type-specific
 * and eccentricity settings. The AxisVM ids it gets back are written onto the domain before it is
 * cloned into the result. The four *_JP methods do not create anything: each flattens points,
 * curve ends or mesh topology vertices into one coordinate array and moves existing nodes with
 * BulkSetNodeCoord, so the caller's id array must follow the same collection order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;
using GH_IO.Types;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    using static GrassHopperToAxisVM.Structs;

    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// Each non-null domain goes through surface attributes, boundary nodes and lines, the
        /// domain itself, holes, and then property setters. Any step can log an error through
        /// AddError while the loop carries on. The return value holds clones of the domains that
        /// got past the null-polyline check, with their AxisVM ids and UIDs filled in.
        /// </summary>
        public List<AxisMember> DrawDomains(List<AxisDomain> lista)
        {
            // LIST OF ALL AXIS INTERFACE IDs
            Array nodeIDs = null;
            // These id arrays are declared once for the whole method and passed by ref into each
            // BulkAdd call, which fills them. Each array is read right after its call, so only
            // that call's ids are used.
            Array lineIDs = null;
            Array holenodeIDs = null;
            Array holelineIDs = null;

            // Receives a clone of every domain that has a boundary polyline, including domains
            // that AxisVM refused.
            List<AxisMember> lista_domains = new List<AxisMember>();

            // ADD EACH DOMAIN
            foreach (var axdom in lista)
            {
                // A null entry is skipped and leaves no entry in the returned list.
                if (axdom == null)
                    continue;

                // FILL SURFACE ATTRIBUTES
                RSurfaceAttr sa = new RSurfaceAttr();
                {
                    // A null material or an empty design code falls back to Material.Default. In
                    // both cases GenMat(this) yields the material id that AxisVM expects.
                    if (axdom.Value.material != null && axdom.Value.material.designCode != "")
                        sa.MaterialId = axdom.Value.material.GenMat(this);
                    else
                        sa.MaterialId = Structs.Material.Default.GenMat(this);

                    // The x component serves as the constant thickness. Zero is treated as unset
                    // and replaced by the default thickness's x component.
                    if (axdom.Value.thickness.thicknesses.x != 0)
                        sa.Thickness = axdom.Value.thickness.thicknesses.x;
                    else
                        sa.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;

                    // The wrapped enum value .t is what AxisVM takes; the same unwrapping is used
                    // for every enum-typed field below.
                    sa.SurfaceType = axdom.Value.surfaceType.t;

                    Structs.AxReference axRefX = axdom.Value.refX;
                    // The reference id is set only when a reference exists, differs from
                    // AxReference.Default and has a nonzero axis id. Otherwise RefXId keeps the
                    // value it got from new RSurfaceAttr().
                    if (axRefX != null && !axRefX.Equals(Structs.AxReference.Default) && axRefX.axisid != 0)
                        sa.RefXId = axRefX.axisid; //reference system of surface in x direction

                    Structs.AxReference axRefZ = axdom.Value.refZ;
                    // Same three conditions as for the x reference; if any fails, RefZId stays as
                    // initialized.
                    if (axRefZ != null && !axRefZ.Equals(Structs.AxReference.Default) && axRefZ.axisid != 0)
                        sa.RefZId = axRefZ.axisid; //reference system of surface in z direction
                }

                // LOOP IF DOMAIN BOUNDARIES ARE NULL AND SKIP TO NEXT DOMAIN
                if (axdom.Value.polyline == null) continue;

                // FILL DOMAINS BOUNDARY POINTS
                List<Point3d> dom_pt_list = new List<Point3d>();
                // Takes one node per boundary segment, its start point. On a closed boundary the
                // last segment ends where the first begins, so a rectangle of four lines yields
                // four nodes.
                foreach (Rhino.Geometry.Curve c in axdom.Value.polyline)
                    dom_pt_list.Add(c.PointAtStart);

                // ADD DOMAIN BOUNDARY POINTS
                RPoint3d[] rpoint3Ds = new RPoint3d[dom_pt_list.Count];
                // j walks the array in polyline order, so node k comes from curve k.
                int j = 0;
                foreach (var p3d in dom_pt_list)
                {
                    RPoint3d rp = new RPoint3d { x = p3d.X, y = p3d.Y, z = p3d.Z };
                    rpoint3Ds[j] = rp;
                    j++;
                }
                // BulkAdd returns a value of zero or less on failure. On success nodeIDs holds the
                // new node ids in the same order as rpoint3Ds.
                int e_nodes = axNodes.BulkAdd(rpoint3Ds, ref nodeIDs);
                // The error is logged but the method goes on to build lines from whatever nodeIDs
                // now holds. This error code is cast straight to EGeneralError, while the other
                // calls map theirs through GetErrorEnumMember.
                if (e_nodes <= 0) AddError((EGeneralError)e_nodes, "Domain", "Points of Domain(s) have not been sent.");
                // Clearing before adding replaces ids from an earlier send instead of piling them
                // up. The hole loop later appends to these same lists.
                axdom.Value.ClearPointIDs();
                axdom.Value.AddPointIDs(nodeIDs);
                axdom.Value.ClearPointUIDs();
                // UIDs are looked up from the node ids just added, so they stay parallel to the
                // point id list.
                axdom.Value.AddPointUIDs(GetPointUIDs(nodeIDs));

                // FILL DOMAIN BOUNDARY LINES
                int[] nodeIds_ = Converter.ToArray(nodeIDs);
                // Curve i joins node i to node i+1, so the loop uses the same index for
                // polyline[i] and nodeIds_[i].
                List<RLineData> lines = new List<RLineData>();
                for (int i = 0; i < nodeIds_.Length; i++)
                {
                    Rhino.Geometry.Curve crv = axdom.Value.polyline[i];

                    RLineData ld = new RLineData();

                    // The last segment wraps back to the first node to close the loop. For ids
                    // [10, 11, 12] the lines are 10-11, 11-12 and 12-10.
                    if (i < nodeIds_.Length - 1)
                    {
                        ld.NodeId1 = nodeIds_[i];
                        ld.NodeId2 = nodeIds_[i + 1];
                    }
                    else
                    {
                        ld.NodeId1 = nodeIds_[i];
                        ld.NodeId2 = nodeIds_[0];
                    }

                    // A straight line needs only its two end nodes, while an arc or circle also
                    // carries circle data. Curves of any other kind hit continue and produce no
                    // line, so the line list can be shorter than the node list.
                    if (crv.IsLinear())
                        ld.GeomType = ELineGeomType.lgtStraightLine;
                    else if (crv.IsArc() || crv.IsCircle())
                    {
                        ld.GeomType = ELineGeomType.lgtCircleArc;
                        RCircleArcGeomData aa = new RCircleArcGeomData();
                        Arc arc;
                        // If TryGetArc fails, the line is still sent as an arc with the default
                        // RCircleArcGeomData fields.
                        if (crv.TryGetArc(out arc))
                        {
                            aa.Center.x = arc.Center.X;
                            aa.Center.y = arc.Center.Y;
                            aa.Center.z = arc.Center.Z;
                            aa.NormalVector.x = arc.Plane.Normal.X;
                            aa.NormalVector.y = arc.Plane.Normal.Y;
                            aa.NormalVector.z = arc.Plane.Normal.Z;
                            // Rhino's Arc.Angle is the sweep angle in radians, and it is passed
                            // through unchanged as Alfa.
                            aa.Alfa = arc.Angle;
                        }
                        ld.CircleArc = aa;
                    }
                    else
                        continue;

                    // Lines are kept in segment order, so lineIDs below come back in boundary
                    // order.
                    lines.Add(ld);
                }

                // ADD DOMAIN BOUNDARY LINES
                int e_lines = axLines.BulkAdd(lines.ToArray(), ref lineIDs);
                if (e_lines <= 0)
                    AddError(Converter.GetErrorEnumMember<ELineError>(e_lines), "Domain", "Lines of Domain(s) have not been sent.");
                // Replaces the line ids and UIDs from any earlier send; hole lines are appended
                // after these.
                axdom.Value.ClearLineIDs();
                axdom.Value.AddLineIDs(lineIDs);
                axdom.Value.ClearLineUIDs();
                axdom.Value.AddLineUIDs(GetLineUIDs(lineIDs));

                // ADD DOMAIN
                int e_domain = axDomains.Add(lineIDs, ref sa);
                if (e_domain <= 0)
                    AddError(Converter.GetErrorEnumMember<EDomainsError>(e_domain), "Domain", "Domain(s) have not been sent.");
                else
                {
                    // FILL COLORS
                    axDomains[e_domain].MaterialColour = axdom.Value.materialColor;
                    axDomains[e_domain].ContourColour = axdom.Value.contourColor;

                    // FILL DOMAIN HOLES
                    foreach (var comp in axdom.Value.holes)
                    {
                        // One node per hole segment, taken from the segment's start point.
                        List<Point3d> hole_pt_list = new List<Point3d>();
                        // FILL HOLE BOUNDARY POINTS
                        for (int i = 0; i < comp.SegmentCount; i++)
                            hole_pt_list.Add(comp.SegmentCurve(i).PointAtStart);

                        // ADD HOLE BOUNDARY POINTS
                        RPoint3d[] rpoint3Ds2 = new RPoint3d[hole_pt_list.Count];
                        int j2 = 0;
                        foreach (var p3d in hole_pt_list)
                        {
                            RPoint3d rp = new RPoint3d { x = p3d.X, y = p3d.Y, z = p3d.Z };
                            rpoint3Ds2[j2] = rp;
                            j2++;
                        }
                        // holenodeIDs is shared by every hole of every domain and is refilled by
                        // each call.
                        int e_holepoints = axNodes.BulkAdd(rpoint3Ds2, ref holenodeIDs);
                        if (e_holepoints <= 0) AddError((EGeneralError)e_holepoints, "Domain", "Points of Domain hole(s) have not been sent.");

                        // Appended without clearing, so the point id list holds the boundary ids
                        // followed by each hole's ids in order.
                        axdom.Value.AddPointIDs(holenodeIDs);
                        axdom.Value.AddPointUIDs(GetPointUIDs(holenodeIDs));

                        // FILL HOLE BOUNDARY LINES
                        int[] holenodeIds_ = Converter.ToArray(holenodeIDs);
                        List<RLineData> holelines = new List<RLineData>();
                        // Pairs node i with node i+1 and wraps the last back to the first, exactly
                        // as for the boundary.
                        for (int i = 0; i < holenodeIds_.Length; i++)
                        {
                            Rhino.Geometry.Curve crv = comp.SegmentCurve(i);

                            RLineData ld = new RLineData();

                            if (i < holenodeIds_.Length - 1)
                            {
                                ld.NodeId1 = holenodeIds_[i];
                                ld.NodeId2 = holenodeIds_[i + 1];
                            }
                            else
                            {
                                ld.NodeId1 = holenodeIds_[i];
                                ld.NodeId2 = holenodeIds_[0];
                            }

                            // Same rule as the boundary: straight lines, or arcs and circles with
                            // arc data; any other segment adds no line.
                            if (crv.IsLinear())
                                ld.GeomType = ELineGeomType.lgtStraightLine;
                            else if (crv.IsArc() || crv.IsCircle())
                            {
                                ld.GeomType = ELineGeomType.lgtCircleArc;
                                RCircleArcGeomData aa = new RCircleArcGeomData();
                                Rhino.Geometry.Arc arc;
                                if (crv.TryGetArc(out arc))
                                {
                                    aa.Center.x = arc.Center.X;
                                    aa.Center.y = arc.Center.Y;
                                    aa.Center.z = arc.Center.Z;
                                    aa.NormalVector.x = arc.Plane.Normal.X;
                                    aa.NormalVector.y = arc.Plane.Normal.Y;
                                    aa.NormalVector.z = arc.Plane.Normal.Z;
                                    aa.Alfa = arc.Angle;
                                }
                                ld.CircleArc = aa;
                            }
                            else
                                continue;

                            holelines.Add(ld);
                        }

                        // ADD HOLE BOUNDARY LINES
                        int e_holelines = axLines.BulkAdd(holelines.ToArray(), ref holelineIDs);
                        if (e_holelines <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(e_holelines), "Domain", "Lines of Domain hole(s) have not been sent.");

                        // Hole line ids and UIDs are appended after the boundary's.
                        axdom.Value.AddLineIDs(holelineIDs);
                        axdom.Value.AddLineUIDs(GetLineUIDs(holelineIDs));

                        // ADD DOMAIN HOLE 
                        int e_domainhole = axDomains[e_domain].AddHole(holelineIDs);
                        if (e_domainhole <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(e_domainhole), "Domain", "Domain hole(s) have not been sent.");
                    }

                    // FILL DOMAIN AXIS ID (DOMAIN MEMBER ID)
                    int[] domain_id = new int[] { e_domain };

                    // ADD VALUES TO THE DOMAIN NOW
                    axdom.Value.ClearDomainIDs();
                    axdom.Value.AddDomainIDs(domain_id);
                    axdom.Value.ClearDomainUIDs();
                    axdom.Value.AddDomainUIDs(GetDomainUIDs(domain_id));

                    // VARIABLE THICKNESS
                    if (axdom.Value.thickness != null && axdom.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant)
                    {
                        Structs.AxDomainThickness th = axdom.Value.thickness;
                        RDomainVariableThickness v_thick = new RDomainVariableThickness
                        {
                            VariableThicknessType = th.type.t,
                            t1 = th.thicknesses.x,
                            t2 = th.thicknesses.y,
                            P1 = new RPoint3d { x = th.P1.X, y = th.P1.Y, z = th.P1.Z },
                            P2 = new RPoint3d { x = th.P2.X, y = th.P2.Y, z = th.P2.Z }
                        };
                        // Only the two-way type also sends the third thickness and its point P3,
                        // taken from thicknesses.z.
                        if (v_thick.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                        {
                            v_thick.t3 = th.thicknesses.z;
                            v_thick.P3.x = th.P3.X;
                            v_thick.P3.y = th.P3.Y;
                            v_thick.P3.z = th.P3.Z;
                        }
                        // Applies to the domain at e_domain; zero or less is logged as an
                        // EDomainsError.
                        int e = axDomains.SetVariableThickness(e_domain, ref v_thick);
                        if (e <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "Domain variable thickness have not been set.");
                    }

                    // SET RIBBED DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.RIBBED)
                    {
                        // p1_origin_ref serves as the rib origin here and as the origin in the
                        // composite, hollow-core and trapezoidal blocks.
                        RPoint3d p = new RPoint3d { x = axdom.Value.p1_origin_ref.X, y = axdom.Value.p1_origin_ref.Y, z = axdom.Value.p1_origin_ref.Z };

                        // Each rib direction gets its own auto-eccentricity type, d, constant
                        // eccentricity, h and w, read from the x- and y-prefixed fields.
                        RRibbedDomainParameters XDirectionRibsExcentricity = new RRibbedDomainParameters { AutoExcentricityType = axdom.Value.aetypeX.t, d = axdom.Value.xd, exc = axdom.Value.xConstEcc, h = axdom.Value.xh, w = axdom.Value.xw };
                        RRibbedDomainParameters YDirectionRibsExcentricity = new RRibbedDomainParameters { AutoExcentricityType = axdom.Value.aetypeY.t, d = axdom.Value.yd, exc = axdom.Value.yConstEcc, h = axdom.Value.yh, w = axdom.Value.yw };

                        // The origin and both direction parameter sets go in one call for the
                        // domain at e_domain.
                        int di = axDomains.SetRibbedDomainParameters(e_domain, ref p, ref XDirectionRibsExcentricity, ref YDirectionRibsExcentricity);
                        int e_actual = -1;
                        // The call counts as failed if it returns zero or less or if AxisVM does
                        // not afterwards report the domain as ribbed. The actual-ribs flag is sent
                        // only when both checks pass.
                        if (di <= 0 || axDomains.get_IsRibbed(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(di), "Domain", "Ribbed Domain parameters have not been set.");
                        else
                        {
                            // The actual-ribs flag is sent with e_domain, the index of the
                            // domain itself.
                            e_actual = axDomains.SetRibbedDomainActual(e_domain, axdom.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            // A return of zero or less is logged; the ribbed parameters already
                            // set stay in place.
                            if (e_actual <= 0)
                                AddError(Converter.GetErrorEnumMember<EDomainsError>(e_actual), "Domain", "Ribbed Domain actual ribs have not been set.");
                        }
                    }

                    // SET COMPOSITE DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.COMPOSITE)
                    {
                        // C# booleans are turned into ELongBoolean for AxisVM, and the origin
                        // point is copied into RPoint3d.
                        RDomainCompositeRib r = new RDomainCompositeRib
                        {
                            d = axdom.Value.d_DIST,
                            Direction = axdom.Value.dir.t,
                            EccType = axdom.Value.ribEccType.t,
                            Eccentricity = axdom.Value.ribConstEcc,
                            ActualRibs = axdom.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            HasCustomShear = axdom.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            CustomShear = axdom.Value.customShear,
                            Origin = new RPoint3d { x = axdom.Value.p1_origin_ref.X, y = axdom.Value.p1_origin_ref.Y, z = axdom.Value.p1_origin_ref.Z }
                        };
                        // Unlike the surface material, the rib material has no fallback. Without a
                        // design code, RibMaterial keeps the struct's default value.
                        if (axdom.Value.ribMaterial != null && axdom.Value.ribMaterial.designCode != "")
                            r.RibMaterial = axdom.Value.ribMaterial.GenMat(this);
                        // A cross-section is generated only when a non-null, non-empty name is
                        // present; otherwise CrossSection keeps its default.
                        if (axdom.Value.ribCRS != null && axdom.Value.ribCRS.csName != "" && axdom.Value.ribCRS.csName != null)
                            r.CrossSection = axdom.Value.ribCRS.GenCrs(this);
                        // The target domain here is addressed through axisid_domain[0]. The check
                        // after the call reads the composite-rib flag for e_domain.
                        int e = axDomains.SetCompositeRibParameters(axdom.Value.axisid_domain[0], ref r);
                        if (e <= 0 || axDomains.get_IsCompositeRib(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "Composite Rib Domain parameters have not been set.");
                    }

                    // SET HOLLOWCORE DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.HOLLOW)
                    {
                        // Hollow-core parameters are width, spacing, direction, hole diameter,
                        // height, hole type and origin, all copied from the domain's fields.
                        RDomainHollowCore r = new RDomainHollowCore { b = axdom.Value.b_width, d = axdom.Value.d_DIST, Direction = axdom.Value.dir.t, fi = axdom.Value.Fi_diameter, h = axdom.Value.h_height, HoleType = axdom.Value.holeType.t, Origin = new RPoint3d { x = axdom.Value.p1_origin_ref.X, y = axdom.Value.p1_origin_ref.Y, z = axdom.Value.p1_origin_ref.Z } };
                        int e = axDomains.SetHollowCoreParameters(axdom.Value.axisid_domain[0], ref r);
                        // Counts as failed on a return of zero or less, or when the domain is not
                        // then reported as hollow core.
                        if (e <= 0 || axDomains.get_IsHollowCore(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "Hollow Core Domain parameters have not been set.");
                    }

                    // SET XLAM DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.XLAM)
                    {
                        // k_fin and k_sys are converted to ELongBoolean, and the panel index comes
                        // from GenXLAMPanel(this).
                        RXLAMParams x = new RXLAMParams { k_def = axdom.Value.k_def, k_fin = axdom.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse, k_sys = axdom.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse, ServiceClass = axdom.Value.serviceClass.t, TopLayerDirection = axdom.Value.topLayDir.t, XLAMindex = axdom.Value.xlamPanel.GenXLAMPanel(this) };
                        int e = axDomains.SetXLAMParameters_V161(axdom.Value.axisid_domain[0], ref x);
                        // Counts as failed on a return of zero or less, or when the domain is not
                        // then reported as XLAM; the message calls this CLT.
                        if (e <= 0 || axDomains.get_IsXLAM(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "CLT Domain parameters have not been set.");
                    }

                    // SET CUSTOM STIFFNESS DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.CUSTOM && axdom.Value.A != null && axdom.Value.B != null && axdom.Value.S != null && axdom.Value.D != null)
                    {
                        // Runs only when all four matrices exist. A maps to beta, B to kappa and D
                        // to v as 3x3 matrices, and S to vs as 2x2; element [r, c] goes to
                        // e(r+1)(c+1), so A[1, 2] becomes e23.
                        RMatrix3x3 matrix_beta = new RMatrix3x3 { e11 = axdom.Value.A[0, 0], e12 = axdom.Value.A[0, 1], e13 = axdom.Value.A[0, 2], e21 = axdom.Value.A[1, 0], e22 = axdom.Value.A[1, 1], e23 = axdom.Value.A[1, 2], e31 = axdom.Value.A[2, 0], e32 = axdom.Value.A[2, 1], e33 = axdom.Value.A[2, 2] };
                        RMatrix3x3 matrix_kappa = new RMatrix3x3 { e11 = axdom.Value.B[0, 0], e12 = axdom.Value.B[0, 1], e13 = axdom.Value.B[0, 2], e21 = axdom.Value.B[1, 0], e22 = axdom.Value.B[1, 1], e23 = axdom.Value.B[1, 2], e31 = axdom.Value.B[2, 0], e32 = axdom.Value.B[2, 1], e33 = axdom.Value.B[2, 2] };
                        RMatrix3x3 matrix_v = new RMatrix3x3 { e11 = axdom.Value.D[0, 0], e12 = axdom.Value.D[0, 1], e13 = axdom.Value.D[0, 2], e21 = axdom.Value.D[1, 0], e22 = axdom.Value.D[1, 1], e23 = axdom.Value.D[1, 2], e31 = axdom.Value.D[2, 0], e32 = axdom.Value.D[2, 1], e33 = axdom.Value.D[2, 2] };
                        RMatrix2x2 matrix_vs = new RMatrix2x2 { e11 = axdom.Value.S[0, 0], e12 = axdom.Value.S[0, 1], e21 = axdom.Value.S[1, 0], e22 = axdom.Value.S[1, 1] };
                        // All four matrices go to AxisVM in a single call; only the return value
                        // is checked, with no read-back of a custom-stiffness flag.
                        int e = axDomains.SetCustomStiffnessMatrix(axdom.Value.axisid_domain[0], ref matrix_beta, ref matrix_kappa, ref matrix_v, ref matrix_vs);
                        if (e <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "Custom Stiffness Domain parameters have not been set.");
                    }

                    // SET TRAPEZOIDAL DOMAIN PROPERTIES
                    if (axdom.Value.TYPE == DomainType.TRAPEZOID)
                    {
                        // Copies the trapezoidal profile values and the shared origin. The two
                        // materials are added only under the conditions below.
                        RDomainTrapezoidal r = new RDomainTrapezoidal { b = axdom.Value.trap_b, d = axdom.Value.trap_d, Direction = axdom.Value.dir.t, Eta = axdom.Value.trap_eta, h = axdom.Value.trap_h, P = axdom.Value.trap_p, t = axdom.Value.trap_t, V = axdom.Value.trap_v, w = axdom.Value.trap_w, Origin = new RPoint3d { x = axdom.Value.p1_origin_ref.X, y = axdom.Value.p1_origin_ref.Y, z = axdom.Value.p1_origin_ref.Z } };
                        // The infill material is also left out when it equals Material.Default,
                        // not just when it is missing or has no design code.
                        if (axdom.Value.infillMaterial != null && axdom.Value.infillMaterial.designCode != "" && !axdom.Value.infillMaterial.Equals(Structs.Material.Default))
                            r.InfillMaterial = axdom.Value.infillMaterial.GenMat(this);
                        // The plate material needs only a non-null value with a non-empty design
                        // code.
                        if (axdom.Value.plateMaterial != null && axdom.Value.plateMaterial.designCode != "")
                            r.PlateMaterial = axdom.Value.plateMaterial.GenMat(this);
                        int e = axDomains.SetTrapezoidalParameters(e_domain, ref r);
                        // Counts as failed on a return of zero or less, or when the domain is not
                        // then reported as trapezoidal.
                        if (e <= 0 || axDomains.get_IsTrapezoidal(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domains", "Trapezoidal Domain parameters have not been set.");
                    }

                    // SET ECCENTRICITY DOMAIN PROPERTIES
                    if (axdom.Value.eccentricity != null && axdom.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined)
                    {
                        // Sent only when an eccentricity exists and its type is not
                        // DET_NotDefined. All three eccentricity values and three points are
                        // copied whatever the type.
                        RDomainExcentricity e_excentricity = new RDomainExcentricity
                        {
                            exc1 = axdom.Value.eccentricity.eccentricities.x,
                            exc2 = axdom.Value.eccentricity.eccentricities.y,
                            exc3 = axdom.Value.eccentricity.eccentricities.z,
                            ExcentricityType = axdom.Value.eccentricity.type.t,
                            GroupID = axdom.Value.eccentricity.groupID,
                            P1 = new RPoint3d { x = axdom.Value.eccentricity.P1.X, y = axdom.Value.eccentricity.P1.Y, z = axdom.Value.eccentricity.P1.Z },
                            P2 = new RPoint3d { x = axdom.Value.eccentricity.P2.X, y = axdom.Value.eccentricity.P2.Y, z = axdom.Value.eccentricity.P2.Z },
                            P3 = new RPoint3d { x = axdom.Value.eccentricity.P3.X, y = axdom.Value.eccentricity.P3.Y, z = axdom.Value.eccentricity.P3.Z }
                        };
                        // A new eccentricity group is created before setting the eccentricity. Its
                        // return value is used only to detect an error, and the GroupID sent is
                        // the one stored on the domain.
                        int e = axDomains.CreateNewExcentricityGroup();
                        if (e <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(e), "Domain", "Domain Eccentricity Group(s) have not been created.");
                        // Counts as failed on a return of zero or less, or when AxisVM does not
                        // then report the domain as eccentric.
                        int ec = axDomains.SetExcentricity(e_domain, ref e_excentricity);
                        if (ec <= 0 || axDomains.get_IsExcentic(e_domain) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ec), "Domain", "Domain Eccentricities have not been set.");
                    }
                }

                // The clone is taken after all ids were written, so the returned copy carries
                // them. This line is reached even when axDomains.Add failed.
                lista_domains.Add(axdom.Value.Clone());
            }
            return lista_domains;
        }

        /// <summary>
        /// Moves existing nodes instead of creating them. Coordinates are collected point list by
        /// point list and point by point, so ids must list the node ids in that same order.
        /// </summary>
        public void DrawPoints_JP(List<AxisPoint> lista1, Array ids)
        {
            List<RPoint3d> nodes_3 = new List<RPoint3d>();

            foreach (var pt in lista1)
            {
                foreach (var point in pt.Value.point)
                {
                    // DRAW NODES
                    RPoint3d p1 = new RPoint3d { x = point.X, y = point.Y, z = point.Z };
                    nodes_3.Add(p1);
                }
            }
            // ids and the coordinate array are passed together, so their positions must line up.
            axNodes.BulkSetNodeCoord(ids, nodes_3.ToArray());
        }
        /// <summary>
        /// For each line, the start points of its kept curves come first, followed by their end
        /// points. A line of curves c0 and c1 therefore contributes s0, s1, e0, e1, and ids must
        /// follow that layout line by line.
        /// </summary>
        public void DrawLines_JP(List<AxisLine> lista123, Array ids)
        {
            List<RPoint3d> nodes_2 = new List<RPoint3d>();

            foreach (var ln in lista123)
            {
                List<Rhino.Geometry.Curve> c = ln.Value.line;

                // Sized by curve count. Only the first j slots, filled by the curves that are
                // not skipped, are sent.
                RPoint3d[] startNodes = new RPoint3d[c.Count];
                RPoint3d[] endNodes = new RPoint3d[c.Count];

                List<RLineData> segments = new List<RLineData>();
                // j counts only the curves that pass the filter and marks the next free slot in
                // both arrays.
                int j = 0;
                foreach (var crv in c)
                {
                    // Curves that are neither linear, arc nor circle, and invalid curves,
                    // contribute no nodes at all.
                    if (!(crv.IsLinear() || crv.IsArc() || crv.IsCircle()) || !crv.IsValid)
                        continue;

                    RPoint3d startNode = new RPoint3d { x = crv.PointAtStart.X, y = crv.PointAtStart.Y, z = crv.PointAtStart.Z };
                    RPoint3d endNode = new RPoint3d { x = crv.PointAtEnd.X, y = crv.PointAtEnd.Y, z = crv.PointAtEnd.Z };

                    startNodes[j] = startNode;
                    endNodes[j] = endNode;

                    j++;
                }
                // Take(j) drops the unused tail slots left by skipped curves, so starts and ends
                // stay equal in number.
                nodes_2.AddRange(startNodes.Take(j));
                nodes_2.AddRange(endNodes.Take(j));
            }
            // The flattened order is all starts then all ends per line, line after line, and ids
            // has to match it.
            axNodes.BulkSetNodeCoord(ids, nodes_2.ToArray());
        }
        /// <summary>
        /// Collects each mesh's topology vertices, where coincident mesh vertices are merged into
        /// one, in topology index order. Meshes are concatenated in list order before the nodes are
        /// moved.
        /// </summary>
        public void DrawMeshSurfaces_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();

            foreach (var axmesh in lista)
            {
                MeshTopologyVertexList verticlist = axmesh.Value.mesh.TopologyVertices;
                // k is the number of distinct topological vertices, which can be smaller than the
                // mesh's raw vertex count.
                int k = verticlist.Count;

                Point3f[] vertices = new Point3f[k];

                for (int j = 0; j < k; j++)
                {
                    // ElementAt is the LINQ extension over the vertex list, so element j is
                    // topology vertex j.
                    vertices[j] = verticlist.ElementAt(j);
                }

                RPoint3d[] rpoint3Ds = new RPoint3d[k];
                int i = 0;
                foreach (var p in vertices)
                {
                    // Point3f widens implicitly to Point3d, so single-precision coordinates become
                    // doubles before being copied into RPoint3d.
                    Point3d p3d = p;
                    RPoint3d rp = new RPoint3d { x = p3d.X, y = p3d.Y, z = p3d.Z };
                    rpoint3Ds[i] = rp;
                    i++;
                }
                points.AddRange(rpoint3Ds);
            }
            // ids must hold one node id per topology vertex, mesh by mesh, in the same order.
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }
        /// <summary>
        /// Collects points exactly as DrawMeshSurfaces_JP does, as topology vertices per mesh in
        /// list order, and moves the nodes in ids to them.
        /// </summary>
        public void DrawMeshDomains_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();

            foreach (var axmesh in lista)
            {
                MeshTopologyVertexList verticlist = axmesh.Value.mesh.TopologyVertices;
                int k = verticlist.Count;

                Point3f[] vertices = new Point3f[k];

                for (int j = 0; j < k; j++)
                {
                    vertices[j] = verticlist.ElementAt(j);
                }

                RPoint3d[] rpoint3Ds = new RPoint3d[k];
                int i = 0;
                foreach (var p in vertices)
                {
                    Point3d p3d = p;
                    RPoint3d rp = new RPoint3d { x = p3d.X, y = p3d.Y, z = p3d.Z };
                    rpoint3Ds[i] = rp;
                    i++;
                }
                points.AddRange(rpoint3Ds);
            }
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }
        /// <summary>
        /// Same vertex collection and node move as DrawMeshSurfaces_JP, so the same ordering rule
        /// applies to ids.
        /// </summary>
        public void DrawMeshEdges_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();

            foreach (var axmesh in lista)
            {
                MeshTopologyVertexList verticlist = axmesh.Value.mesh.TopologyVertices;
                int k = verticlist.Count;

                Point3f[] vertices = new Point3f[k];

                for (int j = 0; j < k; j++)
                {
                    vertices[j] = verticlist.ElementAt(j);
                }

                RPoint3d[] rpoint3Ds = new RPoint3d[k];
                int i = 0;
                foreach (var p in vertices)
                {
                    Point3d p3d = p;
                    RPoint3d rp = new RPoint3d { x = p3d.X, y = p3d.Y, z = p3d.Z };
                    rpoint3Ds[i] = rp;
                    i++;
                }
                points.AddRange(rpoint3Ds);
            }
            // One coordinate per topology vertex across all meshes, paired by position with ids.
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }
    }
}
