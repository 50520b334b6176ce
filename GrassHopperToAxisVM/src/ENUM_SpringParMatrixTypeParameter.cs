/*
 * Registers the spring stiffness-type goo from GrassHopperToAxisVM.Read.Code.Goo as a hidden
 * persistent Grasshopper parameter seeded with one default value. Its singular and plural prompts
 * both cancel instead of collecting input.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Read.Code.Goo;

namespace GrassHopperToAxisVM
{
    public class ENUM_SpringParMatrixTypeParameter : GH_PersistentParam<ENUM_SpringParMatrixType>
    {
        
        public ENUM_SpringParMatrixTypeParameter() : base("AXISVM Spring Stiffness Type", "AxSpST",
            "Spring stiffness type (for plastic springs).",
            "AXISVM", "Params")
        {
            // Persistent data starts as one goo made by its parameterless constructor.
            SetPersistentData(new ENUM_SpringParMatrixType());
        }
    
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_SpringStiffnessType;
        
        
        public override Guid ComponentGuid
        {
            // Saved definitions find this parameter by this id, so changing it would stop them
            // loading it.
            get { return new Guid("14b6382a-9b1a-44fd-a40c-c68b39805a58"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref ENUM_SpringParMatrixType value)
        {
            // Cancel signals that the prompt produced no value, so persistent data stays as it
            // was.
            value = new ENUM_SpringParMatrixType(); return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SpringParMatrixType> values)
        {
            values = new List<ENUM_SpringParMatrixType>(); return GH_GetterResult.cancel;
        }


       
        
    }
}
