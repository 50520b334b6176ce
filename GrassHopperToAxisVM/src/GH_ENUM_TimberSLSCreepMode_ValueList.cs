using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ETimberSLSDesignCreepMode members for timber SLS design.
    /// </summary>
    public class GH_ENUM_TimberSLSCreepMode_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_TimberSLSCreepMode_ValueList() {
            this.Name = "AXISVM Timber SLS Creep Mode";
            this.NickName = "AxTCM";
            this.Description = "Creep mode for timber design members (SLS).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The enum order decides the item order, and the base class's default item stays
            // selected.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ETimberSLSDesignCreepMode), this);
        }

        /// <summary>
        /// Existing definitions find this list by its Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{75c72d4e-0899-4784-b329-028b29000488}"); }
        }

        /// <summary>
        /// Hidden from the toolbar. No Icon override exists, so the base icon is used.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
