/*
 * Declares the hidden Grasshopper parameter for load-case goo. Its GUID identifies the parameter
 * in saved definitions. Both prompt methods assign a default or an empty value and then return
 * cancel. Because of this, load cases reach this parameter only through wires or its persistent
 * data and are never picked interactively.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxLoadCaseParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxLoadCase_OBSOLETE_V5p0>
    {
        public AxLoadCaseParameter_OBSOLETE_V5p0()
      : base("AXISVM Load Case_V5p0", "AxLC_V5p0", "AXISVM Load Case Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadcase;

        public override Guid ComponentGuid => new Guid("8fc04ff4-279c-460e-97bd-a6dfe7d8e819");

        protected override GH_GetterResult Prompt_Singular(ref AxLoadCase_OBSOLETE_V5p0 value)
        {
            value = new AxLoadCase_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadCase_OBSOLETE_V5p0> values)
        {
            values = new List<AxLoadCase_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
