/*
 * Wraps the AxisVM surface and domain load distribution type as Grasshopper data, so components
 * can pass it on, duplicate it, compare it and convert to it. Each instance starts at the struct's
 * Default value, and the copy, enum and integer constructors then overwrite it. CastFrom converts
 * incoming data by trying an integer first and then a name. Names are looked up in a static
 * dictionary that is built from AxisVM.ESurfaceDomainDistributionType on the first construction
 * and shared by every instance.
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
    public class ENUM_SurfaceDomainDistributionType : GH_Goo<Structs.ENUM_SurfaceDomainDistributionType>
    {
        /// <summary>
        /// Shared name-to-enum table used by CastFrom; it is empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// Every other constructor chains here, so the table is filled before any instance can call
        /// CastFrom. The Count check runs the fill only while the table is empty.
        /// </summary>
        public ENUM_SurfaceDomainDistributionType()
        {
            this.Value = Structs.ENUM_SurfaceDomainDistributionType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESurfaceDomainDistributionType));
        }
        /// <summary>
        /// Duplicate uses this constructor, which starts from the default and then takes a Clone of
        /// the source's value.
        /// </summary>
        public ENUM_SurfaceDomainDistributionType(ENUM_SurfaceDomainDistributionType z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_SurfaceDomainDistributionType(AxisVM.ESurfaceDomainDistributionType t) : this()
        { Value = new Structs.ENUM_SurfaceDomainDistributionType(t); }
        public ENUM_SurfaceDomainDistributionType(int t) : this()
        { Value = new Structs.ENUM_SurfaceDomainDistributionType(t); }

        public override IGH_Goo Duplicate() => new ENUM_SurfaceDomainDistributionType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxSurfaceDomainDistrType";
        public override string TypeDescription => "Surface/domain load distributon type (surface / projected).";
        /// <summary>
        /// Returns true only for an object of exactly this runtime type whose wrapped value is
        /// equal; null or an instance of a derived type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SurfaceDomainDistributionType m = (ENUM_SurfaceDomainDistributionType)obj;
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
                Value = new Structs.ENUM_SurfaceDomainDistributionType(i);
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
                    // AxisVM.ESurfaceDomainDistributionType before wrapping.
                    Value = new Structs.ENUM_SurfaceDomainDistributionType((AxisVM.ESurfaceDomainDistributionType)DictionaryForCasting[s.ToUpper()]);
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
