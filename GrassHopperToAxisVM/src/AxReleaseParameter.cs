/*
 * Provides the hidden Grasshopper parameter for AxRelease goo, which pairs a release type with
 * spring characteristics. It has no viewport preview because the goo carries no geometry.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxReleaseParameter : GH_PersistentParam<AxRelease>
    {

        public AxReleaseParameter() : base("AXISVM Beam End Release", "AxR", "AXISVM Beam End Release Parameter", "AXISVM", " Params")
        {

        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxRelease;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Saved definitions find this parameter by its GUID, so it must not change.
                return new Guid("127fc706-1f99-4f8c-a812-f7a1821d6dbf");
            }
        }

        /// <summary>
        /// Setting persistent data gives a default release without prompting the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxRelease value)
        {
            value = new AxRelease();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxRelease> values)
        {
            values = new List<AxRelease>();
            return GH_GetterResult.success;
        }
    }

}
