/*
 * Hidden persistent parameter for timber-type goo. It has two constructors: one stores the default
 * timber type, the other stores a given ETimberType as the initial data. Its prompts ask the user
 * nothing and return a new default value or an empty list.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_TimberTypeParameter : GH_PersistentParam<ENUM_TimberType>
    {
        public ENUM_TimberTypeParameter()
            : base("AXISVM Timber Type", "AxTT", "Type of timber (hard wood, soft wood, GLULAM, LVL, CLT...).", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_TimberType());
        }
        /// <summary>
        /// Stores one goo item wrapping the given timber type instead of the default, so the
        /// parameter starts with that type.
        /// </summary>
        public ENUM_TimberTypeParameter(ETimberType timberType)
            : base("AXISVM Timber Type", "AxTT", "Type of timber (hard wood, soft wood, GLULAM, LVL, CLT...).", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_TimberType(timberType));
        }


        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_TimberType;
        public override Guid ComponentGuid => new Guid("4fdacfdd-9ef0-4754-b477-0a13e491318c");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_TimberType value)
        {
            value = new ENUM_TimberType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_TimberType> values)
        {
            values = new List<ENUM_TimberType>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
