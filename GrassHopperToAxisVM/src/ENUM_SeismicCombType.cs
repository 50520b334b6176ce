/*
 * Carries an AxisVM ESeismicCombType value on Grasshopper wires and provides the hidden parameter
 * that holds it. Construction always passes through the default constructor, which seeds Value and
 * builds the shared name dictionary whenever it finds it empty. CastFrom then accepts either an
 * integer or a name from that dictionary, in that order.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_SeismicCombType : GH_Goo<Structs.ENUM_SeismicCombType>
    {
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SeismicCombType()
        {
            this.Value = Structs.ENUM_SeismicCombType.Default;

            // Filled lazily on first construction; if the filler returned an empty dictionary, it
            // would be rebuilt on each construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESeismicCombType));
        }

        /// <summary>
        /// Chains to this() so the dictionary gets filled, then replaces the default value with the
        /// clone of z's value.
        /// </summary>
        public ENUM_SeismicCombType(ENUM_SeismicCombType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_SeismicCombType(ESeismicCombType t) : this()
        {
            this.Value = new Structs.ENUM_SeismicCombType(t);
        }

        public ENUM_SeismicCombType(int t) : this()
        {
            this.Value = new Structs.ENUM_SeismicCombType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_SeismicCombType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSeismicCombType";

        public override string TypeDescription => "Combination type for spatial components (quadratic / max / auto).";

        public override bool Equals(object obj)
        {
            // A null, or an object of any other runtime type including a derived one, compares
            // unequal.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SeismicCombType z = (ENUM_SeismicCombType)obj;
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
            // Integers, and anything GH_Convert can turn into one (numeric text included), go
            // straight to the struct constructor, so this branch wins before any name lookup.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_SeismicCombType(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // Text is upper-cased before lookup, so case-insensitive matching holds only for
                // keys stored in upper case. A miss returns false with Value untouched.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_SeismicCombType((ESeismicCombType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_SeismicCombTypeParameter : GH_PersistentParam<ENUM_SeismicCombType>
    {
        public ENUM_SeismicCombTypeParameter()
          : base("AXISVM Seismic Combination Type", "AxSCT",
              "Combination type for spatial components (quadratic / max / auto).",
              "AXISVM", "Params")
        {
            // Stored default so the parameter outputs a value when nothing is wired in.
            SetPersistentData(new ENUM_SeismicCombType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_SeismicCombType;

        public override Guid ComponentGuid => new Guid("6c2d9e18-5f71-43ab-b0a9-2feaa65873f7");

        /// <summary>
        /// Hands back a fresh default without asking the user; the plural prompt returns an empty
        /// list. Both report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SeismicCombType value)
        {
            value = new ENUM_SeismicCombType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SeismicCombType> values)
        {
            values = new List<ENUM_SeismicCombType>();
            return GH_GetterResult.success;
        }
    }
}
