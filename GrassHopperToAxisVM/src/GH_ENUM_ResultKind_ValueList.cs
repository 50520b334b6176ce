using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing the result kinds, filled from the members of GHAxResultKind.
    /// </summary>
    public class GH_ENUM_ResultKind_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultKind_ValueList() : base()
        {
            Name = "AXISVM Result Kind";
            NickName = "AxRK";
            Description = "What kind of results need to be displayed.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Items come from the enum, so adding or removing members of GHAxResultKind changes
            // this list directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxResultKind), this);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("d97ec345-3be1-446e-984c-0a8562973340");

        /// <summary>
        /// Hidden exposure keeps this list off the ribbon; it is still created in code.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ResultKind;
        #endregion
    }
}
