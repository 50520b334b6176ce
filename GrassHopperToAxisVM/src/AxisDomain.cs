/*
 * Models one structural surface (domain) for export to AxisVM, built from Rhino outline curves and
 * hole polycurves, and lets Grasshopper preview, compare and copy it. Each constructor for a
 * domain kind sets TYPE first, then only that kind's fields, and turns the scalar thickness and
 * eccentricity into constant settings through two private helpers. Fields of other kinds keep
 * their defaults, yet Equals still compares them, so two domains match only if every field agrees.
 * ToString, ClippingBox, DrawViewportWires and GetIGHParamList all read the same fields, and most
 * of them branch on TYPE. Clone makes a deep copy that keeps the AxisVM ids and UIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using Grasshopper;
using static GrassHopperToAxisVM.Structs.AxisMember;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisDomain : AxisMember, IAXISVMItem
        {
            // FOR NEW DOMAIN DEFINITION (Trapezoid)
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, Material infillMaterial, Material plateMaterial, double domConstEcc, List<PolyCurve> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, double trap_h, double trap_t, double trap_v, double trap_d, double trap_b, double trap_w, double trap_p, double trap_eta, uint materialColor, uint contourColor, AxReference refX, AxReference refZ) : base(-1)
            {
                // TYPE is set before anything else. ToString and GetIGHParamList branch on it, so
                // the trapezoid text block and the trapezoid Grasshopper inputs depend on this
                // value.
                TYPE = DomainType.TRAPEZOID;
                // The outline is kept as a list of separate curves. ClippingBox, DrawViewportWires
                // and GeometryEquals all walk this list, and GeometryEquals compares it in index
                // order.
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                this.dir = dir;

                // Trapezoid domains carry two materials, plate and infill, instead of the single
                // material. No thickness is set here, and the trapezoid ToString branch reads no
                // thickness.
                this.plateMaterial = plateMaterial;
                this.infillMaterial = infillMaterial;
                // The trapezoid dimensions h, t, v, d, b, w, p and eta are stored exactly as given
                // and printed under "Dimensions:" in ToString.
                this.trap_h = trap_h;
                this.trap_t = trap_t;
                this.trap_v = trap_v;
                this.trap_d = trap_d;
                this.trap_b = trap_b;
                this.trap_w = trap_w;
                this.trap_p = trap_p;
                this.trap_eta = trap_eta;

                // Eccentricity is derived from the scalar here rather than stored as given. Zero
                // means no eccentricity, not constant.
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }

            // For new domain definition (Hollow Core)
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, double constThickness, Material material, double domConstEcc, List<PolyCurve> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, double d_DIST, ENUM_HollowHoleType holeType, double Fi_diameter, double b_width, double h_height, uint materialColor, uint contourColor, AxReference refX, AxReference refZ) : base(-1)
            {
                // Hollow-core kind. Its ToString branch reads thickness.thicknesses.x, dir, d_DIST
                // and holeType, and it needs all of them set here.
                TYPE = DomainType.HOLLOW;
                this.polyline = polyline;
                this.surfaceType = surfaceType;

                // Wraps the single value into a constant-thickness setting. For example, 0.2 is
                // stored as thicknesses (0.2, 0, 0), which ToString prints as "Const.thickness:
                // 0.2".
                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                this.dir = dir;
                // For hollow core, d_DIST is printed as the hole distance. The composite
                // constructor reuses the same field for the rib distance.
                this.d_DIST = d_DIST;
                // holeType decides which size fields ToString shows. A circle shows Fi_diameter,
                // and any other type shows b_width and h_height. All three are stored whatever the
                // type.
                this.holeType = holeType;
                this.Fi_diameter = Fi_diameter;
                this.b_width = b_width;
                this.h_height = h_height;

                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }
                       
            // For new domain definition (Composite with ribs)
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, double constThickness, Material material, double domConstEcc, List<PolyCurve> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, double d_DIST, Material ribMaterial, CrossSection ribCRS, ENUM_DomainCompRibEccType ribEccType, bool hasCustomShear, double customShear, bool actualRibs, double ribConstEcc, uint materialColor, uint contourColor, AxReference refX, AxReference refZ) : base(-1)
            {
                // Composite kind with ribs. It shares dir, d_DIST and p1_origin_ref with the
                // hollow-core kind but adds the rib material, cross-section, eccentricity type and
                // shear settings.
                TYPE = DomainType.COMPOSITE;
                this.polyline = polyline;
                this.surfaceType = surfaceType;

                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                this.dir = dir;
                this.d_DIST = d_DIST;

                this.ribMaterial = ribMaterial;
                this.ribCRS = ribCRS;
                this.ribEccType = ribEccType;
                // The custom shear value is printed only when actualRibs and hasCustomShear are
                // both true. It is still stored, and compared by Equals, in every case.
                this.hasCustomShear = hasCustomShear;
                this.customShear = customShear;
                this.actualRibs = actualRibs;
                this.ribConstEcc = ribConstEcc;

                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }

            // For new domain definition (Ribbed)
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, double constThickness, Material material, double domConstEcc, List<PolyCurve> holes, Point3d p1_origin_ref, ENUM_AutoExcentricityType aetypeX, ENUM_AutoExcentricityType aetypeY, double xh, double xw, double xd, double xEcc, double yh, double yw, double yd, double yEcc, bool isActual, uint materialColor, uint contourColor, AxReference refX, AxReference refZ) : base(-1)
            {
                // Ribbed kind. dir and d_DIST are not set here, so they keep their defaults, and
                // the ribs are described separately per direction through the x and y fields.
                TYPE = DomainType.RIBBED;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                // Each direction gets its own auto-eccentricity type, rib dimensions (h, w, d) and
                // constant eccentricity. The constructor parameters xEcc and yEcc are stored in
                // xConstEcc and yConstEcc.
                this.aetypeX = aetypeX;
                this.aetypeY = aetypeY;
                this.xh = xh;
                this.xw = xw;
                this.xd = xd;
                this.xConstEcc = xEcc;
                this.yh = yh;
                this.yw = yw;
                this.yd = yd;
                this.yConstEcc = yEcc;
                this.isActual = isActual;

                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }

            // For new domain definition (CUSTOM STIFF)
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, double constThickness, Material material, double domConstEcc, List<PolyCurve> holes, Matrix A, Matrix B, Matrix D, Matrix S, uint materialColor, uint contourColor, AxReference refX, AxReference refZ) : base(-1)
            {
                // Custom-stiffness kind. The four matrices A, B, D and S are stored by reference
                // here. Clone duplicates them, and Equals compares them through
                // Converter.Matrix_Equals.
                TYPE = DomainType.CUSTOM;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.A = A;
                this.B = B;
                this.D = D;
                this.S = S;

                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }

            /// <summary>
            /// Field-by-field equality across every domain kind. Matching objects must have the
            /// same runtime type, the same TYPE, the same geometry and equal values in all
            /// kind-specific fields, including the defaulted ones of kinds not in use.
            /// </summary>
            public override bool Equals(object obj)
            {
                // If parameter is null, return false.
                if (Object.ReferenceEquals(obj, null))
                {
                    return false;
                }

                // If parameter is not of the same type return false.
                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                // Return true if the fields match:
                AxisDomain objAsDomain = obj as AxisDomain;

                // The flag is combined with && at every step, so once one comparison fails the
                // later ones are short-circuited and never evaluated.
                bool equality = true;

                equality = equality && this.TYPE == objAsDomain.TYPE;

                // Geometry comparison is delegated to GeometryEquals, which also applies the base
                // AxisMember equality check.
                equality = equality && ((this != null && objAsDomain != null && this.GeometryEquals(objAsDomain)) || (this == null && objAsDomain == null));

                // Each reference-typed field follows the same pattern: equal when both are
                // non-null and Equals returns true, or when both are null. A null on one side only
                // makes the domains unequal.
                equality = equality && ((this.surfaceType != null && objAsDomain.surfaceType != null && this.surfaceType.Equals(objAsDomain.surfaceType)) || (this.surfaceType == null && objAsDomain.surfaceType == null));
                equality = equality && ((this.thickness != null && objAsDomain.thickness != null && this.thickness.Equals(objAsDomain.thickness)) || (this.thickness == null && objAsDomain.thickness == null));
                equality = equality && ((this.material != null && objAsDomain.material != null && this.material.Equals(objAsDomain.material)) || (this.material == null && objAsDomain.material == null));
                equality = equality && ((this.eccentricity != null && objAsDomain.eccentricity != null && this.eccentricity.Equals(objAsDomain.eccentricity)) || (this.eccentricity == null && objAsDomain.eccentricity == null));
                // Point3d is compared with ==, so the origins must match exactly in all three
                // coordinates.
                equality = equality && (this.p1_origin_ref == objAsDomain.p1_origin_ref);
                equality = equality && ((this.dvttype != null && objAsDomain.dvttype != null && this.dvttype.Equals(objAsDomain.dvttype)) || (this.dvttype == null && objAsDomain.dvttype == null));

                equality = equality && ((this.aetypeX != null && objAsDomain.aetypeX != null && this.aetypeX.Equals(objAsDomain.aetypeX)) || (this.aetypeX == null && objAsDomain.aetypeX == null));
                equality = equality && ((this.aetypeY != null && objAsDomain.aetypeY != null && this.aetypeY.Equals(objAsDomain.aetypeY)) || (this.aetypeY == null && objAsDomain.aetypeY == null));
                // The double dimensions are compared with exact ==, so values that differ only by
                // rounding, for example 0.1+0.2 against 0.3, count as different.
                equality = equality && this.xh == objAsDomain.xh;
                equality = equality && this.xw == objAsDomain.xw;
                equality = equality && this.xd == objAsDomain.xd;
                equality = equality && this.xConstEcc == objAsDomain.xConstEcc;
                equality = equality && this.yh == objAsDomain.yh;
                equality = equality && this.yw == objAsDomain.yw;
                equality = equality && this.yd == objAsDomain.yd;
                equality = equality && this.yConstEcc == objAsDomain.yConstEcc;
                equality = equality && this.isActual == objAsDomain.isActual;
                equality = equality && this.ribConstEcc == objAsDomain.ribConstEcc;

                // Equality of for hollow core
                equality = equality && ((this.dir != null && objAsDomain.dir != null && this.dir.Equals(objAsDomain.dir)) || (this.dir == null && objAsDomain.dir == null));
                equality = equality && this.d_DIST == objAsDomain.d_DIST;
                equality = equality && ((this.holeType != null && objAsDomain.holeType != null && this.holeType.Equals(objAsDomain.holeType)) || (this.holeType == null && objAsDomain.holeType == null));
                equality = equality && this.Fi_diameter == objAsDomain.Fi_diameter;
                equality = equality && this.b_width == objAsDomain.b_width;
                equality = equality && this.h_height == objAsDomain.h_height;

                // Equality for XLAM
                equality = equality && ((this.xlamPanel != null && objAsDomain.xlamPanel != null && this.xlamPanel.Equals(objAsDomain.xlamPanel)) || (this.xlamPanel == null && objAsDomain.xlamPanel == null));
                equality = equality && ((this.topLayDir != null && objAsDomain.topLayDir != null && this.topLayDir.Equals(objAsDomain.topLayDir)) || (this.topLayDir == null && objAsDomain.topLayDir == null));
                equality = equality && ((this.serviceClass != null && objAsDomain.serviceClass != null && this.serviceClass.Equals(objAsDomain.serviceClass)) || (this.serviceClass == null && objAsDomain.serviceClass == null));
                //kappa
                equality = equality && this.k_def == objAsDomain.k_def;
                equality = equality && this.k_sys == objAsDomain.k_sys;
                equality = equality && this.k_fin == objAsDomain.k_fin;

                // For composite with ribs:
                equality = equality && ((this.ribMaterial != null && objAsDomain.ribMaterial != null && this.ribMaterial.Equals(objAsDomain.ribMaterial)) || (this.ribMaterial == null && objAsDomain.ribMaterial == null));
                equality = equality && ((this.ribCRS != null && objAsDomain.ribCRS != null && this.ribCRS.Equals(objAsDomain.ribCRS)) || (this.ribCRS == null && objAsDomain.ribCRS == null));
                equality = equality && ((this.ribEccType != null && objAsDomain.ribEccType != null && this.ribEccType.Equals(objAsDomain.ribEccType)) || (this.ribEccType == null && objAsDomain.ribEccType == null));
                equality = equality && this.hasCustomShear == objAsDomain.hasCustomShear;
                equality = equality && this.customShear == objAsDomain.customShear;
                equality = equality && this.actualRibs == objAsDomain.actualRibs;

                // CUSTOM STIFF eq
                equality = equality && ((this.B != null && objAsDomain.B != null && Converter.Matrix_Equals(this.B, objAsDomain.B)) || (this.B == null && objAsDomain.B == null));
                equality = equality && ((this.A != null && objAsDomain.A != null && Converter.Matrix_Equals(this.A, objAsDomain.A)) || (this.A == null && objAsDomain.A == null));
                equality = equality && ((this.S != null && objAsDomain.S != null && Converter.Matrix_Equals(this.S, objAsDomain.S)) || (this.S == null && objAsDomain.S == null));
                equality = equality && ((this.D != null && objAsDomain.D != null && Converter.Matrix_Equals(this.D, objAsDomain.D)) || (this.D == null && objAsDomain.D == null));

                // Trapezoid
                equality = equality && ((this.plateMaterial != null && objAsDomain.plateMaterial != null && this.plateMaterial.Equals(objAsDomain.plateMaterial)) || (this.plateMaterial == null && objAsDomain.plateMaterial == null));
                equality = equality && ((this.infillMaterial != null && objAsDomain.infillMaterial != null && this.infillMaterial.Equals(objAsDomain.infillMaterial)) || (this.infillMaterial == null && objAsDomain.infillMaterial == null));
                equality = equality && this.trap_h == objAsDomain.trap_h;
                equality = equality && this.trap_t == objAsDomain.trap_t;
                equality = equality && this.trap_v == objAsDomain.trap_v;
                equality = equality && this.trap_d == objAsDomain.trap_d;
                equality = equality && this.trap_b == objAsDomain.trap_b;
                equality = equality && this.trap_w == objAsDomain.trap_w;
                equality = equality && this.trap_p == objAsDomain.trap_p;
                equality = equality && this.trap_eta == objAsDomain.trap_eta;

                // Mesh
                equality = equality && this.meshExists == objAsDomain.meshExists;

                // RefX/Z
                equality = equality && ((this.refX != null && objAsDomain.refX != null && this.refX.Equals(objAsDomain.refX)) || (this.refX == null && objAsDomain.refX == null));
                equality = equality && ((this.refZ != null && objAsDomain.refZ != null && this.refZ.Equals(objAsDomain.refZ)) || (this.refZ == null && objAsDomain.refZ == null));

                // Also: axisUIDs, id, axisid-s, preview is exluded.
                return equality;
            }

            /// <summary>
            /// Compares outline curves and hole curves pairwise in index order, then applies the
            /// base AxisMember equality. The same curves listed in a different order make the
            /// domains unequal.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                // If parameter is null, return false.
                if (obj == null)
                {
                    return false;
                }

                // If parameter is not of the same type return false.
                if (GetType() != obj.GetType())
                {
                    return false;
                }

                // Return true if the fields match:
                AxisDomain objAsDomain = (AxisDomain)obj;

                bool equality = true;

                // && binds tighter than ||, so this reads: both lists non-null with equal counts,
                // or both null. A count mismatch returns false before the loop indexes the other
                // list.
                equality = equality && this.polyline != null && objAsDomain.polyline != null && polyline.Count.Equals(objAsDomain.polyline.Count) || this.polyline == null && objAsDomain.polyline == null;
                if (!equality) return false;
                // Each outline curve is compared with the curve at the same index through
                // Converter.CurveEquals.
                for (int i = 0; i < polyline.Count; i++) equality = equality && Converter.CurveEquals(polyline[i], objAsDomain.polyline[i]); 
                // The same count check is applied to the hole lists, and it returns early on a
                // mismatch so the hole loop never indexes past the shorter list.
                equality = equality && (this.holes != null && objAsDomain.holes != null && holes.Count.Equals(objAsDomain.holes.Count) || this.holes == null && objAsDomain.holes == null);
                if (!equality) return false;
                for (int i = 0; i < holes.Count; i++)
                {
                    // Each hole polycurve is exploded into its segment curves. Two holes then
                    // match only when they have the same number of segments and each segment
                    // matches in order.
                    List<Curve> holeCurves = holes[i].Explode().ToList();
                    List<Curve> objAsDomainHole = objAsDomain.holes[i].Explode().ToList();
                    equality = equality && holeCurves.Count.Equals(objAsDomainHole.Count);
                    if (!equality) return false;
                    for (int j = 0; j < holeCurves.Count; j++) equality = equality && Converter.CurveEquals(holeCurves[j], objAsDomainHole[j]);
                }

                // The base class check runs last and must also pass.
                equality = equality && base.Equals(objAsDomain);
                return equality;
            }

            /// <summary>
            /// The hash is the member id alone. Equals ignores id, so this value does not come from
            /// the compared fields.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }

            /// <summary>
            /// Deep copy. The outline curves and hole polycurves are duplicated so that changing
            /// the clone's geometry does not change this domain. Nested settings use ?.Clone() so
            /// null fields stay null, and matrices are duplicated the same way.
            /// </summary>
            public override AxisMember Clone()
            {
                List<Curve> kill_polyline = this.polyline.Select(t => t.DuplicateCurve()).ToList();
                List<PolyCurve> kill_holess = this.holes.Select(t => t.DuplicatePolyCurve()).ToList();
                AxisDomain retval = new AxisDomain(kill_polyline, this.surfaceType?.Clone(), this.material?.Clone(), this.thickness?.Clone(), kill_holess, this.ribConstEcc, this.eccentricity?.Clone(), this.p1_origin_ref, this.dvttype?.Clone(), this.aetypeX?.Clone(), this.aetypeY?.Clone(), this.xh, this.xw, this.xd, this.xConstEcc, this.yh, this.yw, this.yd, this.yConstEcc, this.isActual, this.dir?.Clone(), this.d_DIST, this.holeType?.Clone(), this.Fi_diameter, this.b_width, this.h_height, this.xlamPanel?.Clone(), this.topLayDir?.Clone(), this.serviceClass?.Clone(), this.k_def, this.k_sys, this.k_fin, this.ribMaterial?.Clone(), ribCRS?.Clone(), ribEccType?.Clone(), this.hasCustomShear, this.customShear, this.actualRibs, this.A?.Duplicate(), this.B?.Duplicate(), this.D?.Duplicate(), this.S?.Duplicate(), this.plateMaterial?.Clone(), this.infillMaterial?.Clone(), this.trap_h, this.trap_t, this.trap_v, this.trap_d, this.trap_b, this.trap_w, this.trap_p, this.trap_eta, materialColor, contourColor, this.meshExists, this.refX?.Clone(), this.refZ?.Clone());
                // The AxisVM ids and UIDs for point, line, member, mesh surface and domain are
                // copied over, so the clone refers to the same model objects as the source.
                retval.axisid_point = this.axisid_point;
                retval.axisid_line = this.axisid_line;
                retval.axisid_member = this.axisid_member;
                retval.axisid_meshSurface = this.axisid_meshSurface;
                retval.axisid_domain = this.axisid_domain;
                retval.axisUID_point = this.axisUID_point;
                retval.axisUID_line = this.axisUID_line;
                retval.axisUID_member = this.axisUID_member;
                retval.axisUID_meshSurface = this.axisUID_meshSurface;
                retval.axisUID_domain = this.axisUID_domain;
                // TYPE is assigned explicitly after construction so the clone keeps the source's
                // domain kind.
                retval.TYPE = TYPE;
                return retval;
            }

            /// <summary>
            /// Builds a multi-line summary. The first line is the surface type and domain kind,
            /// followed by a block chosen by TYPE and then any non-default X and Z references.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.surfaceType).Append(", ").Append(this.TYPE).Append("\n");

                // The simple kind prints material, thickness and eccentricity as whole objects,
                // while the other kinds print the constant thickness value directly.
                if (this.TYPE == DomainType.SIMPLE)
                {
                    sb.Append(this.material).Append("\n").
                        Append(this.thickness).Append("\n").
                        Append(this.eccentricity).Append("Count of holes: ").Append(this.holes.Count).Append("\n");
                }
                else if (this.TYPE == DomainType.RIBBED)
                {
                    // thicknesses.x is where SetDomainConstantThickness stores the constant value,
                    // so this prints the number the constructor received.
                    sb.Append("Const.thickness: ").Append(this.thickness.thicknesses.x).Append("\n").
                        Append(this.material).Append("\n").
                        Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                        Append(this.eccentricity).Append("Origin: ").Append(this.p1_origin_ref.ToString()).Append("\n");

                    // The x-direction rib block is printed only when at least one of xh, xw, xd is
                    // non-zero. For example, xh=0.3 with xw=xd=0 prints it, and all zeros skips
                    // the x direction entirely.
                    if (this.xh != 0 || this.xw != 0 || this.xd != 0)
                        sb.Append("Auto ecc. type x: ").Append(this.aetypeX.ToString()).Append("\n").
                           Append("xh: ").Append(this.xh).Append("\n").
                           Append("xb: ").Append(this.xw).Append("\n").
                           Append("xd: ").Append(this.xd).Append("\n").
                           Append("x_constEcc: ").Append(this.xConstEcc).Append("\n");

                    // The same rule applies to the y direction, using yh, yw and yd.
                    if (this.yh != 0 || this.yw != 0 || this.yd != 0)
                        sb.Append("Auto ecc. type y: ").Append(this.aetypeY.ToString()).Append("\n").
                        Append("yh: ").Append(this.yh).Append("\n").
                        Append("yb: ").Append(this.yw).Append("\n").
                        Append("yd: ").Append(this.yd).Append("\n").
                        Append("y_constEcc: ").Append(this.yConstEcc).Append("\n");
                }
                else if (TYPE == DomainType.COMPOSITE)
                {
                    sb.Append("Const.thickness: ").Append(this.thickness.thicknesses.x).Append("\n").
                         Append(this.material).Append("\n").
                         Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                         Append(this.eccentricity).Append("Origin: ").Append(this.p1_origin_ref.ToString()).Append("\n");
                    sb.Append("Rib direction: ").Append(this.dir.ToString()).Append("\n").
                        Append("Rib distance: ").Append(this.d_DIST).Append("\n").
                        Append("Rib material: ").Append(this.ribMaterial).Append("\n").
                        Append("Rib CS: ").Append(this.ribCRS).Append("\n").
                        Append("Rib ecc. type: ").Append(this.ribEccType.ToString()).Append("\n").
                        Append("Rib const. ecc.: ").Append(this.ribConstEcc).Append("\n");
                    // The shear line is nested inside the actual-ribs block, so a custom shear is
                    // shown only when actual ribs are on and hasCustomShear is set.
                    if (this.actualRibs)
                    {
                        sb.Append("Actual ribs ON.").Append("\n");
                        if (this.hasCustomShear)
                            sb.Append("Custom shear: ").Append(this.customShear).Append("\n");
                    }
                }
                else if (TYPE == DomainType.CUSTOM)
                {
                    sb.Append("Const.thickness: ").Append(this.thickness.thicknesses.x).Append("\n").
                         Append(this.material).Append("\n").
                         Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                        Append(this.eccentricity).Append("\n");
                }
                else if (TYPE == DomainType.HOLLOW)
                {
                    sb.Append("Const.thickness: ").Append(this.thickness.thicknesses.x).Append("\n").
                           Append(this.material).Append("\n").
                           Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                          Append(this.eccentricity);

                    sb.Append("Hole direction: ").Append(this.dir.ToString()).Append("\n").
                        Append("Hole dist.: ").Append(this.d_DIST).Append("\n").
                        Append("Origin: ").Append(this.p1_origin_ref.ToString()).Append("\n").
                        Append("Hole type: ").Append(this.holeType.ToString()).Append("\n");

                    // Circular holes show only the diameter. Every other hole type shows the width
                    // and height pair.
                    if (this.holeType.t == EHollowHoleType.EHHTCircle)
                        sb.Append("d: ").Append(Fi_diameter).Append("\n");
                    else
                        sb.Append("b: ").Append(this.b_width).Append("\n").Append("h: ").Append(this.h_height).Append("\n");
                }
                else if (TYPE == DomainType.TRAPEZOID)
                {
                    sb.Append("Plate material: ").Append(this.plateMaterial).Append("\n").
                         Append("Infill material: ").Append(this.infillMaterial).Append("\n").
                         Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                         Append(this.eccentricity).Append("Direction: ").Append(this.dir.ToString()).Append("\n").
                         Append("Origin: ").Append(this.p1_origin_ref.ToString()).Append("\n");
                    sb.Append("Dimensions:\n").
                        Append("h: ").Append(this.trap_h).Append("\n").
                        Append("t: ").Append(this.trap_t).Append("\n").
                        Append("v: ").Append(this.trap_v).Append("\n").
                        Append("d: ").Append(this.trap_d).Append("\n").
                        Append("b: ").Append(this.trap_b).Append("\n").
                        Append("w: ").Append(this.trap_w).Append("\n").
                        Append("p: ").Append(this.trap_p).Append("\n").
                        Append("eta: ").Append(this.trap_eta).Append("\n");
                }
                else if (TYPE == DomainType.XLAM)
                {
                    sb.Append(this.material).Append("\n").
                        Append("Count of holes: ").Append(this.holes.Count).Append("\n").
                        Append(this.eccentricity);
                    // The CLT panel details are printed when the panel names a manufacturer, or
                    // when it lists more than two layer thicknesses.
                    if ((xlamPanel.manufacturer != null && xlamPanel.manufacturer != "") || this.xlamPanel.layerThicknesses.Count > 2)
                        sb.Append("CLT panel:\n").Append(xlamPanel);
                    // The panel's AxisVM index is shown only when it is positive.
                    if (xlamPanel.axisid > 0) sb.Append("CLT index: ").Append(xlamPanel.axisid).Append("\n");
                    sb.Append("Top layer dir: ").Append(topLayDir.ToString()).Append("\n")
                        .Append("Service class: ").Append(serviceClass.ToString()).Append("\n")
                        .Append("k_def: ").Append(k_def).Append("\n")
                        .Append("k_sys: ").Append(k_sys ? "ON, " : "OFF, ")
                        .Append("k_fin: ").Append(k_fin ? "ON" : "OFF");

                }

                // References are printed only when set and different from AxReference.Default, so
                // default references add no lines.
                if (this.refX != null && !this.refX.Equals(AxReference.Default)) sb.Append("Ref. X: ").Append(this.refX.ToString()).Append(" \n");
                if (this.refZ != null && !this.refZ.Equals(AxReference.Default)) sb.Append("Ref. Z: ").Append(this.refZ.ToString()).Append(" \n");

                return sb.ToString();
            }

            /// <summary>
            /// Called by every constructor in this file. It replaces any existing eccentricity with
            /// one built from a single scalar.
            /// </summary>
            private void SetDomainConstantEccentricity(double domConstEcc)
            {
                // The eccentricity value goes in X only. Zero selects no eccentricity, and any
                // non-zero value selects the constant type. For example, 0.05 gives a constant
                // offset of 0.05, and 0 gives a domain with no eccentricity.
                this.eccentricity = new AxDomainEccentricity(default(Point3d), default(Point3d), default(Point3d), new XYZ(domConstEcc, 0, 0), domConstEcc != 0 ? new ENUM_DomainExcentricityType(EDomainExcentricityType.DEXC_CONSTANT) : new ENUM_DomainExcentricityType(EDomainExcentricityType.DET_NotDefined), 0);
            }

            /// <summary>
            /// Replaces the thickness with a constant one. The value goes in X, and the three
            /// points are left at their defaults because a constant thickness has no points to
            /// interpolate between.
            /// </summary>
            private void SetDomainConstantThickness(double constThickness)
            {
                this.thickness = new AxDomainThickness(new XYZ(constThickness, 0, 0), default(Point3d), default(Point3d), default(Point3d), new ENUM_DomainVariableThicknessType(EDomainVariableThicknessType.DVTT_Constant)); // Constant thickness
            }

            /// <summary>
            /// Preview bounds are the union of the outline curve boxes, a small box around the
            /// origin point, and the boxes of any references that have geometry.
            /// </summary>
            public override BoundingBox ClippingBox
            {
                get
                {
                    // An empty outline gives an empty box, and the origin and references are not
                    // considered.
                    if (polyline.Count == 0) return BoundingBox.Empty;

                    BoundingBox retval = new BoundingBox();

                    foreach (Curve c in polyline)
                    {
                        // GetBoundingBox(true) asks for an accurate box around each curve rather
                        // than a rough one.
                        retval.Union(c.GetBoundingBox(true));
                    }

                    // A single point has a zero-size box, so it is inflated by 1 on every side.
                    // For example, origin (5,0,0) adds the box from (4,-1,-1) to (6,1,1).
                    if (this.p1_origin_ref != null && p1_origin_ref != Point3d.Unset)
                    {
                        BoundingBox p_bbox = new BoundingBox(this.p1_origin_ref, this.p1_origin_ref);
                        p_bbox.Inflate(1);
                        retval.Union(p_bbox);
                    }

                    // References of type none or angle have no local geometry to include in the
                    // box.
                    if (this.refX != null && this.refX.refType.t != EReferenceType.RT_NONE && this.refX.refType.t != EReferenceType.RT_ANGLE) retval.Union(this.refX.ClippingBox);
                    if (this.refZ != null && this.refZ.refType.t != EReferenceType.RT_NONE && this.refZ.refType.t != EReferenceType.RT_ANGLE) retval.Union(this.refZ.ClippingBox);

                    return retval;
                }
            }

            /// <summary>
            /// Always reports the domain selection type, whatever the domain kind.
            /// </summary>
            public GHAxSelectItemType SelectItemType
            {
                get { return GHAxSelectItemType.sitDomain; }
            }

            // Render wires

            public override void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // With no outline curves nothing is drawn at all, not even holes, the origin or
                // references.
                if (polyline.Count == 0) return;
                // Outline and hole curves are drawn in the preview colour at a thickness of 2.
                foreach (Curve c in polyline)
                    args.Pipeline.DrawCurve(c, args.Color, 2);

                foreach (PolyCurve pc in holes)
                {
                    args.Pipeline.DrawCurve(pc, args.Color, 2);
                }

                if (this.p1_origin_ref != null && p1_origin_ref != Point3d.Unset)
                {
                    // The origin is drawn only when it has been set, meaning it is not
                    // Point3d.Unset.
                    args.Pipeline.DrawPoint(p1_origin_ref, PointStyle.ActivePoint, args.Color, args.Color, 3, -1, 1.5f, 0, true, true);
                }

                // As in ClippingBox, references of type none or angle are skipped because they
                // have no geometry to draw.
                if (this.refX != null && this.refX.refType.t != EReferenceType.RT_NONE && this.refX.refType.t != EReferenceType.RT_ANGLE) this.refX.DrawViewportWires(args);
                if (this.refZ != null && this.refZ.refType.t != EReferenceType.RT_NONE && this.refZ.refType.t != EReferenceType.RT_ANGLE) this.refZ.DrawViewportWires(args);

                // Thickness and eccentricity draw their own preview only when they differ from
                // their Default values.
                if (this.thickness != null && !this.thickness.Equals(AxDomainThickness.Default)) this.thickness.DrawViewportWires(args);
                if (this.eccentricity != null && !this.eccentricity.Equals(AxDomainEccentricity.Default)) this.eccentricity.DrawViewportWires(args);
            }

            /// <summary>
            /// Returns the Grasshopper input parameter list of the component that matches this
            /// domain's kind. A TYPE without a case here leaves the list empty.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                List<IGH_Param> parameters = new List<IGH_Param>();

                GH_Component example = null;

                switch (this.TYPE)
                {
                    case DomainType.SIMPLE:                    
                        example = new GH_AxDomain();
                        break;
                   
                    case DomainType.RIBBED:
                        example = new GH_AxDomainRibbed();
                        break;

                    case DomainType.COMPOSITE:
                        example = new GH_AxDomainCompositeRib();
                        break;
                    
                    case DomainType.CUSTOM:
                        example = new GH_AxDomainStiff();
                        break;                   
                    case DomainType.HOLLOW:
                        example = new GH_AxDomainHollowCore();
                        break;
                   
                    case DomainType.TRAPEZOID:
                        example = new GH_AxDomainTrapezoid();
                        break;
                    
                    case DomainType.XLAM:
                        example = new GH_AxDomainXLAM();
                        break;
                }

                // A fresh component instance is created only so its input parameter definitions
                // can be read, and that list is returned as it is.
                if (example != null) parameters = example.Params.Input;

                return parameters;
            }
        }
    }
}
