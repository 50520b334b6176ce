/*
 * Wraps the roof internal pressure goo in a persistent Grasshopper parameter that starts with one
 * default value and is not shown on the toolbar. Its prompts return default data and succeed
 * without user interaction.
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
    public class ENUM_RoofInternalPressureParameter : GH_PersistentParam<ENUM_RoofInternalPressure>
    {
        //Construcotr
        public ENUM_RoofInternalPressureParameter() : base("AXISVM Roof Internal Pressure",
            "AxRIT", "Internal pressure type (for roofs under wind load).", "AXISVM", "Params")
        {
            // A default-valued instance becomes the persistent data, so the parameter has output
            // even when nothing is connected.
            this.SetPersistentData(new ENUM_RoofInternalPressure());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_RoofIntPressure;

        /// <summary>
        /// Files that contain this parameter refer to it through this GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("fa72a5a1-bf5c-4413-9093-76106d547eb1");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_RoofInternalPressure value)
        {
            // Returns a new default instead of prompting, and reports success.
            value = new ENUM_RoofInternalPressure();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_RoofInternalPressure> values)
        {
            values = new List<ENUM_RoofInternalPressure>();
            return GH_GetterResult.success;
        }
    }
}
