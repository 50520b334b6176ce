using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParNonLinearity members. Note the capital L in the enum name.
    /// </summary>
    public class GH_ENUM_SpringParNonlinearity_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParNonlinearity_ValueList() {
            this.Name = "AXISVM Spring Nonlinearity";
            this.NickName = "AxSpNL";
            this.Description = "Spring nonlinearity.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The item order follows the enum, and the default selection is the base class's.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParNonLinearity), this);
        }

        /// <summary>
        /// This Guid is written into saved files and must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{1e241045-03b6-4abd-b28f-67a8f3f2bdde}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringNonlin;
            }
        }

        /// <summary>
        /// Hidden from the toolbar.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
