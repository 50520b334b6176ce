/*
 * Wraps the AxisVM beam end release type as Grasshopper data, so components can pass it on,
 * duplicate it, compare it and convert to it. Each instance starts at the struct's Default value,
 * and the copy, enum and integer constructors then replace it. CastFrom accepts an integer or a
 * name. Names are resolved through a static table that is built from AxisVM.EReleaseType on the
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
    public class ENUM_ReleaseType : GH_Goo<Structs.ENUM_ReleaseType>
    {
        /// <summary>
        /// Shared name-to-enum table read by CastFrom; it stays empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// All other constructors chain here, so the table exists before any CastFrom call. The
        /// fill runs again only while the table is empty.
        /// </summary>
        public ENUM_ReleaseType()
        {
            this.Value = Structs.ENUM_ReleaseType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EReleaseType));
        }
        /// <summary>
        /// Duplicate relies on this constructor, which replaces the default with a Clone of the
        /// source's value.
        /// </summary>
        public ENUM_ReleaseType(ENUM_ReleaseType z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_ReleaseType(AxisVM.EReleaseType t) : this()
        { Value = new Structs.ENUM_ReleaseType(t); }
        public ENUM_ReleaseType(int t) : this()
        { Value = new Structs.ENUM_ReleaseType(t); }

        public override IGH_Goo Duplicate() => new ENUM_ReleaseType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxReleaseType";
        public override string TypeDescription => "Type of beam end release.";
        /// <summary>
        /// Returns true only for an object of the same exact runtime type whose wrapped value is
        /// equal; null or a derived type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_ReleaseType m = (ENUM_ReleaseType)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Uses the wrapped value's hash so that hashing agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Each failing path returns false without changing Value.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer route is checked first and wins whenever the source converts to an
            // integer.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_ReleaseType(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The input is upper-cased before lookup; for example, "abc" is searched as "ABC".
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The stored System.Enum is cast back to AxisVM.EReleaseType before wrapping.
                    Value = new Structs.ENUM_ReleaseType((AxisVM.EReleaseType)DictionaryForCasting[s.ToUpper()]);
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
