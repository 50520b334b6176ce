/*
 * Declares the hidden Grasshopper parameter for load-combination goo. It is registered under the
 * same category and subcategory as the other parameters in this set. Its prompts create a default
 * value or an empty list and return cancel, so it never asks the user for input. Combinations
 * arrive only from connected sources or stored data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxLoadCombinationParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxLoadCombination_OBSOLETE_V5p0>
    {
        public AxLoadCombinationParameter_OBSOLETE_V5p0()
      : base("AXISVM Load Combination_V5p0", "AxLCo_V5p0", "AXISVM Load Combination Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadComb;

        public override Guid ComponentGuid => new Guid("75046a29-39ed-4a4d-92d0-6617b441977d");

        protected override GH_GetterResult Prompt_Singular(ref AxLoadCombination_OBSOLETE_V5p0 value)
        {
            value = new AxLoadCombination_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadCombination_OBSOLETE_V5p0> values)
        {
            values = new List<AxLoadCombination_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
