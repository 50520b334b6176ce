/*
 * Carries an AxisVM.ELoadPositionType value through Grasshopper as ENUM_TimberLoadPositionType,
 * which wraps a Structs.ENUM_TimberLoadPositionType, and exposes it as the hidden persistent
 * parameter ENUM_TimberLoadPositionTypeParameter. The first instance created builds the shared
 * name lookup. Afterwards, CastFrom maps integers directly and names through that lookup, and
 * ToString shows whatever the struct returns.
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

    #region ENUM_TimberLoadPositionType

    public class ENUM_TimberLoadPositionType : GH_Goo<Structs.ENUM_TimberLoadPositionType>
    {
        /// <summary>
        /// Static, so every instance and every CastFrom call reads the same map of text keys to
        /// AxisVM.ELoadPositionType members.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_TimberLoadPositionType()
        {
            // A new wrapper holds this default struct value until CastFrom or another constructor
            // replaces it.
            Value = Structs.ENUM_TimberLoadPositionType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadPositionType));
        }

        public ENUM_TimberLoadPositionType(ENUM_TimberLoadPositionType z)
            : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_TimberLoadPositionType(AxisVM.ELoadPositionType t)
            : this()
        {
            // Builds the struct from the given enum member after this() has run.
            Value = new Structs.ENUM_TimberLoadPositionType(t);
        }

        public ENUM_TimberLoadPositionType(Int32 t)
            : this()
        {
            Value = new Structs.ENUM_TimberLoadPositionType(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_TimberLoadPositionType(this);
        }

        public override Boolean IsValid
        {
            // Always true; a wrapper is considered valid whatever value it holds.
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxTimberLoadPositionType"; }
        }

        public override String TypeDescription
        {
            get { return "Load position type for timber design members."; }
        }

        public override Boolean Equals(Object obj)
        {
            // Checks for null and an exact type match before casting, so the cast that follows
            // cannot throw.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_TimberLoadPositionType)obj;
                return Value.Equals(other.Value);
            }
        }

        public override Int32 GetHashCode()
        {
            // Uses the same source as Equals, so equal wrappers hash alike.
            return Value.GetHashCode();
        }

        public override Boolean CastFrom(object source)
        {
            if (source == null) return false;

            // Any source convertible to Int32, whether a number or numeric text, is accepted here
            // and returns true. The name lookup is consulted only for text that is not numeric.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_TimberLoadPositionType(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // The lookup key is the upper-cased input, so "xyz" and "XYZ" resolve alike; a
                // miss returns false.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_TimberLoadPositionType((AxisVM.ELoadPositionType)DictionaryForCasting[_string.ToUpper()]);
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

    #endregion ENUM_TimberLoadPositionType

    #region ENUM_TimberLoadPositionTypeParameter

    public class ENUM_TimberLoadPositionTypeParameter : GH_PersistentParam<ENUM_TimberLoadPositionType>
    {
        public ENUM_TimberLoadPositionTypeParameter()
          : base("AXISVM Timber Load Position Type", "AxTLPT", "Load position type for timber design members.", "AXISVM", "Params")
        {
            // A default-valued wrapper becomes the parameter's persistent data.
            SetPersistentData(new ENUM_TimberLoadPositionType());
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_TimberLoadPosition; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper finds this parameter in saved definitions by this GUID; keep it
            // unchanged.
            get { return new Guid("a320d690-27d2-4cd6-bb7e-82fe37fa93e6"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_TimberLoadPositionType value)
        {
            value = new ENUM_TimberLoadPositionType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TimberLoadPositionType> values)
        {
            // No prompting: returns an empty list and reports success.
            values = new List<ENUM_TimberLoadPositionType>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_TimberLoadPositionTypeParameter
}
