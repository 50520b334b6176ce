/*
 * Value list holding AxisVM's cross-section process types, filled from the enum members by the
 * Converter and placed in the secondary group of the AXISVM Inputs subcategory.
 */
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{

    public class GH_ENUM_CrossSectionProcess_ValueList : GH_ValueList
    {
        public GH_ENUM_CrossSectionProcess_ValueList()
        {
            Name = "AXISVM Cross-Section Process";
            NickName = "AxCSProc";
            Description = "Cross-section manufacturing process (rolled / welded / cold-formed / other).";
            Category = "AXISVM";
            SubCategory = " Inputs";
            // No default item is selected here, so the list starts with whatever selection
            // GH_ValueList keeps after filling.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ECrossSectionProcess), this);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("ba3d63f8-4313-40ab-bcbf-de37a5a70679"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ii_CrossSectionProcess;
            }
        }
    }
}
