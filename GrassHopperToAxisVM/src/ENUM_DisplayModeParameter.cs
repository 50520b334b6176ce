/*
 * Hidden persistent parameter for display-mode goo, seeded with one default value when it is
 * constructed. Both prompts return at once without user input, one with a new default value and
 * the other with an empty list.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayModeParameter : GH_PersistentParam<ENUM_DisplayMode>
    {
        public ENUM_DisplayModeParameter()
            : base("AXISVM Display Mode", "AxDM", "Result display mode.", "AXISVM", "Params")
        {
            // Gives the parameter a stored value before any wire is connected.
            SetPersistentData(new ENUM_DisplayMode());
        }


        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DisplayMode;
        public override Guid ComponentGuid => new Guid("83509843-84b0-4fb3-9cc0-6b02cea03e34");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_DisplayMode value)
        {
            value = new ENUM_DisplayMode();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DisplayMode> values)
        {
            values = new List<ENUM_DisplayMode>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
