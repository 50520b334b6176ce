using Grasshopper.Kernel.Types;
using System;
using Grasshopper.Kernel;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper parameter holding fire design settings; it has no goo wrapper of its own here,
    /// so it holds the struct type directly.
    /// </summary>
    public class AxSDFireSettingsParameter : GH_PersistentParam<AxSDFireSettings>
    {
        /// <summary>
        /// Initializes a new instance of the AxSDFireSettingsParameter class.
        /// </summary>
        public AxSDFireSettingsParameter()
          : base("AXISVM Fire Design Settings - SD1", "AxSDFDS",
                "AXISVM Fire Design Settings for Steel Design Members",
                "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar while still letting it load from and
        /// save to files.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelFire;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid => new Guid("cb0f2247-c0a2-47ef-8ffc-bb2f5c6410cb");

        #region Methods

        /// <summary>
        /// No user prompt is shown. Choosing "set one value" always stores a default-constructed
        /// settings object.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSDFireSettings value)
        {
            value = new AxSDFireSettings();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Choosing "set multiple values" always yields an empty list, so nothing gets persisted.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSDFireSettings> values)
        {
            values = new List<AxSDFireSettings>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
