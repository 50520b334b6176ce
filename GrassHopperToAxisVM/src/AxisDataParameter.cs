// The parameter of the settings goo (AxisData); the older ones are AxisDataParameter_OBSOLETE_V7p0
// and _V7p2.
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper parameter that carries AxisData settings goo, which can also be set as
    /// persistent data.
    /// </summary>
    public class AxisDataParameter : GH_PersistentParam<AxisData>
    {
        public AxisDataParameter() : base("AXISVM Settings", "AxStt", "AXISVM Settings Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Obscure keeps it off the tab's panel, leaving it reachable through search.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSettings;

        /// <summary>
        /// Saved documents identify the parameter by this Guid.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4acab381-2cb6-43ac-ac3d-40238d79e7f3");

        /// <summary>
        /// Unlike the load case parameter, the prompt returns success, so a default AxisData
        /// becomes the stored value.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisData value)
        {
            value = new AxisData();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Success here stores an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxisData> values)
        {
            values = new List<AxisData>();
            return GH_GetterResult.success;
        }
    }
}
