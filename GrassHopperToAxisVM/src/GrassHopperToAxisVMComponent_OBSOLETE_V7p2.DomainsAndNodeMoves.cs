/*
 * Sends domain geometry to AxisVM and moves nodes that already exist there. DrawDomains goes
 * through a fixed order for each domain: boundary nodes, then lines that join the nodes into a
 * closed loop, then the domain built from those lines, then holes, then type-specific settings on
 * the new domain index. Each step needs the ids returned by the step before it. The ids are also
 * written back onto the domain value. The *_JP methods flatten Rhino points into one coordinate
 * list for BulkSetNodeCoord, which pairs each coordinate with the node at the same position in the
 * ids array. All methods share the axNodes, axLines and axDomains collections of this component,
 * and failures are reported through AddError without stopping the loop.
 */
using System;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Grasshopper.GUI;
using Rhino;
using Rhino.Collections;
using Rhino.Geometry.Collections;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Rhino.DocObjects;
using static GrassHopperToAxisVM.Structs;
using Insert = Grasshopper.Kernel.Parameters.Param_String;
using Rhino.Geometry.Intersect;
using Grasshopper.Kernel.Types;
using System.Drawing.Printing;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Runtime.ExceptionServices;
using Rhino.Display;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Returns a clone of each domain that has a non-null outline, even when some of its sends
        /// failed; null entries and domains without a polyline are left out of the result.
        /// </summary>
        public List<AxisMember> DrawDomains(List<AxisDomain> lista)
        {
            // These are filled by the bulk-add calls through ref and are declared outside the
            // loop, so every domain reuses them; idl holds the outer boundary's line ids first and
            // then each hole's line ids in turn.
            Array ids = null, idl = null, ids_ = null;
            List<AxisMember> members = new List<AxisMember>();
            foreach (AxisDomain domain in lista)
            {
                // Null list entries are skipped silently, with no error reported.
                if (domain == null) continue;
                RSurfaceAttr rDomain = new RSurfaceAttr();

                //zapis parametrów domeny
                if (domain.Value.material != null && domain.Value.material.designCode != "")
                    rDomain.MaterialId = domain.Value.material.GenMat(this);
                else rDomain.MaterialId = Structs.Material.Default.GenMat(this);
                // A thickness of zero is read as unset and replaced by the default thickness; only
                // the x component is used as the constant thickness.
                if (domain.Value.thickness.thicknesses.x != 0) rDomain.Thickness = domain.Value.thickness.thicknesses.x;
                else rDomain.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;
                rDomain.SurfaceType = domain.Value.surfaceType.t;

                Structs.AxReference xRef = domain.Value.refX;
                // The reference is applied only when it is not the default reference and already
                // has a nonzero AxisVM id; otherwise RefXId keeps its default value.
                if (xRef != null && !xRef.Equals(Structs.AxReference.Default) && xRef.axisid != 0)
                    rDomain.RefXId = xRef.axisid;

                Structs.AxReference zRef = domain.Value.refZ;
                // Same rule as the X reference: default references and references without an
                // AxisVM id leave RefZId unset.
                if (zRef != null && !zRef.Equals(Structs.AxReference.Default) && zRef.axisid != 0)
                    rDomain.RefZId = zRef.axisid;

                // A domain without an outline is skipped here, after its attributes were built; it
                // sends nothing and is not returned.
                if (domain.Value.polyline == null)
                    continue;

                // Only the start point of each segment is kept, because in a closed outline
                // segment i ends where segment i+1 starts; a four-segment rectangle sends four
                // nodes, not five.
                List<Point3d> list = new List<Point3d>();
                foreach (Curve curve in domain.Value.polyline)
                    list.Add(curve.PointAtStart);

                // bids keeps segment order, so bids[i] is the start of polyline[i].
                RPoint3d[] bids = new RPoint3d[list.Count];
                int n = 0;
                foreach (Point3d p in list)
                {
                    RPoint3d rp = new RPoint3d
                    {
                        x = p.X,
                        y = p.Y,
                        z = p.Z
                    };
                    bids[n] = rp;
                    n++;
                }
                // BulkAdd fills ids with the new node indices in the order of bids; a result of
                // zero or less is an error code, which is reported while execution carries on.
                int res1 = axNodes.BulkAdd(bids, ref ids);
                if (res1 <= 0)
                    AddError((EGeneralError)res1, "Domain", "Points of Domain(s) have not been sent.");
                
                // The stored point ids are cleared and then replaced, so a domain sent again holds
                // only its latest nodes; UIDs are looked up from the same ids.
                domain.Value.ClearPointIDs();
                domain.Value.AddPointIDs(ids);
                domain.Value.ClearPointUIDs();
                domain.Value.AddPointUIDs(GetPointUIDs(ids));
                
                int[] _ids;
                // After conversion, _ids[i] is the AxisVM node at the start of polyline[i].
                _ids = Converter.ToArray(ids);
                List<RLineData> blines = new List<RLineData>();
                // Each node is joined to the next, and the last one wraps to node 0 to close the
                // loop; with nodes 10, 11, 12 the lines are 10-11, 11-12 and 12-10.
                for (int i = 0; i < _ids.Length; i++)
                {
                    // The segment is looked up by node index, which ties the number of returned
                    // ids to the number of polyline segments.
                    Curve curve = domain.Value.polyline[i];
                    RLineData rLine = new RLineData();
                    if (i < _ids.Length - 1)
                    {
                        rLine.NodeId1 = _ids[i];
                        rLine.NodeId2 = _ids[i + 1];
                    }
                    else
                    {
                        rLine.NodeId1 = _ids[i];
                        rLine.NodeId2 = _ids[0];
                    }
                    // Straight segments become straight lines and arcs or circles become circle
                    // arcs; any other curve type hits continue, so no line is made for that edge.
                    if (curve.IsLinear())
                        rLine.GeomType = ELineGeomType.lgtStraightLine;
                    else if (curve.IsArc() || curve.IsCircle())
                    {
                        rLine.GeomType = ELineGeomType.lgtCircleArc;
                        RCircleArcGeomData rarc = new RCircleArcGeomData();
                        // When TryGetArc fails, the line keeps the arc geometry type but with
                        // zeroed arc data.
                        if (curve.TryGetArc(out Arc arc))
                        {
                            rarc.Center.x = arc.Center.X;
                            rarc.Center.y = arc.Center.Y;
                            rarc.Center.z = arc.Center.Z;
                            rarc.NormalVector.x = arc.Plane.Normal.X;
                            rarc.NormalVector.y = arc.Plane.Normal.Y;
                            rarc.NormalVector.z = arc.Plane.Normal.Z;
                            // RhinoCommon gives Arc.Angle in radians.
                            rarc.Alfa = arc.Angle;
                        }
                        rLine.CircleArc = rarc;
                    }
                    else continue;
                    blines.Add(rLine);
                }

                // All boundary lines go in one call, and idl receives their indices in the order
                // of blines, which is the order the domain is built from.
                int res3 = axLines.BulkAdd(blines.ToArray(), ref idl);
                if (res3 <= 0)
                    AddError(Converter.GetErrorEnumMember<ELineError>(res3),
                        "Domain", "Lines of Domain(s) have not been sent.");
                // Line ids are cleared and replaced the same way as the point ids above.
                domain.Value.ClearLineIDs();
                domain.Value.AddLineIDs(idl);
                domain.Value.ClearLineUIDs();
                domain.Value.AddLineUIDs(GetLineUIDs(idl));
                // A positive result is the new domain's index; res2 addresses this domain in every
                // later call on axDomains.
                int res2 = axDomains.Add(idl, ref rDomain);
                if (res2 <= 0)
                    AddError(Converter.GetErrorEnumMember<EDomainsError>(res2),
                        "Domain", "Domain(s) have not been sent.");
                else
                {
                    // Colours and everything that follows are applied only when the domain was
                    // created.
                    axDomains[res2].MaterialColour = domain.Value.materialColor;
                    axDomains[res2].ContourColour = domain.Value.contourColor;

                    //zapis otworów w domenie
                    foreach (PolyCurve hole in domain.Value.holes)
                    {
                        List<Point3d> list_ = new List<Point3d>();
                        // Segment start points are read through SegmentCount and SegmentCurve, so
                        // a hole must be a closed polycurve for the wrap-around line to follow its
                        // shape.
                        for (int k = 0; k < hole.SegmentCount; k++)
                            list_.Add(hole.SegmentCurve(k).PointAtStart);

                        RPoint3d[] bids_ = new RPoint3d[list_.Count];
                        int p_ = 0;
                        foreach (Point3d p_1 in list_)
                        {
                            RPoint3d rp = new RPoint3d
                            {
                                x = p_1.X,
                                y = p_1.Y,
                                z = p_1.Z
                            };
                            bids_[p_] = rp;
                            p_++;
                        }
                        int res4 = axNodes.BulkAdd(bids_, ref ids_);
                        if (res4 <= 0)
                            AddError((EGeneralError)res4, "Domain", "Points of Domain hole(s) have not been sent.");

                        // Hole ids are appended without clearing, so the stored lists hold the
                        // outer boundary ids followed by each hole's ids in turn.
                        domain.Value.AddPointIDs(ids_);
                        domain.Value.AddPointUIDs(GetPointUIDs(ids_));

                        int[] _ids_;
                        _ids_ = Converter.ToArray(ids_);
                        List<RLineData> blines_ = new List<RLineData>();
                        for (int i = 0; i < _ids_.Length; i++)
                        {
                            // As with the boundary, the segment is indexed by node index, so
                            // segment i runs from _ids_[i] to the next node.
                            Curve curve = hole.SegmentCurve(i);
                            RLineData rLine = new RLineData();
                            if (i < _ids_.Length - 1)
                            {
                                rLine.NodeId1 = _ids_[i];
                                rLine.NodeId2 = _ids_[i + 1];
                            }
                            else
                            {
                                rLine.NodeId1 = _ids_[i];
                                rLine.NodeId2 = _ids_[0];
                            }
                            // The same classification as the outer boundary: curves that are not
                            // straight, arc or circle are left out.
                            if (curve.IsLinear())
                                rLine.GeomType = ELineGeomType.lgtStraightLine;
                            else if (curve.IsArc() || curve.IsCircle())
                            {
                                rLine.GeomType = ELineGeomType.lgtCircleArc;
                                RCircleArcGeomData rarc = new RCircleArcGeomData();
                                if (curve.TryGetArc(out Arc arc))
                                {
                                    rarc.Center.x = arc.Center.X;
                                    rarc.Center.y = arc.Center.Y;
                                    rarc.Center.z = arc.Center.Z;
                                    rarc.NormalVector.x = arc.Plane.Normal.X;
                                    rarc.NormalVector.y = arc.Plane.Normal.Y;
                                    rarc.NormalVector.z = arc.Plane.Normal.Z;
                                    rarc.Alfa = arc.Angle;
                                }
                                rLine.CircleArc = rarc;
                            }
                            else continue;
                            blines_.Add(rLine);
                        }

                        // idl is overwritten with this hole's line ids; the boundary line ids were
                        // already saved onto the domain above.
                        int res5 = axLines.BulkAdd(blines_.ToArray(), ref idl);
                        if (res5 <= 0)
                            AddError(Converter.GetErrorEnumMember<ELineError>(res5),
                                "Domain", "Lines of Domain hole(s) have not been sent.");
                        domain.Value.AddLineIDs(idl);
                        domain.Value.AddLineUIDs(GetLineUIDs(idl));
                        // AddHole attaches the hole to domain res2 using only the lines just
                        // created for it.
                        int res6 = axDomains[res2].AddHole(idl);
                        if (res6 <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res6),
                                "Domain", "Domain hole(s) have not been sent.");
                    }
                    // The domain index is stored as a one-element array, replacing any earlier
                    // domain ids and UIDs.
                    int[] domainIds = { res2 };
                    domain.Value.ClearDomainIDs();
                    domain.Value.AddDomainIDs(domainIds);
                    domain.Value.ClearDomainUIDs();
                    domain.Value.AddDomainUIDs(GetDomainUIDs(domainIds));

                    //zapis variable thickness w domenie
                    if (domain.Value.thickness != null && domain.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant)
                    {
                        Structs.AxDomainThickness dvt = domain.Value.thickness;
                        // t1 and t2 are the thicknesses at reference points P1 and P2, taken from
                        // the x and y thickness components.
                        RDomainVariableThickness rdvt = new RDomainVariableThickness
                        {
                            VariableThicknessType = dvt.type.t,
                            t1 = dvt.thicknesses.x,
                            t2 = dvt.thicknesses.y,
                            P1 = new RPoint3d
                            {
                                x = dvt.P1.X,
                                y = dvt.P1.Y,
                                z = dvt.P1.Z
                            },
                            P2 = new RPoint3d
                            {
                                x = dvt.P2.X,
                                y = dvt.P2.Y,
                                z = dvt.P2.Z
                            }
                        };
                        // Only the two-way type uses a third thickness, taken from the z
                        // component, and a third point.
                        if (rdvt.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                        {
                            rdvt.t3 = dvt.thicknesses.z;
                            rdvt.P3.x = dvt.P3.X;
                            rdvt.P3.y = dvt.P3.Y;
                            rdvt.P3.z = dvt.P3.Z;
                        }
                        // The variable thickness is set on the domain index returned by Add.
                        int res7 = axDomains.SetVariableThickness(res2, ref rdvt);
                        if (res7 <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res7),
                                "Domain", "Domain variable thickness have not been set.");
                    }

                    //zapis Ribbed Domain parameters
                    if (domain.Value.TYPE == DomainType.RIBBED)
                    {
                        RPoint3d point = new RPoint3d
                        {
                            x = domain.Value.p1_origin_ref.X,
                            y = domain.Value.p1_origin_ref.Y,
                            z = domain.Value.p1_origin_ref.Z
                        };
                        RRibbedDomainParameters xParams = new RRibbedDomainParameters
                        {
                            AutoExcentricityType = domain.Value.aetypeX.t,
                            d = domain.Value.xd,
                            exc = domain.Value.xConstEcc,
                            h = domain.Value.xh,
                            w = domain.Value.xw
                        };
                        RRibbedDomainParameters yParams = new RRibbedDomainParameters
                        {
                            AutoExcentricityType = domain.Value.aetypeY.t,
                            d = domain.Value.yd,
                            exc = domain.Value.yConstEcc,
                            h = domain.Value.yh,
                            w = domain.Value.yw
                        };
                        int res13 = axDomains.SetRibbedDomainParameters(res2, ref point, ref xParams, ref yParams);
                        int res13_ = -1;
                        // The call counts as a success only when it returns a positive value and
                        // AxisVM also reports the domain as ribbed; only then is the actual-ribs
                        // flag set.
                        if (!(res13 > 0 && axDomains.IsRibbed[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res13),
                                "Domain", "Ribbed Domain parameters have not been set.");
                        else
                        {
                            // isActual is turned into the long boolean that AxisVM expects.
                            res13_ = axDomains.SetRibbedDomainActual(res2, domain.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            if (res13_ <= 0)
                                AddError(Converter.GetErrorEnumMember<EDomainsError>(res13_),
                                    "Domain", "Ribbed Domain actual ribs have not been set.");
                        }
                    }

                    //zapis Composite Rib Domain parameters
                    if (domain.Value.TYPE == DomainType.COMPOSITE)
                    {
                        // The boolean options are turned into long booleans; direction and
                        // eccentricity type come from their wrappers through .t.
                        RDomainCompositeRib rdcparams = new RDomainCompositeRib
                        {
                            d = domain.Value.d_DIST,
                            Direction = domain.Value.dir.t,
                            EccType = domain.Value.ribEccType.t,
                            Eccentricity = domain.Value.ribConstEcc,
                            ActualRibs = domain.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            HasCustomShear = domain.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            CustomShear = domain.Value.customShear,
                            Origin = new RPoint3d
                            {
                                x = domain.Value.p1_origin_ref.X,
                                y = domain.Value.p1_origin_ref.Y,
                                z = domain.Value.p1_origin_ref.Z
                            }
                        };
                        // Rib material and cross-section are sent only when given; otherwise these
                        // fields keep their default values.
                        if (domain.Value.ribMaterial != null && domain.Value.ribMaterial.designCode != "")
                            rdcparams.RibMaterial = domain.Value.ribMaterial.GenMat(this);
                        if (domain.Value.ribCRS != null && domain.Value.ribCRS.csName != "" && domain.Value.ribCRS.csName != null)
                            rdcparams.CrossSection = domain.Value.ribCRS.GenCrs(this);
                        int res12 = axDomains.SetCompositeRibParameters(domain.Value.axisid_domain[0], ref rdcparams);
                        // As with ribbed domains, success requires both a positive result and the
                        // composite-rib flag on domain res2.
                        if (!(res12 > 0 && axDomains.IsCompositeRib[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res12),
                                "Domain", "Composite Rib Domain parameters have not been set.");
                    }

                    //zapis Hollow Core parameters
                    if (domain.Value.TYPE == DomainType.HOLLOW)
                    {
                        // Hollow core settings use the shared spacing, direction and origin
                        // fields, together with the hole type and its sizes.
                        RDomainHollowCore rdhparams = new RDomainHollowCore
                        {
                            b = domain.Value.b_width,
                            d = domain.Value.d_DIST,
                            Direction = domain.Value.dir.t,
                            fi = domain.Value.Fi_diameter,
                            h = domain.Value.h_height,
                            HoleType = domain.Value.holeType.t,
                            Origin = new RPoint3d
                            {
                                x = domain.Value.p1_origin_ref.X,
                                y = domain.Value.p1_origin_ref.Y,
                                z = domain.Value.p1_origin_ref.Z
                            }
                        };
                        int res11 = axDomains.SetHollowCoreParameters(domain.Value.axisid_domain[0], ref rdhparams);
                        // Success requires both a positive result and the hollow-core flag on
                        // domain res2.
                        if (!(res11 > 0 && axDomains.IsHollowCore[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res11),
                                "Domain", "Hollow Core Domain parameters have not been set.");
                    }

                    //zapis XLAM parameters - wersja 16.1
                    if (domain.Value.TYPE == DomainType.XLAM)
                    {
                        // The three k flags are turned into long booleans, and the XLAM panel
                        // index is produced by GenXLAMPanel before the call.
                        RXLAMParams rdxparams = new RXLAMParams
                        {
                            k_def = domain.Value.k_def,
                            k_fin = domain.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            k_sys = domain.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            ServiceClass = domain.Value.serviceClass.t,
                            TopLayerDirection = domain.Value.topLayDir.t,
                            XLAMindex = domain.Value.xlamPanel.GenXLAMPanel(this)
                        };
                        int res10 = axDomains.SetXLAMParameters_V161(domain.Value.axisid_domain[0], ref rdxparams);
                        // Success requires both a positive result and the XLAM flag on domain
                        // res2.
                        if (!(res10 > 0 && axDomains.IsXLAM[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res10),
                                "Domain", "XLAM Domain parameters have not been set.");
                    }

                    //zapis Custom Stiffness parameters
                    if (domain.Value.TYPE == DomainType.CUSTOM && domain.Value.A != null && domain.Value.B != null && domain.Value.S != null && domain.Value.D != null)
                    {
                        // Each matrix is copied row by row, so eRC takes the value at index [R-1,
                        // C-1]; for example e23 comes from A[1, 2].
                        RMatrix3x3 A = new RMatrix3x3
                        {
                            e11 = domain.Value.A[0, 0],
                            e12 = domain.Value.A[0, 1],
                            e13 = domain.Value.A[0, 2],

                            e21 = domain.Value.A[1, 0],
                            e22 = domain.Value.A[1, 1],
                            e23 = domain.Value.A[1, 2],

                            e31 = domain.Value.A[2, 0],
                            e32 = domain.Value.A[2, 1],
                            e33 = domain.Value.A[2, 2]
                        };

                        RMatrix3x3 B = new RMatrix3x3
                        {
                            e11 = domain.Value.B[0, 0],
                            e12 = domain.Value.B[0, 1],
                            e13 = domain.Value.B[0, 2],

                            e21 = domain.Value.B[1, 0],
                            e22 = domain.Value.B[1, 1],
                            e23 = domain.Value.B[1, 2],

                            e31 = domain.Value.B[2, 0],
                            e32 = domain.Value.B[2, 1],
                            e33 = domain.Value.B[2, 2]
                        };

                        RMatrix3x3 D = new RMatrix3x3
                        {
                            e11 = domain.Value.D[0, 0],
                            e12 = domain.Value.D[0, 1],
                            e13 = domain.Value.D[0, 2],

                            e21 = domain.Value.D[1, 0],
                            e22 = domain.Value.D[1, 1],
                            e23 = domain.Value.D[1, 2],

                            e31 = domain.Value.D[2, 0],
                            e32 = domain.Value.D[2, 1],
                            e33 = domain.Value.D[2, 2]
                        };

                        // The shear matrix S is 2x2, while A, B and D are 3x3.
                        RMatrix2x2 S = new RMatrix2x2
                        {
                            e11 = domain.Value.S[0, 0],
                            e12 = domain.Value.S[0, 1],

                            e21 = domain.Value.S[1, 0],
                            e22 = domain.Value.S[1, 1]
                        };

                        int res15 = axDomains.SetCustomStiffnessMatrix(domain.Value.axisid_domain[0], ref A, ref B, ref D, ref S);
                        // Only the return value is checked here; no stiffness flag is read back
                        // from the domain.
                        if (res15 <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res15),
                                "Domain", "Custom Stiffness Domain parameters have not been set.");
                    }

                    //zapis Trapezoidal Domain parameters
                    if (domain.Value.TYPE == DomainType.TRAPEZOID)
                    {
                        // Trapezoidal settings take the trap_ fields, the shared direction and the
                        // shared origin point.
                        RDomainTrapezoidal rdtparams = new RDomainTrapezoidal
                        {
                            b = domain.Value.trap_b,
                            d = domain.Value.trap_d,
                            Direction = domain.Value.dir.t,
                            Eta = domain.Value.trap_eta,
                            h = domain.Value.trap_h,
                            P = domain.Value.trap_p,
                            t = domain.Value.trap_t,
                            V = domain.Value.trap_v,
                            w = domain.Value.trap_w,
                            Origin = new RPoint3d
                            {
                                x = domain.Value.p1_origin_ref.X,
                                y = domain.Value.p1_origin_ref.Y,
                                z = domain.Value.p1_origin_ref.Z
                            }
                        };
                        // The infill material is skipped when it is missing, has an empty design
                        // code, or equals the default material; the plate material is checked only
                        // for presence and design code.
                        if (domain.Value.infillMaterial != null && domain.Value.infillMaterial.designCode != "" && !domain.Value.infillMaterial.Equals(Structs.Material.Default))
                            rdtparams.InfillMaterial = domain.Value.infillMaterial.GenMat(this);
                        if (domain.Value.plateMaterial != null && domain.Value.plateMaterial.designCode != "")
                            rdtparams.PlateMaterial = domain.Value.plateMaterial.GenMat(this);
                        int res14 = axDomains.SetTrapezoidalParameters(res2, ref rdtparams);
                        // Success requires both a positive result and the trapezoidal flag on
                        // domain res2.
                        if (!(res14 > 0 && axDomains.IsTrapezoidal[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res14),
                                "Domains", "Trapezoidal Domain parameters have not been set.");
                    }

                    //zapis Eccentricity parameters
                    if (domain.Value.eccentricity != null && domain.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined)
                    {
                        RDomainExcentricity excParams = new RDomainExcentricity
                        {
                            exc1 = domain.Value.eccentricity.eccentricities.x,
                            exc2 = domain.Value.eccentricity.eccentricities.y,
                            exc3 = domain.Value.eccentricity.eccentricities.z,
                            ExcentricityType = domain.Value.eccentricity.type.t,
                            GroupID = domain.Value.eccentricity.groupID,
                            P1 = new RPoint3d
                            {
                                x = domain.Value.eccentricity.P1.X,
                                y = domain.Value.eccentricity.P1.Y,
                                z = domain.Value.eccentricity.P1.Z
                            },
                            P2 = new RPoint3d
                            {
                                x = domain.Value.eccentricity.P2.X,
                                y = domain.Value.eccentricity.P2.Y,
                                z = domain.Value.eccentricity.P2.Z
                            },
                            P3 = new RPoint3d
                            {
                                x = domain.Value.eccentricity.P3.X,
                                y = domain.Value.eccentricity.P3.Y,
                                z = domain.Value.eccentricity.P3.Z
                            }
                        };
                        // A new eccentricity group is created before the eccentricity is set; a
                        // failure is reported, but the set is still attempted.
                        var res16 = axDomains.CreateNewExcentricityGroup();
                        if (res16 <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res16),
                                "Domain", "Domain Eccentricity Group(s) have not been created.");
                        var res17 = axDomains.SetExcentricity(res2, ref excParams);
                        // Success requires both a positive result and the eccentric flag on domain
                        // res2.
                        if (!(res17 > 0 && axDomains.IsExcentic[res2] != ELongBoolean.lbFalse))
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(res17),
                                "Domain", "Domain Eccentricities have not been set.");
                    }
                }
                // The clone is taken after the ids were written back, so the returned members
                // carry the AxisVM ids of this pass.
                members.Add(domain.Value.Clone());
            }
            return members;
        }

        /// <summary>
        /// Every point of every AxisPoint is flattened in list order into one coordinate array, and
        /// BulkSetNodeCoord moves the node at the same position in ids to each coordinate, so ids
        /// must be in that same order.
        /// </summary>
        public void DrawPoints_JP(List<AxisPoint> lista1, Array ids)
        {
            List<RPoint3d> nd = new List<RPoint3d>();
            foreach (AxisPoint point in lista1)
            {
                foreach (Point3d point3d in point.Value.point)
                {
                    RPoint3d rp = new RPoint3d
                    {
                        x = point3d.X,
                        y = point3d.Y,
                        z = point3d.Z
                    };
                    nd.Add(rp);
                }
            }
            axNodes.BulkSetNodeCoord(ids, nd.ToArray());
        }

        /// <summary>
        /// For each AxisLine, all kept start points are added first and then all kept end points;
        /// curves c0 and c1 give s0, s1, e0, e1, so ids must follow that grouping.
        /// </summary>
        public void DrawLines_JP(List<AxisLine> lista123, Array ids)
        {
            List<RPoint3d> nd = new List<RPoint3d>();
            foreach (AxisLine line in lista123)
            {
                List<Curve> list2 = line.Value.line;
                // Both arrays are sized for every curve, while j counts only the curves that are
                // kept.
                RPoint3d[] start = new RPoint3d[list2.Count];
                RPoint3d[] end = new RPoint3d[list2.Count];
                int j = 0;
                foreach (Curve curve in list2)
                {
                    // Curves that are not straight, arc or circle are skipped, and so are invalid
                    // ones, so they contribute no coordinates.
                    if (!curve.IsLinear() && !curve.IsArc() && !curve.IsCircle()) continue;
                    if (!curve.IsValid) continue;
                    RPoint3d p1 = new RPoint3d
                    {
                        x = curve.PointAtStart.X,
                        y = curve.PointAtStart.Y,
                        z = curve.PointAtStart.Z
                    };
                    RPoint3d p2 = new RPoint3d
                    {
                        x = curve.PointAtEnd.X,
                        y = curve.PointAtEnd.Y,
                        z = curve.PointAtEnd.Z
                    };
                    start[j] = p1;
                    end[j] = p2;
                    j++;
                }
                // Take(j) drops the unfilled slots left by skipped curves.
                nd.AddRange(start.Take(j));
                nd.AddRange(end.Take(j));
            }
            axNodes.BulkSetNodeCoord(ids, nd.ToArray());
        }

        /// <summary>
        /// The topology vertices of each mesh, where coincident vertices are merged into one, are
        /// converted and appended mesh after mesh; ids must list the nodes in the same
        /// mesh-then-topology-vertex order.
        /// </summary>
        public void DrawMeshSurfaces_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> nd = new List<RPoint3d>();
            foreach (AxisMesh mesh_ in lista)
            {
                MeshTopologyVertexList vertices = mesh_.Value.mesh.TopologyVertices;
                int size = vertices.Count;
                Point3f[] bids = new Point3f[size];
                for (int i = 0; i < size; i++)
                {
                    bids[i] = vertices.ElementAt(i);
                }
                RPoint3d[] verticesAXIS = new RPoint3d[size];
                int n = 0;
                foreach (Point3f p in bids)
                {
                    // The Point3f to Point3d conversion widens the values, but they keep only
                    // single precision.
                    Point3d p1 = (Point3d)p;
                    RPoint3d rp = new RPoint3d
                    {
                        x = p1.X,
                        y = p1.Y,
                        z = p1.Z
                    };
                    verticesAXIS[n] = rp;
                    n++;
                }
                nd.AddRange(verticesAXIS);
            }
            // The nodes listed in ids are moved to the collected vertex positions in a single
            // call.
            axNodes.BulkSetNodeCoord(ids, nd.ToArray());
        }

        /// <summary>
        /// Uses the same conversion as DrawMeshSurfaces_JP; the ids array that is passed in decides
        /// which nodes move.
        /// </summary>
        public void DrawMeshDomains_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> nd = new List<RPoint3d>();
            foreach (AxisMesh mesh_ in lista)
            {
                MeshTopologyVertexList vertices = mesh_.Value.mesh.TopologyVertices;
                int size = vertices.Count;
                Point3f[] bids = new Point3f[size];
                for (int i = 0; i < size; i++)
                {
                    bids[i] = vertices.ElementAt(i);
                }
                RPoint3d[] verticesAXIS = new RPoint3d[size];
                int n = 0;
                foreach (Point3f p in bids)
                {
                    Point3d p1 = (Point3d)p;
                    RPoint3d rp = new RPoint3d
                    {
                        x = p1.X,
                        y = p1.Y,
                        z = p1.Z
                    };
                    verticesAXIS[n] = rp;
                    n++;
                }
                nd.AddRange(verticesAXIS);
            }
            // As with the surface variant, node k in ids receives the k-th collected vertex.
            axNodes.BulkSetNodeCoord(ids, nd.ToArray());
        }

        /// <summary>
        /// Uses the same conversion as DrawMeshSurfaces_JP, flattening the topology vertices mesh
        /// by mesh for the nodes in ids.
        /// </summary>
        public void DrawMeshEdges_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> nd = new List<RPoint3d>();
            foreach (AxisMesh mesh_ in lista)
            {
                MeshTopologyVertexList vertices = mesh_.Value.mesh.TopologyVertices;
                int size = vertices.Count;
                Point3f[] bids = new Point3f[size];
                for(int i = 0; i < size; i++)
                {
                    bids[i] = vertices.ElementAt(i);
                }
                RPoint3d[] verticesAXIS = new RPoint3d[size];
                int n = 0;
                foreach (Point3f p in bids)
                {
                    Point3d p1 = (Point3d)p;
                    RPoint3d rp = new RPoint3d
                    {
                        x = p1.X,
                        y = p1.Y,
                        z = p1.Z
                    };
                    verticesAXIS[n] = rp;
                    n++;
                }
                nd.AddRange(verticesAXIS);
            }
            axNodes.BulkSetNodeCoord(ids, nd.ToArray());
        }
    }
}
