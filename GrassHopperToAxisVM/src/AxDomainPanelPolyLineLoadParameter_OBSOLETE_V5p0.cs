/*
 * Declares the hidden Grasshopper parameter that holds polyline load goo on a domain or panel, so
 * saved definitions using it still load. Its Set-one and Set-multiple getters return a default or
 * an empty list and report success.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>
    {
        public AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0() : base("AXISVM Domain/Panel Polyline Load_V5p0", "AxDPLL_V5p0", "AXISVM Domain/Panel Polyline Load Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden hides it from the toolbar, while the fixed ComponentGuid is what saved files use
        /// to find it again.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxDomainPolylineLoad;
        public override Guid ComponentGuid => new Guid("5901122c-b874-0e9c-c6b2-c48e080bb0dc");
        /// <summary>
        /// No user prompt runs: a default polyline load is returned with success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDomainPanelPolyLineLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
