/*
 * Provides a Grasshopper value list filled with the members of AxisVM's auto eccentricity enum,
 * listed under the AXISVM " Inputs" subcategory and tucked into the obscure part of the tertiary
 * group.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_AutoEccentricityType_ValueList : GH_ValueList
    {

        public GH_ENUM_AutoEccentricityType_ValueList()
        {
            Name = "AXISVM Auto Eccentricity Type";
            NickName = "AxAEccT";
            Description = "Types of auto eccentricity for ribs.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EAutoExcentricityType), this);
            // SelectItem picks by zero-based position, so the default depends on the order in
            // which the Converter call above filled the items.
            SelectItem(3);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("1BAE0E19-4F20-4F03-AC8A-5CF8C3FCD4D4"); }
        }

        public override GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary | Grasshopper.Kernel.GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_AutoEccentricityType;
            }
        }

    }

}
