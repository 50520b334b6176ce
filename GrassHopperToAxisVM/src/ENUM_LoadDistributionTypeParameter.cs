/*
 * A Grasshopper parameter that carries ENUM_LoadDistributionType values, letting components pass a
 * load distribution choice. It can also keep a locally stored value that is saved with the
 * definition. It begins with one default instance, and its set-value menu actions fill in defaults
 * without asking the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LoadDistributionTypeParameter : GH_PersistentParam<ENUM_LoadDistributionType>
    {
        /// <summary>
        /// Seeds the persistent data with a default ENUM_LoadDistributionType, so an unconnected
        /// parameter still outputs one value.
        /// </summary>
        public ENUM_LoadDistributionTypeParameter()
          : base("AXISVM Load Distribution Type", "AxLDT", "Mesh-independent surface load behaviour (constant / linear distribution).", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_LoadDistributionType()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_LoadDistType;

        /// <summary>
        /// Grasshopper matches saved files to this parameter by this id, so changing it would stop
        /// existing definitions from loading it.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{8b23df1e-bd62-20eb-9f12-812f9e93304e}"); } }

        /// <summary>
        /// No dialog is shown: the request for a single value succeeds with a fresh default
        /// instance.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LoadDistributionType value)
        { value = new ENUM_LoadDistributionType(); return GH_GetterResult.success; }

        /// <summary>
        /// The request for multiple values succeeds at once with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LoadDistributionType> values)
        { values = new List<ENUM_LoadDistributionType>(); return GH_GetterResult.success; }
    }
}
