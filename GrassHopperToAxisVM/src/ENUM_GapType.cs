/*
 * Wraps a gap-type struct in a Grasshopper goo for passing and casting between components. Every
 * constructor runs the parameterless one, which sets the default and fills the static name lookup
 * from EGapType on first use. CastFrom tries an integer first and the upper-cased name lookup
 * second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_GapType : GH_Goo<Structs.ENUM_GapType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_GapType() : base()
        {
            Value = Structs.ENUM_GapType.Default;

            // Static, so the fill happens once for this class and all instances share it; an empty
            // fill result would mean refilling on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EGapType));
        }


        public ENUM_GapType(ENUM_GapType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_GapType(EGapType t) : this()
        {
            Value = new Structs.ENUM_GapType(t);
        }

        public ENUM_GapType(int t) : this()
        {
            Value = new Structs.ENUM_GapType(t);
        }


        /// <summary>
        /// The copy constructor clones Value, so the duplicate does not hold the same Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_GapType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxGapType";

        public override string TypeDescription => "Gap element is active in tension or in compression.";



        public override bool Equals(object obj)
        {
            // Exact type match only, so derived instances are never equal.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_GapType other = (ENUM_GapType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Uses the hash of Value, the same thing Equals compares.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Integers win over names: text "0" converts here and skips the lookup.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_GapType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // E.g. input "abc" is looked up as "ABC".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_GapType((EGapType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Value is unchanged after a failed cast.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
