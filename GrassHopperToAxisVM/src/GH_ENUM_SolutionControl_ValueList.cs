using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESolutionControl members for nonlinear static analysis.
    /// </summary>
    public class GH_ENUM_SolutionControl_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_SolutionControl_ValueList() {
            this.Name = "AXISVM Solution Control";
            this.NickName = "AxSolC";
            this.Description = "Solution control of nonlinear static FEA (force / displacement / pushover).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // There is no SelectItem call, so the default selection is left to the base class.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESolutionControl), this);
        }

        /// <summary>
        /// This Guid is written into saved definitions. Changing it breaks them.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{9c49bb86-9d35-4767-a136-56f551e73e86}"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resource1.ii_SolutionControl;
            }
        }

        /// <summary>
        /// Hidden from the toolbar. Users add the list through search or copy an existing one.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
