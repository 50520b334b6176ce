/*
 * Hidden persistent parameter that carries analysis-type goo, with three ways to seed its stored
 * data. With no arguments it stores one default value. The other two constructors store a whole
 * set of analysis types, given either as integers or as ready values. Prompts never ask the user:
 * they return a default value or an empty list.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class ENUM_AnalysisTypeParameter : GH_PersistentParam<ENUM_AnalysisType>
    {
        public ENUM_AnalysisTypeParameter()
            : base("AXISVM Analysis Type", "AxAT", "AXISVM analysis type.", "AXISVM", "Params")
        {
            SetPersistentData(new ENUM_AnalysisType());
        }
        /// <summary>
        /// Each integer is cast straight to EAnalysisType with no range check here; the stored
        /// items are Structs values, not the goo wrapper.
        /// </summary>
        public ENUM_AnalysisTypeParameter(int[] analysisTypeArray)
            : base("AXISVM Analysis Type", "AxAT", "AXISVM analysis type.", "AXISVM", "Params")
        {
            List<Structs.ENUM_AnalysisType> analysisTypeList = new List<Structs.ENUM_AnalysisType>();
            foreach (int at in analysisTypeArray)
                analysisTypeList.Add(new Structs.ENUM_AnalysisType((EAnalysisType)at));
            // Each list item is passed as a separate element of the object array.
            SetPersistentData(analysisTypeList.Cast<object>().ToArray());
        }
        public ENUM_AnalysisTypeParameter(List<Structs.ENUM_AnalysisType> analysisTypeList)
            : base("AXISVM Analysis Type", "AxAT", "AXISVM analysis type.", "AXISVM", "Params")
        {
            // Like the array constructor, this stores the struct values unchanged, one item per
            // list entry.
            SetPersistentData(analysisTypeList.Cast<object>().ToArray());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_AnalysisType;
        public override Guid ComponentGuid => new Guid("5ba15e89-7096-4a10-84c8-e8c06928238e");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_AnalysisType value)
        {
            value = new ENUM_AnalysisType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_AnalysisType> values)
        {
            values = new List<ENUM_AnalysisType>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
