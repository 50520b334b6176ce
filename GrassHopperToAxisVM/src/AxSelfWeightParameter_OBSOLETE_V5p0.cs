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
    /// Hidden parameter kept so older definitions containing self-weight loads still load and keep
    /// their persisted values.
    /// </summary>
    public class AxSelfWeightParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxSelfWeight_OBSOLETE_V5p0>
    {

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public AxSelfWeightParameter_OBSOLETE_V5p0()
          : base("AXISVM Self-Weight_V5p0", "AxSW_V5p0", "AXISVM Self-Weight Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden removes it from the ribbon while old files can still instantiate it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxLoadSelfWeight;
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
            // Saved files reference this Guid; if it changes, they can no longer find this
            // parameter.
            get { return new Guid("15a2ea05-f3c0-4317-9bcb-28899ad3c3b1"); }
        }

        /// <summary>
        /// Prompting is disabled; returning cancel means the default assigned here is not stored.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSelfWeight_OBSOLETE_V5p0 value)
        {
            value = new AxSelfWeight_OBSOLETE_V5p0();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns cancel with an empty list, so the plural prompt adds nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxSelfWeight_OBSOLETE_V5p0> values)
        {
            values = new List<AxSelfWeight_OBSOLETE_V5p0>();
            return GH_GetterResult.cancel;
        }




    }
}
