/*
 * Represents the AxisVM ESubsoilClass enum as Grasshopper data, with a hidden parameter to hold
 * it. All constructors end up in the default one, which sets the default value and populates a
 * static dictionary of names when it is empty. CastFrom converts incoming data by integer value
 * first and by dictionary name second.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_SubsoilClass : GH_Goo<Structs.ENUM_SubsoilClass>
    {
        /// <summary>
        /// Filled the first time an instance is built, and shared by every instance afterwards.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SubsoilClass()
        {
            this.Value = Structs.ENUM_SubsoilClass.Default;

            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESubsoilClass));
        }

        /// <summary>
        /// The chained this() sets a default value that the clone of z's value immediately
        /// replaces; Duplicate uses this path.
        /// </summary>
        public ENUM_SubsoilClass(ENUM_SubsoilClass z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_SubsoilClass(ESubsoilClass t) : this()
        {
            this.Value = new Structs.ENUM_SubsoilClass(t);
        }

        public ENUM_SubsoilClass(int t) : this()
        {
            this.Value = new Structs.ENUM_SubsoilClass(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_SubsoilClass(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSubsoilClass";
        public override string TypeDescription => "Subsoil Class";

        public override bool Equals(object obj)
        {
            // Both a null and an object whose runtime type differs from this one return false.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SubsoilClass z = (ENUM_SubsoilClass)obj;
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
            // GH_Conversion.Both lets numeric text convert here too, so text such as "1" is
            // treated as an integer and skips the name lookup.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_SubsoilClass(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // The lookup key is the upper-cased input, so names match in any case only when
                // the dictionary stores upper-case keys. A miss leaves Value unchanged and returns
                // false.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_SubsoilClass((ESubsoilClass)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }


    public class ENUM_SubsoilClassParameter : GH_PersistentParam<ENUM_SubsoilClass>
    {
        public ENUM_SubsoilClassParameter()
          : base("AXISVM Subsoil Class", "AxSsC",
              "Subsoil Class",
              "AXISVM", "Params")
        {
            // Gives the parameter a stored default so it yields data with nothing connected.
            SetPersistentData(new ENUM_SubsoilClass());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_SeismicSubsoilClass;

        /// <summary>
        /// Saved files locate the parameter by this GUID, so it must remain the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("056df5e5-25b5-492d-baa0-a4c0ef258fc4");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SubsoilClass value)
        {
            value = new ENUM_SubsoilClass();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SubsoilClass> values)
        {
            values = new List<ENUM_SubsoilClass>();
            return GH_GetterResult.success;
        }
    }
}
