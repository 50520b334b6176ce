/*
 * Wraps an AxisVM EReleaseType value so it can be compared, hashed, cloned and printed; ERT_RIGID
 * is the value of both a parameterless instance and Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_ReleaseType
        {
            public EReleaseType t;

            /// <summary>
            /// The int is cast without a range check, so an unknown number is kept as an unnamed
            /// enum value.
            /// </summary>
            public ENUM_ReleaseType(int t = (int)EReleaseType.ERT_RIGID) 
            { this.t = (EReleaseType)t; }
            public ENUM_ReleaseType(EReleaseType t) { this.t = t; }

            public static ENUM_ReleaseType Default { get; } = new ENUM_ReleaseType(EReleaseType.ERT_RIGID);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                // The exact type check above guards this cast, and then only t is compared.
                ENUM_ReleaseType o = (ENUM_ReleaseType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_ReleaseType Clone()
            {
                return new ENUM_ReleaseType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
