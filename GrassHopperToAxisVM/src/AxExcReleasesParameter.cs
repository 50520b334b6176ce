/*
 * Provides the Grasshopper parameter for AxExcReleases goo. This goo holds per-axis release types
 * plus a position, and line eccentricities store one at each end. There is no viewport preview
 * because the goo carries no geometry.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxExcReleasesParameter : GH_PersistentParam<AxExcReleases>
    {

        public AxExcReleasesParameter() : base("AXISVM Eccentricity Releases", "AxEccRs", "AXISVM Eccentricity Releases Parameter", "AXISVM", " Params")
        {

        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary | GH_Exposure.obscure;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxEccRelease;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Saved definitions find this parameter by its GUID, so it must not change.
                return new Guid("ffcf27e5-97da-79f2-714d-170e1e32267a");
            }
        }

        /// <summary>
        /// Returns a default release set and reports success, without asking the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxExcReleases value)
        {
            value = new AxExcReleases();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxExcReleases> values)
        {
            values = new List<AxExcReleases>();
            return GH_GetterResult.success;
        }
    }

}
