/*
 * Fills a Grasshopper value list with the EXLAMTopLayerDirection members for the AXISVM " Inputs"
 * panel, without picking a default entry.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_XLAMTopLayerDirection_ValueList : GH_ValueList
    {
        public GH_ENUM_XLAMTopLayerDirection_ValueList()
        {
            Name = "AXISVM CLT Top Layer Direction";
            NickName = "AxCLTTLD";
            Description = "Grain direction of the CLT panel’s top layer.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EXLAMTopLayerDirection), this);
        }

        public override Guid ComponentGuid => new Guid("88ec8d10-25b6-4e9d-ac69-0ec400c32b7e");
        /// <summary>
        /// In the primary section but obscure, so it is reached through the section's dropdown
        /// rather than the visible row.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_XLAMTopLayerDir;
    }
}
