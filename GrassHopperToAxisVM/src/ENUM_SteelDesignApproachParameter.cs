/*
 * Hidden Grasshopper persistent parameter for steel design approach values, shown with its own
 * icon. It is seeded with a default approach, so it outputs a value even with nothing wired in.
 * Both prompts finish immediately, returning a default value or an empty list without asking the
 * user.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelDesignApproachParameter : GH_PersistentParam<ENUM_SteelDesignApproach>
    {
        public ENUM_SteelDesignApproachParameter()
            : base("AXISVM Steel Design Approach", "AxSDA",
                  "Steel design approach.",
                  "AXISVM",
                  "Params")
        {
            // Default data is set in the constructor, so a newly placed parameter already carries
            // a value.
            this.SetPersistentData(new ENUM_SteelDesignApproach());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_SteelDA;
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0f1f125d-23af-4f13-9a23-a2c7c71a5965");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelDesignApproach value)
        {
            value = new ENUM_SteelDesignApproach();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelDesignApproach> values)
        {
            // Returns an empty list with success, so a plural prompt adds nothing.
            values = new List<ENUM_SteelDesignApproach>();
            return GH_GetterResult.success;
        }
    }


}
