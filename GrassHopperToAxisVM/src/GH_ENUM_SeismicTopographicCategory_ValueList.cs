using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ETopographicCategory members for seismic spectra.
    /// </summary>
    public class GH_ENUM_SeismicTopographicCategory_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SeismicTopographicCategory_ValueList() {
            this.Name = "AXISVM Topographic Category";
            this.NickName = "AxToC";
            this.Description = "Topographic category for seismic spectrums.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items follow enum order.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ETopographicCategory), this);
            // Selects the first item explicitly, rather than leaving the default to the base
            // class. A list filled from an empty enum would have no index 0.
            this.SelectItem(0);
        }

        /// <summary>
        /// Existing files refer to this Guid, so it must stay unchanged and unique.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{94a98220-476d-4709-b4f3-522497126e56}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SeismicTopo;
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
