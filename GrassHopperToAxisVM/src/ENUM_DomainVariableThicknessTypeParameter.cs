/*
 * Makes the variable-thickness goo available as a hidden persistent Grasshopper parameter holding
 * one default value. The prompt overrides cancel rather than ask for input.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{

    public class ENUM_DomainVariableThicknessTypeParameter : GH_PersistentParam<ENUM_DomainVariableThicknessType>
    {
        
        public ENUM_DomainVariableThicknessTypeParameter() : base("AXISVM Domain Variable Thickness Type", "AxDVT",
            "Types of domain variable thickness.",
            "AXISVM", "Params")
        {
            // The default goo stored here also fills that goo's static lookup.
            SetPersistentData(new ENUM_DomainVariableThicknessType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DomainVarTh;
        
        
        public override Guid ComponentGuid
        {
            // This id is saved with definitions so Grasshopper can reload the parameter; it must
            // not change.
            get { return new Guid("09ef80c4-49e2-c1d8-381d-fdcd1456f571"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_DomainVariableThicknessType value)
        {
            // Returning cancel leaves persistent data as it was.
            value = new ENUM_DomainVariableThicknessType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DomainVariableThicknessType> values)
        {
            values = new List<ENUM_DomainVariableThicknessType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
