/*
 * A Grasshopper parameter for storeys. Its prompts return a Default storey or an empty list
 * without asking the user anything.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxStoreyParameter : GH_PersistentParam<AxStorey>
    {
        public AxStoreyParameter()
          : base("AXISVM Storey", "AxSto", "AXISVM Storey Parameter.", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;
        protected override Bitmap Icon => Resource1.ip_AxStorey;

        /// <summary>
        /// Saved definitions refer to this parameter by this Guid, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e8473da9-797d-4d9e-aed1-c8aac4982874");

        protected override GH_GetterResult Prompt_Singular(ref AxStorey value)
        {
            // Supplies a Default storey straight away; no interaction takes place.
            value = new AxStorey();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxStorey> values)
        {
            values = new List<AxStorey>();
            return GH_GetterResult.success;
        }
    }
}
