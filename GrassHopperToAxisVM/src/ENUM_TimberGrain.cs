/*
 * Wraps an AxisVM.ETimberGrain value as Grasshopper data in a Structs.ENUM_TimberGrain, with no
 * parameter class of its own. A static lookup built by the first constructed instance lets
 * CastFrom turn upper-cased names into enum members, after integers have been tried.
 */
namespace GrassHopperToAxisVM
{
    #region using

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using System;
    using System.Collections.Generic;

    #endregion using

    #region ENUM_TimberGrain

    public class ENUM_TimberGrain : GH_Goo<Structs.ENUM_TimberGrain>
    {
        /// <summary>
        /// Class-wide map from text keys to AxisVM.ETimberGrain members. It is filled lazily and
        /// never cleared here.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_TimberGrain()
        {
            Value = Structs.ENUM_TimberGrain.Default;
            // Skipped once the map has entries, so later instances reuse the first result.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ETimberGrain));
        }

        public ENUM_TimberGrain(ENUM_TimberGrain z)
            : this()
        {
            // Replaces the default from this() with the source's cloned value.
            Value = z.Value.Clone();
        }

        public ENUM_TimberGrain(AxisVM.ETimberGrain t)
            : this()
        {
            Value = new Structs.ENUM_TimberGrain(t);
        }

        public ENUM_TimberGrain(Int32 t)
            : this()
        {
            Value = new Structs.ENUM_TimberGrain(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_TimberGrain(this);
        }

        public override Boolean IsValid
        {
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxTimberGrain"; }
        }

        public override String TypeDescription
        {
            get { return "Grain direction of tapered timber design members."; }
        }

        public override Boolean Equals(Object obj)
        {
            // An exact type match is required, so other goo types holding an equal value still
            // compare false.
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_TimberGrain)obj;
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

            // Integers are tried first. For example, the text "0" converts here and returns true,
            // so it is never looked up as a name.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_TimberGrain(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Upper-cases the text before lookup. Unmatched text falls through to false with
                // Value unchanged.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_TimberGrain((AxisVM.ETimberGrain)DictionaryForCasting[_string.ToUpper()]);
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

    #endregion ENUM_TimberGrain
}
