/*
 * Wraps a domain eccentricity struct in a Grasshopper goo so components can exchange and cast it.
 * The parameterless constructor, reached from every other one through this(), sets the default and
 * builds the static name lookup from EDomainExcentricityType if empty. CastFrom tries an integer
 * conversion first and the upper-cased name lookup after it.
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
    public class ENUM_DomainExcentricityType : GH_Goo<Structs.ENUM_DomainExcentricityType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_DomainExcentricityType() : base()
        {
            Value = Structs.ENUM_DomainExcentricityType.Default;

            // Built once per class because the field is static; every instance shares it, and an
            // empty fill result would cause a rebuild on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDomainExcentricityType));
        }


        /// <summary>
        /// Runs this() first, so the default is set and then overwritten by the clone.
        /// </summary>
        public ENUM_DomainExcentricityType(ENUM_DomainExcentricityType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_DomainExcentricityType(EDomainExcentricityType t) : this()
        {
            Value = new Structs.ENUM_DomainExcentricityType(t);
        }

        public ENUM_DomainExcentricityType(int t) : this()
        {
            Value = new Structs.ENUM_DomainExcentricityType(t);
        }


        /// <summary>
        /// The copy constructor clones Value, so the duplicate does not hold the same Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_DomainExcentricityType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDomainEccType";

        public override string TypeDescription => "Types of domain eccentricity.";



        public override bool Equals(object obj)
        {
            // Equality needs the same runtime type, so a subclass instance compares unequal.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_DomainExcentricityType other = (ENUM_DomainExcentricityType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Tracks Equals by hashing Value alone.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Because integers are tried first with both conversion levels, numeric text is read
            // as a number and the name lookup is skipped; the number goes to the struct unchecked
            // here.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DomainExcentricityType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // Upper-casing means "xy" is looked up as "XY".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_DomainExcentricityType((EDomainExcentricityType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Reached when neither conversion matched; Value is unchanged.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
