/*
 * Makes an AxisVM.ESIASLSFuncCheckMode value usable as Grasshopper data. ENUM_TDSIAFuncCheckMode
 * stores a Structs.ENUM_TDSIAFuncCheckMode, and ENUM_TDSIAFuncCheckModeParameter is a hidden
 * persistent parameter holding one default-valued instance. Integers and names reach the struct
 * through CastFrom, with names resolved via a class-wide lookup that the first constructed
 * instance builds.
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

    #region ENUM_TDSIAFuncCheckMode

    public class ENUM_TDSIAFuncCheckMode : GH_Goo<Structs.ENUM_TDSIAFuncCheckMode>
    {
        /// <summary>
        /// One lookup per class, keyed by text, holding AxisVM.ESIASLSFuncCheckMode members as
        /// boxed Enum values.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_TDSIAFuncCheckMode()
        {
            Value = Structs.ENUM_TDSIAFuncCheckMode.Default;
            // Every other constructor chains here, so whichever constructor runs first triggers
            // the fill.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESIASLSFuncCheckMode));
        }

        public ENUM_TDSIAFuncCheckMode(ENUM_TDSIAFuncCheckMode z)
            : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_TDSIAFuncCheckMode(AxisVM.ESIASLSFuncCheckMode t)
            : this()
        {
            Value = new Structs.ENUM_TDSIAFuncCheckMode(t);
        }

        public ENUM_TDSIAFuncCheckMode(Int32 t)
            : this()
        {
            // The integer is handed straight to the struct; no range check happens here.
            Value = new Structs.ENUM_TDSIAFuncCheckMode(t);
        }

        public override IGH_Goo Duplicate()
        {
            // Copies through the copy constructor, which clones Value.
            return new ENUM_TDSIAFuncCheckMode(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxTimberSLSFuncCheckMode"; }
        }

        public override String TypeDescription
        {
            get { return "Funcionality limit state check mode for timber design members (SLS)."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Type comparison uses GetType, so only exact ENUM_TDSIAFuncCheckMode instances can be
            // equal.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_TDSIAFuncCheckMode)obj;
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

            // GH_Conversion.Both allows primary and secondary conversions, so numeric text also
            // takes this branch. It always returns true, and the name lookup below only sees text
            // that is not a number.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_TDSIAFuncCheckMode(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    // The cast is needed because the dictionary stores values as Enum. It holds
                    // because the constructor builds the lookup from AxisVM.ESIASLSFuncCheckMode.
                    Value = new Structs.ENUM_TDSIAFuncCheckMode((AxisVM.ESIASLSFuncCheckMode)DictionaryForCasting[_string.ToUpper()]);
                    return true;
                }
            }

            // Null, unconvertible or unknown input ends here with Value unchanged.
            return false;
        }

        public override String ToString()
        {
            return Value.ToString();
        }
    }

    #endregion ENUM_TDSIAFuncCheckMode

    #region ENUM_TDSIAFuncCheckModeParameter

    public class ENUM_TDSIAFuncCheckModeParameter : GH_PersistentParam<ENUM_TDSIAFuncCheckMode>
    {
        public ENUM_TDSIAFuncCheckModeParameter()
          : base("AXISVM Timber SLS Func. Check Mode", "AxTFCM", "Funcionality limit state check mode for timber design members (SLS).", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_TDSIAFuncCheckMode());
        }

        public override GH_Exposure Exposure
        {
            // Hidden, so the parameter is not placed on the component tabs.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_TimberDuct; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("3807236e-54e4-4002-9ad1-e6aa1c6699ee"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_TDSIAFuncCheckMode value)
        {
            // Returns a default-valued wrapper and success without prompting.
            value = new ENUM_TDSIAFuncCheckMode();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TDSIAFuncCheckMode> values)
        {
            values = new List<ENUM_TDSIAFuncCheckMode>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_TDSIAFuncCheckModeParameter
}
