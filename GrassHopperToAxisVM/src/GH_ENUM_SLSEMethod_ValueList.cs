/*
 * Offers the members of the AxisVM ESteelSLSEMethod enum as a pick list for the SLS deflection
 * method, with the second entry preselected.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SLSEMethod_ValueList : GH_ValueList
    {
        public GH_ENUM_SLSEMethod_ValueList()
        {
            Name = "AXISVM SLS Deflection Method";
            NickName = "AxSLSD";
            Description = "Deflection interpretation based on displacements (SLS for SD1 and TD1).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelSLSEMethod), this);
            // SelectItem takes a zero-based index, so 1 preselects the second member in the order
            // the converter added them.
            SelectItem(1);
        }
        public override Guid ComponentGuid => new Guid("2FD4545A-56AB-4f89-87A9-7F7923BF8A61");
        /// <summary>
        /// Hidden exposure keeps this list off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ii_SteelSLSDeflectionMethod;
    }
}
