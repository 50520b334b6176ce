/*
 * Grasshopper goo wrapping an x or y axis direction so it can pass between components.
 * Constructors set the default value and then, where given, replace it with an enum, an integer or
 * a clone of another wrapper's value. Unlike the name-aware casts elsewhere, CastFrom here accepts
 * only input that converts to Int32.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class ENUM_XYDirection : Grasshopper.Kernel.Types.GH_Goo<Structs.ENUM_XYDirection>
    {
        public static Dictionary<string, Enum> DictionaryForCasting { get; private set; } = new Dictionary<string, Enum>();

        public ENUM_XYDirection() : base()
        {
            this.Value = Structs.ENUM_XYDirection.Default;
        }
        /// <summary>
        /// Chaining to this() sets the default first; the cloned value then replaces it.
        /// </summary>
        public ENUM_XYDirection(ENUM_XYDirection z) : this() { this.Value = z.Value.Clone(); }
        public ENUM_XYDirection(EXYDirection t) : this()
        {
            this.Value = new Structs.ENUM_XYDirection(t);
        }

        public ENUM_XYDirection(int t) : this()
        {
            this.Value = new Structs.ENUM_XYDirection(t);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new GrassHopperToAxisVM.ENUM_XYDirection(this);

        public override bool IsValid => true;

        public override string TypeName => "AxXY_Dir";

        public override string TypeDescription => "Axis direction (x or y)";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_XYDirection other = (ENUM_XYDirection)obj;

                return
                    this.Value.Equals(other.Value);
            }
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapped value, matching Equals, which compares Value.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int num;

            // Any input convertible to Int32 becomes the enum number with no range check here; for
            // example, 0 yields new Structs.ENUM_XYDirection(0). Text that does not convert fails
            // the cast.
            if (GH_Convert.ToInt32(source, out num, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_XYDirection(num);
                return true;
            }
            // Input that cannot be read as an integer leaves Value unchanged.
            return false;
        }
        public override string ToString() => this.Value.ToString();
    }
}
