using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParNLDefType members for defining spring nonlinearity.
    /// </summary>
    public class GH_ENUM_SpringParNLDefType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParNLDefType_ValueList() {
            this.Name = "AXISVM Spring Nonlinearity Definition Type";
            this.NickName = "AxSpNLD";
            this.Description = "Spring nonlinear definition type.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The entries follow the enum, so renaming or reordering its members changes the list.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParNLDefType), this);
        }

        /// <summary>
        /// This Guid is stored in saved files. Changing it breaks existing instances.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{2fd219cb-c2c1-4a2f-a5ef-6a66e7395768}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringNonlinDefType;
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
