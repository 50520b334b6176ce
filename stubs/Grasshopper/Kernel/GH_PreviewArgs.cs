// Stand-in for Grasshopper: what viewport previews receive (display pipeline, colours, thickness).
using System.Drawing;
using Rhino.Display;

namespace Grasshopper.Kernel
{
    public interface IGH_PreviewArgs
    {
        RhinoViewport Viewport { get; }
        DisplayPipeline Display { get; }
        Color WireColour { get; }
        Color WireColour_Selected { get; }
        int DefaultCurveThickness { get; }
    }

    public class GH_PreviewWireArgs
    {
        public GH_PreviewWireArgs(RhinoViewport viewport, DisplayPipeline pipeline, Color color, int thickness)
        {
            Viewport = viewport;
            Pipeline = pipeline;
            Color = color;
            Thickness = thickness;
        }

        public RhinoViewport Viewport { get; }
        public DisplayPipeline Pipeline { get; }
        public Color Color { get; }
        public int Thickness { get; }
    }

    /// <summary>
    /// Carries no material or meshing settings, unlike Grasshopper's mesh preview arguments.
    /// </summary>
    public class GH_PreviewMeshArgs
    {
        public GH_PreviewMeshArgs(RhinoViewport viewport, DisplayPipeline pipeline)
        {
            Viewport = viewport;
            Pipeline = pipeline;
        }

        public RhinoViewport Viewport { get; }
        public DisplayPipeline Pipeline { get; }
    }
}
