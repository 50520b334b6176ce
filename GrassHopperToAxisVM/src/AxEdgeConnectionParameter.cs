/*
 * Provides the Grasshopper parameter for AxEdgeConnection goo, which users see as an edge hinge,
 * with a viewport preview. The base preview helpers take each item's clipping box, built as the
 * union of its line and domain boxes. They then ask each item to draw, and the goo draws its line
 * curves and its domain wires.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxEdgeConnectionParameter : GH_PersistentParam<AxEdgeConnection>, IGH_PreviewObject
    {

        /// <summary>
        /// Backs Hidden; preview starts switched on.
        /// </summary>
        bool m_hidden = false;

        public AxEdgeConnectionParameter() : base("AXISVM Edge Hinge", "AxEC", "AXISVM Edge Hinge Parameter", "AXISVM", " Params")
        {

        }

        /// <summary>
        /// The obscure flag shows the icon only in the expanded ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxEdgeHinge;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("9e204ed9-fc49-4ca1-bb50-c20dc7a8d471");
            }
        }

        /// <summary>
        /// Setting persistent data gives a default edge hinge without prompting the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxEdgeConnection value)
        {
            value = new AxEdgeConnection();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxEdgeConnection> values)
        {
            values = new List<AxEdgeConnection>();
            return GH_GetterResult.success;
        }

        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return Preview_ComputeClippingBox();
            }
        }

        /// <summary>
        /// Nothing to draw here, because the goo has no mesh preview.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {

        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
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
