/*
 * Value list exposing the members of AxisVM's beam/rib load distribution enum, filled by the
 * Converter and placed in the quarternary group of the AXISVM Inputs subcategory.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_BeamRibDistrType_ValueList : GH_ValueList
    {
        public GH_ENUM_BeamRibDistrType_ValueList() :
            base()
        {
            Name = "AXISVM Beam Rib Distribution Type";
            NickName = "AxBRDT";
            Description = "Beam/rib load distribution type.";
            Category = "AXISVM";
            SubCategory = " Inputs";
            // No SelectItem call follows, so the initial selection is whatever GH_ValueList keeps
            // after filling.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EBeamRibDistributionType), this);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("97d89289-38e2-4bc1-be9c-03a274fa898b"); }
        }

        public override GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary | Grasshopper.Kernel.GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_BeamRibDistType;
            }
        }
    }
}
