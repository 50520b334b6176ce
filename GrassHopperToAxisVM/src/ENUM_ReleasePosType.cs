/*
 * Wraps an AxisVM EReleasePosType value with equality, hashing, cloning and text output, all built
 * on its field t.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_ReleasePosType
        {
            public EReleasePosType t;

            /// <summary>
            /// With no argument this stores 0, while Default below is built from 2, so new
            /// ENUM_ReleasePosType() and Default hold different values.
            /// </summary>
            public ENUM_ReleasePosType(int t = 0) 
            { this.t = (EReleasePosType)t; }
            public ENUM_ReleasePosType(EReleasePosType t) { this.t = t; }

            public static ENUM_ReleasePosType Default { get; } = new ENUM_ReleasePosType(2);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_ReleasePosType o = (ENUM_ReleasePosType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Equal t gives an equal hash, which keeps the type usable as a dictionary key.
                int hash = (int)t;
                return hash;
            }

            public ENUM_ReleasePosType Clone()
            {
                return new ENUM_ReleasePosType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
