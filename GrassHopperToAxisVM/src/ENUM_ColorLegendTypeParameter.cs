/*
 * Hidden persistent parameter for color legend types whose stored data starts as one default value
 * set in the constructor. Its prompts need no user input: the singular prompt gives a new default
 * value, the plural prompt an empty list, and both report success.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_ColorLegendTypeParameter : GH_PersistentParam<ENUM_ColorLegendType>
    {
        public ENUM_ColorLegendTypeParameter()
            : base("AXISVM Color Legend Type", "AxCLT", "Type of AXISVM color legend (at result display).", "AXISVM", "Params")
        {
            // Seeding the data here gives the parameter a value before anything is connected to
            // it.
            SetPersistentData(new ENUM_ColorLegendType());
        }


        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_ColorLegendType;
        public override Guid ComponentGuid => new Guid("337a79f1-19aa-48b5-84a2-05af12928435");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_ColorLegendType value)
        {
            value = new ENUM_ColorLegendType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ColorLegendType> values)
        {
            values = new List<ENUM_ColorLegendType>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
