/*
 * Defines the Grasshopper parameter for ENUM_HollowHoleType goo, placed in AXISVM / Params and
 * seeded with a default value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_HollowHoleTypeParameter : GH_PersistentParam<ENUM_HollowHoleType>
    {
        public ENUM_HollowHoleTypeParameter() : base("AXISVM Hollow Hole Type", "AxHHT", "Hole geometry for hollow domains.", "AXISVM", "Params")
        {
            // Stores a default goo as persistent data, so the parameter has output before any user
            // input.
            this.SetPersistentData(new ENUM_HollowHoleType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_HollowHoleType;

        /// <summary>
        /// This ID is how saved files find the parameter type, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c9c962e6-7ca6-1a91-8d54-ee8af7cd9549");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_HollowHoleType value)
        {
            // Skips any user prompt: returns a fresh default goo and success.
            value = new ENUM_HollowHoleType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_HollowHoleType> values)
        {
            // Returns success with an empty list, so no values are collected.
            values = new List<ENUM_HollowHoleType>();
            return GH_GetterResult.success;
        }
    }
}
