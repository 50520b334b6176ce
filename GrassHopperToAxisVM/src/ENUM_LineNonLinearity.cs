/*
 * Wraps an AxisVM ELineNonLinearity value so it can be compared, hashed, cloned and printed; a
 * parameterless instance and Default both hold lnlTensionAndCompression.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LineNonLinearity
        {
            public ELineNonLinearity t;

            /// <summary>
            /// Casting the int accepts any number, including ones that match no member of
            /// ELineNonLinearity.
            /// </summary>
            public ENUM_LineNonLinearity(int t = (int)ELineNonLinearity.lnlTensionAndCompression) 
            { this.t = (ELineNonLinearity)t; }
            public ENUM_LineNonLinearity(ELineNonLinearity t) { this.t = t; }

            public static ENUM_LineNonLinearity Default { get; } = new ENUM_LineNonLinearity(ELineNonLinearity.lnlTensionAndCompression);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                // After the type check above this cast cannot fail, and equality then rests on t
                // alone.
                ENUM_LineNonLinearity o = (ENUM_LineNonLinearity)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_LineNonLinearity Clone()
            {
                return new ENUM_LineNonLinearity(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
