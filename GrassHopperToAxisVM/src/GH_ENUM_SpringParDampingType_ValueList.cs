using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParDampingType members for spring parameters.
    /// </summary>
    public class GH_ENUM_SpringParDampingType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParDampingType_ValueList() {
            this.Name = "AXISVM Spring Damping Type";
            this.NickName = "AxSpD";
            this.Description = "Spring damping type.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The entries come straight from the enum, so they change whenever the enum changes.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParDampingType), this);
        }

        /// <summary>
        /// This Guid is stored in saved definitions and must not be edited.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{f6e6d475-8d92-499c-ad52-631aa55d404f}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringDampingType;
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
