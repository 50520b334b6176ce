/*
 * Wraps an AxisVM EDegreeOfFreedom value in a class with value equality, cloning and text output;
 * both constructors' defaults and Default start from EDOF_ALL.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_DegreeOfFreedom
        {
            public EDegreeOfFreedom t;

            /// <summary>
            /// The int is cast straight to the enum, so a number outside its members is stored
            /// unchanged rather than rejected.
            /// </summary>
            public ENUM_DegreeOfFreedom(int t = (int)EDegreeOfFreedom.EDOF_ALL) 
            { this.t = (EDegreeOfFreedom)t; }
            public ENUM_DegreeOfFreedom(EDegreeOfFreedom t) { this.t = t; }

            public static ENUM_DegreeOfFreedom Default { get; } = new ENUM_DegreeOfFreedom(EDegreeOfFreedom.EDOF_ALL);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_DegreeOfFreedom o = (ENUM_DegreeOfFreedom)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Hashing the underlying int keeps wrappers that Equals matches on t in the same
                // bucket.
                int hash = (int)t;
                return hash;
            }

            public ENUM_DegreeOfFreedom Clone()
            {
                return new ENUM_DegreeOfFreedom(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
