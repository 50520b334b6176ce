/*
 * Declares the hidden Grasshopper parameter for domain or panel area load goo, so saved
 * definitions with that type still open and pass data. Its getters hand back a default load or an
 * empty list without prompting.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDomainPanelAreaLoad_OBSOLETE_V5p0>
    {
        public AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0() : base("AXISVM Domain/Panel Area Load", "AxDPAL", "AXISVM Domain/Panel Area Load Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden keeps it off the toolbar, while the fixed ComponentGuid lets saved files locate
        /// it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadArea;
        public override Guid ComponentGuid => new Guid("38735963-6a43-4585-8bcd-5672c4b426d7");
        /// <summary>
        /// Set-one returns a default area load and reports success without any prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDomainPanelAreaLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDomainPanelAreaLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
