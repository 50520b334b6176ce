/*
 * A Grasshopper parameter that carries ENUM_SpringDirection values between components. It can also
 * keep a locally stored value that is saved with the definition. It begins with one default value,
 * and its set-value menu actions fill in defaults without asking the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_SpringDirectionParameter : GH_PersistentParam<ENUM_SpringDirection>
    {
        /// <summary>
        /// Seeds one default ENUM_SpringDirection as persistent data, so the parameter outputs a
        /// value when nothing is connected.
        /// </summary>
        public ENUM_SpringDirectionParameter()
          : base("AXISVM Spring Type", "AxSpT", "Type of spring stiffness components.", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_SpringDirection()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_SpringDir;

        /// <summary>
        /// Grasshopper locates this parameter in saved files by this id, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{5c40f01a-244d-a97a-f10b-b4d57255ff57}"); } }

        /// <summary>
        /// The single-value request returns a new default instance as a success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringDirection value)
        { value = new ENUM_SpringDirection(); return GH_GetterResult.success; }

        /// <summary>
        /// The multiple-value request returns an empty list as a success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringDirection> values)
        { values = new List<ENUM_SpringDirection>(); return GH_GetterResult.success; }
    }
}
