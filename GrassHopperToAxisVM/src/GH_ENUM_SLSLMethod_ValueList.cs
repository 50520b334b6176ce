/*
 * Offers the members of the AxisVM ESteelSLSLMethod enum as a pick list for the SLS design member
 * length.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SLSLMethod_ValueList : GH_ValueList
    {
        public GH_ENUM_SLSLMethod_ValueList()
        {
            Name = "AXISVM SLS Length";
            NickName = "AxSLSL";
            Description = "Design member length interpretation (SLS for SD1 and TD1).";
            Category = "AXISVM";
            // The leading space is part of the subcategory name and must match the other " Inputs"
            // components exactly for them to be grouped together.
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelSLSLMethod), this);
        }
        /// <summary>
        /// This GUID identifies the list in saved definitions, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("13786327-4C0A-4367-A7D6-D0704758D46F");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelSLS_L;
    }
}
