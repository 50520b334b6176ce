/*
 * Wraps an AxisVM EDesignApproach value for steel design with value equality, an int hash, cloning
 * and text output; EDA_ALLOWABLE_STRESS is the default of the constructor and of Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_SteelDesignApproach
        {
            public EDesignApproach t;

            /// <summary>
            /// Any int passes the enum cast, so a number that names no design approach is kept
            /// unchanged.
            /// </summary>
            public ENUM_SteelDesignApproach(int t = (int)EDesignApproach.EDA_ALLOWABLE_STRESS) 
            { this.t = (EDesignApproach)t; }
            public ENUM_SteelDesignApproach(EDesignApproach t) { this.t = t; }

            public static ENUM_SteelDesignApproach Default { get; } = new ENUM_SteelDesignApproach(EDesignApproach.EDA_ALLOWABLE_STRESS);

            public override bool Equals(System.Object obj)
            {
                // Null or any other runtime type returns false before the cast, so the cast below
                // cannot throw.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_SteelDesignApproach o = (ENUM_SteelDesignApproach)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_SteelDesignApproach Clone()
            {
                return new ENUM_SteelDesignApproach(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
