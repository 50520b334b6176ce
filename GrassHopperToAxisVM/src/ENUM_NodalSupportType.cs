/*
 * Carries a Structs.ENUM_NodalSupportType through Grasshopper as goo and provides a hidden
 * parameter for it. The parameterless constructor sets the default and fills the static name table
 * from AxisVM.ENodalSupportType when the table is empty. The other constructors reach it through
 * this() and then set their own Value. CastFrom converts integers to ids first and falls back to
 * the upper-cased name in that table. The parameter keeps a default goo as persistent data, and
 * its prompts hand back defaults.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters.Hints;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_NodalSupportType : GH_Goo<Structs.ENUM_NodalSupportType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// One table for the class, read by every instance's CastFrom.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_NodalSupportType() : base()
        {
            this.Value = Structs.ENUM_NodalSupportType.Default;
            // Filled only while empty, so the table from the first construction is kept.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ENodalSupportType));
        }
        #endregion
        //Copy Constructors
        public ENUM_NodalSupportType(ENUM_NodalSupportType z) : this()
        {
            // Overwrites the default from this() with the clone of the source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_NodalSupportType(AxisVM.ENodalSupportType t) :this()
        {
            this.Value = new Structs.ENUM_NodalSupportType(t);
        }

        public ENUM_NodalSupportType(int t) : this()
        {
            this.Value = new Structs.ENUM_NodalSupportType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_NodalSupportType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxNodalSupportType"; }
        }

        public override string TypeDescription
        {
            get { return "Nodal support type."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Null or any other runtime type, including a subclass, returns false.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_NodalSupportType z = (ENUM_NodalSupportType)obj;
                return this.Value.Equals(z.Value);
            }
        }
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            // Integer conversion is tried first; anything convertible to an int becomes an id
            // without touching the table.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_NodalSupportType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Looks up the upper-cased text; a miss returns false and keeps the existing
                // Value.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_NodalSupportType((AxisVM.ENodalSupportType)DictionaryForCasting[str.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class ENUM_NodalSupportTypeParameter : GH_PersistentParam<ENUM_NodalSupportType>
    {
        public ENUM_NodalSupportTypeParameter()
        : base("AXISVM Nodal Support Type", "AxNST", "Nodal support type.", "AXISVM", "Params")
        {
            // Seeds a default nodal support type for when nothing is wired in.
            SetPersistentData(new ENUM_NodalSupportType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_NodalSupportType;
            }
        }
        /// <summary>
        /// This GUID identifies the parameter in saved definitions and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("541a2531-73f3-4fe7-8eb1-ca8c49bad0ad");
        /// <summary>
        /// Returns success without prompting, giving a default item.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_NodalSupportType value)
        {
            value = new ENUM_NodalSupportType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Returns success without prompting, giving an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_NodalSupportType> values)
        {
            values = new List<ENUM_NodalSupportType>();
            return GH_GetterResult.success;
        }
    }
}
