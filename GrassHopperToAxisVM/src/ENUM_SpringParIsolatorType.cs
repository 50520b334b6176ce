/*
 * Wraps a seismic isolator-type struct in a Grasshopper goo so components can exchange it and cast
 * wire data into it. All constructors chain to the parameterless one, which sets the default and,
 * when the static lookup is still empty, fills it from ESpringParIsolatorType. CastFrom accepts an
 * integer before it tries a name match.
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
    public class ENUM_SpringParIsolatorType : GH_Goo<Structs.ENUM_SpringParIsolatorType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_SpringParIsolatorType() : base()
        {
            Value = Structs.ENUM_SpringParIsolatorType.Default;

            // The static lookup is filled on first construction and shared by all instances of
            // this class; an empty fill result would be rebuilt on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESpringParIsolatorType));
        }


        /// <summary>
        /// The default from this() is overwritten by the cloned value.
        /// </summary>
        public ENUM_SpringParIsolatorType(ENUM_SpringParIsolatorType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_SpringParIsolatorType(ESpringParIsolatorType t) : this()
        {
            Value = new Structs.ENUM_SpringParIsolatorType(t);
        }

        public ENUM_SpringParIsolatorType(int t) : this()
        {
            Value = new Structs.ENUM_SpringParIsolatorType(t);
        }


        /// <summary>
        /// Returns a new goo built by the copy constructor, which holds a clone of Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SpringParIsolatorType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxIsolatorType";

        public override string TypeDescription => "Seismic isolator type.";



        public override bool Equals(object obj)
        {
            // A mismatch in runtime type, subclasses included, returns false.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_SpringParIsolatorType other = (ENUM_SpringParIsolatorType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes Value only, as Equals compares Value only.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Numeric text such as "1" is converted here with GH_Conversion.Both, so it never
            // reaches the name lookup.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SpringParIsolatorType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // Upper-cased before lookup, e.g. "ab" as "AB".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_SpringParIsolatorType((ESpringParIsolatorType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Neither path matched, so Value is left as it was.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
