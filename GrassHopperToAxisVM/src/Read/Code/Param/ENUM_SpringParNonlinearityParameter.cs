/*
 * A Grasshopper parameter holding spring nonlinearity goo under AXISVM Params. It starts with one
 * default value as persistent data, which is used whenever no source is connected.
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
    public class ENUM_SpringParNonlinearityParameter : GH_PersistentParam<ENUM_SpringParNonlinearity>
    {
        public ENUM_SpringParNonlinearityParameter()
          : base("AXISVM Spring Nonlinearity", "AxSpNL",
              "Spring nonlinearity.",
              "AXISVM", "Params")
        {
            // Starts the parameter with a default value instead of leaving it empty.
            SetPersistentData(new ENUM_SpringParNonlinearity());
        }

        public override GH_Exposure Exposure
        {
            // Hidden leaves the parameter off the ribbon.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SpringNonlin; }
        }

        public override Guid ComponentGuid
        {
            // This id links saved files to this parameter, so changing it breaks them.
            get { return new Guid("20714549-0833-4578-9017-c4e79385d0d4"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParNonlinearity value)
        {
            // Produces a fresh default instance and reports success; the user is not asked.
            value = new ENUM_SpringParNonlinearity();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParNonlinearity> values)
        {
            // Returns an empty list as a success, so nothing is collected.
            values = new List<ENUM_SpringParNonlinearity>();
            return GH_GetterResult.success;
        }
    }
}
