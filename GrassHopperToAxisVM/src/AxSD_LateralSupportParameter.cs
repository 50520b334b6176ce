/*
 * Grasshopper parameter for steel design lateral support values, hidden in the toolbar under
 * AXISVM, Params. Prompting sets no value through a dialog: the single prompt yields a default
 * lateral support, the plural prompt an empty list, and both always report success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxSD_LateralSupportParameter : GH_PersistentParam<AxSD_LateralSupport>
    {
        public AxSD_LateralSupportParameter()
            : base("AXISVM Lateral Support - SD1", "AxSDLS", "AXISVM Lateral Support for Steel Design Members", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_SteelLatSup;

        /// <summary>
        /// Grasshopper stores this GUID in saved documents, so changing it stops existing files
        /// from finding this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("32e723e0-fd21-4201-8f98-7e526549f5c3");
        protected override GH_GetterResult Prompt_Singular(ref AxSD_LateralSupport value)
        {
            value = new AxSD_LateralSupport();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSD_LateralSupport> values)
        {
            values = new List<AxSD_LateralSupport>();
            return GH_GetterResult.success;
        }

    }
}
