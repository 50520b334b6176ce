/*
 * Registers a hidden Grasshopper parameter that holds AxisData_OBSOLETE_V7p0 settings and can keep
 * them as persistent data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxisDataParameter_OBSOLETE_V7p0 : GH_PersistentParam<AxisData_OBSOLETE_V7p0>
    {
        public AxisDataParameter_OBSOLETE_V7p0 () : base("AXISVM Settings_V7p0" , "AxStt_V7p0" , "AXISVM Settings Parameter" , "AXISVM" , " Params" )
        {
        }

        /// <summary>
        /// Hidden keeps this parameter out of the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSettings;

        public override Guid ComponentGuid => new Guid("1ca0d84f-4c55-4aa7-aa72-d8d27e9994e2");

        protected override GH_GetterResult Prompt_Singular ( ref AxisData_OBSOLETE_V7p0 value )
        {
            // No dialog is shown; the new object's parameterless constructor fills in the default
            // settings.
            value = new AxisData_OBSOLETE_V7p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural ( ref List<AxisData_OBSOLETE_V7p0> values )
        {
            // Setting several values yields an empty list rather than prompting the user.
            values = new List<AxisData_OBSOLETE_V7p0>();
            return GH_GetterResult.success;
        }
    }
}
