/*
 * Wraps a Structs.ENUM_AnalysisType value as Grasshopper goo so that analysis types can pass
 * between components and be duplicated, compared and cast from user input. All instances share one
 * static dictionary from names to enum members. The parameterless constructor fills it from
 * EAnalysisType the first time it finds it empty, and every other constructor chains to that one,
 * so the dictionary is filled before any cast runs. Casting tries an integer first and then a
 * lookup of the upper-cased name.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_AnalysisType : GH_Goo<Structs.ENUM_AnalysisType>
    {
        #region static properties
        /// <summary>
        /// Shared by all instances; CastFrom reads it to turn a name into an EAnalysisType member.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_AnalysisType()
        {
            Value = Structs.ENUM_AnalysisType.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EAnalysisType));
        }
        public ENUM_AnalysisType(ENUM_AnalysisType z) : this()
        {
            Value = z.Value.Clone();
        }
        public ENUM_AnalysisType(EAnalysisType t) : this()
        {
            Value = new Structs.ENUM_AnalysisType(t);
        }
        public ENUM_AnalysisType(int t) : this()
        {
            Value = new Structs.ENUM_AnalysisType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_AnalysisType(this);

        public override bool IsValid => true;
        public override string TypeName => "AxAnalysisType";
        public override string TypeDescription => "AXISVM analysis type.";

        public override bool Equals(object obj)
        {
            // Demands the exact same runtime type, so a derived class never equals this one, even
            // with an equal value.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_AnalysisType)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns false for null and for text that neither converts to an integer nor matches a
        /// dictionary key; in those cases Value keeps its previous content.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_AnalysisType(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // The input is upper-cased before the lookup, so a name matches only if the
                // dictionary stores its keys in upper case.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_AnalysisType((EAnalysisType)DictionaryForCasting[s.ToUpper()]);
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
