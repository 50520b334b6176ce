/*
 * Grasshopper parameter for timber design ULS settings, hidden in the toolbar under AXISVM,
 * Params. Prompting sets no value through a dialog: the single prompt yields default settings, the
 * plural prompt an empty list, and both always report success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class AxTD_ULSSettingsParameter : GH_PersistentParam<AxTD_ULSSettings>
    {
        public AxTD_ULSSettingsParameter()
            : base("AXISVM ULS Settings - TD1", "AxTDULS", "AXISVM ULS Settings for Timber Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxTimberULS;

        /// <summary>
        /// Grasshopper stores this GUID in saved documents, so changing it stops existing files
        /// from finding this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("60353ab8-49da-4073-9345-9b219952342e");
        protected override GH_GetterResult Prompt_Singular(ref AxTD_ULSSettings value)
        {
            value = new AxTD_ULSSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxTD_ULSSettings> values)
        {
            values = new List<AxTD_ULSSettings>();
            return GH_GetterResult.success;
        }

    }
}
