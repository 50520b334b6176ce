/*
 * Registers AxSD_SLSSettings as a persistent Grasshopper parameter in the AXISVM tab's Params
 * panel, without any viewport preview. Manual setting gives one default settings object or an
 * empty list.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxSD_SLSSettingsParameter : GH_PersistentParam<AxSD_SLSSettings>
    {
        // *****section for initializing ghcomponent*****
        public AxSD_SLSSettingsParameter() : base("AXISVM SLS Settings - SD1", "AxSDSLS", "AXISVM SLS Settings for Steel Design Members", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps this parameter out of the toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelSLS;
        /// <summary>
        /// Saved definitions refer to the parameter by this identifier, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("95c4d0c6-da78-4c1c-9a40-87faa10c6661");

        protected override GH_GetterResult Prompt_Singular(ref AxSD_SLSSettings value)
        {
            value = new AxSD_SLSSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSD_SLSSettings> values)
        {
            values = new List<AxSD_SLSSettings>();
            return GH_GetterResult.success;
        }
    }
}
