/*
 * Exposes the roof multispan position goo as a hidden persistent Grasshopper parameter that starts
 * holding one default value. The prompt overrides succeed at once with default or empty data
 * rather than asking the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.UI.Controls;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_RoofMultiSpanPosParameter : GH_PersistentParam<ENUM_RoofMultiSpanPos>
    {
        //Construcotr
        public ENUM_RoofMultiSpanPosParameter() : base("AXISVM Roof Multispan Position",
            "AxRMSP", "Location of the roof in the sequence (for wind load).", "AXISVM", "Params")
        {
            // Persistent data starts as a single default item, so an unwired parameter still
            // outputs a value.
            this.SetPersistentData(new ENUM_RoofMultiSpanPos());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_RoofN;

        /// <summary>
        /// Saved definitions bind to this GUID, so altering it would break them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9d0d7c02-abbe-4698-a6df-81e3f9349905");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_RoofMultiSpanPos value)
        {
            value = new ENUM_RoofMultiSpanPos();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_RoofMultiSpanPos> values)
        {
            // Reports success with an empty list, so no items are added.
            values = new List<ENUM_RoofMultiSpanPos>();
            return GH_GetterResult.success;
        }
    }
}
