/*
 * Declares the hidden Grasshopper parameter that carries distributed surface load goo, so saved
 * definitions that use it still load and pass data. Its getters return a default load or an empty
 * list without prompting.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxDistributedSurfaceLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDistributedSurfaceLoad_OBSOLETE_V5p0>
    {
        public AxDistributedSurfaceLoadParameter_OBSOLETE_V5p0() : base("AXISVM Distributed Surface Load_V5p0", "AxDSL_V5p0", "AXISVM Distributed Surface Load Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden keeps it off the toolbar, and the fixed ComponentGuid is how saved files find it
        /// again.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadDistSurface;
        public override Guid ComponentGuid => new Guid("ed9b867c-a478-45cd-b7f9-49966b1be32e");
        /// <summary>
        /// Set-one yields a default surface load and reports success at once.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDistributedSurfaceLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDistributedSurfaceLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedSurfaceLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDistributedSurfaceLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
