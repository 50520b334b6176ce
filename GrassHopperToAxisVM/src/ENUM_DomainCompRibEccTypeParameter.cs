/*
 * Exposes the composite-rib eccentricity goo as a hidden persistent Grasshopper parameter that
 * starts with one default value. Both prompt overrides return cancel, so persistent data cannot be
 * entered through them.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_DomainCompRibEccTypeParameter : GH_PersistentParam<ENUM_DomainCompRibEccType>
    {
        
        public ENUM_DomainCompRibEccTypeParameter() : base("AXISVM Domain Composite Rib Eccentricity", "AxDCREcc",
            "Rib alignment to the domain (for composite rib domains).",
            "AXISVM", "Params")
        {
            // A fresh default goo is stored, and constructing it also fills the static lookup.
            SetPersistentData(new ENUM_DomainCompRibEccType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DomainCompositeRibEccentricityType;
        
        
        public override Guid ComponentGuid
        {
            // Grasshopper stores this id in saved files to find the parameter, so changing it
            // breaks loading them.
            get { return new Guid("79d215f8-eaf1-3759-c623-35e8c2f7c526"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_DomainCompRibEccType value)
        {
            // Cancel tells Grasshopper the prompt produced nothing.
            value = new ENUM_DomainCompRibEccType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DomainCompRibEccType> values)
        {
            values = new List<ENUM_DomainCompRibEccType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
