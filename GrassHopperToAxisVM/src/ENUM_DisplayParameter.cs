/*
 * Hidden persistent parameter for model display goo that starts with one default value as its
 * stored data. Its prompts succeed without asking the user, returning a default value or an empty
 * list.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayParameter : GH_PersistentParam<ENUM_Display>
    {
        public ENUM_DisplayParameter()
            : base("AXISVM Display", "AxDisp", "Display modes of the model.", "AXISVM", "Params")
        {
            // Seeds the stored data so the parameter always has one initial item.
            SetPersistentData(new ENUM_Display());
        }


        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_Display;
        public override Guid ComponentGuid => new Guid("fd6482a0-56ec-498b-b087-a4e3daa397ce");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_Display value)
        {
            value = new ENUM_Display();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_Display> values)
        {
            values = new List<ENUM_Display>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
