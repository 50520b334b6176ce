/*
 * A Grasshopper parameter that carries ENUM_SurfaceDomainDistributionType values, letting
 * components pass a surface or domain load distribution choice. It can also keep a locally stored
 * value that is saved with the definition. It starts with one default instance, and its set-value
 * menu actions fill in defaults instead of prompting the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_SurfaceDomainDistributionTypeParameter : GH_PersistentParam<ENUM_SurfaceDomainDistributionType>
    {
        /// <summary>
        /// Seeds the persistent data with a default ENUM_SurfaceDomainDistributionType, so an
        /// unconnected parameter still outputs one value.
        /// </summary>
        public ENUM_SurfaceDomainDistributionTypeParameter()
          : base("AXISVM Surface/Domain Load Distribution Type", "AxSDDT", "Surface/domain load distributon type (surface / projected).", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_SurfaceDomainDistributionType()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_SurfaceLoadDistType;

        /// <summary>
        /// Grasshopper uses this id to recreate the parameter when a saved file is opened, so it
        /// must stay unchanged and differ from every other object's id.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{5df0bf22-69ee-4a63-091d-a22ee19cd998}"); } }

        /// <summary>
        /// No dialog is shown: the single-value request succeeds with a fresh default instance.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SurfaceDomainDistributionType value)
        { value = new ENUM_SurfaceDomainDistributionType(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request succeeds at once with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SurfaceDomainDistributionType> values)
        { values = new List<ENUM_SurfaceDomainDistributionType>(); return GH_GetterResult.success; }
    }
}
