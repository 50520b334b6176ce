/*
 * Carries an AxisVM steel buckling length mode as Grasshopper data by wrapping a struct value. The
 * parameterless constructor, which all the others chain to, sets the default and lazily fills a
 * static name-to-enum dictionary shared by every instance. CastFrom first tries to read the source
 * as an integer and then as a name found in that dictionary. Equality, hashing and duplication all
 * go through the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelBucklingLengthMode : GH_Goo<Structs.ENUM_SteelBucklingLengthMode>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The dictionary is static, so one dictionary serves all instances. Its setter is private
        /// and is used only when the dictionary is found empty.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelBucklingLengthMode()
        {
            Value = Structs.ENUM_SteelBucklingLengthMode.Default;

            // A non-empty dictionary is reused. An empty one triggers a fresh fill, so the fill
            // normally runs once per type.
            if (ENUM_SteelBucklingLengthMode.DictionaryForCasting.Count == 0)
                ENUM_SteelBucklingLengthMode.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelBucklingLengthMode));
        }

        /// <summary>
        /// this() sets the default value and makes sure the dictionary exists before z's value is
        /// cloned over the default. Passing null throws when z.Value is read.
        /// </summary>
        public ENUM_SteelBucklingLengthMode(ENUM_SteelBucklingLengthMode z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelBucklingLengthMode(AxisVM.ESteelBucklingLengthMode t) : this()
        {
            Value = new Structs.ENUM_SteelBucklingLengthMode(t);
        }

        public ENUM_SteelBucklingLengthMode(int t) : this()
        {
            Value = new Structs.ENUM_SteelBucklingLengthMode(t);
        }

        /// <summary>
        /// Produces the copy with the copy constructor, so it holds a clone of this value rather
        /// than sharing it.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SteelBucklingLengthMode(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSteelBucklingLengthMode";
        public override string TypeDescription => "Steel buckling length mode.";

        public override bool Equals(object obj)
        {
            // Null or any other runtime type, including a subclass, is unequal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_SteelBucklingLengthMode other = (ENUM_SteelBucklingLengthMode)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Uses only the wrapped value, so two instances that are equal by Equals also hash
            // alike.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // Integer conversion takes priority. With GH_Conversion.Both, text such as "1" becomes
            // the number 1 here instead of being looked up by name. The number is not
            // range-checked in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelBucklingLengthMode(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // The text is uppercased first, so the name lookup ignores the letter case of the
                // input.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelBucklingLengthMode((ESteelBucklingLengthMode)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Unmatched text and other unconvertible sources return false without changing Value.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
