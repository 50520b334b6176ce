/*
 * Lets a Structs.ENUM_ReferenceType travel through Grasshopper as goo and appear as a hidden
 * persistent parameter. Every constructor passes through the parameterless one, which sets the
 * default Value and fills the shared name table from AxisVM.EReferenceType if it is empty.
 * CastFrom tries an integer id before looking the upper-cased text up in that table. Duplicate,
 * Equals and GetHashCode work on the wrapped Value. The parameter seeds a default goo and fills
 * its prompts with defaults.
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
    public class ENUM_ReferenceType : GH_Goo<Structs.ENUM_ReferenceType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Static table common to all instances; empty until the first construction.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_ReferenceType() : base()
        {
            this.Value = Structs.ENUM_ReferenceType.Default;
            // The count guard builds the table once; later constructions reuse it.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EReferenceType));
        }
        #endregion
        //Copy Constructors
        public ENUM_ReferenceType(ENUM_ReferenceType z) : this()
        {
            // Runs after this(), so the clone of the source's Value replaces the default.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_ReferenceType(AxisVM.EReferenceType t) :this()
        {
            this.Value = new Structs.ENUM_ReferenceType(t);
        }

        public ENUM_ReferenceType(int t) : this()
        {
            this.Value = new Structs.ENUM_ReferenceType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_ReferenceType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxReferenceType"; }
        }

        public override string TypeDescription
        {
            get { return "Reference types: point, vector, axis, plane, angle."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can be equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_ReferenceType z = (ENUM_ReferenceType)obj;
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
            // Integers take priority, so any source convertible to an int is used as an id and
            // never looked up by name.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_ReferenceType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Uses the upper-cased input as key; an unmatched name returns false and Value is
                // unchanged.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_ReferenceType((AxisVM.EReferenceType)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_ReferenceTypeParameter : GH_PersistentParam<ENUM_ReferenceType>
    {
        public ENUM_ReferenceTypeParameter()
        : base("AXISVM Reference Type", "AxRefT", "Reference types: point, vector, axis, plane, angle.", "AXISVM", "Params")
        {
            // Default persistent data gives an output value when no input is connected.
            SetPersistentData(new ENUM_ReferenceType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_RefType;
            }
        }
        /// <summary>
        /// Grasshopper relies on this GUID to restore the parameter from saved files, so it must
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5c319fb4-5305-46cc-8a6e-09ed703a5cab");
        /// <summary>
        /// Succeeds without user input, returning a default-valued item.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ReferenceType value)
        {
            value = new ENUM_ReferenceType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Succeeds without user input, returning an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ReferenceType> values)
        {
            values = new List<ENUM_ReferenceType>();
            return GH_GetterResult.success;
        }
    }
}
