/*
 * Makes the running mode goo available as a hidden, persistent Grasshopper parameter that begins
 * with a single default value. Its prompts supply defaults without asking the user.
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
    public class ENUM_RunningModeParameter : GH_PersistentParam<ENUM_RunningMode>
    {
        //Construcotr
        public ENUM_RunningModeParameter() : base("AXISVM Running Mode",
            "AxRM", "Mode of run of moving load.", "AXISVM", "Params")
        {
            // One default instance is stored, so the parameter outputs a value without input.
            this.SetPersistentData(new ENUM_RunningMode());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_MovingDir;

        /// <summary>
        /// This GUID identifies the parameter in saved files and must stay constant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4d788eda-c4cc-4c03-963a-55fee31c0655");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_RunningMode value)
        {
            value = new ENUM_RunningMode();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_RunningMode> values)
        {
            // Returns an empty list yet reports success.
            values = new List<ENUM_RunningMode>();
            return GH_GetterResult.success;
        }
    }
}
