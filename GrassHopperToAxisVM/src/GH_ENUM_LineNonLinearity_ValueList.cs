/*
 * Offers AxisVM.ELineNonLinearity as a Grasshopper value list whose items the Converter helper
 * fills from the enum in the constructor. Unlike some of the other lists here, it sets no default
 * selection, so the value list's own default applies.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineNonLinearity_ValueList : GH_ValueList
    {
        public GH_ENUM_LineNonLinearity_ValueList()
        {
            this.Name = "AXISVM Line Nonlinearity";
            this.NickName = "AxLNL";
            this.Description = "Nonlinear behaviour types for truss elements, line supports, surface supports.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELineNonLinearity), this);
        }
        


        
        public override Guid ComponentGuid
        {
            get { return new Guid("7da32ee2-2fef-450b-b3c9-21e46160249f"); }
        }



        public override GH_Exposure Exposure
        {
            // Places the list in the secondary toolbar section and flags it obscure.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LineNonlinearity;
            }
        }
    }
}
