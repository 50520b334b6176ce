/*
 * Provides the Grasshopper data type and parameter for load case types by wrapping
 * Structs.ENUM_LoadCaseType. A new instance holds Structs.ENUM_LoadCaseType.Default until a
 * specific constructor or CastFrom replaces it. CastFrom is how wire data becomes this type.
 * Integers go straight to the Structs constructor, while text is upper-cased and resolved through
 * a static table built from AxisVM.ELoadCaseType. The parameter class is hidden from the toolbar
 * and starts with a default instance as its persistent data.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_LoadCaseType : GH_Goo<Structs.ENUM_LoadCaseType>
    {
        /// <summary>
        /// The table is static and shared by every ENUM_LoadCaseType, so it is built once rather
        /// than once per instance.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_LoadCaseType()
        {
            this.Value = Structs.ENUM_LoadCaseType.Default;
            // Filling the table here instead of in the field initializer means the fill runs only
            // when the first instance is created.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadCaseType));
        }
        public ENUM_LoadCaseType(ENUM_LoadCaseType z) : this()
        {
            this.Value = z.Value.Clone();
        }
        public ENUM_LoadCaseType(AxisVM.ELoadCaseType t) : this()
        {
            this.Value = new Structs.ENUM_LoadCaseType(t);
        }
        /// <summary>
        /// The integer goes to the Structs constructor unchanged, and this class adds no range
        /// check.
        /// </summary>
        public ENUM_LoadCaseType(int t) : this()
        {
            this.Value = new Structs.ENUM_LoadCaseType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_LoadCaseType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxLoadCaseType";

        //
        // Summary:
        //     AXISVM Load case type.
        public override string TypeDescription => "AXISVM Load case type.";

        public override bool Equals(object obj)
        {
            // Compares values, not references: two separate wrappers around equal values are
            // equal.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_LoadCaseType b = (ENUM_LoadCaseType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Worked case: text "abc" fails the integer conversion, becomes "ABC", and succeeds only
        /// if that key exists in the table. Otherwise the method returns false and leaves the old
        /// Value in place.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LoadCaseType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_LoadCaseType((AxisVM.ELoadCaseType)DictionaryForCasting[text.ToUpper()]);
                return true;
            }

            return false;


        }
        /// <summary>
        /// Delegates to the wrapped value's own ToString, which is what Grasshopper shows for this
        /// data.
        /// </summary>
        public override string ToString()
        {
            return this.Value.ToString();
        }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_LoadCaseTypeParameter : GH_PersistentParam<ENUM_LoadCaseType>
    {
        public ENUM_LoadCaseTypeParameter()
          : base("AXISVM Load Case Type", "AxLCT", "AXISVM Load case type.", "AXISVM", "Params")
        {

            // Ensures the parameter carries Default when nothing feeds it.
            this.SetPersistentData(new ENUM_LoadCaseType());

        }
        /// <summary>
        /// Hidden exposure keeps this parameter off the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_LoadCaseType;
        public override Guid ComponentGuid => new Guid("bec60a1f-a776-4b5a-8487-5ed5a565e28e");
        /// <summary>
        /// Reports success at once with a fresh default instance or an empty list, without any user
        /// interaction.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LoadCaseType value) { value = new ENUM_LoadCaseType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LoadCaseType> values) { values = new List<ENUM_LoadCaseType>(); return GH_GetterResult.success; }


    }
}
