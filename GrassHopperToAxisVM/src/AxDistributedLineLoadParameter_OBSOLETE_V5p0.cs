/*
 * Declares the hidden Grasshopper parameter that holds distributed line load goo, so saved
 * definitions that use this type still load and pass data. Its getters return defaults and never
 * ask the user for input.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class AxDistributedLineLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDistributedLineLoad_OBSOLETE_V5p0>
    {
        public AxDistributedLineLoadParameter_OBSOLETE_V5p0() : base("AXISVM Distributed Line Load_V5p0", "AxDLL_V5p0", "AXISVM Distributed Line Load Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden keeps the parameter off the toolbar, while the fixed ComponentGuid still lets
        /// saved files that reference it find it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadLine;
        public override Guid ComponentGuid => new Guid("12e411ad-549a-451c-9a6b-a9ceba84de14");
        /// <summary>
        /// Set-one from the context menu yields a default load and reports success without any
        /// prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDistributedLineLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDistributedLineLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedLineLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDistributedLineLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
