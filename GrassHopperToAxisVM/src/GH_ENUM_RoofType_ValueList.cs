using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ERoofType members, with the item at index 2 selected by default.
    /// </summary>
    public class GH_ENUM_RoofType_ValueList : GH_ValueList
    {
        public GH_ENUM_RoofType_ValueList() : base()
        {
            Name = "AXISVM Roof Type";
            NickName = "AxRoofT";
            Description = "Roof types: flat, hip, monopitch, duopitch, barrel.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ERoofType), this);
            // The default is chosen by position, so reordering the enum changes which roof type
            // starts out selected.
            SelectItem(2);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("77ea8d5c-8fa9-49f6-be0a-da147fe94e05");

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon => Properties.Resource1.ii_RoofType;
        #endregion
    }
}
