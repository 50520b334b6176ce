/*
 * A Grasshopper parameter that carries ENUM_MemberLocXOrientation values, letting components pass
 * a member's local x direction. It can also keep a locally stored value that is saved with the
 * definition. It starts with one default instance, and its set-value menu actions fill in defaults
 * instead of prompting.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_MemberLocXOrientationParameter : GH_PersistentParam<ENUM_MemberLocXOrientation>
    {
        /// <summary>
        /// Seeds the persistent data with a default ENUM_MemberLocXOrientation, so an unconnected
        /// parameter still outputs one value.
        /// </summary>
        public ENUM_MemberLocXOrientationParameter()
          : base("AXISVM Member Local X Direction", "AxMLXDir", "Local x direction with respect to the node with the lower index.", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_MemberLocXOrientation()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_MemberLocX;

        /// <summary>
        /// Grasshopper identifies this parameter in saved files by this id, so it must stay fixed
        /// and unique.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{5d6b58de-b6a4-3141-48e2-1b46dfee4f1e}"); } }

        /// <summary>
        /// No dialog is shown: the single-value request succeeds with a new default instance.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_MemberLocXOrientation value)
        { value = new ENUM_MemberLocXOrientation(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request succeeds with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_MemberLocXOrientation> values)
        { values = new List<ENUM_MemberLocXOrientation>(); return GH_GetterResult.success; }
    }
}
