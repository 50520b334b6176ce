/*
 * Wraps a composite-rib eccentricity struct in a Grasshopper goo for passing and casting between
 * components. All constructors run the parameterless one first, which assigns the default and
 * builds the static name lookup from EDomainCompRibEccType when it is still empty. CastFrom
 * accepts an integer before it tries to match text against that lookup.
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
    public class ENUM_DomainCompRibEccType : GH_Goo<Structs.ENUM_DomainCompRibEccType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_DomainCompRibEccType() : base()
        {
            Value = Structs.ENUM_DomainCompRibEccType.Default;

            // Static storage means the lookup is built once for this class and shared by all
            // instances; an empty fill result would trigger another fill on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDomainCompRibEccType));
        }


        /// <summary>
        /// The value is cloned after this() has already set the default, so the default is
        /// replaced.
        /// </summary>
        public ENUM_DomainCompRibEccType(ENUM_DomainCompRibEccType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_DomainCompRibEccType(EDomainCompRibEccType t) : this()
        {
            Value = new Structs.ENUM_DomainCompRibEccType(t);
        }

        public ENUM_DomainCompRibEccType(int t) : this()
        {
            Value = new Structs.ENUM_DomainCompRibEccType(t);
        }


        /// <summary>
        /// Relies on the copy constructor, so the new goo holds a clone of Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_DomainCompRibEccType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDomainCompositeRibEcc";

        public override string TypeDescription => "Rib alignment to the domain (for composite rib domains).";



        public override bool Equals(object obj)
        {
            // A different runtime type, even a derived one, gives false.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_DomainCompRibEccType other = (ENUM_DomainCompRibEccType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since both depend on Value only.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Integer conversion comes first, so numeric text like "1" is taken as the number and
            // skips the name lookup.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DomainCompRibEccType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // Lookup key is the upper-cased input, e.g. "ab" becomes "AB".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_DomainCompRibEccType((EDomainCompRibEccType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // A failed cast leaves Value untouched.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
