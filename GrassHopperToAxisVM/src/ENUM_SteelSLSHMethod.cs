/*
 * Wraps an AxisVM steel SLS height calculation method, held in a struct, as Grasshopper data. The
 * parameterless constructor, which every other constructor chains to, sets the default and fills a
 * class-wide name-to-enum dictionary when that dictionary is empty. CastFrom converts integers
 * directly and resolves other text through the dictionary. Duplicate, Equals and GetHashCode each
 * work on the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelSLSHMethod : GH_Goo<Structs.ENUM_SteelSLSHMethod>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The dictionary is static and shared by every instance. Only this class assigns it.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelSLSHMethod()
        {
            Value = Structs.ENUM_SteelSLSHMethod.Default;

            // An empty dictionary is filled here. A non-empty one is kept, so the fill normally
            // happens on the first construction only.
            if (ENUM_SteelSLSHMethod.DictionaryForCasting.Count == 0)
                ENUM_SteelSLSHMethod.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelSLSHMethod));
        }

        /// <summary>
        /// z's value is cloned over the default that this() set. A null z throws when z.Value is
        /// read.
        /// </summary>
        public ENUM_SteelSLSHMethod(ENUM_SteelSLSHMethod z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelSLSHMethod(AxisVM.ESteelSLSHMethod t) : this()
        {
            Value = new Structs.ENUM_SteelSLSHMethod(t);
        }

        public ENUM_SteelSLSHMethod(int t) : this()
        {
            Value = new Structs.ENUM_SteelSLSHMethod(t);
        }

        /// <summary>
        /// Duplicates through the copy constructor, so the new instance holds a cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelSLSHMethod(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSLS_HMethod";
        public override string TypeDescription => "Calculation method of the height used for displacement checks (SD, SLS).";

        public override bool Equals(object obj)
        {
            // Equality needs the same exact runtime type, so a subclass instance never matches.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelSLSHMethod other = (ENUM_SteelSLSHMethod)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped value alone, which matches what Equals compares.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // Integers are handled first. Under GH_Conversion.Both, text such as "2" is parsed
            // here and skips the name lookup. The number passes to the struct without a range
            // check in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelSLSHMethod(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // The lookup uses the uppercased text, so the input's letter case does not change
                // the result.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelSLSHMethod((ESteelSLSHMethod)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Inputs that fit neither path return false and leave Value untouched.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
