/*
 * Defines a hidden Grasshopper parameter for steel SLS height method values. It begins with one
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
    public class ENUM_SteelSLSHMethodParameter : GH_PersistentParam<ENUM_SteelSLSHMethod>
    {
        public ENUM_SteelSLSHMethodParameter()
            : base("AXISVM SLS H Method", "AxSLSH", "Calculation method of the height used for displacement checks (SD, SLS).", "AXISVM", "Params")
        {
            // Gives the parameter a default item, so it is never empty at creation.
            this.SetPersistentData(new ENUM_SteelSLSHMethod());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_SteelSLS_H; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this GUID to match the class to saved definitions, so it must
            // remain unchanged.
            get { return new Guid("5c90eb95-a649-4cde-bc18-169adcc82c0a"); }
        }

        /// <summary>
        /// Returns a new default and cancel, so nothing is picked interactively.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelSLSHMethod value)
        {
            value = new ENUM_SteelSLSHMethod();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns an empty list and cancel, like the single prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelSLSHMethod> values)
        {
            values = new List<ENUM_SteelSLSHMethod>();
            return GH_GetterResult.cancel;
        }
    }
}
