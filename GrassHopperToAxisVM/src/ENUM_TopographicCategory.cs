/*
 * Wraps the AxisVM ETopographicCategory enum as Grasshopper goo and supplies its hidden persistent
 * parameter. The default constructor, which every other constructor chains to, sets the default
 * value and fills a static name-to-enum dictionary if it is empty. CastFrom accepts an integer
 * first and otherwise looks the upper-cased text up in that dictionary.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_TopographicCategory : GH_Goo<Structs.ENUM_TopographicCategory>
    {
        /// <summary>
        /// Class-wide and filled lazily by the constructor, so CastFrom, which needs an instance,
        /// always runs after that fill check.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_TopographicCategory()
        {
            this.Value = Structs.ENUM_TopographicCategory.Default;

            // If the filler ever returned an empty dictionary, this check would repeat on every
            // construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ETopographicCategory));
        }

        /// <summary>
        /// this() assigns the default first; the clone of z's value then replaces it. Duplicate is
        /// built on this.
        /// </summary>
        public ENUM_TopographicCategory(ENUM_TopographicCategory z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_TopographicCategory(ETopographicCategory t) : this()
        {
            this.Value = new Structs.ENUM_TopographicCategory(t);
        }

        public ENUM_TopographicCategory(int t) : this()
        {
            this.Value = new Structs.ENUM_TopographicCategory(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_TopographicCategory(this);

        public override bool IsValid => true;

        public override string TypeName => "AxTopographicCategory";
        public override string TypeDescription => "Topographic Category";

        public override bool Equals(object obj)
        {
            // Needs an exact runtime type match, so derived instances never compare equal;
            // GetHashCode uses only Value to stay consistent with this.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_TopographicCategory z = (ENUM_TopographicCategory)obj;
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

            int z;
            // Anything GH_Convert can read as an int, numeric strings included, takes this branch
            // and returns true.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_TopographicCategory(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The upper-cased input is used as the key, so case-insensitive matching depends
                // on upper-case keys. Unmatched text returns false with Value unchanged.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_TopographicCategory((ETopographicCategory)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }


    public class ENUM_TopographicCategoryParameter : GH_PersistentParam<ENUM_TopographicCategory>
    {
        public ENUM_TopographicCategoryParameter()
          : base("AXISVM Topographic Category", "AxTopC",
              "Topographic Category",
              "AXISVM", "Params")
        {
            // Stored default ensures the parameter outputs a value when nothing is wired in.
            SetPersistentData(new ENUM_TopographicCategory());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_SeismicTopo;

        /// <summary>
        /// Grasshopper identifies the parameter in saved files by this GUID, so changing it would
        /// orphan those references.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7e586d86-0b68-4776-88d7-e205b1ae8354");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_TopographicCategory value)
        {
            value = new ENUM_TopographicCategory();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TopographicCategory> values)
        {
            values = new List<ENUM_TopographicCategory>();
            return GH_GetterResult.success;
        }
    }
}
