using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParMatrixType members, shown as the spring stiffness type.
    /// </summary>
    public class GH_ENUM_SpringParMatrixType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParMatrixType_ValueList() {
            this.Name = "AXISVM Spring Stiffness Type";
            this.NickName = "AxSpST";
            this.Description = "Spring stiffness type (for plastic springs).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum order with each prefix stripped.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParMatrixType), this);
        }

        /// <summary>
        /// Existing definitions locate this list by its Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{c0f4204a-8b77-4dd6-8f35-94d3bb51b52f}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringStiffnessType;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. The list is reachable by search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
