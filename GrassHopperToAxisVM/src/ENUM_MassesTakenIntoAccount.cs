/*
 * Wraps a Structs.ENUM_MassesTakenIntoAccount value as Grasshopper goo and provides a hidden
 * persistent parameter for it. All constructors pass through the parameterless one, which sets the
 * default Value and builds the static name table from AxisVM.EMassesTakenIntoAccount if the table
 * is empty. CastFrom reads that table only after an integer conversion fails, keying on the
 * upper-cased text. The parameter class holds a default goo as its persistent data and fills both
 * prompts with defaults.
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
    public class ENUM_MassesTakenIntoAccount : GH_Goo<Structs.ENUM_MassesTakenIntoAccount>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Single table for the class; every instance reads the same one.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_MassesTakenIntoAccount() : base()
        {
            this.Value = Structs.ENUM_MassesTakenIntoAccount.Default;
            // The count guard means only the first construction builds the table; later ones reuse
            // it.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EMassesTakenIntoAccount));
        }
        #endregion
        //Copy Constructors
        public ENUM_MassesTakenIntoAccount(ENUM_MassesTakenIntoAccount z) : this()
        {
            // Replaces the default from this() with the clone of the source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_MassesTakenIntoAccount(AxisVM.EMassesTakenIntoAccount t) :this()
        {
            this.Value = new Structs.ENUM_MassesTakenIntoAccount(t);
        }

        public ENUM_MassesTakenIntoAccount(int t) : this()
        {
            this.Value = new Structs.ENUM_MassesTakenIntoAccount(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_MassesTakenIntoAccount(this);
        }
        /// <summary>
        /// Always true, so Grasshopper accepts any wrapped value without further checks here.
        /// </summary>
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxVibrationMasses"; }
        }

        public override string TypeDescription
        {
            get { return "Masses to be considered in the vibration analysis (all, above given height, above given storey)."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Fails for null and for any object whose runtime type is not exactly this class,
            // subclasses included.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_MassesTakenIntoAccount z = (ENUM_MassesTakenIntoAccount)obj;
                return this.Value.Equals(z.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped Value, the same value Equals compares, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            // Tried first, so a source that converts to an int is always treated as an id, even if
            // it could also match a name.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_MassesTakenIntoAccount(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Keys are looked up with the input upper-cased; an unmatched name returns false
                // and keeps the current Value.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_MassesTakenIntoAccount((AxisVM.EMassesTakenIntoAccount)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_MassesTakenIntoAccountParameter : GH_PersistentParam<ENUM_MassesTakenIntoAccount>
    {
        public ENUM_MassesTakenIntoAccountParameter()
        : base("AXISVM Vibration Masses", "AxVM", "Masses to be considered in the vibration analysis (all, above given height, above given storey).", "AXISVM", "Params")
        {
            // Default persistent data supplies a value when the input is left unconnected.
            SetPersistentData(new ENUM_MassesTakenIntoAccount());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_VibrationMasses;
            }
        }
        /// <summary>
        /// Saved definitions refer to the parameter by this GUID; changing it breaks loading of
        /// existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("32a7312f-51f7-4821-9293-8b213de86d9e");
        /// <summary>
        /// Succeeds without prompting, handing back a default-valued item.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_MassesTakenIntoAccount value)
        {
            value = new ENUM_MassesTakenIntoAccount();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Succeeds without prompting, handing back an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_MassesTakenIntoAccount> values)
        {
            values = new List<ENUM_MassesTakenIntoAccount>();
            return GH_GetterResult.success;
        }
    }
}
