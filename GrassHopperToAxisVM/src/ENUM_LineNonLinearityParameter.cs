/*
 * Provides the Grasshopper parameter for ENUM_LineNonLinearity goo in AXISVM / Params, holding a
 * default value when unconnected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineNonLinearityParameter : GH_PersistentParam<ENUM_LineNonLinearity>
    {
        public ENUM_LineNonLinearityParameter() : base("AXISVM Line Nonlinearity", "AxLNL", "Nonlinear behaviour types for truss elements, line supports, surface supports.", "AXISVM", "Params")
        {
            // A default goo is stored as persistent data, so the parameter outputs a value from
            // creation.
            this.SetPersistentData(new ENUM_LineNonLinearity());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_LineNonlinearity;

        /// <summary>
        /// Grasshopper uses this ID to match saved parameters to this type, so it must stay
        /// constant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("dd1ef637-bd42-8543-e32e-8576c9d18533");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_LineNonLinearity value)
        {
            // No prompt is shown: a default goo comes back with success.
            value = new ENUM_LineNonLinearity();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LineNonLinearity> values)
        {
            // Success is returned with an empty list, so no values are gathered.
            values = new List<ENUM_LineNonLinearity>();
            return GH_GetterResult.success;
        }
    }
}
