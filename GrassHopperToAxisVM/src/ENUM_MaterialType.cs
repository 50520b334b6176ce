/*
 * Makes Structs.ENUM_MaterialType usable as Grasshopper goo and offers a hidden parameter that
 * holds one. The parameterless goo constructor sets the default and fills the static name table
 * from AxisVM.EMaterialType while it is empty. The other constructors chain to it before setting
 * their own Value. CastFrom first tries an integer id, then the upper-cased name in the table. The
 * parameter can be seeded with either the default or a given material type, and its prompts return
 * defaults.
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
    public class ENUM_MaterialType : GH_Goo<Structs.ENUM_MaterialType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Static, so one table serves every instance and every CastFrom call.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_MaterialType() : base()
        {
            this.Value = Structs.ENUM_MaterialType.Default;
            // Built by the first construction that finds the table empty; each later one skips the
            // fill.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EMaterialType));
        }
        #endregion
        //Copy Constructors
        public ENUM_MaterialType(ENUM_MaterialType z) : this()
        {
            // Runs after this(), so the default is replaced by the clone of the source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_MaterialType(AxisVM.EMaterialType t) :this()
        {
            this.Value = new Structs.ENUM_MaterialType(t);
        }

        public ENUM_MaterialType(int t) : this()
        {
            this.Value = new Structs.ENUM_MaterialType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_MaterialType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxMaterialType"; }
        }

        public override string TypeDescription
        {
            get { return "Type of material (steel, concrete...)."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // An object of a different or derived runtime type is never equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_MaterialType z = (ENUM_MaterialType)obj;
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
            // Integer conversion has priority, so a source convertible to an int becomes an id and
            // the table is not consulted.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_MaterialType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Matches on the upper-cased input; no match leaves Value unchanged and returns
                // false.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_MaterialType((AxisVM.EMaterialType)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_MaterialTypeParameter : GH_PersistentParam<ENUM_MaterialType>
    {
        public ENUM_MaterialTypeParameter()
        : base("AXISVM Material Type", "AxMT", "Type of material (steel, concrete...).", "AXISVM", "Params")
        {
            // Seeds the persistent data with the default material type.
            SetPersistentData(new ENUM_MaterialType());
        }
		/// <summary>
		/// Takes the same names and category as the parameterless constructor but seeds the
		/// persistent data with the given material type instead of the default.
		/// </summary>
		public ENUM_MaterialTypeParameter(AxisVM.EMaterialType matType)
        : base("AXISVM Material Type", "AxMT", "Type of material (steel, concrete...).", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_MaterialType(matType));
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_MaterialType;
            }
        }
        /// <summary>
        /// Grasshopper uses this GUID to recognise the parameter in saved definitions, so it must
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("1a169790-db1a-4a2b-a63c-2d6d74506a95");
        /// <summary>
        /// Returns success immediately with a default item rather than asking the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_MaterialType value)
        {
            value = new ENUM_MaterialType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Returns success immediately with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_MaterialType> values)
        {
            values = new List<ENUM_MaterialType>();
            return GH_GetterResult.success;
        }
    }
}
