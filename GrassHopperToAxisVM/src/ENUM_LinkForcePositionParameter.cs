/*
 * Hidden persistent parameter for link-force-position goo, seeded with one default value on
 * construction. Its prompts need no user input and return a default value or an empty list, both
 * with success.
 */
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_LinkForcePositionParameter : GH_PersistentParam<ENUM_LinkForcePosition>
    {
        public ENUM_LinkForcePositionParameter()
            : base("AXISVM Link Force Position", "AxLFP", "Link force positions (start / mid / end node).", "AXISVM", "Params")
        {
            // Ensures the parameter carries one stored value before anything is connected.
            SetPersistentData(new ENUM_LinkForcePosition());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("2cecf9dc-779e-4ba9-b2b1-375f5b3374d1");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_LinkForcePosition value)
        {
            value = new ENUM_LinkForcePosition();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LinkForcePosition> values)
        {
            values = new List<ENUM_LinkForcePosition>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
