using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ERoofInternalPressure members, with the item at index 1 selected by
    /// default.
    /// </summary>
    public class GH_ENUM_RoofInternalPressure_ValueList : GH_ValueList
    {
        public GH_ENUM_RoofInternalPressure_ValueList() : base()
        {
            Name = "AXISVM Roof Internal Pressure";
            NickName = "AxRIT";
            Description = "Internal pressure type (for roofs under wind load).";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ERoofInternalPressure), this);
            // The default is chosen by position, so reordering the enum changes which pressure
            // option starts out selected.
            SelectItem(1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("cc1760d5-cee8-4fcf-934e-bf1f50a7988c");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_RoofIntPressure;
        #endregion
    }
}
