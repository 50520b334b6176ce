/*
 * Value list offering AxisVM's predefined degree-of-freedom settings, populated from the enum by
 * the Converter and exposed in the secondary group of the AXISVM Inputs subcategory.
 */
using System;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_DegreeOfFreedom_ValueList : GH_ValueList
    {
        public GH_ENUM_DegreeOfFreedom_ValueList()
        {
            Name = "AXISVM Degree Of Freedom";
            NickName = "AxDOF";
            Description = "Contains predefined settings to fix one or more degrees of freedom of the structure.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDegreeOfFreedom), this);
            // The default is picked by zero-based position 10, so a change in the enum order or
            // the fill changes the preselected setting.
            SelectItem(10);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("b5bd7f04-0e07-42d6-9501-ecbd9d17f6e6"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ii_DOF;
            }
        }
    }
}
