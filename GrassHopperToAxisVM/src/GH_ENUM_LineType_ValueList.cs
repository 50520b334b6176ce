/*
 * Shows AxisVM.ELineType as a Grasshopper value list, filled from the enum by the Converter helper
 * and preselected in the constructor.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineType_ValueList : GH_ValueList
    {
        public GH_ENUM_LineType_ValueList()
        {
            this.Name = "AXISVM Line Type";
            this.NickName = "AxLT";
            this.Description = "Structural type of the line. Simple line means: only geometry.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELineType), this);
            // Selects the second filled item (the index is zero-based), which needs the list to
            // hold at least two items.
            this.SelectItem(1);
        }
       


        
        public override Guid ComponentGuid
        {
            get { return new Guid("d97b62a8-46c3-4a35-bc26-49eacf7d11fc"); }
        }



        public override GH_Exposure Exposure
        {
            // Secondary section, and not flagged obscure like the other lists here.
            get { return GH_Exposure.secondary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LineType;
            }
        }
    }
}
