/*
 * Wraps a Structs.ENUM_TimberType value as Grasshopper goo so that timber types can be duplicated,
 * compared and cast from user input. The parameterless constructor sets the default value and
 * fills the shared static dictionary from ETimberType while it is still empty. The other
 * constructors chain to it and then overwrite the value. CastFrom converts integers directly, and
 * otherwise looks up the upper-cased text.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_TimberType : GH_Goo<Structs.ENUM_TimberType>
    {
        #region static properties
        /// <summary>
        /// One dictionary for all instances, mapping names to ETimberType members.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_TimberType()
        {
            Value = Structs.ENUM_TimberType.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ETimberType));
        }
        public ENUM_TimberType(ENUM_TimberType z) : this()
        {
            // Clones, so that changing the copy's value cannot affect the original.
            Value = z.Value.Clone();
        }
        public ENUM_TimberType(ETimberType t) : this()
        {
            Value = new Structs.ENUM_TimberType(t);
        }
        public ENUM_TimberType(int t) : this()
        {
            Value = new Structs.ENUM_TimberType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_TimberType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxTimberType";
        public override string TypeDescription => "Type of timber (hard wood, soft wood, GLULAM, LVL, CLT...).";

        public override bool Equals(object obj)
        {
            // Equal only for the same runtime type with an equal wrapped value, which keeps it
            // consistent with GetHashCode.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_TimberType)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns false for null or for unmatched text without touching Value. Any source that
        /// converts to an integer is accepted before names are considered.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_TimberType(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // Upper-casing the input means only upper-case keys can match.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_TimberType((ETimberType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }


        public override string ToString() => Value.ToString();


        #region fields
        static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        #endregion
    }
}
