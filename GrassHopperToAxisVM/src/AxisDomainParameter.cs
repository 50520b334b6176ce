/*
 * Grasshopper parameter that stores AxisDomain items and draws their wire preview, listed under
 * the AXISVM category with primary exposure.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using System.Drawing;
using Grasshopper.Kernel.Parameters;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// AXISVM Domain Parameter Class
    /// </summary>
    public class AxisDomainParameter : GH_PersistentParam<AxisDomain>, IGH_PreviewObject
    {
        private Boolean m_hidden = false;

        public AxisDomainParameter()
            : base("AXISVM Domain", "AxD", "AXISVM Domain Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.primary; }
        }

        protected override Bitmap Icon {
            get { return Properties.Resource1.ip_AxDomain; }
        }

        public override Guid ComponentGuid {
            // Grasshopper identifies this parameter in saved documents by this GUID, so changing
            // it leaves existing files unable to resolve the parameter.
            get { return new Guid("8560d793-4d18-4864-9757-b4bf50b54b7f"); }
        }

        /// <summary>
        /// A persistent value is set to a new default AxisDomain without asking the user; the
        /// plural form returns an empty list, and both report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisDomain value) {
            value = new AxisDomain();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisDomain> values) {
            values = new List<AxisDomain>();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Box and wires come from the base class helpers over the stored AxisDomain items; no mesh
        /// preview is drawn.
        /// </summary>
        public BoundingBox ClippingBox {
            get { return Preview_ComputeClippingBox(); }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args) { }

        public void DrawViewportWires(IGH_PreviewArgs args) {
            Preview_DrawWires(args);
        }

        /// <summary>
        /// Preview visibility flag; m_hidden starts false, so domains preview by default.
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
