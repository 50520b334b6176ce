/*
 * Wraps a variable-thickness struct in a Grasshopper goo so components can pass it along and cast
 * incoming data to it. Each constructor goes through the parameterless one, which sets the default
 * and, while the static lookup is empty, fills it from EDomainVariableThicknessType. CastFrom
 * tries the integer path first and the name lookup only if that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_DomainVariableThicknessType : GH_Goo<Structs.ENUM_DomainVariableThicknessType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_DomainVariableThicknessType() : base()
        {
            Value = Structs.ENUM_DomainVariableThicknessType.Default;

            // One static lookup serves all instances of this class and is built on the first
            // construction; if the fill returned nothing, it would be rebuilt on the next one.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDomainVariableThicknessType));
        }


        /// <summary>
        /// After this() sets the default, the clone replaces it.
        /// </summary>
        public ENUM_DomainVariableThicknessType(ENUM_DomainVariableThicknessType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_DomainVariableThicknessType(EDomainVariableThicknessType t) : this()
        {
            Value = new Structs.ENUM_DomainVariableThicknessType(t);
        }

        /// <summary>
        /// The integer reaches the struct without a range check in this class.
        /// </summary>
        public ENUM_DomainVariableThicknessType(int t) : this()
        {
            Value = new Structs.ENUM_DomainVariableThicknessType(t);
        }


        /// <summary>
        /// Copies through the constructor above, so the result holds a clone of Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_DomainVariableThicknessType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDomainVarThickType";

        public override string TypeDescription => "Types of domain variable thickness.";



        public override bool Equals(object obj)
        {
            // Only an object of exactly this type can compare equal; a derived type returns false.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_DomainVariableThicknessType other = (ENUM_DomainVariableThicknessType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashing Value keeps this in step with Equals.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Numeric input, including text like "3", is taken here via GH_Conversion.Both and
            // does not reach the name lookup.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DomainVariableThicknessType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // The key is the input upper-cased, e.g. "abc" as "ABC".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_DomainVariableThicknessType((EDomainVariableThicknessType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Value stays as it was when no branch matched.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
