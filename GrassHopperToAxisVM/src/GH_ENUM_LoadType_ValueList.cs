using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ELoadType members, called with a selection index of -1.
    /// </summary>
    public class GH_ENUM_LoadType_ValueList : GH_ValueList
    {
        public GH_ENUM_LoadType_ValueList() : base()
        {
            Name = "AXISVM Load Type";
            NickName = "AxLoadT";
            Description = "Type of load.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ELoadType), this);
            // -1 is not a valid item position; how it is handled depends on the list's SelectItem.
            SelectItem(-1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("5cca971f-6185-410e-873b-3177ace1e842");

        /// <summary>
        /// Shown in the secondary ribbon group, and only when obscure components are enabled.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon => Properties.Resource1.ii_LoadType;
        #endregion
    }

}
