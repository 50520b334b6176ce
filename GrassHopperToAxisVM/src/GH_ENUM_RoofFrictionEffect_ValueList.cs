using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ERoofFrictionEffect members, with the first item selected by default.
    /// </summary>
    public class GH_ENUM_RoofFrictionEffect_ValueList : GH_ValueList
    {
        public GH_ENUM_RoofFrictionEffect_ValueList() : base()
        {
            Name = "AXISVM Roof Friction Effect";
            NickName = "AxRFE";
            Description = "Friction effect type (on roofs under wind load).";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ERoofFrictionEffect), this);
            // The default is chosen by position, so reordering the enum changes which option
            // starts out selected.
            SelectItem(0);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("54afad7b-ffed-4fde-a47a-85e9d1d4cfb2");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_RoofFrictionEffect;
        #endregion
    }
}
