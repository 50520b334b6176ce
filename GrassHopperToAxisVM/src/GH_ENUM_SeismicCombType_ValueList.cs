using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESeismicCombType members for combining spatial components.
    /// </summary>
    public class GH_ENUM_SeismicCombType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SeismicCombType_ValueList() {
            this.Name = "AXISVM Seismic Combination Type";
            this.NickName = "AxSCT";
            this.Description = "Combination type for spatial components (quadratic / max / auto).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The item order matches the enum order.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESeismicCombType), this);
            // Index 2, the third member, is selected. It needs at least three members, and matches
            // the "auto" entry listed third in the description only while the enum keeps that
            // order.
            this.SelectItem(2);
        }

        /// <summary>
        /// This Guid identifies the list in saved files. Keep it fixed.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{bdbec1d9-0968-40aa-beda-aa224eb97f81}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SeismicCombType;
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
