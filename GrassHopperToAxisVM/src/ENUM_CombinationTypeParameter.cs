/*
 * Defines a hidden Grasshopper parameter for load combination type values. It is seeded with one
 * default value, so it has data to output even when nothing is wired into it.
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
    public class ENUM_CombinationTypeParameter : GH_PersistentParam<ENUM_CombinationType>
    {
        public ENUM_CombinationTypeParameter()
            : base("AXISVM Load Combination Type", "AxLCT", "Load combination type.", "AXISVM", "Params")
        {
            // Seeding the default here keeps the parameter from starting with no data.
            this.SetPersistentData(new ENUM_CombinationType());
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_CombType; }
        }

        /// <summary>
        /// Grasshopper identifies this parameter in saved definitions by this GUID, so changing it
        /// stops existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("3c8dd3fb-a80d-be6a-2cae-768749a65e4e"); }
        }


        /// <summary>
        /// No picker is shown: the value is reset to a fresh default and cancel is returned, so the
        /// prompt reports that nothing was chosen.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_CombinationType value)
        {
            value = new ENUM_CombinationType();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// The list prompt works the same way, returning an empty list and cancel.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_CombinationType> values)
        {
            values = new List<ENUM_CombinationType>();
            return GH_GetterResult.cancel;
        }
    }
}
