/*
 * A six-value record: x, y and z components followed by xx, yy and zz. It is used for the start
 * and end force/moment intensities of line loads. Equality is exact on all six values, and Clone
 * copies them into a new instance.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class XYZXXYYZZ
        {
            public double x = 0;
            public double y = 0;
            public double z = 0;
            public double xx = 0;
            public double yy = 0;
            public double zz = 0;
            public XYZXXYYZZ(double x, double y, double z, double xx, double yy, double zz)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.xx = xx;
                this.yy = yy;
                this.zz = zz;
            }
            public XYZXXYYZZ() { }
            /// <summary>
            /// Shared all-zero instance; its fields are public, so changing it affects every caller
            /// that reads it.
            /// </summary>
            public static XYZXXYYZZ Default { get; } = new XYZXXYYZZ();
            public override int GetHashCode()
            {
                // Takes the hash from z alone, rounded to an int. Convert.ToInt32 rounds half to
                // even, so a z of 2.5 gives 2 and 3.5 gives 4. A z outside the int range, or NaN,
                // throws OverflowException.
                return Convert.ToInt32(this.z);
            }
            public override bool Equals(object obj)
            {
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    XYZXXYYZZ p = (XYZXXYYZZ)obj;

                    // The doubles are compared with ==, so 0.0 equals -0.0 but NaN never equals
                    // anything, not even itself.
                    return ((this.x == p.x) && (this.xx == p.xx) && (this.y == p.y) && (this.yy == p.yy) && (this.z == p.z) && (this.zz == p.zz));
                }
            }

            /// <summary>
            /// Clone method to create a deep copy of the XYZXXYYZZ object.
            /// </summary>
            /// <returns>A new XYZXXYYZZ object that is a copy of the current instance.</returns>
            public XYZXXYYZZ Clone()
            {
                return new XYZXXYYZZ(
                    this.x,
                    this.y,
                    this.z,
                    this.xx,
                    this.yy,
                    this.zz
                );
            }

            /// <summary>
            /// Comma-separated in the order x, y, z, xx, yy, zz, which is the text line loads print
            /// for their intensities.
            /// </summary>
            public override string ToString() => $"{this.x}, {this.y}, {this.z}, {this.xx}, {this.yy}, {this.zz}";

        }

    }
}
