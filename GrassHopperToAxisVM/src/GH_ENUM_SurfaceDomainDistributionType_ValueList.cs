/*
 * Fills a Grasshopper value list with the ESurfaceDomainDistributionType members for the AXISVM "
 * Inputs" panel, leaving the default selection to the filled list.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SurfaceDomainDistributionType_ValueList : GH_ValueList
    {
        public GH_ENUM_SurfaceDomainDistributionType_ValueList()
        {
            Name = "AXISVM Surface/Domain Load Distribution Type";
            NickName = "AxSDDT";
            Description = "Surface/domain load distributon type (surface / projected).";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESurfaceDomainDistributionType), this);
        }

        public override Guid ComponentGuid => new Guid("d8cc3733-1e79-44da-b9b0-0e5e870419e4");
        /// <summary>
        /// Places the list in the quarternary section; obscure keeps it out of the visible panel
        /// row, reachable only through the section's dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_SurfaceLoadDistType;
    }
}
