/*
 * A Grasshopper parameter for parts that also acts as a preview object. Its box and wires come
 * from the base parameter's helpers over the parts it holds, and a Hidden flag set by Grasshopper
 * turns them off. Prompts return a Default part or an empty list without any interaction.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxisPartParameter : GH_PersistentParam<AxisPart>, IGH_PreviewObject 
    {
        /// <summary>
        /// False at the start, so held parts are drawn until the user hides the preview.
        /// </summary>
        private bool m_hidden = false;

        public AxisPartParameter()
          : base("AXISVM Part", "AxP", "AXISVM Part Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure;

        protected override Bitmap Icon => Resource1.ip_AxCustomPart;

        public override Guid ComponentGuid => new Guid("816456e0-4951-49d5-94d1-b9ab2ce93ce3");

        protected override GH_GetterResult Prompt_Singular(ref AxisPart value)
        {
            // Returns a Default part at once instead of asking the user.
            value = new AxisPart();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisPart> values)
        {
            values = new List<AxisPart>();
            return GH_GetterResult.success;
        }

        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                // The base helper merges the clipping boxes of the parts held, and each part
                // returns an empty box when it has no record.
                return Preview_ComputeClippingBox();
            }
        }

        /// <summary>
        /// Parts have no shaded preview, so nothing is drawn here.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {

        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws the wires of each held part, and each part passes the call on
            // to its record.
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

        /// <summary>
        /// Returning true lets Grasshopper show the preview toggle for this parameter.
        /// </summary>
        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }
    }
}
