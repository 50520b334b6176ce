/*
 * Defines a hidden Grasshopper parameter for steel cantilever fixed-end values. It seeds one
 * default value and has no interactive prompts.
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
    public class ENUM_SteelCantileverFixedEndParameter : GH_PersistentParam<ENUM_SteelCantileverFixedEnd>
    {
        public ENUM_SteelCantileverFixedEndParameter()
            : base("AXISVM Steel Cantilever Fixed End", "AxSCFE", "Cantilever fixed end (SD).", "AXISVM", "Params")
        {
            // The parameter starts with a default value rather than empty.
            this.SetPersistentData(new ENUM_SteelCantileverFixedEnd());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelCantileverFixedEnd; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper finds this parameter in saved definitions by this GUID, so the GUID must
            // stay the same.
            get { return new Guid("7dd4c8d5-64af-44ff-8998-ca16a7e4a39e"); }
        }

        /// <summary>
        /// Assigns a fresh default and returns cancel, so no value is picked interactively.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelCantileverFixedEnd value)
        {
            value = new ENUM_SteelCantileverFixedEnd();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns an empty list with cancel, in the same way as the single prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelCantileverFixedEnd> values)
        {
            values = new List<ENUM_SteelCantileverFixedEnd>();
            return GH_GetterResult.cancel;
        }
    }
}
