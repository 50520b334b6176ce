/*
 * Grasshopper value list on the AXISVM " Inputs" tab, filled with the members of
 * AxisVM.EDomainVariableThicknessType by Converter.FillValueListWithEnumMembersNoPrefix, so its
 * items track the enum automatically. No item is selected explicitly afterwards.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_DomainVariableThicknessType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_DomainVariableThicknessType_ValueList()
        {
            Name = "AXISVM Domain Variable Thickness Type";
            NickName = "AxDVT";
            Description = "Types of domain variable thickness.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDomainVariableThicknessType), this);
        }

        /// <summary>
        /// Id that saved definitions use to find this list; it must stay constant.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("d9058e8a-648f-4a1b-8de0-e8d2f9ad408f"); } }
        /// <summary>
        /// The secondary flag places the list in the second panel group, and obscure keeps it out
        /// of the main panel view.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_DomainVarTh;
            }
        }
    }

}
