/*
 * Wraps an AxisVM ESpringDirection value with equality on t, an int hash, cloning and text output;
 * ESD_Screen is the default of the constructor and of Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_SpringDirection
        {
            public ESpringDirection t;

            /// <summary>
            /// Numbers outside ESpringDirection's members pass through the cast and are stored as
            /// given.
            /// </summary>
            public ENUM_SpringDirection(int t = (int)ESpringDirection.ESD_Screen) 
            { this.t = (ESpringDirection)t; }
            public ENUM_SpringDirection(ESpringDirection t) { this.t = t; }

            public static ENUM_SpringDirection Default { get; } = new ENUM_SpringDirection(ESpringDirection.ESD_Screen);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_SpringDirection o = (ENUM_SpringDirection)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_SpringDirection Clone()
            {
                // A fresh wrapper is built, so writing to the copy's t leaves this one, Default
                // included, unchanged.
                return new ENUM_SpringDirection(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
