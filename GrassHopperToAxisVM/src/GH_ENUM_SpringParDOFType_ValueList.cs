using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESpringParDOFType members.
    /// </summary>
    public class GH_ENUM_SpringParDOFType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SpringParDOFType_ValueList() {
            this.Name = "AXISVM Spring DOF Type";
            this.NickName = "AxSpDOF";
            this.Description = "Spring DOF type.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items follow the enum order, and the base class's default item stays selected.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESpringParDOFType), this);
        }

        /// <summary>
        /// Saved definitions depend on this Guid, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{aa544b87-fccf-447a-9d37-300fb38f8f82}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SpringDOFType;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. It can be placed through search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
