// The base of the custom controls (CustomObjects library, beside
// CustomObjects_v2.2.3.cs) that GHCustomComponent lays out under a component on the canvas.
using System.Drawing;

namespace CustomObjects
{
    /// <summary>
    /// A control drawn inside a component's box, below its parameters. The owning attributes give
    /// it its Bounds at every layout, draw it and pass it the left clicks that land in it.
    /// </summary>
    public abstract class GHControl : IGHCustomControl
    {
        protected GHControl(string name, string description, Bitmap toolTipDiagram = null)
        {
            Name = name;
            Description = description;
            ToolTipDiagram = toolTipDiagram;
            Enabled = true;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public RectangleF Bounds { get; set; }

        /// <summary>
        /// Space in pixels kept free around the control, inside its Bounds.
        /// </summary>
        public virtual int Offset => 2;

        /// <summary>
        /// A disabled control is drawn greyed and ignores clicks.
        /// </summary>
        public bool Enabled { get; set; }
        public Bitmap ToolTipDiagram { get; set; }

        /// <summary>
        /// The value the control holds; the owning component reads it in SolveInstance.
        /// </summary>
        public abstract object CurrentValue { get; }

        /// <summary>
        /// The component whose box holds the control; set by GHCustomComponent.AddCustomControl.
        /// </summary>
        public GHCustomComponent Owner { get; internal set; }

        /// <summary>
        /// The size the control asks for at layout, Offset included.
        /// </summary>
        public abstract SizeF GetSize(Font font);

        /// <summary>
        /// Draws the control in its Bounds.
        /// </summary>
        public abstract void Render(Graphics graphics, Font font, bool selected, bool locked, bool hidden);

        /// <summary>
        /// Answers a left click inside the Bounds, telling the attributes what to do next.
        /// </summary>
        public abstract GHMouseEventResult MouseClick(PointF canvasLocation);

        /// <summary>
        /// Asks the owning component to lay out and redraw the control.
        /// </summary>
        public void Refresh()
        {
            Owner?.Attributes?.ExpireLayout();
            Owner?.OnDisplayExpired(true);
        }

        /// <summary>
        /// Writes and reads the value so a saved document reopens with it; controls without a
        /// stored value keep their defaults.
        /// </summary>
        public virtual void Write(GH_IO.Serialization.GH_IWriter writer, string key) { }
        public virtual void Read(GH_IO.Serialization.GH_IReader reader, string key) { }
    }
}
