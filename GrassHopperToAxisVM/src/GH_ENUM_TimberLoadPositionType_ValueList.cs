using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ELoadPositionType members for timber design members.
    /// </summary>
    public class GH_ENUM_TimberLoadPositionType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_TimberLoadPositionType_ValueList() {
            this.Name = "AXISVM Timber Load Position Type";
            this.NickName = "AxTLPT";
            this.Description = "Load position type for timber design members.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The enum has no timber-specific name, so it may be shared with other member checks.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ELoadPositionType), this);
        }

        /// <summary>
        /// This Guid is stored in saved files. Changing it orphans existing instances.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{ed8e1844-41f2-4bec-832f-dbaae6a4f0d3}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_TimberLoadPosition;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. The list can be placed through search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
