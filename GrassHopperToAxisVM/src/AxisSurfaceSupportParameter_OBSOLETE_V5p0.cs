using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel.Types;
using System.Drawing;
using static GrassHopperToAxisVM.Structs;
using System.Numerics;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden parameter kept so older saved definitions holding surface supports still load; values
    /// persist with the document.
    /// </summary>
    public class AxisSurfaceSupportParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisSurfaceSupport_OBSOLETE_V5p0>
    {

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public AxisSurfaceSupportParameter_OBSOLETE_V5p0()
          : base("AXISVM Surface Support_V5p0", "AxSurfS_V5p0", "AXISVM Surface Support Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden keeps this parameter out of the ribbon while old files can still create it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxSurfaceSupport;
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
            // Saved files look this parameter up by this Guid; changing it breaks loading of those
            // files.
            get { return new Guid("b7263808-2517-4bc7-83e6-d389fc80cb0d"); }
        }

        /// <summary>
        /// Menu prompting is disabled: a default value is assigned but cancel means nothing is
        /// stored.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisSurfaceSupport_OBSOLETE_V5p0 value)
        {
            value = new AxisSurfaceSupport_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns cancel with an empty list, so the plural prompt never adds persistent values.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxisSurfaceSupport_OBSOLETE_V5p0> values)
        {
            values = new List<AxisSurfaceSupport_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }




    }
}
