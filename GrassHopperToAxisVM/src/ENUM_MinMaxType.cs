/*
 * Carries the choice of displaying minimum, maximum or both as Grasshopper goo wrapping
 * Structs.ENUM_MinMaxType, alongside a hidden persistent parameter. A new instance starts at
 * Default and triggers a one-time fill of a static name table built from AxisVM.EMinMaxType.
 * CastFrom accepts integers directly, or names that resolve through that table after upper-casing.
 * Duplicate goes through the copy constructor, which clones the wrapped value.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_MinMaxType : GH_Goo<Structs.ENUM_MinMaxType>
    {
        /// <summary>
        /// Only CastFrom reads this table. Its private setter lets the constructor swap in the
        /// filled table.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_MinMaxType()
        {
            this.Value = Structs.ENUM_MinMaxType.Default;
            // The table is refilled only while it is empty, so later instances reuse the same
            // table.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EMinMaxType));
        }
        /// <summary>
        /// Chaining to this() sets Default and the table first, then z's cloned value replaces
        /// Default.
        /// </summary>
        public ENUM_MinMaxType(ENUM_MinMaxType z) : this()
        {
            this.Value = z.Value.Clone();
        }
        public ENUM_MinMaxType(AxisVM.EMinMaxType t) : this()
        {
            this.Value = new Structs.ENUM_MinMaxType(t);
        }
        public ENUM_MinMaxType(int t) : this()
        {
            this.Value = new Structs.ENUM_MinMaxType(t);
        }
        /// <summary>
        /// Gives Grasshopper a new wrapper holding the result of Clone() instead of sharing this
        /// instance.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_MinMaxType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxMinMaxType";

        //
        // Summary:
        //     Display minimum, maximum or both.
        public override string TypeDescription => "Display minimum, maximum or both.";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_MinMaxType b = (ENUM_MinMaxType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value, matching Equals, so equal wrappers land in the same bucket of
        /// a Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Null input is rejected at once with false.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // Example: an input of 0 sets Value to new Structs.ENUM_MinMaxType(0) and returns true
            // without a name lookup.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_MinMaxType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // A name missing from the table returns false and keeps the current Value.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_MinMaxType((AxisVM.EMinMaxType)DictionaryForCasting[text.ToUpper()]);
                return true;
            }

            return false;

        }
        public override string ToString()
        {
            return this.Value.ToString();
        }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_MinMaxTypeParameter : GH_PersistentParam<ENUM_MinMaxType>
    {
        public ENUM_MinMaxTypeParameter()
          : base("AXISVM MinMax Type", "AxMMT", "Display minimum, maximum or both.", "AXISVM", "Params")
        {

            // Persistent data starts with one Default instance, so the output has a value without
            // any input.
            this.SetPersistentData(new ENUM_MinMaxType());

        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_MinMaxType;
        public override Guid ComponentGuid => new Guid("3072c1aa-6ec3-435a-8c39-66973482d3d9");
        /// <summary>
        /// Prompts never ask the user. They hand back a default instance or an empty list and
        /// report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_MinMaxType value) { value = new ENUM_MinMaxType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_MinMaxType> values) { values = new List<ENUM_MinMaxType>(); return GH_GetterResult.success; }
    }
}
