/*
 * Gives Grasshopper a data type and a hidden persistent parameter for
 * AxisVM.ETimberSLSDesignCreepMode. ENUM_TimberSLSCreepMode holds a
 * Structs.ENUM_TimberSLSCreepMode. Every constructor runs the parameterless one, which sets the
 * default and fills the class-wide name lookup when it is still empty. CastFrom reads that lookup
 * for names, and ENUM_TimberSLSCreepModeParameter starts with one default wrapper.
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

    #region ENUM_TimberSLSCreepMode

    public class ENUM_TimberSLSCreepMode : GH_Goo<Structs.ENUM_TimberSLSCreepMode>
    {
        /// <summary>
        /// Starts empty and is replaced, not added to, by the constructor's fill.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_TimberSLSCreepMode()
        {
            Value = Structs.ENUM_TimberSLSCreepMode.Default;
            // Guarded by Count, so after a non-empty fill the library call is skipped for every
            // later instance.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ETimberSLSDesignCreepMode));
        }

        public ENUM_TimberSLSCreepMode(ENUM_TimberSLSCreepMode z)
            : this()
        {
            // Clones the source value over the default that this() assigned; Duplicate relies on
            // this.
            Value = z.Value.Clone();
        }

        public ENUM_TimberSLSCreepMode(AxisVM.ETimberSLSDesignCreepMode t)
            : this()
        {
            Value = new Structs.ENUM_TimberSLSCreepMode(t);
        }

        public ENUM_TimberSLSCreepMode(Int32 t)
            : this()
        {
            // No validation here: the struct constructor receives the raw integer.
            Value = new Structs.ENUM_TimberSLSCreepMode(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_TimberSLSCreepMode(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxTimberSLSCreepMode"; }
        }

        public override String TypeDescription
        {
            get { return "Creep mode for timber design members (SLS)."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Exact runtime type only, so null and other goo types are unequal.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_TimberSLSCreepMode)obj;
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

            // Tried before the name lookup. For example, 2 or "2" sets Value from the integer 2
            // and returns true without checking the lookup at all.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_TimberSLSCreepMode(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Matches the upper-cased text against the stored keys. No match leaves Value
                // unchanged and returns false.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_TimberSLSCreepMode((AxisVM.ETimberSLSDesignCreepMode)DictionaryForCasting[_string.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override String ToString()
        {
            // The text shown for this value comes from the struct.
            return Value.ToString();
        }
    }

    #endregion ENUM_TimberSLSCreepMode

    #region ENUM_TimberSLSCreepModeParameter

    public class ENUM_TimberSLSCreepModeParameter : GH_PersistentParam<ENUM_TimberSLSCreepMode>
    {
        public ENUM_TimberSLSCreepModeParameter()
          : base("AXISVM Timber SLS Creep Mode", "AxTCM", "Creep mode for timber design members (SLS).", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_TimberSLSCreepMode());
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the parameter off the component tabs.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_TimberCreep; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions reference this parameter by this fixed GUID; changing it breaks
            // their link to it.
            get { return new Guid("4330def6-b31e-4233-94b1-ea28daec0d87"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_TimberSLSCreepMode value)
        {
            // Returns a default-valued wrapper and success; no user input is asked for.
            value = new ENUM_TimberSLSCreepMode();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TimberSLSCreepMode> values)
        {
            values = new List<ENUM_TimberSLSCreepMode>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_TimberSLSCreepModeParameter
}
