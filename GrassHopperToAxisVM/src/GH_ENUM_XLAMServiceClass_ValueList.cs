/*
 * Lists the EXLAMServiceClass members in a Grasshopper value list named for CLT service classes,
 * placed in the AXISVM " Inputs" panel.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_XLAMServiceClass_ValueList : GH_ValueList
    {
        public GH_ENUM_XLAMServiceClass_ValueList()
        {
            Name = "AXISVM CLT Service Class";
            NickName = "AxCLTSC";
            Description = "CLT service class (moisture content).";
            Category = "AXISVM";
            SubCategory = " Inputs";
            // No SelectItem call follows, so the default selection is left to the filled list.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EXLAMServiceClass), this);
        }

        public override Guid ComponentGuid => new Guid("2e587978-2ed0-4a69-8fbd-60ab76de5006");
        /// <summary>
        /// Secondary section with obscure, so it is listed only in that section's dropdown, not on
        /// the visible row.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_XLAMServiceClass;
    }
}
