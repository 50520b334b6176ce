using System;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM {
    /// <summary>
    /// Drop-down of the ESIASLSFuncCheckMode members for the timber SLS functionality check.
    /// </summary>
    public class GH_ENUM_TDSIAFuncCheckMode_ValueList : Grasshopper.Kernel.Special.GH_ValueList {
        public GH_ENUM_TDSIAFuncCheckMode_ValueList() {
            this.Name = "AXISVM Timber SLS Func. Check Mode";
            this.NickName = "AxTFCM";
            this.Description = "Funcionality limit state check mode for timber design members (SLS).";
            this.Category = "AXISVM";
            this.SubCategory = " Inputs";
            // The enum named here is the SIA one, not one named after timber. The list therefore
            // follows that enum's members.
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESIASLSFuncCheckMode), this);
            // Index 1 is the second enum member. It becomes a different option if the enum is
            // reordered, and fails if the enum has fewer than two members.
            this.SelectItem(1);
        }

        /// <summary>
        /// This Guid identifies the component in saved files and must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{b9153536-77bb-4a92-bccb-9177d530c813}"); }
        }

        /// <summary>
        /// No Icon override exists, so the base class's icon is used.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure {
            get {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }
    }
}
