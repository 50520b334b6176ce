/*
 * A Grasshopper parameter for nodal spring model goo under AXISVM Params. One constructor seeds
 * the persistent data with the default value, and the other seeds it with a given
 * AxisVM.ESpringParNNType. Either way, the parameter has a value when nothing is wired in.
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
    public class ENUM_SpringParNNTypeParameter : GH_PersistentParam<ENUM_SpringParNNType>
    {
        public ENUM_SpringParNNTypeParameter()
          : base("AXISVM Spring Model", "AxSM",
              "Spring model of nodal springs.",
              "AXISVM", "Params")
        {
            // Gives a new parameter the default spring model as its persistent value.
            SetPersistentData(new ENUM_SpringParNNType());
        }

        /// <summary>
        /// Same names and tab as the parameterless constructor, but the starting value comes from
        /// model through the goo's enum constructor.
        /// </summary>
        public ENUM_SpringParNNTypeParameter(AxisVM.ESpringParNNType model)
          : base("AXISVM Spring Model", "AxSM",
              "Spring model of nodal springs.",
              "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_SpringParNNType(model));
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps the parameter off the ribbon.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ii_SpringModel; }
        }

        public override Guid ComponentGuid
        {
            // Saved files locate this parameter by this id, so it must stay fixed.
            get { return new Guid("cf8949cc-8a72-4c70-af78-5e3c359a63fc"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParNNType value)
        {
            // Reports success with a new default instance, without asking the user.
            value = new ENUM_SpringParNNType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParNNType> values)
        {
            // Reports success with an empty list, so no values are collected.
            values = new List<ENUM_SpringParNNType>();
            return GH_GetterResult.success;
        }
    }
}
