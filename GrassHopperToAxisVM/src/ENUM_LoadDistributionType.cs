/*
 * Wraps an AxisVM ELoadDistributionType value so load data can compare, hash, clone and print it;
 * LDT_CONSTANT is the value of a parameterless instance and of Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LoadDistributionType
        {
            public ELoadDistributionType t;

            /// <summary>
            /// The int goes through an unchecked enum cast, so values outside
            /// ELoadDistributionType's members are kept as given.
            /// </summary>
            public ENUM_LoadDistributionType(int t = (int)ELoadDistributionType.LDT_CONSTANT) 
            { this.t = (ELoadDistributionType)t; }
            public ENUM_LoadDistributionType(ELoadDistributionType t) { this.t = t; }

            public static ENUM_LoadDistributionType Default { get; } = new ENUM_LoadDistributionType(ELoadDistributionType.LDT_CONSTANT);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_LoadDistributionType o = (ENUM_LoadDistributionType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_LoadDistributionType Clone()
            {
                // A new object rather than this, so changes to the copy leave the source, Default
                // included, as it was.
                return new ENUM_LoadDistributionType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
