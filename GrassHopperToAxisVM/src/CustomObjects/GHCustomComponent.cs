// The component base of the custom controls (CustomObjects library,
// beside CustomObjects_v2.2.3.cs), the base of BeamRibTruss, XorYorZ and LocalGlobal.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;

namespace CustomObjects
{
    /// <summary>
    /// A component that shows custom controls (check boxes) in its box, below its parameters.
    /// Controls are added in RegisterInputParams; their values are saved with the document.
    /// </summary>
    public abstract class GHCustomComponent : GH_Component
    {
        private readonly List<GHControl> customControls = new List<GHControl>();

        protected GHCustomComponent(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
        }

        /// <summary>
        /// The controls in the order they were added, top to bottom.
        /// </summary>
        public IReadOnlyList<GHControl> CustomControls => customControls;

        /// <summary>
        /// Adds a control below the ones already added.
        /// </summary>
        public void AddCustomControl(GHControl control)
        {
            control.Owner = this;
            customControls.Add(control);
        }

        public override void CreateAttributes()
        {
            m_attributes = new GHCustomAttributes(this);
        }

        /// <summary>
        /// Each control's value is stored under its position, as the names of a group can repeat.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            for (int i = 0; i < customControls.Count; i++)
                customControls[i].Write(writer, ControlKey(i));
            return base.Write(writer);
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            for (int i = 0; i < customControls.Count; i++)
                customControls[i].Read(reader, ControlKey(i));
            return base.Read(reader);
        }

        private static string ControlKey(int index) => "CustomControl_" + index;
    }

    /// <summary>
    /// Lays the controls out in a strip under the standard component box, draws them and hands
    /// them the left clicks that land on them.
    /// </summary>
    public class GHCustomAttributes : GH_ComponentAttributes
    {
        private readonly GHCustomComponent owner;

        public GHCustomAttributes(GHCustomComponent owner) : base(owner)
        {
            this.owner = owner;
        }

        private static Font ControlFont => GH_FontServer.StandardAdjusted;

        protected override void Layout()
        {
            base.Layout();
            if (owner.CustomControls.Count == 0) return;

            RectangleF bounds = Bounds;
            float width = bounds.Width;
            foreach (GHControl control in owner.CustomControls)
                width = Math.Max(width, control.GetSize(ControlFont).Width);
            // The box grows evenly on both sides when a control needs more width.
            bounds.X -= (width - bounds.Width) / 2f;
            bounds.Width = width;

            float y = bounds.Bottom;
            foreach (GHControl control in owner.CustomControls)
            {
                float height = control.GetSize(ControlFont).Height;
                control.Bounds = new RectangleF(bounds.X, y, width, height);
                y += height;
            }
            bounds.Height = y - bounds.Y + 2;
            Bounds = bounds;
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            base.Render(canvas, graphics, channel);
            if (channel != GH_CanvasChannel.Objects) return;
            foreach (GHControl control in owner.CustomControls)
                control.Render(graphics, ControlFont, Selected, owner.Locked, owner.Hidden);
        }

        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PointF location = e.CanvasLocation;
                foreach (GHControl control in owner.CustomControls)
                {
                    if (!control.Bounds.Contains(location)) continue;
                    GHMouseEventResult result = control.MouseClick(location);
                    if ((result & GHMouseEventResult.UpdateSolution) != 0)
                        owner.ExpireSolution(true);
                    else if ((result & GHMouseEventResult.Invalidated) != 0)
                        control.Refresh();
                    if ((result & GHMouseEventResult.Handled) != 0)
                        return GH_ObjectResponse.Handled;
                }
            }
            return base.RespondToMouseDown(sender, e);
        }
    }
}
