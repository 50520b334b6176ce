/*
 * A Grasshopper parameter for spring nonlinear definition type goo under AXISVM Params. One
 * default value is stored as persistent data and used when the parameter has no connected sources.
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
    public class ENUM_SpringParNLDefTypeParameter : GH_PersistentParam<ENUM_SpringParNLDefType>
    {
        public ENUM_SpringParNLDefTypeParameter()
          : base("AXISVM Spring Nonlinearity Definition Type", "AxSpNLD",
              "Spring nonlinear definition type.",
              "AXISVM", "Params")
        {
            // Seeds one default value, so the parameter always starts with data.
            SetPersistentData(new ENUM_SpringParNLDefType());
        }

        public override GH_Exposure Exposure
        {
            // Hidden: the parameter does not appear on the ribbon.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SpringNonlinDefType; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper finds this parameter in saved files by this id, so it must remain the
            // same.
            get { return new Guid("8dd94d09-2bd0-4eb1-bb73-009442dbd946"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParNLDefType value)
        {
            // Returns a new default instance as a success without prompting the user.
            value = new ENUM_SpringParNLDefType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParNLDefType> values)
        {
            // Hands back an empty list marked as success, so no values are set.
            values = new List<ENUM_SpringParNLDefType>();
            return GH_GetterResult.success;
        }
    }
}
