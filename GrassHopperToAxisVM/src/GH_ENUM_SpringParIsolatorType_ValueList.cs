using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParIsolatorType members for seismic isolators.
    /// </summary>
    public class GH_ENUM_SpringParIsolatorType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParIsolatorType_ValueList() {
            this.Name = "AXISVM Isolator Type";
            this.NickName = "AxIT";
            this.Description = "Seismic isolator type.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum with prefixes removed.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParIsolatorType), this);
        }

        /// <summary>
        /// This Guid identifies the component in saved definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{939d5355-37f0-4cf0-89d9-ff757cf87a8b}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_IsolatorType;
            }
        }

        /// <summary>
        /// Secondary and obscure together: the list appears in the secondary section only when
        /// obscure components are shown.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.secondary | Grasshopper.Kernel.GH_Exposure.obscure;
            }
        }
    }
}
