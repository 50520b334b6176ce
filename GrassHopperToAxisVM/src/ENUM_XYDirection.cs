/*
 * Wraps two AxisVM enums, the spring parameter type and the XY direction, each in a class with
 * equality on its field t, a hash equal to its int, cloning and text output.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_SpringParType
        {
            public ESpringParType t;

            /// <summary>
            /// With no argument this stores 1, while Default below is built from 0, so new
            /// ENUM_SpringParType() and Default hold different values.
            /// </summary>
            public ENUM_SpringParType(int t = 1) 
            { this.t = (ESpringParType)t; }
            public ENUM_SpringParType(ESpringParType t) { this.t = t; }

            public static ENUM_SpringParType Default { get; } = new ENUM_SpringParType(0);

            public override bool Equals(System.Object obj)
            {
                // Null or any other runtime type gives false before the cast, so the cast below
                // cannot throw.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_SpringParType o = (ENUM_SpringParType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_SpringParType Clone()
            {
                return new ENUM_SpringParType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        public partial class ENUM_XYDirection
        {
            public EXYDirection t;

            /// <summary>
            /// XYD_X is both the parameterless value and Default, unlike in ENUM_SpringParType
            /// above.
            /// </summary>
            public ENUM_XYDirection(int t = (int)EXYDirection.XYD_X) { this.t = (EXYDirection)t; }
            public ENUM_XYDirection(EXYDirection t) { this.t = t; }

            public static ENUM_XYDirection Default { get; } = new ENUM_XYDirection(EXYDirection.XYD_X);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_XYDirection o = (ENUM_XYDirection)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Hash and Equals both rest on t, so directions that Equals matches hash alike.
                int hash = (int)t;
                return hash;
            }

            public ENUM_XYDirection Clone()
            {
                // A separate wrapper is returned, so writing to the copy's t leaves this one,
                // Default included, unchanged.
                return new ENUM_XYDirection(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
