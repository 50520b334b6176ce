/*
 * Offers the members of the AxisVM ESteelBucklingLengthMode enum as a pick list for the steel
 * buckling length mode.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SteelBucklingLengthMode_ValueList : GH_ValueList
    {
        public GH_ENUM_SteelBucklingLengthMode_ValueList()
        {
            Name = "AXISVM Steel Buckling Length Mode";
            NickName = "AxSBLM";
            Description = "Steel buckling length mode.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // The items are built from the enum type passed in, so this list follows the members
            // of ESteelBucklingLengthMode without any edit here.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelBucklingLengthMode), this);
        }
        public override Guid ComponentGuid => new Guid("6B045A64-F8BE-4db5-A688-0BFBACADAAA3");
        /// <summary>
        /// Hidden exposure keeps the list off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelBucklingLMode;
    }
}
