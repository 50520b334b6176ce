using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EMassesTakenIntoAccount members, which set the masses used in vibration
    /// analysis.
    /// </summary>
    public class GH_ENUM_MassesTakenIntoAccount_ValueList : GH_ValueList
    {
        public GH_ENUM_MassesTakenIntoAccount_ValueList() : base()
        {
            Name = "AXISVM Vibration Masses";
            NickName = "AxVM";
            Description = "Masses to be considered in the vibration analysis (all, above given height, above given storey).";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Items come straight from the enum, so adding or removing members of
            // EMassesTakenIntoAccount changes this list directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EMassesTakenIntoAccount), this);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("2a3cd31a-3fb2-4e1b-b097-bb7dffe36d97");

        /// <summary>
        /// Hidden exposure keeps this list off the ribbon; it is still created in code.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_VibrationMasses;
        #endregion
    }
}
