using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParNNType members, shown under the name "Spring Model".
    /// </summary>
    public class GH_ENUM_SpringParNNType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParNNType_ValueList() {
            this.Name = "AXISVM Spring Model";
            this.NickName = "AxSM";
            this.Description = "Spring model of nodal springs.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The entries follow the enum order.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParNNType), this);
        }

        /// <summary>
        /// Saved definitions refer to this Guid. It must never change.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{fc0584a5-e29a-443b-b94f-dcc5b12a39c6}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringModel;
            }
        }

        /// <summary>
        /// Secondary and obscure together, matching the nodal support and isolator lists rather
        /// than the hidden spring lists.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.secondary | Grasshopper.Kernel.GH_Exposure.obscure;
            }
        }
    }
}
