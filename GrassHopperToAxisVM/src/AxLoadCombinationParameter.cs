/*
 * Registers a Grasshopper parameter that stores load combinations under the AXISVM tab, in the "
 * Params" subcategory. Both menu prompts return cancel, so values are not set from the parameter's
 * menu.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;



namespace GrassHopperToAxisVM
{ 
    public class AxLoadCombinationParameter : GH_PersistentParam<AxLoadCombination>
    {
        public AxLoadCombinationParameter()
            : base("AXISVM Load Combination", "AxLCo", "AXISVM Load Combination Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadComb;

        /// <summary>
        /// Saved definitions identify this parameter by this id, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f6810bb7-0783-480c-bdb9-77c9b390e115");

        /// <summary>
        /// A default combination is assigned, but the cancel result makes Grasshopper discard it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLoadCombination value)
        {           
            value = new AxLoadCombination();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// An empty list is returned with cancel, so setting multiple values from the menu is
        /// dropped.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadCombination> values)
        {
            values = new List<AxLoadCombination>();
            return GH_GetterResult.cancel;
        }


        


    }
}
