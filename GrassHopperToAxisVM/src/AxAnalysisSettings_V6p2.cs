/*
 * Wraps an analysis-settings struct as Grasshopper goo and exposes it through a hidden persistent
 * parameter. The copy constructor, and so Duplicate, copies the value with its Clone, so a
 * duplicate holds a value of its own. When prompted, the parameter creates default goo for one
 * value and an empty list for several.
 */
using AxisVM;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // ########## Goo ##########
    #region Goo
    public class AxAnalysisSettings_OBSOLETE_V6p2 : GH_Goo<Structs.AxAnalysisSettings_OBSOLETE_V6p2>
    {
        /// <summary>
        /// Copies by calling Clone on the source's value, so a null source or a null source value
        /// throws here.
        /// </summary>
        public AxAnalysisSettings_OBSOLETE_V6p2(AxAnalysisSettings_OBSOLETE_V6p2 source)
        {
            Value = source.Value.Clone();
        }

        public AxAnalysisSettings_OBSOLETE_V6p2()
        {
            Value = Structs.AxAnalysisSettings_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxAnalysisSettings_OBSOLETE_V6p2(this); }

        /// <summary>
        /// Reports every wrapped value as valid without looking at it.
        /// </summary>
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxAnalysisSettings_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM Analysis Settings."; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Requires an exact runtime type match, so a subclass instance never compares equal,
            // even with the same value.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxAnalysisSettings_OBSOLETE_V6p2 other = (AxAnalysisSettings_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash is constant. Equal items still hash alike, as Equals requires, but every
            // item lands in the same bucket.
            return 0;
        }
    }
    #endregion

    // ########## Parameters ##########
    #region Parameters
    public class AxAnalysisSettingsParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxAnalysisSettings_OBSOLETE_V6p2>
    {
        public AxAnalysisSettingsParameter_OBSOLETE_V6p2() :
          base("AXISVM Analysis Settings_V6p2", "AxFEAS_V6p2", "AXISVM Analysis Settings.", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // no exposure
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AnalysisSettings;
            }
        }

        public override Guid ComponentGuid
        {
            // Fixed id by which Grasshopper recognises this parameter in saved definitions.
            // Changing it stops existing definitions from finding it.
            get { return new Guid("6FE1E58E-FA6D-42A5-8399-AAAB98A9BB19"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxAnalysisSettings_OBSOLETE_V6p2 value)
        {
            value = new AxAnalysisSettings_OBSOLETE_V6p2();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxAnalysisSettings_OBSOLETE_V6p2> values)
        {
            values = new List<AxAnalysisSettings_OBSOLETE_V6p2>();
            return GH_GetterResult.success;
        }
    }
    #endregion
}
