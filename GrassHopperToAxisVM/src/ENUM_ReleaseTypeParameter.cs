/*
 * A Grasshopper parameter that carries ENUM_ReleaseType values between components. It can also
 * keep a locally stored value that is saved with the definition. It starts with one default
 * instance, and its set-value menu actions supply defaults without prompting.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_ReleaseTypeParameter : GH_PersistentParam<ENUM_ReleaseType>
    {
        /// <summary>
        /// Seeds one default ENUM_ReleaseType, so an unconnected parameter outputs a value.
        /// </summary>
        public ENUM_ReleaseTypeParameter()
          : base("AXISVM Release Type", "AxRT", "Type of beam end release.", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_ReleaseType()); }

        /// <summary>
        /// Hidden exposure leaves this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_ReleaseType;

        /// <summary>
        /// Saved files refer to this parameter by this id, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{32c67b04-542b-666b-af61-e5e9acfa371b}"); } }

        /// <summary>
        /// The single-value request succeeds with a new default instance.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ReleaseType value)
        { value = new ENUM_ReleaseType(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request succeeds with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ReleaseType> values)
        { values = new List<ENUM_ReleaseType>(); return GH_GetterResult.success; }
    }
}
