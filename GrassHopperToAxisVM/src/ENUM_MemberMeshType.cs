/*
 * Wraps a Structs.ENUM_MemberMeshType as Grasshopper goo and registers a hidden persistent
 * parameter for it. On construction the goo takes the default Value and, if the class-wide name
 * table is empty, fills it from AxisVM.EMemberMeshType. The copy, enum and int constructors chain
 * through that step before overwriting Value. When a wire delivers other data, CastFrom accepts
 * anything convertible to an int as an id, otherwise an upper-cased name found in the table. The
 * parameter stores a default goo and fills its prompts with defaults.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters.Hints;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_MemberMeshType : GH_Goo<Structs.ENUM_MemberMeshType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Shared across all instances; empty until a constructor fills it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_MemberMeshType() : base()
        {
            this.Value = Structs.ENUM_MemberMeshType.Default;
            // Only the first construction with an empty table builds it; the result is reused
            // afterwards.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EMemberMeshType));
        }
        #endregion
        //Copy Constructors
        public ENUM_MemberMeshType(ENUM_MemberMeshType z) : this()
        {
            // The default from this() is overwritten by the clone of the source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_MemberMeshType(AxisVM.EMemberMeshType t) :this()
        {
            this.Value = new Structs.ENUM_MemberMeshType(t);
        }

        public ENUM_MemberMeshType(int t) : this()
        {
            this.Value = new Structs.ENUM_MemberMeshType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_MemberMeshType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxMemberMeshType"; }
        }

        public override string TypeDescription
        {
            get { return "Member mesh parameter type: element size, number of segments, angle of segments or maximum deviation from arc."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Requires the same runtime type, so derived instances compare unequal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_MemberMeshType z = (ENUM_MemberMeshType)obj;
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
            // Tried before any name lookup, so numeric input is read as an id.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_MemberMeshType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // The input is upper-cased for both the check and the fetch; a name not in the
                // table yields false and Value stays as before.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_MemberMeshType((AxisVM.EMemberMeshType)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_MemberMeshTypeParameter : GH_PersistentParam<ENUM_MemberMeshType>
    {
        public ENUM_MemberMeshTypeParameter()
        : base("AXISVM Member Mesh Type", "AxMMT", "Member mesh parameter type: element size, number of segments, angle of segments or maximum deviation from arc.", "AXISVM", "Params")
        {
            // Default persistent data lets the parameter output a value with no input connected.
            SetPersistentData(new ENUM_MemberMeshType());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter out of the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_MemberMeshType;
            }
        }
        /// <summary>
        /// Saved definitions identify the parameter by this GUID, so changing it breaks them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("55891505-edd1-410b-8457-ec74ebaf4d5e");
        /// <summary>
        /// Completes without user input, returning a default-valued item.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_MemberMeshType value)
        {
            value = new ENUM_MemberMeshType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Completes without user input, returning an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_MemberMeshType> values)
        {
            values = new List<ENUM_MemberMeshType>();
            return GH_GetterResult.success;
        }
    }
}
