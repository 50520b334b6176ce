using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the EView members for choosing the model view.
    /// </summary>
    public class GH_ENUM_View_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_View_ValueList() {
            this.Name = "AXISVM View";
            this.NickName = "AxView";
            this.Description = "Model view (front, top, side, perspective).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The entries follow the enum as it is loaded, so the list needs no change when views
            // are added.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EView), this);
        }

        /// <summary>
        /// Saved definitions rely on this Guid. It must stay fixed.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{46d8a84d-7da2-4796-9b9b-3518016d2f16}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_View;
            }
        }

        /// <summary>
        /// Unlike most lists here, this one is shown on the toolbar, in the primary section.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.primary;
            }
        }
    }
}
