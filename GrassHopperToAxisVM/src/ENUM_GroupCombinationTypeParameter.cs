/*
 * Registers the Grasshopper parameter for ENUM_GroupCombinationType goo under AXISVM / Params,
 * with a stored default so it outputs a value even when unconnected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_GroupCombinationTypeParameter : GH_PersistentParam<ENUM_GroupCombinationType>
    {
        public ENUM_GroupCombinationTypeParameter() : base("AXISVM Group Combination Type", "AxGCT", "Exclusive or additive behaviour of load cases of groups when determining the critical combination.", "AXISVM", "Params")
        {
            // Without this seed the parameter would hold no persistent data until the user
            // supplied some.
            this.SetPersistentData(new ENUM_GroupCombinationType());
        }

        /// <summary>
        /// Hidden keeps the parameter off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_GroupCombType;

        /// <summary>
        /// Saved definitions refer to this parameter by this ID, so changing it would break loading
        /// them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7a315336-b7e8-6757-4f32-85ae759d337e");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_GroupCombinationType value)
        {
            // No interactive prompt: the value is reset to a default goo and success is returned.
            value = new ENUM_GroupCombinationType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_GroupCombinationType> values)
        {
            // Returns an empty list and success, so no values are gathered.
            values = new List<ENUM_GroupCombinationType>();
            return GH_GetterResult.success;
        }
    }
}
