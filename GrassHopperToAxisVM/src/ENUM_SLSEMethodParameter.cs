/*
 * Defines a hidden Grasshopper parameter for steel SLS deflection method values. It seeds one
 * default value as persistent data and offers no interactive prompts.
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
    public class ENUM_SLSEMethodParameter : GH_PersistentParam<ENUM_SteelSLSEMethod>
    {
        public ENUM_SLSEMethodParameter()
            : base("AXISVM SLS Deflection Method", "AxSLSD", "Deflection interpretation based on displacements (SD, SLS).", "AXISVM", "Params")
        {
            // Starts with a default value, so the parameter always has one item even when nothing
            // is connected.
            this.SetPersistentData(new ENUM_SteelSLSEMethod());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelSLSDeflectionMethod; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions match this parameter by this GUID, so changing it breaks loading
            // of existing files.
            get { return new Guid("8ab17ee5-5058-4258-a10e-d2934dde069e"); }
        }

        /// <summary>
        /// Returns a fresh default and cancel, so the single-value prompt reports that nothing was
        /// picked.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelSLSEMethod value)
        {
            value = new ENUM_SteelSLSEMethod();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// The plural prompt likewise yields an empty list and cancel.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelSLSEMethod> values)
        {
            values = new List<ENUM_SteelSLSEMethod>();
            return GH_GetterResult.cancel;
        }
    }
}
