/*
 * Carries a Structs.ENUM_HollowHoleType inside Grasshopper goo so components can pass, compare and
 * convert it. The parameterless constructor, which every other constructor calls first, sets the
 * default. On first use it also builds a lookup from the EHollowHoleType enum that all instances
 * share. CastFrom maps integers directly and text through that lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_HollowHoleType : GH_Goo<Structs.ENUM_HollowHoleType>
    {
        /// <summary>
        /// Shared by all instances of this class. It begins empty and is swapped for a filled table
        /// by the constructor.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_HollowHoleType()
        {
            this.Value = Structs.ENUM_HollowHoleType.Default;
            // Runs the fill only while the table is empty, so typically just for the first
            // instance created.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EHollowHoleType));
        }

        // Copy Contructor
        public ENUM_HollowHoleType(ENUM_HollowHoleType z) : this()
        {
            // Value comes from Clone, after this() has already set the default and ensured the
            // lookup exists.
            this.Value = z.Value.Clone();
        }

        public ENUM_HollowHoleType(EHollowHoleType t) : this()
        {
            this.Value = new Structs.ENUM_HollowHoleType(t);
        }

        public ENUM_HollowHoleType(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_HollowHoleType(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_HollowHoleType(this);
        /// <summary>
        /// Reports valid unconditionally; no check against the enum happens here.
        /// </summary>
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxHollowHoleType"; } }
        public override string TypeDescription { get { return "Hole geometry for hollow domains."; } }

        public override bool Equals(Object obj)
        {
            // Only an object of exactly this runtime type is compared; anything else, or null, is
            // unequal.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_HollowHoleType toCompare = (ENUM_HollowHoleType)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            // Null input fails immediately without touching Value.
            if (source == null) return false;

            Int32 intValue;
            // Numbers are tried first, so an input GH_Convert reads as an Int32 never goes to the
            // name lookup. The integer is handed to the struct constructor unchecked.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_HollowHoleType(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // The text is upper-cased before lookup, so "pqr" and "PQR" select the same key.
                // An unknown name falls through to return false.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_HollowHoleType((AxisVM.EHollowHoleType)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Text shown for this goo in Grasshopper comes from the wrapped value's own ToString.
        /// </summary>
        public override string ToString() => Value.ToString();
        #endregion

    }
}
