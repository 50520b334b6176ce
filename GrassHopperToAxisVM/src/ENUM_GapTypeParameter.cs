/*
 * Registers the gap-type goo as a hidden persistent Grasshopper parameter starting with one
 * default value. Its prompts cancel instead of asking.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_GapTypeParameter : GH_PersistentParam<ENUM_GapType>
    {
        
        public ENUM_GapTypeParameter() : base("AXISVM Gap Type", "AxGT",
            "Gap element is active in tension or in compression.",
            "AXISVM", "Params")
        {
            // Storing a default goo also fills its static lookup.
            SetPersistentData(new ENUM_GapType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_GapType;
        
        
        public override Guid ComponentGuid
        {
            // Saved definitions use this id to find the parameter, so it must stay fixed.
            get { return new Guid("71161569-1b22-6853-2a1e-93530f915385"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_GapType value)
        {
            // Cancel means nothing is set through this prompt.
            value = new ENUM_GapType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_GapType> values)
        {
            values = new List<ENUM_GapType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
