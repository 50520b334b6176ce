/*
 * Wraps a distribution-type struct in a Grasshopper goo so it can pass between components and be
 * cast from wire data. Every constructor chains to the parameterless one, which sets the default
 * and, on first use, fills the static name lookup from EDistributionType. CastFrom tries an
 * integer first and that name lookup second.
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
    public class ENUM_DistributionType : GH_Goo<Structs.ENUM_DistributionType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_DistributionType() : base()
        {
            Value = Structs.ENUM_DistributionType.Default;

            // The field is static, so the fill runs once for this class and all instances share
            // the result; an empty result would make this run again on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDistributionType));
        }


        public ENUM_DistributionType(ENUM_DistributionType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_DistributionType(EDistributionType t) : this()
        {
            Value = new Structs.ENUM_DistributionType(t);
        }

        public ENUM_DistributionType(int t) : this()
        {
            Value = new Structs.ENUM_DistributionType(t);
        }


        /// <summary>
        /// Goes through the copy constructor, so the duplicate holds a clone of Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_DistributionType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDistrType";

        public override string TypeDescription => "Distribution type of mesh-independent surface load (global / local / projected / edge local).";



        public override bool Equals(object obj)
        {
            // Requires the exact runtime type, so an instance of a subclass never equals this one.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_DistributionType other = (ENUM_DistributionType)obj;

            return Value.Equals(other.Value);
        }

        /// <summary>
        /// Hashes Value, as Equals compares Value, so equal goos hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // With GH_Conversion.Both, text such as "2" already converts here and never reaches
            // the name lookup; the integer is handed to the struct as is.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DistributionType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // The input is upper-cased first, e.g. "abc" is looked up as "ABC".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_DistributionType((EDistributionType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Value keeps whatever it held before the call.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
