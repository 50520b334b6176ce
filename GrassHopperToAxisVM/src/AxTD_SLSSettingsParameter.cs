/*
 * Grasshopper parameter for timber design SLS settings, hidden in the toolbar under AXISVM,
 * Params. Prompting sets no value through a dialog: the single prompt yields default settings, the
 * plural prompt an empty list, and both always report success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class AxTD_SLSSettingsParameter : GH_PersistentParam<AxTD_SLSSettings>
    {
        public AxTD_SLSSettingsParameter()
            : base("AXISVM SLS Settings - TD1", "AxTDSLS", "AXISVM SLS Settings for Timber Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxTimberSLS;

        /// <summary>
        /// Grasshopper stores this GUID in saved documents, so changing it stops existing files
        /// from finding this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("b07547e4-7f8b-4869-ba20-6b83678381a7");
        protected override GH_GetterResult Prompt_Singular(ref AxTD_SLSSettings value)
        {
            value = new AxTD_SLSSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxTD_SLSSettings> values)
        {
            values = new List<AxTD_SLSSettings>();
            return GH_GetterResult.success;
        }

    }
}
