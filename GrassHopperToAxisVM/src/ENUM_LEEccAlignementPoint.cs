/*
 * Gives this class a Default built from ELEEAP_BottomLeft, plus value equality, hashing, cloning
 * and text output, all keyed on its field t.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        public partial class ENUM_LEEccAlignementPoint
        {
            public static ENUM_LEEccAlignementPoint Default { get; } = new ENUM_LEEccAlignementPoint(ELEEccAlignementPoint.ELEEAP_BottomLeft);

            public override bool Equals(System.Object obj)
            {
                // The GetType check means an instance of a derived class never equals a base
                // instance, even with the same t.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_LEEccAlignementPoint o = (ENUM_LEEccAlignementPoint)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            /// <summary>
            /// The result is a new wrapper with the same t, so changing the copy leaves the source,
            /// Default included, as it was.
            /// </summary>
            public ENUM_LEEccAlignementPoint Clone()
            {
                return new ENUM_LEEccAlignementPoint(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
