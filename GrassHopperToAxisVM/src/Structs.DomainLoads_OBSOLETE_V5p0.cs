/*
 * Holds value classes that describe model objects for export to AxisVM: text and constant-value
 * helpers for a domain class defined across several files, area, polyline and distributed surface
 * loads, edge connections between a line and a domain, and load combinations. Each class keeps its
 * data in public fields filled by its constructor and exposes a static Default instance. The load,
 * connection and combination classes override Equals to compare field by field, give a hash
 * consistent with it, clone into a new instance, and print a multi-line summary. The classes do
 * not call one another's methods here except through Equals and Clone of the objects they hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using interop = AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisDomain_OBSOLETE_V5p0 : AxisMember
        {
            #region overrides
            /// <summary>
            /// Writes a header line of surface type and TYPE, then appends a block chosen by TYPE,
            /// each block listing the fields that kind of domain uses. If TYPE matches none of the
            /// six branches, only the header line is returned. Values such as material, thickness
            /// and eccentricity are appended through their own ToString.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(surfaceType).Append(", ").Append(TYPE).Append("\n");
                if (TYPE == DomainType.SIMPLE)
                {
                    sb.Append(material).Append("\n").Append(thickness).Append("\n").Append(eccentricity)
                        .Append("Count of holes: ").Append(holes.Count);
                }
                else if (TYPE == DomainType.RIBBED)
                {
                    // For ribbed domains the constant thickness shown is the x component of
                    // thickness.thicknesses, the same slot SetDomainConstantThickness fills.
                    sb.Append("Const.thickness: ").Append(thickness.thicknesses.x).Append("\n")
                        .Append(material).Append("\n").Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity)
                        .Append("Origin: ").Append(p1_origin_ref.ToString()).Append("\n");
                    // The x rib block is skipped only when xh, xw and xd are all zero; a single
                    // nonzero value, such as xd = 0.1 with the other two zero, prints all five x
                    // lines.
                    if (!(xh == 0 && xw == 0 && xd == 0))
                    {
                        sb.Append("Auto ecc. type x: ").Append(aetypeX.ToString()).Append("\n")
                            .Append("xh: ").Append(xh).Append("\n")
                            .Append("xb: ").Append(xw).Append("\n")
                            .Append("xd: ").Append(xd).Append("\n")
                            .Append("x_constEcc: ").Append(xConstEcc).Append("\n");
                    }
                    // Same rule as the x block, applied to yh, yw and yd on their own, so a domain
                    // can show the x block, the y block, both or neither.
                    if (!(yh == 0 && yw == 0 && yd == 0))
                    {
                        sb.Append("Auto ecc. type y: ").Append(aetypeY.ToString()).Append("\n")
                            .Append("yh: ").Append(yh).Append("\n")
                            .Append("yb: ").Append(yw).Append("\n")
                            .Append("yd: ").Append(yd).Append("\n")
                            .Append("y_constEcc: ").Append(yConstEcc).Append("\n");
                    }
                }
                else if (TYPE == DomainType.COMPOSITE)
                {
                    sb.Append("Const.thickness: ").Append(thickness.thicknesses.x).Append("\n");
                    sb.Append(material).Append("\n").Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity)
                        .Append("Origin: ").Append(p1_origin_ref.ToString()).Append("\n");
                    // Composite domains reuse dir, d_DIST and p1_origin_ref for rib direction,
                    // spacing and origin; the hollow branch below reads the same fields as hole
                    // direction, spacing and origin.
                    sb.Append("Rib direction: ").Append(dir.ToString()).Append("\n")
                        .Append("Rib distance: ").Append(d_DIST).Append("\n")
                        .Append("Rib material: ").Append(ribMaterial).Append("\n")
                        .Append("Rib CS: ").Append(ribCRS).Append("\n")
                        .Append("Rib ecc. type: ").Append(ribEccType.ToString()).Append("\n")
                        .Append("Rib const. ecc.: ").Append(ribConstEcc).Append("\n");
                    // The custom shear line needs both actualRibs and hasCustomShear to be true;
                    // with actualRibs false nothing after the rib constant eccentricity is
                    // printed.
                    if (actualRibs)
                    {
                        sb.Append("Actual ribs ON.").Append("\n");
                        if (hasCustomShear) sb.Append("Custom shear: ").Append(customShear).Append("\n");
                    }
                }
                else if (TYPE == DomainType.CUSTOM)
                {
                    sb.Append("Const.thickness: ").Append(thickness.thicknesses.x).Append("\n")
                        .Append(material).Append("\n").Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity).Append("\n");
                }
                else if (TYPE == DomainType.HOLLOW)
                {
                    sb.Append("Const.thickness: ").Append(thickness.thicknesses.x).Append("\n")
                        .Append(material).Append("\n").Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity);
                    sb.Append("Hole direction: ").Append(dir.ToString()).Append("\n")
                        .Append("Hole dist.: ").Append(d_DIST).Append("\n")
                        .Append("Origin: ").Append(p1_origin_ref.ToString()).Append("\n")
                        .Append("Hole type: ").Append(holeType.ToString()).Append("\n");
                    // A circular hole is described by its diameter alone; every other hole type
                    // prints width b and height h instead.
                    if (holeType.t == interop.EHollowHoleType.EHHTCircle) sb.Append("d: ").Append(Fi_diameter).Append("\n");
                    else sb.Append("b: ").Append(b_width).Append("\n").Append("h: ").Append(h_height).Append("\n");
                }
                else if (TYPE == DomainType.TRAPEZOID)
                {
                    // The trapezoid branch shows plate and infill materials instead of a single
                    // material and thickness, followed by the eight section dimensions.
                    sb.Append("Plate material: ").Append(plateMaterial).Append("\n")
                        .Append("Infill material: ").Append(infillMaterial).Append("\n")
                        .Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity).Append("Direction: ").Append(dir.ToString()).Append("\n")
                        .Append("Origin: ").Append(p1_origin_ref.ToString()).Append("\n");
                    sb.Append("Dimensions:\n")
                        .Append("h: ").Append(trap_h).Append("\n")
                        .Append("t: ").Append(trap_t).Append("\n")
                        .Append("v: ").Append(trap_v).Append("\n")
                        .Append("d: ").Append(trap_d).Append("\n")
                        .Append("b: ").Append(trap_b).Append("\n")
                        .Append("w: ").Append(trap_w).Append("\n")
                        .Append("p: ").Append(trap_p).Append("\n")
                        .Append("eta: ").Append(trap_eta).Append("\n");
                }
                else if (TYPE == DomainType.XLAM)
                {
                    sb.Append(material).Append("\n").Append("Count of holes: ").Append(holes.Count).Append("\n")
                        .Append(eccentricity);
                    // The XLAM block ends with the k_sys and k_fin flags written as ON or OFF on
                    // one line, with no newline after the last flag.
                    sb.Append("XLAM index: ").Append(index_xlam).Append("\n")
                        .Append("Top layer dir: ").Append(topLayDir.ToString()).Append("\n")
                        .Append("Moisture Content: ").Append(serviceClass.ToString()).Append("\n")
                        .Append("k_def: ").Append(k_def).Append("\n")
                        .Append("k_sys: ").Append(k_sys ? "ON, " : "OFF, ").Append("k_fin: ").Append(k_fin ? "ON" : "OFF");
                }
                return sb.ToString();
            }
            #endregion

            /// <summary>
            /// Stores a constant eccentricity in the x component of the offset vector. Zero maps to
            /// DET_NotDefined and any other value, negative included, to DEXC_CONSTANT. For example,
            /// 0.05 gives a constant eccentricity of 0.05, and 0 gives no eccentricity. The
            /// reference points stay at their defaults.
            /// </summary>
            private void SetDomainConstantEccentricity(double domConstEcc)
            {
                this.eccentricity = new AxDomainEccentricity(
                        default(Point3d),
                        default(Point3d),
                        default(Point3d),
                        new XYZ(domConstEcc, 0, 0),
                        domConstEcc == 0 ? new ENUM_DomainExcentricityType(interop.EDomainExcentricityType.DET_NotDefined) : new ENUM_DomainExcentricityType(interop.EDomainExcentricityType.DEXC_CONSTANT), 0);
            }
            /// <summary>
            /// Puts the constant thickness in the x component of the first vector, leaves y and z
            /// at zero, sets the type to DVTT_Constant and leaves the three reference points at
            /// default(Point3d).
            /// </summary>
            private void SetDomainConstantThickness(double constThickness)
            {
                this.thickness = new AxDomainThickness(
                    new XYZ(constThickness, 0, 0),
                    default(Point3d),
                    default(Point3d),
                    default(Point3d),
                    new ENUM_DomainVariableThicknessType(interop.EDomainVariableThicknessType.DVTT_Constant)
                    );
            }
        }

        /// <summary>
        /// An area load on either a domain or a panel; ToString names it a panel load whenever
        /// loadPanel is set, else a domain load. With a constant distribution int1 to int3 are the
        /// X, Y and Z intensities; otherwise they are intensities at points p1 to p3.
        /// </summary>
        public class AxDomainPanelAreaLoad_OBSOLETE_V5p0 : AxisLoad
        {
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public AxisDomain_OBSOLETE_V5p0 doma;
            public AxLoadPanel_OBSOLETE_V5p0 loadPanel;
            public Point3d p1, p2, p3;
            /// <summary>
            /// Read as X, Y, Z intensities for LDT_CONSTANT, and as the intensities at p1, p2 and
            /// p3 in turn for any other distribution.
            /// </summary>
            public double int1, int2, int3;
            public bool windowLoad;
            public ENUM_DistributionType distrType;
            public ENUM_LoadDistributionType loadDistrType;
            public ENUM_Axis dir;
            /// <summary>
            /// Null means no bounding outline; when set, the load is described as applied inside
            /// this polyline.
            /// </summary>
            public Polyline polygon;
            /// <summary>
            /// Stores each argument as given, without cloning, so the caller's objects are shared
            /// with this load; id goes to the base class and defaults to -1.
            /// </summary>
            public AxDomainPanelAreaLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 doma, AxLoadPanel_OBSOLETE_V5p0 loadPanel, Point3d p1, Point3d p2, Point3d p3, double int1, double int2, double int3,
                ENUM_DistributionType typ, ENUM_LoadDistributionType ltyp, ENUM_Axis dir, Polyline polygon, bool windowLoad, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.loadPanel = loadPanel;
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
                this.int1 = int1;
                this.int2 = int2;
                this.int3 = int3;

                this.loadDistrType = ltyp;
                this.dir = dir;

                this.distrType = typ;
                this.polygon = polygon;
                this.windowLoad = windowLoad;
            }

            /// <summary>
            /// Built once and returned on every access, so its public fields are shared by every
            /// caller; its points are Point3d.Unset, intensities zero and polygon null.
            /// </summary>
            public static AxDomainPanelAreaLoad_OBSOLETE_V5p0 Default { get; } = new AxDomainPanelAreaLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, AxLoadPanel_OBSOLETE_V5p0.Default,
                new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), 0, 0, 0, ENUM_DistributionType.Default, ENUM_LoadDistributionType.Default, ENUM_Axis.Default, null, false);

            #region overrides
            /// <summary>
            /// Requires the exact same runtime type, so an instance of a derived class never equals
            /// a base one. Each reference field matches when both sides are null or both are
            /// non-null and equal; doubles use ==, so a NaN intensity never matches. The &amp;&amp;
            /// chain stops comparing at the first mismatch.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0 other = (Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0)obj;
                    bool b = true;
                    b = b && ((this.doma != null && other.doma != null && this.doma.Equals(other.doma)) || ((this.doma == null) && (other.doma == null)));
                    b = b && ((this.mesh != null && other.mesh != null && this.mesh.Equals(other.mesh)) || ((this.mesh == null) && (other.mesh == null)));
                    b = b && ((this.loadPanel != null && other.loadPanel != null && this.loadPanel.Equals(other.loadPanel)) || ((this.loadPanel == null) && (other.loadPanel == null)));
                    // Polylines are compared with Converter.PolyLineEquals instead of their own
                    // Equals.
                    b = b && ((this.polygon != null && other.polygon != null && Converter.PolyLineEquals(this.polygon, other.polygon)) || ((this.polygon == null) && (other.polygon == null)));
                    b = b && this.p1.Equals(other.p1) && this.p2.Equals(other.p2) && this.p3.Equals(other.p3);
                    b = b && this.int1 == other.int1 && this.int2 == other.int2 && this.int3 == other.int3;
                    b = b && this.windowLoad == other.windowLoad;
                    b = b && ((this.distrType != null && other.distrType != null && this.distrType.Equals(other.distrType)) || ((this.distrType == null) && (other.distrType == null)));
                    b = b && ((this.loadDistrType != null && other.loadDistrType != null && this.loadDistrType.Equals(other.loadDistrType)) || ((this.loadDistrType == null) && (other.loadDistrType == null)));
                    b = b && ((this.dir != null && other.dir != null && this.dir.Equals(other.dir)) || ((this.dir == null) && (other.dir == null)));
                    return b;
                }
            }
            public override int GetHashCode()
            {
                // The hash is taken from int1, which Equals also compares, so equal loads hash
                // alike.
                return int1.GetHashCode();
            }

            /// <summary>
            /// Clones mesh, domain, panel and the three enum wrappers, and duplicates the polygon,
            /// each only when non-null; points and intensities are value types and copied directly.
            /// The id is not passed, so the clone gets the constructor default of -1.
            /// </summary>
            public override AxisLoad Clone()
            {
                return new Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0(mesh == null ? null : (Structs.AxisMesh_OBSOLETE_V5p0)mesh.Clone(), doma == null ? null : (Structs.AxisDomain_OBSOLETE_V5p0)doma.Clone(), loadPanel == null ? null : loadPanel.Clone(),
                                                                   p1, p2, p3,
                                                                   int1, int2, int3,
                                                                   distrType == null ? null : distrType.Clone(),
                                                                   loadDistrType == null ? null : loadDistrType.Clone(),
                                                                   dir == null ? null : dir.Clone(),
                                                                   polygon == null ? null : polygon.Duplicate(),
                                                                   windowLoad);
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The heading depends only on loadPanel: a load holding both a domain and a panel
                // is still labelled a panel load.
                sb.Append(loadPanel == null ? "Domain Area Load:\n" : "Panel Area Load:\n");
                if (polygon != null) sb.Append("(Load is applied inside a polyline)\n");
                sb.Append("Coord. system: ").Append(distrType).Append("\n").Append("Window load: ").Append(windowLoad ? "True" : "False").Append("\n").Append("Type: ").Append(loadDistrType).Append("\n");
                // In the format strings doubled braces print literally, so "{{{0}}}" writes a
                // point wrapped in single braces, for example {1,2,0}.
                if (loadDistrType.t == interop.ELoadDistributionType.LDT_CONSTANT) sb.Append(string.Format("Intensities: X={0}, Y={1}, Z={2}\n", int1, int2, int3));
                else sb.Append("Load direction: ").Append(dir).Append("\n").Append(string.Format("Points: {{{0}}}, {{{1}}}, {{{2}}}\n", p1, p2, p3)).Append(string.Format("Intensities at the points: {0}, {1}, {2}", int1, int2, int3));
                return sb.ToString();
            }
            #endregion
        }

        /// <summary>
        /// A line load along a polyline on a domain or panel, with force vectors and moments at its
        /// start and end; unlike the area load it does not derive from AxisLoad and carries no id.
        /// </summary>
        public class AxDomainPanelPolyLineLoad_OBSOLETE_V5p0
        {
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public AxisDomain_OBSOLETE_V5p0 domain;
            public AxLoadPanel_OBSOLETE_V5p0 loadPanel;
            public XYZ startIntensity, endIntensity;
            public double startMoment, endMoment;
            public ENUM_DistributionType distrType;
            public Rhino.Geometry.Vector3d normalVector;
            public Polyline polyline;
            public AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 domain, AxLoadPanel_OBSOLETE_V5p0 loadPanel, XYZ startIntensity, XYZ endIntensity, double startMoment, double endMoment,
                ENUM_DistributionType distrType, Vector3d normalVector, Polyline polyline)
            {
                this.mesh = mesh;
                this.domain = domain;
                this.loadPanel = loadPanel;
                this.startIntensity = startIntensity;
                this.endIntensity = endIntensity;
                this.startMoment = startMoment;
                this.endMoment = endMoment;
                this.distrType = distrType;
                this.normalVector = normalVector;
                this.polyline = polyline;
            }

            /// <summary>
            /// The default uses the world Z axis as normal and an empty, non-null polyline, so code
            /// reading Default can call polyline members without a null check.
            /// </summary>
            public static AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 Default { get; } = new AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, AxLoadPanel_OBSOLETE_V5p0.Default, 
                XYZ.Default, XYZ.Default, 0, 0, ENUM_DistributionType.Default, Vector3d.ZAxis, new Polyline());

            #region overrides
            /// <summary>
            /// Same pattern as the area load: exact type match, null on both sides counts as equal,
            /// and polylines go through Converter.PolyLineEquals. The normal vector and both
            /// moments are compared exactly, with no tolerance.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 other = (Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0)obj;
                    bool b = true;
                    b = b && ((this.mesh != null && other.mesh != null && this.mesh.Equals(other.mesh)) || ((this.mesh == null) && (other.mesh == null)));
                    b = b && ((this.domain != null && other.domain != null && this.domain.Equals(other.domain)) || ((this.domain == null) && (other.domain == null)));
                    b = b && ((this.loadPanel != null && other.loadPanel != null && this.loadPanel.Equals(other.loadPanel)) || ((this.loadPanel == null) && (other.loadPanel == null)));
                    b = b && ((this.startIntensity != null && other.startIntensity != null && this.startIntensity.Equals(other.startIntensity)) || ((this.startIntensity == null) && (other.startIntensity == null)));
                    b = b && ((this.endIntensity != null && other.endIntensity != null && this.endIntensity.Equals(other.endIntensity)) || ((this.endIntensity == null) && (other.endIntensity == null)));
                    b = b && (this.startMoment == other.startMoment);
                    b = b && (this.endMoment == other.endMoment);
                    b = b && ((this.distrType != null && other.distrType != null && this.distrType.Equals(other.distrType)) || ((this.distrType == null) && (other.distrType == null)));
                    b = b && this.normalVector.Equals(other.normalVector);
                    b = b && ((this.polyline != null && other.polyline != null && Converter.PolyLineEquals(this.polyline, other.polyline)) || ((this.polyline == null) && (other.polyline == null)));
                    return b;
                }
            }
            /// <summary>
            /// Every instance hashes to 1, which keeps equal instances hashing alike regardless of
            /// their field values.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Clones mesh, domain, panel, both intensities and the distribution type and
            /// duplicates the polyline; the normal vector and moments are values and copied. Unlike
            /// the other Clone methods here, no field is checked for null first.
            /// </summary>
            public AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 Clone()
            {
                return new Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0((Structs.AxisMesh_OBSOLETE_V5p0)mesh.Clone(), (Structs.AxisDomain_OBSOLETE_V5p0)domain.Clone(), loadPanel.Clone(),
                                                                   startIntensity.Clone(), endIntensity.Clone(), startMoment, endMoment,
                                                                   distrType.Clone(), normalVector, polyline.Duplicate());

            }
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The normal vector is printed only when no domain is set; with a domain present
                // the heading alone is written.
                if (this.domain != null) sb.Append("Domain polyline load:\n");
                else sb.Append("Domain/Panel polyline load:\n").Append("Normal vector: ").Append(normalVector.X).Append(", ").Append(normalVector.Y).Append(", ").Append(normalVector.Z).Append("\n");
                sb.Append("Distr.type: ").Append(distrType).Append("\n")
                    .Append("Start forces: ").Append(startIntensity).Append("\n")
                    .Append("End forces: ").Append(endIntensity).Append("\n")
                    .Append("Start moment: ").Append(startMoment).Append("\n")
                    .Append("End moment: ").Append(endMoment).Append("\n");
                return sb.ToString();
            }
            #endregion
        }

        /// <summary>
        /// A surface load on a mesh given by a coordinate system, an axis and one intensity value.
        /// </summary>
        public class AxDistributedSurfaceLoad_OBSOLETE_V5p0 : AxisLoad
        {
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public ENUM_System typ;
            public ENUM_Axis dir;
            /// <summary>
            /// The zero initializer is always overwritten by the constructor.
            /// </summary>
            public double intensity = 0;
            public AxDistributedSurfaceLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, ENUM_System typ, ENUM_Axis dir, double intensity, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.typ = typ;
                this.dir = dir;
                this.intensity = intensity;
            }


            public static AxDistributedSurfaceLoad_OBSOLETE_V5p0 Default { get; } = new AxDistributedSurfaceLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, ENUM_System.Default, ENUM_Axis.Default, 0);

            #region overrides

            /// <summary>
            /// Compares mesh, coordinate system and direction with null on both sides counting as
            /// equal, and the intensity with ==.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0 other = (Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0)obj;
                    bool b = true;
                    b = b && ((this.mesh != null && other.mesh != null && this.mesh.Equals(other.mesh)) || ((this.mesh == null) && (other.mesh == null)));
                    b = b && ((this.typ != null && other.typ != null && this.typ.Equals(other.typ)) || ((this.typ == null) && (other.typ == null)));
                    b = b && ((this.dir != null && other.dir != null && this.dir.Equals(other.dir)) || ((this.dir == null) && (other.dir == null)));
                    b = b && (this.intensity == other.intensity);
                    return b;
                }
            }
            public override int GetHashCode()
            {
                // The hash is taken from intensity, which Equals also compares, so equal loads hash
                // alike.
                return intensity.GetHashCode();
            }

            /// <summary>
            /// Keeps the id, unlike the area load's Clone. mesh?.Clone() yields null for a null
            /// mesh, and the cast of null then passes through unchanged.
            /// </summary>
            public override AxisLoad Clone()
            {
                return new Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0((Structs.AxisMesh_OBSOLETE_V5p0)(mesh?.Clone()), 
                                                                     (typ == null) ? null : typ.Clone(), 
                                                                     (dir == null) ? null : dir.Clone(), 
                                                                     intensity, id);
            }
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Distr. surface load:\n")
                    .Append("Coord.system: ").Append(typ).Append("\n")
                    .Append("Direction: ").Append(dir).Append("\n")
                    .Append("Intensity: ").Append(intensity).Append("\n");
                return sb.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Ties a line to a domain along an edge with six stiffness and six resistance components
        /// (x, y, z, xx, yy, zz).
        /// </summary>
        public class AxEdgeConnection_OBSOLETE_V5p0
        {
            public AxisLine_OBSOLETE_V5p0 line;
            public AxisDomain_OBSOLETE_V5p0 domain;
            public XYZXXYYZZ stiffnesses;
            public XYZXXYYZZ resistances;
            /// <summary>
            /// Not set by the constructor, copied by Clone or compared by Equals, so it starts at 0
            /// and a clone always has 0.
            /// </summary>
            public int axis_id = 0;
            public AxEdgeConnection_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 line, AxisDomain_OBSOLETE_V5p0 domain,
                XYZXXYYZZ stiffnesses, XYZXXYYZZ resistances)
            {
                this.line = line;
                this.domain = domain;
                this.stiffnesses = stiffnesses;
                this.resistances = resistances;
            }


            public static AxEdgeConnection_OBSOLETE_V5p0 Default { get; } = new AxEdgeConnection_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, 
                XYZXXYYZZ.Default, XYZXXYYZZ.Default);

            #region overrides

            /// <summary>
            /// Matches when line, domain, stiffnesses and resistances each agree, with null on both
            /// sides counting as equal; axis_id is ignored.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Structs.AxEdgeConnection_OBSOLETE_V5p0 other = (Structs.AxEdgeConnection_OBSOLETE_V5p0)obj;
                    bool b = true;
                    b = b && ((this.line != null && other.line != null && this.line.Equals(other.line)) || ((this.line == null) && (other.line == null)));
                    b = b && ((this.domain != null && other.domain != null && this.domain.Equals(other.domain)) || ((this.domain == null) && (other.domain == null)));
                    b = b && ((this.stiffnesses != null && other.stiffnesses != null && this.stiffnesses.Equals(other.stiffnesses)) || ((this.stiffnesses == null) && (other.stiffnesses == null)));
                    b = b && ((this.resistances != null && other.resistances != null && this.resistances.Equals(other.resistances)) || ((this.resistances == null) && (other.resistances == null)));
                    return b;
                }
            }
            /// <summary>
            /// A constant hash, so every instance hashes alike and equal instances always share a
            /// hash.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Each of the four fields is cloned only when non-null and left null otherwise.
            /// </summary>
            public AxEdgeConnection_OBSOLETE_V5p0 Clone()
            {
                return new Structs.AxEdgeConnection_OBSOLETE_V5p0((line == null) ? null : (Structs.AxisLine_OBSOLETE_V5p0)line.Clone(), 
                                                              (domain == null) ? null : (Structs.AxisDomain_OBSOLETE_V5p0)domain.Clone(),
                                                              (stiffnesses == null) ? null : stiffnesses.Clone(), 
                                                              (resistances == null) ? null : resistances.Clone());
            }
            /// <summary>
            /// Collects the Length of each element of line.line followed by ", ", so two elements
            /// of length 2 and 3 give "2, 3, " just before "type:" in the output.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < line.line.Count; i++)
                {
                    sb.Append(line.line[i].Length).Append(", ");
                }
                // Arguments 5 to 16 alternate stiffness and resistance per component, in the order
                // x, y, z, xx, yy, zz.
                return string.Format("Line: (length: {0}type: {1}, material: {2})\nDomain: (material: {3},\n      {4}\n)" +
                    "Kx: {5}; Fx={6}\nKy: {7}; Fy={8}\nKz: {9}; Fz={10}\nKxx: {11}; Mx={12}\nKyy: {13}; My={14}\nKzz: {15}; Mz={16}", sb,
                    this.line.lineType, this.line.material, this.domain.material, this.domain.thickness, this.stiffnesses.x, this.resistances.x, this.stiffnesses.y,
                    this.resistances.y, this.stiffnesses.z, this.resistances.z, this.stiffnesses.xx, this.resistances.xx, this.stiffnesses.yy, this.resistances.yy, this.stiffnesses.zz, this.resistances.zz);
            }
            #endregion
        }

        /// <summary>
        /// A named load combination whose factors and loadcases are parallel lists: factors[i]
        /// applies to loadcases[i].
        /// </summary>
        public class AxLoadCombination_OBSOLETE_V5p0
        {
            /// <summary>
            /// The id, name and type initializers are always replaced by the constructor; only
            /// axisid keeps its initial value of -111 until set.
            /// </summary>
            public int id = -100;
            public string nameID = "lco1";
            public ENUM_CombinationType lct = new ENUM_CombinationType(interop.ECombinationType.CT_ENVELOPE);
            public List<double> factors = new List<double>();
            public List<AxLoadCase_OBSOLETE_V5p0> loadcases = new List<AxLoadCase_OBSOLETE_V5p0>();
            /// <summary>
            /// Not a constructor argument; Clone copies it across by hand and Equals ignores it.
            /// </summary>
            public int axisid = -111;

            /// <summary>
            /// ToList copies both lists, so adding or removing items in the caller's lists later
            /// does not affect this object, though the load case objects themselves are shared.
            /// </summary>
            public AxLoadCombination_OBSOLETE_V5p0(string name, ENUM_CombinationType lct, List<double> factors, List<AxLoadCase_OBSOLETE_V5p0> loadcases, int id = -1)
            {
                this.id = id;
                this.nameID = name;
                this.lct = lct;
                this.factors = factors.ToList();
                this.loadcases = loadcases.ToList();
            }


            public static AxLoadCombination_OBSOLETE_V5p0 Default { get; } = new AxLoadCombination_OBSOLETE_V5p0("lc1", ENUM_CombinationType.Default, new List<double>(), new List<AxLoadCase_OBSOLETE_V5p0>(), -1);

            /// <summary>
            /// Compares name, combination type, factors in order, and load cases in order by their
            /// own Equals; id and axisid play no part. Reordering the same pairs makes two
            /// combinations unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Structs.AxLoadCombination_OBSOLETE_V5p0 other = (Structs.AxLoadCombination_OBSOLETE_V5p0)obj;
                    bool b = true;
                    b = b && this.nameID.Equals(other.nameID);
                    b = b && this.lct.Equals(other.lct);
                    b = b && this.factors.SequenceEqual(other.factors);
                    b = b && this.loadcases.SequenceEqual(other.loadcases);
                    return b;
                }
            }

            /// <summary>
            /// Uses the name, which Equals also compares, so equal combinations hash alike; a null
            /// name hashes to 0.
            /// </summary>
            public override int GetHashCode()
            {
                return nameID?.GetHashCode() ?? 0;
            }

            /// <summary>
            /// Only the combination type is cloned; the constructor copies the two lists but the
            /// load case objects are shared with the original. axisid is set afterwards because the
            /// constructor has no parameter for it.
            /// </summary>
            public AxLoadCombination_OBSOLETE_V5p0 Clone()
            {
                AxLoadCombination_OBSOLETE_V5p0 test = new Structs.AxLoadCombination_OBSOLETE_V5p0(nameID, lct.Clone(), factors, loadcases, id);
                test.axisid = axisid;
                return test;
            }
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(nameID).Append("\n")
                    .Append("Load comb. type: ").Append(lct).Append("\n");
                // The pairs are printed only when both lists have the same length; with three
                // factors and two load cases only the name and type lines appear.
                if (factors.Count == loadcases.Count)
                {
                    for (int i = 0; i < loadcases.Count; i++)
                    {
                        sb.Append(string.Format("{0}   Factor: {1}\n", loadcases[i], factors[i]));
                    }
                }
                return sb.ToString();
            }
        }

    }
}
