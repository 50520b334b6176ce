/*
 * Wraps an AxisVM ESystem coordinate-system value, as used for the system of a load, with equality
 * on t, an int hash, cloning and text output; S_GLOBAL is the default of the constructor and of
 * Default.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_System
        {
            public ESystem t;

            /// <summary>
            /// The int cast accepts numbers outside ESystem's members without complaint.
            /// </summary>
            public ENUM_System(int t = (int)ESystem.S_GLOBAL) { this.t = (ESystem)t; }
            public ENUM_System(ESystem t) { this.t = t; }

            public static ENUM_System Default { get; } = new ENUM_System(ESystem.S_GLOBAL);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_System o = (ENUM_System)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_System Clone()
            {
                // AxLineConcentratedLoad.Clone calls this, so each copied load gets its own system
                // object.
                return new ENUM_System(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
