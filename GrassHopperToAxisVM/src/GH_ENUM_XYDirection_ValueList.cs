/*
 * Shows the EXYDirection members as a Grasshopper value list in the AXISVM " Inputs" panel.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_XYDirection_ValueList : GH_ValueList
    {
        public GH_ENUM_XYDirection_ValueList()
        {
            Name = "AXISVM XY Direction";
            NickName = "AxXY";
            Description = "Axis direction (x or y)";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EXYDirection), this);
            // Explicitly selects the first entry, index 0; it runs after the fill because the
            // index counts the entries just added.
            SelectItem(0);
        }

        public override Guid ComponentGuid => new Guid("98faf7aa-08e2-4a36-a721-a17116011e63");
        /// <summary>
        /// obscure keeps the list off the panel's visible row, leaving it in the primary section's
        /// dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_xyDir;
    }
}
