/*
 * Grasshopper value list on the AXISVM " Inputs" tab whose items are the members of
 * AxisVM.EHollowHoleType, added by Converter.FillValueListWithEnumMembersNoPrefix. No explicit
 * selection is made afterwards.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_HollowHoleType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_HollowHoleType_ValueList()
        {
            Name = "AXISVM Hollow Hole Type";
            NickName = "AxHHT";
            Description = "Hole geometry for hollow domains.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EHollowHoleType), this);
        }

        /// <summary>
        /// Saved definitions locate this list by this id, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("f325ea6f-ffcd-409d-b967-2ae26de12f12"); } }
        /// <summary>
        /// Shown in the second panel group and flagged obscure, so it stays out of the main panel
        /// view.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_HollowHoleType;
            }
        }
    }

}
