/*
 * Defines a hidden Grasshopper parameter for steel SLS member length method values. A default
 * value is stored as persistent data when the parameter is constructed.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class ENUM_SLSLMethodParameter : GH_PersistentParam<ENUM_SteelSLSLMethod>
    {
        public ENUM_SLSLMethodParameter()
            : base("AXISVM SLS Length", "AxSLSL", "Design member length interpretation (SD, SLS).", "AXISVM", "Params")
        {
            // This default is what the parameter outputs until other data replaces it.
            this.SetPersistentData(new ENUM_SteelSLSLMethod());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelSLS_L; }
        }

        public override Guid ComponentGuid
        {
            // This GUID ties saved definitions to this class, so it must not change.
            get { return new Guid("5244d50e-c678-4d90-8a50-dd6243e1b569"); }
        }

        /// <summary>
        /// No picker is shown: the value becomes a new default and cancel is returned.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelSLSLMethod value)
        {
            value = new ENUM_SteelSLSLMethod();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns an empty list and cancel, matching the single-value prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelSLSLMethod> values)
        {
            values = new List<ENUM_SteelSLSLMethod>();
            return GH_GetterResult.cancel;
        }
    }
}
