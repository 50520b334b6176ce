/*
 * Offers the ESpringDirection members as a Grasshopper value list in the AXISVM " Inputs" panel;
 * no item is selected explicitly, so the default is whatever the filled list starts with.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SpringDirection_ValueList : GH_ValueList
    {
        public GH_ENUM_SpringDirection_ValueList()
        {
            Name = "AXISVM Spring Type";
            NickName = "AxSpT";
            Description = "Type of spring stiffness components.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringDirection), this);
        }

        public override Guid ComponentGuid => new Guid("17c6a80a-c14f-441b-9c8b-cc862090bf63");
        /// <summary>
        /// obscure keeps the list off the visible panel row; it still appears in the primary
        /// section's dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_SpringDir;
    }
}
