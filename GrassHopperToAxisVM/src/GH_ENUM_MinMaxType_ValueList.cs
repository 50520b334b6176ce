using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EMinMaxType members, with the item at index 2 selected by default.
    /// </summary>
    public class GH_ENUM_MinMaxType_ValueList : GH_ValueList
    {
        public GH_ENUM_MinMaxType_ValueList() : base()
        {
            Name = "AXISVM MinMax Type";
            NickName = "AxMMT";
            Description = "Display minimum, maximum or both.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EMinMaxType), this);
            // The default is chosen by position, so reordering the enum changes which item starts
            // out selected.
            SelectItem(2);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("b43095cc-d64a-4f07-9fbb-06f51b005297");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_MinMaxType;
        #endregion
    }
}
