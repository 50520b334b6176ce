/*
 * Declares the hidden Grasshopper parameter for line-support goo. Both prompt methods create a
 * default support or an empty list and then cancel, so no value is taken from user input. Supports
 * reach the parameter only from upstream wires or its persistent data, and its GUID keys it in
 * saved files.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxisLineSupportParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisLineSupport_OBSOLETE_V5p0>
    {
        public AxisLineSupportParameter_OBSOLETE_V5p0()
      : base("AXISVM Line Support_V5p0", "AxLS_V5p0", "AXISVM Line Support Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLineSupport;

        public override Guid ComponentGuid => new Guid("6d081b7f-9b97-495c-825b-39fbe63e9420");

        protected override GH_GetterResult Prompt_Singular(ref AxisLineSupport_OBSOLETE_V5p0 value)
        {
            value = new AxisLineSupport_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisLineSupport_OBSOLETE_V5p0> values)
        {
            values = new List<AxisLineSupport_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
