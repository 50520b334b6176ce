// The value list of analysis types that GH_AxDiscoverAxe offers from its menu. It follows the
// value lists in GrasshopperValueListExtensions.cs.
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_AnalysisType_ValueList : GH_ValueList
    {
        public GH_ENUM_AnalysisType_ValueList()
        {
            Name = "AXISVM Analysis Type";
            NickName = "AxAT";
            Description = "Types of AXISVM analyses.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EAnalysisType), this);
        }

        /// <summary>
        /// Saved definitions find this list by its GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("295cecd3-6d3c-4992-8880-0b792c73e396");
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
            get { return Resource1.ii_AnalysisType; }
        }
    }
}
