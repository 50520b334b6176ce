/*
 * Value list of AxisVM axis directions, filled with the enum members via the Converter and placed
 * in the primary group of the AXISVM Inputs subcategory.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_Axis_ValueList : GH_ValueList

    {

        public GH_ENUM_Axis_ValueList()
        {
            Name = "AXISVM Axis";
            NickName = "AxDir";
            Description = "Directions as value list";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EAxis), this);
            // The default item is chosen by zero-based index, so reordering the enum or the fill
            // shifts which axis is preselected.
            SelectItem(2);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("dd6ccc19-ec0b-49f8-bc6b-0907bdc1de4d"); }
        }

        public override GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.primary | Grasshopper.Kernel.GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_Axis;
            }
        }
    }
}
