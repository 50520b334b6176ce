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
    /// Hidden parameter kept so older definitions holding thermal loads still load; values persist
    /// with the document.
    /// </summary>
    public class AxThermalLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxThermalLoad_OBSOLETE_V5p0>
    {

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public AxThermalLoadParameter_OBSOLETE_V5p0()
          : base("AXISVM Thermal Load_V5p0", "AxTL_V5p0", "AXISVM Thermal Load Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden keeps it off the ribbon while old files can still create it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxThermal;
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
            // Saved files look this parameter up by this Guid; changing it breaks those files.
            get { return new Guid("fac6c458-ee50-4e3d-b7a7-2857b15369b1"); }
        }

        /// <summary>
        /// Prompting is disabled; cancel is returned after assigning a default, so nothing is
        /// stored.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxThermalLoad_OBSOLETE_V5p0 value)
        {
            value = new AxThermalLoad_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns cancel with an empty list, so no values are added from the menu.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxThermalLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxThermalLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }

    }
}
