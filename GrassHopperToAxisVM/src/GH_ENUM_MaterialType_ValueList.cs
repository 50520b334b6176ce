using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EMaterialType members, with the item at index 1 selected by default.
    /// </summary>
    public class GH_ENUM_MaterialType_ValueList : GH_ValueList
    {
        public GH_ENUM_MaterialType_ValueList() : base()
        {
            Name = "AXISVM Material Type";
            NickName = "AxMT";
            Description = "Type of material (steel, concrete...).";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EMaterialType), this);
            // The default is chosen by position, so reordering the enum changes which material
            // starts out selected.
            SelectItem(1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("c536c7d6-9db6-4575-88ff-c5e015baa8ae");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_MaterialType;
        #endregion
    }
}
