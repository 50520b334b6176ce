using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the EModalCombType members for combining modal responses in one direction.
    /// </summary>
    public class GH_ENUM_ModalCombType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_ModalCombType_ValueList() {
            this.Name = "AXISVM Modal Combination Type";
            this.NickName = "AxMCT";
            this.Description = "Combination type for modal responses in one direction (auto / SRSS / CQC).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // Unlike the seismic combination list, nothing is preselected here, so the base
            // class's default applies.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EModalCombType), this);
        }

        /// <summary>
        /// Existing definitions locate this list through its Guid, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{2e9d4344-5e72-4ea6-9012-727be16252c0}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_ModalCombType;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. It can still be found by search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
