/*
 * Grasshopper value list on the AXISVM " Inputs" tab, filled from the members of
 * AxisVM.ELEEccAlignementPoint by Converter.FillValueListWithEnumMembersNoPrefix. After filling,
 * the constructor selects the item at index 1, the second entry, as the starting value, so the
 * list must hold at least two members.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LEccAlignementPoint_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_LEccAlignementPoint_ValueList()
        {
            Name = "AXISVM Line Element Eccentricity Alignment Point";
            NickName = "AxLEEccAP";
            Description = "Alignment point on the cross-section envelope box (used if line element eccentricity type is Ref, means: eccentricity is defined relative to another line element).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELEEccAlignementPoint), this);

            // Set the selected item to the default value, at the second position
            SelectItem(1);
        }

        /// <summary>
        /// Saved definitions find this list by this id, so it must not change.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("fb7873d6-eb5d-4a8b-ad80-f7ca374e1c75"); } }
        /// <summary>
        /// Placed in the third panel group and flagged obscure, which keeps it out of the main
        /// panel view.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LEEccAlignment;
            }
        }
    }

}
