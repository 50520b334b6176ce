/*
 * Defines the Grasshopper parameter that carries AXISVMError goo between components. It is hidden
 * from the toolbar and has no viewport preview, so it appears only where a component exposes it as
 * an input or output.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AXISVMErrorParameter : GH_PersistentParam<AXISVMError>
    {

        public AXISVMErrorParameter() : base("AXISVM Error", "AxError", "AXISVM Error Parameter", "AXISVM", "Params")
        {

        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxError;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper finds this parameter in saved definitions by this GUID, so changing
                // it breaks files that reference it.
                return new Guid("935a751f-4bd0-bac8-fe07-1433c373292c");
            }
        }

        /// <summary>
        /// Asks nothing of the user and reports success with a default-valued error.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AXISVMError value)
        {
            value = new AXISVMError();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AXISVMError> values)
        {
            values = new List<AXISVMError>();
            return GH_GetterResult.success;
        }
    }

}
