/*
 * Value list of AxisVM reference types, filled from the enum members and shown in the secondary
 * group without the obscure flag.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_ReferenceType_ValueList : GH_ValueList
    {

        public GH_ENUM_ReferenceType_ValueList()
        {
            Name = "AXISVM Reference Type";
            NickName = "AxRefT";
            Description = "Reference types: point, vector, axis, plane, angle.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EReferenceType), this);
            // Index 1 is the zero-based position of the preselected item in the filled list.
            SelectItem(1);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("30c447de-34ba-4745-9d6b-8865a9b15372"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_RefType;
            }
        }
    }
}
