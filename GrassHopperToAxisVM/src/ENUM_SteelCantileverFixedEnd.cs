/*
 * Holds an AxisVM steel cantilever fixed-end setting as Grasshopper data by wrapping it in a
 * struct. All constructors go through the parameterless one. That constructor applies the struct's
 * default and fills a static dictionary mapping names to enum values whenever the dictionary is
 * empty. CastFrom turns integers directly into values and looks up text in that dictionary.
 * Duplicate, Equals and GetHashCode act on the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelCantileverFixedEnd : GH_Goo<Structs.ENUM_SteelCantileverFixedEnd>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The single dictionary is shared by every instance of this class. It is replaced only
        /// from the parameterless constructor.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelCantileverFixedEnd()
        {
            Value = Structs.ENUM_SteelCantileverFixedEnd.Default;

            // The fill happens on the first construction. If it ever yields an empty dictionary,
            // it is attempted again on each later construction.
            if (ENUM_SteelCantileverFixedEnd.DictionaryForCasting.Count == 0)
                ENUM_SteelCantileverFixedEnd.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelCantileverFixedEnd));
        }

        /// <summary>
        /// The default set by this() is replaced with a clone of z's value. A null z throws when
        /// z.Value is read.
        /// </summary>
        public ENUM_SteelCantileverFixedEnd(ENUM_SteelCantileverFixedEnd z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelCantileverFixedEnd(AxisVM.ESteelCantileverFixedEnd t) : this()
        {
            Value = new Structs.ENUM_SteelCantileverFixedEnd(t);
        }

        public ENUM_SteelCantileverFixedEnd(int t) : this()
        {
            Value = new Structs.ENUM_SteelCantileverFixedEnd(t);
        }

        /// <summary>
        /// Grasshopper receives a copy built by the copy constructor, with a cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelCantileverFixedEnd(this);
        public override bool IsValid => true;
        public override string TypeName => "AxCantileverFixedEnd";
        public override string TypeDescription => "Cantilever fixed end (SD).";

        public override bool Equals(object obj)
        {
            // Equality requires an identical runtime type, so a derived type never compares equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelCantileverFixedEnd other = (ENUM_SteelCantileverFixedEnd)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped value, which keeps hashing consistent with Equals.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // The integer path is tried first. With GH_Conversion.Both, a string of digits such as
            // "0" is converted here and skips the name lookup. No range check on the number is
            // made in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelCantileverFixedEnd(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // The text is uppercased before the lookup, so the input's letter case does not
                // affect the match.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelCantileverFixedEnd((ESteelCantileverFixedEnd)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Failing both paths returns false and leaves the previous Value in place.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
