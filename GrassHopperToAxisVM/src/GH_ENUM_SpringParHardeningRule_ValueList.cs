using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParHardeningRule members for nonlinear spring parameters.
    /// </summary>
    public class GH_ENUM_SpringParHardeningRule_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParHardeningRule_ValueList() {
            this.Name = "AXISVM Spring Hardening Rule";
            this.NickName = "AxSpHR";
            this.Description = "Spring hardening rule.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The enum order sets the item order, and the default selection is left to the base
            // class.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParHardeningRule), this);
        }

        /// <summary>
        /// Existing files depend on this Guid. Changing it orphans placed lists.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{c46129af-de40-455d-8717-5f04b405e1b7}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringHardeningRule;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. The list can still be placed through search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
