/*
 * Declares the Grasshopper parameter that stores and previews AxReference items under the AXISVM
 * tab, in its Params group. Prompt_Singular and Prompt_Plural answer a set-value request without
 * asking the user anything: they give one default reference or an empty list. Bounds and wire
 * drawing go through the base parameter's preview helpers, and visibility is kept in a local flag
 * read through Hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class AxReferenceParameter : GH_PersistentParam<AxReference>, IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so Hidden reports the preview as shown until it is set.
        /// </summary>
        private bool m_hidden = false;
        #region Constructors
        public AxReferenceParameter()
            : base("AXISVM Reference", "AxRef", @"AXISVM Reference Parameter", "AXISVM", " Params")
        {
        }
        #endregion

        #region AxisVM Reference Param Overrides
        /// <summary>
        /// Primary toolbar section combined with obscure, which Grasshopper uses to keep the item
        /// off the ribbon unless obscure items are shown.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary | GH_Exposure.obscure;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::GrassHopperToAxisVM.Properties.Resource1.ip_AxRef;
            }
        }

        /// <summary>
        /// Fixed id that Grasshopper uses to match this parameter type when it reads saved
        /// definitions, so changing it breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("8b2de2e5-0a7e-487b-aea7-faabe19a6f99");
            }
        }

        /// <summary>
        /// Gives a new default reference without any user interaction and always reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxReference value)
        {
            value = new AxReference();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxReference> values)
        {
            values = new List<AxReference>();
            return GH_GetterResult.success;
        }
        #endregion

        #region Extra implementations
        /// <summary>
        /// Hides the base member with new, and is computed again by the base helper on every read
        /// from the parameter's data.
        /// </summary>
        public new Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        /// <summary>
        /// Delegates to the base helper that draws the parameter's items as wires.
        /// </summary>
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }

        /// <summary>
        /// Declared with new, so code that reaches this parameter through a base-class reference
        /// sees the base Hidden, not this flag.
        /// </summary>
        public new bool Hidden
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
        #endregion
    }
}
