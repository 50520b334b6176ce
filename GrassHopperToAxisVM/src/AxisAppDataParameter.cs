/*
 * Provides the Grasshopper parameter that passes AxisAppData goo, which holds an axApp reference,
 * between components. It has no viewport preview.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxisAppDataParameter : GH_PersistentParam<AxisAppData>
    {

        public AxisAppDataParameter() : base("AXISVM Application Data", "AxAD", "AXISVM Application Data Parameter", "AXISVM", " Params")
        {

        }

        public override GH_Exposure Exposure 
        {
            get
            {
                // The quarternary flag puts the icon in the fourth ribbon section, and obscure
                // shows it only when that panel is expanded.
                return GH_Exposure.quarternary | GH_Exposure.obscure;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_grassAxisVM;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("9d5a1dda-60ec-4ad0-90ee-b8c1d86f3dd3");
            }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxisAppData value)
        {
            // This default goo builds a fresh Structs.AxisAppData through its parameterless
            // constructor, not Structs.AxisAppData.Default.
            value = new AxisAppData();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisAppData> values)
        {
            values = new List<AxisAppData>();
            return GH_GetterResult.success;
        }
    }

}
