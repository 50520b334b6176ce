/*
 * Makes a Structs.ENUM_LineSupportType usable as Grasshopper goo, with comparison, hashing,
 * duplication and conversion. All constructors chain to the parameterless one. It applies the
 * default value and, the first time, fills a lookup from the ELineSupportType enum that every
 * instance shares. CastFrom tries the input as an integer first, then as a name in that lookup,
 * and leaves the value untouched if both fail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineSupportType : GH_Goo<Structs.ENUM_LineSupportType>
    {
        /// <summary>
        /// Static storage: one dictionary for the whole class, read by every instance's CastFrom.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_LineSupportType()
        {
            this.Value = Structs.ENUM_LineSupportType.Default;
            // Filled only while empty, so the enum is read on the first construction and then
            // reused.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ELineSupportType));
        }

        // Copy Contructor
        public ENUM_LineSupportType(ENUM_LineSupportType z) : this()
        {
            // The copy's Value is produced by Clone, after this() has set up the default and the
            // lookup.
            this.Value = z.Value.Clone();
        }

        public ENUM_LineSupportType(ELineSupportType t) : this()
        {
            this.Value = new Structs.ENUM_LineSupportType(t);
        }

        public ENUM_LineSupportType(Int32 t) : this()
        {
            this.Value = new Structs.ENUM_LineSupportType(t);
        }

        #region IGH_Goo Members
        /// <summary>
        /// Builds the duplicate through the copy constructor, so the result is a separate goo.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_LineSupportType(this);
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxLineSupportType"; } }
        public override string TypeDescription { get { return "Line support type. (Direction of nonlinearity, stiffness and resistance depends on line support type.)"; } }

        public override bool Equals(Object obj)
        {
            // Different runtime types never compare equal, so the cast below cannot fail.
            if (obj == null || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                ENUM_LineSupportType toCompare = (ENUM_LineSupportType)obj;
                return this.Value.Equals(toCompare.Value);
            }
        }

        public override int GetHashCode()
        {
            // Depends only on Value, matching Equals.
            return this.Value.GetHashCode();
        }

        public override bool CastFrom(Object source)
        {
            if (source == null) return false;

            Int32 intValue;
            // When the source can be read as an Int32, that number is used directly and the lookup
            // is skipped. The integer is not checked against the enum here.
            if (GH_Convert.ToInt32(source, out intValue, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LineSupportType(intValue);
                return true;
            }

            if (GH_Convert.ToString(source, out string strValue, GH_Conversion.Both))
            {
                // Upper-cased before lookup, so "stu" and "STU" resolve to the same key. An
                // unrecognised name falls through.
                if (DictionaryForCasting.ContainsKey(strValue.ToUpper()))
                {
                    Value = new Structs.ENUM_LineSupportType((AxisVM.ELineSupportType)DictionaryForCasting[strValue.ToUpper()]);
                    return true;
                }
            }

            // Returns false when neither conversion applies; Value is unchanged.
            return false;
        }

        public override string ToString() => Value.ToString();
        #endregion

    }
}
