using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        /// <summary>
        /// Draws the AxisVM domains and creates lines and points.
        /// </summary>
        /// <param name="lista">List of AxisVM domains to be drawn.</param>
        /// <returns>A list of drawn domains converted to Axis members.</returns>
        public List<Structs.AxisMember> DrawDomains(List<AxisDomain> lista)
        {
            // These ID arrays are declared once, outside the domain loop, and filled through ref
            // by each BulkAdd call. Each call overwrites the previous contents, so the IDs must be
            // read before the next domain or hole is sent.
            Array pointIds = null; // Array to store point IDs
            Array lineIds = null; // Array to store line IDs
            Array holePointIds = null; // Array to store hole point IDs
            Array holeLineIds = null; // Array to store hole line IDs

            var toReturn = new List<Structs.AxisMember>(); // List to store drawn domains

            foreach (AxisDomain d in lista) // Iterate over each domain
            {
                if (d == null) continue; // Skip if domain is null

                // Create new domain properties
                RSurfaceAttr newDomProps = new RSurfaceAttr();
                
                // Set material ID
                if (d.Value.material != null && d.Value.material.designCode != "")
                    newDomProps.MaterialId = d.Value.material.GenMat(this);
                else
                    newDomProps.MaterialId = Structs.Material.Default.GenMat(this);
                
                // Set thickness
                if (d.Value.thickness.thicknesses.x != 0)
                    newDomProps.Thickness = d.Value.thickness.thicknesses.x;
                else
                    newDomProps.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;
                
                // Set surface type
                newDomProps.SurfaceType = d.Value.surfaceType.t;
                
                // Set reference axis
                Structs.AxReference refX = d.Value.refX;
                if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                    newDomProps.RefXId = refX.axisid;
                
                // Set reference axis
                Structs.AxReference refZ = d.Value.refZ;
                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                    newDomProps.RefZId = refZ.axisid;

                // Skip if no polyline is defined
                if (d.Value.polyline == null)
                    continue;

                // Only start points are collected. The end of each segment is taken to be the
                // start of the next, so a closed outline of n segments gives n nodes rather than
                // 2n.
                List<Rhino.Geometry.Point3d> pts = new List<Rhino.Geometry.Point3d>(); // List to store points

                // Iterate over polyline segments and store start points
                foreach (Rhino.Geometry.Curve c in d.Value.polyline)
                    pts.Add(c.PointAtStart);
                
                // Create array of points
                RPoint3d[] ppts = new RPoint3d[pts.Count];
                // The ppts index follows pts one to one, which keeps the node order equal to the
                // segment order used when the edges are built.
                int ind = 0;
                foreach (Rhino.Geometry.Point3d pt in pts)
                {
                    RPoint3d rppt = new RPoint3d { x = pt.X, y = pt.Y, z = pt.Z };
                    ppts[ind] = rppt;
                    ind++;
                }
                
                // Add points to AxisVM
                int ecode = axNodes.BulkAdd(ppts, ref pointIds);
                // A result of zero or less counts as a failure. The error is recorded, but the
                // loop continues with the rest of this domain.
                if (ecode <= 0)
                    AddError((EGeneralError)ecode, "Domain", "Points of Domain(s) have not been sent.");
                
                // Update domain point IDs and UIDs
                d.Value.ClearPointIDs();
                // The point IDs are cleared and then refilled here. Hole nodes are appended to the
                // same list later, so the outer-boundary IDs always come first.
                d.Value.AddPointIDs(pointIds);
                d.Value.ClearPointUIDs();
                d.Value.AddPointUIDs(GetPointUIDs(pointIds));

                // Convert point IDs to an int array
                int[] lids = Converter.ToArray(pointIds);

                // Create list to store line data
                List<RLineData> lds = new List<RLineData>();
                for (int i = 0; i < lids.Length; i++)
                {
                    // Segment i of the polyline pairs with node i because each node came from that
                    // segment's start point. This relies on BulkAdd returning IDs in the same
                    // order as the points sent.
                    Curve c = d.Value.polyline[i];
                    RLineData ld = new RLineData();
                    // Each edge runs from node i to node i+1. The last edge wraps back to node 0,
                    // which closes the outline. For four corners with IDs 11, 12, 13, 14 the edges
                    // are 11-12, 12-13, 13-14 and 14-11.
                    if (i < lids.Length - 1)
                    {
                        ld.NodeId1 = lids[i];
                        ld.NodeId2 = lids[i + 1];
                    }
                    else
                    {
                        ld.NodeId1 = lids[i];
                        ld.NodeId2 = lids[0];
                    }

                    // Set line geometry type based on polyline segment
                    if (c.IsLinear())
                        ld.GeomType = ELineGeomType.lgtStraightLine;
                    else if (c.IsArc() || c.IsCircle())
                    {
                        // For arcs and circles, AxisVM receives the centre, the plane normal and
                        // the sweep angle. The end nodes come from the node pair above. If
                        // TryGetArc fails, the arc data stays at its default values.
                        ld.GeomType = ELineGeomType.lgtCircleArc;
                        RCircleArcGeomData cData = new RCircleArcGeomData();
                        if (c.TryGetArc(out var arc))
                        {
                            cData.Center.x = arc.Center.X;
                            cData.Center.y = arc.Center.Y;
                            cData.Center.z = arc.Center.Z;
                            cData.NormalVector.x = arc.Plane.Normal.X;
                            cData.NormalVector.y = arc.Plane.Normal.Y;
                            cData.NormalVector.z = arc.Plane.Normal.Z;
                            cData.Alfa = arc.Angle;
                        }
                        ld.CircleArc = cData;
                    }
                    else
                        continue;
                    // Segments that are neither linear nor arc or circle are not added. In that
                    // case lds has fewer entries than the outline has nodes.
                    lds.Add(ld);
                }

                // Add lines to AxisVM
                ecode = axLines.BulkAdd(lds.ToArray(), ref lineIds);
                if (ecode <= 0)
                    AddError(Converter.GetErrorEnumMember<ELineError>(ecode), "Domain", "Lines of Domain(s) have not been sent.");
                
                // Update domain line IDs and UIDs
                d.Value.ClearLineIDs();
                // Line IDs are cleared and then refilled in the same way as point IDs. Hole lines
                // are appended after these, so the outline lines always come first.
                d.Value.AddLineIDs(lineIds);
                d.Value.ClearLineUIDs();
                d.Value.AddLineUIDs(GetLineUIDs(lineIds));

                // Add main domain
                int returnCode = axDomains.Add(lineIds, ref newDomProps);
                // returnCode is the new domain's index when it is positive. Holes, IDs, thickness
                // and the special types below are applied only in that case.
                if (returnCode <= 0)
                    AddError(Converter.GetErrorEnumMember<EDomainsError>(returnCode), "Domain", "Domain(s) have not been sent.");
                else
                {
                    // Set material color and contour color
                    axDomains[returnCode].MaterialColour = d.Value.materialColor;
                    // Colours are set through the domain indexer. This needs the valid positive
                    // index that was checked above.
                    axDomains[returnCode].ContourColour = d.Value.contourColor;

                    // Add holes (if any)
                    foreach (PolyCurve pol in d.Value.holes)
                    {
                        // Holes follow the same pattern as the outline. One node is made per
                        // segment start, and edges are closed back to the first hole node.
                        List<Rhino.Geometry.Point3d> holePts = new List<Rhino.Geometry.Point3d>(); // List to store hole points
                        for (int i = 0; i < pol.SegmentCount; i++)
                            holePts.Add(pol.SegmentCurve(i).PointAtStart);

                        // Create array of hole points
                        RPoint3d[] holePpts = new RPoint3d[holePts.Count];
                        int holeInd = 0;
                        foreach (Rhino.Geometry.Point3d pt in holePts)
                        {
                            RPoint3d rppt = new RPoint3d { x = pt.X, y = pt.Y, z = pt.Z };
                            holePpts[holeInd] = rppt;
                            holeInd++;
                        }
                        
                        // Add hole points to AxisVM
                        ecode = axNodes.BulkAdd(holePpts, ref holePointIds);
                        if (ecode <= 0)
                            AddError((EGeneralError)ecode, "Domain", "Points of Domain hole(s) have not been sent.");
                        
                        // Update domain point IDs and UIDs
                        d.Value.AddPointIDs(holePointIds);
                        d.Value.AddPointUIDs(GetPointUIDs(holePointIds));

                        // Convert hole point IDs to an int array
                        int[] holeLids = Converter.ToArray(holePointIds);

                        // Create list to store hole line data
                        List<RLineData> holeLds = new List<RLineData>();
                        for (int i = 0; i < holeLids.Length; i++)
                        {
                            Curve c = pol.SegmentCurve(i);
                            RLineData ld = new RLineData();
                            // This closes the hole loop. The last hole edge joins the final node
                            // back to the first one.
                            if (i < holeLids.Length - 1)
                            {
                                ld.NodeId1 = holeLids[i];
                                ld.NodeId2 = holeLids[i + 1];
                            }
                            else
                            {
                                ld.NodeId1 = holeLids[i];
                                ld.NodeId2 = holeLids[0];
                            }

                            // Set hole line geometry type based on polyline segment
                            if (c.IsLinear())
                            {
                                ld.GeomType = ELineGeomType.lgtStraightLine;
                            }
                            else if (c.IsArc() || c.IsCircle())
                            {
                                ld.GeomType = ELineGeomType.lgtCircleArc;
                                RCircleArcGeomData cData = new RCircleArcGeomData();
                                if (c.TryGetArc(out var arc))
                                {
                                    cData.Center.x = arc.Center.X;
                                    cData.Center.y = arc.Center.Y;
                                    cData.Center.z = arc.Center.Z;
                                    cData.NormalVector.x = arc.Plane.Normal.X;
                                    cData.NormalVector.y = arc.Plane.Normal.Y;
                                    cData.NormalVector.z = arc.Plane.Normal.Z;
                                    cData.Alfa = arc.Angle;
                                }
                                ld.CircleArc = cData;
                            }
                            else
                                continue;
                            holeLds.Add(ld);
                        }
                        
                        // Add hole lines to AxisVM
                        ecode = axLines.BulkAdd(holeLds.ToArray(), ref holeLineIds);
                        if (ecode <= 0)
                            AddError(Converter.GetErrorEnumMember<ELineError>(ecode), "Domain", "Lines of Domain hole(s) have not been sent.");
                        
                        // Update domain line IDs and UIDs
                        d.Value.AddLineIDs(holeLineIds);
                        d.Value.AddLineUIDs(GetLineUIDs(holeLineIds));

                        // Add hole to domain
                        ecode = axDomains[returnCode].AddHole(holeLineIds);
                        if (ecode <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Domain hole(s) have not been sent.");

                    }
                    // Update domain IDs and UIDs
                    d.Value.ClearDomainIDs();
                    // The domain ID list is reset to just this one domain, and its UID list is
                    // rebuilt to match.
                    d.Value.AddDomainIDs(new[] { returnCode });
                    d.Value.ClearDomainUIDs();
                    d.Value.AddDomainUIDs(GetDomainUIDs(new[] { returnCode }));

                    // Set variable thickness
                    if (d.Value.thickness != null && d.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant)
                    {
                        Structs.AxDomainThickness vThickness = d.Value.thickness;
                        RDomainVariableThickness varThick = new RDomainVariableThickness();
                        varThick.VariableThicknessType = vThickness.type.t;
                        varThick.t1 = vThickness.thicknesses.x;
                        varThick.t2 = vThickness.thicknesses.y;
                        varThick.P1 = new RPoint3d { x = vThickness.P1.X, y = vThickness.P1.Y, z = vThickness.P1.Z };
                        varThick.P2 = new RPoint3d { x = vThickness.P2.X, y = vThickness.P2.Y, z = vThickness.P2.Z };
                        // Only the surface type uses a third thickness and a third point. For the
                        // other variable types, P3 and t3 keep their default values.
                        if (varThick.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                        {
                            varThick.t3 = vThickness.thicknesses.z;
                            varThick.P3.x = vThickness.P3.X;
                            varThick.P3.y = vThickness.P3.Y;
                            varThick.P3.z = vThickness.P3.Z;
                        }
                        ecode = axDomains.SetVariableThickness(returnCode, ref varThick);
                        if (ecode <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Domain variable thickness have not been set.");
                    }

                    // Set additional domain properties based on TYPE
                    if (d.Value.TYPE == DomainType.RIBBED)
                    {
                        RPoint3d origin = new RPoint3d { x = d.Value.p1_origin_ref.X, y = d.Value.p1_origin_ref.Y, z = d.Value.p1_origin_ref.Z };
                        RRibbedDomainParameters ribXData = new RRibbedDomainParameters();
                        ribXData.AutoExcentricityType = d.Value.aetypeX.t;
                        ribXData.d = d.Value.xd;
                        ribXData.exc = d.Value.xConstEcc;
                        ribXData.h = d.Value.xh;
                        ribXData.w = d.Value.xw;
                        // The parameters are copied into locals and passed by ref, because the COM
                        // call takes ref arguments.
                        var ribXD = ribXData;

                        RRibbedDomainParameters ribYData = new RRibbedDomainParameters();
                        ribYData.AutoExcentricityType = d.Value.aetypeY.t;
                        ribYData.d = d.Value.yd;
                        ribYData.exc = d.Value.yConstEcc;
                        ribYData.h = d.Value.yh;
                        ribYData.w = d.Value.yw;
                        var ribYD = ribYData;
                        
                        ecode = axDomains.SetRibbedDomainParameters(returnCode, ref origin, ref ribXD, ref ribYD);
                        int returnActualRibsCode = -1;
                        // Success requires both a positive result code and AxisVM reporting the
                        // domain as ribbed afterwards.
                        if (ecode <= 0 || axDomains.get_IsRibbed(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Ribbed Domain parameters have not been set.");
                        else
                        {
                            returnActualRibsCode = axDomains.SetRibbedDomainActual(returnCode, d.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            if (returnActualRibsCode <= 0)
                                AddError(Converter.GetErrorEnumMember<EDomainsError>(returnActualRibsCode), "Domain", "Ribbed Domain actual ribs have not been set.");
                        }
                    }

                    // Set additional domain properties based on TYPE
                    if (d.Value.TYPE == DomainType.COMPOSITE)
                    {
                        RDomainCompositeRib domainCompositeRib = new RDomainCompositeRib();
                        domainCompositeRib.d = d.Value.d_DIST;
                        domainCompositeRib.Direction = d.Value.dir.t;
                        domainCompositeRib.EccType = d.Value.ribEccType.t;
                        domainCompositeRib.Eccentricity = d.Value.ribConstEcc;
                        domainCompositeRib.ActualRibs = d.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        domainCompositeRib.HasCustomShear = d.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        domainCompositeRib.CustomShear = d.Value.customShear;
                        domainCompositeRib.Origin = new RPoint3d { x = d.Value.p1_origin_ref.X, y = d.Value.p1_origin_ref.Y, z = d.Value.p1_origin_ref.Z };
                        // The rib material is set only when a material with a design code is
                        // given. Otherwise the field keeps its default value.
                        if (d.Value.ribMaterial != null && d.Value.ribMaterial.designCode != "")
                            domainCompositeRib.RibMaterial = d.Value.ribMaterial.GenMat(this);
                        // A cross-section is generated only when its name is non-empty and not
                        // null.
                        if (d.Value.ribCRS != null && d.Value.ribCRS.csName != "" && d.Value.ribCRS.csName != null)
                            domainCompositeRib.CrossSection = d.Value.ribCRS.GenCrs(this);
                        ecode = axDomains.SetCompositeRibParameters(d.Value.axisid_domain[0], ref domainCompositeRib);
                        if (ecode <= 0 || axDomains.get_IsCompositeRib(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Composite Rib Domain parameters have not been set.");
                    }
                    if (d.Value.TYPE == DomainType.HOLLOW)
                    {
                        RDomainHollowCore domainHollowCore = new RDomainHollowCore();
                        domainHollowCore.b = d.Value.b_width;
                        domainHollowCore.d = d.Value.d_DIST;
                        domainHollowCore.Direction = d.Value.dir.t;
                        domainHollowCore.fi = d.Value.Fi_diameter;
                        domainHollowCore.h = d.Value.h_height;
                        domainHollowCore.HoleType = d.Value.holeType.t;
                        domainHollowCore.Origin = new RPoint3d { x = d.Value.p1_origin_ref.X, y = d.Value.p1_origin_ref.Y, z = d.Value.p1_origin_ref.Z };
                        ecode = axDomains.SetHollowCoreParameters(d.Value.axisid_domain[0], ref domainHollowCore);
                        if (ecode <= 0 || axDomains.get_IsHollowCore(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Hollow Core Domain parameters have not been set.");
                    }
                    if (d.Value.TYPE == DomainType.XLAM)
                    {
                        RXLAMParams domainXLAMParams = new RXLAMParams();
                        domainXLAMParams.k_def = d.Value.k_def;
                        domainXLAMParams.k_fin = d.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        domainXLAMParams.k_sys = d.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        domainXLAMParams.ServiceClass = d.Value.serviceClass.t;
                        domainXLAMParams.TopLayerDirection = d.Value.topLayDir.t;
                        domainXLAMParams.XLAMindex = d.Value.xlamPanel.GenXLAMPanel(this);
                        ecode = axDomains.SetXLAMParameters_V161(d.Value.axisid_domain[0], ref domainXLAMParams);
                        if (ecode <= 0 || axDomains.get_IsXLAM(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "CLT Domain parameters have not been set.");
                    }
                    if (d.Value.TYPE == DomainType.CUSTOM)
                    {
                        // A custom stiffness is sent only when all four matrices A, B, S and D are
                        // present. If any one is missing, no custom stiffness is set.
                        if (d.Value.A != null && d.Value.B != null && d.Value.S != null && d.Value.D != null)
                        {
                            // A, B and D are 3x3 and S is 2x2. Each matrix is copied element by
                            // element using row-column order, so e12 comes from [0,1].
                            var A = new RMatrix3x3 { e11 = d.Value.A[0, 0], e12 = d.Value.A[0, 1], e13 = d.Value.A[0, 2], e21 = d.Value.A[1, 0], e22 = d.Value.A[1, 1], e23 = d.Value.A[1, 2], e31 = d.Value.A[2, 0], e32 = d.Value.A[2, 1], e33 = d.Value.A[2, 2] };
                            var B = new RMatrix3x3 { e11 = d.Value.B[0, 0], e12 = d.Value.B[0, 1], e13 = d.Value.B[0, 2], e21 = d.Value.B[1, 0], e22 = d.Value.B[1, 1], e23 = d.Value.B[1, 2], e31 = d.Value.B[2, 0], e32 = d.Value.B[2, 1], e33 = d.Value.B[2, 2] };
                            var D = new RMatrix3x3 { e11 = d.Value.D[0, 0], e12 = d.Value.D[0, 1], e13 = d.Value.D[0, 2], e21 = d.Value.D[1, 0], e22 = d.Value.D[1, 1], e23 = d.Value.D[1, 2], e31 = d.Value.D[2, 0], e32 = d.Value.D[2, 1], e33 = d.Value.D[2, 2] };
                            var S = new RMatrix2x2 { e11 = d.Value.S[0, 0], e12 = d.Value.S[0, 1], e21 = d.Value.S[1, 0], e22 = d.Value.S[1, 1] };

                            ecode = axDomains.SetCustomStiffnessMatrix(d.Value.axisid_domain[0], ref A, ref B, ref D, ref S);
                            if (ecode <= 0)
                                AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Custom Stiffness Domain parameters have not been set.");
                        }
                    }
                    if (d.Value.TYPE == DomainType.TRAPEZOID)
                    {
                        RDomainTrapezoidal trapParams = new RDomainTrapezoidal();
                        trapParams.b = d.Value.trap_b;
                        trapParams.d = d.Value.trap_d;
                        trapParams.Direction = d.Value.dir.t;
                        trapParams.Eta = d.Value.trap_eta;
                        trapParams.h = d.Value.trap_h;
                        trapParams.P = d.Value.trap_p;
                        trapParams.t = d.Value.trap_t;
                        trapParams.V = d.Value.trap_v;
                        trapParams.w = d.Value.trap_w;
                        trapParams.Origin = new RPoint3d { x = d.Value.p1_origin_ref.X, y = d.Value.p1_origin_ref.Y, z = d.Value.p1_origin_ref.Z };
                        // The infill material is sent only when it differs from the default
                        // material. Otherwise the infill field keeps its default value.
                        if (d.Value.infillMaterial != null && d.Value.infillMaterial.designCode != "" && !d.Value.infillMaterial.Equals(Structs.Material.Default))
                            trapParams.InfillMaterial = d.Value.infillMaterial.GenMat(this);
                        if (d.Value.plateMaterial != null && d.Value.plateMaterial.designCode != "")
                            trapParams.PlateMaterial = d.Value.plateMaterial.GenMat(this);
                        ecode = axDomains.SetTrapezoidalParameters(returnCode, ref trapParams);
                        if (ecode <= 0 || axDomains.get_IsTrapezoidal(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domains", "Trapezoidal Domain parameters have not been set.");
                    }
                    // The zero eccentricity type is skipped, so no eccentricity group is created
                    // for domains that have no offset.
                    if (d.Value.eccentricity != null && d.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined)
                    {
                        RDomainExcentricity eData = new RDomainExcentricity();
                        eData.exc1 = d.Value.eccentricity.eccentricities.x;
                        eData.exc2 = d.Value.eccentricity.eccentricities.y;
                        eData.exc3 = d.Value.eccentricity.eccentricities.z;
                        eData.ExcentricityType = d.Value.eccentricity.type.t;
                        eData.GroupID = d.Value.eccentricity.groupID;
                        eData.P1 = new RPoint3d { x = d.Value.eccentricity.P1.X, y = d.Value.eccentricity.P1.Y, z = d.Value.eccentricity.P1.Z };
                        eData.P2 = new RPoint3d { x = d.Value.eccentricity.P2.X, y = d.Value.eccentricity.P2.Y, z = d.Value.eccentricity.P2.Z };
                        eData.P3 = new RPoint3d { x = d.Value.eccentricity.P3.X, y = d.Value.eccentricity.P3.Y, z = d.Value.eccentricity.P3.Z };
                        // A new eccentricity group is created before SetExcentricity is called. A
                        // failure here is recorded, and SetExcentricity is still attempted.
                        ecode = axDomains.CreateNewExcentricityGroup();
                        if (ecode <= 0)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Domain Eccentricity Group(s) have not been created.");
                        ecode = axDomains.SetExcentricity(returnCode, ref eData);
                        if (ecode <= 0 || axDomains.get_IsExcentic(returnCode) == ELongBoolean.lbFalse)
                            AddError(Converter.GetErrorEnumMember<EDomainsError>(ecode), "Domain", "Domain Eccentricities have not been set.");
                    }
                }
                // A clone is returned, so the caller's list holds a snapshot of the IDs and UIDs
                // as they were after sending.
                toReturn.Add(d.Value.Clone());
            }

            return toReturn;
        }



        /// <summary>
        /// Draws the AxisVM points and modifies their properties.
        /// </summary>
        /// <param name="lista1">List of AxisVM points to be drawn and modified.</param>
        /// <param name="ids">Array of node IDs whose coordinates are set.</param>
        public void DrawPoints_JP(List<AxisPoint> lista1, Array ids)
        {
            // All new coordinates are flattened into one list in input order. The ids array must
            // list the node IDs in that same order, with the same count.
            List<RPoint3d> ptropt = new List<RPoint3d>(); // List to store new point coordinates
            foreach (AxisPoint point in lista1) // Iterate over each AxisVM point
            {
                foreach (Rhino.Geometry.Point3d pnt in point.Value.point) // Iterate over each point in the AxisPoint value
                {
                    RPoint3d pt3new = new RPoint3d { x = pnt.X, y = pnt.Y, z = pnt.Z }; // Create new RPoint3d with updated coordinates
                    ptropt.Add(pt3new); // Add new point to the list
                }
            }
            // Coordinates are paired with ids by position, so a mismatch in order moves the wrong
            // nodes.
            axNodes.BulkSetNodeCoord(ids, ptropt.ToArray()); // Set new coordinates for nodes
        }

        /// <summary>
        /// Draws the AxisVM lines and modifies their geometry properties.
        /// </summary>
        /// <param name="lista123">List of AxisVM lines to be drawn and modified.</param>
        /// <param name="ids">Array of node IDs whose coordinates are set.</param>
        public void DrawLines_JP(List<AxisLine> lista123, Array ids)
        {
            List<RPoint3d> ptt = new List<RPoint3d>(); // List to store new point coordinates

            foreach (AxisLine lin in lista123) // Iterate over each AxisVM line
            {
                List<Rhino.Geometry.Curve> line = lin.Value.line; // Get the polyline of the AxisVM line

                // Both arrays are sized to the full segment count; only the first i entries, filled
                // by the segments that are not skipped, are used.
                RPoint3d[] startRPoint3d = new RPoint3d[line.Count]; // Array to store start points of modified lines
                RPoint3d[] endRPoint3d = new RPoint3d[line.Count]; // Array to store end points of modified lines

                int i = 0;
                foreach (Rhino.Geometry.Curve c in line) // Iterate over each segment of the polyline
                {
                    if (!(c.IsLinear() || c.IsArc() || c.IsCircle()) || !c.IsValid) // Skip segments that are invalid or not a line, arc or circle
                        continue;
                    
                    RPoint3d rPt3dS = new RPoint3d { x = c.PointAtStart.X, y = c.PointAtStart.Y, z = c.PointAtStart.Z }; // Get start point
                    RPoint3d rPt3dE = new RPoint3d { x = c.PointAtEnd.X, y = c.PointAtEnd.Y, z = c.PointAtEnd.Z }; // Get end point

                    startRPoint3d[i] = rPt3dS; // Add start point to the array
                    endRPoint3d[i] = rPt3dE; // Add end point to the array
                    i++;
                }
                // All start points of a line are added first, then all end points. For two
                // segments the order is S0, S1, E0, E1, and the ids must follow that layout.
                ptt.AddRange(startRPoint3d.Take(i)); // Add start points to the list
                ptt.AddRange(endRPoint3d.Take(i)); // Add end points to the list
            }

            axNodes.BulkSetNodeCoord(ids, ptt.ToArray()); // Set new coordinates for nodes
        }

        /// <summary>
        /// Draws the surfaces of Axis Meshes by setting new node coordinates in AxisVM.
        /// </summary>
        /// <param name="lista">List of Axis Meshes to draw.</param>
        /// <param name="ids">Array of node IDs to assign new coordinates.</param>
        public void DrawMeshSurfaces_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> ptt = new List<RPoint3d>(); // List to store new node coordinates
            foreach (AxisMesh m in lista) // Iterate over each Axis Mesh in the provided list
            {
                // Topology vertices are used, so vertices that coincide in the mesh become one
                // node each. The ids must be in topology vertex order.
                MeshTopologyVertexList s = m.Value.mesh.TopologyVertices; // Get the topology vertices of the mesh
                int count = s.Count; // Get the number of vertices

                Point3f[] pointerUUU = new Point3f[count];
                
                for (int i = 0; i < count; i++) // Iterate over each vertex in the mesh
                {
                    pointerUUU[i] = s.ElementAt(i); // Add vertex to the array
                }

                RPoint3d[] startRPoint3d = new RPoint3d[count]; // Array to store new node coordinates

                int j = 0;
                foreach (Point3f pnt in pointerUUU) // Iterate over each vertex in the array
                {
                    // The implicit Point3f to Point3d conversion widens float to double, and it
                    // does not recover any precision that the float had lost.
                    Point3d pt3d = pnt; // Convert Point3f to Point3d
                    RPoint3d rPt3d = new RPoint3d // Convert Point3d to RPoint3d
                    {
                        x = pt3d.X,
                        y = pt3d.Y,
                        z = pt3d.Z
                    };
                    startRPoint3d[j] = rPt3d; // Add new node coordinates to the array
                    j++;
                }
                ptt.AddRange(startRPoint3d); // Add the new node coordinates to the list
            }

            axNodes.BulkSetNodeCoord(ids, ptt.ToArray()); // Assign new node coordinates in AxisVM
        }

        /// <summary>
        /// Draws the domains of Axis Meshes by setting new node coordinates in AxisVM.
        /// </summary>
        /// <param name="lista">List of Axis Meshes to draw.</param>
        /// <param name="ids">Array of node IDs to assign new coordinates.</param>
        public void DrawMeshDomains_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> ptt = new List<RPoint3d>(); // List to store new node coordinates
            foreach (AxisMesh m in lista) // Iterate over each Axis Mesh in the provided list
            {
                // This follows the same topology-vertex order as the surface variant. The ids must
                // match the vertex order of each mesh, one mesh after another.
                MeshTopologyVertexList s = m.Value.mesh.TopologyVertices; // Get the topology vertices of the mesh
                int count = s.Count; // Get the number of vertices

                Point3f[] pointerUUU = new Point3f[count];

                for (int i = 0; i < count; i++) // Iterate over each vertex in the mesh
                {
                    pointerUUU[i] = s.ElementAt(i); // Add vertex to the array
                }

                RPoint3d[] startRPoint3d = new RPoint3d[count]; // Array to store new node coordinates
                
                int j = 0;
                foreach (Point3f pnt in pointerUUU) // Iterate over each vertex in the array
                {
                    Point3d pt3d = pnt; // Convert Point3f to Point3d
                    RPoint3d rPt3d = new RPoint3d // Convert Point3d to RPoint3d
                    {
                        x = pt3d.X,
                        y = pt3d.Y,
                        z = pt3d.Z
                    };
                    startRPoint3d[j] = rPt3d; // Add new node coordinates to the array
                    j++;
                }
                ptt.AddRange(startRPoint3d); // Add the new node coordinates to the list
            }

            axNodes.BulkSetNodeCoord(ids, ptt.ToArray()); // Assign new node coordinates in AxisVM
        }

        /// <summary>
        /// Draws the edges of Axis Meshes by setting new node coordinates in AxisVM.
        /// </summary>
        /// <param name="lista">List of Axis Meshes to draw.</param>
        /// <param name="ids">Array of node IDs to assign new coordinates.</param>
        public void DrawMeshEdges_JP(List<AxisMesh> lista, Array ids)
        {
            List<RPoint3d> ptt = new List<RPoint3d>(); // List to store new node coordinates

            foreach (AxisMesh m in lista) // Iterate over each Axis Mesh in the provided list
            {
                // This again uses topology vertices in order, concatenated across meshes. The ids
                // must line up with that combined sequence.
                MeshTopologyVertexList s = m.Value.mesh.TopologyVertices; // Get the topology vertices of the mesh
                int count = s.Count; // Get the number of vertices

                Point3f[] pointerUUU = new Point3f[count];

                for (int i = 0; i < count; i++) // Iterate over each vertex in the mesh
                {
                    pointerUUU[i] = s.ElementAt(i); // Add vertex to the array
                }

                RPoint3d[] startRPoint3d = new RPoint3d[count]; // Array to store new node coordinates

                int j = 0;
                foreach (Point3f pnt in pointerUUU) // Iterate over each vertex in the array
                {
                    Point3d pt3d = pnt; // Convert Point3f to Point3d
                    RPoint3d rPt3d = new RPoint3d // Convert Point3d to RPoint3d
                    {
                        x = pt3d.X,
                        y = pt3d.Y,
                        z = pt3d.Z
                    };
                    startRPoint3d[j] = rPt3d; // Add new node coordinates to the array
                    j++;
                }
                ptt.AddRange(startRPoint3d); // Add the new node coordinates to the list
            }

            axNodes.BulkSetNodeCoord(ids, ptt.ToArray()); // Assign new node coordinates in AxisVM
        }


    }

}
