/*
 * Defines a hidden Grasshopper parameter for steel buckling length mode values. It is seeded with
 * one default value, so it has output with no input connected.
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
    public class ENUM_SteelBucklingLengthModeParameter : GH_PersistentParam<ENUM_SteelBucklingLengthMode>
    {
        public ENUM_SteelBucklingLengthModeParameter()
            : base("AXISVM Steel Buckling Length Mode", "AxSBLM", "Steel buckling length mode.", "AXISVM", "Params")
        {
            // Seeds one default item as the parameter's persistent data.
            this.SetPersistentData(new ENUM_SteelBucklingLengthMode());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelBucklingLMode; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions refer to this parameter by this GUID, so changing it breaks
            // loading of existing files.
            get { return new Guid("e55482e0-dc96-401e-b996-43fc6a8ca396"); }
        }

        /// <summary>
        /// The value becomes a new default and cancel is returned, so there is no interactive
        /// picker.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelBucklingLengthMode value)
        {
            value = new ENUM_SteelBucklingLengthMode();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Yields an empty list and cancel, mirroring the single-value prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelBucklingLengthMode> values)
        {
            values = new List<ENUM_SteelBucklingLengthMode>();
            return GH_GetterResult.cancel;
        }
    }
}
