/*
 * Supplies the Grasshopper parameter for ENUM_LEEccAlignementPoint goo in AXISVM / Params. It is
 * seeded with a default value, so it outputs something when nothing is connected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LEEccAlignementPointParameter : GH_PersistentParam<ENUM_LEEccAlignementPoint>
    {
        public ENUM_LEEccAlignementPointParameter() : base("AXISVM Line Element Eccentricity Alignment Point", "AxLEEccAP", "Alignment point on the cross-section envelope box (used if line element eccentricity type is Ref, means: eccentricity is defined relative to another line element).", "AXISVM", "Params")
        {
            // Gives the parameter a default persistent value from the start.
            this.SetPersistentData(new ENUM_LEEccAlignementPoint());
        }

        /// <summary>
        /// Hidden exposure keeps it out of the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_LEEccAlignment;

        /// <summary>
        /// Grasshopper matches saved parameters to this type by this ID, so it must stay the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("6d2af797-6d04-e1e9-fda8-0e6cf0437a2d");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_LEEccAlignementPoint value)
        {
            // No dialog: a default goo is returned with success.
            value = new ENUM_LEEccAlignementPoint();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LEEccAlignementPoint> values)
        {
            // An empty list comes back as success, so no values are gathered.
            values = new List<ENUM_LEEccAlignementPoint>();
            return GH_GetterResult.success;
        }
    }
}
