/*
 * Hidden Grasshopper persistent parameter for spring type values. It is seeded with a default
 * spring type, so it outputs one even with nothing connected. The prompts return a default value
 * or an empty list without asking the user.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_SpringParTypeParameter : GH_PersistentParam<ENUM_SpringParType>
    {
        public ENUM_SpringParTypeParameter()
            : base("AXISVM Spring Type", "AxST",
                "Spring type",
                "AXISVM",
                "Params")
        {
            // Default data is set in the constructor, so a freshly placed parameter already
            // carries a value.
            this.SetPersistentData(new ENUM_SpringParType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

     
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so it has to stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2183c53d-7341-4258-85b2-8c95acf840d2");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParType value)
        {
            // No interactive picking: a default spring type is returned at once.
            value = new ENUM_SpringParType();
            return GH_GetterResult.success;

        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParType> values)
        {
            values = new List<ENUM_SpringParType>();
            return GH_GetterResult.success;
        }

        
    }


}
