/*
 * Exposes the cross-section optimization objective goo as a persistent Grasshopper parameter. Its
 * stored data starts as one default-valued item, and its prompts hand back defaults without asking
 * the user anything.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.UI.Controls;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_CSOptimizationObjectiveParameter : GH_PersistentParam<ENUM_CSOptimizationObjective>
    {
        //Construcotr
        public ENUM_CSOptimizationObjectiveParameter() : base("AXISVM Cross-Section Optimization Objective",
            "AxCSOO", "Objective of cross-section optimization (for steel and timber design members).", "AXISVM", "Params")
        {
            // Seeding the persistent data with a default instance lets an unconnected parameter
            // still output one value.
            this.SetPersistentData(new ENUM_CSOptimizationObjective());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_XSOptObj;

        /// <summary>
        /// Saved definitions find this parameter by this GUID, so changing it would orphan existing
        /// instances.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c943bfad-2c35-4428-ace0-85b1712538b7");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_CSOptimizationObjective value)
        {
            value = new ENUM_CSOptimizationObjective();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_CSOptimizationObjective> values)
        {
            // Returns an empty list but still reports success, so nothing is added.
            values = new List<ENUM_CSOptimizationObjective>();
            return GH_GetterResult.success;
        }
    }
}
