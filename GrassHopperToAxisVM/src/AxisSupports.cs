/*
 * Holds the support conditions of a structural model. AxisSupports groups nodal, line and surface
 * supports into three lists and forwards bounding-box and preview requests to each non-null entry.
 * AxisLineSupport ties a line to a support type, six stiffness components with nonlinearity and
 * resistance values, two domains, a reference and a shear stiffness. AxisSurfaceSupport does the
 * same for a mesh or domain with three components. Each class compares field by field in Equals,
 * builds a copy in Clone and keeps model ids (axisid, axisIDs, axisid_s, axisid_d) that its Equals
 * ignores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// ClippingBox, DrawViewportWires, ToString, Equals and Clone all iterate or count the
        /// three lists directly, so the lists may be empty but must not be null.
        /// </summary>
        public class AxisSupports
        {

            public List<AxisNodalSupport> nodalSupports = new List<AxisNodalSupport>();
            public List<AxisLineSupport> lineSupports = new List<AxisLineSupport>();

            public List<AxisSurfaceSupport> surfaceSupports = new List<AxisSurfaceSupport>();

            public AxisSupports(List<AxisNodalSupport> nodalSupports, List<AxisLineSupport> lineSupports, List<AxisSurfaceSupport> surfaceSupports)
            {

                // The field initializers run first and are then replaced by the caller's lists,
                // which are stored by reference. A null argument therefore leaves that field null.
                this.nodalSupports = nodalSupports;
                this.lineSupports = lineSupports;
                this.surfaceSupports = surfaceSupports;
            }

            /// <summary>
            /// Default is one shared static instance, so adding supports to its lists changes it
            /// for every caller.
            /// </summary>
            public static AxisSupports Default { get; } = new AxisSupports(nodalSupports: new List<AxisNodalSupport>(),
                                                            lineSupports: new List<AxisLineSupport>(),
                                                            surfaceSupports: new List<AxisSurfaceSupport>());

            /// Override Equals comparison
            public override bool Equals(object obj)
            {
                // The type must match exactly, so an instance of a derived type never equals an
                // AxisSupports.
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    var tagetObj = (AxisSupports)obj;

                    bool result = true;
                    // SequenceEqual makes order significant: the same supports in a different
                    // order are not equal.
                    result &= this.nodalSupports.SequenceEqual(tagetObj.nodalSupports);
                    result &= this.lineSupports.SequenceEqual(tagetObj.lineSupports);
                    result &= this.surfaceSupports.SequenceEqual(tagetObj.surfaceSupports);

                    return result;
                }
            }

            /// Override Hash function
            public override int GetHashCode()
            {
                // Every instance hashes to 1. This keeps the hash consistent with Equals, but all
                // instances fall into one bucket.
                return 1;
            }

            /// Override Clone function
            public AxisSupports Clone()
            {
                // ToList makes new lists that hold the same support objects. Adding or removing
                // entries in one copy does not affect the other, but editing a shared support
                // shows in both.
                List<AxisNodalSupport> nodalSupports = this.nodalSupports.ToList();
                List<AxisLineSupport> lineSupports = this.lineSupports.ToList();
                List<AxisSurfaceSupport> surfaceSupports = this.surfaceSupports.ToList();

                AxisSupports supports = new AxisSupports(nodalSupports, lineSupports, surfaceSupports);

                return supports;
            }

            /// Override ToString function
            public override string ToString()
            {  
                StringBuilder sb = new StringBuilder(Convert.ToString(""));

                // Empty categories are skipped, so a container with no supports prints an empty
                // string.
                if (nodalSupports.Count > 0) sb.Append(String.Format("Nodal supports: {0} pcs.\n", nodalSupports.Count));
                if (lineSupports.Count > 0) sb.Append(String.Format("Line supports: {0} pcs.\n", lineSupports.Count));
                if (surfaceSupports.Count > 0) sb.Append(String.Format("Surface supports: {0} pcs.", surfaceSupports.Count));
                return sb.ToString();
            }

            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    // Null entries are skipped, and each non-null support widens the box with its
                    // own box via Union.
                    Rhino.Geometry.BoundingBox bbox = new Rhino.Geometry.BoundingBox();
                    foreach (var nodalSupport in this.nodalSupports)
                    {
                        if (nodalSupport != null) bbox.Union(nodalSupport.ClippingBox);
                    }

                    foreach (var lineSupport in this.lineSupports)
                    {
                        if (lineSupport != null) bbox.Union(lineSupport.ClippingBox);
                    }

                    foreach (var surfaceSupport in this.surfaceSupports)
                    {
                        if (surfaceSupport != null) bbox.Union(surfaceSupport.ClippingBox);
                    }

                    return bbox;
                }
            }

            /// Override DisplayPreview function
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // Supports are drawn in order: nodal, then line, then surface. Null entries are
                // skipped.
                foreach (var nodalSupport in this.nodalSupports)
                {
                    if (nodalSupport != null) nodalSupport.DrawViewportWires(args);
                }

                foreach (var lineSupport in this.lineSupports)
                {
                    if (lineSupport != null) lineSupport.DrawViewportWires(args);
                }

                foreach (var surfaceSupport in this.surfaceSupports)
                {
                    if (surfaceSupport != null) surfaceSupport.DrawViewportWires(args);
                }
            }
        }

        /// <summary>
        /// A line support. Preview, ClippingBox and Equals accept a null line, domain or reference,
        /// but Clone and ToString dereference them.
        /// </summary>
        public class AxisLineSupport
        {
            public AxReference reference = null;

            public AxisLine line = null;

            /// <summary>
            /// These initial values only apply until the constructor, which assigns every field
            /// from its arguments.
            /// </summary>
            public ENUM_LineSupportType type = new ENUM_LineSupportType(t: 0);

            public XYZXXYYZZ stiffness = new XYZXXYYZZ();

            public bool isNonlinear = false;
            public XYZXXYYZZ nonlinearity = new XYZXXYYZZ();
            public XYZXXYYZZ resistances = new XYZXXYYZZ();

            public AxisDomain domain1 = null;
            public AxisDomain domain2 = null;

            public Double shearStiffness = 0;

            /// <summary>
            /// axisid starts at -100 and axisIDs starts empty. Clone carries both over, while
            /// Equals ignores them.
            /// </summary>
            public int axisid = -100;
            public List<int> axisIDs = new List<int>() { };

            public AxisLineSupport(AxisLine line, ENUM_LineSupportType type, XYZXXYYZZ stiffness, bool isNonlinear, XYZXXYYZZ nonlinearity, XYZXXYYZZ resistances, AxisDomain domain1, AxisDomain domain2, AxReference reference, double shearStiffness)
            {
                this.line = line;
                this.type = type;
                this.stiffness = stiffness;

                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistances = resistances;

                this.domain1 = domain1;
                this.domain2 = domain2;

                this.reference = reference;

                this.shearStiffness = shearStiffness;

                
            }

            /// <summary>
            /// Shared static default whose shear stiffness is -100, so its hash, the truncated
            /// shear stiffness, is also -100.
            /// </summary>
            public static AxisLineSupport Default { get; } = new AxisLineSupport(line: AxisLine.Default,
                                                     type: ENUM_LineSupportType.Default,
                                                     stiffness: XYZXXYYZZ.Default,
                                                     isNonlinear: false,
                                                     nonlinearity: XYZXXYYZZ.Default,
                                                     resistances: XYZXXYYZZ.Default,
                                                     domain1: AxisDomain.Default,
                                                     domain2: AxisDomain.Default,
                                                     reference: AxReference.Default,
                                                     shearStiffness: (double)-100);

            /// Override Equals comparison
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    var tagetObj = (AxisLineSupport)obj;

                    bool result = true;
                    // Each step keeps result false once any field differs. For line, type and the
                    // two domains, two nulls count as equal.
                    result = (result && ((line == null && tagetObj.line == null) || (line != null && line.Equals(tagetObj.line))));
                    result = (result && ((type == null && tagetObj.type == null) || (type != null && type.Equals(tagetObj.type))));
                    // Equals is called on stiffness, nonlinearity and resistances without a null
                    // check, so this object's values must be non-null. The reference and the model
                    // ids are not part of the comparison.
                    result = result && stiffness.Equals(tagetObj.stiffness);
                    result = result && nonlinearity.Equals(tagetObj.nonlinearity);
                    result = result && resistances.Equals(tagetObj.resistances);
                    result = (result && ((domain1 == null && tagetObj.domain1 == null) || (domain1 != null && domain1.Equals(tagetObj.domain1))));
                    result = (result && ((domain2 == null && tagetObj.domain2 == null) || (domain2 != null && domain2.Equals(tagetObj.domain2))));
                    // Shear stiffness is compared as an exact double, so 1.0 and 1.0000001 differ.
                    result = result && (shearStiffness == tagetObj.shearStiffness);
                    result = result && (this.isNonlinear == tagetObj.isNonlinear);

                    return result;
                }
            }

            /// Override Hash function
            public override int GetHashCode()
            {
                // The hash truncates shear stiffness to an int, a value that Equals also compares.
                return (int)this.shearStiffness;
            }

            /// Override Clone function
            public AxisLineSupport Clone()
            {
                // Unlike AxisSurfaceSupport.Clone, every member here is cloned without a null
                // check. The line, type, the three XYZXXYYZZ values, both domains and the
                // reference must all be set.
                var lineSupport = new AxisLineSupport(line: (AxisLine)line.Clone(),
                                            type: type.Clone(),
                                            stiffness: stiffness.Clone(),
                                            isNonlinear: isNonlinear,
                                            nonlinearity: nonlinearity.Clone(),
                                            resistances: resistances.Clone(),
                                            domain1: (AxisDomain)domain1.Clone(),
                                            domain2: (AxisDomain)domain2.Clone(),
                                            reference: reference.Clone(),
                                            shearStiffness: shearStiffness);
                lineSupport.axisid = axisid;
                // ConvertAll gives the copy its own id list holding the same ints.
                lineSupport.axisIDs = axisIDs.ConvertAll(x => x);

                return lineSupport;
            }

            /// Override ToString function
            public override string ToString()
            {
                // The nonlinear layout shows stiffness, nonlinearity and resistance for each
                // component (x, y, z, xx, yy, zz), while the linear layout shows stiffness only.
                // Both layouts read the members of domain1, domain2 and reference directly.
                if (isNonlinear)
                    return string.Format("Type: {0}\n" +
                        "Kx: {1}; NL: {2}; Fx={3}\n" +
                        "Ky: {4}; NL: {5}; Fy={6}\n" +
                        "Kz: {7}; NL: {8}; Fz={9}\n" +
                        "Kxx: {10}; NL: {11}; Mx={12}\n" +
                        "Kyy: {13}; NL: {14}; My={15}\n" +
                        "Kzz: {16}; NL: {17}; Mz={18}\n" +
                        "Domain1: {19},\n   {20}\n" +
                        "Domain2: {21},\n   {22}\n" +
                        "ShearStiffness: {23}\n" +
                        "RefType: {24}", type,
                                         stiffness.x, nonlinearity.x, resistances.x,
                                         stiffness.y, nonlinearity.y, resistances.y,
                                         stiffness.z, nonlinearity.z, resistances.z,
                                         stiffness.xx, nonlinearity.xx, resistances.xx,
                                         stiffness.yy, nonlinearity.yy, resistances.yy,
                                         stiffness.zz, nonlinearity.zz, resistances.zz,
                                         domain1.material, domain1.thickness,
                                         domain2.material, domain2.thickness, shearStiffness, reference.refType);
                else
                    return string.Format("Type: {0}\nKx: {1};\nKy: {2};\nKz: {3};\nKxx: {4};\nKyy: {5};\nKzz: {6};\nDomain1: {7},\n   {8}\nDomain2: {9},\n   {10}\nShearStiffness: {11}\nRefType: {12}", type,
                                             stiffness.x, stiffness.y, stiffness.z, stiffness.xx, stiffness.yy, stiffness.zz,
                                             domain1.material, domain1.thickness, domain2.material, domain2.thickness, shearStiffness, reference.refType);
            }

            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    // The box starts as a default box and is widened by the line and both domains,
                    // skipping any that are null.
                    Rhino.Geometry.BoundingBox bbox = new Rhino.Geometry.BoundingBox();
                    if (line != null) bbox.Union(line.ClippingBox);
                    if (domain1 != null) bbox.Union(domain1.ClippingBox);
                    if (domain2 != null) bbox.Union(domain2.ClippingBox);
                    // None and angle references are not drawn or boxed. Only other reference
                    // types add their own geometry.
                    if (reference != null && reference.refType.t != AxisVM.EReferenceType.RT_NONE && reference.refType.t != AxisVM.EReferenceType.RT_ANGLE) bbox.Union(reference.ClippingBox);

                    return bbox;
                }
            }

            /// Override DisplayPreview function
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // If line is set but holds no curves, the method returns here, so the domains and
                // the reference are not drawn either.
                if(line != null)
                {
                    if (line.line.Count == 0)
                    {
                        return;
                    }

                    foreach (var axisLine in line.line)
                    {
                        // Each curve is drawn 3 pixels wide in the preview colour.
                        args.Pipeline.DrawCurve(axisLine, args.Color, 3);
                    }
                }

                if (domain1 != null)
                {
                    domain1.DrawViewportWires(args);
                }

                if (domain2 != null)
                {
                    domain2.DrawViewportWires(args);
                }

                // This uses the same reference-type filter as ClippingBox, so the preview and the
                // clipping box cover the same geometry.
                if (reference != null && reference.refType.t != AxisVM.EReferenceType.RT_NONE && reference.refType.t != AxisVM.EReferenceType.RT_ANGLE)
                {
                    reference.DrawViewportWires(args);
                }

            }
        }

        public partial class AxisSurfaceSupport
        {
            /// <summary>
            /// Surface support. Any of these members may be null, since Equals and Clone both
            /// handle a null mesh, domain or XYZ value.
            /// </summary>
            public AxisMesh mesh = null;
            public AxisDomain domain = null;

            public XYZ stiffness = null;

            public bool isNonlinear = false;
            public XYZ nonlinearity = null;
            public XYZ resistance = null;

            public Double shearStiffness = 0;

            /// <summary>
            /// axisid_s and axisid_d hold model ids. Clone copies them, but Equals does not compare
            /// them.
            /// </summary>
            public List<int> axisid_s = new List<int>();
            public List<int> axisid_d = new List<int>();

            public AxisSurfaceSupport(AxisMesh mesh, AxisDomain domain, XYZ stiffness, bool isNonlinear, XYZ nonlinearity, XYZ resistance, double shearStiffness)
            {
                this.mesh = mesh;
                this.domain = domain;
                this.stiffness = stiffness;
                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistance = resistance;
                this.shearStiffness = shearStiffness;
            }

            public static AxisSurfaceSupport Default { get; } = new AxisSurfaceSupport(mesh: AxisMesh.Default,
                                                       domain: AxisDomain.Default,
                                                       stiffness: XYZ.Default,
                                                       isNonlinear: false,
                                                       nonlinearity: XYZ.Default,
                                                       resistance: XYZ.Default,
                                                       shearStiffness: (double)0);

            /// Override Equals comparison
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    var tagetObj = (AxisSurfaceSupport)obj;

                    bool result = true;
                    // Each pair of fields matches when both are null, or when this side's Equals
                    // returns true.
                    result = result && ((mesh == null && tagetObj.mesh == null) || (mesh != null && mesh.Equals(tagetObj.mesh)));
                    result = result && ((domain == null && tagetObj.domain == null) || (domain != null && domain.Equals(tagetObj.domain)));
                    result = result && ((stiffness == null && tagetObj.stiffness == null) || (stiffness != null && stiffness.Equals(tagetObj.stiffness)));
                    result = result && ((nonlinearity == null && tagetObj.nonlinearity == null) || (nonlinearity != null && nonlinearity.Equals(tagetObj.nonlinearity)));
                    result = result && ((resistance == null && tagetObj.resistance == null) || (resistance != null && resistance.Equals(tagetObj.resistance)));
                    result = result && (shearStiffness == tagetObj.shearStiffness);
                    result = result && (this.isNonlinear == tagetObj.isNonlinear);

                    return result;
                }
            }

            /// Override Hash function
            public override int GetHashCode()
            {
                // The cast truncates toward zero, so 3.9 and 3.1 both hash to 3. Equal supports
                // share their shear stiffness and therefore their hash.
                return (int)this.shearStiffness;
            }

            /// Override Clone function
            public AxisSurfaceSupport Clone()
            {
                // The ?. operator keeps null members null in the copy, and non-null members are
                // cloned.
                var surfaceSupport = new AxisSurfaceSupport(mesh: (AxisMesh)mesh?.Clone(),
                                                            domain: (AxisDomain)domain?.Clone(),
                                                            stiffness: stiffness?.Clone(),
                                                            isNonlinear: isNonlinear,
                                                            nonlinearity: nonlinearity?.Clone(),
                                                            resistance: resistance?.Clone(),
                                                            shearStiffness: shearStiffness);

                // The copy gets fresh id lists with the same values, so its ids can change without
                // affecting the source.
                surfaceSupport.axisid_s = axisid_s.ConvertAll(x => x);

                surfaceSupport.axisid_d = axisid_d.ConvertAll(x => x);

                return surfaceSupport;
            }
        }
    }
}
