/*
 * Registers a persistent Grasshopper parameter for the SLS timber design settings type. It is
 * hidden from the toolbar and both of its set-value prompts return cancel, so its data can only
 * come from wires or stored persistent values.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //############ TAXParameter ############
    public class AxTD_SLSSettingsParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxTD_SLSSettings_OBSOLETE_V6p2>
    {
        public AxTD_SLSSettingsParameter_OBSOLETE_V6p2()
          : base("AXISVM SLS Settings - TD1_V6p2", "AxTDSLS_V6p2", "AXISVM SLS Settings for Timber Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            // Including hidden keeps the parameter off the toolbar.
            get { return GH_Exposure.secondary | GH_Exposure.invisible | GH_Exposure.obscure | GH_Exposure.hidden | GH_Exposure.primary | GH_Exposure.tertiary | GH_Exposure.quarternary; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("5c9420b0-e04a-41ab-928b-cd093720031b"); }
        }
        protected override GH_GetterResult Prompt_Singular(ref AxTD_SLSSettings_OBSOLETE_V6p2 value)
        {
            // The default instance is created only to satisfy the ref argument; returning cancel
            // discards it.
            value = new AxTD_SLSSettings_OBSOLETE_V6p2();
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxTD_SLSSettings_OBSOLETE_V6p2> values)
        {
            values = new List<AxTD_SLSSettings_OBSOLETE_V6p2>();
            return GH_GetterResult.cancel;
        }
    }
}
