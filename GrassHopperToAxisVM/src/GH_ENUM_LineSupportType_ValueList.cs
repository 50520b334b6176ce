/*
 * Wraps AxisVM.ELineSupportType in a Grasshopper value list; the constructor sets the name,
 * nickname, description and placement, then lets the Converter helper add the items from the enum.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineSupportType_ValueList : GH_ValueList
    {
        public GH_ENUM_LineSupportType_ValueList()
        {
            this.Name = "AXISVM Line Support Type";
            this.NickName = "AxLST";
            this.Description = "Line support type. (Direction of nonlinearity, stiffness and resistance depends on line support type.)";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELineSupportType), this);
        }
        


        
        public override Guid ComponentGuid
        {
            // Fixed id under which Grasshopper recognises this list in saved documents; it must
            // stay unique and unchanged.
            get { return new Guid("fbe70148-7877-43b1-a0c5-b14cce541dfb"); }
        }



        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_LineSupportType;
            }
        }
    }
}
