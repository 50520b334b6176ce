/*
 * Holds two obsolete model records: a text summary for a distributed line load, and a planar
 * domain that keeps an outline polyline, hole polylines, material, thickness, eccentricity and one
 * group of parameters per domain kind (ribbed, hollow, composite, XLAM, trapezoid, custom
 * stiffness matrices). Each kind-specific domain constructor sets TYPE and fills only its own
 * group, so the other fields keep their initializer values. The constructor that takes every field
 * never touches TYPE; Default and Clone both go through it, and Clone copies TYPE and the axis
 * identifiers afterwards. Equals compares nearly every field, while GeometryEquals looks only at
 * the outline, the holes and base.Equals.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        public partial class AxDistributedLineLoad_OBSOLETE_V5p0 : AxisLoad
        {
            /// <summary>
            /// Builds a newline-separated summary: coordinate system, ratio or length mode, and
            /// start and end positions are always written, while the intensity and force/moment
            /// sections appear only when they hold a nonzero value. For example, byRatio false with
            /// start 1.5 gives "Start position: 1.5m " followed by a newline, while in ratio mode
            /// the "m" suffix is left off.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Positions are printed with a metre suffix only in length mode, because in ratio
                // mode start and end are fractions with no unit.
                sb.Append("Coord. system: ").Append(this.system).Append("\n")
                .Append(this.byRatio ? "By ratio" : "By length").Append("\n")
                .Append("Start position: ").Append(this.start).Append(this.byRatio ? "\n" : "m \n")
                .Append("End position: ").Append(this.end).Append(this.byRatio ? "\n" : "m \n");
                // When int1 and int2 are both exactly 0, the direction and the two scalar
                // intensities are left out of the text.
                if (int1 != 0 || int2 != 0)
                {
                    sb.Append("Direction: ").Append(this.dir).Append("\n")
                    .Append("Start intensity: ").Append(this.int1).Append("\n")
                    .Append("End intensity: ").Append(this.int2).Append("\n");
                }
                // This section is written if any one of the twelve components (three forces and
                // three moments at each end) is nonzero; if all twelve are 0, the trapezoid flag
                // and distribution type are not printed either.
                if (forcemoment1.x != 0 ||
                    forcemoment1.y != 0 ||
                    forcemoment1.z != 0 ||
                    forcemoment1.xx != 0 ||
                    forcemoment1.yy != 0 ||
                    forcemoment1.zz != 0 ||
                    forcemoment2.x != 0 ||
                    forcemoment2.y != 0 ||
                    forcemoment2.z != 0 ||
                    forcemoment2.xx != 0 ||
                    forcemoment2.yy != 0 ||
                    forcemoment2.zz != 0)
                {
                    // The trapezoid flag is written as the literal words True or False, and both
                    // force/moment records are appended through their own ToString.
                    sb.Append("Trapezoid: ").Append(this.trapezoid ? "True" : "False").Append("\n")
                    .Append("Distr. type: ").Append(this.dtype).Append("\n")
                    .Append("Start intensities: ").Append(this.forcemoment1).Append("\n")
                    .Append("End intensities: ").Append(this.forcemoment2).Append("\n");
                }
                // The result has a trailing newline after its last line.
                return sb.ToString();
            }
        }



        public partial class AxisDomain_OBSOLETE_V5p0 : AxisMember
        {
            /// <summary>
            /// Outer boundary of the domain; Equals and GeometryEquals both compare it with
            /// Converter.PolyLineEquals.
            /// </summary>
            public Polyline polyline;
            /// <summary>
            /// Kind-specific constructors overwrite this with their argument.
            /// </summary>
            public ENUM_SurfaceType surfaceType = ENUM_SurfaceType.Default;
            public Material_OBSOLETE_V5p0 material;
            /// <summary>
            /// XLAM and trapezoid constructors never set thickness, so those domains keep this
            /// initializer value.
            /// </summary>
            public AxDomainThickness thickness = AxDomainThickness.Default;
            /// <summary>
            /// Every constructor replaces this list with the caller's list reference, so later
            /// edits to that list are visible through this domain.
            /// </summary>
            public List<Polyline> holes = new List<Polyline>();
            public AxDomainEccentricity eccentricity = AxDomainEccentricity.Default;
            /// <summary>
            /// The all-fields constructor fills this from its constEccentricity parameter, not from
            /// the domain eccentricity, and the composite constructor sets it directly; the two
            /// other kind-specific constructors with rib parameters leave it 0.
            /// </summary>
            public double ribConstEcc = 0;

            /// <summary>
            /// Stays SIMPLE unless a kind-specific constructor changes it; the all-fields
            /// constructor leaves it untouched, which is why Clone assigns it explicitly after
            /// construction.
            /// </summary>
            public DomainType TYPE = DomainType.SIMPLE;

            /// <summary>
            /// Default stores Point3d.Unset here; Equals compares it with the point equality
            /// operator, so coordinates must match exactly.
            /// </summary>
            public Point3d p1_origin_ref;

            public ENUM_DomainVariableThicknessType dvttype = ENUM_DomainVariableThicknessType.Default;
            /// <summary>
            /// The all-fields constructor maps its aetype1 argument here and aetype2 to aetypeY.
            /// </summary>
            public ENUM_AutoExcentricityType aetypeX;
            public ENUM_AutoExcentricityType aetypeY;

            /// <summary>
            /// X-direction group, set by the ribbed and all-fields constructors; xConstEcc receives
            /// the argument named xEcc.
            /// </summary>
            public double xh = 0;
            public double xw = 0;
            public double xd = 0;
            public double xConstEcc = 0;

            /// <summary>
            /// Y-direction group, filled the same way as the x group, with yConstEcc taking the
            /// yEcc argument.
            /// </summary>
            public double yh = 0;
            public double yw = 0;
            public double yd = 0;
            public double yConstEcc = 0;

            public bool isActual = false;

            /// <summary>
            /// Shared by the hollow, composite and trapezoid constructors; d_DIST is set by the
            /// hollow and composite ones only.
            /// </summary>
            public ENUM_XYDirection dir;
            public double d_DIST = 0;
            /// <summary>
            /// Hole shape and the three sizes below are set only by the hollow constructor and the
            /// all-fields constructor.
            /// </summary>
            public ENUM_HollowHoleType holeType;
            public double Fi_diameter = 0;
            public double b_width = 0;
            public double h_height = 0;

            /// <summary>
            /// XLAM group, filled by the XLAM constructor and the all-fields constructor; other
            /// kinds keep these zero or false values.
            /// </summary>
            public int index_xlam = 0;
            public ENUM_XLAMTopLayerDirection topLayDir;
            public ENUM_XLAMServiceClass serviceClass;
            public double k_def = 0;
            public bool k_sys = false;
            public bool k_fin = false;

            /// <summary>
            /// Composite group; rib material and cross-section stay null unless the composite or
            /// all-fields constructor supplies them.
            /// </summary>
            public Material_OBSOLETE_V5p0 ribMaterial = null;
            public CrossSection_OBSOLETE_V5p0 ribCRS = null;
            public ENUM_DomainCompRibEccType ribEccType;
            public bool hasCustomShear = false;
            public double customShear = 0;
            public bool actualRibs = false;

            /// <summary>
            /// Stiffness blocks, three by three for A, B and D and two by two for S; only the
            /// custom and all-fields constructors replace these instances.
            /// </summary>
            public Matrix A = new Matrix(3, 3);
            public Matrix B = new Matrix(3, 3);
            public Matrix D = new Matrix(3, 3);
            public Matrix S = new Matrix(2, 2);

            /// <summary>
            /// Trapezoid group; that constructor sets these two materials but leaves the main
            /// material field null.
            /// </summary>
            public Material_OBSOLETE_V5p0 plateMaterial = null;
            public Material_OBSOLETE_V5p0 infillMaterial = null;
            public double trap_h = 0;
            public double trap_t = 0;
            public double trap_v = 0;
            public double trap_d = 0;
            public double trap_b = 0;
            public double trap_w = 0;
            public double trap_p = 0;
            public double trap_eta = 0;

            /// <summary>
            /// Short constructors and Default pass UInt32.MaxValue for both colors; neither Equals
            /// nor GeometryEquals compares them.
            /// </summary>
            public uint materialColor;
            public uint contourColor;

            /// <summary>
            /// General constructor for a simple domain and the only one that forwards a
            /// caller-given id to the base; every other instance constructor passes -1. Fields of
            /// the kind-specific groups keep their initializer values.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline mesh, ENUM_SurfaceType surfaceType, Material_OBSOLETE_V5p0 material, AxDomainThickness varThickness, AxDomainEccentricity varEccentricity, List<Polyline> holes, uint materialColor, uint contourColor, int id = -1) : base(id)
            {
                TYPE = DomainType.SIMPLE;
                this.polyline = mesh;
                this.surfaceType = surfaceType;
                this.material = material;
                this.thickness = varThickness;
                this.eccentricity = varEccentricity;
                this.holes = holes;
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// Chains to the general constructor with default surface type, material, thickness and
            /// eccentricity, an empty hole list and both colors at UInt32.MaxValue; the body sets
            /// TYPE to SIMPLE again.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline) : this(polyline, ENUM_SurfaceType.Default, Material_OBSOLETE_V5p0.Default, AxDomainThickness.Default, AxDomainEccentricity.Default, new List<Polyline>(), UInt32.MaxValue, UInt32.MaxValue)
            { TYPE = DomainType.SIMPLE; }
            /// <summary>
            /// Same defaults as the polyline-only overload, but with the caller's material.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Material_OBSOLETE_V5p0 material) : this(polyline, ENUM_SurfaceType.Default, material, AxDomainThickness.Default, AxDomainEccentricity.Default, new List<Polyline>(), UInt32.MaxValue, UInt32.MaxValue)
            { TYPE = DomainType.SIMPLE; }

            /// <summary>
            /// Get-only static property, so it is assigned once, in the static constructor below,
            /// and every caller shares the same instance.
            /// </summary>
            public static AxisDomain_OBSOLETE_V5p0 Default { get; }

            /// <summary>
            /// Builds Default through the all-fields constructor: an empty polyline, default enums
            /// and materials, Point3d.Unset as origin, zero sizes, null rib and plate/infill
            /// materials, fresh matrices and maximum colors. TYPE therefore stays SIMPLE.
            /// </summary>
            static AxisDomain_OBSOLETE_V5p0()
            {
                Default = new AxisDomain_OBSOLETE_V5p0(new Polyline(), ENUM_SurfaceType.Default, Material_OBSOLETE_V5p0.Default, AxDomainThickness.Default, new List<Polyline>(), 0, AxDomainEccentricity.Default, Point3d.Unset,
                                        ENUM_DomainVariableThicknessType.Default, ENUM_AutoExcentricityType.Default, ENUM_AutoExcentricityType.Default, 0, 0, 0, 0, 0, 0, 0, 0, false,
                                        ENUM_XYDirection.Default, 0, ENUM_HollowHoleType.Default, 0, 0, 0, 0, ENUM_XLAMTopLayerDirection.Default, ENUM_XLAMServiceClass.Default, 0, false, false,
                                        null, null, ENUM_DomainCompRibEccType.Default, false, 0, false,
                                        new Matrix(3, 3), new Matrix(3, 3), new Matrix(3, 3), new Matrix(2, 2), null, null, 0, 0, 0, 0, 0, 0, 0, 0, UInt32.MaxValue, UInt32.MaxValue);
            }

            /// <summary>
            /// Copies each argument straight into its field without cloning and without setting
            /// TYPE, and passes -1 as id. Argument order differs from field order (thickness,
            /// holes, constEccentricity, eccentricity), so Clone and the static constructor must
            /// match this order exactly; two swapped doubles would still compile but store values
            /// in the wrong fields.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Material_OBSOLETE_V5p0 material, AxDomainThickness varThickness, List<Polyline> holes, double constEccentricity, AxDomainEccentricity varEccentricity, Point3d p1_origin_ref,
                ENUM_DomainVariableThicknessType dvttype, ENUM_AutoExcentricityType aetype1, ENUM_AutoExcentricityType aetype2, double xh, double xw, double xd, double xEcc, double yh, double yw, double yd, double yEcc, bool isActual,
                ENUM_XYDirection dir, Double d_DIST, ENUM_HollowHoleType holeType, Double Fi_diameter, Double b_width, Double h_height, int index_xlam, ENUM_XLAMTopLayerDirection topLayDir, ENUM_XLAMServiceClass serviceClass, Double k_def, bool k_sys, bool k_fin,
                Material_OBSOLETE_V5p0 ribMaterial, CrossSection_OBSOLETE_V5p0 ribCRS, ENUM_DomainCompRibEccType ribecctype, bool hasCustomShear, Double customShear, bool actualRibs,
                Matrix A, Matrix B, Matrix D, Matrix S, Material_OBSOLETE_V5p0 plateMaterial, Material_OBSOLETE_V5p0 infillMaterial, Double trap_h, Double trap_t, Double trap_v, Double trap_d, Double trap_b, Double trap_w, Double trap_p, Double trap_eta, uint materialColor, uint contourColor) : base(-1)
            {
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.material = material;
                this.thickness = varThickness;
                this.holes = holes;
                this.eccentricity = varEccentricity;
                this.p1_origin_ref = p1_origin_ref;
                this.dvttype = dvttype;
                this.aetypeX = aetype1;
                this.aetypeY = aetype2;
                this.xh = xh;
                this.xw = xw;
                this.xd = xd;
                this.xConstEcc = xEcc;
                this.yh = yh;
                this.yw = yw;
                this.yd = yd;
                this.yConstEcc = yEcc;
                this.isActual = isActual;
                // constEccentricity lands in ribConstEcc; the domain eccentricity itself comes
                // only from varEccentricity.
                this.ribConstEcc = constEccentricity;
                this.dir = dir;
                this.d_DIST = d_DIST;
                this.holeType = holeType;
                this.Fi_diameter = Fi_diameter;
                this.b_width = b_width;
                this.h_height = h_height;
                this.index_xlam = index_xlam;
                this.topLayDir = topLayDir;
                this.serviceClass = serviceClass;
                this.k_def = k_def;
                this.k_sys = k_sys;
                this.k_fin = k_fin;
                this.ribMaterial = ribMaterial;
                this.ribCRS = ribCRS;
                this.ribEccType = ribecctype;
                this.hasCustomShear = hasCustomShear;
                this.customShear = customShear;
                this.actualRibs = actualRibs;
                this.A = A;
                this.B = B;
                this.D = D;
                this.S = S;
                this.plateMaterial = plateMaterial;
                this.infillMaterial = infillMaterial;
                this.trap_h = trap_h;
                this.trap_t = trap_t;
                this.trap_v = trap_v;
                this.trap_d = trap_d;
                this.trap_b = trap_b;
                this.trap_w = trap_w;
                this.trap_p = trap_p;
                this.trap_eta = trap_eta;
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// XLAM domain: sets the XLAM group and takes the eccentricity from a single constant
            /// through SetDomainConstantEccentricity instead of an AxDomainEccentricity object;
            /// thickness keeps its initializer value.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, int index_xlam, ENUM_XLAMTopLayerDirection topLayDir, ENUM_XLAMServiceClass serviceClass, double k_def, bool k_sys, bool k_fin, uint materialColor, uint contourColor) : base(-1)
            {
                TYPE = DomainType.XLAM;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.material = material;
                this.holes = holes;
                this.index_xlam = index_xlam;
                this.topLayDir = topLayDir;
                this.serviceClass = serviceClass;
                this.k_def = k_def;
                this.k_sys = k_sys;
                this.k_fin = k_fin;
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// Trapezoid domain: the plate and infill materials replace the main material, which
            /// stays null, and the eccentricity comes from domConstEcc.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Material_OBSOLETE_V5p0 infillMaterial, Material_OBSOLETE_V5p0 plateMaterial, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, Double trap_h, Double trap_t, Double trap_v, Double trap_d, Double trap_b, Double trap_w, Double trap_p, Double trap_eta, uint materialColor, uint contourColor) : base(-1)
            {
                TYPE = DomainType.TRAPEZOID;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                this.dir = dir;
                this.plateMaterial = plateMaterial;
                this.infillMaterial = infillMaterial;
                this.trap_h = trap_h;
                this.trap_t = trap_t;
                this.trap_v = trap_v;
                this.trap_d = trap_d;
                this.trap_b = trap_b;
                this.trap_w = trap_w;
                this.trap_p = trap_p;
                this.trap_eta = trap_eta;
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// Hollow domain: thickness and eccentricity are both given as constants and passed to
            /// the two SetDomainConstant helpers, along with the hole spacing and hole shape
            /// parameters.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Double constThickness, Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, Double d_DIST, ENUM_HollowHoleType holeType, Double Fi_diameter, Double b_width, Double h_height, uint materialColor, uint contourColor) : base(-1)
            {
                TYPE = DomainType.HOLLOW;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
                this.dir = dir;
                this.d_DIST = d_DIST;
                this.holeType = holeType;
                this.Fi_diameter = Fi_diameter;
                this.b_width = b_width;
                this.h_height = h_height;
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// Composite domain: ribConstEcc is stored directly and kept apart from domConstEcc,
            /// which goes through SetDomainConstantEccentricity.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Double constThickness, Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, ENUM_XYDirection dir, Double d_DIST, Material_OBSOLETE_V5p0 ribMaterial, CrossSection_OBSOLETE_V5p0 ribCRS, ENUM_DomainCompRibEccType ribEccType, bool hasCustomShear, Double customShear, bool actualRibs, Double ribConstEcc, uint materialColor, uint contourColor) : base(-1)
            {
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
                this.hasCustomShear = hasCustomShear;
                this.customShear = customShear;
                this.actualRibs = actualRibs;
                this.ribConstEcc = ribConstEcc;
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
            }

            /// <summary>
            /// Ribbed domain: stores both direction groups and the isActual flag next to constant
            /// thickness and eccentricity.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Double constThickness, Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref,
                                            ENUM_AutoExcentricityType aetypeX, ENUM_AutoExcentricityType aetypeY, Double xh, Double xw, Double xd, Double xEcc, Double yh, Double yw, Double yd, Double yEcc, bool isActual, uint materialColor, uint contourColor) : base(-1)
            {
                TYPE = DomainType.RIBBED;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                SetDomainConstantThickness(constThickness);
                this.material = material;
                this.holes = holes;
                this.p1_origin_ref = p1_origin_ref;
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
            }

            /// <summary>
            /// Custom domain: stores the caller's four matrix instances as given, without
            /// duplicating them.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0(Polyline polyline, ENUM_SurfaceType surfaceType, Double constThickness, Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Matrix A, Matrix B, Matrix D, Matrix S, uint materialColor, uint contourColor) : base(-1)
            {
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
            }

            /// <summary>
            /// The runtime types must match exactly, so a subclass instance never equals a base
            /// instance. Each reference field is equal when both sides are null, or both are
            /// non-null and Equals agrees. Doubles use exact ==, so 0.1 + 0.2 does not match 0.3.
            /// id, colors and axis identifiers take no part.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                    return false;
                else
                {
                    AxisDomain_OBSOLETE_V5p0 other = obj as AxisDomain_OBSOLETE_V5p0;

                    bool check = true;
                    // check is chained with &&, so after the first mismatch the remaining
                    // comparisons are skipped.
                    check = check && TYPE == other.TYPE;
                    check = check && ((polyline != null && other.polyline != null && Converter.PolyLineEquals(polyline, other.polyline)) || (polyline == null && other.polyline == null));
                    check = check && ((surfaceType != null && other.surfaceType != null && surfaceType.Equals(other.surfaceType)) || (surfaceType == null && other.surfaceType == null));
                    check = check && ((thickness != null && other.thickness != null && thickness.Equals(other.thickness)) || (thickness == null && other.thickness == null));
                    check = check && ((material != null && other.material != null && material.Equals(other.material)) || (material == null && other.material == null));
                    // Different hole counts return false at once; otherwise holes are compared
                    // pairwise by index, so the same holes in a different order are unequal.
                    if (other.holes.Count != this.holes.Count)
                        return false;
                    for (int i = 0; i < holes.Count; i++)
                    {
                        check = check && Converter.PolyLineEquals(holes[i], other.holes[i]);
                    }
                    check = check && ((eccentricity != null && other.eccentricity != null && eccentricity.Equals(other.eccentricity)) || (eccentricity == null && other.eccentricity == null));
                    check = check && p1_origin_ref == other.p1_origin_ref;
                    check = check && ((dvttype != null && other.dvttype != null && dvttype.Equals(other.dvttype)) || (dvttype == null && other.dvttype == null));
                    check = check && ((aetypeX != null && other.aetypeX != null && aetypeX.Equals(other.aetypeX)) || (aetypeX == null && other.aetypeX == null));
                    check = check && ((aetypeY != null && other.aetypeY != null && aetypeY.Equals(other.aetypeY)) || (aetypeY == null && other.aetypeY == null));
                    check = check && this.xh == other.xh;
                    check = check && this.xw == other.xw;
                    check = check && this.xd == other.xd;
                    check = check && this.xConstEcc == other.xConstEcc;
                    check = check && this.yh == other.yh;
                    check = check && this.yw == other.yw;
                    check = check && this.yd == other.yd;
                    check = check && this.yConstEcc == other.yConstEcc;
                    check = check && this.isActual == other.isActual;
                    check = check && this.ribConstEcc == other.ribConstEcc;
                    check = check && ((dir != null && other.dir != null && dir.Equals(other.dir)) || (dir == null && other.dir == null));
                    check = check && this.d_DIST == other.d_DIST;
                    check = check && ((holeType != null && other.holeType != null && holeType.Equals(other.holeType)) || (holeType == null && other.holeType == null));
                    check = check && this.Fi_diameter == other.Fi_diameter;
                    check = check && this.b_width == other.b_width;
                    check = check && this.h_height == other.h_height;
                    check = check && this.index_xlam == other.index_xlam;
                    check = check && ((topLayDir != null && other.topLayDir != null && topLayDir.Equals(other.topLayDir)) || (topLayDir == null && other.topLayDir == null));
                    check = check && ((serviceClass != null && other.serviceClass != null && serviceClass.Equals(other.serviceClass)) || (serviceClass == null && other.serviceClass == null));
                    check = check && this.k_def == other.k_def;
                    check = check && this.k_sys == other.k_sys;
                    check = check && this.k_fin == other.k_fin;
                    check = check && ((ribMaterial != null && other.ribMaterial != null && ribMaterial.Equals(other.ribMaterial)) || (ribMaterial == null && other.ribMaterial == null));
                    check = check && ((ribCRS != null && other.ribCRS != null && ribCRS.Equals(other.ribCRS)) || (ribCRS == null && other.ribCRS == null));
                    check = check && ((ribEccType != null && other.ribEccType != null && ribEccType.Equals(other.ribEccType)) || (ribEccType == null && other.ribEccType == null));
                    check = check && this.hasCustomShear == other.hasCustomShear;
                    check = check && this.customShear == other.customShear;
                    check = check && this.actualRibs == other.actualRibs;
                    // Matrices are compared through Converter.Matrix_Equals with the same
                    // both-null-or-both-equal rule.
                    check = check && ((B != null && other.B != null && Converter.Matrix_Equals(B, other.B)) || (B == null && other.B == null));
                    check = check && ((A != null && other.A != null && Converter.Matrix_Equals(A, other.A)) || (A == null && other.A == null));
                    check = check && ((S != null && other.S != null && Converter.Matrix_Equals(S, other.S)) || (S == null && other.S == null));
                    check = check && ((D != null && other.D != null && Converter.Matrix_Equals(D, other.D)) || (D == null && other.D == null));
                    check = check && ((plateMaterial != null && other.plateMaterial != null && plateMaterial.Equals(other.plateMaterial)) || (plateMaterial == null && other.plateMaterial == null));
                    check = check && ((infillMaterial != null && other.infillMaterial != null && infillMaterial.Equals(other.infillMaterial)) || (infillMaterial == null && other.infillMaterial == null));
                    check = check && this.trap_h == other.trap_h;
                    check = check && this.trap_t == other.trap_t;
                    check = check && this.trap_v == other.trap_v;
                    check = check && this.trap_d == other.trap_d;
                    check = check && this.trap_b == other.trap_b;
                    check = check && this.trap_w == other.trap_w;
                    check = check && this.trap_p == other.trap_p;
                    check = check && this.trap_eta == other.trap_eta;
                    return check;
                }
            }

            /// <summary>
            /// Compares only shape: outline and holes with Converter.PolyLineEquals, then
            /// base.Equals on the other object. Materials, thickness and all kind-specific
            /// parameters are ignored.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                    return false;
                else
                {
                    AxisDomain_OBSOLETE_V5p0 other = (AxisDomain_OBSOLETE_V5p0)obj;
                    bool check = true;

                    check = check && ((polyline != null && other.polyline != null && Converter.PolyLineEquals(polyline, other.polyline)) || (polyline == null && other.polyline == null));
                    // The hole counts must match here, and the loop below then compares each pair
                    // with Converter.PolyLineEquals; both checks must pass.
                    check = check && ((holes != null && other.holes != null && holes.Count == other.holes.Count) || (holes == null && other.holes == null));

                    if (other.holes.Count != this.holes.Count)
                        return false;
                    for (int i = 0; i < holes.Count; i++)
                    {
                        check = check && Converter.PolyLineEquals(holes[i], other.holes[i]);
                    }

                    // Both the outline/hole checks and base.Equals must hold for a true result.
                    return check && base.Equals(other);
                }
            }

            /// <summary>
            /// The hash is the member id alone and does not depend on any field that Equals
            /// compares.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }

            /// <summary>
            /// Deep copy: each hole and the outline are duplicated, each non-null reference field
            /// is cloned, null fields stay null, and the matrices use ?.Duplicate. The copy is
            /// built with the all-fields constructor, so ribConstEcc goes back through the
            /// constEccentricity slot and TYPE starts as SIMPLE.
            /// </summary>
            public override AxisMember Clone()
            {
                List<Polyline> h = new List<Polyline>();
                foreach (Polyline p in holes)
                    h.Add(p.Duplicate());
                AxisDomain_OBSOLETE_V5p0 ret = new AxisDomain_OBSOLETE_V5p0(polyline.Duplicate(), surfaceType == null ? null : surfaceType.Clone(), material == null ? null : material.Clone(), thickness == null ? null : thickness.Clone(), h, ribConstEcc,
                    eccentricity == null ? null : eccentricity.Clone(), p1_origin_ref, dvttype == null ? null : dvttype.Clone(), aetypeX == null ? null : aetypeX.Clone(), aetypeY == null ? null : aetypeY.Clone(), xh, xw, xd, xConstEcc, yh, yw, yd, yConstEcc, isActual,
                    dir == null ? null : dir.Clone(), d_DIST, holeType == null ? null : holeType.Clone(), Fi_diameter, b_width, h_height, index_xlam, topLayDir == null ? null : topLayDir.Clone(), serviceClass == null ? null : serviceClass.Clone(), k_def, k_sys, k_fin, ribMaterial == null ? null : ribMaterial.Clone(), ribCRS == null ? null : ribCRS.Clone(), ribEccType == null ? null : ribEccType.Clone(), hasCustomShear, customShear, actualRibs,
                    A?.Duplicate(), B?.Duplicate(), D?.Duplicate(), S?.Duplicate(), plateMaterial == null ? null : plateMaterial.Clone(), infillMaterial == null ? null : infillMaterial.Clone(), trap_h, trap_t, trap_v, trap_d, trap_b, trap_w, trap_p, trap_eta, materialColor, contourColor);

                // Axis identifiers are copied so the clone carries the same identifiers as the
                // source.
                ret.axisid_point = axisid_point;
                ret.axisid_line = axisid_line;
                ret.axisid_meshSurface = axisid_meshSurface;
                ret.axisid_domain = axisid_domain;

                ret.axisUID_point = axisUID_point;
                ret.axisUID_line = axisUID_line;
                ret.axisUID_meshSurface = axisUID_meshSurface;
                ret.axisUID_domain = axisUID_domain;

                // Needed because the all-fields constructor leaves TYPE at SIMPLE; without this
                // line a cloned ribbed or XLAM domain would report SIMPLE.
                ret.TYPE = this.TYPE;
                return ret;
            }

            /// <summary>
            /// An empty box adds nothing to the Grasshopper preview clipping bounds.
            /// </summary>
            public override BoundingBox ClippingBox => BoundingBox.Empty;

            /// <summary>
            /// Viewport wire preview is overridden to draw nothing for this domain.
            /// </summary>
            public override void DrawViewportWires(GH_PreviewWireArgs args)
            {
                // left blank
            }
        }

    }
}
