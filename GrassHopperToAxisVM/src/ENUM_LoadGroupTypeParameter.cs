/*
 * A Grasshopper parameter that carries ENUM_LoadGroupType values between components. It can also
 * keep a locally stored value that is saved with the definition. It starts with one default value,
 * and its set-value menu actions supply defaults without prompting.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LoadGroupTypeParameter : GH_PersistentParam<ENUM_LoadGroupType>
    {
        /// <summary>
        /// Seeds one default ENUM_LoadGroupType as persistent data, so the parameter outputs a
        /// value when nothing is connected.
        /// </summary>
        public ENUM_LoadGroupTypeParameter()
          : base("AXISVM Load Group Type", "AxLGT", "Load group types.", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_LoadGroupType()); }

        /// <summary>
        /// Hidden exposure leaves this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_LoadGroupType;

        /// <summary>
        /// Saved definitions refer to the parameter by this id, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{63d1fc7c-b9f1-1320-f94d-96d3a2767e0f}"); } }

        /// <summary>
        /// The single-value request succeeds immediately with a new default instance.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LoadGroupType value)
        { value = new ENUM_LoadGroupType(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request succeeds immediately with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LoadGroupType> values)
        { values = new List<ENUM_LoadGroupType>(); return GH_GetterResult.success; }
    }
}
