/*
 * Holds an AxisVM steel SLS member length method as Grasshopper data inside a struct. All
 * constructors route through the parameterless one. That constructor applies the default and
 * populates a static name-to-enum dictionary when it is empty. CastFrom first tries an integer
 * conversion, then a case-insensitive name lookup in the dictionary. Equals, GetHashCode and
 * Duplicate work through the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelSLSLMethod : GH_Goo<Structs.ENUM_SteelSLSLMethod>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The dictionary is shared across all instances. Its setter is private, so only this class
        /// can replace it.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelSLSLMethod()
        {
            Value = Structs.ENUM_SteelSLSLMethod.Default;

            // The fill runs when the dictionary is empty and is skipped afterward. An empty fill
            // result makes it run again.
            if (ENUM_SteelSLSLMethod.DictionaryForCasting.Count == 0)
                ENUM_SteelSLSLMethod.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelSLSLMethod));
        }

        /// <summary>
        /// Overwrites the default from this() with a clone of z's value. Passing null throws.
        /// </summary>
        public ENUM_SteelSLSLMethod(ENUM_SteelSLSLMethod z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelSLSLMethod(AxisVM.ESteelSLSLMethod t) : this()
        {
            Value = new Structs.ENUM_SteelSLSLMethod(t);
        }

        public ENUM_SteelSLSLMethod(int t) : this()
        {
            Value = new Structs.ENUM_SteelSLSLMethod(t);
        }

        /// <summary>
        /// Creates the copy with the copy constructor, so it has its own cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelSLSLMethod(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSLS_Length";
        public override string TypeDescription => "Design member length interpretation (SD, SLS).";

        public override bool Equals(object obj)
        {
            // Null or a different runtime type, such as a subclass, is never equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelSLSLMethod other = (ENUM_SteelSLSLMethod)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash comes from the wrapped value, keeping it consistent with Equals.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // The number path comes first. With GH_Conversion.Both, numeric text such as "0" is
            // converted here and never looked up by name. The value is not range-checked in this
            // method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelSLSLMethod(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // Uppercasing the text before the lookup makes the match independent of letter
                // case.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelSLSLMethod((ESteelSLSLMethod)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Returns false with Value unchanged when no conversion applies.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
