/*
 * Wraps a Structs.ENUM_DegreeOfFreedom value as Grasshopper goo so it can travel between
 * components, be compared, and be converted from integers or text. Every constructor chains to the
 * parameterless one. That constructor sets the default value and, on first use, fills a name
 * lookup from the EDegreeOfFreedom enum that all instances share. CastFrom consults that lookup
 * only when the incoming value is not a number. Duplicate goes through the copy constructor, so
 * each copy takes its Value from Clone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_DegreeOfFreedom : GH_Goo<Structs.ENUM_DegreeOfFreedom>
    {
        /// <summary>
        /// Static, so one table serves every instance of this class. It starts empty and is
        /// replaced only by the first constructor call that finds it empty.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_DegreeOfFreedom()
        {
            this.Value = Structs.ENUM_DegreeOfFreedom.Default;
            // The Count check makes the fill run once per process. If the fill returned an empty
            // table, the check would run it again on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EDegreeOfFreedom));
        }

        // Copy Contructor
        public ENUM_DegreeOfFreedom(ENUM_DegreeOfFreedom z) : this()
        {
            // this() has already set the default and filled the lookup, so only Value needs
            // overwriting here.
            this.Value = z.Value.Clone();
        }

        public ENUM_DegreeOfFreedom(EDegreeOfFreedom t) : this()
        {
            this.Value = new Structs.ENUM_DegreeOfFreedom(t);
        }

        public ENUM_DegreeOfFreedom(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_DegreeOfFreedom(t);
        }

        #region IGH_Goo Members
        public override IGH_Goo Duplicate() => new ENUM_DegreeOfFreedom(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxDOF"; } }
        public override string TypeDescription { get { return "Contains predefined settings to fix one or more degrees of freedom of the structure."; } }

        public override bool Equals(Object obj)
        {
            // An exact runtime type match is required, so an instance of a derived type never
            // compares equal. After that, equality rests on Value alone, as GetHashCode does.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_DegreeOfFreedom toCompare = (ENUM_DegreeOfFreedom)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            if (source == null) return false;

            Int32 intValue;
            // Integer conversion is tried before text, so anything GH_Convert can read as an Int32
            // takes this branch. The number goes straight to the struct constructor and is not
            // checked against the enum here.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_DegreeOfFreedom(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // The input is upper-cased for both the check and the lookup, so "abc" and "ABC"
                // reach the same key. Text with no matching key falls through to false and leaves
                // Value unchanged.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_DegreeOfFreedom((AxisVM.EDegreeOfFreedom)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
