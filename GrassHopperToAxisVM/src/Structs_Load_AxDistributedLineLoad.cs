/*
 * Describes a distributed load along lines or mesh edges, in one of two forms: scalar start and
 * end intensities int1/int2 along a direction dir, or two six-component force/moment sets with a
 * beam/rib distribution type and a trapezoid flag. The start and end positions are fractions of
 * the curve length when byRatio is set, and lengths otherwise. Each of the three constructors
 * fills one form or both, and Clone uses the full one so that nothing is lost. DrawViewportWires
 * trims each curve to its loaded stretch by splitting it at the start and end positions.
 */
using System;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxDistributedLineLoad : AxisLoad
        {
            public AxisLine lines;
            public AxisMesh edges;
            public ENUM_System system;
            /// <summary>
            /// True means start and end are fractions from 0 to 1 of the curve length; false means
            /// they are lengths, which ToString suffixes with "m".
            /// </summary>
            public bool byRatio = true;
            public double start;
            public double end;
            public ENUM_Axis dir;
            public double int1;
            public double int2;
            /// <summary>
            /// Both force/moment sets start as zero vectors, so the first constructor leaves them
            /// non-null and ToString's all-zero test then skips the vector section.
            /// </summary>
            public XYZXXYYZZ forcemoment1 = new XYZXXYYZZ();
            public XYZXXYYZZ forcemoment2 = new XYZXXYYZZ();
            public bool trapezoid = false;
            /// <summary>
            /// Distribution type code 0 is used when a constructor does not set dtype.
            /// </summary>
            public ENUM_BeamRibDistributionType dtype = new ENUM_BeamRibDistributionType(0);

            /// <summary>
            /// Scalar form: forcemoment1/2 stay zero vectors, trapezoid stays false and dtype keeps
            /// its default.
            /// </summary>
            public AxDistributedLineLoad(AxisLine lines, AxisMesh edges, ENUM_System system, ENUM_Axis dir, double start, double end, double int1, double int2, bool byRatio, int id = -1
                ) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.system = system;
                this.dir = dir;
                this.start = start;
                this.end = end;
                this.int1 = int1;
                this.int2 = int2;
                this.byRatio = byRatio;
            }
            /// <summary>
            /// Vector form: int1 and int2 are zero, so ToString omits the scalar section, and dir
            /// is left null.
            /// </summary>
            public AxDistributedLineLoad(AxisLine lines, AxisMesh edges, ENUM_System system,  ENUM_BeamRibDistributionType dtype, double start, double end,  XYZXXYYZZ forcemoment1, XYZXXYYZZ forcemoment2, bool byRatio, bool trapezoid, int id = -1) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.system = system;
                this.dtype = dtype;
                this.start = start;
                this.end = end;
                this.forcemoment1 = forcemoment1;
                this.forcemoment2 = forcemoment2;
                this.byRatio = byRatio;
                this.trapezoid = trapezoid;
                this.int1 = 0;
                this.int2 = 0;
            }


            /// <summary>
            /// Sets every field, both forms at once. Clone calls this constructor so a copy keeps
            /// both parts.
            /// </summary>
            public AxDistributedLineLoad(AxisLine lines, AxisMesh edges, ENUM_System system, ENUM_BeamRibDistributionType dtype, double start, double end, XYZXXYYZZ forcemoment1, XYZXXYYZZ forcemoment2, bool byRatio, bool trapezoid, ENUM_Axis dir, double int1, double int2, int id = -1) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.system = system;
                this.dir = dir;
                this.forcemoment1 = forcemoment1;
                this.forcemoment2 = forcemoment2;
                this.int1 = int1;
                this.int2 = int2;
                this.start = start;
                this.end = end;
                this.dtype = dtype;
                this.trapezoid = trapezoid;
                this.byRatio = byRatio;
            }


            /// <summary>
            /// Built with the scalar constructor: whole-curve range 0 to 0 by ratio, with zero
            /// intensities.
            /// </summary>
            public static AxDistributedLineLoad Default { get; } = new AxDistributedLineLoad(AxisLine.Default, AxisMesh.Default, ENUM_System.Default, ENUM_Axis.Default, 0, 0, 0, 0, true, -1);

            public override bool Equals(object obj)
            {
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDistributedLineLoad p = (AxDistributedLineLoad)obj;

                    bool ret = true;
                    // Null-aware pairwise comparison of each reference member: two nulls match,
                    // and one null alone does not.
                    ret = ret && ((this.edges != null && p.edges != null && this.edges.Equals(p.edges)) || (this.edges == null && p.edges == null));
                    ret = ret && ((this.lines != null && p.lines != null && this.lines.Equals(p.lines)) || (this.lines == null && p.lines == null));
                    ret = ret && ((this.system != null && p.system != null && this.system.Equals(p.system)) || (this.system == null && p.system == null));
                    ret = ret && ((this.dir != null && p.dir != null && this.dir.Equals(p.dir)) || (this.dir == null && p.dir == null));
                    ret = ret && ((this.dtype != null && p.dtype != null && this.dtype.Equals(p.dtype)) || (this.dtype == null && p.dtype == null));

                    ret = ret && ((this.forcemoment1 != null && p.forcemoment1 != null && this.forcemoment1.Equals(p.forcemoment1)) || (this.forcemoment1 == null && p.forcemoment1 == null));
                    ret = ret && ((this.forcemoment2 != null && p.forcemoment2 != null && this.forcemoment2.Equals(p.forcemoment2)) || (this.forcemoment2 == null && p.forcemoment2 == null));

                    // The doubles are compared exactly and the id is not compared, so two loads
                    // with different ids can be equal.
                    ret = ret && this.int1 == p.int1 && this.int2 == p.int2 && this.end == p.end && this.start == p.start && this.trapezoid == p.trapezoid && this.byRatio == p.byRatio;

                    return ret;
                }
            }

            public override int GetHashCode()
            {
                return this.id;
            }
            public override AxisLoad Clone()
            {
                // Null members are kept null, and the id is carried over.
                return new AxDistributedLineLoad(this.lines == null ? null : (AxisLine)this.lines.Clone(), this.edges == null ? null : (AxisMesh)this.edges.Clone(), this.system == null ? null : this.system.Clone(), this.dtype == null ? null : this.dtype.Clone(), this.start, this.end, this.forcemoment1 == null ? null : this.forcemoment1.Clone(), this.forcemoment2 == null ? null : this.forcemoment2.Clone(), this.byRatio, this.trapezoid, this.dir == null ? null : this.dir.Clone(), this.int1, this.int2, this.id);
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                sb.Append("Coord. system: ").Append(this.system).Append("\n");
                sb.Append(this.byRatio ? "By ratio" : "By length").Append("\n");
                sb.Append("Start position: ").Append(this.start).Append(this.byRatio ? "\n" : "m \n");
                sb.Append("End position: ").Append(this.end).Append(this.byRatio ? "\n" : "m \n");
                // Direction and scalar intensities are shown only when at least one of them is
                // non-zero; a load with int1 = int2 = 0 prints no direction.
                if (this.int1 != 0 || this.int2 != 0)
                {
                    sb.Append("Direction: ").Append(this.dir).Append("\n");
                    sb.Append("Start intensity: ").Append(this.int1).Append("\n");
                    sb.Append("End intensity: ").Append(this.int2).Append("\n");
                }
                // Both force/moment sets must be non-null here, because their components are read
                // without a null check. The vector block prints if any of the twelve components is
                // non-zero.
                if (this.forcemoment1.x != 0 || this.forcemoment1.y != 0 || this.forcemoment1.z != 0 || this.forcemoment1.xx != 0 || this.forcemoment1.yy != 0 || this.forcemoment1.zz != 0 || this.forcemoment2.x != 0 || this.forcemoment2.y != 0 || this.forcemoment2.z != 0 || this.forcemoment2.xx != 0 || this.forcemoment2.yy != 0 || this.forcemoment2.zz != 0)
                {
                    sb.Append("Trapezoid: ").Append(this.trapezoid ? "True" : "False").Append("\n");
                    sb.Append("Distr. type: ").Append(this.dtype).Append("\n");
                    sb.Append("Start intensities: ").Append(this.forcemoment1).Append("\n");
                    sb.Append("End intensities: ").Append(this.forcemoment2).Append("\n");
                }
                return sb.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    if (this.lines != null) box.Union(this.lines.ClippingBox);
                    // Edges count only when the AxisMesh wraps actual mesh geometry.
                    if (this.edges?.mesh != null) box.Union(this.edges.ClippingBox);   
                    return box;
                } 

            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (this.lines != null) this.lines.DrawViewportWires(args);
                if (this.edges?.mesh != null) this.edges.DrawViewportWires(args);
                // Without curves there is nothing to trim, so the method stops after drawing the
                // wrappers.
                if (this.lines?.line == null) return;
                // Each curve is drawn again, trimmed to the loaded stretch, over the full wires
                // drawn above.
                foreach (var la in this.lines.line)
                {
                    // Ratio mode, for example on a 4 m curve with start 0.25 and end 0.75: the
                    // start maps to the parameter at 1 m, and the tail piece after the split is
                    // kept. The end maps to the parameter at 3 m on la, and c is split there with
                    // the head kept, leaving the 1 m to 3 m stretch.
                    if (this.byRatio)
                    {
                        Curve c = la;
                        bool fail = false;
                        // With start at 0 no split is done, and c stays the whole curve.
                        if (this.start > 0)
                        {
                            la.NormalizedLengthParameter(this.start, out double s); // Start position on the curve
                            var newcs = la.Split(s); // Split the curve at the start position
                            // A split that does not give exactly two pieces sets fail, and the
                            // untrimmed curve is drawn instead.
                            if (newcs != null && newcs.Length == 2) c = newcs[1]; else fail = true;
                        }
                        // The end parameter is taken from the original curve la but applied to the
                        // trimmed piece c, which relies on c keeping la's parameters.
                        if (this.end < 1)
                        {
                            la.NormalizedLengthParameter(this.end, out double s); // End position on the curve
                            var newcs = c.Split(s); // Split the curve at the end position
                            if (newcs != null && newcs.Length == 2) c = newcs[0]; else fail = true;
                        }
                        // If either split fails, the whole curve is drawn; the ratio mode uses
                        // thickness 3.
                        args.Pipeline.DrawCurve((fail) ? la : c, args.Color, 3);
                    }
                    else
                    {
                        // Length mode, for example on a 5 m curve with start 1 and end 3: the
                        // split at the 1 m parameter keeps the tail, the split at the 3 m
                        // parameter keeps the head, and the 1 m to 3 m part is drawn.
                        Curve c = la;
                        bool fail = false;
                        if (this.start > 0)
                        {
                            la.LengthParameter(this.start, out double s); // Start position on the curve
                            var newcs = la.Split(s); // Split the curve at the start position
                            if (newcs != null && newcs.Length == 2) c = newcs[1]; else fail = true;
                        }
                        // An end at or beyond the curve length leaves the far end untrimmed.
                        if (this.end < la.GetLength())
                        {
                            la.LengthParameter(this.end, out double s); // End position on the curve
                            var newcs = c.Split(s); // Split the curve at the end position
                            if (newcs != null && newcs.Length == 2) c = newcs[0]; else fail = true;
                        }
                        // The length mode draws with thickness 2, and the whole curve is drawn on
                        // failure.
                        args.Pipeline.DrawCurve((fail) ? la : c, args.Color, 2);
                    }

                }
            }
        }




    }
}
