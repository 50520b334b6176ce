/*
 * Wraps an AxisVM auto-eccentricity enum value as Grasshopper goo, and supplies a hidden
 * persistent parameter that carries it between components. Casting accepts an integer, or a name
 * looked up by its upper-cased text in a static dictionary built from EAutoExcentricityType. Every
 * constructor chains to the parameterless one, which sets the default value and builds the shared
 * dictionary if it is still empty. Name lookups therefore work only after at least one instance
 * has been created.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rhino.Geometry;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_AutoExcentricityType : GH_Goo<Structs.ENUM_AutoExcentricityType>
    {
        /// <summary>
        /// Shared by all instances of this class. It stays empty until the first constructor call
        /// replaces it with the dictionary built from the enum.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting; private set => _dictionaryForCasting = value;
        }

        /// <summary>
        /// Sets the default value, then fills the casting dictionary. The Count check means the
        /// build runs only while the dictionary is empty, so later instances reuse it.
        /// </summary>
        public ENUM_AutoExcentricityType()
        {
            this.Value = Structs.ENUM_AutoExcentricityType.Default;

            //Fill the _dictionaryForCasting
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EAutoExcentricityType));
        }

        /// <summary>
        /// Used by Duplicate. The wrapped value is taken through its Clone method instead of being
        /// assigned directly.
        /// </summary>
        public ENUM_AutoExcentricityType(ENUM_AutoExcentricityType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_AutoExcentricityType(EAutoExcentricityType t) : this()
        {
            this.Value = new Structs.ENUM_AutoExcentricityType(t);
        }

        /// <summary>
        /// Lets CastFrom and other callers build a value from a raw number. No range check happens
        /// here; that is left to the struct constructor.
        /// </summary>
        public ENUM_AutoExcentricityType(int t) : this()
        {
            this.Value = new Structs.ENUM_AutoExcentricityType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_AutoExcentricityType(this);
        /// <summary>
        /// Every instance reports itself as valid, whatever number it was built from.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxAutoEccType";
        public override string TypeDescription => "Types of auto eccentricity for ribs.";

        /// <summary>
        /// Objects are equal only when they have the exact same runtime type and equal wrapped
        /// values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            var z = (ENUM_AutoExcentricityType)obj;
            return this.Value.Equals(z.Value);
        }

        /// <summary>
        /// The hash is taken from the wrapped value, so instances that are equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// The integer conversion is tried before the name lookup. Any input that GH_Convert can
        /// turn into an int is therefore treated as a number and never reaches the dictionary.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // Null input fails at once and leaves Value unchanged.
            if (source == null) return false;

            //Cast from int
            if (GH_Convert.ToInt32(source, out int sourceInt, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_AutoExcentricityType(sourceInt);
                return true;
            }

            //Cast from string
            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // The key is the upper-cased input. Text "abc", for example, is looked up as "ABC"
                // and matches only if the dictionary holds that key.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_AutoExcentricityType((EAutoExcentricityType)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }

            // Input that converts to neither form, and names missing from the dictionary, both
            // return false without changing Value.
            return false;
        }

        public override string ToString() => Value.ToString(); //Method for text panel visualization
    }

    /// <summary>
    /// Hidden persistent parameter in the AXISVM Params category. Its persistent data starts as a
    /// single default-valued instance.
    /// </summary>
    public class ENUM_AutoExcentricityTypeParameter : GH_PersistentParam<ENUM_AutoExcentricityType>
    {
        public ENUM_AutoExcentricityTypeParameter()
          : base("AXISVM Auto Eccentricity Type", "AxAEccT", "Types of auto eccentricity for ribs.", "AXISVM", "Params")
        {
            // Building the default instance also runs the dictionary fill, so casting by name is
            // ready once this parameter exists.
            this.SetPersistentData(new ENUM_AutoExcentricityType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon =>(System.Drawing.Bitmap)Properties.Resource1.ResourceManager.GetObject("ii_AutoEccentricityType", Properties.Resource1.Culture);

        /// <summary>
        /// This GUID identifies the parameter in saved definitions, so changing it breaks files
        /// that already use it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("14385ef7-cb8b-6b05-866c-12af82081dd9");

        /// <summary>
        /// There is no interactive prompt. The singular prompt returns a fresh default instance and
        /// reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_AutoExcentricityType value)
        {
            value = new ENUM_AutoExcentricityType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_AutoExcentricityType> values)
        {
            // The plural prompt returns an empty list and still reports success.
            values = new List<ENUM_AutoExcentricityType>();
            return GH_GetterResult.success;
        }
    }
}
