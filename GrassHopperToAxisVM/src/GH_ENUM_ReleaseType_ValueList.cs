/*
 * Builds a Grasshopper value list of the EReleaseType members for the AXISVM " Inputs" panel,
 * hidden from the toolbar.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_ReleaseType_ValueList : GH_ValueList
    {
        public GH_ENUM_ReleaseType_ValueList()
        {
            Name = "AXISVM Release Type";
            NickName = "AxRT";
            Description = "Type of beam end release.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EReleaseType), this);
            // Runs after the list is filled because the index refers to those entries; index 1
            // makes the second entry the default rather than the first.
            SelectItem(1);
        }
        
        public override Guid ComponentGuid => new Guid("7a407bb8-166e-4541-9b5e-dfb02f9be672");
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_ReleaseType;
    }
}
