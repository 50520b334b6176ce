/*
 * Carries a Structs.ENUM_LoadType through Grasshopper as goo and exposes it as a hidden persistent
 * parameter. The parameterless constructor sets the default and fills the class-wide name table
 * from AxisVM.ELoadType when that table is still empty. The other constructors run it first and
 * then replace Value. Casting accepts an integer id or, failing that, a name found in the table.
 * The parameter seeds itself with a default goo, and its prompts return defaults without asking
 * the user.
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
    public class ENUM_LoadType : GH_Goo<Structs.ENUM_LoadType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Class-wide table, shared by all instances; it stays empty until the first construction.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_LoadType() : base()
        {
            this.Value = Structs.ENUM_LoadType.Default;
            // Filled only on the first construction that finds the table empty; later instances
            // reuse it.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ELoadType));
        }
        #endregion
        //Copy Constructors
        public ENUM_LoadType(ENUM_LoadType z) : this()
        {
            // this() has already set the default, so it is replaced here by the clone of the
            // source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_LoadType(AxisVM.ELoadType t) :this()
        {
            this.Value = new Structs.ENUM_LoadType(t);
        }

        public ENUM_LoadType(int t) : this()
        {
            this.Value = new Structs.ENUM_LoadType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_LoadType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxLoadType"; }
        }

        public override string TypeDescription
        {
            get { return "Type of load."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Requires an identical runtime type; a derived type with the same Value still returns
            // false.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_LoadType z = (ENUM_LoadType)obj;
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
            // Integers win over names: any source convertible to an int becomes an id and skips
            // the table.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_LoadType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // The upper-cased input is the key; names absent from the table return false and
                // Value is left as it was.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_LoadType((AxisVM.ELoadType)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_LoadTypeParameter : GH_PersistentParam<ENUM_LoadType>
    {
        public ENUM_LoadTypeParameter()
        : base("AXISVM Load Type", "AxLoadT", "Type of load.", "AXISVM", "Params")
        {
            // Seeds the parameter with a default load type for when no input is wired.
            SetPersistentData(new ENUM_LoadType());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar tabs.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_LoadType;
            }
        }
        /// <summary>
        /// Grasshopper identifies this parameter in saved files by this GUID, so it must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("b4801397-1db6-4ead-8f5a-3786ba3d7ebc");
        /// <summary>
        /// Returns success at once with a default item, with no user interaction.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LoadType value)
        {
            value = new ENUM_LoadType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Returns success with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LoadType> values)
        {
            values = new List<ENUM_LoadType>();
            return GH_GetterResult.success;
        }
    }
}
