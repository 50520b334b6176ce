/*
 * Registers a Grasshopper parameter that stores distributed surface loads and previews them in the
 * viewport. Both menu prompts for setting values return cancel, so values are not entered through
 * those menu items. Preview uses the base class helpers, which collect the clipping boxes and wire
 * drawings from each stored load's own preview members. Mesh drawing is a no-op, and visibility is
 * kept in a private flag.
 */
using System;
using Rhino;
using Rhino.Geometry;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Rhino.UI.Gumball;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using System.Collections.Generic;
using GH_IO.Serialization;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxDistributedSurfaceLoadParameter : GH_PersistentParam<AxDistributedSurfaceLoad>, IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so the preview is shown by default.
        /// </summary>
        private bool m_hidden = false;
        public AxDistributedSurfaceLoadParameter()
            : base("AXISVM Distributed Surface Load", "AxDSL", "AXISVM Distributed Surface Load Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadDistSurface;

        /// <summary>
        /// Saved definitions identify this parameter by this id, so changing it would break loading
        /// of existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a37c55ee-319e-4c63-b1d3-c067265fd065");

        /// <summary>
        /// A default load is assigned to value, but the cancel result tells Grasshopper to abandon
        /// the set operation.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDistributedSurfaceLoad value)
        {           
            value = new AxDistributedSurfaceLoad();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Likewise, an empty list is returned with cancel, so setting multiple values from the
        /// menu does nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedSurfaceLoad> values)
        {
            values = new List<AxDistributedSurfaceLoad>();
            return GH_GetterResult.cancel;
        }      

        public BoundingBox ClippingBox
        {
            get
            {
                // The base helper unions the ClippingBox of every stored load that supports
                // preview.
                return Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper calls DrawViewportWires on each stored load, which in turn skips
            // loads with no value.
            Preview_DrawWires(args);
        }

        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }

        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }

    }
}
