/*
 * Represents an AxisVM steel SLS deflection method as Grasshopper data by wrapping a struct value.
 * Every constructor passes through the parameterless one. That constructor assigns the default and
 * populates a static name-to-enum dictionary when it finds it empty. CastFrom accepts an integer
 * first, or else text that the dictionary recognizes. Duplication, equality and hashing all
 * delegate to the struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelSLSEMethod : GH_Goo<Structs.ENUM_SteelSLSEMethod>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The one dictionary is shared by all instances and can be replaced only inside this
        /// class.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelSLSEMethod()
        {
            Value = Structs.ENUM_SteelSLSEMethod.Default;

            // Filling happens lazily. If the result is empty, each later construction tries again.
            if (ENUM_SteelSLSEMethod.DictionaryForCasting.Count == 0)
                ENUM_SteelSLSEMethod.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelSLSEMethod));
        }

        /// <summary>
        /// Starts from the default set by this() and then clones z's value over it. z must not be
        /// null.
        /// </summary>
        public ENUM_SteelSLSEMethod(ENUM_SteelSLSEMethod z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelSLSEMethod(AxisVM.ESteelSLSEMethod t) : this()
        {
            Value = new Structs.ENUM_SteelSLSEMethod(t);
        }

        public ENUM_SteelSLSEMethod(int t) : this()
        {
            Value = new Structs.ENUM_SteelSLSEMethod(t);
        }

        /// <summary>
        /// Copies through the copy constructor, so the duplicate owns a cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelSLSEMethod(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSLS_Defl";
        public override string TypeDescription => "Deflection interpretation based on displacements (SD, SLS).";

        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can be equal; null and subclasses are
            // not.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelSLSEMethod other = (ENUM_SteelSLSEMethod)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped value, in step with Equals.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // The integer route wins over names. With GH_Conversion.Both, digit strings such as
            // "1" convert here. The number is not validated in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelSLSEMethod(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // The input is uppercased before the lookup, so differently cased spellings of the
                // same name behave alike.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelSLSEMethod((ESteelSLSEMethod)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Anything unmatched returns false and keeps the current Value.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
