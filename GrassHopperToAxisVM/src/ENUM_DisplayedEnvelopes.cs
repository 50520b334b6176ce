/*
 * Wraps a Structs.ENUM_DisplayedEnvelopes value as Grasshopper goo so the choice of displayed
 * envelopes can be copied, compared and cast from integers or names. All instances share one
 * static name dictionary, filled from EDisplayedEnvelopes by the parameterless constructor when it
 * finds it empty. Every other constructor chains to that constructor, so the dictionary is ready
 * before CastFrom runs. An integer conversion has priority, and text is matched after
 * upper-casing.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayedEnvelopes : GH_Goo<Structs.ENUM_DisplayedEnvelopes>
    {
        #region static properties
        /// <summary>
        /// Class-wide mapping from names to EDisplayedEnvelopes members, read by CastFrom.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_DisplayedEnvelopes()
        {
            Value = Structs.ENUM_DisplayedEnvelopes.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDisplayedEnvelopes));
        }
        public ENUM_DisplayedEnvelopes(ENUM_DisplayedEnvelopes z) : this()
        {
            // Clones the wrapped value so that the duplicate and the original are independent.
            Value = z.Value.Clone();
        }
        public ENUM_DisplayedEnvelopes(EDisplayedEnvelopes t) : this()
        {
            Value = new Structs.ENUM_DisplayedEnvelopes(t);
        }
        public ENUM_DisplayedEnvelopes(int t) : this()
        {
            Value = new Structs.ENUM_DisplayedEnvelopes(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_DisplayedEnvelopes(this);

        public override bool IsValid => true;
        public override string TypeName => "AxDisplayedEnvelope";
        public override string TypeDescription => "Displayed envelopes.";

        public override bool Equals(object obj)
        {
            // Instances of different runtime types never compare equal, even when their values
            // match.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_DisplayedEnvelopes)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Tries an integer first and then an upper-cased name; null and unmatched text return
        /// false and leave Value as it was.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DisplayedEnvelopes(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // The lookup succeeds only if the dictionary keys are stored in upper case,
                // because the input is upper-cased.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_DisplayedEnvelopes((EDisplayedEnvelopes)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }


        public override string ToString() => Value.ToString();


        #region fields
        static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        #endregion
    }
}
