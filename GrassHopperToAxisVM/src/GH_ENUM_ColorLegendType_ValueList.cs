// The value list of color legend types that GH_AxSetColorLegend offers from its menu. It follows
// the value lists in GrasshopperValueListExtensions.cs.
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_ColorLegendType_ValueList : GH_ValueList
    {
        public GH_ENUM_ColorLegendType_ValueList()
        {
            Name = "AXISVM Color Legend Type";
            NickName = "AxCLT";
            Description = "Types of AXISVM color legends (at result display).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EColorLegendType), this);
        }

        /// <summary>
        /// Saved definitions find this list by its GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("51895c8e-7e82-44af-b701-b389f33d2f5a");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_ColorLegendType; }
        }
    }
}
