/*
 * Grasshopper value list on the AXISVM " Inputs" tab whose items are generated from the members of
 * AxisVM.EDistributionType by Converter.FillValueListWithEnumMembersNoPrefix, so the entries
 * follow the enum without any hand-written list. No SelectItem call follows, so the starting
 * selection is whatever the base list and the filler leave.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_DistributionType_ValueList : Grasshopper.Kernel.Special.GH_ValueList
    {
        // Constructor without any arguments
        public GH_ENUM_DistributionType_ValueList()
        {
            Name = "AXISVM Distribution Type";
            NickName = "AxDT";
            Description = "Distribution type of mesh-independent surface load (global / local / projected / edge local).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            // Fill the list items with the enum values
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDistributionType), this);
        }

        /// <summary>
        /// Saved definitions find this list by this id, so it must stay fixed once files use it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("d708b403-32db-42df-be46-04f9dd5680eb"); } }
        public override GH_Exposure Exposure => GH_Exposure.quarternary;
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_DistType;
            }
        }
    }
}
