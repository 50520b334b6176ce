using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the members of AxisVM.ESteelLTBucklingCurves, with their names shown without
    /// prefix, so a definition can pick a lateral torsional buckling curve.
    /// </summary>
    public class GH_ENUM_SteelLTBucklingCurves_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SteelLTBucklingCurves_ValueList() {
            this.Name = "AXISVM LT Steel Buckling Curves";
            this.NickName = "AxSLTBC";
            this.Description = "Steel lateral torsional buckling curves.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items follow the enum as it is loaded, so adding or reordering enum members
            // changes the list.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelLTBucklingCurves), this);
        }

        /// <summary>
        /// Grasshopper stores this Guid in saved definitions. Changing it stops existing files from
        /// finding this list.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{4ae60157-cd7e-4c2b-ba44-965c492c56f7}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SteelLTBucklingCurves;
            }
        }

        /// <summary>
        /// Hidden means this list does not appear on the toolbar. It can still be placed through
        /// search.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
