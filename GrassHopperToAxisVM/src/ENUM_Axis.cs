/*
 * Wraps an AxisVM axis direction enum as Grasshopper goo, paired with a hidden persistent
 * parameter that carries it. Values arrive either as integers or as names matched by upper-cased
 * text against a static dictionary built from EAxis. All constructors chain to the parameterless
 * one, which sets the default and fills the shared dictionary the first time it finds it empty.
 * String casts therefore depend on an instance having been constructed beforehand.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rhino.Geometry;
using AxisVM;
using Grasshopper;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_Axis : GH_Goo<Structs.ENUM_Axis>
    {
        /// <summary>
        /// One dictionary is shared by every ENUM_Axis. It is empty until the first parameterless
        /// constructor call replaces it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting; private set => _dictionaryForCasting = value;
        }

        /// <summary>
        /// Starts from the default axis. The emptiness check keeps the dictionary from being
        /// rebuilt on every construction.
        /// </summary>
        public ENUM_Axis()
        {
            this.Value = Structs.ENUM_Axis.Default;

            //Fill the _dictionaryForCasting
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EAxis));
        }

        /// <summary>
        /// Copy constructor used by Duplicate. The value is taken through the struct's Clone
        /// method.
        /// </summary>
        public ENUM_Axis(ENUM_Axis z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_Axis(EAxis t) : this()
        {
            this.Value = new Structs.ENUM_Axis(t);
        }

        /// <summary>
        /// Numeric constructor; the int goes straight to the struct constructor without any
        /// validation in this class.
        /// </summary>
        public ENUM_Axis(int t) : this()
        {
            this.Value = new Structs.ENUM_Axis(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_Axis(this);
        /// <summary>
        /// Validity is not checked; every instance reports true.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxAxis";
        public override string TypeDescription => "Directions";

        /// <summary>
        /// A different runtime type or null is never equal. Otherwise the wrapped values decide.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            var z = (ENUM_Axis)obj;
            return this.Value.Equals(z.Value);
        }

        /// <summary>
        /// Derived from the wrapped value, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// An int conversion is attempted before the name lookup. An input that converts to both,
        /// such as numeric text, is therefore read as a number.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // Null returns false and leaves Value as it was.
            if (source == null) return false;

            //Cast from int
            if (GH_Convert.ToInt32(source, out int sourceInt, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_Axis(sourceInt);
                return true;
            }

            //Cast from string
            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // The lookup uses the upper-cased text as the key, so mixed-case input matches
                // only if the stored key is its upper-case form.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_Axis((EAxis)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }

            // A failed cast returns false and leaves the previous Value in place.
            return false;
        }

        public override string ToString() => Value.ToString(); //Method for text panel visualization
    }

    /// <summary>
    /// Hidden AXISVM parameter whose persistent data begins as one default axis.
    /// </summary>
    public class ENUM_AxisParameter : GH_PersistentParam<ENUM_Axis>
    {
        public ENUM_AxisParameter()
          : base("AXISVM Axis", "AxAx", "Directions", "AXISVM", "Params")
        {
            // Constructing the default instance here also fills the casting dictionary as a side
            // effect.
            this.SetPersistentData(new ENUM_Axis());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => (System.Drawing.Bitmap)Properties.Resource1.ResourceManager.GetObject("ii_Axis", Properties.Resource1.Culture);

        /// <summary>
        /// Fixed identifier used when documents are saved and reopened; it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("113af490-b132-4dae-ede3-03757c9c8ef7");

        /// <summary>
        /// Prompts skip any user interaction. The singular prompt gives a default axis and reports
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_Axis value)
        {
            value = new ENUM_Axis();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_Axis> values)
        {
            // The plural prompt gives an empty list and reports success.
            values = new List<ENUM_Axis>();
            return GH_GetterResult.success;
        }
    }
}
