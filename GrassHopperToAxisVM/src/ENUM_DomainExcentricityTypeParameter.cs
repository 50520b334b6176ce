/*
 * Registers the domain eccentricity goo as a hidden persistent Grasshopper parameter with one
 * default value. The singular and plural prompts both cancel.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_DomainExcentricityTypeParameter : GH_PersistentParam<ENUM_DomainExcentricityType>
    {
        
        public ENUM_DomainExcentricityTypeParameter() : base("AXISVM Domain Eccentricity Type", "AxDEccT",
            "Types of domain eccentricity.",
            "AXISVM", "Params")
        {
            // Seeds persistent data with a default goo, filling its static lookup too.
            SetPersistentData(new ENUM_DomainExcentricityType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DomainEcc;
        
        
        public override Guid ComponentGuid
        {
            // Saved definitions resolve the parameter by this id, so it must stay fixed.
            get { return new Guid("bca78776-8193-988e-3efe-1f93151f489f"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_DomainExcentricityType value)
        {
            // Cancel means no value is collected through the prompt.
            value = new ENUM_DomainExcentricityType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DomainExcentricityType> values)
        {
            values = new List<ENUM_DomainExcentricityType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
