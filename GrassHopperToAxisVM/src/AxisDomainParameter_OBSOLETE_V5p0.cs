/*
 * Declares the hidden Grasshopper parameter that carries domain goo, so saved definitions using it
 * still load and pass data. Its getters supply a default domain or an empty list without
 * prompting.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxisDomainParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisDomain_OBSOLETE_V5p0>
    {
        public AxisDomainParameter_OBSOLETE_V5p0() : base("AXISVM Domain_V5p0", "AxD_V5p0", "AXISVM Domain Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden keeps it off the toolbar, and the fixed ComponentGuid lets saved files find it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxDomain;
        public override Guid ComponentGuid => new Guid("47110b16-3fcb-0c79-3fe5-f441664908e6");

        /// <summary>
        /// Set-one returns a default domain and reports success immediately.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisDomain_OBSOLETE_V5p0 value)
        {
            value = new AxisDomain_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisDomain_OBSOLETE_V5p0> values)
        {
            values = new List<AxisDomain_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
