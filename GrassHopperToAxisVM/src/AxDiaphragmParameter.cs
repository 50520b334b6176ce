/*
 * Provides the Grasshopper parameter for AxDiaphragm goo and draws it in the Rhino viewport.
 * Preview runs through the base helpers, which ask each stored AxDiaphragm for its clipping box
 * and wires, so only wire geometry is shown. Hidden switches that preview off.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxDiaphragmParameter : GH_PersistentParam<AxDiaphragm>, IGH_PreviewObject
    {

        /// <summary>
        /// Backs Hidden; false means preview is on when the parameter is created.
        /// </summary>
        bool m_hidden = false;

        public AxDiaphragmParameter() : base("AXISVM Diaphragm", "AxDiaph", "AXISVM Diaphragm Parameter", "AXISVM", " Params")
        {

        }

        /// <summary>
        /// The obscure flag keeps the icon out of the collapsed ribbon panel, so it shows only when
        /// the panel is expanded.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxDiaphragm;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("6c6515dd-b032-4458-b27f-c5d9a86ce5d8");
            }
        }

        /// <summary>
        /// Setting persistent data gives a default diaphragm without prompting the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDiaphragm value)
        {
            value = new AxDiaphragm();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDiaphragm> values)
        {
            values = new List<AxDiaphragm>();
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
        /// Left empty because the stored goo draws no meshes either.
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
