using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESeismicLimitState members. The description ties it to the Italian code.
    /// </summary>
    public class GH_ENUM_SeismicLimitState_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SeismicLimitState_ValueList() {
            this.Name = "AXISVM Seismic Limit State";
            this.NickName = "AxSeiLS";
            this.Description = "Seismic limit state for national design code Italian.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The list follows the enum order and keeps the base class's default selection.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESeismicLimitState), this);
        }

        /// <summary>
        /// Saved definitions store this Guid. Changing it breaks them.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{ecc322e5-1eb7-4326-9855-92c0933549aa}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SeismicLimitState;
            }
        }

        /// <summary>
        /// Hidden from the toolbar, like the other seismic lists.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
