/*
 * Wraps one Structs.AxAnalysisSettings in a Grasshopper data item and offers it through a
 * persistent parameter, so analysis settings can travel along wires and be stored with the
 * document. A new item starts from the struct's Default. Grasshopper's Duplicate goes through the
 * copy constructor, which builds the new Value from Clone of the source's Value. The parameter
 * class sets the menu placement, icon and id, and its prompts hand back defaults without asking
 * the user.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.DocObjects;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxAnalysisSettingsParameter.cs : Conversion of Structs\AxAnalysisSettings.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxAnalysisSettings : GH_Goo<Structs.AxAnalysisSettings>
    {
        public AxAnalysisSettings(AxAnalysisSettings source)
        {
            // Duplicate depends on this constructor, so whatever Clone returns becomes the
            // duplicate's Value.
            Value = source.Value.Clone();
        }

        public AxAnalysisSettings()
        {
            Value = Structs.AxAnalysisSettings.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxAnalysisSettings(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxAnalysisSettings";

        public override string TypeDescription => "AXISVM Analysis Settings.";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // The exact-type check means an instance of a derived class never equals this one,
            // even with identical settings.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxAnalysisSettings other = (AxAnalysisSettings)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // Every instance hashes to 0, which agrees with Equals whatever Value.Equals compares,
            // so hashed collections tell items apart with Equals alone.
            return 0;
        }
    }
    public class AxAnalysisSettingsParameter : GH_PersistentParam<AxAnalysisSettings>
    {
        public AxAnalysisSettingsParameter()
            : base("AXISVM Analysis Settings", "AxFEAS", "AXISVM Analysis Settings.",
                  "AXISVM", " Params")
        {
        }
        /// <summary>
        /// quinary puts the parameter in the fifth toolbar section, and obscure hides it unless
        /// obscure objects are shown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AnalysisSettings;


        /// <summary>
        /// Grasshopper writes this id into saved files to rebuild the parameter on load, so it must
        /// not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2aad0339-6c66-410c-81ec-d7f7099720fb");

        protected override GH_GetterResult Prompt_Singular(ref AxAnalysisSettings value)
        {
            // There is no interactive picking: "Set one" yields a default settings item and
            // returns success every time.
            value = new AxAnalysisSettings();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxAnalysisSettings> values)
        {
            // "Set multiple" yields an empty list and still reports success.
            values = new List<AxAnalysisSettings>();
            return GH_GetterResult.success;
        }
    }
}
