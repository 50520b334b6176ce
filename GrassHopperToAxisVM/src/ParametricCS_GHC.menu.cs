/*
 * Draws each section's preview into the shared preview view, giving sections different colours,
 * labelling them with their names and adding a grid-spacing note. Menu holds the shape drop-down,
 * and ParametricCS exposes the current section definition.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    partial class GH_CS_Parametric : GH_Component
    {
        public ToolStripDropDownMenu Menu { get; set; }

        public ParametricCS ParametricCS => _parametricCS;

        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.DrawViewportWires(args);

            // Nothing is drawn while the component is hidden or locked.
            if (Hidden) { return; }
            if (Locked) { return; }

            // Colour values start one below the first used: three sections with previews get 37,
            // 38 and 39, and a fourth skips 40 and 41 and gets 42.
            int colorEnumInt = 36;
            foreach (var item in crsList)
            {
                if (item.Value.ghPreviewItems.Count == 0) continue;

                colorEnumInt += 1;
                var excludedColors = new List<int>() { 40, 41, 46, 52, 54 };
                while (excludedColors.Contains(colorEnumInt)) colorEnumInt++;

                Color preview_wire_color = Color.FromKnownColor((KnownColor)colorEnumInt);
                // A selected component draws all its wires in the selection colour, while the name
                // labels keep the colour of each section.
                Color overlay_wire_color = Attributes.Selected ? args.WireColour_Selected : preview_wire_color;
                // Wires go to newView's viewport, using the display pipeline and curve thickness
                // from args.
                GH_PreviewWireArgs axVMCrossSectionPreArgs = new GH_PreviewWireArgs(newView.ActiveViewport, args.Display, overlay_wire_color, args.DefaultCurveThickness);

                var drawableList = item.Value.ghPreviewItems;
                foreach (var ghItem in drawableList)
                {
                    ghItem.Geometry.DrawViewportWires(axVMCrossSectionPreArgs);
                }

                // Text size follows the X width of the shared box: a width of 0.05 gives 0.005,
                // 0.6 gives 0.02, and 0.2 gives 0.007, which is raised to the 0.01 floor. Widths
                // up to 0.1 have no floor.
                double boundingBoxDiagDist = _commonBox.Max.X - _commonBox.Min.X;
                double textSize = 0.01;
                if (boundingBoxDiagDist <= 0.1)
                    textSize = Math.Round(boundingBoxDiagDist / 10, 3);
                else
                    textSize = Math.Max(Math.Round(boundingBoxDiagDist / 30, 3), 0.01);

                var csName = item.Value.csName;
                // The name sits at the section's left edge, half a text size below its box.
                var csNamePos = new Point3d(item.Value.csMinX, (item.Value.boundingBox.Min.Y - (textSize / 2)), 0);
                args.Display.Draw3dText(csName, preview_wire_color, new Plane(csNamePos, new Vector3d(0, 0, 1)), textSize, "Arial");
                var fontSize = 20;
                var text = "Grid spacing (minor): 1 cm";
                if (newView.ActiveViewport.GetScreenPort(out var left, out var right, out var bottom, out var top, out var near, out var far))
                {
                    int width = right - left;
                    int height = bottom - top;
                    var textRectangle = axVMCrossSectionPreArgs.Pipeline.Measure2dText(text, Point2d.Origin, false, 0, fontSize,
                        "Arial");
                    // The note is placed bottom-right, 20 px in from the corner, and only when the
                    // port exceeds the text by more than 40 px in both directions.
                    if (textRectangle.Width + 40 < width && textRectangle.Height + 40 < height)
                    {
                        var textPos = new Point2d(right - textRectangle.Width - 20, bottom - 20);
                        axVMCrossSectionPreArgs.Pipeline.Draw2dText(text, Color.Black, textPos, false, fontSize,
                            "Arial");
                    }
                }
            }
        }
    }
}
