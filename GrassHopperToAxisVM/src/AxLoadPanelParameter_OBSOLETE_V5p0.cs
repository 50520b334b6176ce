/*
 * Declares the hidden Grasshopper parameter for load-panel goo, identified in saved definitions by
 * its GUID. Both prompt overrides assign a fresh default value or an empty list and return cancel,
 * so nothing is picked interactively. A load panel reaches this parameter only through wires or
 * its persistent data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxLoadPanelParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxLoadPanel_OBSOLETE_V5p0>
    {
        public AxLoadPanelParameter_OBSOLETE_V5p0()
      : base("AXISVM Load Panel_V5p0", "AxLP_V5p0", "AXISVM Load Panel Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadPanel;

        public override Guid ComponentGuid => new Guid("84fced8b-7a10-bb57-6d9b-23b4c9514224");

        protected override GH_GetterResult Prompt_Singular(ref AxLoadPanel_OBSOLETE_V5p0 value)
        {
            value = new AxLoadPanel_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadPanel_OBSOLETE_V5p0> values)
        {
            values = new List<AxLoadPanel_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
