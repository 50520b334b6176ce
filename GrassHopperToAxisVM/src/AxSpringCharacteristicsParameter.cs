/*
 * A Grasshopper parameter that holds spring characteristics, either wired in or stored as
 * persistent data. Its prompts ask the user for nothing: a single prompt yields a Default
 * characteristic and a list prompt yields an empty list.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxSpringCharacteristicsParameter : GH_PersistentParam<AxSpringCharacteristics>
    {
        public AxSpringCharacteristicsParameter()
          : base("AXISVM Spring Characteristics", "AxSpC", "AXISVM Spring Characteristics", "AXISVM", " Params")
        {
        }

        public AxSpringCharacteristicsParameter(AxSpringCharacteristics springChar)
            : base("AXISVM Spring Characteristics", "AxSpC", "AXISVM Spring Characteristics", "AXISVM", " Params")
        {
            // Stores the given characteristic as persistent data, so the parameter outputs it even
            // with no wire connected.
            this.SetPersistentData(springChar);
        }

        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;
        protected override Bitmap Icon => Resource1.ip_AxSpringChar;

        /// <summary>
        /// Saved definitions find this parameter by this Guid, so changing it breaks files that
        /// already contain it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a3aeee3a-1671-4dd1-ade0-5aab1ba55c91");

        protected override GH_GetterResult Prompt_Singular(ref AxSpringCharacteristics value)
        {
            // Returns a Default characteristic immediately instead of asking the user for one.
            value = new AxSpringCharacteristics();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSpringCharacteristics> values)
        {
            values = new List<AxSpringCharacteristics>();
            return GH_GetterResult.success;
        }
    }
}
