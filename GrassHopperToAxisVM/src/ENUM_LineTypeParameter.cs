/*
 * Declares the Grasshopper parameter for ENUM_LineType goo in AXISVM / Params, preloaded with a
 * default value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineTypeParameter : GH_PersistentParam<ENUM_LineType>
    {
        public ENUM_LineTypeParameter() : base("AXISVM Line Type", "AxLT", "Structural type of the line. Simple line means: only geometry.", "AXISVM", "Params")
        {
            // Stores a default goo, so the parameter outputs a value before user input.
            this.SetPersistentData(new ENUM_LineType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_LineType;

        /// <summary>
        /// This ID ties saved files to this parameter type, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("621beb22-d985-4092-a6be-a3025c0512d1");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_LineType value)
        {
            // Returns a fresh default goo and success, with no prompt.
            value = new ENUM_LineType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LineType> values)
        {
            // Returns an empty list and success; no values are collected.
            values = new List<ENUM_LineType>();
            return GH_GetterResult.success;
        }
    }
}
