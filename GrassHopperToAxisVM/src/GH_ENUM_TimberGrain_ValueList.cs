using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ETimberGrain members for tapered timber members.
    /// </summary>
    public class GH_ENUM_TimberGrain_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_TimberGrain_ValueList() {
            this.Name = "AXISVM Timber Grain";
            this.NickName = "AxTG";
            this.Description = "Grain direction of tapered timber design members.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum, with each member's prefix stripped.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ETimberGrain), this);
            // Index 1, the second enum member, is the default. Reordering the enum changes which
            // grain direction is preselected.
            this.SelectItem(1);
        }

        /// <summary>
        /// The component is identified by this Guid in saved definitions. It must stay fixed.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{e5eff75d-7994-40b2-8780-e80d054c562f}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_TimberGrain;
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
