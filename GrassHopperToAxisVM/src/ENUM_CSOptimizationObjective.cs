/*
 * Wraps a Structs.ENUM_CSOptimizationObjective value as Grasshopper goo so it can be carried,
 * duplicated, compared and cast from integers or from names of
 * AxisVM.ECrossSectionObjectiveOfOptimization. Every constructor chains to the parameterless one.
 * That constructor sets the default value and fills the static name table that CastFrom reads.
 * Integer conversion is tried before the name lookup.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_CSOptimizationObjective : GH_Goo<Structs.ENUM_CSOptimizationObjective>
    {
        public ENUM_CSOptimizationObjective() : base()
        {
            Value = Structs.ENUM_CSOptimizationObjective.Default;
            // The table is static and shared by all instances, so it is built only while it is
            // empty. In practice the first construction fills it, and later constructions skip the
            // call.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ECrossSectionObjectiveOfOptimization));
        }
        public ENUM_CSOptimizationObjective(ENUM_CSOptimizationObjective z) : this()
        {
            // this() runs first, so the default it set is replaced here by a Clone of the source's
            // value. Duplicate builds its copy through this constructor.
            Value = z.Value.Clone();
        }

        public ENUM_CSOptimizationObjective(AxisVM.ECrossSectionObjectiveOfOptimization t) : this()
        {
            Value = new Structs.ENUM_CSOptimizationObjective(t);
        }
        public ENUM_CSOptimizationObjective(int t) : this()
        {
            Value = new Structs.ENUM_CSOptimizationObjective(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_CSOptimizationObjective(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxCSOptimizationObjective"; }
        }
        public override string TypeDescription
        {
            get { return "Objective of cross-section optimization (for steel and timber design members)."; }
        }
        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_CSOptimizationObjective a = (ENUM_CSOptimizationObjective)obj;
            return Value.Equals(a.Value);
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source is null) return false;
            int index;
            // GH_Conversion.Both also accepts text that parses as a number. An input such as "2"
            // is therefore taken as an index here and never reaches the name lookup.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_CSOptimizationObjective(index);
                return true;
            }
            // Names are upper-cased before the lookup, so "abc" and "Abc" both search for "ABC".
            // An unknown name falls through to false and leaves Value unchanged.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_CSOptimizationObjective((AxisVM.ECrossSectionObjectiveOfOptimization)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
