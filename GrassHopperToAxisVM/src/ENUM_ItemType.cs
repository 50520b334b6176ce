/*
 * Lets model-item types move between Grasshopper components by wrapping Structs.ENUM_ItemType in a
 * goo class, and registers a hidden persistent parameter that carries it. Construction always
 * starts from Structs.ENUM_ItemType.Default, and the copy, enum and integer constructors then
 * overwrite that value. Casting accepts an integer or a name. A name is resolved through a static
 * table built from GHAxItemType and shared by every instance.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;
using System;


namespace GrassHopperToAxisVM
{
    public class ENUM_ItemType : GH_Goo<Structs.ENUM_ItemType>
    {
        /// <summary>
        /// CastFrom is an instance method, so by the time it reads this table a constructor has
        /// already run and had its chance to fill it.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set
            {
                _dictionaryForCasting = value;
            }
        }

        public ENUM_ItemType()
        {
            this.Value = Structs.ENUM_ItemType.Default;
            // The fill runs only while the table is empty. If it returns no entries, every later
            // construction runs it again.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxItemType));
        }
        public ENUM_ItemType(ENUM_ItemType z) : this()
        {
            this.Value = z.Value.Clone();
        }
        /// <summary>
        /// Converts a GHAxItemType directly and bypasses the name table.
        /// </summary>
        public ENUM_ItemType(GHAxItemType t) : this()
        {
            this.Value = new Structs.ENUM_ItemType(t);
        }
        public ENUM_ItemType(int t) : this()
        {
            this.Value = new Structs.ENUM_ItemType(t);
        }
        /// <summary>
        /// Returns a separate wrapper through the copy constructor, so assigning a new Value to the
        /// copy does not change this instance's Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_ItemType(this);


        //
        // Summary:
        //     Gets a value indicating whether or not this instance represents valid data.
        public override bool IsValid => true;

        //
        // Summary:
        //     Gets a string representation of the type of data that this instance carries.
        //     The type name should are intuitive and short; such as int, pt, point, num, etc.
        public override string TypeName => "AxItemType";

        //
        // Summary:
        //     Type of the model item.
        public override string TypeDescription => "Type of the model item.";

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_ItemType b = (ENUM_ItemType)obj;
                return this.Value.Equals(b.Value);
            }
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int t, GH_Conversion.Both))
            {
                // Example: an input of 1 yields new Structs.ENUM_ItemType(1). This class does not
                // check whether 1 is a valid item type.
                Value = new Structs.ENUM_ItemType(t);
                return true;
            }

            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // An unknown name fails the cast instead of falling back to Default.
                if (!DictionaryForCasting.ContainsKey(text.ToUpper())) { return false; }

                Value = new Structs.ENUM_ItemType((GHAxItemType)DictionaryForCasting[text.ToUpper()]);
                return true;
            }

            return false;


        }
        public override string ToString()
        {
            return this.Value.ToString();
        }

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_ItemTypeParameter : GH_PersistentParam<ENUM_ItemType>
    {
        public ENUM_ItemTypeParameter()
          : base("AXISVM Item Type", "AxIT", "Type of the model item.", "AXISVM", "Params")
        {

            // The parameter starts with one default item as its persistent data.
            this.SetPersistentData(new ENUM_ItemType());

        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_ItemType;
        /// <summary>
        /// Grasshopper identifies this parameter in saved definitions by this GUID, so the GUID
        /// must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("99fa7e19-6e05-442e-b3a0-7b57c8376c7e");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ItemType value) { value = new ENUM_ItemType(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ItemType> values) { values = new List<ENUM_ItemType>(); return GH_GetterResult.success; }


    }
}
