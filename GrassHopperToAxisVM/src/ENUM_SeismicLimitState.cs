/*
 * Makes the AxisVM ESeismicLimitState enum usable as Grasshopper data and declares a hidden
 * parameter for it. The default constructor, reached by every other constructor, sets the default
 * value and fills a static name-to-enum dictionary when it is empty. CastFrom uses an integer
 * conversion first and falls back to a case-folded name lookup in that dictionary.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_SeismicLimitState : GH_Goo<Structs.ENUM_SeismicLimitState>
    {
        /// <summary>
        /// One dictionary for the whole class, replaced through the private setter only by the
        /// constructor's fill step.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_SeismicLimitState()
        {
            this.Value = Structs.ENUM_SeismicLimitState.Default;

            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESeismicLimitState));
        }

        /// <summary>
        /// The default assigned in this() is overwritten here by the clone of z's value; Duplicate
        /// relies on this constructor.
        /// </summary>
        public ENUM_SeismicLimitState(ENUM_SeismicLimitState z) : this()
        {
            this.Value = z.Value.Clone();
        }

        public ENUM_SeismicLimitState(ESeismicLimitState t) : this()
        {
            this.Value = new Structs.ENUM_SeismicLimitState(t);
        }

        public ENUM_SeismicLimitState(int t) : this()
        {
            this.Value = new Structs.ENUM_SeismicLimitState(t);
        }

        public override IGH_Goo Duplicate() => new ENUM_SeismicLimitState(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSeismicLimitState";

        public override string TypeDescription => "Seismic limit state for national design code Italian.";

        public override bool Equals(object obj)
        {
            // Equality requires identical runtime types and equal Values; the hash below uses
            // Value alone, so equal objects hash alike.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_SeismicLimitState z = (ENUM_SeismicLimitState)obj;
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
            // Any input GH_Convert can express as an int, including numeric strings, is accepted
            // here as-is and returns true.
            if (GH_Convert.ToInt32(source, out z, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_SeismicLimitState(z);
                return true;
            }

            string s;
            if (GH_Convert.ToString(source, out s, GH_Conversion.Both))
            {
                // Lookup uses the upper-cased text, so a name only matches keys stored in upper
                // case; unmatched text falls through to false without changing Value.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    this.Value = new Structs.ENUM_SeismicLimitState((ESeismicLimitState)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }

        public override string ToString() => this.Value.ToString();

        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
    }

    public class ENUM_SeismicLimitStateParameter : GH_PersistentParam<ENUM_SeismicLimitState>
    {
        public ENUM_SeismicLimitStateParameter()
          : base("AXISVM Seismic Limit State", "AxSeiLS",
              "Seismic limit state for national design code Italian.",
              "AXISVM", "Params")
        {
            // Seeds the stored data with a default instance so the parameter has a value when
            // nothing is connected.
            SetPersistentData(new ENUM_SeismicLimitState());
        }

        /// <summary>
        /// hidden keeps the parameter out of the toolbar panels while it still works inside
        /// definitions.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_SeismicLimitState;

        /// <summary>
        /// Saved definitions refer to this parameter by this GUID, so it has to stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a25ebf81-deed-4652-a182-14abf0a42af3");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SeismicLimitState value)
        {
            value = new ENUM_SeismicLimitState();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SeismicLimitState> values)
        {
            values = new List<ENUM_SeismicLimitState>();
            return GH_GetterResult.success;
        }
    }
}
