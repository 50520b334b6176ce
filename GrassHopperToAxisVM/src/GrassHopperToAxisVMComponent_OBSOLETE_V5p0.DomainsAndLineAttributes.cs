/*
 * Pushes Grasshopper domain definitions into an AxisVM model and fills AxisVM line attribute
 * records from line settings. DrawDomains turns each closed outline into nodes through axNodes, a
 * closing ring of straight lines through axLines and a surface through axDomains. It adds holes
 * the same way, records the returned IDs and UIDs on the input, and then applies variable
 * thickness, a type-specific parameter set and eccentricity to the new domain. The line helpers
 * write into a caller-owned RLineAttr_V161 passed by ref: SetLineExtended generates material and
 * cross-sections and hands off to the release and eccentricity fillers, while SetLineGap and
 * SetLineSpring cover the other line kinds. Failed AxisVM calls are reported through AddError and
 * processing continues, and the ID helpers rebuild or clear the IDs and UIDs stored on members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Returns one clone per domain whose outline is a non-null closed polyline, taken after
        /// its point, line and domain IDs and UIDs are stored. Null entries and open or missing
        /// outlines are skipped. A clone is still added when axDomains.Add fails, and in that case
        /// the non-positive result is what gets stored as its domain ID.
        /// </summary>
        public List<Structs.AxisMember> DrawDomains(List<AxisDomain_OBSOLETE_V5p0> lista)
        {
            List<Structs.AxisMember> axDomainList = new List<Structs.AxisMember>();

            foreach (AxisDomain_OBSOLETE_V5p0 struc in lista)
            {
                // Only struc itself is null-checked; struc.Value and its thickness are read
                // directly from here on.
                if (struc == null) continue;
                AxisVM.RSurfaceAttr rSurfaceAttr = new RSurfaceAttr();

                // The material falls back to the default material when none is given or its
                // designCode is empty, so every sent domain gets some material index.
                if (struc.Value.material != null && struc.Value.material.designCode != "") rSurfaceAttr.MaterialId = GenMat(struc.Value.material);
                else rSurfaceAttr.MaterialId = GenMat(Structs.Material_OBSOLETE_V5p0.Default);

                // Only thicknesses.x feeds the uniform thickness, and a zero value takes the
                // default; y and z are used only for variable thickness further down.
                if (struc.Value.thickness.thicknesses.x != 0) rSurfaceAttr.Thickness = struc.Value.thickness.thicknesses.x;
                else rSurfaceAttr.Thickness = Structs.AxDomainThickness.Default.thicknesses.x;

                rSurfaceAttr.SurfaceType = struc.Value.surfaceType.t;

                // The surface attributes, including the GenMat call, are prepared before this
                // check, so material generation also runs for a domain that is skipped here.
                if (struc.Value.polyline == null) continue;
                if (!struc.Value.polyline.IsClosed) continue;
                // A closed Rhino polyline repeats its first point at the end, so the last point is
                // dropped to avoid a duplicate node; a square stored as 5 polyline points gives 4
                // nodes.
                List<Point3d> verticesList = struc.Value.polyline.ToList();
                verticesList.RemoveAt(verticesList.Count - 1);
                RPoint3d[] dPoints = new RPoint3d[verticesList.Count];

                int j = 0;
                foreach (Point3d p in verticesList)
                {
                    RPoint3d dpoint = new RPoint3d();
                    dpoint.x = p.X;
                    dpoint.y = p.Y;
                    dpoint.z = p.Z;

                    dPoints[j] = dpoint;
                    j++;
                }

                // BulkAdd fills outPointIDs with the new node indices in input order. A
                // non-positive return is an error code, which is reported but does not stop the
                // loop.
                System.Array outPointIDs = null;

                int allpoints = axNodes.BulkAdd(dPoints, ref outPointIDs);
                if (allpoints <= 0) AddError((AxisVM.EGeneralError)allpoints, "Domain", "Points of Domain(s) have not been sent.");

                // The outline clears the stored point IDs and UIDs before adding its own. Holes
                // append theirs later, so afterwards the lists hold the outline nodes followed by
                // each hole's nodes.
                struc.Value.ClearPointIDs();
                struc.Value.AddPointIDs(outPointIDs);

                struc.Value.ClearPointUIDs();
                struc.Value.AddPointUIDs(GetPointUIDs(outPointIDs));

                // Converter.ToArray turns the System.Array from BulkAdd into int[] so the ring
                // below can index it.
                int[] outIDs = Converter.ToArray(outPointIDs);

                List<RLineData> dLines = new List<RLineData>();

                for (int i = 0; i < outIDs.Length; i++)
                {
                    RLineData rLineData = new RLineData();

                    rLineData.GeomType = AxisVM.ELineGeomType.lgtStraightLine;

                    if (i < outIDs.Length - 1)
                    {
                        rLineData.NodeId1 = outIDs[i];
                        rLineData.NodeId2 = outIDs[i + 1];
                    }
                    else
                    {
                        rLineData.NodeId1 = outIDs[i];
                        rLineData.NodeId2 = outIDs[0];
                    }

                    dLines.Add(rLineData);
                }

                j = 0;
                RLineData[] rLines = new AxisVM.RLineData[dLines.Count];

                foreach (RLineData rLine in dLines)
                {
                    rLines[j] = rLine;
                    j++;
                }

                System.Array outLineIDs = null;

                // outLineIDs holds the new line indices in the same order as rLines, and the whole
                // array becomes the domain boundary passed to axDomains.Add.
                int alllines = axLines.BulkAdd(rLines, ref outLineIDs);
                if (alllines <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(alllines), "Domain", "Lines of Domain(s) have not been sent.");

                struc.Value.ClearLineIDs();
                struc.Value.AddLineIDs(outLineIDs);

                struc.Value.ClearLineUIDs();
                struc.Value.AddLineUIDs(GetLineUIDs(outLineIDs));

                // axDomains.Add returns the new domain index, and every later call for this
                // domain, including hole, thickness, ribbed, trapezoid and eccentricity calls,
                // addresses it by that value.
                int domain = axDomains.Add(outLineIDs, ref rSurfaceAttr);
                if (domain <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(domain), "Domain", "Domain(s) have not been sent.");
                else
                {
                    // Colours are written on the domain item fetched from axDomains rather than
                    // through rSurfaceAttr, and only when the domain was created.
                    axDomains.get_Item(domain).MaterialColour = struc.Value.materialColor;
                    axDomains.get_Item(domain).ContourColour = struc.Value.contourColor;
                }

                #region Holes

                // Each closed hole is sent like the outline, with its own nodes and closing ring
                // of straight lines, then attached to the domain with AddHole; open holes are
                // skipped. Unlike the outline, its IDs and UIDs are appended to the stored lists
                // instead of replacing them.
                foreach (Polyline hole in struc.Value.holes)
                {
                    if (!hole.IsClosed) continue;
                    List<Point3d> dVertices = hole.ToList();
                    dVertices.RemoveAt(dVertices.Count - 1);
                    RPoint3d[] dPointsHole = new RPoint3d[dVertices.Count];

                    j = 0;
                    foreach (Point3d p in dVertices)
                    {
                        RPoint3d dpoint = new RPoint3d();
                        dpoint.x = p.X;
                        dpoint.y = p.Y;
                        dpoint.z = p.Z;

                        dPointsHole[j] = dpoint;
                        j++;
                    }

                    System.Array outPointIDsHole = null;

                    int allpointshole = axNodes.BulkAdd(dPointsHole, ref outPointIDsHole);
                    if (allpointshole <= 0) AddError((AxisVM.EGeneralError)allpointshole, "Domain", "Points of Domain hole(s) have not been sent.");

                    struc.Value.AddPointIDs(outPointIDsHole);
                    struc.Value.AddPointUIDs(GetPointUIDs(outPointIDsHole));

                    // The hole ring uses the same wrap-around rule as the outline: the last hole
                    // node connects back to the first hole node.
                    int[] outIDsHole = Converter.ToArray(outPointIDsHole);

                    List<RLineData> dLinesHole = new List<RLineData>();

                    for (int i = 0; i < outIDsHole.Length; i++)
                    {
                        RLineData rLineDataHole = new RLineData();

                        rLineDataHole.GeomType = AxisVM.ELineGeomType.lgtStraightLine;

                        if (i < outIDsHole.Length - 1)
                        {
                            rLineDataHole.NodeId1 = outIDsHole[i];
                            rLineDataHole.NodeId2 = outIDsHole[i + 1];
                        }
                        else
                        {
                            rLineDataHole.NodeId1 = outIDsHole[i];
                            rLineDataHole.NodeId2 = outIDsHole[0];
                        }

                        dLinesHole.Add(rLineDataHole);
                    }

                    j = 0;
                    RLineData[] rLinesHole = new AxisVM.RLineData[dLinesHole.Count];

                    foreach (RLineData rLine in dLinesHole)
                    {
                        rLinesHole[j] = rLine;
                        j++;
                    }

                    System.Array outLineIDsHole = null;

                    int alllineshole = axLines.BulkAdd(rLinesHole, ref outLineIDsHole);
                    if (alllineshole <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.ELineError>(alllineshole), "Domain", "Lines of Domain hole(s) have not been sent.");

                    struc.Value.AddLineIDs(outLineIDsHole);
                    struc.Value.AddLineUIDs(GetLineUIDs(outLineIDsHole));

                    // AddHole is called on the item at the index returned by axDomains.Add above.
                    int holevalid = axDomains.get_Item(domain).AddHole(outLineIDsHole);
                    if (holevalid <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(holevalid), "Domain", "Domain hole(s) have not been sent.");
                }

                #endregion Holes

                // The single domain index is wrapped in an array for AddDomainIDs and
                // GetDomainUIDs. It is stored before the type blocks because the composite,
                // hollow, XLAM and custom blocks address the domain through axisid_domain[0].
                int[] outD = { domain };
                struc.Value.ClearDomainIDs();
                struc.Value.AddDomainIDs(outD);

                struc.Value.ClearDomainUIDs();
                struc.Value.AddDomainUIDs(GetDomainUIDs(outD));
                axDomainList.Add(struc.Value.Clone());

                // Variable thickness is only sent for non-constant types. t1/P1 and t2/P2 always
                // come from thicknesses.x/y and P1/P2, and the third thickness and point are added
                // only for two-way thickness.
                if (struc.Value.thickness != null && struc.Value.thickness.type.t != EDomainVariableThicknessType.DVTT_Constant)
                {
                    Structs.AxDomainThickness axThik = struc.Value.thickness;

                    RDomainVariableThickness rDomainVariableThickness = new RDomainVariableThickness
                    {
                        VariableThicknessType = axThik.type.t,
                        t1 = axThik.thicknesses.x,
                        t2 = axThik.thicknesses.y,

                        P1 = new RPoint3d() { x = axThik.P1.X, y = axThik.P1.Y, z = axThik.P1.Z },
                        P2 = new RPoint3d() { x = axThik.P2.X, y = axThik.P2.Y, z = axThik.P2.Z }
                    };

                    if (rDomainVariableThickness.VariableThicknessType == EDomainVariableThicknessType.DVTT_TwoWay)
                    {
                        rDomainVariableThickness.t3 = axThik.thicknesses.z;
                        rDomainVariableThickness.P3.x = axThik.P3.X; rDomainVariableThickness.P3.y = axThik.P3.Y; rDomainVariableThickness.P3.z = axThik.P3.Z;
                    }

                    int domainvtValid = axDomains.SetVariableThickness(domain, ref rDomainVariableThickness);
                    if (domainvtValid <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(domainvtValid), "Domain", "Domain variable thickness have not been set.");
                }

                #region Ribbed

                // Ribbed domains get one parameter record per local direction, built from the X-
                // or Y-prefixed fields and that direction's auto-eccentricity type, plus the
                // shared origin taken from p1_origin_ref.
                if (struc.Value.TYPE == DomainType.RIBBED)
                {
                    RPoint3d origin = new RPoint3d() { x = struc.Value.p1_origin_ref.X, y = struc.Value.p1_origin_ref.Y, z = struc.Value.p1_origin_ref.Z };

                    AxisVM.RRibbedDomainParameters XRDP = new RRibbedDomainParameters
                    {
                        AutoExcentricityType = struc.Value.aetypeX.t,
                        d = struc.Value.xd,
                        exc = struc.Value.xConstEcc,
                        h = struc.Value.xh,
                        w = struc.Value.xw
                    };

                    AxisVM.RRibbedDomainParameters YRDP = new RRibbedDomainParameters
                    {
                        AutoExcentricityType = struc.Value.aetypeY.t,
                        d = struc.Value.yd,
                        exc = struc.Value.yConstEcc,
                        h = struc.Value.yh,
                        w = struc.Value.yw
                    };

                    // The origin and both direction records are passed by ref, and a positive
                    // return counts as success in the check below.
                    int valid = axDomains.SetRibbedDomainParameters(domain, ref origin, ref XRDP, ref YRDP);

                    int actualValid = -1;

                    // The actual-rib flag is set on the domain itself, and only when the return
                    // value of SetRibbedDomainParameters is positive and the domain reports being
                    // ribbed.
                    if (valid > 0 && axDomains.get_IsRibbed(domain) != ELongBoolean.lbFalse)
                    {
                        actualValid = axDomains.SetRibbedDomainActual(domain, struc.Value.isActual ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);

                        if (actualValid <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(valid), "Domain", "Ribbed Domain actual ribs have not been set.");
                    }
                    else AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(valid), "Domain", "Ribbed Domain parameters have not been set.");
                }

                #endregion Ribbed

                #region Composite Rib

                // Composite rib parameters are sent even without rib material or cross-section.
                // RibMaterial is set only for a material with a non-empty designCode, and
                // CrossSection only for a non-null, non-empty csName.
                if (struc.Value.TYPE == DomainType.COMPOSITE)
                {
                    AxisVM.RDomainCompositeRib axCompRib = new RDomainCompositeRib()
                    {
                        d = struc.Value.d_DIST,
                        Direction = struc.Value.dir.t,
                        EccType = struc.Value.ribEccType.t,
                        Eccentricity = struc.Value.ribConstEcc,
                        ActualRibs = struc.Value.actualRibs ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        HasCustomShear = struc.Value.hasCustomShear ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        CustomShear = struc.Value.customShear,
                        Origin = new RPoint3d() { x = struc.Value.p1_origin_ref.X, y = struc.Value.p1_origin_ref.Y, z = struc.Value.p1_origin_ref.Z },
                    };

                    if (struc.Value.ribMaterial != null && struc.Value.ribMaterial.designCode != "") axCompRib.RibMaterial = GenMat(struc.Value.ribMaterial);

                    if (struc.Value.ribCRS != null && struc.Value.ribCRS.csName != "" && struc.Value.ribCRS.csName != null)
                    {
                        // The chained assignment stores the GenCrs result both on axCompRib and in
                        // tempcs, so the index that is checked is the same one sent to AxisVM.
                        int tempcs = axCompRib.CrossSection = GenCrs(struc.Value.ribCRS);
                        if (tempcs <= 0) AddError(null, "Domain", "Composite Rib cross-section have not been created.");
                    }

                    // Success needs a positive return and the domain then reporting itself as a
                    // composite rib; either one failing is reported as a single error.
                    int valid = axDomains.SetCompositeRibParameters(struc.Value.axisid_domain[0], ref axCompRib);
                    if (valid <= 0 || axDomains.get_IsCompositeRib(domain) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(valid), "Domain", "Composite Rib Domain parameters have not been set.");
                }

                #endregion Composite Rib

                #region Hollow

                // Follows the composite pattern: build the record from the domain fields and the
                // p1_origin_ref origin, send it by the stored domain ID, then confirm with
                // get_IsHollowCore.
                if (struc.Value.TYPE == DomainType.HOLLOW)
                {
                    AxisVM.RDomainHollowCore axHollowCore = new RDomainHollowCore()
                    {
                        b = struc.Value.b_width,
                        d = struc.Value.d_DIST,
                        Direction = struc.Value.dir.t,
                        fi = struc.Value.Fi_diameter,
                        h = struc.Value.h_height,
                        HoleType = struc.Value.holeType.t,
                        Origin = new RPoint3d() { x = struc.Value.p1_origin_ref.X, y = struc.Value.p1_origin_ref.Y, z = struc.Value.p1_origin_ref.Z },
                    };

                    int isValid = axDomains.SetHollowCoreParameters(struc.Value.axisid_domain[0], ref axHollowCore);
                    if (isValid <= 0 || axDomains.get_IsHollowCore(domain) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(isValid), "Domain", "Hollow Core Domain parameters have not been set.");
                }

                #endregion Hollow

                #region XLAM

                // The boolean k_fin and k_sys flags are converted to ELongBoolean because the
                // AxisVM record uses lbTrue/lbFalse instead of bool.
                if (struc.Value.TYPE == DomainType.XLAM)
                {
                    RXLAMParams xLAMParameters = new RXLAMParams()
                    {
                        k_def = struc.Value.k_def,
                        k_fin = struc.Value.k_fin ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        k_sys = struc.Value.k_sys ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        ServiceClass = struc.Value.serviceClass.t,
                        TopLayerDirection = struc.Value.topLayDir.t,
                        XLAMindex = struc.Value.index_xlam,
                    };

                    int isValid = axDomains.SetXLAMParameters_V161(struc.Value.axisid_domain[0], ref xLAMParameters);
                    if (isValid <= 0 || axDomains.get_IsXLAM(domain) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(isValid), "Domain", "XLAM Domain parameters have not been set.");
                }

                #endregion XLAM

                #region Custom

                // Custom stiffness is only sent when all four matrices are present. If any is
                // null, the block is skipped and no error is reported.
                if (struc.Value.TYPE == DomainType.CUSTOM && struc.Value.A != null && struc.Value.B != null && struc.Value.S != null && struc.Value.D != null)
                {
                    // Each 3x3 matrix is copied row by row, so element [r,c] goes to e(r+1)(c+1):
                    // A[1,2] becomes e23. S is copied the same way into a 2x2 record.
                    RMatrix3x3 A = new RMatrix3x3 { e11 = struc.Value.A[0, 0], e12 = struc.Value.A[0, 1], e13 = struc.Value.A[0, 2], e21 = struc.Value.A[1, 0], e22 = struc.Value.A[1, 1], e23 = struc.Value.A[1, 2], e31 = struc.Value.A[2, 0], e32 = struc.Value.A[2, 1], e33 = struc.Value.A[2, 2] };
                    RMatrix3x3 B = new RMatrix3x3 { e11 = struc.Value.B[0, 0], e12 = struc.Value.B[0, 1], e13 = struc.Value.B[0, 2], e21 = struc.Value.B[1, 0], e22 = struc.Value.B[1, 1], e23 = struc.Value.B[1, 2], e31 = struc.Value.B[2, 0], e32 = struc.Value.B[2, 1], e33 = struc.Value.B[2, 2] };
                    RMatrix3x3 D = new RMatrix3x3 { e11 = struc.Value.D[0, 0], e12 = struc.Value.D[0, 1], e13 = struc.Value.D[0, 2], e21 = struc.Value.D[1, 0], e22 = struc.Value.D[1, 1], e23 = struc.Value.D[1, 2], e31 = struc.Value.D[2, 0], e32 = struc.Value.D[2, 1], e33 = struc.Value.D[2, 2] };
                    RMatrix2x2 S = new RMatrix2x2 { e11 = struc.Value.S[0, 0], e12 = struc.Value.S[0, 1], e21 = struc.Value.S[1, 0], e22 = struc.Value.S[1, 1] };

                    int isValid = axDomains.SetCustomStiffnessMatrix(struc.Value.axisid_domain[0], ref A, ref B, ref D, ref S);
                    if (isValid <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(isValid), "Domain", "Custom Stiffness Domain parameters have not been set.");
                }

                #endregion Custom

                #region Trapezoid

                if (struc.Value.TYPE == DomainType.TRAPEZOID)
                {
                    AxisVM.RDomainTrapezoidal rRDT = new AxisVM.RDomainTrapezoidal()
                    {
                        b = struc.Value.trap_b,
                        d = struc.Value.trap_d,
                        Direction = struc.Value.dir.t,
                        Eta = struc.Value.trap_eta,
                        h = struc.Value.trap_h,
                        P = struc.Value.trap_p,
                        t = struc.Value.trap_t,
                        V = struc.Value.trap_v,
                        w = struc.Value.trap_w,
                        Origin = new RPoint3d() { x = struc.Value.p1_origin_ref.X, y = struc.Value.p1_origin_ref.Y, z = struc.Value.p1_origin_ref.Z }
                    };

                    // The infill material is left unset when it equals the default material, while
                    // the plate material only needs a non-null material with a non-empty
                    // designCode.
                    if (struc.Value.infillMaterial != null && struc.Value.infillMaterial.designCode != "" && !struc.Value.infillMaterial.Equals(Structs.Material_OBSOLETE_V5p0.Default))
                        rRDT.InfillMaterial = GenMat(struc.Value.infillMaterial);

                    if (struc.Value.plateMaterial != null && struc.Value.plateMaterial.designCode != "")
                        rRDT.PlateMaterial = GenMat(struc.Value.plateMaterial);

                    int isValid = axDomains.SetTrapezoidalParameters(domain, ref rRDT);

                    // As with the other type blocks, the result must be positive and the domain
                    // must report itself as trapezoidal afterwards.
                    if (isValid <= 0 || axDomains.get_IsTrapezoidal(domain) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(isValid), "Domains", "Trapezoidal Domain parameters have not been set.");
                }

                #endregion Trapezoid

                #region Eccentricity

                // Eccentricity is applied only when it is present and its type is not
                // DET_NotDefined. The GroupID sent comes from the input, while the index returned
                // by CreateNewExcentricityGroup is only checked for an error.
                if (struc.Value.eccentricity != null && struc.Value.eccentricity.type.t != EDomainExcentricityType.DET_NotDefined)
                {
                    AxisVM.RDomainExcentricity rde = new AxisVM.RDomainExcentricity()
                    {
                        exc1 = struc.Value.eccentricity.eccentricities.x,
                        exc2 = struc.Value.eccentricity.eccentricities.y,
                        exc3 = struc.Value.eccentricity.eccentricities.z,
                        ExcentricityType = struc.Value.eccentricity.type.t,
                        GroupID = struc.Value.eccentricity.groupID,
                        P1 = new RPoint3d() { x = struc.Value.eccentricity.P1.X, y = struc.Value.eccentricity.P1.Y, z = struc.Value.eccentricity.P1.Z },
                        P2 = new RPoint3d() { x = struc.Value.eccentricity.P2.X, y = struc.Value.eccentricity.P2.Y, z = struc.Value.eccentricity.P2.Z },
                        P3 = new RPoint3d() { x = struc.Value.eccentricity.P3.X, y = struc.Value.eccentricity.P3.Y, z = struc.Value.eccentricity.P3.Z }
                    };

                    int excGroup = axDomains.CreateNewExcentricityGroup();
                    if (excGroup <= 0) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(excGroup), "Domain", "Domain Eccentricity Group(s) have not been created.");

                    // SetExcentricity counts as successful only if it returns a positive value and
                    // get_IsExcentic then reports the domain as eccentric.
                    int isValid = axDomains.SetExcentricity(domain, ref rde);

                    if (isValid <= 0 || axDomains.get_IsExcentic(domain) == ELongBoolean.lbFalse) AddError(Converter.GetErrorEnumMember<AxisVM.EDomainsError>(isValid), "Domain", "Domain Eccentricities have not been set.");
                }

                #endregion Eccentricity
            }
            return axDomainList;
        }

        /// <summary>
        /// Fills a full member line record. Material and sections are generated only when the line
        /// already has at least one stored line ID, and the attributes are written only when a
        /// material and a start section both exist; otherwise an error is reported and attr is not
        /// written.
        /// </summary>
        private void SetLineExtended(Structs.AxisLine_OBSOLETE_V5p0 lista_x, ref RLineAttr_V161 attr)
        {
            int material = -1;
            int crs_start = -1;
            int crs_end = -1;

            if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
            {
                material = GenMat(lista_x.material);
                crs_start = GenCrs(lista_x.crs_start);
            }

            if (lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null) crs_end = GenCrs(lista_x.crs_end);

            // A missing section on one end takes the section of the other: with only crs_end
            // generated as 12, crs_start becomes 12 too. Because material is only generated
            // together with crs_start, a line with only crs_end keeps material at -1 and takes the
            // error branch.
            if (crs_start <= 0) crs_start = crs_end;
            if (crs_end <= 0) crs_end = crs_start;

            if (material > 0 && crs_start > 0)
            {
                attr.LineType = lista_x.lineType.t;

                attr.MaterialIndex = material;
                attr.EndCrossSectionIndex = crs_end;
                attr.StartCrossSectionIndex = crs_start;
                // A null localXOrientation maps to the enum's default value instead of being
                // dereferenced.
                attr.LocalXOrientation = lista_x.localXOrientation == null ? default(EMemberLocXOrientation) : lista_x.localXOrientation.t;

                SetLineReleases(lista_x, ref attr);

                // Beam7DOF is written only for beams, and TrussType only for trusses; for other
                // line types these fields keep whatever attr already held.
                if (attr.LineType == ELineType.LT_BEAM) attr.Beam7DOF = lista_x.beam7DOF ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;

                SetLineEccentricity(lista_x.eccentricity, ref attr);

                if (attr.LineType == ELineType.LT_TRUSS) attr.TrussType = lista_x.trussType.t;

                attr.ContourColor = lista_x.contourcolor;
                attr.MaterialColor = lista_x.materialcolor;

                // Domain1 and Domain2 take the first stored domain ID of the referenced domain and
                // stay unchanged when no ID is stored.
                if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0) attr.Domain1 = lista_x.domain1.axisid_domain[0];
                if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0) attr.Domain2 = lista_x.domain2.axisid_domain[0];

                attr.ServiceClass = lista_x.serviceClass;
                attr.kdef = lista_x.kdef;
                attr.kx = lista_x.kx;
                attr.Reference = lista_x.reference;
                attr.Resistance = lista_x.resistance;
            }
            else
            {
                AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.");
            }
        }

        /// <summary>
        /// Both release records are replaced with new instances before filling, so no component
        /// carries over from a previous attr.
        /// </summary>
        private void SetLineReleases(Structs.AxisLine_OBSOLETE_V5p0 lista_x, ref RLineAttr_V161 attr)
        {
            attr.StartRelease = new RReleases_V161();
            attr.EndRelease = new RReleases_V161();

            FillRelease(lista_x.start_release, ref attr.StartRelease);
            FillRelease(lista_x.end_release, ref attr.EndRelease);
        }

        /// <summary>
        /// Each of the seven components is built as a new RRelease_V161 holding the source's
        /// function ID and release type. The releases argument and each of its components are
        /// dereferenced without null checks.
        /// </summary>
        private static void FillRelease(Structs.AxReleases_OBSOLETE_V5p0 releases, ref RReleases_V161 release)
        {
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
        /// A null eccentricity leaves every eccentricity field of attr as it was. Only the local y
        /// and z offsets are taken at each end, and x is always set to 0.
        /// </summary>
        private void SetLineEccentricity(Structs.AxLineEccentricity_OBSOLETE_V5p0 ecc, ref RLineAttr_V161 attr)
        {
            if (ecc == null) return;

            attr.StartEccentricityType = ecc.startEccentricityType.t;
            attr.EndEccentricityType = ecc.endEccentricityType.t;

            attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
            attr.EndAlignementPoint = ecc.endAlignmentPoint.t;

            attr.RibAutoEccentricityType = ecc.aeType.t;

            attr.StartEccentricity.x = 0;
            attr.StartEccentricity.y = ecc.startEccentricity_Y;
            attr.StartEccentricity.z = ecc.startEccentricity_Z;

            attr.EndEccentricity.x = 0;
            attr.EndEccentricity.y = ecc.endEccentricity_Y;
            attr.EndEccentricity.z = ecc.endEccentricity_Z;

            attr.EccGroupIndex = ecc.eccGroupIndex;

            // Reference lines use the first stored line ID of the referenced line and stay
            // unchanged when none is stored, while the reference alignment points are always
            // copied.
            if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0) attr.StartRefLine = ecc.startRefLine.axisid_line[0];
            attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;

            if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0) attr.EndRefLine = ecc.endRefLine.axisid_line[0];
            attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;

            // Each end gets a new REccReleases before filling. This matters for Pos:
            // FillEccReleaseData skips Pos for automatic positioning, so Pos then keeps the new
            // record's default.
            attr.StartEccRelease = new REccReleases();
            FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);

            attr.EndEccRelease = new REccReleases();
            FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
        }

        /// <summary>
        /// Copies the six direction flags and the position type. The explicit position is only
        /// taken when the type is not RPT_Auto.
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
            if (eccRelease.PosType != EReleasePosType.RPT_Auto) eccRelease.Pos = ecc.pos;
        }

        /// <summary>
        /// Fills the line type and gap settings. A null localXOrientation gets the same default as in
        /// SetLineExtended.
        /// </summary>
        private void SetLineGap(Structs.AxisLine_OBSOLETE_V5p0 settings, ref RLineAttr_V161 attr)
        {
            // Only the line type, orientation and gap fields are written; material, sections and
            // releases are left as the caller's record holds them.
            attr.LineType = settings.lineType.t;

            attr.LocalXOrientation = settings.localXOrientation == null ? default(EMemberLocXOrientation) : settings.localXOrientation.t;

            attr.GapType = settings.gapType.t;
            attr.ActiveStiffness = settings.activeStiffness;
            attr.InactiveStiffness = settings.inactiveStiffness;
            attr.InitialOpening = settings.initialOpening;
        }

        /// <summary>
        /// Sets the line type and spring settings. A seismic isolator takes an isolator index and
        /// D2, and any other spring type takes the six characteristics, so the unused group keeps
        /// whatever attr held.
        /// </summary>
        private void SetLineSpring(Structs.AxisLine_OBSOLETE_V5p0 settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.SpringType = settings.springType.t;

            if (attr.SpringType == ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                attr.SeismicIsolatorIndex = settings.seismicIsolatorIndex;
                attr.IsolatorD2 = settings.isolatorD2;
            }
            else
            {
                // Each characteristic is cast to int to fit the RSpringCharacteristics record.
                attr.SpringCharacteristics = new RSpringCharacteristics
                {
                    x = (int)settings.springCharacteristics.x,
                    y = (int)settings.springCharacteristics.y,
                    z = (int)settings.springCharacteristics.z,
                    xx = (int)settings.springCharacteristics.xx,
                    yy = (int)settings.springCharacteristics.yy,
                    zz = (int)settings.springCharacteristics.zz
                };
            }
        }

        #region ID's

        /// <summary>
        /// Rebuilds each member's point, line, mesh-surface and domain IDs from its stored UIDs,
        /// replacing the old IDs. All four lookups run before any ID list is cleared, and the same
        /// list instance is returned.
        /// </summary>
        public List<Structs.AxisMember> UpdateIDs(List<Structs.AxisMember> source)
        {
            foreach (var m in source)
            {
                var ptids = GetPointIDsFromUIDs(m.axisUID_point);
                var lnids = GetLineIDsFromUIDs(m.axisUID_line);
                var msids = GetMeshSurfaceIDsFromUIDs(m.axisUID_meshSurface);
                var dmids = GetDomainIDsFromUIDs(m.axisUID_domain);

                m.ClearPointIDs();
                m.ClearLineIDs();
                m.ClearMeshSurfaceIDs();
                m.ClearDomainIDs();

                m.AddPointIDs(ptids.ToArray());
                m.AddLineIDs(lnids.ToArray());
                m.AddMeshSurfaceIDs(msids.ToArray());
                m.AddDomainIDs(dmids.ToArray());
            }

            return source;
        }

        /// <summary>
        /// Drops only the numeric IDs and keeps the UIDs, so UpdateIDs can rebuild the IDs from
        /// them later.
        /// </summary>
        public List<Structs.AxisMember> ClearIDs(List<Structs.AxisMember> source)
        {
            foreach (var m in source)
            {
                m.ClearPointIDs();
                m.ClearLineIDs();
                m.ClearMeshSurfaceIDs();
                m.ClearDomainIDs();
            }

            return source;
        }

        /// <summary>
        /// Drops only the UIDs and leaves the numeric IDs in place; the same list instance is
        /// returned.
        /// </summary>
        public List<Structs.AxisMember> ClearUIDs(List<Structs.AxisMember> source)
        {
            foreach (var m in source)
            {
                m.ClearPointUIDs();
                m.ClearLineUIDs();
                m.ClearMeshSurfaceUIDs();
                m.ClearDomainUIDs();
            }

            return source;
        }

        #endregion ID's
    }
}
