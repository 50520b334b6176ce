// The parameter of the load case goo (AxLoadCase); the older one is
// AxLoadCaseParameter_OBSOLETE_V5p0.
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper parameter that carries AxLoadCase goo and can also hold user-set persistent load
    /// cases.
    /// </summary>
    public class AxLoadCaseParameter : GH_PersistentParam<AxLoadCase>
    {
        public AxLoadCaseParameter()
            : base("AXISVM Load Case", "AxLC", "AXISVM Load Case Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadcase;

        /// <summary>
        /// Grasshopper finds the parameter in saved documents by this Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8eb29a0c-b621-4213-8fa5-5fa32e4b123e");

        /// <summary>
        /// No dialog is shown: a default load case is built and cancel is returned, so the
        /// persistent data is left unchanged.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLoadCase value)
        {
            value = new AxLoadCase();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// The list prompt likewise offers an empty list and cancels.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadCase> values)
        {
            values = new List<AxLoadCase>();
            return GH_GetterResult.cancel;
        }
    }
}
