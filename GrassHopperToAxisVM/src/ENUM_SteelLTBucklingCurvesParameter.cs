/*
 * Provides the steel lateral torsional buckling curves goo as a hidden persistent Grasshopper
 * parameter that starts with one default value. Its prompt overrides return default or empty data
 * and report success without user interaction.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.UI.Controls;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_SteelLTBucklingCurvesParameter : GH_PersistentParam<ENUM_SteelLTBucklingCurves>
    {
        //Construcotr
        public ENUM_SteelLTBucklingCurvesParameter() : base("AXISVM Steel LT Buckling Curves",
            "AxSLTBC", "Steel lateral torsional buckling curves.", "AXISVM", "Params")
        {
            // Storing a default instance means the parameter yields a value even when unconnected.
            this.SetPersistentData(new ENUM_SteelLTBucklingCurves());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_SteelLTBucklingCurves;

        /// <summary>
        /// Saved definitions use this GUID to find the parameter, so it must not be changed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ba3b0c76-0ca0-4afb-95a6-abd8ca354649");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_SteelLTBucklingCurves value)
        {
            // Succeeds at once with a fresh default rather than prompting the user.
            value = new ENUM_SteelLTBucklingCurves();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SteelLTBucklingCurves> values)
        {
            values = new List<ENUM_SteelLTBucklingCurves>();
            return GH_GetterResult.success;
        }
    }
}
