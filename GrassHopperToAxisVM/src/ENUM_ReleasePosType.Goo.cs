/*
 * Wraps the AxisVM release position type as Grasshopper data, so components can pass it on,
 * duplicate it, compare it and convert to it. Every instance starts at the struct's Default value,
 * and the copy, enum and integer constructors then overwrite it. CastFrom tries an integer first
 * and then a name. Names are looked up in a static table that is filled from
 * AxisVM.EReleasePosType on the first construction and shared across instances.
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
    public class ENUM_ReleasePosType : GH_Goo<Structs.ENUM_ReleasePosType>
    {
        /// <summary>
        /// Shared name-to-enum table used by CastFrom; it is empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// Every other constructor chains here, so the table is ready before CastFrom can run on
        /// any instance. The fill repeats only while the table is empty.
        /// </summary>
        public ENUM_ReleasePosType()
        {
            this.Value = Structs.ENUM_ReleasePosType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EReleasePosType));
        }
        /// <summary>
        /// Duplicate uses this constructor, which replaces the default with a Clone of the source's
        /// value.
        /// </summary>
        public ENUM_ReleasePosType(ENUM_ReleasePosType z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_ReleasePosType(AxisVM.EReleasePosType t) : this()
        { Value = new Structs.ENUM_ReleasePosType(t); }
        public ENUM_ReleasePosType(int t) : this()
        { Value = new Structs.ENUM_ReleasePosType(t); }

        public override IGH_Goo Duplicate() => new ENUM_ReleasePosType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxReleasePositionType";
        public override string TypeDescription => "Position type of the release interface (auto / ratio / length).";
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
                ENUM_ReleasePosType m = (ENUM_ReleasePosType)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Returns false and leaves Value as it was for null, for unknown names, and for input that
        /// is neither integer-like nor string-like.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer conversion is tried first, so any source that converts to an integer
            // never reaches the name lookup.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_ReleasePosType(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The lookup key is the upper-cased input; for example, "abc" becomes "ABC", so
                // the table keys must be upper case to match.
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The table's System.Enum entry is cast back to AxisVM.EReleasePosType before
                    // wrapping.
                    Value = new Structs.ENUM_ReleasePosType((AxisVM.EReleasePosType)DictionaryForCasting[s.ToUpper()]);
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
