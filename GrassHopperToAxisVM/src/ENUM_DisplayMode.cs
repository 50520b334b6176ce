/*
 * Wraps a Structs.ENUM_DisplayMode result display mode as Grasshopper goo that supports
 * duplication, equality and casting. The parameterless constructor sets the default value and, if
 * the shared static dictionary is still empty, fills it from EDisplayMode. The copy, enum and
 * integer constructors all chain to it before they set their own value. CastFrom tries an integer
 * conversion and then falls back to looking up the upper-cased text in that dictionary.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayMode : GH_Goo<Structs.ENUM_DisplayMode>
    {
        #region static properties
        /// <summary>
        /// Shared between instances; it maps names to EDisplayMode members so text input can be
        /// cast.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_DisplayMode()
        {
            Value = Structs.ENUM_DisplayMode.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDisplayMode));
        }
        public ENUM_DisplayMode(ENUM_DisplayMode z) : this()
        {
            Value = z.Value.Clone();
        }
        public ENUM_DisplayMode(EDisplayMode t) : this()
        {
            Value = new Structs.ENUM_DisplayMode(t);
        }
        public ENUM_DisplayMode(int t) : this()
        {
            Value = new Structs.ENUM_DisplayMode(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_DisplayMode(this);

        public override bool IsValid => true;
        public override string TypeName => "AxDisplayMode";
        public override string TypeDescription => "Result display mode.";

        public override bool Equals(object obj)
        {
            // Requires an identical runtime type, then defers to the wrapped value, so it stays
            // consistent with GetHashCode.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_DisplayMode)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns false for null input and for text that has no matching key; Value changes only
        /// on success.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DisplayMode(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // Upper-casing the input makes the lookup depend on the dictionary holding
                // upper-case keys.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_DisplayMode((EDisplayMode)DictionaryForCasting[s.ToUpper()]);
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
