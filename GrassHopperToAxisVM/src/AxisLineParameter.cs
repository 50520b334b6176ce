/*
 * Grasshopper parameter that stores AxisLine items and draws their wire preview, listed under the
 * AXISVM category with primary exposure.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino;
using Rhino.Geometry;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Interfacing AXISVM Line AXISVM.Types.Line Parameter Class
    /// </summary>
    public class AxisLineParameter : GH_PersistentParam<AxisLine>, IGH_PreviewObject
    {
        private Boolean m_hidden = false;

        public AxisLineParameter()
            : base("AXISVM Line", "AxL", "AXISVM Line Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.primary; }
        }


        protected override Bitmap Icon {
            get { return Properties.Resource1.ip_AxLine; }
        }

        public override Guid ComponentGuid {
            // Grasshopper identifies this parameter in saved documents by this GUID, so changing
            // it leaves existing files unable to resolve the parameter.
            get { return new Guid("16199055-db88-4574-994a-2f027b81d0c7"); }
        }

        /// <summary>
        /// A persistent value is set to a new default AxisLine without asking the user; the plural
        /// form returns an empty list, and both report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisLine value) {
            value = new AxisLine();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisLine> values) {
            values = new List<AxisLine>();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Box and wires come from the base class helpers, which call each stored AxisLine's own
        /// ClippingBox and DrawViewportWires.
        /// </summary>
        public BoundingBox ClippingBox {
            get { return Preview_ComputeClippingBox(); }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args) { }

        public void DrawViewportWires(IGH_PreviewArgs args) {
            Preview_DrawWires(args);
        }

        /// <summary>
        /// Preview visibility flag; m_hidden starts false, so lines preview by default.
        /// </summary>
        public bool Hidden {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable {
            get { return true; }
        }

    }
}
