/*
 * A Grasshopper parameter for part folders that also acts as a preview object. Its clipping box
 * and wire drawing come from the base parameter's preview helpers, which work over the data it
 * holds. Grasshopper reads and sets the Hidden flag to switch the preview on and off. Prompts
 * return a new folder or an empty list without asking the user anything.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxisPartFolderParameter : GH_PersistentParam<AxisPartFolder>, IGH_PreviewObject
    {
        /// <summary>
        /// Starts as false, so the preview is visible when the parameter is first placed.
        /// </summary>
        private bool m_hidden = false;

        public AxisPartFolderParameter()
          : base("AXISVM Part Folder", "AxPF", "AXISVM Part Folder Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure;

        protected override Bitmap Icon => Resource1.ip_AxCustomPartFolder;

        public override Guid ComponentGuid => new Guid("faf52795-b5c9-498e-8139-863f5b199bb1");

        protected override GH_GetterResult Prompt_Singular(ref AxisPartFolder value)
        {
            // Creates an empty folder straight away instead of asking the user.
            value = new AxisPartFolder();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisPartFolder> values)
        {
            values = new List<AxisPartFolder>();
            return GH_GetterResult.success;
        }


        public BoundingBox ClippingBox
        {
            get
            {
                // The base helper combines the bounding boxes of the items this parameter holds.
                return Preview_ComputeClippingBox();
            }
        }

        /// <summary>
        /// No shaded preview is drawn for folders.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {

        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws the wires of the items currently held.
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
        /// Always true, which lets Grasshopper offer the preview toggle for this parameter.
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
