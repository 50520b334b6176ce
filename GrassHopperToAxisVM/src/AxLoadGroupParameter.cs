/*
 * Registers a Grasshopper parameter that stores load groups, with the secondary and obscure
 * exposure flags. Both menu prompts return cancel, so values are not set from the parameter's
 * menu.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace GrassHopperToAxisVM
{ 
    public class AxLoadGroupParameter : GH_PersistentParam<AxLoadGroup>
    {
        public AxLoadGroupParameter()
            : base("AXISVM Load Group", "AxLG", "AXISVM Load Group Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadGroup;

        /// <summary>
        /// Saved definitions identify this parameter by this id, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0b75cfd9-da54-4c6f-b667-5852494cf767");

        /// <summary>
        /// A default group is assigned, but the cancel result makes Grasshopper discard it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLoadGroup value)
        {           
            value = new AxLoadGroup();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// An empty list is returned with cancel, so setting multiple values from the menu is
        /// dropped.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadGroup> values)
        {
            values = new List<AxLoadGroup>();
            return GH_GetterResult.cancel;
        }


        


    }
}
