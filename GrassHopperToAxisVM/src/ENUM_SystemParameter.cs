/*
 * Hidden Grasshopper persistent parameter carrying coordinate-system choices for load components.
 * It is seeded with the default system, so it outputs a value even when unconnected. The prompts
 * complete without user interaction.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_SystemParameter : GH_PersistentParam<ENUM_System>
    {
        public ENUM_SystemParameter()
            : base("AXISVM System", "AxCSys",
                  "Coordinate system of load components (global / local / reference).",
                  "AXISVM",
                  "Params")
        {
            // Persistent data is set in the constructor, so the parameter has a value as soon as
            // it is placed.
            this.SetPersistentData(new ENUM_System());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_System;
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it must stay the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("17803c3e-444f-1cd7-b62f-6daef051a774");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_System value)
        {
            // No interactive input: a default system value is returned at once.
            value = new ENUM_System();
            return GH_GetterResult.success;

        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_System> values)
        {
            values = new List<ENUM_System>();
            return GH_GetterResult.success;
        }
    }


}
