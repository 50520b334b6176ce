/*
 * Lets a Structs.ENUM_LEEccType value travel as Grasshopper goo, with equality, hashing, copying
 * and conversion. The parameterless constructor, reached by every other constructor, sets the
 * default. On first use it also loads a lookup from the ELEEccType enum, shared across instances.
 * CastFrom turns integers or recognised names into a new wrapped value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LEEccType : GH_Goo<Structs.ENUM_LEEccType>
    {
        /// <summary>
        /// Static, so every ENUM_LEEccType instance reads and refills the same table.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_LEEccType()
        {
            this.Value = Structs.ENUM_LEEccType.Default;
            // Filled lazily by the first instance; a non-empty table stops later refills.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ELEEccType));
        }

        // Copy Contructor
        public ENUM_LEEccType(ENUM_LEEccType z) : this()
        {
            // Duplicate depends on this constructor, so a copy's Value is the result of Clone.
            this.Value = z.Value.Clone();
        }

        public ENUM_LEEccType(ELEEccType t) : this()
        {
            this.Value = new Structs.ENUM_LEEccType(t);
        }

        public ENUM_LEEccType(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_LEEccType(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_LEEccType(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxLineEccType"; } }
        public override string TypeDescription { get { return "Types of line element eccentricities."; } }

        public override bool Equals(Object obj)
        {
            // Only the identical runtime type is comparable; null and other types give false.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_LEEccType toCompare = (ENUM_LEEccType)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // Uses only Value, consistent with Equals.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            // Null is rejected and Value stays as it was.
            if (source == null) return false;

            Int32 intValue;
            // The integer path is tried first and wins whenever GH_Convert succeeds. The number is
            // not checked against the enum here.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LEEccType(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Names are matched after upper-casing, so "ghi" and "GHI" find the same entry. An
                // unknown name returns false.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_LEEccType((AxisVM.ELEEccType)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
