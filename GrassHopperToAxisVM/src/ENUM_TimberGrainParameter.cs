/*
 * Declares the hidden Grasshopper parameter for ENUM_TimberGrain values. It is seeded with a
 * default instance and answers prompts without user input.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{

    public class ENUM_TimberGrainParameter : GH_PersistentParam<ENUM_TimberGrain>
    {
        public ENUM_TimberGrainParameter()
          : base("AXISVM Timber Grain", "AxTG",
              "Grain direction of tapered timber design members.",
              "AXISVM", "Params")
        {
            // Stores a default ENUM_TimberGrain so the parameter yields a value with nothing
            // connected.
            SetPersistentData(new ENUM_TimberGrain());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ii_TimberGrain;

        /// <summary>
        /// Saved definitions refer to the parameter by this GUID, so it has to stay the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c1d00a24-7dd8-43d2-aec8-0b5013d92ef8");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_TimberGrain value)
        {
            value = new ENUM_TimberGrain();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TimberGrain> values)
        {
            values = new List<ENUM_TimberGrain>();
            return GH_GetterResult.success;
        }
    }
}
