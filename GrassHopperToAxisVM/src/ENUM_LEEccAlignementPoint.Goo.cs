/*
 * Wraps a Structs.ENUM_LEEccAlignementPoint for use as Grasshopper goo, covering comparison,
 * hashing, duplication and conversion. Each constructor first runs the parameterless one. That
 * constructor assigns the default and, when the shared lookup is still empty, fills it from the
 * ELEEccAlignementPoint enum. CastFrom accepts either an integer or a name. Names are upper-cased
 * before being looked up in that table, and inputs that match neither leave the current value in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LEEccAlignementPoint : GH_Goo<Structs.ENUM_LEEccAlignementPoint>
    {
        /// <summary>
        /// Static backing field: one dictionary for every instance of this class, empty until the
        /// first constructor fills it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_LEEccAlignementPoint()
        {
            this.Value = Structs.ENUM_LEEccAlignementPoint.Default;
            // Guarding on Count makes the fill happen once; later instances reuse the same table.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ELEEccAlignementPoint));
        }

        // Copy Contructor
        public ENUM_LEEccAlignementPoint(ENUM_LEEccAlignementPoint z) : this()
        {
            // Because this() runs first, the copy also ensures the lookup exists before Value is
            // overwritten with the clone.
            this.Value = z.Value.Clone();
        }

        public ENUM_LEEccAlignementPoint(ELEEccAlignementPoint t) : this()
        {
            this.Value = new Structs.ENUM_LEEccAlignementPoint(t);
        }

        public ENUM_LEEccAlignementPoint(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_LEEccAlignementPoint(t);
        }

        #region IGH_Goo Members
        /// <summary>
        /// Returns a new goo built by the copy constructor, not this instance.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_LEEccAlignementPoint(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxLineEccAligmnentPoint"; } }
        public override string TypeDescription { get { return "Alignment point on the cross-section envelope box (used if line element eccentricity type is Ref, means: eccentricity is defined relative to another line element)."; } }

        public override bool Equals(Object obj)
        {
            // Equality needs the identical runtime type; a subclass instance or null yields false
            // before the cast.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_LEEccAlignementPoint toCompare = (ENUM_LEEccAlignementPoint)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // Derived only from Value, matching Equals, so equal goo hash alike.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            if (source == null) return false;

            Int32 intValue;
            // If the source converts to Int32, that number is used directly and the text path is
            // never tried. No range check against the enum happens in this method.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LEEccAlignementPoint(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Case-insensitive by upper-casing, so "def" and "DEF" hit the same entry. A
                // missing key falls through to false.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_LEEccAlignementPoint((AxisVM.ELEEccAlignementPoint)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            // Neither an integer nor a known name: the cast fails and Value keeps its previous
            // content.
            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
