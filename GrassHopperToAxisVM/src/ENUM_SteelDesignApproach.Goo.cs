/*
 * Wraps the AxisVM design approach used for steel design as Grasshopper data, so components can
 * pass it on, duplicate it, compare it and convert to it. Each instance starts at the struct's
 * Default value, and the copy, enum and integer constructors then replace it. CastFrom tries an
 * integer first and then a name. Names are resolved through a static table that is built from
 * AxisVM.EDesignApproach on the first construction and shared by all instances.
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
    public class ENUM_SteelDesignApproach : GH_Goo<Structs.ENUM_SteelDesignApproach>
    {
        /// <summary>
        /// Shared name-to-enum table used by CastFrom; it stays empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// All other constructors chain here, so the table is ready before CastFrom can run. The
        /// fill happens again only while the table is empty.
        /// </summary>
        public ENUM_SteelDesignApproach()
        {
            this.Value = Structs.ENUM_SteelDesignApproach.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EDesignApproach));
        }
        /// <summary>
        /// Duplicate relies on this constructor, which swaps the default for a Clone of the
        /// source's value.
        /// </summary>
        public ENUM_SteelDesignApproach(ENUM_SteelDesignApproach z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_SteelDesignApproach(AxisVM.EDesignApproach t) : this()
        { Value = new Structs.ENUM_SteelDesignApproach(t); }
        public ENUM_SteelDesignApproach(int t) : this()
        { Value = new Structs.ENUM_SteelDesignApproach(t); }

        public override IGH_Goo Duplicate() => new ENUM_SteelDesignApproach(this);

        public override bool IsValid => true;
        public override string TypeName => "AxSteelDesignApproach";
        public override string TypeDescription => "Steel design approach.";
        /// <summary>
        /// Returns true only for an object of identical runtime type with an equal wrapped value;
        /// null or a derived type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SteelDesignApproach m = (ENUM_SteelDesignApproach)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Returns false without changing Value for null, for names missing from the table, and for
        /// input that converts to neither an integer nor a string.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer conversion has priority, so any source that converts to an integer never
            // reaches the name lookup.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelDesignApproach(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The input is upper-cased before lookup; for example, "abc" is looked up as
                // "ABC", so keys must be stored in upper case to match.
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The table's System.Enum entry is cast back to AxisVM.EDesignApproach before
                    // wrapping.
                    Value = new Structs.ENUM_SteelDesignApproach((AxisVM.EDesignApproach)DictionaryForCasting[s.ToUpper()]);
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
