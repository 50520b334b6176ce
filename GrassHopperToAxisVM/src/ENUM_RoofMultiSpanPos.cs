/*
 * Holds a Structs.ENUM_RoofMultiSpanPos as Grasshopper goo, supporting duplication, comparison and
 * casting from integers or AxisVM.ERoofMultiSpanPos names. Constructors chain to the parameterless
 * one, which installs the default value and lazily fills the static name table. CastFrom checks
 * for an integer first and uses the table only when that fails.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_RoofMultiSpanPos : GH_Goo<Structs.ENUM_RoofMultiSpanPos>
    {
        public ENUM_RoofMultiSpanPos() : base()
        {
            Value = Structs.ENUM_RoofMultiSpanPos.Default;
            // Because the dictionary is static, this runs only while it is empty, normally just
            // for the first instance.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ERoofMultiSpanPos));
        }
        public ENUM_RoofMultiSpanPos(ENUM_RoofMultiSpanPos z) : this()
        {
            // The source's value is Cloned over the default that this() set; Duplicate relies on
            // this.
            Value = z.Value.Clone();
        }

        public ENUM_RoofMultiSpanPos(AxisVM.ERoofMultiSpanPos t) : this()
        {
            Value = new Structs.ENUM_RoofMultiSpanPos(t);
        }
        public ENUM_RoofMultiSpanPos(int t) : this()
        {
            Value = new Structs.ENUM_RoofMultiSpanPos(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_RoofMultiSpanPos(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxRoofMultispanPos"; }
        }
        public override string TypeDescription
        {
            get { return "Location of the roof in the sequence (for wind load)."; }
        }
        public override bool Equals(object obj)
        {
            // Only exact type matches are compared, so null and subclasses return false before the
            // cast.
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_RoofMultiSpanPos a = (ENUM_RoofMultiSpanPos)obj;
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
            // An input of 2 or "2" is read here as index 2 and never as a name.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_RoofMultiSpanPos(index);
                return true;
            }
            // An upper-case key must exist; "name" and "NAME" both look up "NAME". On a miss the
            // method returns false and leaves Value untouched.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_RoofMultiSpanPos((AxisVM.ERoofMultiSpanPos)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        /// <summary>
        /// The getter is public, but only this class can replace the table.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
