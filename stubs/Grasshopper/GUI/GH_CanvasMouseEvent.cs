// Stand-in for Grasshopper: a mouse event on the canvas, in control and in canvas coordinates.
using System.Drawing;
using System.Windows.Forms;

namespace Grasshopper.GUI
{
    public class GH_CanvasMouseEvent
    {
        /// <summary>An event at a control location; the canvas location is the same point seen through the canvas viewport.</summary>
        public GH_CanvasMouseEvent(Point controlLocation, PointF canvasLocation, MouseButtons button, int clicks)
        {
            ControlLocation = controlLocation;
            CanvasLocation = canvasLocation;
            Button = button;
            Clicks = clicks;
        }

        public Point ControlLocation { get; }
        public PointF CanvasLocation { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
    }
}
