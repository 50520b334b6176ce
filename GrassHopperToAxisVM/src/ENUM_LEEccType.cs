/*
 * Wraps an AxisVM ELEEccType value with equality on t, a hash equal to its int, cloning and text
 * output.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LEEccType
        {
            public ELEEccType t;

            /// <summary>
            /// With no argument this stores 0, while Default below is built from 2, so new
            /// ENUM_LEEccType() and Default hold different values.
            /// </summary>
            public ENUM_LEEccType(int t = 0) { this.t = (ELEEccType)t; }
            public ENUM_LEEccType(ELEEccType t) { this.t = t; }

            /// <summary>
            /// Every access returns this one instance; its t is public, so writing to Default.t is
            /// seen by every later reader.
            /// </summary>
            public static ENUM_LEEccType Default { get; } = new ENUM_LEEccType(2);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_LEEccType o = (ENUM_LEEccType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_LEEccType Clone()
            {
                return new ENUM_LEEccType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
