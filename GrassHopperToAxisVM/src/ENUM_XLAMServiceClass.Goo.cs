/*
 * Grasshopper goo wrapping a CLT service class value so it can pass between components. The first
 * instance built fills a static name-to-enum lookup from EXLAMServiceClass. All constructors chain
 * through the parameterless one, so the lookup exists before casting. CastFrom accepts an integer
 * first, then an upper-cased name found in the lookup.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class ENUM_XLAMServiceClass : Grasshopper.Kernel.Types.GH_Goo<Structs.ENUM_XLAMServiceClass>
    {
        /// <summary>
        /// Static and shared by all instances. An empty dictionary means it has not been filled
        /// yet.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get; private set; } = new Dictionary<string, Enum>();

        public ENUM_XLAMServiceClass() : base()
        {
            this.Value = Structs.ENUM_XLAMServiceClass.Default;
            // Filled only while empty, so the lookup is built once for the type.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EXLAMServiceClass));
        }
        /// <summary>
        /// Chaining to this() sets the default and fills the lookup; the cloned value then replaces
        /// the default.
        /// </summary>
        public ENUM_XLAMServiceClass(ENUM_XLAMServiceClass z) : this() { this.Value = z.Value.Clone(); }
        public ENUM_XLAMServiceClass(EXLAMServiceClass t) : this()
        {
            this.Value = new Structs.ENUM_XLAMServiceClass(t);
        }

        public ENUM_XLAMServiceClass(int t) : this()
        {
            this.Value = new Structs.ENUM_XLAMServiceClass(t);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new GrassHopperToAxisVM.ENUM_XLAMServiceClass(this);

        public override bool IsValid => true;

        public override string TypeName => "AxCLT_ServiceClass";

        public override string TypeDescription => "CLT service class (moisture content).";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_XLAMServiceClass other = (ENUM_XLAMServiceClass)obj;

                return
                    this.Value.Equals(other.Value);
            }
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapped value, matching Equals, which compares Value.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int num;

            // Integers are tried before names, with no range check here. For example, input 1
            // yields new Structs.ENUM_XLAMServiceClass(1).
            if (GH_Convert.ToInt32(source, out num, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_XLAMServiceClass(num);
                return true;
            }

            string text;
            if (GH_Convert.ToString(source, out text, GH_Conversion.Both))
            {
                // The input is upper-cased before lookup, so only upper-case keys can match. An
                // unknown name returns false and leaves Value unchanged.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_XLAMServiceClass((EXLAMServiceClass)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString() => this.Value.ToString();
    }
}
