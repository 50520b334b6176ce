using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_LineType
        {
            public ELineType t;

            /// <summary>
            /// With no argument this stores LT_TRUSS, while Default below holds LT_SIMPLELINE, so
            /// new ENUM_LineType() and Default differ.
            /// </summary>
            public ENUM_LineType(int t = (int)ELineType.LT_TRUSS)
            { this.t = (ELineType)t; }
            public ENUM_LineType(ELineType t) { this.t = t; }

            /// <summary>
            /// A shared instance is returned, so it should be cloned before any change.
            /// </summary>
            public static ENUM_LineType Default { get; } = new ENUM_LineType(ELineType.LT_SIMPLELINE);

            /// <summary>
            /// Line type of a shell edge (eLTShellEdge of the older senders, which stands for the
            /// cable there), which results treat as a surface, not a section.
            /// </summary>
            public static ENUM_LineType Surface { get; } = new ENUM_LineType(ELineType.LT_CABLE);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                // The cast is safe because the runtime types are already known to match.
                ENUM_LineType o = (ENUM_LineType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_LineType Clone()
            {
                return new ENUM_LineType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
