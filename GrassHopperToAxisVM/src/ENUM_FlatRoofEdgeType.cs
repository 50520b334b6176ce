/*
 * Carries a Structs.ENUM_FlatRoofEdgeType through Grasshopper as goo, including duplication,
 * equality and casting from integers or AxisVM.EFlatRoofEdgeType names. All constructors route
 * through the parameterless one, which sets the default and builds the shared static name table on
 * first use. CastFrom consults that table only after integer conversion fails.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_FlatRoofEdgeType : GH_Goo<Structs.ENUM_FlatRoofEdgeType>
    {
        public ENUM_FlatRoofEdgeType() : base()
        {
            Value = Structs.ENUM_FlatRoofEdgeType.Default;
            // The shared dictionary is built only while it is empty, so every later instance
            // reuses the first one's table.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.EFlatRoofEdgeType));
        }
        public ENUM_FlatRoofEdgeType(ENUM_FlatRoofEdgeType z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_FlatRoofEdgeType(AxisVM.EFlatRoofEdgeType t) : this()
        {
            Value = new Structs.ENUM_FlatRoofEdgeType(t);
        }
        /// <summary>
        /// No range check is made here; t goes straight to the wrapped type's constructor.
        /// </summary>
        public ENUM_FlatRoofEdgeType(int t) : this()
        {
            Value = new Structs.ENUM_FlatRoofEdgeType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_FlatRoofEdgeType(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxFlatRoofEdgeType"; }
        }
        public override string TypeDescription
        {
            get { return "Edge type of flat roof."; }
        }
        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so an instance of a derived class never equals
            // an instance of this class even when the values agree.
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_FlatRoofEdgeType a = (ENUM_FlatRoofEdgeType)obj;
            return Value.Equals(a.Value);
        }
        public override int GetHashCode()
        {
            // Delegating to Value keeps the hash consistent with Equals: equal values give equal
            // hashes.
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source is null) return false;
            int index;
            // Integers, and text that converts to an integer, win here. For example 1 or "1"
            // builds the value from index 1 before any name lookup.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_FlatRoofEdgeType(index);
                return true;
            }
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_FlatRoofEdgeType((AxisVM.EFlatRoofEdgeType)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            // Reached when the input is neither a number nor an upper-cased key of the table;
            // Value keeps its previous state.
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
