/*
 * Presents AxisVM.EMemberLocXOrientation as a Grasshopper value list filled from the enum by the
 * Converter helper, keeping the value list's own default selection.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_MemberLocXOrientation_ValueList : GH_ValueList
    {
        public GH_ENUM_MemberLocXOrientation_ValueList()
        {
            this.Name = "AXISVM Member Local X Direction";
            this.NickName = "AxMLXDir";
            this.Description = "Local x direction with respect to the node with the lower index.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EMemberLocXOrientation), this);
        }
        


        
        public override Guid ComponentGuid
        {
            // Saved documents refer to the list by this id, so keep it fixed.
            get { return new Guid("bbfac42b-20fe-4c80-862a-e5558495e954"); }
        }



        public override GH_Exposure Exposure
        {
            // Primary toolbar section, flagged obscure, unlike the secondary to quarternary
            // placement of the other lists.
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_MemberLocX;
            }
        }
    }
}
