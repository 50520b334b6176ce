/*
 * Registers the isolator-type goo as a hidden persistent Grasshopper parameter seeded with one
 * default value. Both prompt overrides cancel.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_SpringParIsolatorTypeParameter : GH_PersistentParam<ENUM_SpringParIsolatorType>
    {
        
        public ENUM_SpringParIsolatorTypeParameter() : base("AXISVM Isolator Type", "AxIT",
            "Seismic isolator type.",
            "AXISVM", "Params")
        {
            // The default goo stored here fills its static lookup as a side effect.
            SetPersistentData(new ENUM_SpringParIsolatorType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_IsolatorType;
        
        
        public override Guid ComponentGuid
        {
            // Grasshopper reloads saved definitions by this id, so it must not change.
            get { return new Guid("84824b9d-5e5f-4862-b0f7-bfd14d943a6c"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParIsolatorType value)
        {
            // Cancel returns no value from the prompt.
            value = new ENUM_SpringParIsolatorType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParIsolatorType> values)
        {
            values = new List<ENUM_SpringParIsolatorType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
