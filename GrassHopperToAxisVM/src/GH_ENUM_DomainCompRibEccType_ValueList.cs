using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down list component offering the members of the composite rib eccentricity enum.
    /// </summary>
    public class GH_ENUM_DomainCompRibEccType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_DomainCompRibEccType_ValueList()
        {
            Name = "AXISVM Domain Composite Rib Eccentricity";
            NickName = "AxDCREcc";
            Description = "Rib alignment to the domain (for composite rib domains).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDomainCompRibEccType), this);

            // Set the selected item to the default value, at the third position
            SelectItem(2);
        }

        /// <summary>
        /// Saved design files refer to this component by this Guid, so changing it stops existing
        /// files from loading the component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("d28acb1d-027c-46eb-a80b-5abb14983dff"); } }
        /// <summary>
        /// Shown in the third panel section, and only in the obscure part of it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_DomainCompositeRibEccentricityType;
            }
        }
    }

}
