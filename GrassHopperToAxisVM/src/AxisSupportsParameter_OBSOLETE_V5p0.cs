using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel.Types;
using System.Drawing;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden parameter kept so older saved definitions holding point supports still deserialize;
    /// it wraps AxisSupports_OBSOLETE_V5p0 values and persists them with the document.
    /// </summary>
    public class AxisSupportsParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisSupports_OBSOLETE_V5p0>
    {

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public AxisSupportsParameter_OBSOLETE_V5p0()
          : base("AXISVM Supports_V5p0", "AxS_V5p0", "AXISVM Supports Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden keeps this legacy parameter off the ribbon while still letting old files
        /// instantiate it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxSupports;
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the Old Component will not be able to find this component
        /// and will not load.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This Guid is what saved files reference; changing it would make those files fail to
            // find this parameter.
            get { return new Guid("37d46122-0fae-438f-abcd-0b2bd070ad49"); }
        }

        /// <summary>
        /// Prompting is disabled: a default value is assigned but cancel is returned, so the user
        /// cannot set persistent data from the menu.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisSupports_OBSOLETE_V5p0 value)
        {
            value = new AxisSupports_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Same as the singular prompt: an empty list is assigned and cancel returned, so no values
        /// are added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxisSupports_OBSOLETE_V5p0> values)
        {
            values = new List<AxisSupports_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }




    }
}
