using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing the result interfaces, filled from the members of GHAxResultInterface.
    /// </summary>
    public class GH_ENUM_ResultInterface_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultInterface_ValueList() : base()
        {
            Name = "AXISVM Result Type";
            NickName = "AxRI";

            Description = "What type of results need to be collected.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Items come from the enum, so adding or removing members of GHAxResultInterface
            // changes this list directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxResultInterface), this);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("a49ef0a2-a3b9-48b0-bfd7-fc1a2319529f");

        /// <summary>
        /// Hidden exposure keeps this list off the ribbon; it is still created in code.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ResultInterface;
        #endregion
    }
}
