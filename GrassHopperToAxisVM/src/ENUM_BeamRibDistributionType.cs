/*
 * Wraps an AxisVM beam/rib load distribution enum as Grasshopper goo, and defines a hidden
 * persistent parameter for it. Incoming data is cast either from an integer or from a name,
 * upper-cased and looked up in a static dictionary built from EBeamRibDistributionType. The
 * parameterless constructor, which every other constructor chains to, sets the default value and
 * fills that dictionary once while it is empty. As a result, name casting relies on some instance
 * having been built first.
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

namespace GrassHopperToAxisVM
{
    public class ENUM_BeamRibDistributionType : GH_Goo<Structs.ENUM_BeamRibDistributionType>
    {
        /// <summary>
        /// Static and shared by all instances of this wrapper. It is filled lazily by the first
        /// parameterless constructor call.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting; private set => _dictionaryForCasting = value;
        }

        /// <summary>
        /// Assigns the default distribution type, then builds the casting dictionary only if it has
        /// no entries yet.
        /// </summary>
        public ENUM_BeamRibDistributionType()
        {
            this.Value = Structs.ENUM_BeamRibDistributionType.Default;

            //Fill the _dictionaryForCasting
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EBeamRibDistributionType));
        }

        /// <summary>
        /// Backs Duplicate; the wrapped struct is passed through its Clone method.
        /// </summary>
        public ENUM_BeamRibDistributionType(ENUM_BeamRibDistributionType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        /// <summary>
        /// Wraps an enum value directly. Running this() first ensures the dictionary exists even
        /// when only enum-typed construction is used.
        /// </summary>
        public ENUM_BeamRibDistributionType(EBeamRibDistributionType t) : this()
        {
            this.Value = new Structs.ENUM_BeamRibDistributionType(t);
        }

        /// <summary>
        /// Builds from a raw number; this class does no range check before handing it to the
        /// struct.
        /// </summary>
        public ENUM_BeamRibDistributionType(int t) : this()
        {
            this.Value = new Structs.ENUM_BeamRibDistributionType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_BeamRibDistributionType(this);
        /// <summary>
        /// Reports valid unconditionally.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxBeamRibDistrType";
        public override string TypeDescription => "Beam/rib load distribution type.";

        /// <summary>
        /// Requires an identical runtime type, then defers to the wrapped value's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            var z = (ENUM_BeamRibDistributionType)obj;
            return this.Value.Equals(z.Value);
        }

        /// <summary>
        /// Uses the wrapped value's hash, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Casting tries the integer form before the name form. Input that GH_Convert can treat as
        /// an int is always read numerically.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // A null source fails immediately, with Value untouched.
            if (source == null) return false;

            //Cast from int
            if (GH_Convert.ToInt32(source, out int sourceInt, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_BeamRibDistributionType(sourceInt);
                return true;
            }

            //Cast from string
            if (GH_Convert.ToString(source, out string text, GH_Conversion.Both))
            {
                // The key is the upper-cased input, so any spelling that upper-cases to a stored
                // key is accepted.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_BeamRibDistributionType((EBeamRibDistributionType)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }

            // Unmatched names and inputs that convert to neither form return false, leaving Value
            // unchanged.
            return false;
        }

        public override string ToString() => Value.ToString(); //Method for text panel visualization
    }

    /// <summary>
    /// Hidden persistent parameter under AXISVM Params, seeded with one default distribution type.
    /// </summary>
    public class ENUM_BeamRibDistributionTypeParameter : GH_PersistentParam<ENUM_BeamRibDistributionType>
    {
        public ENUM_BeamRibDistributionTypeParameter()
          : base("AXISVM Beam Rib Distribution Type", "AxBRDistT", "Beam/rib load distribution type.", "AXISVM", "Params")
        {
            // Creating the seed instance here also runs the one-time dictionary fill.
            this.SetPersistentData(new ENUM_BeamRibDistributionType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => (System.Drawing.Bitmap)Properties.Resource1.ResourceManager.GetObject("ii_BeamRibDistType", Properties.Resource1.Culture);

        /// <summary>
        /// Saved definitions refer to this parameter by this GUID, so it has to stay the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2b258ec2-86a2-42c9-cb43-6dfead45c531");

        /// <summary>
        /// No user interaction: the singular prompt supplies a default instance and reports
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_BeamRibDistributionType value)
        {
            value = new ENUM_BeamRibDistributionType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_BeamRibDistributionType> values)
        {
            // The plural prompt supplies an empty list and still reports success.
            values = new List<ENUM_BeamRibDistributionType>();
            return GH_GetterResult.success;
        }
    }
}
