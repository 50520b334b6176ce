/*
 * A Grasshopper parameter that carries ENUM_ReleasePosType values, letting components pass a
 * release position type. It can also keep a locally stored value that is saved with the
 * definition. It begins with one default value, and its set-value menu actions supply defaults
 * without prompting.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_ReleasePosTypeParameter : GH_PersistentParam<ENUM_ReleasePosType>
    {
        /// <summary>
        /// Seeds one default ENUM_ReleasePosType as persistent data, so the parameter outputs a
        /// value when nothing is connected.
        /// </summary>
        public ENUM_ReleasePosTypeParameter()
          : base("AXISVM Release Position Type", "AxRPT", "Position type of the release interface (auto / ratio / length).", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_ReleasePosType()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_ReleasePosType;

        /// <summary>
        /// Saved definitions find this parameter by this id, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{6dbc0032-3b52-265e-1e6d-7034c13a9b59}"); } }

        /// <summary>
        /// The single-value request returns a fresh default and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ReleasePosType value)
        { value = new ENUM_ReleasePosType(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request returns an empty list and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ReleasePosType> values)
        { values = new List<ENUM_ReleasePosType>(); return GH_GetterResult.success; }
    }
}
