/*
 * Offers the members of the AxisVM EDesignApproach enum as a pick list for the steel design
 * approach.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SteelDesignApproach_ValueList : GH_ValueList
    {
        public GH_ENUM_SteelDesignApproach_ValueList()
        {
            Name = "AXISVM Steel Design Approach";
            NickName = "AxSDA";
            Description = "Steel design approach.";
            Category = "AXISVM";
            // The subcategory keeps its leading space so that it matches the other " Inputs"
            // components exactly.
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDesignApproach), this);
        }
        /// <summary>
        /// This GUID ties saved definitions to this list, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3caa860a-9549-42f1-b990-477b9e83e0ba");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelDA;
    }
}
