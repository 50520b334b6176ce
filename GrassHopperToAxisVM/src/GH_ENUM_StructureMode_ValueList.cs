using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the EStructureMode members, which choose how the moving load is applied at the
    /// structure start and end.
    /// </summary>
    public class GH_ENUM_StructureMode_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_StructureMode_ValueList() {
            this.Name = "AXISVM Structure Mode";
            this.NickName = "AxStructMode";
            this.Description = "How the moving load is applied on the structure start/end.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The list is filled from the enum when the component is built, with its prefix
            // dropped from the names.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EStructureMode), this);
        }

        /// <summary>
        /// Changing this Guid breaks loading of definitions that already contain this list.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{ff48853a-8702-48b7-871f-dd37b4bc85a5}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                // The icon is the shared moving-mode resource, not a resource of its own.
                return Properties.Resource1.ii_MovingMode;
            }
        }

        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
