/*
 * Wraps an AxisVM ELoadGroupType value in a class with equality, hashing, cloning and text output;
 * a parameterless instance and Default both hold LGT_LOADING_DIAGRAM_ON.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LoadGroupType
        {
            public ELoadGroupType t;

            public ENUM_LoadGroupType(int t = (int)ELoadGroupType.LGT_LOADING_DIAGRAM_ON) 
            { this.t = (ELoadGroupType)t; }
            public ENUM_LoadGroupType(ELoadGroupType t) { this.t = t; }

            public static ENUM_LoadGroupType Default { get; } = new ENUM_LoadGroupType(ELoadGroupType.LGT_LOADING_DIAGRAM_ON);

            public override bool Equals(System.Object obj)
            {
                // Null, and objects of any other runtime type including derived classes, are never
                // equal.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_LoadGroupType o = (ENUM_LoadGroupType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // The hash is the enum's int, so it agrees with Equals, which compares t only.
                int hash = (int)t;
                return hash;
            }

            public ENUM_LoadGroupType Clone()
            {
                return new ENUM_LoadGroupType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
