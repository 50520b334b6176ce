/*
 * Exposes AxisVM.ELoadGroupType as a Grasshopper value list; the constructor names it, places it
 * under AXISVM and fills its items from the enum through the Converter helper.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LoadGroupType_ValueList : GH_ValueList
    {
        public GH_ENUM_LoadGroupType_ValueList()
        {
            this.Name = "AXISVM Load Group Type";
            this.NickName = "AxLGT";
            this.Description = "Load group types.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELoadGroupType), this);
        }
        


        
        public override Guid ComponentGuid
        {
            // Stable id that saved documents use to find this list; keep it unchanged.
            get { return new Guid("2344318a-d6a9-40b7-87d9-eafe71d9b6fd"); }
        }



        public override GH_Exposure Exposure
        {
            // Quarternary toolbar section, flagged obscure.
            get { return GH_Exposure.quarternary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LoadGroupType;
            }
        }
    }
}
