/*
 * Puts a Structs.ENUM_LineNonLinearity inside Grasshopper goo so it can be passed, compared,
 * duplicated and cast from other data. Every constructor calls the parameterless one first. It
 * sets the default and, if needed, builds a shared lookup from the ELineNonLinearity enum.
 * CastFrom maps integers straight to the struct and text via that lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineNonLinearity : GH_Goo<Structs.ENUM_LineNonLinearity>
    {
        /// <summary>
        /// A single static table serves all instances of this class. It stays empty until the first
        /// constructor call fills it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_LineNonLinearity()
        {
            this.Value = Structs.ENUM_LineNonLinearity.Default;
            // The Count test limits the fill to the first construction that sees an empty table.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ELineNonLinearity));
        }

        // Copy Contructor
        public ENUM_LineNonLinearity(ENUM_LineNonLinearity z) : this()
        {
            // Runs after this(), so the lookup is ready and only Value is replaced by the clone.
            this.Value = z.Value.Clone();
        }

        public ENUM_LineNonLinearity(ELineNonLinearity t) : this()
        {
            this.Value = new Structs.ENUM_LineNonLinearity(t);
        }

        public ENUM_LineNonLinearity(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_LineNonLinearity(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_LineNonLinearity(this);
        /// <summary>
        /// Always valid: this property does no check against the enum.
        /// </summary>
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxLineNonlin"; } }
        public override string TypeDescription { get { return "Nonlinear behaviour types for truss elements, line supports, surface supports."; } }

        public override bool Equals(Object obj)
        {
            // Rejects null and any object whose runtime type differs, including subclasses, before
            // casting.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_LineNonLinearity toCompare = (ENUM_LineNonLinearity)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // Built from Value alone, so it agrees with Equals.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            if (source == null) return false;

            Int32 intValue;
            // An integer-convertible source goes this way and skips the name lookup. The integer
            // reaches the struct constructor without a range check in this method.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LineNonLinearity(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Upper-casing gives a case-insensitive match, so "mno" and "Mno" resolve to
                // "MNO". A missing key leads to false with Value unchanged.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_LineNonLinearity((AxisVM.ELineNonLinearity)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Display text comes from the wrapped value's own ToString.
        /// </summary>
        public override string ToString() => Value.ToString();
        #endregion

    }
}
