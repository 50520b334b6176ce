using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESteelBucklingCurves members for flexural buckling checks of steel members.
    /// </summary>
    public class GH_ENUM_SteelBucklingCurves_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SteelBucklingCurves_ValueList() {
            this.Name = "AXISVM Steel Buckling Curves";
            this.NickName = "AxSBC";
            this.Description = "Steel flexural buckling curves.";
            this.Category = "AXISVM";
            // " Inputs" keeps its leading space. Every list here uses exactly this string, so all
            // of them land in the same subcategory.
            this.SubCategory = " Inputs";
            // There is no SelectItem call here, so the list keeps the base class's default
            // selection.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelBucklingCurves), this);
        }

        /// <summary>
        /// This Guid identifies the component in saved files and must stay unique and unchanged.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{12fea3e8-b0c7-401b-9025-96a25e316792}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SteelBucklingCurves;
            }
        }

        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
