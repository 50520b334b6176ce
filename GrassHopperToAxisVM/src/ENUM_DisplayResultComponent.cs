/*
 * Wraps a Structs.ENUM_DisplayResultComponent value as Grasshopper goo so that result-component
 * choices can travel along wires, and pairs it with a hidden persistent parameter. Every
 * constructor chains to the parameterless one, which sets the Default value before any other
 * constructor overwrites it. CastFrom converts incoming data by trying an integer first and then a
 * name looked up in a static table. All instances share that table, which is built from
 * AxisVM.EResultComponent. The parameter seeds itself with a default instance, so it holds a value
 * before anything is connected.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayResultComponent : GH_Goo<Structs.ENUM_DisplayResultComponent>
    {
        /// <summary>
        /// Name-to-enum table read only by CastFrom. It starts empty, and only this class can
        /// replace it, through the private setter.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_DisplayResultComponent()
        {
            this.Value = Structs.ENUM_DisplayResultComponent.Default;
            // As in the sibling types, the first instance fills the table that CastFrom reads names from.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EResultComponent));
        }
        /// <summary>
        /// Used by Duplicate: this() first sets Default, then the value is replaced with
        /// z.Value.Clone().
        /// </summary>
        public ENUM_DisplayResultComponent(ENUM_DisplayResultComponent z) : this()
        {
            this.Value = z.Value.Clone();
        }
        public ENUM_DisplayResultComponent(AxisVM.EResultComponent t) : this()
        {
            this.Value = new Structs.ENUM_DisplayResultComponent(t);
        }
        public ENUM_DisplayResultComponent(int t) : this()
        {
            this.Value = new Structs.ENUM_DisplayResultComponent(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_DisplayResultComponent(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxResultComponent";

        //
        // Summary:
        //     Result component.
        public override string TypeDescription => "Result component.";

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a derived class never
            // compares equal. GetHashCode hashes the same wrapped value, which keeps the two
            // consistent.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_DisplayResultComponent b = (ENUM_DisplayResultComponent)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Returns false and leaves Value unchanged for null input, for text that is not in the
        /// table, and for anything that converts to neither an integer nor text.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // Integers win over names: with GH_Conversion.Both, text such as "4" converts here and
            // becomes new Structs.ENUM_DisplayResultComponent(4) without touching the table.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DisplayResultComponent(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // Upper-casing the text before the lookup makes "abc" and "ABC" hit the same
                // entry.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_DisplayResultComponent((AxisVM.EResultComponent)DictionaryForCasting[text.ToUpper()]);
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

    public class ENUM_DisplayResultComponentParameter : GH_PersistentParam<ENUM_DisplayResultComponent>
    {
        public ENUM_DisplayResultComponentParameter()
          : base("AXISVM Result Component", "AxResComp", "Result component.", "AXISVM", "Params")
        {

            // Gives the parameter a Default value to output when no source is wired in.
            this.SetPersistentData(new ENUM_DisplayResultComponent());

        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_ResultCompDisplay;
        public override Guid ComponentGuid => new Guid("b5b25a94-eb07-4ef0-95af-dfeabd3ab1b9");
        /// <summary>
        /// Both prompts return success at once, with a default instance or an empty list, and never
        /// ask the user for anything.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_DisplayResultComponent value) { value = new ENUM_DisplayResultComponent(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DisplayResultComponent> values) { values = new List<ENUM_DisplayResultComponent>(); return GH_GetterResult.success; }


    }
}
