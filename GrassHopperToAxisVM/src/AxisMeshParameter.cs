/*
 * Declares the Grasshopper parameter that stores and previews AxisMesh items under the AXISVM tab,
 * in its Params group. Set-value requests are answered without user input: one default mesh for a
 * single value or an empty list for several. The bounding box and wire preview go through the base
 * parameter's helpers, and a local flag behind Hidden holds the visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters.Hints;

namespace GrassHopperToAxisVM
{
    public class AxisMeshParameter : GH_PersistentParam<AxisMesh>, IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so the preview is treated as shown until set.
        /// </summary>
        private bool m_hidden = false;
        #region Constructors
        public AxisMeshParameter()
            : base("AXISVM Mesh", "AxM", @"AXISVM Mesh Parameter", "AXISVM", " Params") {
        }
        #endregion

        #region AxisVM Mesh Param Overrides
        /// <summary>
        /// Primary section plus obscure, which Grasshopper uses to hide the item from the ribbon
        /// unless obscure items are shown.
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
                return global::GrassHopperToAxisVM.Properties.Resource1.ip_AxMesh;
            }
        }

        /// <summary>
        /// Type id written into saved definitions to find this parameter again, so changing it
        /// breaks existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("398fd4f1-a2cc-4f11-b25a-2a07a13599f0");
            }
        }

        /// <summary>
        /// Supplies a new default mesh with no user interaction.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisMesh value)
        {
            value = new AxisMesh();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Supplies an empty list, so nothing is added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxisMesh> values)
        {
            values = new List<AxisMesh>();
            return GH_GetterResult.success;
        }
        #endregion

        #region Extra implementations
        /// <summary>
        /// Hides the base member with new and recomputes the box through the base helper on each
        /// read.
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
        /// Base helper draws the stored items' wires.
        /// </summary>
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }

        /// <summary>
        /// Declared with new, so a reference typed as the base class reads the base Hidden instead
        /// of m_hidden.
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
