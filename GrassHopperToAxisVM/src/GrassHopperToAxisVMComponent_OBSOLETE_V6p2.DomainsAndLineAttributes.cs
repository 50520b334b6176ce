/*
 * Sends Grasshopper domain and line definitions into an AxisVM model through the component's
 * axNodes, axLines and axDomains collections, and writes the returned IDs back onto the source
 * objects. DrawDomains handles each domain in a fixed order: it builds the surface attributes,
 * bulk-adds the boundary nodes, joins them into a closed loop of lines and creates the domain from
 * those line IDs. Only after that does it add holes, variable thickness, type-specific parameters
 * and eccentricity. Any return code at or below zero is passed to AddError and processing
 * continues. The line helpers fill an RLineAttr_V161 passed by ref: SetLineExtended covers typed
 * members and calls SetLineReleases and SetLineEccentricity, while SetLineGap fills the gap
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using AxisVM;
using System.IO;
using Path = System.IO.Path;
using File = System.IO.File;
using Rhino.Geometry;
using GrassHopperToAxisVM;
using Grasshopper.Kernel.Types;
using System.Security.Policy;
using static GrassHopperToAxisVM.Structs;
using System.Reflection.Emit;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Returns one clone per input domain that is non-null and has a polyline, including
        /// domains whose creation in AxisVM failed. Each clone carries the point, line and domain
        /// IDs recorded during the send. A null entry, or one with a null polyline, is left out of
        /// the result.
        /// </summary>
        public List<AxisMember> DrawDomains(List<AxisDomain> lista)
        {
            // These arrays are declared once and handed by ref to each BulkAdd call. Each one is
            // read straight after the call that fills it, so a later domain or hole sees only the
            // IDs from its own call.
            System.Array nodeIDs = null, lineIDs = null, holeNodes = null, holeLines = null;


            List<AxisMember> result = new List<AxisMember>();
            foreach (var x in lista)
            {
                if (x == null)
                    continue;

                // The material and thickness set here, plus the surface type and references below,
                // take effect only when axDomains.Add creates the domain. The material falls back
                // to Structs.Material.Default when none is given or its designCode is empty.
                RSurfaceAttr attr = new RSurfaceAttr();

                //material & thickness
                attr.MaterialId = ((x.Value.material != null) && (x.Value.material.designCode != ""))
                    ? x.Value.material.GenMat(this)
                    : Structs.Material.Default.GenMat(this);
                // Zero acts as "not set": a domain whose first thickness component is 0 gets the x
                // thickness of Structs.AxDomainThickness.Default instead.
                if (x.Value.thickness.thicknesses.x != 0)
                    attr.Thickness = x.Value.thickness.thicknesses.x;
                else
                    attr.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;
                attr.SurfaceType = x.Value.surfaceType.t;
                Structs.AxReference refX = x.Value.refX;
                // A reference is copied only when it is non-null, differs from AxReference.Default
                // and has a non-zero AxisVM ID. Otherwise RefXId, and RefZId below, keep the
                // RSurfaceAttr default.
                if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                    attr.RefXId = refX.axisid;
                Structs.AxReference refZ = x.Value.refZ;
                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                    attr.RefZId = refZ.axisid;

                // A domain without a boundary is skipped after its attributes were built. It
                // creates nothing in AxisVM and is not added to the result.
                if (x.Value.polyline == null) 
                    continue;

                //nodes
                List<Point3d> pointList = new List<Point3d>();
                // Only the start point of each boundary curve becomes a node. The closing edge is
                // rebuilt later by linking the last node back to the first, so a boundary of four
                // segments yields four nodes, not five.
                foreach (Curve c in x.Value.polyline)
                    pointList.Add(c.PointAtStart);
                RPoint3d[] points = new RPoint3d[pointList.Count];
                int adderIndex = 0;
                foreach (var ps in pointList) {
                    RPoint3d pnt = new RPoint3d() { x = ps.X, y = ps.Y, z = ps.Z };
                    points[adderIndex] = pnt;
                    adderIndex++;
                }
                // BulkAdd fills nodeIDs through ref. A result at or below zero is cast to
                // EGeneralError for the message, and the method still goes on to build lines from
                // whatever nodeIDs holds.
                int nodeRC = axNodes.BulkAdd(points, ref nodeIDs);
                if (nodeRC <= 0)
                    AddError((EGeneralError)nodeRC, "Domain", "Points of Domain(s) have not been sent.");
                // Clearing first means the stored point IDs belong only to this send. Hole node
                // IDs are appended after these further down, without a second clear.
                x.Value.ClearPointIDs();
                x.Value.AddPointIDs(nodeIDs);
                x.Value.ClearPointUIDs();
                x.Value.AddPointUIDs(GetPointUIDs(nodeIDs));
                // The node IDs are copied into an int array so each edge can pick its two end
                // nodes by index.
                int[] iArrayNodeIds = Converter.ToArray(nodeIDs);

                //lines
                List<RLineData> lineList = new List<RLineData>();
                // The node index also selects the matching polyline curve. Edge i joins node i to
                // node i+1, and the last edge wraps to node 0. For example, IDs [11,12,13] give
                // edges 11-12, 12-13 and 13-11.
                for (int poli = 0; poli < iArrayNodeIds.Length; poli++) {
                    Curve pc = x.Value.polyline[poli];
                    RLineData item = new RLineData();
                    if (poli < iArrayNodeIds.Length - 1) {
                        item.NodeId1 = iArrayNodeIds[poli];
                        item.NodeId2 = iArrayNodeIds[poli + 1];
                    } else {
                        item.NodeId1 = iArrayNodeIds[poli];
                        item.NodeId2 = iArrayNodeIds[0];
                    }
                    // Straight curves become straight lines, and arcs or full circles become
                    // circle-arc lines. A curve of any other kind hits continue, so no RLineData
                    // is added for that edge.
                    if (pc.IsLinear()) {
                        item.GeomType = ELineGeomType.lgtStraightLine;
                    } else if (pc.IsArc() || pc.IsCircle()) {
                        item.GeomType = ELineGeomType.lgtCircleArc;
                        RCircleArcGeomData circlearc = new RCircleArcGeomData();
                        // The centre, plane normal and sweep angle (Rhino's Arc.Angle, in radians)
                        // are copied only when TryGetArc succeeds. If it fails, the edge is still
                        // sent as an arc with a default-valued RCircleArcGeomData.
                        if (pc.TryGetArc(out Arc a)) {
                            circlearc.Center.x = a.Center.X;
                            circlearc.Center.y = a.Center.Y;
                            circlearc.Center.z = a.Center.Z;
                            circlearc.NormalVector.x = a.Plane.Normal.X;
                            circlearc.NormalVector.y = a.Plane.Normal.Y;
                            circlearc.NormalVector.z = a.Plane.Normal.Z;
                            circlearc.Alfa = a.Angle;
                        }
                        item.CircleArc = circlearc;
                    } else continue;
                    lineList.Add(item);
                }
                int lineRV;
                // lineIDs receives the new line IDs in the same order as lineList. That boundary
                // loop is what axDomains.Add consumes next.
                lineRV = axLines.BulkAdd(lineList.ToArray(), ref lineIDs ) ;
                if (lineRV <= 0)
                    AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(lineRV), "Domain", "Lines of Domain(s) have not been sent.");
                // The line IDs follow the same clear-then-add pattern as the points. Hole lines
                // are appended to them later.
                x.Value.ClearLineIDs();
                x.Value.AddLineIDs(lineIDs);
                x.Value.ClearLineUIDs();
                x.Value.AddLineUIDs(GetLineUIDs(lineIDs));

                //Add
                int domAdd;
                // A positive return is the new domain's index, and every later call for this
                // domain uses it. A return at or below zero skips holes, thickness, type
                // parameters and eccentricity, but the domain is still cloned into the result.
                domAdd = axDomains.Add(lineIDs, ref attr);
                if (domAdd <= 0)
                    AddError(Converter.GetErrorEnumMember<EDomainsError>(domAdd), "Domain", "Domain(s) have not been sent.");
                else {
                    // The colours cannot go into RSurfaceAttr here, so they are set on the created
                    // domain through the indexer.
                    axDomains[domAdd].MaterialColour = x.Value.materialColor;
                    axDomains[domAdd].ContourColour = x.Value.contourColor;

                    //Holes
                    foreach (PolyCurve pc in x.Value.holes) {
                        //hole nodes
                        List<Point3d> holePts = new List<Point3d>();
                        // Each hole is a PolyCurve. One node is taken from the start of each
                        // segment, and the loop is closed by index exactly as for the outer
                        // boundary.
                        for (int i = 0; i < pc.SegmentCount; i++)
                            holePts.Add(pc.SegmentCurve(i).PointAtStart);
                        RPoint3d[] rholePts = new RPoint3d[holePts.Count];
                        int holeaddIndex = 0;
                        foreach (var ps in holePts) {
                            RPoint3d pnt = new RPoint3d() { x = ps.X, y = ps.Y, z = ps.Z };
                            rholePts[holeaddIndex] = pnt;
                            holeaddIndex++;
                        }
                        // holeNodes is reused for every hole, and the IDs are read right after
                        // this call.
                        int holenodeRC = axNodes.BulkAdd(rholePts, ref holeNodes);
                        if (holenodeRC <= 0)
                            AddError((EGeneralError)holenodeRC, "Domain", "Points of Domain hole(s) have not been sent.");
                        // The hole IDs are appended without clearing, so the stored point list
                        // holds the boundary nodes first, then each hole's nodes in the order the
                        // holes come.
                        x.Value.AddPointIDs(holeNodes);
                        x.Value.AddPointUIDs(GetPointUIDs(holeNodes));
                        int[] iArrayHoleNodeIds = Converter.ToArray(holeNodes);
                        //hole lines
                        List<RLineData> holeLineList = new List<RLineData>();
                        // The segment index matches the node index. The final segment links the
                        // last hole node back to the first, and segments that are neither linear
                        // nor arcs are skipped.
                        for (int prc = 0; prc < iArrayHoleNodeIds.Length; prc++) {
                            Curve pc1 = pc.SegmentCurve(prc);
                            RLineData item = new RLineData();
                            if (prc < iArrayHoleNodeIds.Length - 1) {
                                item.NodeId1 = iArrayHoleNodeIds[prc];
                                item.NodeId2 = iArrayHoleNodeIds[prc + 1];
                            } else {
                                item.NodeId1 = iArrayHoleNodeIds[prc];
                                item.NodeId2 = iArrayHoleNodeIds[0];
                            }
                            if (pc1.IsLinear()) {
                                item.GeomType = ELineGeomType.lgtStraightLine;
                            } else if (pc1.IsArc() || pc1.IsCircle()) {
                                item.GeomType = ELineGeomType.lgtCircleArc;
                                RCircleArcGeomData rcircleArc = new RCircleArcGeomData();
                                // A failed TryGetArc leaves the arc data at its default values, as
                                // on the boundary.
                                if (pc1.TryGetArc(out Arc a)) {
                                    rcircleArc.Center.x = a.Center.X;
                                    rcircleArc.Center.y = a.Center.Y;
                                    rcircleArc.Center.z = a.Center.Z;
                                    rcircleArc.NormalVector.x = a.Plane.Normal.X;
                                    rcircleArc.NormalVector.y = a.Plane.Normal.Y;
                                    rcircleArc.NormalVector.z = a.Plane.Normal.Z;
                                    rcircleArc.Alfa = a.Angle;
                                }
                                item.CircleArc = rcircleArc;
                            } else continue;
                            holeLineList.Add(item);
                        }
                        // The hole's line IDs end up in holeLines and are stored on the domain
                        // before the hole is attached.
                        int holelineRC = axLines.BulkAdd(holeLineList.ToArray(), ref holeLines);
                        if (holelineRC <= 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(holelineRC), "Domain", "Lines of Domain hole(s) have not been sent.");
                        x.Value.AddLineIDs(holeLines);
                        x.Value.AddLineUIDs(GetLineUIDs(holeLines));

                        // AddHole cuts the hole's closed line loop out of the domain created
                        // above. Its failure is reported, and the next hole is still processed.
                        int holeAdd = axDomains[domAdd].AddHole(holeLines);
                        if (holeAdd <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(holeAdd), "Domain", "Domain hole(s) have not been sent.");
                    }
                    //Objects
                    int[] domID = new int[1];
                    // The domain index is wrapped in a one-element array because the ID helpers
                    // take arrays.
                    domID[0] = domAdd; ;
                    x.Value.ClearDomainIDs();
                    x.Value.AddDomainIDs(domID);
                    x.Value.ClearDomainUIDs();
                    x.Value.AddDomainUIDs(GetDomainUIDs(domID));

                    //Variable Thickness
                    if (x.Value.thickness != null && x.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant) {
                        // This block is reached only when a thickness object exists and its type
                        // is not constant. Constant thickness was already passed through
                        // attr.Thickness when the domain was created.
                        Structs.AxDomainThickness thickness = x.Value.thickness;
                        // A one-way variation uses two thicknesses at points P1 and P2. For
                        // example, t1=0.2 at P1 and t2=0.3 at P2 describes a slab that thickens
                        // between those two points.
                        RDomainVariableThickness rvrtik = new RDomainVariableThickness() {
                            VariableThicknessType = thickness.type.t,
                            t1 = thickness.thicknesses.x,
                            t2 = thickness.thicknesses.y,
                            P1 = new RPoint3d { x = thickness.P1.X, y = thickness.P1.Y, z = thickness.P1.Z },
                            P2 = new RPoint3d { x = thickness.P2.X, y = thickness.P2.Y, z = thickness.P2.Z }
                        };
                        // A two-way variation also needs a third thickness (the z component) at a
                        // third point P3. Other types leave t3 and P3 at their defaults.
                        if (rvrtik.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay) {
                            rvrtik.t3 = thickness.thicknesses.z;
                            rvrtik.P3.x = thickness.P3.X;
                            rvrtik.P3.y = thickness.P3.Y;
                            rvrtik.P3.z = thickness.P3.Z;
                        }
                        // The thickness is applied to the domain by its index. Failure is
                        // reported, and the type-specific steps still run.
                        int thickdomrc = axDomains.SetVariableThickness(domAdd, ref rvrtik);
                        if (thickdomrc <= 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(thickdomrc), "Domain", "Domain variable thickness have not been set.");
                    }
                    //Ribbed Domains
                    if (x.Value.TYPE == DomainType.RIBBED) {
                        // The reference origin from p1_origin_ref is shared by the ribbed,
                        // composite, hollow-core and trapezoidal settings.
                        RPoint3d origin = new RPoint3d { x = x.Value.p1_origin_ref.X, y = x.Value.p1_origin_ref.Y, z = x.Value.p1_origin_ref.Z };
                        // The rib parameters are set per direction: spacing d, eccentricity exc,
                        // height h, width w and the automatic eccentricity type. The x-direction
                        // values come first, then the y-direction values.
                        RRibbedDomainParameters xRibs = new RRibbedDomainParameters() {
                            AutoExcentricityType = x.Value.aetypeX.t,
                            d = x.Value.xd,
                            exc = x.Value.xConstEcc,
                            h = x.Value.xh,
                            w = x.Value.xw
                        };
                        RRibbedDomainParameters yRibs = new RRibbedDomainParameters() {
                            AutoExcentricityType = x.Value.aetypeY.t,
                            d = x.Value.yd,
                            exc = x.Value.yConstEcc,
                            h = x.Value.yh,
                            w = x.Value.yw
                        };
                        int domain_setrv;
                        domain_setrv = axDomains.SetRibbedDomainParameters(domAdd, ref origin, ref xRibs, ref yRibs);
                        // Success needs both a positive return and the domain to report IsRibbed.
                        // Only then is the actual-ribs flag sent.
                        if (domain_setrv <= 0 || axDomains.IsRibbed[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(domain_setrv), "Domain", "Ribbed Domain parameters have not been set.");
                        else {
                            // The isActual bool is mapped to ELongBoolean, the true/false form
                            // AxisVM expects.
                            int actualrv = axDomains.SetRibbedDomainActual(domAdd, x.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            if (actualrv <= 0)
                                AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(actualrv), "Domain", "Ribbed Domain actual ribs have not been set.");
                        }
                    }
                    //Composite Ribbed Domains
                    if (x.Value.TYPE == DomainType.COMPOSITE) {
                        // Composite rib settings are built from spacing, direction, eccentricity,
                        // the actual-ribs flag and optional custom shear, with bools mapped to
                        // ELongBoolean.
                        RDomainCompositeRib p1 = new RDomainCompositeRib() {
                            d = x.Value.d_DIST,
                            Direction = x.Value.dir.t,
                            EccType = x.Value.ribEccType.t,
                            Eccentricity = x.Value.ribConstEcc,
                            ActualRibs = x.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            HasCustomShear = x.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            CustomShear = x.Value.customShear,
                            Origin = new RPoint3d { x = x.Value.p1_origin_ref.X, y = x.Value.p1_origin_ref.Y, z = x.Value.p1_origin_ref.Z }
                        };
                        // The rib material and cross-section are generated only when a design
                        // code, or a non-empty, non-null section name, is present. Otherwise the
                        // struct defaults stay in place.
                        if ((x.Value.ribMaterial != null) && (x.Value.ribMaterial.designCode != ""))
                            p1.RibMaterial = x.Value.ribMaterial.GenMat(this);
                        if ((x.Value.ribCRS != null) && x.Value.ribCRS.csName != "" && x.Value.ribCRS.csName != null)
                            p1.CrossSection = x.Value.ribCRS.GenCrs(this);

                        int rcsrv;
                        // Success is judged by the return value together with IsCompositeRib on
                        // the index returned by axDomains.Add.
                        rcsrv = axDomains.SetCompositeRibParameters(x.Value.axisid_domain[0], ref p1);
                        if (rcsrv <= 0 || axDomains.IsCompositeRib[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(rcsrv), "Domain", "Composite Rib Domain parameters have not been set.");
                    }
                    //Hollow Core Domains
                    if (x.Value.TYPE == DomainType.HOLLOW) {
                        // The hollow-core settings cover rib width b, spacing d, direction, core
                        // diameter fi, height h and hole type. They are checked afterwards through
                        // IsHollowCore.
                        RDomainHollowCore p1 = new RDomainHollowCore() {
                            b = x.Value.b_width,
                            d = x.Value.d_DIST,
                            Direction = x.Value.dir.t,
                            fi = x.Value.Fi_diameter,
                            h = x.Value.h_height,
                            HoleType = x.Value.holeType.t,
                            Origin = new RPoint3d() { x = x.Value.p1_origin_ref.X, y = x.Value.p1_origin_ref.Y, z = x.Value.p1_origin_ref.Z }
                        };
                        int rhcorv;
                        rhcorv = axDomains.SetHollowCoreParameters(x.Value.axisid_domain[0], ref p1);
                        if (rhcorv <= 0 || axDomains.IsHollowCore[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(rhcorv), "Domain", "Hollow Core Domain parameters have not been set.");
                    }

                    //XLAM Domains
                    if (x.Value.TYPE == DomainType.XLAM) {
                        // GenXLAMPanel supplies the panel index. The two k flags are mapped from
                        // bool to ELongBoolean before SetXLAMParameters_V161 is called.
                        RXLAMParams p1 = new RXLAMParams() {
                            k_def = x.Value.k_def,
                            k_fin = x.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            k_sys = x.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            ServiceClass = x.Value.serviceClass.t,
                            TopLayerDirection = x.Value.topLayDir.t,
                            XLAMindex = x.Value.xlamPanel.GenXLAMPanel(this)
                        };
                        int rxlamrv;
                        rxlamrv = axDomains.SetXLAMParameters_V161(x.Value.axisid_domain[0], ref p1);
                        if (rxlamrv <= 0 || axDomains.IsXLAM[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(rxlamrv), "Domain", "XLAM Domain parameters have not been set.");
                    }
                    //Custom Stiffness
                    if (x.Value.TYPE == DomainType.CUSTOM && x.Value.A != null && x.Value.B != null && x.Value.S != null && x.Value.D != null) {
                        // Custom stiffness is sent only when all four matrices A, B, D and S are
                        // present. Each 3x3 matrix is copied row by row, so [r,c] maps to
                        // e(r+1)(c+1); for example, A[1,2] becomes e23.
                        RMatrix3x3 rAm = new RMatrix3x3() {
                            e11 = x.Value.A[0, 0],
                            e12 = x.Value.A[0, 1],
                            e13 = x.Value.A[0, 2],
                            e21 = x.Value.A[1, 0],
                            e22 = x.Value.A[1, 1],
                            e23 = x.Value.A[1, 2],
                            e31 = x.Value.A[2, 0],
                            e32 = x.Value.A[2, 1],
                            e33 = x.Value.A[2, 2]
                        };
                        RMatrix3x3 rBm = new RMatrix3x3() {
                            e11 = x.Value.B[0, 0],
                            e12 = x.Value.B[0, 1],
                            e13 = x.Value.B[0, 2],
                            e21 = x.Value.B[1, 0],
                            e22 = x.Value.B[1, 1],
                            e23 = x.Value.B[1, 2],
                            e31 = x.Value.B[2, 0],
                            e32 = x.Value.B[2, 1],
                            e33 = x.Value.B[2, 2]
                        };
                        RMatrix3x3 rDm = new RMatrix3x3() {
                            e11 = x.Value.D[0, 0],
                            e12 = x.Value.D[0, 1],
                            e13 = x.Value.D[0, 2],
                            e21 = x.Value.D[1, 0],
                            e22 = x.Value.D[1, 1],
                            e23 = x.Value.D[1, 2],
                            e31 = x.Value.D[2, 0],
                            e32 = x.Value.D[2, 1],
                            e33 = x.Value.D[2, 2]
                        };
                        // S is the 2x2 block, copied with the same row-by-row mapping.
                        RMatrix2x2 rSm = new RMatrix2x2() {
                            e11 = x.Value.S[0, 0],
                            e12 = x.Value.S[0, 1],
                            e21 = x.Value.S[1, 0],
                            e22 = x.Value.S[1, 1]
                        };
                        int rcstiffrv;
                        // This step checks the return value only, with no type flag lookup
                        // afterwards.
                        rcstiffrv = axDomains.SetCustomStiffnessMatrix(x.Value.axisid_domain[0], ref rAm, ref rBm, ref rDm, ref rSm);
                        if (rcstiffrv <= 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(rcstiffrv), "Domain", "Custom Stiffness Domain parameters have not been set.");
                    }

                    //Trapezoidal Domains
                    if (x.Value.TYPE == DomainType.TRAPEZOID) {
                        // The trapezoidal deck geometry is copied field by field from the trap_
                        // values, together with the shared direction and origin.
                        RDomainTrapezoidal p1 = new RDomainTrapezoidal() {
                            b = x.Value.trap_b,
                            d = x.Value.trap_d,
                            Direction = x.Value.dir.t,
                            Eta = x.Value.trap_eta,
                            h = x.Value.trap_h,
                            P = x.Value.trap_p,
                            t = x.Value.trap_t,
                            V = x.Value.trap_v,
                            w = x.Value.trap_w,
                            Origin = new RPoint3d() { x = x.Value.p1_origin_ref.X, y = x.Value.p1_origin_ref.Y, z = x.Value.p1_origin_ref.Z }
                        };
                        // An infill material is generated only when it has a design code and
                        // differs from Material.Default. A default infill therefore leaves
                        // InfillMaterial unset.
                        if (x.Value.infillMaterial != null && x.Value.infillMaterial.designCode != "" && !x.Value.infillMaterial.Equals(Structs.Material.Default))
                            p1.InfillMaterial = x.Value.infillMaterial.GenMat(this);
                        // The plate material needs only a non-null object with a non-empty design
                        // code.
                        if (x.Value.plateMaterial != null && x.Value.plateMaterial.designCode != "")
                            p1.PlateMaterial = x.Value.plateMaterial.GenMat(this);
                        int rtrap_rv;
                        // The parameters are applied by domain index and confirmed through
                        // IsTrapezoidal. This result is reported under the "Domains" label rather
                        // than "Domain".
                        rtrap_rv = axDomains.SetTrapezoidalParameters(domAdd, ref p1);
                        if (rtrap_rv <= 0 || axDomains.IsTrapezoidal[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(rtrap_rv), "Domains", "Trapezoidal Domain parameters have not been set.");
                    }

                    //Eccentricity Groups
                    if (x.Value.eccentricity != null && x.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined) {
                        // Eccentricity is handled only when its type is defined. The struct
                        // carries three eccentricity values with points P1 to P3 and the group ID
                        // taken from the source object.
                        RDomainExcentricity domainEcc = new RDomainExcentricity() {
                            exc1 = x.Value.eccentricity.eccentricities.x,
                            exc2 = x.Value.eccentricity.eccentricities.y,
                            exc3 = x.Value.eccentricity.eccentricities.z,
                            ExcentricityType = x.Value.eccentricity.type.t,
                            GroupID = x.Value.eccentricity.groupID,
                            P1 = new RPoint3d { x = x.Value.eccentricity.P1.X, y = x.Value.eccentricity.P1.Y, z = x.Value.eccentricity.P1.Z },
                            P2 = new RPoint3d { x = x.Value.eccentricity.P2.X, y = x.Value.eccentricity.P2.Y, z = x.Value.eccentricity.P2.Z },
                            P3 = new RPoint3d { x = x.Value.eccentricity.P3.X, y = x.Value.eccentricity.P3.Y, z = x.Value.eccentricity.P3.Z }
                        };
                        // A new eccentricity group is created before the eccentricity is set. A
                        // failed creation is reported, but SetExcentricity is still attempted.
                        int eccGroup = axDomains.CreateNewExcentricityGroup();
                        if (eccGroup <= 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(eccGroup), "Domain", "Domain Eccentricity Group(s) have not been created.");
                        int eccSet = axDomains.SetExcentricity(domAdd, ref domainEcc);
                        // Success needs both a positive return and IsExcentic on the domain.
                        if (eccSet <= 0 || axDomains.IsExcentic[domAdd] == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(eccSet), "Domain", "Domain Eccentricities have not been set.");
                    }
                }
                // The clone is taken after all IDs are written, so the result carries the send's
                // IDs even if some later steps failed.
                result.Add(x.Value.Clone());
            }

            return result;
        }
        /// <summary>
        /// Fills attr for a member line from the source AxisLine. The material and start section
        /// are generated together, and only when the line already has at least one AxisVM ID. The
        /// end section is generated only when it differs from the start section. A cable gets only
        /// its line type. Any other type needs both a material and a section, or an error is
        /// reported and attr keeps its prior content.
        /// </summary>
        private void SetLineExtended(Structs.AxisLine lista_x, ref RLineAttr_V161 attr) {
            // -1 marks "not generated". The checks below treat any value at or below zero as
            // missing.
            int mat = -1;
            int startCrs = -1;
            int endCrs = -1;
            if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null) {
                mat = lista_x.material.GenMat(this);
                startCrs = lista_x.crs_start.GenCrs(this);
            }
            if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null && !lista_x.crs_end.Equals(lista_x.crs_start))
                endCrs = lista_x.crs_end.GenCrs(this);
            // Each missing section borrows the other one. For example, if crs_end equals
            // crs_start, endCrs stays -1 and then takes startCrs, so the member is prismatic.
            if (startCrs <= 0) startCrs = endCrs; //only first set
            if (endCrs <= 0) endCrs = startCrs; //only second set
            // A cable line skips material, section, release and eccentricity setup entirely and
            // raises no error.
            if (lista_x.lineType.t == ELineType.LT_CABLE)
                attr.LineType = ELineType.LT_CABLE;
            else if (mat > 0 && startCrs > 0) {
                attr.LineType = lista_x.lineType.t;
                attr.MaterialIndex = mat;
                attr.StartCrossSectionIndex = startCrs;
                attr.EndCrossSectionIndex = endCrs;
                // A missing orientation falls back to MLXO_LINE.
                attr.LocalXOrientation = (lista_x.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t);
                // The releases and eccentricity are filled into the same attr through ref before
                // the remaining scalar fields.
                SetLineReleases(lista_x, ref attr);
                // Beam7DOF is set only for beams, and TrussType only for trusses. Other line types
                // keep the attr defaults for these fields.
                if (attr.LineType == ELineType.LT_BEAM)
                    attr.Beam7DOF = lista_x.beam7DOF ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                SetLineEccentricity(lista_x.eccentricity, ref attr);
                if (attr.LineType == ELineType.LT_TRUSS)
                    attr.TrussType = lista_x.trussType.t;
                attr.ContourColor = lista_x.contourcolor;
                attr.MaterialColor = lista_x.materialcolor;
                // A neighbouring domain is linked through its first AxisVM ID, and only when that
                // domain has one.
                if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0)
                    attr.Domain1 = lista_x.domain1.axisid_domain[0];
                if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0)
                    attr.Domain2 = lista_x.domain2.axisid_domain[0];
                // -1 is the "unset" marker: service class falls back to 2, and kdef below falls
                // back to 0.8. Any other value is copied as given.
                if (lista_x.serviceClass == -1)
                    attr.ServiceClass = 2;
                else attr.ServiceClass = lista_x.serviceClass;
                if (lista_x.kdef == -1)
                    attr.kdef = 0.8;
                else attr.kdef = lista_x.kdef;
                attr.kx = lista_x.kx;
                // Without a reference that has a positive ID, Reference is set explicitly to 0.
                if (lista_x.reference != null && lista_x.reference.axisid > 0)
                    attr.Reference = lista_x.reference.axisid;
                else attr.Reference = 0;
                attr.Resistance = lista_x.resistance;
            }
            else {
                // No error code is available on this path, so null is passed to AddError with only
                // the message.
                AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.");
            }
        }

        /// <summary>
        /// Both release structs are replaced before filling, so no values from a previously used
        /// attr carry over.
        /// </summary>
        private void SetLineReleases(Structs.AxisLine lista_x, ref RLineAttr_V161 attr)
        {
            attr.StartRelease = new RReleases_V161();//Default/undefined
            attr.EndRelease = new RReleases_V161();
            FillRelease(lista_x.start_release, ref attr.StartRelease);
            FillRelease(lista_x.end_release, ref attr.EndRelease);
        }
        /// <summary>
        /// Copies each of the seven release components (x, y, z, xx, yy, zz, ew) the same way: the
        /// release type is taken as is, and the function ID is used only when positive, otherwise
        /// 0. For example, axisid -1 becomes 0.
        /// </summary>
        private static void FillRelease(Structs.AxReleases releases, ref RReleases_V161 release) {
            release.x = new RRelease_V161() {
                FunctionId = (releases.x.func.axisid > 0 ? releases.x.func.axisid : 0),
                ReleaseType = releases.x.release.t
            };
            release.y = new RRelease_V161() {
                FunctionId = (releases.y.func.axisid > 0 ? releases.y.func.axisid : 0),
                ReleaseType = releases.y.release.t
            };
            release.z = new RRelease_V161() {
                FunctionId = (releases.z.func.axisid > 0 ? releases.z.func.axisid : 0),
                ReleaseType = releases.z.release.t
            };
            release.xx = new RRelease_V161() {
                FunctionId = (releases.xx.func.axisid > 0 ? releases.xx.func.axisid : 0),
                ReleaseType = releases.xx.release.t
            };
            release.yy = new RRelease_V161() {
                FunctionId = (releases.yy.func.axisid > 0 ? releases.yy.func.axisid : 0),
                ReleaseType = releases.yy.release.t
            };
            release.zz = new RRelease_V161() {
                FunctionId = (releases.zz.func.axisid > 0 ? releases.zz.func.axisid : 0),
                ReleaseType = releases.zz.release.t
            };
            release.ew = new RRelease_V161() {
                FunctionId = (releases.ew.func.axisid > 0 ? releases.ew.func.axisid : 0),
                ReleaseType = releases.ew.release.t
            };
        }
        /// <summary>
        /// A null eccentricity returns at once and leaves every eccentricity field in attr
        /// untouched. Otherwise it copies types, alignment points, offsets, the group index,
        /// reference lines and eccentricity releases.
        /// </summary>
        private void SetLineEccentricity(Structs.AxLineEccentricity ecc, ref RLineAttr_V161 attr) {
            if (ecc == null)
                return;
            attr.StartEccentricityType = ecc.startEccentricityType.t;
            attr.EndEccentricityType = ecc.endEccentricityType.t;
            attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
            attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
            attr.RibAutoEccentricityType = ecc.aeType.t;
            // The offsets are written only in local y and z. The x component is set to 0 at both
            // ends.
            attr.StartEccentricity = new RPoint3d();
            attr.StartEccentricity.x = 0;
            attr.StartEccentricity.y = ecc.startEccentricity_Y;
            attr.StartEccentricity.z = ecc.startEccentricity_Z;
            attr.EndEccentricity = new RPoint3d();
            attr.EndEccentricity.x = 0;
            attr.EndEccentricity.y = ecc.endEccentricity_Y;
            attr.EndEccentricity.z = ecc.endEccentricity_Z;
            attr.EccGroupIndex = ecc.eccGroupIndex;
            // A reference line is set only when it exists and has an AxisVM ID. Its alignment
            // point is copied either way.
            if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0)
                attr.StartRefLine = ecc.startRefLine.axisid_line[0];
            attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;
            if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0)
                attr.EndRefLine = ecc.endRefLine.axisid_line[0];
            attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;
            // New release structs are created and then filled, as with the line releases.
            attr.StartEccRelease = new REccReleases();
            FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
            attr.EndEccRelease = new REccReleases();
            FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
        }

        /// <summary>
        /// Copies the six degree-of-freedom release types and the position type. Pos is copied only
        /// for a non-automatic position type; with RPT_Auto it keeps the default from the fresh
        /// REccReleases.
        /// </summary>
        private void FillEccReleaseData(AxEccReleases ecc, ref REccReleases eccRelease) {
            eccRelease.x = ecc.x.t;
            eccRelease.y = ecc.y.t;
            eccRelease.z = ecc.z.t;
            eccRelease.xx = ecc.xx.t;
            eccRelease.yy = ecc.yy.t;
            eccRelease.zz = ecc.zz.t;
            eccRelease.PosType = ecc.posType.t;
            if (eccRelease.PosType != EReleasePosType.RPT_Auto)
                eccRelease.Pos = ecc.pos;
        }

        /// <summary>
        /// Fills only the line type, local x orientation and the gap settings: type, active and
        /// inactive stiffness, and initial opening. Material, section, release and eccentricity
        /// fields in attr are not touched.
        /// </summary>
        private void SetLineGap(Structs.AxisLine settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;

            attr.LocalXOrientation = (settings.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t);

            attr.GapType = settings.gapType.t;
            attr.ActiveStiffness = settings.activeStiffness;
            attr.InactiveStiffness = settings.inactiveStiffness;
            attr.InitialOpening = settings.initialOpening;
        }
    }
}
