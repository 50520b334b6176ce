/*
 * Registers the surface-type goo as a hidden persistent Grasshopper parameter seeded with one
 * default value. Its prompts cancel.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_SurfaceTypeParameter : GH_PersistentParam<ENUM_SurfaceType>
    {
        
        public ENUM_SurfaceTypeParameter() : base("AXISVM Surface Type", "AxST",
            "Type of surface elements: membrane / plate / shell.",
            "AXISVM", "Params")
        {
            // The stored default goo also fills its static lookup.
            SetPersistentData(new ENUM_SurfaceType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_SurfaceType;
        
        
        public override Guid ComponentGuid
        {
            // Saved definitions look up the parameter by this id, so it must not change.
            get { return new Guid("da416f67-5daf-41a6-aeaa-d5ff44a39ea9"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SurfaceType value)
        {
            // Cancel means no value is collected here.
            value = new ENUM_SurfaceType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SurfaceType> values)
        {
            values = new List<ENUM_SurfaceType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
