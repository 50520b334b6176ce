// Stand-in for Grasshopper: the canvas control that shows a document and passes mouse events to the objects' attributes.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Grasshopper.Kernel;

namespace Grasshopper.GUI.Canvas
{
    public enum GH_CanvasChannel
    {
        Groups = 0,
        Wires = 10,
        Objects = 20,
        Overlay = 30,
    }

    public enum GH_ObjectResponse
    {
        Ignore = 0,
        Capture = 1,
        Release = 2,
        Handled = 3,
        Expire = 4,
    }

    /// <summary>
    /// A WinForms control showing a document at a 1:1 zoom. Painting renders every object's
    /// attributes channel by channel; a mouse press goes to the topmost object whose bounds hold
    /// the point, until one handles it.
    /// </summary>
    public class GH_Canvas : Control
    {
        public GH_Canvas() { DoubleBuffered = true; }

        public GH_Document Document { get; set; }

        /// <summary>The graphics the objects render onto during a paint.</summary>
        public Graphics Graphics { get; private set; }

        /// <summary>The alpha that text gets at the current zoom (fully visible at 1:1).</summary>
        public static int ZoomFadeLow => 255;

        public void SetSmartTextRenderingHint()
        {
            if (Graphics != null) Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        }

        /// <summary>Renders the document onto a graphics: wires first, then objects.</summary>
        public void Render(Graphics graphics)
        {
            if (Document == null) return;
            Graphics = graphics;
            try
            {
                foreach (var channel in new[] { GH_CanvasChannel.Wires, GH_CanvasChannel.Objects })
                    foreach (var obj in Document.Objects)
                        obj.Attributes.RenderToCanvas(this, channel);
            }
            finally { Graphics = null; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RespondToMouseDown(new GH_CanvasMouseEvent(e.Location, e.Location, e.Button, e.Clicks));
        }

        /// <summary>Offers a mouse press to the objects, topmost first; Expire solves the document again.</summary>
        public GH_ObjectResponse RespondToMouseDown(GH_CanvasMouseEvent e)
        {
            if (Document == null) return GH_ObjectResponse.Ignore;
            for (int i = Document.ObjectCount - 1; i >= 0; i--)
            {
                var attributes = Document.Objects[i].Attributes;
                if (!attributes.Bounds.Contains(e.CanvasLocation)) continue;
                var response = attributes.RespondToMouseDown(this, e);
                if (response == GH_ObjectResponse.Ignore) continue;
                if (response == GH_ObjectResponse.Expire) Document.Objects[i].ExpireSolution(true);
                Invalidate();
                return response;
            }
            return GH_ObjectResponse.Ignore;
        }
    }
}
