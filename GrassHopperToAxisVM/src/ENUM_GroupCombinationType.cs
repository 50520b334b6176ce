/*
 * Holds a Structs.ENUM_GroupCombinationType inside Grasshopper goo and handles comparison,
 * hashing, duplication and conversion from incoming data. All constructors route through the
 * parameterless one. It assigns the default and, if the shared lookup is still empty, builds it
 * from the EGroupCombinationType enum. CastFrom first tries the input as an integer, then as text
 * looked up in that shared table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_GroupCombinationType : GH_Goo<Structs.ENUM_GroupCombinationType>
    {
        /// <summary>
        /// One table per class, not per instance: every ENUM_GroupCombinationType reads the same
        /// dictionary.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_GroupCombinationType()
        {
            this.Value = Structs.ENUM_GroupCombinationType.Default;
            // Lazy fill: the first constructed instance populates the table, and later
            // constructions skip this because Count is no longer zero.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EGroupCombinationType));
        }

        // Copy Contructor
        public ENUM_GroupCombinationType(ENUM_GroupCombinationType z) : this()
        {
            // Duplicate relies on this constructor, so a duplicated goo gets its Value from Clone
            // rather than from the same reference assignment.
            this.Value = z.Value.Clone();
        }

        public ENUM_GroupCombinationType(EGroupCombinationType t) : this()
        {
            this.Value = new Structs.ENUM_GroupCombinationType(t);
        }

        public ENUM_GroupCombinationType(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_GroupCombinationType(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_GroupCombinationType(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxGroupCombType"; } }
        public override string TypeDescription { get { return "Exclusive or additive behaviour of load cases of groups when determining the critical combination."; } }

        public override bool Equals(Object obj)
        {
            // Values of other types, including subclasses, are rejected before any cast, so the
            // cast below cannot fail.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_GroupCombinationType toCompare = (ENUM_GroupCombinationType)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // The hash comes from Value only, which keeps it consistent with Equals: two goo that
            // are equal give the same hash.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            // A null source returns false at once and keeps the current Value.
            if (source == null) return false;

            Int32 intValue;
            // The integer path wins whenever GH_Convert succeeds, so a numeric input never reaches
            // the name lookup. The integer is passed on as is.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_GroupCombinationType(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Upper-casing makes the name match case-insensitive. For example, "xyz" and "Xyz"
                // both look up "XYZ".
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_GroupCombinationType((AxisVM.EGroupCombinationType)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            // Reached when the input is neither an integer nor a known name. Value is left as it
            // was.
            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
