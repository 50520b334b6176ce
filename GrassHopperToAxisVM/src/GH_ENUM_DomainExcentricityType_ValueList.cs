using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down list component offering the members of the domain eccentricity type enum.
    /// </summary>
    public class GH_ENUM_DomainExcentricityType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_DomainExcentricityType_ValueList()
        {
            Name = "AXISVM Domain Eccentricity Type";
            NickName = "AxDEccT";
            Description = "Types of domain eccentricity.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDomainExcentricityType), this);

            // Set the selected item to the default value, at the second position
            SelectItem(1);
        }

        /// <summary>
        /// Saved design files refer to this component by this Guid, so changing it stops existing
        /// files from loading the component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("709808fb-0dbb-452b-9632-e49bd83ac311"); } }
        /// <summary>
        /// Shown in the third panel section, and only in the obscure part of it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_DomainEcc;
            }
        }
    }

}
