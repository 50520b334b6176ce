/*
 * Wraps Structs.ENUM_NationalDesignCode as Grasshopper goo and offers a hidden persistent
 * parameter that can be seeded with a chosen design code. Unlike the sibling wrappers, this one
 * tolerates a null Value: the copy constructor passes null through, and ToString prints a note for
 * it instead of the value. Casting follows the shared pattern of an integer first, then an
 * upper-cased name looked up in a static table built from AxisVM.ENationalDesignCode. The
 * parameter can start from Default, from a code given to its constructor, or from a code set later
 * through CreateEnumDefinition.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_NationalDesignCode : GH_Goo<Structs.ENUM_NationalDesignCode>
    {
        /// <summary>
        /// Static name table that all instances share and that CastFrom reads.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_NationalDesignCode()
        {
            this.Value = Structs.ENUM_NationalDesignCode.Default;
            // The table is filled on the first construction and reused afterwards while it is
            // non-empty.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ENationalDesignCode));
        }
        public ENUM_NationalDesignCode(ENUM_NationalDesignCode z) : this()
        {
            // A null z, or a z holding a null Value, leaves Value null and overwrites the Default
            // set by this().
            this.Value = z?.Value?.Clone();
        }
        public ENUM_NationalDesignCode(AxisVM.ENationalDesignCode t) : this()
        {
            this.Value = new Structs.ENUM_NationalDesignCode(t);
        }
        public ENUM_NationalDesignCode(int t) : this()
        {
            this.Value = new Structs.ENUM_NationalDesignCode(t);
        }
        /// <summary>
        /// Duplicating an instance whose Value is null yields another instance with a null Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_NationalDesignCode(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxNDC";

        //
        // Summary:
        //     National design code.
        public override string TypeDescription => "National design code.";

        public override bool Equals(object obj)
        {
            // An object of any other runtime type is unequal. Two matching wrappers compare
            // through the wrapped values.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_NationalDesignCode b = (ENUM_NationalDesignCode)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // Numbers are tried first, so numeric text is read as an integer code and not as a
            // name.
            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_NationalDesignCode(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // The upper-cased text must be a table key, or the cast fails with Value
                // unchanged.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_NationalDesignCode((AxisVM.ENationalDesignCode)DictionaryForCasting[text.ToUpper()]);
                return true;
            }

            return false;


        }
        public override string ToString()
        {
            // A null Value prints a note pointing to the design code held in the model instead of
            // a value.
            if (Value == null) return "See NDC in AXISVM model.";
            else return Value.ToString();
        }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_NationalDesignCodeParameter : GH_PersistentParam<ENUM_NationalDesignCode>
    {
        public ENUM_NationalDesignCodeParameter()
          : base("AXISVM National Design Code", "AxNDC", "National Design Code.", "AXISVM", "Params")
        {

            this.SetPersistentData(new ENUM_NationalDesignCode());

        }
        /// <summary>
        /// Same as the parameterless constructor, except that the persistent data starts at ndc
        /// instead of Default.
        /// </summary>
        public ENUM_NationalDesignCodeParameter(AxisVM.ENationalDesignCode ndc)
          : base("AXISVM National Design Code", "AxNDC", "National Design Code.", "AXISVM", "Params")
        {

            this.SetPersistentData(new ENUM_NationalDesignCode(ndc));

        }
        /// <summary>
        /// Seeds an existing parameter with the code a component starts from, as the constructor
        /// above does (GH_Mat_Custom starts from Constants.ndc_custom).
        /// </summary>
        public void CreateEnumDefinition(AxisVM.ENationalDesignCode ndc)
        {
            // Overwrites whatever persistent data the parameter held before with this single code.
            this.SetPersistentData(new ENUM_NationalDesignCode(ndc));
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_NationalDesignCode;
        public override Guid ComponentGuid => new Guid("7346d0f7-56f0-41c4-b4bb-b437c68eb274");
        /// <summary>
        /// Both prompts return success with a default instance or an empty list and never ask the
        /// user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_NationalDesignCode value) { value = new ENUM_NationalDesignCode(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_NationalDesignCode> values) { values = new List<ENUM_NationalDesignCode>(); return GH_GetterResult.success; }

    }
}
