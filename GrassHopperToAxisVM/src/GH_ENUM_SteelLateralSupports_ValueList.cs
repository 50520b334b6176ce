/*
 * Offers the members of the AxisVM ESteelLateralSupports enum as a pick list for the steel lateral
 * support type.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SteelLateralSupports_ValueList : GH_ValueList
    {
        public GH_ENUM_SteelLateralSupports_ValueList()
        {
            Name = "AXISVM Steel Lateral Support Type";
            NickName = "AxSDLS";
            Description = "Steel lateral support type.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // The items come from the enum type passed in, so a change to ESteelLateralSupports
            // shows up here directly.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelLateralSupports), this);
        }
        /// <summary>
        /// This GUID identifies the list in saved files and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8c3e89e4-390d-43e0-8a2f-c71a9c896fb9");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelLatSup;
    }
}
