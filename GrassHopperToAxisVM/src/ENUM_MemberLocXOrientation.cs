/*
 * Wraps an AxisVM EMemberLocXOrientation value, giving it equality on t, an int hash, a copying
 * Clone and text output, with MLXO_START_TO_END as the default of both the constructor and
 * Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_MemberLocXOrientation
        {
            public EMemberLocXOrientation t;

            /// <summary>
            /// The cast accepts any int, so out-of-range numbers are stored rather than refused.
            /// </summary>
            public ENUM_MemberLocXOrientation(int t = (int)EMemberLocXOrientation.MLXO_START_TO_END) 
            { this.t = (EMemberLocXOrientation)t; }
            public ENUM_MemberLocXOrientation(EMemberLocXOrientation t) { this.t = t; }

            /// <summary>
            /// The property initializer creates this instance once, and every access returns that
            /// same object.
            /// </summary>
            public static ENUM_MemberLocXOrientation Default { get; } = new ENUM_MemberLocXOrientation(EMemberLocXOrientation.MLXO_START_TO_END);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_MemberLocXOrientation o = (ENUM_MemberLocXOrientation)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_MemberLocXOrientation Clone()
            {
                return new ENUM_MemberLocXOrientation(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
