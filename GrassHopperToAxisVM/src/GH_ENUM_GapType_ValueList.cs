using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down list component choosing whether a gap element acts in tension or in compression.
    /// </summary>
    public class GH_ENUM_GapType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_GapType_ValueList()
        {
            Name = "AXISVM Gap Type";
            NickName = "AxGT";
            Description = "Gap element is active in tension or in compression.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EGapType), this);

            // Set the selected item to the default value, at the second position
            SelectItem(1);
        }

        /// <summary>
        /// Saved design files refer to this component by this Guid, so changing it stops existing
        /// files from loading the component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("1cd0a282-3d15-4332-b3fa-0fef687fa2a3"); } }
        /// <summary>
        /// Shown in the second panel section, and only in the obscure part of it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_GapType;
            }
        }
    }

}
