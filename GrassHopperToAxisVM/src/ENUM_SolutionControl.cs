/*
 * Lets an AxisVM ESolutionControl value travel through Grasshopper as goo and defines the hidden
 * parameter that stores it. Each constructor routes through the default one, which applies the
 * default value and, when the static dictionary is still empty, fills it from the enum's names.
 * CastFrom tries an integer conversion and then a case-folded name lookup, returning false if
 * neither applies.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_SolutionControl : GH_Goo<Structs.ENUM_SolutionControl>
    {
        /// <summary>
        /// Static and shared; populated by the first construction, so any instance calling CastFrom
        /// finds it already filled.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SolutionControl()
        {
            this.Value = Structs.ENUM_SolutionControl.Default;

            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESolutionControl));
        }

        /// <summary>
        /// Because this() runs first, the dictionary is ready and the default value is then
        /// replaced by z's cloned value.
        /// </summary>
        public ENUM_SolutionControl(ENUM_SolutionControl z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_SolutionControl(ESolutionControl t) : this()
        {
            this.Value = new Structs.ENUM_SolutionControl(t);
        }

        public ENUM_SolutionControl(int t) : this()
        {
            this.Value = new Structs.ENUM_SolutionControl(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_SolutionControl(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSolutionControl";

        public override string TypeDescription => "Solution control of nonlinear static FEA (force / displacement / pushover).";

        public override bool Equals(object obj)
        {
            // Different runtime types, derived classes included, are never equal; otherwise
            // equality is decided by Value alone, as is the hash.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SolutionControl z = (ENUM_SolutionControl)obj;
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
            // Numeric input, and text GH_Convert can parse as a number, is taken as an integer
            // here before any name lookup.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_SolutionControl(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // Matching is done on the upper-cased text, so it only hits keys kept in upper
                // case. Text with no match returns false and keeps the current Value.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_SolutionControl((ESolutionControl)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_SolutionControlParameter : GH_PersistentParam<ENUM_SolutionControl>
    {
        public ENUM_SolutionControlParameter()
          : base("AXISVM Solution Control", "AxSolC",
              "Solution control of nonlinear static FEA (force / displacement / pushover).",
              "AXISVM", "Params")
        {
            // Default stored data lets the parameter supply a value when no wire is connected.
            SetPersistentData(new ENUM_SolutionControl());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_SolutionControl;

        /// <summary>
        /// This GUID identifies the parameter in saved definitions and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("6ab4accf-4824-4fd1-8a3e-38177d0b7b68");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SolutionControl value)
        {
            value = new ENUM_SolutionControl();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// An empty list returned as success means the plural prompt adds no values.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SolutionControl> values)
        {
            values = new List<ENUM_SolutionControl>();
            return GH_GetterResult.success;
        }
    }
}
