/*
 * Registers AxSD_ULSSettings as a persistent Grasshopper parameter in the AXISVM tab's Params
 * panel, with no preview. Manual setting yields one default settings object or an empty list.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxSD_ULSSettingsParameter : GH_PersistentParam<AxSD_ULSSettings>
    {
        // *****section for initializing ghcomponent*****
        public AxSD_ULSSettingsParameter() : base("AXISVM ULS Settings - SD1", "AxSDULS", "AXISVM ULS Settings for Steel Design Members", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelULS;
        /// <summary>
        /// Saved definitions look the parameter up by this identifier, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4ce53650-8504-46bb-a74a-d32bc4fafe9a");

        protected override GH_GetterResult Prompt_Singular(ref AxSD_ULSSettings value)
        {
            value = new AxSD_ULSSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSD_ULSSettings> values)
        {
            values = new List<AxSD_ULSSettings>();
            return GH_GetterResult.success;
        }
    }
}
