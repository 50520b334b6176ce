/*
 * Declares the hidden Grasshopper parameter for axis-line goo. Its prompt overrides assign a
 * default line or an empty list and return cancel, so the parameter offers no interactive picking.
 * Lines come in only through wires or stored data, and its GUID ties it to saved definitions.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxisLineParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisLine_OBSOLETE_V5p0>
    {
        public AxisLineParameter_OBSOLETE_V5p0()
      : base("AXISVM Line_V5p0", "AxL_V5p0", "AXISVM Line Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLine;

        public override Guid ComponentGuid => new Guid("8f1150c1-d766-4e19-963c-083f5e465523");

        protected override GH_GetterResult Prompt_Singular(ref AxisLine_OBSOLETE_V5p0 value)
        {
            value = new AxisLine_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisLine_OBSOLETE_V5p0> values)
        {
            values = new List<AxisLine_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
