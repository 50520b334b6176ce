/*
 * Lets Grasshopper carry an AxisVM.ESteelBucklingCurves value as data: ENUM_SteelBucklingCurves
 * wraps a Structs.ENUM_SteelBucklingCurves and converts integers or names into it, and
 * ENUM_SteelBucklingCurvesParameter holds one wrapper as persistent data. Every constructor chains
 * to the parameterless one, so the first instance built fills the shared name lookup before
 * CastFrom can read it.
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

    #region ENUM_SteelBucklingCurves

    public class ENUM_SteelBucklingCurves : GH_Goo<Structs.ENUM_SteelBucklingCurves>
    {
        /// <summary>
        /// Static, so one lookup serves every instance. Its keys are text, its values are members
        /// of AxisVM.ESteelBucklingCurves, and CastFrom reads it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelBucklingCurves()
        {
            Value = Structs.ENUM_SteelBucklingCurves.Default;
            // Refilled only while empty. After the first non-empty fill, later instances skip the
            // library call, but an empty result makes every new instance try again.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelBucklingCurves));
        }

        public ENUM_SteelBucklingCurves(ENUM_SteelBucklingCurves z)
            : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_SteelBucklingCurves(AxisVM.ESteelBucklingCurves t)
            : this()
        {
            Value = new Structs.ENUM_SteelBucklingCurves(t);
        }

        public ENUM_SteelBucklingCurves(Int32 t)
            : this()
        {
            Value = new Structs.ENUM_SteelBucklingCurves(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_SteelBucklingCurves(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxSteelBucklingCurves"; }
        }

        public override String TypeDescription
        {
            get { return "Steel flexural buckling curves."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Requires the exact runtime type, so a subclass or any other goo is unequal even when
            // the wrapped values match.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_SteelBucklingCurves)obj;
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

            // Numbers are tried before names, using GH_Conversion.Both, so the text "3" becomes
            // the integer 3 and skips the name lookup. Every integer is accepted here and passed
            // to the struct constructor.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelBucklingCurves(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Input is upper-cased first, so it matches only upper-case keys. An unknown name
                // falls through to false and leaves the current Value untouched.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelBucklingCurves((AxisVM.ESteelBucklingCurves)DictionaryForCasting[_string.ToUpper()]);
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

    #endregion ENUM_SteelBucklingCurves

    #region ENUM_SteelBucklingCurvesParameter

    public class ENUM_SteelBucklingCurvesParameter : GH_PersistentParam<ENUM_SteelBucklingCurves>
    {
        public ENUM_SteelBucklingCurvesParameter()
          : base("AXISVM Steel Buckling Curves", "AxSBC", "Steel flexural buckling curves.", "AXISVM", "Params")
        {
            // Gives the parameter a default-valued wrapper as its stored data.
            SetPersistentData(new ENUM_SteelBucklingCurves());
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SteelBucklingCurves; }
        }

        /// <summary>
        /// Grasshopper identifies this parameter by this GUID in saved files, so it must stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("0bd66419-c19e-4cca-ba9e-0a26d9e9ef4e"); }
        }

        /// <summary>
        /// No interactive picking: returns a default-valued wrapper and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelBucklingCurves value)
        {
            value = new ENUM_SteelBucklingCurves();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelBucklingCurves> values)
        {
            values = new List<ENUM_SteelBucklingCurves>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_SteelBucklingCurvesParameter
}
