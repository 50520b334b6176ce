using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ENodalSupportType members.
    /// </summary>
    public class GH_ENUM_NodalSupportType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_NodalSupportType_ValueList() {
            this.Name = "AXISVM Nodal Support Type";
            this.NickName = "AxNST";
            this.Description = "Nodal support type.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items follow the enum order, with each member's prefix dropped from its name.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ENodalSupportType), this);
        }

        /// <summary>
        /// Saved files reference this Guid. It must stay stable and unique.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{6ed3a383-8055-4279-80b1-fbf071320955}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_NodalSupportType;
            }
        }

        /// <summary>
        /// This combines the secondary section with obscure, so the list is on the toolbar but only
        /// shows when obscure components are displayed.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.secondary | Grasshopper.Kernel.GH_Exposure.obscure;
            }
        }
    }
}
