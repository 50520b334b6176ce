using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESteelLoadPosition members used by steel design member inputs.
    /// </summary>
    public class GH_ENUM_SteelLoadPosition_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SteelLoadPosition_ValueList() {
            this.Name = "AXISVM Steel Load Position";
            this.NickName = "AxSLP";
            this.Description = "Load position for steel design members.";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The entries come from the enum itself. Renaming an enum member changes the text
            // users see.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelLoadPosition), this);
        }

        /// <summary>
        /// Saved definitions refer to this Guid. It must not be reused by another list or edited.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{d99db6a3-a144-4d8c-ad4d-87c0c8db8b05}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SteelLoadPosition;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. The list is still reachable by search and still loads from
        /// saved files.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
