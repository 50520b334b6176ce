using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing item types from GHAxItemType, minus four members chosen by their numeric
    /// value.
    /// </summary>
    public class GH_ENUM_ItemType_ValueList : GH_ValueList
    {
        public GH_ENUM_ItemType_ValueList() : base()
        {
            Name = "AXISVM Item Type";
            NickName = "AxIT";
            Description = "Type of model item.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxItemType), this);

            //removing unnecessary item types
            List<string> remove = new List<string>() { 123456.ToString(),
                                                       123457.ToString(),
                                                       123462.ToString(),
                                                       123463.ToString()};
            // Items are matched on their Expression, so each removal string must equal the
            // member's numeric value as text.
            foreach (string enumMember in remove)
            {
                // When no item matches, Find returns null and Remove does nothing, so missing
                // values are skipped quietly.
                GH_ValueListItem itemToRemove = ListItems.Find(x => x.Expression == enumMember);
                ListItems.Remove(itemToRemove);
            }
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("9f324382-1714-4069-b942-219666d1befd");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ItemType;
        #endregion
    }
}
