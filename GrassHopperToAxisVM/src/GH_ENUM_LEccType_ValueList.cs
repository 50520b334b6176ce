/*
 * Presents AxisVM.ELEEccType as a Grasshopper value list: the constructor sets the display names,
 * fills the items from the enum through the shared Converter helper and preselects one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LEccType_ValueList : GH_ValueList
    {
        public GH_ENUM_LEccType_ValueList()
        {
            this.Name = "AXISVM Line Element Eccentricity Type";
            this.NickName = "AxLEEccT";
            this.Description = "Types of line element eccentricities.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELEEccType), this);
            // The index is zero-based, so the third filled item is selected by default; this
            // relies on the list holding at least three items.
            this.SelectItem(2);
        }
       


        
        public override Guid ComponentGuid
        {
            get { return new Guid("7b611cbc-3adf-46cb-b7f8-5b6e9a283555"); }
        }



        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LEEccType;
            }
        }
    }
}
