/*
 * Declares the Grasshopper parameter that stores and previews AxisNodalSupport items under the
 * AXISVM tab, in its Params group. Its prompts fill in one default support or an empty list
 * without asking the user. Bounds and wire drawing use the base parameter's preview helpers, and
 * visibility is a local flag read through Hidden.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxisNodalSupportParameter : GH_PersistentParam<AxisNodalSupport>,IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so the preview is visible until the flag is set.
        /// </summary>
        private bool m_hidden = false;
        #region Constructors
        public AxisNodalSupportParameter()
            : base("AXISVM Nodal Support", "AxNS", @"AXISVM Nodal Support Parameter", "AXISVM", " Params")
        {
        }
        #endregion

        #region AxisNodalSupport Param Overrides
        /// <summary>
        /// Primary only, without obscure, so the parameter is listed on the toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::GrassHopperToAxisVM.Properties.Resource1.ip_FixedSupport;
            }
        }

        /// <summary>
        /// Type id stored with saved definitions to recreate this parameter, so it must remain the
        /// same.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("92964a98-bcea-4572-95d3-83b82ca2bb2b");
            }
        }

        /// <summary>
        /// Returns a new default support and never prompts the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisNodalSupport value)
        {
            value = new AxisNodalSupport();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Returns an empty list, so no supports are added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxisNodalSupport> values)
        {
            values = new List<AxisNodalSupport>();
            return GH_GetterResult.success;
        }

        #endregion


        #region Extra implementations
        /// <summary>
        /// Shadows the base member with new and computes the box again through the base helper on
        /// each read.
        /// </summary>
        public new BoundingBox ClippingBox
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
        /// Base helper draws each stored item's wires.
        /// </summary>
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }

        /// <summary>
        /// Declared with new, so only access through this type or the preview interface reaches
        /// m_hidden.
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
