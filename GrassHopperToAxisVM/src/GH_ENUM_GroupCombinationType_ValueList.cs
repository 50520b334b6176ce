using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down list component choosing exclusive or additive behaviour of group load cases in
    /// critical combinations.
    /// </summary>
    public class GH_ENUM_GroupCombinationType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_GroupCombinationType_ValueList()
        {
            Name = "AXISVM Group Combination Type";
            NickName = "AxGCT";
            Description = "Exclusive or additive behaviour of load cases of groups when determining the critical combination.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EGroupCombinationType), this);

            // Set the selected item to the default value, at the third position
            SelectItem(2);
        }

        /// <summary>
        /// Saved design files refer to this component by this Guid, so changing it stops existing
        /// files from loading the component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("d1e56402-1839-4d05-8c0b-0910e8dd752d"); } }
        /// <summary>
        /// Shown in the fourth panel section, and only in the obscure part of it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_GroupCombType;
            }
        }
    }

}
