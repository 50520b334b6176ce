/*
 * Hidden Grasshopper persistent parameter for x or y axis direction values, shown with its own
 * icon. It is seeded with a default direction, so it outputs a value even with nothing wired in.
 * Both prompts complete immediately, returning a default value or an empty list.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using AxisVM;



namespace GrassHopperToAxisVM
{
    public class ENUM_XYDirectionParameter : GH_PersistentParam<ENUM_XYDirection>
    {
        public ENUM_XYDirectionParameter()
            : base("AXISVM XY Direction", "AxXY",
                  "Axis direction (x or y)",
                  "AXISVM",
                  "Params")
        {
            // Persistent data is set in the constructor, so the parameter carries a value as soon
            // as it is placed.
            this.SetPersistentData(new ENUM_XYDirection());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_xyDir;
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a0f55b19-384a-9d81-0419-cc708838e7c9");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_XYDirection value)
        {
            value = new ENUM_XYDirection();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_XYDirection> values)
        {
            // An empty list with success means a plural prompt adds nothing.
            values = new List<ENUM_XYDirection>();
            return GH_GetterResult.success;
        }
    }


}
