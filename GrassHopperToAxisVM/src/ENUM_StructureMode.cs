/*
 * Wraps AxisVM.EStructureMode so it can travel through Grasshopper wires and be stored in a hidden
 * parameter. Construction sets the default struct value and fills the shared name lookup once.
 * CastFrom then converts integers or upper-cased names into a new Structs.ENUM_StructureMode, and
 * Duplicate copies through the copy constructor.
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

    #region ENUM_StructureMode

    public class ENUM_StructureMode : GH_Goo<Structs.ENUM_StructureMode>
    {
        /// <summary>
        /// Static field initialised empty. It stays empty until the first parameterless constructor
        /// call fills it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_StructureMode()
        {
            Value = Structs.ENUM_StructureMode.Default;
            // The Count check makes the fill happen once per class. An empty result from the
            // library leaves it to be retried by the next instance.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EStructureMode));
        }

        public ENUM_StructureMode(ENUM_StructureMode z)
            : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_StructureMode(AxisVM.EStructureMode t)
            : this()
        {
            // Overrides the default set by this() with a struct built from the enum member.
            Value = new Structs.ENUM_StructureMode(t);
        }

        public ENUM_StructureMode(Int32 t)
            : this()
        {
            Value = new Structs.ENUM_StructureMode(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_StructureMode(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxStructMode"; }
        }

        public override String TypeDescription
        {
            get { return "How the moving load is applied on the structure start/end."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Null and objects of another runtime type give false before the cast below, so that
            // cast cannot throw.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_StructureMode)obj;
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

            // A source that converts to Int32 wins. For example, 1 and "1" both set Value from the
            // integer 1 and return true without consulting the name lookup.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_StructureMode(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Only text that, after ToUpper, equals a stored key converts. For example, "abc"
                // is looked up as "ABC".
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_StructureMode((AxisVM.EStructureMode)DictionaryForCasting[_string.ToUpper()]);
                    return true;
                }
            }

            // Reached for input that cannot be converted; Value is left unchanged.
            return false;
        }

        public override String ToString()
        {
            return Value.ToString();
        }
    }

    #endregion ENUM_StructureMode

    #region ENUM_StructureModeParameter

    public class ENUM_StructureModeParameter : GH_PersistentParam<ENUM_StructureMode>
    {
        public ENUM_StructureModeParameter()
          : base("AXISVM Structure Mode", "AxSM", "How the moving load is applied on the structure start/end.", "AXISVM", "Params")
        {
            // Seeds the parameter with one default-valued wrapper as persistent data.
            SetPersistentData(new ENUM_StructureMode());
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_MovingMode; }
        }

        public override Guid ComponentGuid
        {
            // Fixed GUID by which saved Grasshopper files find this parameter; do not change it.
            get { return new Guid("a6f633d4-abaf-4356-a85c-060d4c9a3e6b"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_StructureMode value)
        {
            value = new ENUM_StructureMode();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_StructureMode> values)
        {
            values = new List<ENUM_StructureMode>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_StructureModeParameter
}
