/*
 * Wraps a Structs.ENUM_ColorLegendType value as Grasshopper goo so that the legend type of a
 * result display can be passed, copied, compared and cast. The parameterless constructor sets the
 * default value and, on the first construction only, fills the static name dictionary from
 * EColorLegendType. Every other constructor chains to it first, so the dictionary is never empty
 * when CastFrom needs it. A cast accepts anything convertible to an integer, and otherwise a name
 * that is looked up in upper case.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_ColorLegendType : GH_Goo<Structs.ENUM_ColorLegendType>
    {
        #region static properties
        /// <summary>
        /// One dictionary for the whole class, mapping names to EColorLegendType members for
        /// CastFrom.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_ColorLegendType()
        {
            Value = Structs.ENUM_ColorLegendType.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EColorLegendType));
        }
        public ENUM_ColorLegendType(ENUM_ColorLegendType z) : this()
        {
            Value = z.Value.Clone();
        }
        public ENUM_ColorLegendType(EColorLegendType t) : this()
        {
            Value = new Structs.ENUM_ColorLegendType(t);
        }
        public ENUM_ColorLegendType(int t) : this()
        {
            Value = new Structs.ENUM_ColorLegendType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_ColorLegendType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxColorLegendType";
        public override string TypeDescription => "Type of AXISVM color legend (at result display).";

        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can compare equal; equality then depends
            // on the wrapped value, matching GetHashCode.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_ColorLegendType)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// The integer path comes first, so any source that converts to an integer never reaches
        /// the name lookup.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_ColorLegendType(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // Because the source is upper-cased, the lookup can only succeed for keys stored
                // in upper case.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_ColorLegendType((EColorLegendType)DictionaryForCasting[s.ToUpper()]);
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
