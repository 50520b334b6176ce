/*
 * Declares the Grasshopper parameter that carries edge-hinge values wrapped by the edge-connection
 * goo type. It is hidden from the toolbar. Both prompt methods assign a default or an empty value
 * and then cancel, so the parameter takes its data only from wires or stored values.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxEdgeConnectionParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxEdgeConnection_OBSOLETE_V5p0>
    {
        public AxEdgeConnectionParameter_OBSOLETE_V5p0()
      : base("AXISVM Edge Hinge_V5p0", "AxEC_V5p0", "AXISVM Edge Hinge Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxEdgeHinge;

        public override Guid ComponentGuid => new Guid("c4eefdbf-7522-42f5-a17a-e8f523fd5fd9");

        protected override GH_GetterResult Prompt_Singular(ref AxEdgeConnection_OBSOLETE_V5p0 value)
        {
            value = new AxEdgeConnection_OBSOLETE_V5p0();
            // Returning cancel ends the prompt without accepting any input.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxEdgeConnection_OBSOLETE_V5p0> values)
        {
            values = new List<AxEdgeConnection_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }


    }
}
