/*
 * Wraps the AxisVM EModalCombType setting as Grasshopper data and exposes it through a hidden
 * persistent parameter. Every constructor chains to the default one, which sets the default value
 * and fills the class-wide name dictionary when it finds it empty. CastFrom reads wire data as an
 * integer first, and as a name looked up in that dictionary second.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_ModalCombType : GH_Goo<Structs.ENUM_ModalCombType>
    {
        /// <summary>
        /// Shared by all instances. CastFrom can rely on it because any instance that runs CastFrom
        /// has already passed the fill check in the constructor.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_ModalCombType()
        {
            this.Value = Structs.ENUM_ModalCombType.Default;

            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EModalCombType));
        }

        /// <summary>
        /// this() runs first, so its default value is overwritten by the clone of z's value;
        /// Duplicate goes through here.
        /// </summary>
        public ENUM_ModalCombType(ENUM_ModalCombType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_ModalCombType(EModalCombType t) : this()
        {
            this.Value = new Structs.ENUM_ModalCombType(t);
        }

        public ENUM_ModalCombType(int t) : this()
        {
            this.Value = new Structs.ENUM_ModalCombType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_ModalCombType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxModalCombType";

        public override string TypeDescription => "Combination type for modal responses in one direction (auto / SRSS / CQC).";

        public override bool Equals(object obj)
        {
            // Needs the exact same runtime type, so a derived instance never equals this one;
            // GetHashCode hashes only Value so that it agrees with this.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_ModalCombType z = (ENUM_ModalCombType)obj;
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
            // With GH_Conversion.Both, text such as "2" converts here, so numeric text takes the
            // integer path and never reaches the name lookup.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_ModalCombType(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The input is upper-cased before lookup, so a name matches in any letter case
                // only if the keys are stored upper-cased. An unknown name returns false and
                // leaves Value as it was.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_ModalCombType((EModalCombType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_ModalCombTypeParameter : GH_PersistentParam<ENUM_ModalCombType>
    {
        public ENUM_ModalCombTypeParameter()
          : base("AXISVM Modal Combination Type", "AxMCT",
              "Combination type for modal responses in one direction (auto / SRSS / CQC).",
              "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_ModalCombType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_ModalCombType;

        /// <summary>
        /// Grasshopper finds this parameter in saved definitions by this GUID, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9b447da7-fd98-4864-aa09-54c2d1338c38");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_ModalCombType value)
        {
            value = new ENUM_ModalCombType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ModalCombType> values)
        {
            values = new List<ENUM_ModalCombType>();
            return GH_GetterResult.success;
        }
    }
}
