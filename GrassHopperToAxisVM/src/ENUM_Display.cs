/*
 * Holds a Structs.ENUM_Display model display mode as Grasshopper goo, so it can be duplicated,
 * compared and converted from integers or names. All instances share a static dictionary that the
 * parameterless constructor fills from EDisplay once, while it is still empty. The other
 * constructors call that constructor first and then replace the value. A name is matched after
 * upper-casing, and only after the integer conversion has failed.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_Display : GH_Goo<Structs.ENUM_Display>
    {
        #region static properties
        /// <summary>
        /// Static, so it is filled once and reused by all later instances and casts.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_Display()
        {
            Value = Structs.ENUM_Display.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDisplay));
        }
        public ENUM_Display(ENUM_Display z) : this()
        {
            // Clones the source value, so the copy and the original do not share a Value object.
            Value = z.Value.Clone();
        }
        public ENUM_Display(EDisplay t) : this()
        {
            Value = new Structs.ENUM_Display(t);
        }
        public ENUM_Display(int t) : this()
        {
            Value = new Structs.ENUM_Display(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_Display(this);

        public override bool IsValid => true;
        public override string TypeName => "AxDisplay";
        public override string TypeDescription => "Display modes of the model.";

        public override bool Equals(object obj)
        {
            // Returns false when the runtime types differ, even if the wrapped values would match.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_Display)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Succeeds on integer conversion or a known upper-cased name. Null and unknown text return
        /// false without changing Value.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_Display(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_Display((EDisplay)DictionaryForCasting[s.ToUpper()]);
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
