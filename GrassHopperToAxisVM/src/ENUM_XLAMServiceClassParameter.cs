/*
 * Hidden Grasshopper persistent parameter for CLT service class values, shown with its own icon.
 * It is seeded with a default service class, so it outputs a value even with nothing wired in.
 * Both prompts finish immediately with a default value or an empty list.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_XLAMServiceClassParameter : GH_PersistentParam<ENUM_XLAMServiceClass>
    {
        public ENUM_XLAMServiceClassParameter()
            : base("AXISVM CLT Service Class", "AxCLTSC",
                  "CLT service class (moisture content).",
                  "AXISVM",
                  "Params")
        {
            // Persistent data is set in the constructor, so a newly placed parameter already
            // carries a value.
            this.SetPersistentData(new ENUM_XLAMServiceClass());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_XLAMServiceClass;
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("280814e6-85e5-20f0-ebb5-fbeadb725002");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_XLAMServiceClass value)
        {
            value = new ENUM_XLAMServiceClass();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_XLAMServiceClass> values)
        {
            // An empty list with success means a plural prompt adds nothing.
            values = new List<ENUM_XLAMServiceClass>();
            return GH_GetterResult.success;
        }
    }


}
