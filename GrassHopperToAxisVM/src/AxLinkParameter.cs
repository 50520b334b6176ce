/*
 * Grasshopper parameter that stores AxLink items and draws their wire preview, listed under the
 * AXISVM category.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Interfacing AXISVM Link AXISVM.Types.Link Parameter Class
    /// </summary>
    public class AxLinkParameter : GH_PersistentParam<AxLink>, IGH_PreviewObject
    {
        private Boolean m_hidden = false;

        public AxLinkParameter()
            : base("AXISVM Link Element", "AxLink", "AXISVM Link Element Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure {
            // Flagged obscure as well as primary, unlike the line and domain parameters.
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resource1.ip_AxLink; }
        }

        public override Guid ComponentGuid {
            // Grasshopper identifies this parameter in saved documents by this GUID, so changing
            // it leaves existing files unable to resolve the parameter.
            get { return new Guid("56f78c75-ddb5-403a-8ebf-4a6737fc00ed"); }
        }

        /// <summary>
        /// Setting a persistent value gives a default AxLink at once without asking the user; the
        /// plural form gives an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLink value) {
            value = new AxLink();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLink> values) {
            values = new List<AxLink>();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Box and wires come from the base class helpers over the parameter's data, which call
        /// each AxLink's own ClippingBox and DrawViewportWires.
        /// </summary>
        public BoundingBox ClippingBox {
            get { return Preview_ComputeClippingBox(); }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args) { }

        public void DrawViewportWires(IGH_PreviewArgs args) {
            Preview_DrawWires(args);
        }

        /// <summary>
        /// Preview visibility flag; m_hidden starts false, so the parameter previews by default.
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
