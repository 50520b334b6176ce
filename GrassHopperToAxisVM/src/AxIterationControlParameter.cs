/*
 * Declares the Grasshopper parameter that carries iteration-control values; its hidden exposure
 * keeps it off the toolbar.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxIterationControlParameter : Grasshopper.Kernel.GH_PersistentParam<AxIterationControl>
    {
        public AxIterationControlParameter()
            : base("AXISVM Iteration Control", "AxIC", "AXISVM Iteration Control Parameter for nonlinear static analysis.", "AXISVM", " Params")
        { }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_IterationControl;
        /// <summary>
        /// This GUID identifies the parameter inside saved Grasshopper definitions, so it has to
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("cb6ed627-9adb-4041-8f04-cc700f4296c3");
        /// <summary>
        /// Neither prompt asks the user anything: the singular one yields a default-valued instance
        /// and the plural one an empty list, and both report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxIterationControl value)
        {
            value = new AxIterationControl();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxIterationControl> values)
        {
            values = new List<AxIterationControl>();
            return GH_GetterResult.success;
        }
    }
}
