/*
 * Value list of AxisVM surface element types. GH_AxDomainXLAM offers it from its context menu for
 * the SurfaceType input at index 1.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_SurfaceType_ValueList : GH_ValueList

    {
        
        public GH_ENUM_SurfaceType_ValueList()
        {
            Name = "AXISVM Surface Type";
            NickName = "AxST";
            Description = "Type of surface elements: membrane / plate / shell.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESurfaceType), this);
            // The default is the item at zero-based position 4 of the filled list, so it depends
            // on the member order of the enum.
            SelectItem(4);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("f1a21714-d9f9-412f-a541-c735f76f2443"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_SurfaceType;
            }
        }
    }
}
