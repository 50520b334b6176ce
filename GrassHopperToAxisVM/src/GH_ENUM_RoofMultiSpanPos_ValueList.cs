using AxisVM;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing ERoofMultiSpanPos members, with the first item selected by default.
    /// </summary>
    public class GH_ENUM_RoofMultiSpanPos_ValueList : GH_ValueList
    {
        public GH_ENUM_RoofMultiSpanPos_ValueList() : base()
        {
            Name = "AXISVM Roof Multispan Position";
            NickName = "AxRMSP";
            Description = "Location of the roof in the sequence (for wind load).";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(ERoofMultiSpanPos), this);
            // The default is chosen by position, so reordering the enum changes which position
            // starts out selected.
            SelectItem(0);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("90328bf9-cf0e-42e2-a015-4b2413c11f0b");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_RoofN;
        #endregion
    }
}
