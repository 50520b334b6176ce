using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EResultType members, with the item at index 3 selected by default.
    /// </summary>
    public class GH_ENUM_ResultType_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultType_ValueList() : base()
        {
            // This name is the same as the result interface list's "AXISVM Result Type"; the
            // nicknames differ.
            Name = "AXISVM Result Type";
            NickName = "AxResT";
            Description = "Result types: load case, load combination, envelope, critical.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EResultType), this);
            // The default is chosen by position, so reordering the enum changes which result type
            // starts out selected.
            SelectItem(3);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("79aeaa40-9ff8-4242-8061-c7694c170e97");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ResultType;
        #endregion
    }

}
