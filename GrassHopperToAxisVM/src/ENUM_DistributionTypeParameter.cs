/*
 * Registers the distribution-type goo as a persistent Grasshopper parameter, hidden from the
 * toolbar, seeded with one default value. Its prompt overrides cancel instead of asking the user.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_DistributionTypeParameter : GH_PersistentParam<ENUM_DistributionType>
    {
        
        public ENUM_DistributionTypeParameter() : base("AXISVM Distribution Type", "AxDT",
            "Distribution type of mesh-independent surface load (global / local / projected / edge local).",
            "AXISVM", "Params")
        {
            // Starts the parameter with one default goo, which also fills that goo's static
            // lookup.
            SetPersistentData(new ENUM_DistributionType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DistType;
        
        
        public override Guid ComponentGuid
        {
            // Saved definitions find this parameter by this id, so it must not change.
            get { return new Guid("5e9fa77d-c690-7a79-22f4-dd5cfb4a8add"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_DistributionType value)
        {
            // Returning cancel means the menu offers no way to set a value here.
            value = new ENUM_DistributionType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DistributionType> values)
        {
            values = new List<ENUM_DistributionType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
