using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the EWindStructureRoofType members, despite this file sitting in the timber
    /// folder.
    /// </summary>
    public class GH_ENUM_WindStructureRoofType_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_WindStructureRoofType_ValueList() {
            this.Name = "AXISVM Wind Structure Roof Type";
            this.NickName = "AxWSRT";
            this.Description = "Roof type of the wind substructure (hip, flat, barrel...).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum order.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EWindStructureRoofType), this);
            // Index 1, the second member, is preselected. This depends on enum order, and the list
            // needs at least two members.
            this.SelectItem(1);
        }

        /// <summary>
        /// Saved definitions depend on this Guid, so it must never be edited or reused.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{5e206961-bee8-48bb-a276-18e44944b2cd}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_WindRoofType;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. It stays reachable by search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
