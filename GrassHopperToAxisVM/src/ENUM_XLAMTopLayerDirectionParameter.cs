/*
 * Hidden Grasshopper persistent parameter for the grain direction of a CLT top layer. It is seeded
 * with the default direction, so it outputs a value even when nothing is connected. Prompts return
 * a default value or an empty list without asking the user.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_XLAMTopLayerDirectionParameter : GH_PersistentParam<ENUM_XLAMTopLayerDirection>
    {
        public ENUM_XLAMTopLayerDirectionParameter()
            : base("AXISVM CLT Top Layer Direction", "AxCLTTLD",
                  "Grain direction of the CLT panel’s top layer.",
                  "AXISVM",
                  "Params")
        {
            // Persistent data is set in the constructor, so a freshly placed parameter already has
            // a value.
            this.SetPersistentData(new ENUM_XLAMTopLayerDirection());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ii_XLAMTopLayerDir;
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it has to stay the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("74fb5c14-f77f-47af-91cb-4ed1891c5c64");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_XLAMTopLayerDirection value)
        {
            // No interactive input: a default direction is returned at once.
            value = new ENUM_XLAMTopLayerDirection();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_XLAMTopLayerDirection> values)
        {
            values = new List<ENUM_XLAMTopLayerDirection>();
            return GH_GetterResult.success;
        }
    }


}
