/*
 * Declares the Grasshopper parameter for ENUM_LEEccType goo under AXISVM / Params, preloaded with
 * a default value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LEEccTypeParameter : GH_PersistentParam<ENUM_LEEccType>
    {
        public ENUM_LEEccTypeParameter() : base("AXISVM Line Element Eccentricity Type", "AxLEEccT", "Types of line element eccentricities.", "AXISVM", "Params")
        {
            // Seeds a default persistent value, so there is output before user input.
            this.SetPersistentData(new ENUM_LEEccType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_LEEccType;

        /// <summary>
        /// Saved files locate this parameter type by this ID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c55c593c-43d1-b8ac-bcc5-0441995deb44");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_LEEccType value)
        {
            // Returns a fresh default goo and success without prompting.
            value = new ENUM_LEEccType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LEEccType> values)
        {
            // Returns an empty list and success; nothing is collected.
            values = new List<ENUM_LEEccType>();
            return GH_GetterResult.success;
        }
    }
}
