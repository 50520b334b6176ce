/*
 * Presents the ESystem members as a Grasshopper value list for the AXISVM " Inputs" panel, with no
 * explicit default selection, so the filled list decides it.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_System_ValueList : GH_ValueList
    {
        public GH_ENUM_System_ValueList()
        {
            Name = "AXISVM System";
            NickName = "AxCSys";
            Description = "Coordinate system of load components (global / local / reference).";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESystem), this);
        }

        public override Guid ComponentGuid => new Guid("0d3a73c9-f0b6-4b5b-a81e-6f4978c9c082");
        /// <summary>
        /// Plain primary with no obscure flag, so the list sits visibly in the panel's first
        /// section.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_System;
    }
}
