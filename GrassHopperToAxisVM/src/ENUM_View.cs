/*
 * Wraps an AxisVM.EView value for Grasshopper as ENUM_View around a Structs.ENUM_View, with
 * ENUM_ViewParameter as a hidden persistent parameter seeded with a default instance. Constructors
 * share one setup path that sets the default and builds the class-wide name lookup, which CastFrom
 * uses for text that is not an integer.
 */
namespace GrassHopperToAxisVM
{
    #region using

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    #endregion using

    #region ENUM_View

    public class ENUM_View : GH_Goo<Structs.ENUM_View>
    {
        /// <summary>
        /// One map per class from text keys to AxisVM.EView members.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_View()
        {
            Value = Structs.ENUM_View.Default;
            // Built once: later instances find a non-empty map and skip the call.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EView));
        }

        public ENUM_View(ENUM_View z)
            : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_View(AxisVM.EView t)
            : this()
        {
            Value = new Structs.ENUM_View(t);
        }

        public ENUM_View(Int32 t)
            : this()
        {
            // Passes the integer unchecked to the struct, replacing the default.
            Value = new Structs.ENUM_View(t);
        }

        public override IGH_Goo Duplicate()
        {
            // Creates a new wrapper through the copy constructor, which clones Value.
            return new ENUM_View(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxView"; }
        }

        public override String TypeDescription
        {
            get { return "Model view (front, top, side, perspective)."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Null or a different runtime type is unequal, so the cast below cannot throw.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_View)obj;
                return Value.Equals(other.Value);
            }
        }

        public override Int32 GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override Boolean CastFrom(object source)
        {
            if (source == null) return false;

            // Numbers come first: a source such as 1 or "1" sets Value and returns true before any
            // name lookup happens.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_View(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Upper-cases the input for the lookup. An unmatched name ends with false and
                // Value unchanged.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_View((AxisVM.EView)DictionaryForCasting[_string.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override String ToString()
        {
            return Value.ToString();
        }
    }

    #endregion ENUM_View

    #region ENUM_ViewParameter

    public class ENUM_ViewParameter : GH_PersistentParam<ENUM_View>
    {
        public ENUM_ViewParameter()
          : base("AXISVM View", "AxView", "Model view (front, top, side, perspective).", "AXISVM", "Params")
        {
            // Stores one default-valued wrapper as the parameter's persistent data.
            SetPersistentData(new ENUM_View());
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_View; }
        }

        public override Guid ComponentGuid
        {
            // Fixed identity that saved Grasshopper files use to restore this parameter.
            get { return new Guid("7a5fb6ed-b6e2-4da6-b6a7-5eac0263783f"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_View value)
        {
            value = new ENUM_View();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_View> values)
        {
            // Returns an empty list with success; nothing is prompted.
            values = new List<ENUM_View>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_ViewParameter
}
