using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ERunningMode members for moving loads; no default selection is set here.
    /// </summary>
    public class GH_ENUM_RunningMode_ValueList : GH_ValueList
    {
        public GH_ENUM_RunningMode_ValueList() : base()
        {
            Name = "AXISVM Running Mode";
            NickName = "AxRunMode";
            Description = "Mode of run of moving load.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Items come straight from the enum, so adding or removing members of ERunningMode
            // changes this list directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ERunningMode), this);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("9f68fe64-fa8d-49ce-a074-ffdd31f8f667");

        /// <summary>
        /// Hidden exposure keeps this list off the ribbon; it is still created in code.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_MovingDir;
        #endregion
    }

}
