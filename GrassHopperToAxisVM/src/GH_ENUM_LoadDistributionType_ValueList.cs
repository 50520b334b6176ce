/*
 * Lists the members of AxisVM.ELoadDistributionType in a Grasshopper value list, filled by the
 * Converter helper in the constructor, with no explicit default selection.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LoadDistributionType_ValueList : GH_ValueList
    {
        public GH_ENUM_LoadDistributionType_ValueList()
        {
            this.Name = "AXISVM Load Distribution Type";
            this.NickName = "AxLDT";
            this.Description = "Mesh-independent surface load behaviour (constant / linear distribution).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELoadDistributionType), this);
        }
        


        
        public override Guid ComponentGuid
        {
            // The id identifies the list in saved documents and must not change.
            get { return new Guid("71c8ec0b-48c8-4f5c-9724-ce828bcfd985"); }
        }



        public override GH_Exposure Exposure
        {
            // Places the list in the quarternary toolbar section and flags it obscure.
            get { return GH_Exposure.quarternary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LoadDistType;
            }
        }
    }
}
