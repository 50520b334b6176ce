/*
 * Holds a Structs.ENUM_SpringParHardeningRule value as Grasshopper goo. The parameterless
 * constructor sets the default and fills a static name table once from
 * AxisVM.ESpringParHardeningRule, and the other constructors chain to it. CastFrom accepts
 * integers first and then names found in that table. Equality and hashing depend only on the
 * wrapped value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM.Read.Code.Goo
{
    public class ENUM_SpringParHardeningRule : GH_Goo<Structs.ENUM_SpringParHardeningRule>
    {
        /// <summary>
        /// There is one dictionary per class, shared by all its instances. It is empty until a
        /// constructor fills it, and only this class may set it.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get
            {
                return _dictionaryForCasting;
            }
            private set
            {
                _dictionaryForCasting = value; ;
            }
        }

        public ENUM_SpringParHardeningRule()
        {
            Value = Structs.ENUM_SpringParHardeningRule.Default;
            // The dictionary is loaded once, when empty. Since all constructors chain here, any
            // instance that reaches CastFrom finds the table ready.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(
                    typeof(AxisVM.ESpringParHardeningRule));
                
        }
        public ENUM_SpringParHardeningRule(ENUM_SpringParHardeningRule z) : this()
        {
            // This runs after this(), so the default it set is overwritten with a clone of z's
            // value.
            Value = z.Value.Clone();
        }
        public ENUM_SpringParHardeningRule(AxisVM.ESpringParHardeningRule t) : this()
        {
            Value = new Structs.ENUM_SpringParHardeningRule(t);
        }
        public ENUM_SpringParHardeningRule(int t) : this()
        {
            Value = new Structs.ENUM_SpringParHardeningRule(t); 
        }
        
        public override IGH_Goo Duplicate() => new ENUM_SpringParHardeningRule(this);
        
        public override bool IsValid
        {
            get => true; 
        }
        
        public override string TypeName
        {
            get => "AxSpringHardening";
        }

        public override string TypeDescription
        {
            get => "Spring hardening rule.";
        }

        public override bool Equals(object obj)
        {
            // The runtime type is compared exactly, so a subclass instance is never equal to this
            // one.
            if (obj is null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SpringParHardeningRule newObj = (ENUM_SpringParHardeningRule)obj;
                return Value.Equals(newObj.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source is null)    return false;

            int integer;
            // A source that GH_Convert can read as an int, for example 3, becomes new Structs
            // value 3 and returns true. Such input never reaches the name lookup.
            if (GH_Convert.ToInt32(source, out integer, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SpringParHardeningRule(integer);
                return true;
            }

            string input;
            if (GH_Convert.ToString(source, out input, GH_Conversion.Both))
            {
                // Lookup uses the upper-cased text, so "abc" and "ABC" resolve the same, provided
                // the keys are stored upper case.
                if (DictionaryForCasting.ContainsKey(input.ToUpper()))
                {
                    Value = new Structs.ENUM_SpringParHardeningRule((AxisVM.ESpringParHardeningRule)DictionaryForCasting[input.ToUpper()]);
                    return true;
                }
            }

            // The result is false for null input or an unknown name, and Value is left untouched.
            return false;
        }

        /// Overide ToString(), returns the text with which the 
        /// object will be printed in the Grasshopper parameter,
        /// when the parameter is viewed as Variable length text.
        public override string ToString() => Value.ToString();

        // Private variables
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }
}
