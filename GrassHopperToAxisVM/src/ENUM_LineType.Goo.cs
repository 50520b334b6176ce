/*
 * Holds a Structs.ENUM_LineType as Grasshopper goo and supplies equality, hashing, duplication and
 * conversion. The parameterless constructor runs first in every construction path. It sets the
 * default and, if the shared lookup is empty, fills it from the ELineType enum. CastFrom converts
 * an integer directly, or a name via that lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineType : GH_Goo<Structs.ENUM_LineType>
    {
        /// <summary>
        /// Static, so all ENUM_LineType instances share this one table.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_LineType()
        {
            this.Value = Structs.ENUM_LineType.Default;
            // Lazy one-time fill, triggered by whichever instance is constructed first.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ELineType));
        }

        // Copy Contructor
        public ENUM_LineType(ENUM_LineType z) : this()
        {
            // Value is taken from Clone once this() has run.
            this.Value = z.Value.Clone();
        }

        public ENUM_LineType(ELineType t) : this()
        {
            this.Value = new Structs.ENUM_LineType(t);
        }

        public ENUM_LineType(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_LineType(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_LineType(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxLineType"; } }
        public override string TypeDescription { get { return "Structural type of the line. Simple line means: only geometry."; } }

        public override bool Equals(Object obj)
        {
            // Requires the exact runtime type; null or any other type returns false.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_LineType toCompare = (ENUM_LineType)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // Uses only Value, so equal goo hash the same.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            // A null source fails without changing Value.
            if (source == null) return false;

            Int32 intValue;
            // Integer conversion takes priority, so convertible input never reaches the name
            // lookup. The number is passed on unchecked.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LineType(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Matching is case-insensitive through upper-casing, so "vw" and "VW" find the
                // same key. An unknown name falls through to false.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_LineType((AxisVM.ELineType)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
