/*
 * Represents a Structs.ENUM_RoofFrictionEffect as Grasshopper goo so the value can be duplicated,
 * compared, printed and cast from integers or AxisVM.ERoofFrictionEffect names. Each constructor
 * first runs the parameterless one, which assigns the default and fills the class-wide name table
 * when it is still empty. CastFrom tries an integer index first and then that table.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_RoofFrictionEffect : GH_Goo<Structs.ENUM_RoofFrictionEffect>
    {
        public ENUM_RoofFrictionEffect() : base()
        {
            Value = Structs.ENUM_RoofFrictionEffect.Default;
            // The dictionary is static, so the Count check avoids rebuilding it for every instance
            // after the first.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ERoofFrictionEffect));
        }
        public ENUM_RoofFrictionEffect(ENUM_RoofFrictionEffect z) : this()
        {
            // Overwrites the default from this() with a Clone of the source's value; Duplicate
            // uses this path.
            Value = z.Value.Clone();
        }

        public ENUM_RoofFrictionEffect(AxisVM.ERoofFrictionEffect t) : this()
        {
            Value = new Structs.ENUM_RoofFrictionEffect(t);
        }
        public ENUM_RoofFrictionEffect(int t) : this()
        {
            Value = new Structs.ENUM_RoofFrictionEffect(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_RoofFrictionEffect(this);
        public override bool IsValid
        {
            // Always true, so any wrapped value, including the default, counts as valid.
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxRoofFrictionEffect"; }
        }
        public override string TypeDescription
        {
            get { return "Friction effect type (on roofs under wind load)."; }
        }
        public override bool Equals(object obj)
        {
            // The GetType comparison rejects null, other goo types and subclasses before the cast,
            // so the cast cannot fail.
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_RoofFrictionEffect a = (ENUM_RoofFrictionEffect)obj;
            return Value.Equals(a.Value);
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source is null) return false;
            int index;
            // Text such as "3" converts to an integer under GH_Conversion.Both, so it is treated
            // as index 3 rather than as a name.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_RoofFrictionEffect(index);
                return true;
            }
            // The text is upper-cased before the lookup; a mixed-case name matches only if its
            // upper-case form is a key. A miss returns false without touching Value.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_RoofFrictionEffect((AxisVM.ERoofFrictionEffect)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
