/*
 * Wraps an AxisVM ELineSupportType value with equality on t, a hash equal to its int, cloning and
 * printing, with LST_NORMAL as both the constructor default and Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LineSupportType
        {
            public ELineSupportType t;

            public ENUM_LineSupportType(int t = (int)ELineSupportType.LST_NORMAL) 
            { this.t = (ELineSupportType)t; }
            public ENUM_LineSupportType(ELineSupportType t) { this.t = t; }

            /// <summary>
            /// Every access returns the same instance, so writing to Default.t would change it for
            /// every later reader.
            /// </summary>
            public static ENUM_LineSupportType Default { get; } = new ENUM_LineSupportType(ELineSupportType.LST_NORMAL);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_LineSupportType o = (ENUM_LineSupportType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Two wrappers that Equals matches share t and therefore share this hash.
                int hash = (int)t;
                return hash;
            }

            public ENUM_LineSupportType Clone()
            {
                return new ENUM_LineSupportType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
