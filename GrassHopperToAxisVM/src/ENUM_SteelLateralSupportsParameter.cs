/*
 * Defines a hidden Grasshopper parameter for steel lateral support type values. It is seeded with
 * a default value, so it outputs one item when nothing is connected.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class ENUM_SteelLateralSupportsParameter : GH_PersistentParam<ENUM_SteelLateralSupports>
    {
        public ENUM_SteelLateralSupportsParameter()
            : base("AXISVM Steel Lateral Support Type", "AxSDLS", "Steel lateral support type.", "AXISVM", "Params")
        {
            // Sets the initial persistent value to the default.
            this.SetPersistentData(new ENUM_SteelLateralSupports());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelLatSup; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions refer to this parameter by this GUID, so changing it breaks
            // loading of existing files.
            get { return new Guid("5ddf228d-2669-4cb5-b543-d421f4c28227"); }
        }

        /// <summary>
        /// No picker is shown: a fresh default is assigned and cancel is returned.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelLateralSupports value)
        {
            value = new ENUM_SteelLateralSupports();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// The list prompt returns an empty list and cancel.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelLateralSupports> values)
        {
            values = new List<ENUM_SteelLateralSupports>();
            return GH_GetterResult.cancel;
        }
    }
}
