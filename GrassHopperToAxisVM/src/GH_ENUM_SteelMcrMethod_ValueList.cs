/*
 * Offers the members of the AxisVM EMcrMethod enum as a pick list for how Mcr is determined, with
 * the sixth entry preselected.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SteelMcrMethod_ValueList: GH_ValueList
    {
        public GH_ENUM_SteelMcrMethod_ValueList()
        {
            Name = "AXISVM Mcr Method";
            NickName = "AxMcr";
            Description = "Mcr method, how to determine Mcr (SD).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EMcrMethod), this);
            // With a zero-based index, 5 selects the sixth member in fill order, so EMcrMethod
            // needs at least six members for this default to exist.
            SelectItem(5);
        }
        public override Guid ComponentGuid => new Guid("dabf1626-065d-45e5-b99f-d7a4db286c85");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelMcr;
    }
}
