/*
 * Turns an AxisVM.ESteelLoadPosition choice into Grasshopper data. ENUM_SteelLoadPosition holds a
 * Structs.ENUM_SteelLoadPosition as its Value, accepts integers or names through CastFrom and
 * displays through the struct's ToString. ENUM_SteelLoadPositionParameter is a hidden persistent
 * parameter seeded with a default-valued wrapper. The class-wide name lookup is shared by all
 * instances and built on first construction.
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

    #region ENUM_SteelLoadPosition

    public class ENUM_SteelLoadPosition : GH_Goo<Structs.ENUM_SteelLoadPosition>
    {
        /// <summary>
        /// Shared across all instances. There is one copy per class, built from
        /// AxisVM.ESteelLoadPosition and replaced only through the private setter.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }

            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SteelLoadPosition()
        {
            Value = Structs.ENUM_SteelLoadPosition.Default;
            // Runs after Value is set to the default. Because every other constructor calls this()
            // first, the lookup exists before any conversion uses it.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ESteelLoadPosition));
        }

        public ENUM_SteelLoadPosition(ENUM_SteelLoadPosition z)
            : this()
        {
            // The source's cloned value replaces the default that this() assigned, so Duplicate
            // returns a new wrapper holding that clone.
            Value = z.Value.Clone();
        }

        public ENUM_SteelLoadPosition(AxisVM.ESteelLoadPosition t)
            : this()
        {
            Value = new Structs.ENUM_SteelLoadPosition(t);
        }

        public ENUM_SteelLoadPosition(Int32 t)
            : this()
        {
            Value = new Structs.ENUM_SteelLoadPosition(t);
        }

        public override IGH_Goo Duplicate()
        {
            return new ENUM_SteelLoadPosition(this);
        }

        public override Boolean IsValid
        {
            // No check is made on the wrapped value, so every instance reports itself valid.
            get { return true; }
        }

        public override String TypeName
        {
            get { return "AxSteelLoadPosition"; }
        }

        public override String TypeDescription
        {
            get { return "Load position for steel design members."; }
        }

        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (!GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                var other = (ENUM_SteelLoadPosition)obj;
                return Value.Equals(other.Value);
            }
        }

        public override Int32 GetHashCode()
        {
            // Delegates to the wrapped value so that hashing agrees with Equals.
            return Value.GetHashCode();
        }

        public override Boolean CastFrom(object source)
        {
            if (source == null) return false;

            // Integer conversion comes first. Any source GH_Convert can turn into an Int32,
            // including numeric text, is accepted with true, so the name lookup is reached only
            // when that conversion fails.
            if (GH_Convert.ToInt32(source, out Int32 _cast, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SteelLoadPosition(_cast);
                return true;
            }

            if (GH_Convert.ToString(source, out String _string, GH_Conversion.Both))
            {
                // Looks up the upper-cased text. A name that is absent returns false below, and
                // Value keeps what it held.
                if (DictionaryForCasting.ContainsKey(_string.ToUpper()))
                {
                    Value = new Structs.ENUM_SteelLoadPosition((AxisVM.ESteelLoadPosition)DictionaryForCasting[_string.ToUpper()]);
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

    #endregion ENUM_SteelLoadPosition

    #region ENUM_SteelLoadPositionParameter

    public class ENUM_SteelLoadPositionParameter : GH_PersistentParam<ENUM_SteelLoadPosition>
    {
        public ENUM_SteelLoadPositionParameter()
          : base("AXISVM Steel Load Position", "AxSLP", "Load position for steel design members.", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_SteelLoadPosition());
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps this parameter out of the component tabs.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SteelLoadPosition; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("80f52e83-3558-47c2-906b-7b816cf9c23d"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelLoadPosition value)
        {
            value = new ENUM_SteelLoadPosition();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelLoadPosition> values)
        {
            // Returns an empty list with success instead of asking the user for values.
            values = new List<ENUM_SteelLoadPosition>();
            return GH_GetterResult.success;
        }
    }

    #endregion ENUM_SteelLoadPositionParameter
}
