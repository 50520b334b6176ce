/*
 * A Grasshopper parameter holding spring DOF type goo under the AXISVM Params tab. It starts with
 * one default value as persistent data, and Grasshopper uses that data when nothing is wired in.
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
    public class ENUM_SpringParDOFTypeParameter : GH_PersistentParam<ENUM_SpringParDOFType>
    {
        public ENUM_SpringParDOFTypeParameter()
          : base("AXISVM Spring DOF Type", "AxSpDOF",
              "Spring DOF type",
              "AXISVM", "Params")
        {
            // Gives the parameter a starting value, so a new instance is not empty.
            SetPersistentData(new ENUM_SpringParDOFType());
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps the parameter off the ribbon.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SpringDOFType; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies this parameter in saved files by this id, so it must stay
            // fixed.
            get { return new Guid("44c91f04-bc11-436a-9096-05b2ee49ab55"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParDOFType value)
        {
            // Fills in a new default instance and reports success without asking the user.
            value = new ENUM_SpringParDOFType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParDOFType> values)
        {
            // Reports success with an empty list, so no values are collected.
            values = new List<ENUM_SpringParDOFType>();
            return GH_GetterResult.success;
        }
    }
}
