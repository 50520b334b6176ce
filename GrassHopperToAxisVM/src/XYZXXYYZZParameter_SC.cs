/*
 * Defines a hidden Grasshopper parameter type that stores XYZXXYYZZ_SC values and keeps them with
 * the document.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System.Drawing;



namespace GrassHopperToAxisVM
{
    public class XYZXXYYZZParameter_SC : GH_PersistentParam<XYZXXYYZZ_SC>
    {
        public XYZXXYYZZParameter_SC() : base("AXISVM XYZ.XXYYZZ-SC", "AxXYZ.XXYYZZ-SC", "AXISVM XYZ.XXYYZZ-SC Parameter", "AXISVM", " Params") {

        }
        public override GH_Exposure Exposure
        {
            get => GH_Exposure.hidden;
        }

        protected override System.Drawing.Bitmap Icon
        {

            get => Properties.Resource1.ip_AxSpring6;
        }


        public override Guid ComponentGuid
        {
            // The fixed GUID identifies this parameter type in saved Grasshopper files, so it must
            // not change.
            get { return new Guid("75bc28ef-84d3-4a54-be19-e5b0754c58c7"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref XYZXXYYZZ_SC value)
        {
            // No user prompt is shown; a new default value is returned as a success.
            value = new XYZXXYYZZ_SC();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<XYZXXYYZZ_SC> values)
        {
            // Returns an empty list as a success, so picking several values adds nothing.
            values = new List<XYZXXYYZZ_SC>();
            return GH_GetterResult.success;
        }
    }
}
