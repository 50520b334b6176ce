/*
 * Makes result types (load case, load combination, envelope, critical) available as Grasshopper
 * data by wrapping Structs.ENUM_ResultType, and adds a hidden persistent parameter for them. Each
 * instance starts at Structs.ENUM_ResultType.Default, and the first instance built fills a static
 * name table from AxisVM.EResultType. CastFrom turns an integer or a known name into a value.
 * Equals and GetHashCode both depend only on that value.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_ResultType : GH_Goo<Structs.ENUM_ResultType>
    {
        /// <summary>
        /// A single table serves every instance. Its private setter means only this class can swap
        /// it out.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_ResultType()
        {
            this.Value = Structs.ENUM_ResultType.Default;
            // Filled lazily, and only while the table is empty.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EResultType));
        }
        public ENUM_ResultType(ENUM_ResultType z) : this()
        {
            // Cloning replaces the Default value that this() assigned.
            this.Value = z.Value.Clone();
        }
        public ENUM_ResultType(AxisVM.EResultType t) : this()
        {
            this.Value = new Structs.ENUM_ResultType(t);
        }
        /// <summary>
        /// Passes the raw integer on. No validation happens in this class.
        /// </summary>
        public ENUM_ResultType(int t) : this()
        {
            this.Value = new Structs.ENUM_ResultType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_ResultType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxResultType";

        //
        // Summary:
        //     Result types: load case, load combination, envelope, critical.
        public override string TypeDescription => "Result types: load case, load combination, envelope, critical.";

        public override bool Equals(object obj)
        {
            // Exact type match is required before the wrapped values are compared.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_ResultType b = (ENUM_ResultType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Tries the integer route, then the name route, and returns false if neither applies.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // Example: an input of 2 becomes new Structs.ENUM_ResultType(2) and returns true.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_ResultType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // The name is upper-cased before the lookup, so letter case in the input does not
                // matter.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_ResultType((AxisVM.EResultType)DictionaryForCasting[text.ToUpper()]);
                return true;
            }

            return false;


        }
        /// <summary>
        /// Shows the wrapped value's text representation.
        /// </summary>
        public override string ToString()
        {
            return this.Value.ToString();
        }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_ResultTypeParameter : GH_PersistentParam<ENUM_ResultType>
    {
        public ENUM_ResultTypeParameter()
          : base("AXISVM Result Type", "AxResT", "Result types: load case, load combination, envelope, critical.", "AXISVM", "Params")
        {

            // Seeds the parameter with Default as its persistent value.
            this.SetPersistentData(new ENUM_ResultType());

        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_ResultType;
        /// <summary>
        /// Saved definitions refer to this parameter by this GUID, so the GUID must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5fd4569f-0de4-45c4-befb-85c36e688f1a");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ResultType value) { value = new ENUM_ResultType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ResultType> values) { values = new List<ENUM_ResultType>(); return GH_GetterResult.success; }
    }
}
