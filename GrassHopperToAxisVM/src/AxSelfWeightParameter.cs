/*
 * Registers a Grasshopper parameter that stores self-weight loads and previews them. Both menu
 * prompts return cancel, so values are not set from the parameter's menu. The clipping box and
 * wire preview come from base class helpers that query each stored value's own preview members.
 * Mesh drawing does nothing, and visibility is kept in a private flag.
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
    public class AxSelfWeightParameter : GH_PersistentParam<AxSelfWeight>, IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so the preview is shown by default.
        /// </summary>
        private bool m_hidden = false;
        public AxSelfWeightParameter()
            : base("AXISVM Self-Weight", "AxSW", "AXISVM Self-Weight Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadSelfWeight;

        /// <summary>
        /// Saved definitions identify this parameter by this id, so changing it would break loading
        /// of existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("6679783d-ee68-4703-9f35-d3792d7452e9");

        /// <summary>
        /// A default self-weight is assigned, but the cancel result tells Grasshopper to abandon
        /// the set operation.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSelfWeight value)
        {           
            value = new AxSelfWeight();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// An empty list is returned with cancel, so setting multiple values from the menu does
        /// nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSelfWeight> values)
        {
            values = new List<AxSelfWeight>();
            return GH_GetterResult.cancel;
        }      

        public BoundingBox ClippingBox
        {
            get
            {
                // Unions the ClippingBox of each stored self-weight that supports preview.
                return Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Asks each stored self-weight to draw its wires through the base helper.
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
