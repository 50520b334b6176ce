/*
 * Grasshopper goo wrapping the grain direction of a CLT panel's top layer so it can pass between
 * components. The parameterless constructor sets the default and, on first use, fills a static
 * name-to-enum lookup from EXLAMTopLayerDirection. The copy, enum and integer constructors all
 * chain to it before assigning their own value. CastFrom uses the lookup only after an integer
 * conversion fails. Equality and hashing compare the wrapped Value.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class ENUM_XLAMTopLayerDirection : Grasshopper.Kernel.Types.GH_Goo<Structs.ENUM_XLAMTopLayerDirection>
    {
        /// <summary>
        /// Static and shared by all instances. An empty dictionary means it has not been filled
        /// yet.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get; private set; } = new Dictionary<string, Enum>();

        public ENUM_XLAMTopLayerDirection() : base()
        {
            this.Value = Structs.ENUM_XLAMTopLayerDirection.Default;
            // The fill runs only while the dictionary is empty, so it happens once per type.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(EXLAMTopLayerDirection));
        }
        /// <summary>
        /// Chaining to this() fills the lookup first; the cloned value then overwrites the default.
        /// </summary>
        public ENUM_XLAMTopLayerDirection(ENUM_XLAMTopLayerDirection z) : this() { this.Value = z.Value.Clone(); }
        public ENUM_XLAMTopLayerDirection(EXLAMTopLayerDirection t) : this()
        {
            this.Value = new Structs.ENUM_XLAMTopLayerDirection(t);
        }

        public ENUM_XLAMTopLayerDirection(int t) : this()
        {
            this.Value = new Structs.ENUM_XLAMTopLayerDirection(t);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new GrassHopperToAxisVM.ENUM_XLAMTopLayerDirection(this);

        public override bool IsValid => true;

        public override string TypeName => "AxCLT_TopLayerDir";

        public override string TypeDescription => "Grain direction of the CLT panel’s top layer.";

        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so instances of other types, derived ones
            // included, are never equal.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_XLAMTopLayerDirection other = (ENUM_XLAMTopLayerDirection)obj;

                return
                    this.Value.Equals(other.Value);
            }
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapped value, keeping it consistent with Equals.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Integers win over names. Any input that converts to Int32 under primary or secondary rules becomes
        /// the enum number, without a range check here.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int num;

            if (GH_Convert.ToInt32(source, out num, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_XLAMTopLayerDirection(num);
                return true;
            }

            string text;
            if (GH_Convert.ToString(source, out text, GH_Conversion.Both))
            {
                // Text is upper-cased before lookup, so only keys stored in upper case can match.
                // For example, an input spelled in lower case finds the same entry as its
                // upper-case form, and a name with no entry returns false.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_XLAMTopLayerDirection((EXLAMTopLayerDirection)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString() => this.Value.ToString();
    }
}
