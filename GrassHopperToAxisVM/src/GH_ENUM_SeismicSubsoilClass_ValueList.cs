using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESubsoilClass members for seismic spectra.
    /// </summary>
    public class GH_ENUM_SeismicSubsoilClass_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SeismicSubsoilClass_ValueList() {
            this.Name = "AXISVM Subsoil Class";
            this.NickName = "AxSsC";
            this.Description = "Subsoil class for seismic spectrums.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum order.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESubsoilClass), this);
            // Index 0, the first enum member, is forced as the default. This depends on the enum
            // being non-empty.
            this.SelectItem(0);
        }

        /// <summary>
        /// The component is found in saved definitions by this Guid. It must not change.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{de86cc58-e7f4-47d1-8573-062339c55fb1}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SeismicSubsoilClass;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. The list remains available through search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
