/*
 * A Grasshopper parameter that carries ENUM_LineType values, so component inputs and outputs can
 * hold a line type. It can also keep a locally stored value that is saved with the definition. It
 * starts with one default instance, and its set-value menu actions fill in defaults instead of
 * asking the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;
using Structs = AxisVM.AxLib.Library;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineTypeParameter : GH_PersistentParam<ENUM_LineType>
    {
        /// <summary>
        /// Seeds the persistent data with a newly built ENUM_LineType, so an unconnected parameter
        /// still supplies one value.
        /// </summary>
        public ENUM_LineTypeParameter()
          : base("AXISVM Line Type", "AxLT", "Structural type of the line. Simple line means: only geometry.", "AXISVM", "Params")
        { this.SetPersistentData(new ENUM_LineType()); }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_LineType;

        /// <summary>
        /// Grasshopper uses this id to recreate the parameter when a saved file is opened, so it
        /// must stay unchanged and differ from every other object's id.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{b154734c-ae27-f36c-b19f-fe6d178a064f}"); } }

        /// <summary>
        /// No dialog is shown: the request for a single value returns a fresh default ENUM_LineType
        /// and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LineType value)
        { value = new ENUM_LineType(); return GH_GetterResult.success; }

        /// <summary>
        /// The request for multiple values succeeds at once with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LineType> values)
        { values = new List<ENUM_LineType>(); return GH_GetterResult.success; }
    }
}
