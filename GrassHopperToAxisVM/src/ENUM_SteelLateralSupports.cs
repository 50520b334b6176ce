/*
 * Wraps an AxisVM steel lateral support type, stored in a struct, so it can travel as Grasshopper
 * data. Each constructor chains to the parameterless one. That constructor sets the default value
 * and fills the static name-to-enum dictionary when it is empty. CastFrom uses an integer
 * conversion first and falls back to a name lookup in the dictionary. Duplicate, Equals and
 * GetHashCode rely on the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelLateralSupports : GH_Goo<Structs.ENUM_SteelLateralSupports>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The dictionary belongs to the class, not to an instance. It is set only privately,
        /// during construction.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelLateralSupports()
        {
            Value = Structs.ENUM_SteelLateralSupports.Default;

            // The dictionary is refilled only while it is empty, so it normally fills on the first
            // construction and is reused afterward.
            if (ENUM_SteelLateralSupports.DictionaryForCasting.Count == 0)
                ENUM_SteelLateralSupports.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelLateralSupports));
        }

        /// <summary>
        /// Overwrites the default from this() with a clone of z's value. A null z throws when
        /// z.Value is read.
        /// </summary>
        public ENUM_SteelLateralSupports(ENUM_SteelLateralSupports z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelLateralSupports(AxisVM.ESteelLateralSupports t) : this()
        {
            Value = new Structs.ENUM_SteelLateralSupports(t);
        }

        public ENUM_SteelLateralSupports(int t) : this()
        {
            Value = new Structs.ENUM_SteelLateralSupports(t);
        }

        /// <summary>
        /// The copy goes through the copy constructor, so it carries a cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelLateralSupports(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSteelLateralSupport";
        public override string TypeDescription => "Steel lateral support type.";

        public override bool Equals(object obj)
        {
            // Rejects null and any different runtime type, including subclasses.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelLateralSupports other = (ENUM_SteelLateralSupports)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes only the wrapped value, as Equals compares only that.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // Integer conversion comes first. Under GH_Conversion.Both, numeric text such as "3"
            // is converted here and never looked up by name. The number is not checked against the
            // enum in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelLateralSupports(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // Uppercasing the input makes the lookup insensitive to letter case.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelLateralSupports((ESteelLateralSupports)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // If neither conversion succeeds, the method returns false and Value is unchanged.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
