/*
 * Turns the AxisVM EWindStructureRoofType enum into Grasshopper data and declares a hidden
 * parameter for it. Every constructor goes through the default one, which applies the default
 * value and, on finding the static dictionary empty, fills it from the enum. CastFrom tries an
 * integer conversion, then a case-folded name lookup in that dictionary, and returns false when
 * both fail.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_WindStructureRoofType : GH_Goo<Structs.ENUM_WindStructureRoofType>
    {
        /// <summary>
        /// Static, so every instance shares one dictionary; it is written only by the constructor's
        /// fill step.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_WindStructureRoofType()
        {
            this.Value = Structs.ENUM_WindStructureRoofType.Default;

            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EWindStructureRoofType));
        }

        /// <summary>
        /// The default set by this() is replaced with the clone of z's value; Duplicate creates
        /// copies this way.
        /// </summary>
        public ENUM_WindStructureRoofType(ENUM_WindStructureRoofType z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_WindStructureRoofType(EWindStructureRoofType t) : this()
        {
            this.Value = new Structs.ENUM_WindStructureRoofType(t);
        }

        public ENUM_WindStructureRoofType(int t) : this()
        {
            this.Value = new Structs.ENUM_WindStructureRoofType(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_WindStructureRoofType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxWindStructureRoofType";

        public override string TypeDescription => "Roof type of the wind substructure (hip, flat, barrel...).";

        public override bool Equals(object obj)
        {
            // Objects of another runtime type, even a derived one, are never equal; equal Values
            // decide otherwise, and the hash follows Value too.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_WindStructureRoofType z = (ENUM_WindStructureRoofType)obj;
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
            // Because GH_Conversion.Both is used, numeric text also converts here and is taken as
            // an integer, so it never reaches the name branch.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_WindStructureRoofType(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // Text is upper-cased before lookup, so matches in any letter case need upper-case
                // keys. A name that is not found returns false and leaves the current Value in
                // place.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_WindStructureRoofType((EWindStructureRoofType)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_WindStructureRoofTypeParameter : GH_PersistentParam<ENUM_WindStructureRoofType>
    {
        public ENUM_WindStructureRoofTypeParameter()
          : base("AXISVM Wind Structure Roof Type", "AxWSRT",
              "Roof type of the wind substructure (hip, flat, barrel...).",
              "AXISVM", "Params")
        {
            // Default stored data lets the parameter provide a value with no input connected.
            SetPersistentData(new ENUM_WindStructureRoofType());
        }

        /// <summary>
        /// hidden keeps this parameter out of the toolbar panels while it still works in
        /// definitions.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_WindRoofType;

        /// <summary>
        /// Saved definitions locate the parameter by this GUID, so it must stay constant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("78598c09-73fb-43a0-b60a-b388cf2bd3cd");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_WindStructureRoofType value)
        {
            value = new ENUM_WindStructureRoofType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_WindStructureRoofType> values)
        {
            values = new List<ENUM_WindStructureRoofType>();
            return GH_GetterResult.success;
        }
    }
}
