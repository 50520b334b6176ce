/*
 * Wraps an AxisVM mesh type enum, described as the domain contour division method during meshing,
 * as Grasshopper goo, together with a hidden persistent parameter. Values cast from integers are
 * used as they come. Values cast from text are upper-cased and looked up in a static dictionary
 * built from EMeshType. Each constructor chains to the parameterless one, which assigns the
 * default and fills the shared dictionary when it is empty, so text casts need a prior instance.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rhino.Geometry;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Properties.Resource1;

namespace GrassHopperToAxisVM
{
    public class ENUM_DomainMeshType : GH_Goo<Structs.ENUM_DomainMeshType>
    {
        /// <summary>
        /// Shared across all instances and empty until the first parameterless constructor call
        /// fills it from EMeshType.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting; private set => _dictionaryForCasting = value;
        }

        /// <summary>
        /// Sets the default mesh type. The Count test limits the dictionary build to the first
        /// construction that finds it empty.
        /// </summary>
        public ENUM_DomainMeshType()
        {
            this.Value = Structs.ENUM_DomainMeshType.Default;

            //Fill the _dictionaryForCasting
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EMeshType));
        }

        /// <summary>
        /// Duplicate relies on this copy constructor, which takes the value through the struct's
        /// Clone.
        /// </summary>
        public ENUM_DomainMeshType(ENUM_DomainMeshType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_DomainMeshType(EMeshType t) : this()
        {
            this.Value = new Structs.ENUM_DomainMeshType(t);
        }

        /// <summary>
        /// The integer goes to the struct constructor unchecked; any range handling happens there.
        /// </summary>
        public ENUM_DomainMeshType(int t) : this()
        {
            this.Value = new Structs.ENUM_DomainMeshType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_DomainMeshType(this);
        /// <summary>
        /// No validation; every instance is reported valid.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxDomainContourDivMethod";
        public override string TypeDescription => "Domain contour division method during meshing (uniform or adaptive).";

        /// <summary>
        /// Null or any other runtime type compares unequal. Matching types compare their wrapped
        /// values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            var z = (ENUM_DomainMeshType)obj;
            return this.Value.Equals(z.Value);
        }

        /// <summary>
        /// Hash comes from the wrapped value, in line with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// The int path runs first, so anything GH_Convert can read as an integer is never matched
        /// by name.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // Returns false for null without touching Value.
            if (source == null) return false;

            //Cast from int
            if (GH_Convert.ToInt32(source, out int sourceInt, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_DomainMeshType(sourceInt);
                return true;
            }

            //Cast from string
            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // Lookup is by upper-cased text: input "uniform" is searched as "UNIFORM" and
                // succeeds only if that key exists.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_DomainMeshType((EMeshType)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }

            // Any input that fails both conversions ends here with Value unchanged.
            return false;
        }

        public override string ToString() => Value.ToString(); //Method for text panel visualization
    }

    /// <summary>
    /// Hidden persistent parameter in AXISVM Params; its persistent data starts as one default mesh
    /// type instance.
    /// </summary>
    public class ENUM_DomainMeshTypeParameter : GH_PersistentParam<ENUM_DomainMeshType>
    {
        public ENUM_DomainMeshTypeParameter()
          : base("AXISVM Domain Contour Division Method", "AxDCDM", "Domain contour division method during meshing (uniform or adaptive).", "AXISVM", "Params")
        {
            // The default instance built here also triggers the dictionary fill.
            this.SetPersistentData(new ENUM_DomainMeshType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => (System.Drawing.Bitmap)Properties.Resource1.ResourceManager.GetObject("ii_DomainContourDivM", Properties.Resource1.Culture);

        /// <summary>
        /// Identifies the parameter in saved documents; changing it stops existing files from
        /// finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("75b0024f-8540-4067-a7e7-a5fe54689d53");

        /// <summary>
        /// Prompting is skipped. The singular prompt returns a default instance and reports
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_DomainMeshType value)
        {
            value = new ENUM_DomainMeshType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DomainMeshType> values)
        {
            // The plural prompt returns an empty list and reports success.
            values = new List<ENUM_DomainMeshType>();
            return GH_GetterResult.success;
        }
    }
}
