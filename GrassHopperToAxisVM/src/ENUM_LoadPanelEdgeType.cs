/*
 * Wraps Structs.ENUM_LoadPanelEdgeType for use as Grasshopper data and supplies a matching hidden
 * persistent parameter. All constructors pass through the parameterless one, which assigns Default
 * and fills, on first use, a static name table built from AxisVM.ELoadPanelEdgeType. CastFrom
 * reads that table to turn text into a value after an integer conversion has failed. Equality and
 * hashing both rely only on the wrapped value.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_LoadPanelEdgeType : GH_Goo<Structs.ENUM_LoadPanelEdgeType>
    {
        /// <summary>
        /// Shared across instances and replaceable only inside this class. CastFrom reads it using
        /// an upper-cased name as the key.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_LoadPanelEdgeType()
        {
            // Default is assigned before the table check, so even the very first instance holds a
            // usable value.
            this.Value = Structs.ENUM_LoadPanelEdgeType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadPanelEdgeType));
        }
        /// <summary>
        /// Chains to this() so that the table is filled, then clones z's value over the Default.
        /// </summary>
        public ENUM_LoadPanelEdgeType(ENUM_LoadPanelEdgeType z) : this()
        {
            this.Value = z.Value.Clone();
        }
        /// <summary>
        /// Builds the value straight from the AxisVM enum, with no table lookup.
        /// </summary>
        public ENUM_LoadPanelEdgeType(AxisVM.ELoadPanelEdgeType t) : this()
        {
            this.Value = new Structs.ENUM_LoadPanelEdgeType(t);
        }
        public ENUM_LoadPanelEdgeType(int t) : this()
        {
            this.Value = new Structs.ENUM_LoadPanelEdgeType(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_LoadPanelEdgeType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxLoadPanelEdgeType";

        //
        // Summary:
        //     Edge type of the load panel.
        public override string TypeDescription => "Edge type of the load panel.";

        public override bool Equals(object obj)
        {
            // Null or any other runtime type is unequal. Otherwise the decision is left to the
            // wrapped value's Equals.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_LoadPanelEdgeType b = (ENUM_LoadPanelEdgeType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Returns true only when the integer conversion or the name lookup has produced a new
        /// Value. In every other case Value stays as it was.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // Tried before the name lookup, so anything convertible to an integer is treated as a
            // number.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LoadPanelEdgeType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // Upper-casing lets a lowercase or mixed-case name reach the same key.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_LoadPanelEdgeType((AxisVM.ELoadPanelEdgeType)DictionaryForCasting[text.ToUpper()]);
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

    public class ENUM_LoadPanelEdgeTypeParameter : GH_PersistentParam<ENUM_LoadPanelEdgeType>
    {
        public ENUM_LoadPanelEdgeTypeParameter()
          : base("AXISVM Load Panel Edge Type", "AxLPET", "Edge type of the load panel.", "AXISVM", "Params")
        {

            // The default instance becomes the parameter's persistent data.
            this.SetPersistentData(new ENUM_LoadPanelEdgeType());

        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_LoadPanelEdgeType;
        /// <summary>
        /// This GUID is the key under which Grasshopper saves and reloads the parameter, so it has
        /// to stay stable.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f4f367c3-0e58-4acf-8e8d-269fa0ddaab4");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LoadPanelEdgeType value) { value = new ENUM_LoadPanelEdgeType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LoadPanelEdgeType> values) { values = new List<ENUM_LoadPanelEdgeType>(); return GH_GetterResult.success; }
    }
}
