/*
 * Wraps the AxisVM load group type as Grasshopper data, so components can pass it on, duplicate
 * it, compare it and convert to it. Each instance starts at the struct's Default value, and the
 * copy, enum and integer constructors then replace that value. CastFrom first tries to read an
 * integer and then tries a name, using a static table built from AxisVM.ELoadGroupType on the
 * first construction and shared by all instances.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_LoadGroupType : GH_Goo<Structs.ENUM_LoadGroupType>
    {
        /// <summary>
        /// Shared name-to-enum table read by CastFrom; it is empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// All other constructors chain here, so the table exists before any instance runs
        /// CastFrom. The fill repeats only while the table is empty.
        /// </summary>
        public ENUM_LoadGroupType()
        {
            this.Value = Structs.ENUM_LoadGroupType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadGroupType));
        }
        /// <summary>
        /// Duplicate relies on this constructor, which replaces the default with a Clone of the
        /// source's value.
        /// </summary>
        public ENUM_LoadGroupType(ENUM_LoadGroupType z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_LoadGroupType(AxisVM.ELoadGroupType t) : this()
        { Value = new Structs.ENUM_LoadGroupType(t); }
        public ENUM_LoadGroupType(int t) : this()
        { Value = new Structs.ENUM_LoadGroupType(t); }

        public override IGH_Goo Duplicate() => new ENUM_LoadGroupType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxLoadGroupType";
        public override string TypeDescription => "Load group types.";
        /// <summary>
        /// Returns true only for an object of the exact same runtime type with an equal wrapped
        /// value; null or a derived type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_LoadGroupType m = (ENUM_LoadGroupType)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Uses the wrapped value's hash, so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Any failure path returns false and leaves the current Value in place.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer route wins whenever the source converts to an integer, so such input
            // never reaches the name lookup.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LoadGroupType(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // Input is upper-cased first; for example, "abc" becomes "ABC", so only upper-case
                // keys can match.
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The stored System.Enum is cast back to AxisVM.ELoadGroupType before
                    // wrapping.
                    Value = new Structs.ENUM_LoadGroupType((AxisVM.ELoadGroupType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }
            return false;


        }
        /// <summary>
        /// Display text comes from the wrapped value's ToString.
        /// </summary>
        public override string ToString() => this.Value.ToString();
    }
}
