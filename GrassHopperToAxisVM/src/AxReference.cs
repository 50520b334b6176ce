/*
 * Models a local-axis reference for an AxisVM item as a type tag plus up to three points and an
 * angle. The static constructor builds the shared Default with no type, all points at the origin
 * and a zero angle, and other items compare against it to tell whether a reference was set. Equals
 * and GetHashCode use the type, points and angle but not axisid, while Clone carries axisid
 * across. ToString and ClippingBox both switch on refType.t to decide which of P1, P2 and P3
 * matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;

using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxReference : IAXISVMItem 
        {
            /// <summary>
            /// One shared instance for every caller. Its fields are public, so writing to them
            /// changes the default seen everywhere.
            /// </summary>
            public static AxReference Default { get; }

            public ENUM_ReferenceType refType;
            public Point3d P1, P2, P3;
            public double beta = 0;
            public int axisid = -100;               // -100 means the reference is not defined in AxisVM

            public AxReference(ENUM_ReferenceType refType, Point3d P1, Point3d P2, Point3d P3, double beta)
            {
                this.refType = refType;
                this.P1 = P1;
                this.P2 = P2;
                this.P3 = P3;
                this.beta = beta;
            }

            /// <summary>
            /// Wraps an existing AxisVM reference by id. For an id of zero or below nothing is
            /// assigned, so axisid keeps -100 and refType stays null.
            /// </summary>
            public AxReference( int axisid )
            {
                if ( axisid > 0 )
                {
                    this.axisid = axisid;
                    this.refType = new ENUM_ReferenceType(EReferenceType.RT_NONE);
                }
            }

            static AxReference()
            {
                Default = new AxReference(new ENUM_ReferenceType(EReferenceType.RT_NONE), Point3d.Origin, Point3d.Origin, Point3d.Origin, 0);
            }

            // Inherited members
            public override int GetHashCode()
            {
                // Mixes the three points and beta with multiplier 397, and unchecked arithmetic
                // lets the product wrap on overflow. refType is left out, which still agrees with
                // Equals because equal references share these four values.
                unchecked { return ((P1.GetHashCode() * 397 ^ P2.GetHashCode()) * 397 ^ P3.GetHashCode()) * 397 ^ beta.GetHashCode(); }
            }

            public override bool Equals(Object obj)
            {
                // If parameter is null or types don't equal, return false.
                if ( obj == null || !this.GetType().Equals(obj.GetType()) )
                    return false;

                // If parameter cannot be cast to Structs.AxReference return false.
                AxReference p = (AxReference)obj;

                // Return true if the fields match:
                bool res = true;
                // Two null types count as equal, while a null on one side only makes the
                // references differ.
                res = res && (refType == null && p.refType == null || refType != null && p.refType != null && refType.Equals(p.refType));
                res = res && P1.Equals(p.P1);
                res = res && P2.Equals(p.P2);
                res = res && P3.Equals(p.P3);
                // axisid is not compared, so a reference read from the model equals one built from
                // the same type, points and angle.
                res = res && beta.Equals(p.beta);

                return res;
            }

            public AxReference Clone()
            {
                AxReference axRef = new AxReference(
                    refType == null ? null : refType.Clone(),
                    P1, P2, P3, beta
                );
                // The constructor has no axisid parameter, so the id is copied separately to keep
                // the clone tied to the same model reference.
                axRef.axisid = axisid;

                return axRef;
            }

            public override string ToString()
            {
                StringBuilder str = new StringBuilder();

                if ( refType.t == EReferenceType.RT_NONE )
                {
                    str.Append("No reference type selected.\n");
                    return str.ToString();
                }

                str.Append("Reference ");

                if ( refType.t == EReferenceType.RT_ANGLE )
                {
                    str.Append("Angle: ").Append(beta).Append(" rad \n");
                    return str.ToString();
                }

                // Points are rounded to three decimals, so P1 (1.23456, 0, 2) prints as 1.235,0,2.
                // A point type prints only P1, two-point types add P2, and a plane adds P3.
                str.Append(refType.ToString()).Append(":\n")
                    .Append("P1: ").Append(string.Format("{0},{1},{2}", Math.Round(P1.X, 3), Math.Round(P1.Y, 3), Math.Round(P1.Z, 3)));

                if ( refType.t == EReferenceType.RT_AXIS || refType.t == EReferenceType.RT_VECTOR || refType.t == EReferenceType.RT_PLANE )
                    str.Append("\n").Append("P2: ")
                        .Append(string.Format("{0},{1},{2}", Math.Round(P2.X, 3), Math.Round(P2.Y, 3), Math.Round(P2.Z, 3)));

                if ( refType.t == EReferenceType.RT_PLANE )
                    str.Append("\n").Append("P3: ").Append(string.Format("{0},{1},{2}", Math.Round(P3.X, 3), Math.Round(P3.Y, 3), Math.Round(P3.Z, 3)));

                return str.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox box = new Rhino.Geometry.BoundingBox();
                    switch ( refType.t )
                    {
                        case EReferenceType.RT_POINT:
                            // A single point has no extent, so the box is grown by 1 in every
                            // direction: P1 (5,5,5) gives a box from (4,4,4) to (6,6,6).
                            box = new Rhino.Geometry.BoundingBox(P1, P1);
                            box.Inflate(1);
                            break;
                        case EReferenceType.RT_VECTOR:
                            Rhino.Geometry.Line ln0 = new Rhino.Geometry.Line(P1, P2);
                            box = ln0.BoundingBox;
                            break;
                        case EReferenceType.RT_AXIS:
                            // The box spans the P1-P2 segment extended by its own length past both
                            // ends. With P1 (0,0,0) and P2 (1,0,0) the three lines reach from x =
                            // -1 to x = 2.
                            Rhino.Geometry.Point3d start = P1 - (P2 - P1);
                            Rhino.Geometry.Point3d end = P2 + (P2 - P1);
                            Rhino.Geometry.Line ln = new Rhino.Geometry.Line(start, P1);
                            Rhino.Geometry.Line ln1 = new Rhino.Geometry.Line(P1, P2);
                            Rhino.Geometry.Line ln2 = new Rhino.Geometry.Line(P2, end);

                            box.Union(ln.BoundingBox);
                            box.Union(ln1.BoundingBox);
                            box.Union(ln2.BoundingBox);
                            break;
                        case EReferenceType.RT_PLANE:
                            Rhino.Geometry.Polyline plline = new Rhino.Geometry.Polyline(
                                new List<Rhino.Geometry.Point3d> { P1, P2, P3, P1 });
                            box = plline.BoundingBox;
                            break;
                        // RT_NONE, RT_ANGLE and any other type return the box built at the top
                        // unchanged.
                        default:
                            break;
                    }
                    return box;
                }
            }

            public GHAxSelectItemType SelectItemType { get => GHAxSelectItemType.sitReference; }
        }
    }
}
