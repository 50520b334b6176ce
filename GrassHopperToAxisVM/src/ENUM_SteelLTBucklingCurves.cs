/*
 * Wraps a Structs.ENUM_SteelLTBucklingCurves value as Grasshopper goo that supports copying,
 * equality and casting from integers or AxisVM.ESteelLTBucklingCurves names. All constructors
 * start with the parameterless one, which assigns the default and builds the class-wide name table
 * on first use. CastFrom tries an integer index before looking a name up in that table.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelLTBucklingCurves : GH_Goo<Structs.ENUM_SteelLTBucklingCurves>
    {
        public ENUM_SteelLTBucklingCurves() : base()
        {
            Value = Structs.ENUM_SteelLTBucklingCurves.Default;
            // Static and shared, the dictionary is filled only while empty, normally during the
            // first construction.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ESteelLTBucklingCurves));
        }
        public ENUM_SteelLTBucklingCurves(ENUM_SteelLTBucklingCurves z) : this()
        {
            // Replaces the default from this() with a Clone of the source's value; Duplicate goes
            // through here.
            Value = z.Value.Clone();
        }

        public ENUM_SteelLTBucklingCurves(AxisVM.ESteelLTBucklingCurves t) : this()
        {
            Value = new Structs.ENUM_SteelLTBucklingCurves(t);
        }
        public ENUM_SteelLTBucklingCurves(int t) : this()
        {
            Value = new Structs.ENUM_SteelLTBucklingCurves(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_SteelLTBucklingCurves(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxSteelLTBucklingCurves"; }
        }
        public override string TypeDescription
        {
            get { return "Steel lateral torsional buckling curves."; }
        }
        public override bool Equals(object obj)
        {
            // Objects of a different runtime type, or null, are rejected before the cast, so the
            // cast is always valid.
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_SteelLTBucklingCurves a = (ENUM_SteelLTBucklingCurves)obj;
            return Value.Equals(a.Value);
        }
        public override int GetHashCode()
        {
            // Delegates to Value so that equal goo instances hash alike.
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source is null) return false;
            int index;
            // An input of 4 or "4" becomes index 4 here; numeric text never reaches the name
            // lookup.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelLTBucklingCurves(index);
                return true;
            }
            // The name is upper-cased before matching, so "abc" searches for "ABC". An unmatched
            // name returns false and keeps the current Value.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelLTBucklingCurves((AxisVM.ESteelLTBucklingCurves)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
