/*
 * Grasshopper goo wrapping a spring parameter type so it can pass between components. A static
 * name-to-enum lookup is filled from ESpringParType by the first instance constructed. Every
 * constructor chains through the parameterless one, so the lookup exists before any cast. CastFrom
 * tries an integer first, then an upper-cased name from that lookup. Equality and hashing both
 * follow the wrapped Value.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class ENUM_SpringParType : Grasshopper.Kernel.Types.GH_Goo<Structs.ENUM_SpringParType>
    {
        /// <summary>
        /// Static, so one dictionary is shared by all instances. An empty dictionary means it has
        /// not been filled yet.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get; private set; } = new Dictionary<string, Enum>();

        public ENUM_SpringParType() : base()
        {
            this.Value = Structs.ENUM_SpringParType.Default;
            // The dictionary is filled only when empty, so later constructions reuse the first
            // result.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESpringParType));
        }
        /// <summary>
        /// Chaining to this() sets the default and fills the lookup first; the cloned value then
        /// replaces the default.
        /// </summary>
        public ENUM_SpringParType(ENUM_SpringParType z) : this() { this.Value = z.Value.Clone(); }
        public ENUM_SpringParType(ESpringParType t) : this()
        {
            this.Value = new Structs.ENUM_SpringParType(t);
        }

        public ENUM_SpringParType(int t) : this()
        {
            this.Value = new Structs.ENUM_SpringParType(t);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new GrassHopperToAxisVM.ENUM_SpringParType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSpringType";

        public override string TypeDescription => "Spring type";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SpringParType other = (ENUM_SpringParType)obj;

                return
                    this.Value.Equals(other.Value);
            }
        }

        public override int GetHashCode()
        {
            // Hashing the wrapped value keeps equal wrappers, as judged by Equals, in the same
            // hash bucket.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int num;

            // Integers are tried before names, with no range check here. For example, input 3
            // yields new Structs.ENUM_SpringParType(3).
            if (GH_Convert.ToInt32(source, out num, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_SpringParType(num);
                return true;
            }

            string text;
            if (GH_Convert.ToString(source, out text, GH_Conversion.Both))
            {
                // The input is upper-cased before lookup, so only keys stored in upper case can
                // match. An unknown name leaves Value unchanged and returns false.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_SpringParType((ESpringParType)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString() => this.Value.ToString();
    }
}
