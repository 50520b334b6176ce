/*
 * Wraps Structs.ENUM_RoofType, covering the flat, hip, monopitch, duopitch and barrel roof types,
 * as Grasshopper goo, together with a hidden persistent parameter. The parameterless constructor
 * sets Default and, on first use, fills a static name table from AxisVM.ERoofType. The other
 * constructors chain to it before setting their own value. CastFrom resolves an integer directly,
 * or an upper-cased name through that table, and reports false for anything else.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_RoofType : GH_Goo<Structs.ENUM_RoofType>
    {
        /// <summary>
        /// The table is shared by all roof-type wrappers, and CastFrom is its only reader here.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_RoofType()
        {
            this.Value = Structs.ENUM_RoofType.Default;
            // Only the first construction does the fill, provided the result is non-empty.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ERoofType));
        }
        /// <summary>
        /// Copies by cloning z's value after this() has set Default and filled the table.
        /// </summary>
        public ENUM_RoofType(ENUM_RoofType z) : this()
        {
            this.Value = z.Value.Clone();
        }
        /// <summary>
        /// Direct conversion from the AxisVM enum, with no name lookup.
        /// </summary>
        public ENUM_RoofType(AxisVM.ERoofType t) : this()
        {
            this.Value = new Structs.ENUM_RoofType(t);
        }
        public ENUM_RoofType(int t) : this()
        {
            this.Value = new Structs.ENUM_RoofType(t);
        }
        /// <summary>
        /// Creates an independent wrapper through the copy constructor.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_RoofType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxRoofType";

        //
        // Summary:
        //     Roof types: flat, hip, monopitch, duopitch, barrel.
        public override string TypeDescription => "Roof types: flat, hip, monopitch, duopitch, barrel.";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_RoofType b = (ENUM_RoofType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        /// <summary>
        /// Uses the wrapped value's hash, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            // Null input cannot be cast and returns false.
            if (source == null) { return false; }

            // Numeric input takes precedence over a name lookup.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_RoofType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // Example: "abc" is looked up as "ABC". If it is missing, false is returned and
                // Value is kept.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_RoofType((AxisVM.ERoofType)DictionaryForCasting[text.ToUpper()]);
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

    public class ENUM_RoofTypeParameter : GH_PersistentParam<ENUM_RoofType>
    {
        public ENUM_RoofTypeParameter()
          : base("AXISVM Roof Type", "AxRoofT", "Roof types: flat, hip, monopitch, duopitch, barrel.", "AXISVM", "Params")
        {

            // Gives the unconnected parameter a Default roof type.
            this.SetPersistentData(new ENUM_RoofType());

        }
        /// <summary>
        /// Kept off the toolbar through hidden exposure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_RoofType;
        public override Guid ComponentGuid => new Guid("2b482293-7c44-4d80-9a4c-495eff5f577f");
        /// <summary>
        /// Returns success at once with a default instance or an empty list, without prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_RoofType value) { value = new ENUM_RoofType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_RoofType> values) { values = new List<ENUM_RoofType>(); return GH_GetterResult.success; }
    }
}
