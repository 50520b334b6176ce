using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EFlatRoofEdgeType members, with the item at index 1 selected by default.
    /// </summary>
    public class GH_ENUM_FlatRoofEdgeType_ValueList : GH_ValueList
    {
        public GH_ENUM_FlatRoofEdgeType_ValueList() : base()
        {
            Name = "AXISVM Flat Roof Edge Type";
            NickName = "AxFRET";
            Description = "Edge type of flat roof.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EFlatRoofEdgeType), this);
            // The default is chosen by position, so reordering the enum changes which edge type
            // starts out selected.
            SelectItem(1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("2e7b9af0-9064-4067-8253-2c3b47cae840");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_FlatRoofEdgeType;
        #endregion
    }
}
