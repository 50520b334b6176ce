/*
 * Sends domain definitions from Grasshopper geometry to an AxisVM model, and moves nodes that
 * already exist to new coordinates. DrawDomains works domain by domain. It adds nodes at the
 * boundary's curve start points and joins them with a closed loop of lines, then creates the
 * domain and its holes from those lines. Next it applies the optional thickness, rib, composite,
 * hollow-core, XLAM, stiffness, trapezoid and eccentricity settings, writing the resulting IDs
 * back into each domain's value. Failures go to AddError and processing carries on. The _JP
 * methods rebuild point lists and hand them with a caller-supplied ids array to
 * axNodes.BulkSetNodeCoord, so their point order must match ids.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry.Collections;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        // Domains

        public List<AxisMember> DrawDomains(List<AxisDomain> lista)
        {
            // These four ID arrays are declared once, outside the loop, and passed by ref to each
            // BulkAdd. Each call therefore overwrites what the previous domain or hole left in
            // them, and each array is read only right after the call that filled it.
            Array pointIds = null, lineIds = null, pointIdsForHole = null, lineIdsForHole = null;
            // ret gets one clone per domain that passes the null and polyline checks, so it can
            // hold fewer entries than lista.
            List<AxisMember> ret = new List<AxisMember>();
            foreach (AxisDomain ax in lista)
            {
                // A null entry is skipped and adds nothing to ret.
                if (ax == null)
                { 
                    continue;
                }

                RSurfaceAttr sp;
                sp = new RSurfaceAttr();

                // The domain's own material is used only when it exists and its designCode is not
                // the empty string; otherwise the shared default material is generated. Either way
                // GenMat runs on this component before any geometry is sent.
                if (ax.Value.material != null && ax.Value.material.designCode != "") sp.MaterialId = ax.Value.material.GenMat(this);
                else sp.MaterialId = Structs.Material.Default.GenMat(this);
                // A first thickness of 0, the double default, counts as unset and falls back to
                // the default thickness. Only thicknesses.x goes into the surface attribute; y and
                // z are used only by the variable thickness step further down.
                if (ax.Value.thickness.thicknesses.x != default) sp.Thickness = ax.Value.thickness.thicknesses.x;
                else sp.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;
                sp.SurfaceType = ax.Value.surfaceType.t;
                Structs.AxReference rx = ax.Value.refX;
                // A reference is applied only when it is non-null, differs from
                // AxReference.Default and has a nonzero axisid. In every other case RefXId keeps
                // the value of a freshly constructed RSurfaceAttr.
                if (rx != null && !rx.Equals(Structs.AxReference.Default))
                {
                    if (rx.axisid != 0) sp.RefXId = rx.axisid;
                }
                Structs.AxReference rz = ax.Value.refZ;
                // RefZId follows the same three conditions as RefXId above.
                if (rz != null && !rz.Equals(Structs.AxReference.Default))
                {
                    if (rz.axisid != 0) sp.RefZId = rz.axisid;
                }

                // A domain without a boundary is skipped after its attributes and material were
                // built. Nothing is sent for it and no clone is returned.
                if (ax.Value.polyline == null)
                {
                    continue;
                }

                // Add new Domain Points get DOMAIN points

                List<Point3d> temp1 = new List<Point3d>();
                // One node is made per boundary curve, at its start point. In a closed chain each
                // curve's end is the next curve's start, so the starts alone give every corner
                // once; for example, a rectangle of four lines yields four nodes, not eight.
                foreach (Curve ln in ax.Value.polyline) temp1.Add(ln.PointAtStart);

                RPoint3d[] rData;
                // rData has one slot per start point, filled in list order through ind1, so the
                // i-th node sent belongs to polyline[i].
                rData = new RPoint3d[temp1.Count];
                int ind1 = 0;
                foreach (Point3d item in temp1)
                {
                    RPoint3d value;
                    value = new RPoint3d
                    {
                        x = item.X,
                        y = item.Y,
                        z = item.Z,
                    };
                    rData[ind1] = value;
                    ind1++;
                }
                // BulkAdd returns the new node IDs in pointIds in the order of rData. A result of
                // 0 or less is reported as an EGeneralError, but the code goes on with whatever
                // pointIds then holds.
                int error = axNodes.BulkAdd(rData, ref pointIds);
                if (error <= 0) AddError((EGeneralError)error, "Domain", "Points of Domain(s) have not been sent.", "");
                // The point ID and UID lists are cleared before the boundary's IDs are stored.
                // Hole nodes are later appended to the same lists without clearing, so the
                // boundary IDs come first.
                ax.Value.ClearPointIDs();
                ax.Value.AddPointIDs(pointIds);
                ax.Value.ClearPointUIDs();
                ax.Value.AddPointUIDs(GetPointUIDs(pointIds));
                // pIds is the int form of pointIds. Its length bounds the line loop, which also
                // indexes polyline with it, so the count of returned IDs and the count of curves
                // must agree.
                int[] pIds = Converter.ToArray(pointIds);

                // Add new Domain Lines
                List<RLineData> rDatal = new List<RLineData>();

                // Add domain bounds
                for (int i = 0; i < pIds.Length; i++)
                {
                    // Line i takes its geometry type from polyline[i] and its end nodes from pIds,
                    // so node order and curve order must match.
                    Curve ln = ax.Value.polyline[i];
                    RLineData value;
                    value = new RLineData();

                    if (i < pIds.Length - 1)
                    {
                        value.NodeId1 = pIds[i];
                        value.NodeId2 = pIds[i + 1];
                    }
                    else
                    {
                        value.NodeId1 = pIds[i];
                        value.NodeId2 = pIds[0];
                    }

                    // Only straight curves and circular arcs or circles become AxisVM lines. Any
                    // other curve reaches the continue below and adds no line, so rDatal can be
                    // shorter than pIds.
                    if (ln.IsLinear()) value.GeomType = ELineGeomType.lgtStraightLine;
                    else if (ln.IsArc() || ln.IsCircle())
                    {
                        value.GeomType = ELineGeomType.lgtCircleArc;
                        RCircleArcGeomData circleArc;
                        circleArc = new RCircleArcGeomData();

                        // The arc is described by its center, its plane normal and its sweep
                        // angle, Arc.Angle in radians. If TryGetArc fails, the geometry stays as a
                        // freshly constructed RCircleArcGeomData while the type is still set to
                        // circle arc.
                        if (ln.TryGetArc(out Arc x))
                        {
                            circleArc.Center.x = x.Center.X;
                            circleArc.Center.y = x.Center.Y;
                            circleArc.Center.z = x.Center.Z;
                            circleArc.NormalVector.x = x.Plane.Normal.X;
                            circleArc.NormalVector.y = x.Plane.Normal.Y;
                            circleArc.NormalVector.z = x.Plane.Normal.Z;
                            circleArc.Alfa = x.Angle;
                        }
                        value.CircleArc = circleArc;
                    }
                    else continue;
                    rDatal.Add(value);
                }
                // All boundary lines go out in one call. lineIds comes back in rDatal order and is
                // used both to record the lines and to build the domain.
                error = axLines.BulkAdd(rDatal.ToArray(), ref lineIds);
                if (error <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(error), "Domain", "Lines of Domain(s) have not been sent.", "");
                // As with the points, the boundary's line IDs replace any earlier ones, and hole
                // lines are appended after them.
                ax.Value.ClearLineIDs();
                ax.Value.AddLineIDs(lineIds);
                ax.Value.ClearLineUIDs();
                ax.Value.AddLineUIDs(GetLineUIDs(lineIds));

                // Create domain
                int domId = axDomains.Add(lineIds, ref sp);
                // Add returns the new domain ID, or 0 or less on failure. Holes and every
                // type-specific setting run only in the else branch, where domId names the created
                // domain.
                if (domId <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(domId), "Domain", "Domain(s) have not been sent.", "");
                else
                {
                    // Both colours are set on the domain object fetched by ID through get_Item,
                    // one lookup per property.
                    axDomains.get_Item(domId).MaterialColour = ax.Value.materialColor;
                    axDomains.get_Item(domId).ContourColour = ax.Value.contourColor;
                    // Add hole domain
                    foreach (PolyCurve ply in ax.Value.holes)
                    {
                        List<Point3d> temp2 = new List<Point3d>();
                        // Each hole repeats the boundary procedure on its PolyCurve segments. It
                        // adds one node per segment start and a closed loop of lines, then calls
                        // AddHole on the new domain with those line IDs.
                        for (int i = 0; i < ply.SegmentCount; i++) temp2.Add(ply.SegmentCurve(i).PointAtStart);

                        RPoint3d[] rData2;
                        rData2 = new RPoint3d[temp2.Count];
                        int ind2 = 0;
                        foreach (Point3d item in temp2)
                        {
                            RPoint3d value;
                            value = new RPoint3d
                            {
                                x = item.X,
                                y = item.Y,
                                z = item.Z,
                            };
                            rData2[ind2] = value;
                            ind2++;
                        }
                        // pointIdsForHole is refilled for each hole. Its IDs are appended to the
                        // domain's point lists rather than replacing them.
                        error = axNodes.BulkAdd(rData2, ref pointIdsForHole);
                        if (error <= 0) AddError((EGeneralError)error, "Domain", "Points of Domain hole(s) have not been sent.", "");
                        ax.Value.AddPointIDs(pointIdsForHole);
                        ax.Value.AddPointUIDs(GetPointUIDs(pointIdsForHole));
                        int[] pIds2 = Converter.ToArray(pointIdsForHole);

                        // Add new Domain Lines
                        List<RLineData> rDatal2 = new List<RLineData>();

                        // Add domain bounds
                        for (int i = 0; i < pIds2.Length; i++)
                        {
                            // Segment i of the hole pairs with pIds2[i], the node made from that
                            // segment's start point.
                            Curve ln = ply.SegmentCurve(i);
                            RLineData value;
                            value = new RLineData();

                            // The same closing rule as the boundary applies: the last hole node
                            // connects back to pIds2[0].
                            if (i < pIds2.Length - 1)
                            {
                                value.NodeId1 = pIds2[i];
                                value.NodeId2 = pIds2[i + 1];
                            }
                            else
                            {
                                value.NodeId1 = pIds2[i];
                                value.NodeId2 = pIds2[0];
                            }

                            // As for the boundary, a segment that is neither straight nor
                            // arc-shaped produces no line.
                            if (ln.IsLinear())
                            {
                                value.GeomType = ELineGeomType.lgtStraightLine;
                            }
                            else if (ln.IsArc() || ln.IsCircle())
                            {
                                value.GeomType = ELineGeomType.lgtCircleArc;
                                RCircleArcGeomData circleArc;
                                circleArc = new RCircleArcGeomData();

                                if (ln.TryGetArc(out Arc x))
                                {
                                    circleArc.Center.x = x.Center.X;
                                    circleArc.Center.y = x.Center.Y;
                                    circleArc.Center.z = x.Center.Z;
                                    circleArc.NormalVector.x = x.Plane.Normal.X;
                                    circleArc.NormalVector.y = x.Plane.Normal.Y;
                                    circleArc.NormalVector.z = x.Plane.Normal.Z;
                                    circleArc.Alfa = x.Angle;
                                }
                                value.CircleArc = circleArc;
                            }
                            else continue;
                            rDatal2.Add(value);
                        }
                        // The hole's lines are sent together, and lineIdsForHole then feeds both
                        // the domain's line lists and AddHole.
                        error = axLines.BulkAdd(rDatal2.ToArray(), ref lineIdsForHole);
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(error), "Domain", "Lines of Domain hole(s) have not been sent.", "");
                        ax.Value.AddLineIDs(lineIdsForHole);
                        ax.Value.AddLineUIDs(GetLineUIDs(lineIdsForHole));
                        // AddHole receives only this hole's line IDs. A result of 0 or less is
                        // reported, and the loop moves on to the next hole.
                        int holeId = axDomains.get_Item(domId).AddHole(lineIdsForHole);
                        if (holeId <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(holeId), "Domain", "Domain hole(s) have not been sent.", "");
                    }

                    // Store Domain properties
                    int[] axDomIds = new int[] { domId };
                    // The domain ID list is replaced by the single new ID, and its UID is looked
                    // up from that one-element array.
                    ax.Value.ClearDomainIDs();
                    ax.Value.AddDomainIDs(axDomIds);
                    ax.Value.ClearDomainUIDs();
                    ax.Value.AddDomainUIDs(GetDomainUIDs(axDomIds));

                    // Variable thickness is set only when a thickness type other than the enum
                    // default is given. t1 and t2 always come from thicknesses x and y, together
                    // with P1 and P2.
                    if (ax.Value.thickness != null && ax.Value.thickness.type.t != default)
                    {
                        // SetVariableThickness
                        Structs.AxDomainThickness dt = ax.Value.thickness;
                        RDomainVariableThickness ri;
                        ri = new RDomainVariableThickness
                        {
                            VariableThicknessType = dt.type.t,
                            t1 = dt.thicknesses.x,
                            t2 = dt.thicknesses.y,
                            P1 = new RPoint3d()
                            {
                                x = dt.P1.X,
                                y = dt.P1.Y,
                                z = dt.P1.Z,
                            },
                            P2 = new RPoint3d()
                            {
                                x = dt.P2.X,
                                y = dt.P2.Y,
                                z = dt.P2.Z,
                            }
                        };
                        // Only the two-way type needs a third thickness and point. For other types
                        // t3 and P3 keep the zero values of the new struct.
                        if (ri.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                        {
                            ri.t3 = dt.thicknesses.z;
                            ri.P3.x = dt.P3.X;
                            ri.P3.y = dt.P3.Y;
                            ri.P3.z = dt.P3.Z;
                        }
                        int hVarThick = axDomains.SetVariableThickness(domId, ref ri);
                        if (hVarThick <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(hVarThick), "Domain", "Domain variable thickness have not been set.", "");
                    }
                    // Setup Ribbed Domain
                    if (ax.Value.TYPE == DomainType.RIBBED)
                    {
                        // p1_origin_ref serves as the rib origin. The X and Y ribs each get their
                        // own auto eccentricity type, spacing d, constant eccentricity, height h
                        // and width w.
                        RPoint3d ro;
                        ro = new RPoint3d
                        {
                            x = ax.Value.p1_origin_ref.X,
                            y = ax.Value.p1_origin_ref.Y,
                            z = ax.Value.p1_origin_ref.Z,
                        };
                        // Set parameters
                        RRibbedDomainParameters xAx;
                        xAx = new RRibbedDomainParameters
                        {
                            AutoExcentricityType = ax.Value.aetypeX.t,
                            d = ax.Value.xd,
                            exc = ax.Value.xConstEcc,
                            h = ax.Value.xh,
                            w = ax.Value.xw,
                        };
                        RRibbedDomainParameters yAx;
                        yAx = new RRibbedDomainParameters
                        {
                            AutoExcentricityType = ax.Value.aetypeY.t,
                            d = ax.Value.yd,
                            exc = ax.Value.yConstEcc,
                            h = ax.Value.yh,
                            w = ax.Value.yw,
                        };
                        // Setting counts as failed when the call returns 0 or less, or when the
                        // domain does not report itself as ribbed afterwards. Only on success is
                        // the actual-ribs flag sent, so successA stays -1 otherwise.
                        int successX = axDomains.SetRibbedDomainParameters(domId, ref ro, ref xAx, ref yAx);
                        int successA = -1;
                        if (successX <= 0 || axDomains.get_IsRibbed(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(successX), "Domain", "Ribbed Domain parameters have not been set.", "");
                        else
                        {
                            // isActual is turned into the AxisVM long boolean before it is sent.
                            successA = axDomains.SetRibbedDomainActual(domId, ax.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            if (successA <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(successA), "Domain", "Ribbed Domain actual ribs have not been set.", "");
                        }
                    }

                    // Setup Composite Rib Domain
                    if (ax.Value.TYPE == DomainType.COMPOSITE)
                    {
                        RDomainCompositeRib crd;
                        crd = new RDomainCompositeRib
                        {
                            d = ax.Value.d_DIST,
                            Direction = ax.Value.dir.t,
                            EccType = ax.Value.ribEccType.t,
                            Eccentricity = ax.Value.ribConstEcc,
                            ActualRibs = ax.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            HasCustomShear = ax.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            CustomShear = ax.Value.customShear,
                            Origin = new RPoint3d()
                            {
                                x = ax.Value.p1_origin_ref.X,
                                y = ax.Value.p1_origin_ref.Y,
                                z = ax.Value.p1_origin_ref.Z
                            }
                        };
                        // Rib material and cross-section are set only when given with a non-empty
                        // designCode or csName. Otherwise crd keeps its constructed values for
                        // them.
                        if (ax.Value.ribMaterial != null && ax.Value.ribMaterial.designCode != "") crd.RibMaterial = ax.Value.ribMaterial.GenMat(this);
                        if (ax.Value.ribCRS != null && ax.Value.ribCRS.csName != "" && ax.Value.ribCRS.csName != null) crd.CrossSection = ax.Value.ribCRS.GenCrs(this);
                        // The composite, hollow-core, XLAM and custom-stiffness calls take the
                        // domain ID from the first entry of axisid_domain, converted with
                        // Convert.ToInt32, while the follow-up type checks use domId.
                        int hCRD = axDomains.SetCompositeRibParameters(Convert.ToInt32(ax.Value.axisid_domain[0]), ref crd);
                        // Failure means a non-positive return or the domain not being flagged as
                        // composite rib. In the second case the positive return value is still
                        // passed to GetErrorEnumMember.
                        if (hCRD <= 0 || axDomains.get_IsCompositeRib(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(hCRD), "Domain", "Composite Rib Domain parameters have not been set.", "");
                    }

                    // Setup Hollow Core Domain
                    if (ax.Value.TYPE == DomainType.HOLLOW)
                    {
                        // The hollow-core slab is given its width b, spacing d, hole diameter fi,
                        // height h, hole type, direction and the shared origin point.
                        RDomainHollowCore hcd;
                        hcd = new RDomainHollowCore
                        {
                            b = ax.Value.b_width,
                            d = ax.Value.d_DIST,
                            Direction = ax.Value.dir.t,
                            fi = ax.Value.Fi_diameter,
                            h = ax.Value.h_height,
                            HoleType = ax.Value.holeType.t,
                            Origin = new RPoint3d()
                            {
                                x = ax.Value.p1_origin_ref.X,
                                y = ax.Value.p1_origin_ref.Y,
                                z = ax.Value.p1_origin_ref.Z
                            }
                        };
                        int hcDom = axDomains.SetHollowCoreParameters(Convert.ToInt32(ax.Value.axisid_domain[0]), ref hcd);
                        // As with the other slab types, failure covers both a non-positive return
                        // and the domain not being marked as hollow core.
                        if (hcDom <= 0 || axDomains.get_IsHollowCore(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(hcDom), "Domain", "Hollow Core Domain parameters have not been set.", "");
                    }

                    // Setup XLAM
                    if (ax.Value.TYPE == DomainType.XLAM)
                    {
                        RXLAMParams xlam;
                        // The two boolean factors are turned into long booleans. XLAMindex comes
                        // from GenXLAMPanel on this component, so the panel is generated before
                        // the parameters are sent.
                        xlam = new RXLAMParams
                        {
                            k_def = ax.Value.k_def,
                            k_fin = ax.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            k_sys = ax.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            ServiceClass = ax.Value.serviceClass.t,
                            TopLayerDirection = ax.Value.topLayDir.t,
                            XLAMindex = ax.Value.xlamPanel.GenXLAMPanel(this),
                        };
                        int hXLAM = axDomains.SetXLAMParameters_V161(Convert.ToInt32(ax.Value.axisid_domain[0]), ref xlam);
                        if (hXLAM <= 0 || axDomains.get_IsXLAM(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(hXLAM), "Domain", "CLT Domain parameters have not been set.", "");
                    }

                    // Setup Custom Stiffness
                    if (ax.Value.TYPE == DomainType.CUSTOM && ax.Value.A != null && ax.Value.B != null && ax.Value.S != null && ax.Value.D != null)
                    {
                        // Custom stiffness runs only when all four matrices are present. Each 3x3
                        // matrix is copied row by row, eNM taking element [N-1, M-1]; for example,
                        // e23 = A[1, 2].
                        RMatrix3x3 A = new RMatrix3x3()
                        {
                            e11 = ax.Value.A[0, 0],
                            e12 = ax.Value.A[0, 1],
                            e13 = ax.Value.A[0, 2],
                            e21 = ax.Value.A[1, 0],
                            e22 = ax.Value.A[1, 1],
                            e23 = ax.Value.A[1, 2],
                            e31 = ax.Value.A[2, 0],
                            e32 = ax.Value.A[2, 1],
                            e33 = ax.Value.A[2, 2]
                        };
                        RMatrix3x3 B = new RMatrix3x3()
                        {
                            e11 = ax.Value.B[0, 0],
                            e12 = ax.Value.B[0, 1],
                            e13 = ax.Value.B[0, 2],
                            e21 = ax.Value.B[1, 0],
                            e22 = ax.Value.B[1, 1],
                            e23 = ax.Value.B[1, 2],
                            e31 = ax.Value.B[2, 0],
                            e32 = ax.Value.B[2, 1],
                            e33 = ax.Value.B[2, 2]
                        };
                        RMatrix3x3 D = new RMatrix3x3()
                        {
                            e11 = ax.Value.D[0, 0],
                            e12 = ax.Value.D[0, 1],
                            e13 = ax.Value.D[0, 2],
                            e21 = ax.Value.D[1, 0],
                            e22 = ax.Value.D[1, 1],
                            e23 = ax.Value.D[1, 2],
                            e31 = ax.Value.D[2, 0],
                            e32 = ax.Value.D[2, 1],
                            e33 = ax.Value.D[2, 2]
                        };
                        // S is the 2x2 matrix, copied by the same index rule.
                        RMatrix2x2 S = new RMatrix2x2()
                        {
                            e11 = ax.Value.S[0, 0],
                            e12 = ax.Value.S[0, 1],

                            e21 = ax.Value.S[1, 0],
                            e22 = ax.Value.S[1, 1],
                        };
                        int hStiff = axDomains.SetCustomStiffnessMatrix(Convert.ToInt32(ax.Value.axisid_domain[0]), ref A, ref B, ref D, ref S);
                        // Unlike the other slab types, only the return value is checked here, with
                        // no type query afterwards.
                        if (hStiff <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(hStiff), "Domain", "Custom Stiffness Domain parameters have not been set.", "");
                    }

                    // Setup Trapezoidal Domain
                    if (ax.Value.TYPE == DomainType.TRAPEZOID)
                    {
                        RDomainTrapezoidal trap;
                        trap = new RDomainTrapezoidal
                        {
                            b = ax.Value.trap_b,
                            d = ax.Value.trap_d,
                            Direction = ax.Value.dir.t,
                            Eta = ax.Value.trap_eta,
                            h = ax.Value.trap_h,
                            P = ax.Value.trap_p,
                            t = ax.Value.trap_t,
                            V = ax.Value.trap_v,
                            w = ax.Value.trap_w,
                            Origin = new RPoint3d()
                            {
                                x = ax.Value.p1_origin_ref.X,
                                y = ax.Value.p1_origin_ref.Y,
                                z = ax.Value.p1_origin_ref.Z
                            }
                        };
                        // The infill material is skipped when it is empty and also when it equals
                        // Material.Default. The plate material only needs a non-empty designCode.
                        if (ax.Value.infillMaterial != null && ax.Value.infillMaterial.designCode != "" && !ax.Value.infillMaterial.Equals(Structs.Material.Default)) trap.InfillMaterial = ax.Value.infillMaterial.GenMat(this);
                        if (ax.Value.plateMaterial != null && ax.Value.plateMaterial.designCode != "") trap.PlateMaterial = ax.Value.plateMaterial.GenMat(this);
                        int hTrap = axDomains.SetTrapezoidalParameters(domId, ref trap);
                        // This failure is reported under the category "Domains", not "Domain" as
                        // elsewhere.
                        if (hTrap <= 0 || axDomains.get_IsTrapezoidal(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(hTrap), "Domains", "Trapezoidal Domain parameters have not been set.", "");
                    }

                    // Setup Eccentricity
                    if (ax.Value.eccentricity != null && ax.Value.eccentricity.type.t != default)
                    {
                        // Eccentricity is set only for a type other than the enum default. All
                        // three offsets and all three points are sent, whatever the type.
                        RDomainExcentricity rExec;
                        rExec = new RDomainExcentricity()
                        {
                            exc1 = ax.Value.eccentricity.eccentricities.x,
                            exc2 = ax.Value.eccentricity.eccentricities.y,
                            exc3 = ax.Value.eccentricity.eccentricities.z,
                            ExcentricityType = ax.Value.eccentricity.type.t,
                            GroupID = ax.Value.eccentricity.groupID,
                            P1 = new RPoint3d()
                            {
                                x = ax.Value.eccentricity.P1.X,
                                y = ax.Value.eccentricity.P1.Y,
                                z = ax.Value.eccentricity.P1.Z
                            },
                            P2 = new RPoint3d()
                            {
                                x = ax.Value.eccentricity.P2.X,
                                y = ax.Value.eccentricity.P2.Y,
                                z = ax.Value.eccentricity.P2.Z
                            },
                            P3 = new RPoint3d()
                            {
                                x = ax.Value.eccentricity.P3.X,
                                y = ax.Value.eccentricity.P3.Y,
                                z = ax.Value.eccentricity.P3.Z
                            }
                        };
                        // A new eccentricity group is created first, and its return is checked
                        // only for failure. The group that SetExcentricity uses is the groupID
                        // carried in rExec from the input.
                        int hEcc = axDomains.CreateNewExcentricityGroup();
                        if (hEcc <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(hEcc), "Domain", "Domain Eccentricity Group(s) have not been created.", "");
                        // hEcc is reused for the set call's result. The failure check also queries
                        // get_IsExcentic on the domain.
                        hEcc = axDomains.SetExcentricity(domId, ref rExec);
                        if (hEcc <= 0 || axDomains.get_IsExcentic(domId) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<EDomainsError>(hEcc), "Domain", "Domain Eccentricities have not been set.", "");
                    }
                }
                // The clone is added after all steps, even when creating the domain failed, so the
                // returned values carry whatever IDs were recorded along the way.
                ret.Add(ax.Value.Clone());
            }
            return ret;
        }

        /// <summary>
        /// Moves nodes that already exist in the model: every point of every AxisPoint is collected
        /// in list order and paired by position with ids in a single BulkSetNodeCoord call. ids
        /// must therefore hold one node ID per point in that same order, and the call's return
        /// value is not checked.
        /// </summary>
        public void DrawPoints_JP(List<AxisPoint> lista1, Array ids)
        {
            List<RPoint3d> pts = new List<RPoint3d>();
            foreach (AxisPoint ax in lista1)
            {
                // Points of one AxisPoint follow one another, and the next AxisPoint's points come
                // after them.
                foreach (var item in ax.Value.point)
                {
                    RPoint3d rPt;
                    rPt = new RPoint3d();
                    rPt.x = item.X;
                    rPt.y = item.Y;
                    rPt.z = item.Z;
                    pts.Add(rPt);
                }
            }
            axNodes.BulkSetNodeCoord(ids, pts.ToArray());
        }

        /// <summary>
        /// Moves the end nodes of existing lines. For each AxisLine, only valid straight, arc or
        /// circle curves count; their start points are appended first, then their end points. For
        /// example, curves c0 and c1 give s0, s1, e0, e1, and ids must list the nodes in that
        /// order.
        /// </summary>
        public void DrawLines_JP(List<AxisLine> lista123, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();
            foreach (AxisLine ax in lista123)
            {
                List<Curve> crvs = ax.Value.line;
                // The arrays are sized to all curves; only the first ind entries, filled by the
                // curves that are not skipped, are used.
                RPoint3d[] startC = new RPoint3d[crvs.Count];
                RPoint3d[] endC = new RPoint3d[crvs.Count];
                List<RLineData> rDatal = new List<RLineData>();
                int ind = 0;
                foreach (Curve item in crvs)
                {
                    // && binds tighter than ||, so a curve is skipped when it is neither linear,
                    // arc nor circle, or when it is not valid.
                    if (!item.IsLinear() && !item.IsArc() && !item.IsCircle() || !item.IsValid) continue;
                    RPoint3d value1 = new RPoint3d() { x = item.PointAtStart.X, y = item.PointAtStart.Y, z = item.PointAtStart.Z };
                    RPoint3d value2 = new RPoint3d() { x = item.PointAtEnd.X, y = item.PointAtEnd.Y, z = item.PointAtEnd.Z };
                    startC[ind] = value1;
                    endC[ind] = value2;
                    ind++;
                }

                // Take(ind) keeps only the slots filled by curves that were not skipped, starts
                // before ends.
                points.AddRange(startC.Take(ind));
                points.AddRange(endC.Take(ind));
            }
            // The points of all lines are written in one call, matched to ids by position.
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }
        // Mesh //

        public void DrawMeshSurfaces_JP(List<AxisMesh> lista, Array ids)
        {
            // Repositions the nodes of mesh-based surfaces: one point per topology vertex of each
            // mesh, meshes in list order, all sent with ids in one BulkSetNodeCoord call.
            List<RPoint3d> points = new List<RPoint3d>();
            foreach (AxisMesh ax in lista)
            {
                // Topology vertices merge coincident mesh vertices, so count is the number of
                // distinct vertex positions, and ids must hold one node per such position.
                MeshTopologyVertexList list = ax.Value.mesh.TopologyVertices;
                int count = list.Count;
                Point3f[] point3Fs = new Point3f[count];
                for (int i = 0; i < count; i++)
                {
                    // ElementAt is the LINQ extension, applied to the vertex list by index.
                    point3Fs[i] = list.ElementAt(i);
                }
                RPoint3d[] value1 = new RPoint3d[count];
                int ind = 0;
                foreach (Point3f item in point3Fs)
                {
                    // The explicit cast widens the single-precision vertex to a double-precision
                    // point before copying its coordinates.
                    Point3d tmp = (Point3d)item;
                    RPoint3d value = new RPoint3d() { x = tmp.X, y = tmp.Y, z = tmp.Z };
                    value1[ind] = value;
                    ind++;
                }
                // Points are concatenated mesh after mesh. For example, meshes with 4 and 6
                // topology vertices give 10 points, the first 4 from the first mesh.
                points.AddRange(value1);
            }
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }

        /// <summary>
        /// Uses the same procedure as DrawMeshSurfaces_JP for domain meshes: topology vertices of
        /// every mesh, in list order, are written to the nodes in ids.
        /// </summary>
        public void DrawMeshDomains_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();
            foreach (AxisMesh ax in lista)
            {
                // The order within each mesh is the topology vertex order, and ids must follow it.
                MeshTopologyVertexList list = ax.Value.mesh.TopologyVertices;
                int count = list.Count;
                Point3f[] point3Fs = new Point3f[count];
                for (int i = 0; i < count; i++)
                {
                    point3Fs[i] = list.ElementAt(i);
                }
                RPoint3d[] value1 = new RPoint3d[count];
                int ind = 0;
                foreach (Point3f item in point3Fs)
                {
                    Point3d tmp = (Point3d)item;
                    RPoint3d value = new RPoint3d() { x = tmp.X, y = tmp.Y, z = tmp.Z };
                    value1[ind] = value;
                    ind++;
                }
                // Each mesh's points are appended after those of the previous mesh.
                points.AddRange(value1);
            }
            // All meshes are moved in one call. ids must list exactly as many nodes as there are
            // topology vertices in total.
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }

        /// <summary>
        /// Repositions the nodes of mesh edges in the same way: topology vertices of each mesh,
        /// concatenated in list order, are passed with ids to BulkSetNodeCoord.
        /// </summary>
        public void DrawMeshEdges_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> points = new List<RPoint3d>();
            foreach (AxisMesh ax in lista)
            {
                // Coincident mesh vertices appear once here, so edges sharing a corner move a
                // single node.
                MeshTopologyVertexList list = ax.Value.mesh.TopologyVertices;
                int count = list.Count;
                Point3f[] point3Fs = new Point3f[count];
                for (int i = 0; i < count; i++)
                {
                    point3Fs[i] = list.ElementAt(i);
                }
                RPoint3d[] value1 = new RPoint3d[count];
                int ind = 0;
                foreach (Point3f item in point3Fs)
                {
                    Point3d tmp = (Point3d)item;
                    RPoint3d value = new RPoint3d() { x = tmp.X, y = tmp.Y, z = tmp.Z };
                    value1[ind] = value;
                    ind++;
                }
                points.AddRange(value1);
            }
            // The point count must match ids position by position for each node to receive its
            // intended coordinate.
            axNodes.BulkSetNodeCoord(ids, points.ToArray());
        }
    }
}
