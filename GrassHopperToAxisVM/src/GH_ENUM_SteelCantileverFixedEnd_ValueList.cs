using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESteelCantileverFixedEnd members for steel design cantilevers.
    /// </summary>
    public class GH_ENUM_SteelCantileverFixedEnd_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SteelCantileverFixedEnd_ValueList() {
            this.Name = "AXISVM Steel Cantilever Fixed End";
            this.NickName = "AxSCFE";
            this.Description = "Cantilever fixed end (SD).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The items mirror the enum order, with each prefix stripped.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelCantileverFixedEnd), this);
        }

        /// <summary>
        /// This Guid identifies the list in saved definitions. Changing it orphans existing
        /// instances.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{bb906fa7-f848-43a7-bded-fb9a2d763d96}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SteelCantileverFixedEnd;
            }
        }

        /// <summary>
        /// Hidden from the toolbar, like the other steel design lists.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
