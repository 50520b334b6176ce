/*
 * A Grasshopper parameter that stores spring hardening rule goo, listed under AXISVM Params. It
 * starts with one default value as persistent data, which applies whenever no source is connected.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using GrassHopperToAxisVM.Read.Code.Goo;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Attributes = Grasshopper.Kernel;

namespace GrassHopperToAxisVM.Read.Code.Param
{
    public class ENUM_SpringParHardeningRuleParameter : GH_PersistentParam<ENUM_SpringParHardeningRule>
    {
        public ENUM_SpringParHardeningRuleParameter()
          : base("AXISVM Spring Hardening Rule", "AxSpHR",
              "Spring hardening rule.",
              "AXISVM", "Params")
        {
            // Starts the parameter with a default value rather than an empty one.
            SetPersistentData(new ENUM_SpringParHardeningRule());
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps this parameter out of the ribbon.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SpringHardeningRule; }
        }

        public override Guid ComponentGuid
        {
            // This id ties saved files to this parameter type, so it must not change.
            get { return new Guid("1c5eab28-3093-4678-9cfd-4dc1e28cea22"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParHardeningRule value)
        {
            // No user input is gathered; the value becomes a fresh default and success is
            // reported.
            value = new ENUM_SpringParHardeningRule();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParHardeningRule> values)
        {
            // Success is reported with an empty list, so nothing is added.
            values = new List<ENUM_SpringParHardeningRule>();
            return GH_GetterResult.success;
        }
    }
}
