/*
 * Wraps the AxisVM load distribution setting as Grasshopper data, so it can flow between
 * components and be duplicated, compared and converted. Each instance starts at the struct's
 * Default value, and the other constructors then overwrite it from a copy, an
 * AxisVM.ELoadDistributionType or a raw integer. CastFrom converts incoming data by trying an
 * integer first and then a name. The name is looked up in a static dictionary that is built from
 * the AxisVM enum on the first construction and shared by every instance.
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
    public class ENUM_LoadDistributionType : GH_Goo<Structs.ENUM_LoadDistributionType>
    {
        /// <summary>
        /// Shared name-to-enum table used by CastFrom; it stays empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// Every other constructor chains here, so the table is filled before any instance can call
        /// CastFrom. The Count check runs the fill only while the table is still empty.
        /// </summary>
        public ENUM_LoadDistributionType()
        {
            this.Value = Structs.ENUM_LoadDistributionType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadDistributionType));
        }
        /// <summary>
        /// Duplicate uses this constructor: it starts from the default and then takes a Clone of
        /// the source's value.
        /// </summary>
        public ENUM_LoadDistributionType(ENUM_LoadDistributionType z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_LoadDistributionType(AxisVM.ELoadDistributionType t) : this()
        { Value = new Structs.ENUM_LoadDistributionType(t); }
        public ENUM_LoadDistributionType(int t) : this()
        { Value = new Structs.ENUM_LoadDistributionType(t); }

        public override IGH_Goo Duplicate() => new ENUM_LoadDistributionType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxLoadDistrType";
        public override string TypeDescription => "Mesh-independent surface load behaviour (constant / linear distribution).";
        /// <summary>
        /// Returns true only for an object of exactly this runtime type whose wrapped value is
        /// equal; null or an instance of a derived type compares false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_LoadDistributionType m = (ENUM_LoadDistributionType)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value, consistent with Equals, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Returns false and leaves Value unchanged in three cases: null, text not found in the
        /// table, and input that converts to neither an integer nor a string.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer route is tried first, so any source that converts to an integer never
            // reaches the name lookup. The integer goes to the struct constructor unchecked here.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LoadDistributionType(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The text is upper-cased before lookup, so it matches only keys stored in upper
                // case; for example, input "abc" is looked up as "ABC".
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The table stores System.Enum values, so the entry is cast back to
                    // AxisVM.ELoadDistributionType before wrapping.
                    Value = new Structs.ENUM_LoadDistributionType((AxisVM.ELoadDistributionType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }
            return false;


        }
        /// <summary>
        /// The text Grasshopper shows for this data comes from the wrapped value's own ToString.
        /// </summary>
        public override string ToString() => this.Value.ToString();
    }
}
