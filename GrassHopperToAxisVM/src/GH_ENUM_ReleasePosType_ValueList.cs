/*
 * Offers AxisVM.EReleasePosType as a Grasshopper value list; the constructor sets its names, fills
 * the items from the enum through the Converter helper and preselects one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_ReleasePosType_ValueList : GH_ValueList
    {
        public GH_ENUM_ReleasePosType_ValueList()
        {
            this.Name = "AXISVM Release Position Type";
            this.NickName = "AxRPT";
            this.Description = "Position type of the release interface (auto / ratio / length).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EReleasePosType), this);
            // The index is zero-based, so the third item is selected; this needs at least three
            // filled items.
            this.SelectItem(2);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("87323833-0872-44d0-bf6d-f562cfb83d74"); }
        }



        public override GH_Exposure Exposure
        {
            // Secondary toolbar section, flagged obscure.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_ReleasePosType;
            }
        }
    }
}
