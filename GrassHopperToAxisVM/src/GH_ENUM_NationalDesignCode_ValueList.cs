using AxisVM;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing national design codes, with five codes removed and the item at index 1
    /// selected.
    /// </summary>
    public class GH_ENUM_NationalDesignCode_ValueList : GH_ValueList
    {
        public GH_ENUM_NationalDesignCode_ValueList() : base()
        {
            Name = "AXISVM National Design Code";
            NickName = "AxNDC";
            Description = "National Design Code.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ENationalDesignCode), this);

            // Removed codes are matched by display name, so the text here must match the wrapper's
            // ToString output.
            List<string> remove = new List<string>() { new ENUM_NationalDesignCode((ENationalDesignCode)1).ToString(),
                                                       new ENUM_NationalDesignCode((ENationalDesignCode)4).ToString(),
                                                       new ENUM_NationalDesignCode((ENationalDesignCode)5).ToString(),
                                                       new ENUM_NationalDesignCode((ENationalDesignCode)6).ToString(),
                                                       new ENUM_NationalDesignCode((ENationalDesignCode)20).ToString()};
            foreach (string ndc in remove)
            {
                // When a code has no matching item, Find returns null and Remove changes nothing.
                ListItems.Remove(ListItems.Find(x => x.Name == ndc));
            }
            // The index is taken after the removals, so it points into the shortened list.
            SelectItem(1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("748e1905-a0ac-4a5f-9163-58f179df18ab");

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_NationalDesignCode;
        #endregion
    }
}
