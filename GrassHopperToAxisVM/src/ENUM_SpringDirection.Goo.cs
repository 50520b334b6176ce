/*
 * Wraps the AxisVM spring stiffness direction as Grasshopper data, so components can pass it on,
 * duplicate it, compare it and convert to it. Every instance starts at the struct's Default value,
 * and the copy, enum and integer constructors then overwrite it. CastFrom first tries an integer
 * and then a name. Names are looked up in a static table that is filled from
 * AxisVM.ESpringDirection on the first construction and shared by every instance.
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
    public class ENUM_SpringDirection : GH_Goo<Structs.ENUM_SpringDirection>
    {
        /// <summary>
        /// Shared name-to-enum table used by CastFrom; it is empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// Every other constructor chains here, so the table is filled before any instance can
        /// cast. The Count check limits the fill to times when the table is empty.
        /// </summary>
        public ENUM_SpringDirection()
        {
            this.Value = Structs.ENUM_SpringDirection.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESpringDirection));
        }
        /// <summary>
        /// Duplicate uses this constructor, which replaces the default with a Clone of the source's
        /// value.
        /// </summary>
        public ENUM_SpringDirection(ENUM_SpringDirection z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_SpringDirection(AxisVM.ESpringDirection t) : this()
        { Value = new Structs.ENUM_SpringDirection(t); }
        public ENUM_SpringDirection(int t) : this()
        { Value = new Structs.ENUM_SpringDirection(t); }

        public override IGH_Goo Duplicate() => new ENUM_SpringDirection(this);

        public override bool IsValid => true;
        public override string TypeName => "AxSpringType";
        public override string TypeDescription => "Type of spring stiffness components.";
        /// <summary>
        /// Returns true only for an object of exactly this runtime type whose wrapped value is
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
                ENUM_SpringDirection m = (ENUM_SpringDirection)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value, matching Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Returns false and keeps the current Value for null, for unknown names, and for input
        /// that converts to neither an integer nor a string.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The integer path comes first, so any source that converts to an integer never
            // reaches the name lookup. The integer is passed on unchecked here.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SpringDirection(i);
                return true;
            }
            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The text is upper-cased before lookup; for example, "abc" is checked as "ABC",
                // so only upper-case keys match.
                if(DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    // The table entry, held as System.Enum, is cast to AxisVM.ESpringDirection
                    // before wrapping.
                    Value = new Structs.ENUM_SpringDirection((AxisVM.ESpringDirection)DictionaryForCasting[s.ToUpper()]);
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
