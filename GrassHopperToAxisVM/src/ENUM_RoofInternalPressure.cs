/*
 * Lets a Structs.ENUM_RoofInternalPressure travel through Grasshopper as goo with copying,
 * equality, text output and casting from integers or AxisVM.ERoofInternalPressure names. The
 * parameterless constructor, which every other constructor calls first, sets the default and fills
 * the static name table that all instances share. CastFrom prefers integer conversion and falls
 * back to a name lookup in that table.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_RoofInternalPressure : GH_Goo<Structs.ENUM_RoofInternalPressure>
    {
        public ENUM_RoofInternalPressure() : base()
        {
            Value = Structs.ENUM_RoofInternalPressure.Default;
            // The table is filled once, by the first instance constructed, and reused afterwards
            // while it is non-empty.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ERoofInternalPressure));
        }
        public ENUM_RoofInternalPressure(ENUM_RoofInternalPressure z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_RoofInternalPressure(AxisVM.ERoofInternalPressure t) : this()
        {
            Value = new Structs.ENUM_RoofInternalPressure(t);
        }
        /// <summary>
        /// t is forwarded unchecked to the wrapped type's constructor.
        /// </summary>
        public ENUM_RoofInternalPressure(int t) : this()
        {
            Value = new Structs.ENUM_RoofInternalPressure(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_RoofInternalPressure(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxRoofInternalPressure"; }
        }
        public override string TypeDescription
        {
            get { return "Internal pressure type (for roofs under wind load)."; }
        }
        public override bool Equals(object obj)
        {
            // Equality requires an identical runtime type and equal wrapped values; null is never
            // equal.
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_RoofInternalPressure a = (ENUM_RoofInternalPressure)obj;
            return Value.Equals(a.Value);
        }
        public override int GetHashCode()
        {
            // Hashing the wrapped value matches the equality rule above.
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source is null) return false;
            int index;
            // A number, or text parsed as one such as "0", is used directly as an index and skips
            // the name table.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_RoofInternalPressure(index);
                return true;
            }
            // Names are compared after ToUpper, so "xyz" looks up "XYZ"; when no key matches, the
            // method returns false and Value is left as it was.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_RoofInternalPressure((AxisVM.ERoofInternalPressure)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
