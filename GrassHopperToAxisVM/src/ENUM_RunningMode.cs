/*
 * Packages a Structs.ENUM_RunningMode as Grasshopper goo that can be duplicated, compared, printed
 * and cast from integers or AxisVM.ERunningMode names. Every constructor chains to the
 * parameterless one, which sets the default and fills the shared static table of names when it is
 * empty. CastFrom uses integer conversion before that table.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_RunningMode : GH_Goo<Structs.ENUM_RunningMode>
    {
        public ENUM_RunningMode() : base()
        {
            Value = Structs.ENUM_RunningMode.Default;
            // The table is shared across instances and built only once, while its Count is zero.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting
                    (typeof(AxisVM.ERunningMode));
        }
        public ENUM_RunningMode(ENUM_RunningMode z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_RunningMode(AxisVM.ERunningMode t) : this()
        {
            Value = new Structs.ENUM_RunningMode(t);
        }
        public ENUM_RunningMode(int t) : this()
        {
            // No bounds check is done here; t is handed straight to the wrapped constructor.
            Value = new Structs.ENUM_RunningMode(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_RunningMode(this);
        public override bool IsValid
        {
            // Reports every wrapped value as valid.
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxRunMode"; }
        }
        public override string TypeDescription
        {
            get { return "Mode of run of moving load."; }
        }
        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType()) return false;
            ENUM_RunningMode a = (ENUM_RunningMode)obj;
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
            // Numeric input, including text such as "1", is taken as an index before any name
            // lookup.
            if (GH_Convert.ToInt32(source, out index, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_RunningMode(index);
                return true;
            }
            // Lookup is by the upper-cased text; if no key matches, false is returned and Value
            // stays unchanged.
            if (GH_Convert.ToString(source, out string typeString, GH_Conversion.Both))
                if (DictionaryForCasting.ContainsKey(typeString.ToUpper()))
                {
                    Value = new Structs.ENUM_RunningMode((AxisVM.ERunningMode)DictionaryForCasting[typeString.ToUpper()]);
                    return true;
                }
            return false;
        }
        public override string ToString() => Value.ToString();

        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
