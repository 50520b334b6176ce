using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing the ELoadCaseType members, with no entries removed and no default
    /// selection set.
    /// </summary>
    public class GH_ENUM_LoadCaseType_ValueList : GH_ValueList
    {
        public GH_ENUM_LoadCaseType_ValueList() : base()
        {
            Name = "AXISVM Load Case Type";
            NickName = "AxLCT";
            Description = "AXISVM Load case type.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Items come straight from the enum, so adding or removing members of ELoadCaseType
            // changes this list directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ELoadCaseType), this);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("25541b61-aed4-4882-b811-32d6ed95e08a");

        /// <summary>
        /// Shown in the secondary ribbon group, and only when obscure components are enabled.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon => Properties.Resource1.ii_LoadCaseType;
        #endregion
    }
}
