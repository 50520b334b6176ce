/*
 * Value list listing AxisVM's load combination types, filled from the enum by the Converter and
 * shown in the quarternary group of the AXISVM Inputs subcategory.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_CombinationType_ValueList : GH_ValueList

    {
        
        public GH_ENUM_CombinationType_ValueList()
        {
            Name = "AXISVM Load Combination Type";
            NickName = "AxLCT";
            Description = "Load combination type.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ECombinationType), this);
            // The default is the item at zero-based position 8, which depends on the enum's member
            // order and the Converter's fill.
            SelectItem(8);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("469f630d-bbef-4413-9c5f-15072ae1e298"); }
        }

        public override GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary | Grasshopper.Kernel.GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_CombType;
            }
        }
    }
}
