// Stand-in for Grasshopper: the base of attributes, tied to the object they show.
using System;
using System.Drawing;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel.Attributes
{
    /// <summary>
    /// Attributes of an owner of type T. The layout is redone before rendering when it was expired;
    /// Render draws onto the canvas's graphics; mouse responses ignore events by default.
    /// </summary>
    public abstract class GH_Attributes<T> : IGH_Attributes where T : IGH_DocumentObject
    {
        private bool m_layoutExpired = true;

        protected GH_Attributes(T owner)
        {
            if (owner == null) throw new ArgumentNullException(nameof(owner));
            Owner = owner;
        }

        public T Owner { get; }
        public IGH_DocumentObject DocObject => Owner;
        public IGH_Attributes Parent { get; set; }
        public Guid InstanceGuid => Owner.InstanceGuid;

        public virtual RectangleF Bounds { get; set; }
        public virtual PointF Pivot { get; set; }
        public virtual bool Selected { get; set; }

        public virtual PointF InputGrip => new PointF(Bounds.Left, Bounds.Top + 0.5f * Bounds.Height);
        public virtual PointF OutputGrip => new PointF(Bounds.Right, Bounds.Top + 0.5f * Bounds.Height);

        protected virtual void Layout()
        {
            Bounds = new RectangleF(Pivot.X - 25f, Pivot.Y - 10f, 50f, 20f);
        }

        public void ExpireLayout() => m_layoutExpired = true;

        public void PerformLayout()
        {
            m_layoutExpired = false;
            Layout();
        }

        protected virtual void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel) { }

        public void RenderToCanvas(GH_Canvas canvas, GH_CanvasChannel channel)
        {
            if (m_layoutExpired) PerformLayout();
            var graphics = canvas?.Graphics;
            if (graphics != null) Render(canvas, graphics, channel);
        }

        public virtual GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
        public virtual GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;

        /// <summary>Draws a wire from each source of a parameter to the parameter's input grip.</summary>
        internal static void RenderIncomingWires(Graphics graphics, IGH_Param param)
        {
            foreach (var source in param.Sources)
            {
                var from = source.Attributes.OutputGrip;
                var to = param.Attributes.InputGrip;
                using (var pen = new Pen(Color.FromArgb(150, 0, 0, 0), 2f))
                    graphics.DrawBezier(pen, from, new PointF(from.X + 40f, from.Y), new PointF(to.X - 40f, to.Y), to);
            }
        }
    }

    /// <summary>Attributes of a parameter that stands on the canvas by itself.</summary>
    public class GH_FloatingParamAttributes : GH_Attributes<IGH_Param>
    {
        public GH_FloatingParamAttributes(IGH_Param owner) : base(owner) { }

        protected override void Layout()
        {
            float width = Math.Max(50f, GH_FontServer.StringWidth(Owner.NickName, GH_FontServer.StandardAdjusted) + 10f);
            Bounds = new RectangleF(Pivot.X - 0.5f * width, Pivot.Y - 10f, width, 20f);
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel == GH_CanvasChannel.Wires) RenderIncomingWires(graphics, Owner);
            if (channel != GH_CanvasChannel.Objects) return;
            using (var capsule = GH_Capsule.CreateTextCapsule(GH_Convert.ToRectangle(Bounds), GH_Convert.ToRectangle(Bounds), GH_CapsuleRenderEngine.GetImpliedPalette(Owner), Owner.NickName, 3, 0))
                capsule.Render(graphics, Selected, Owner.Locked, false);
        }
    }

    /// <summary>Attributes of an input or output of a component; the component's attributes lay it out.</summary>
    public class GH_LinkedParamAttributes : GH_Attributes<IGH_Param>
    {
        /// <summary>The state tags drawn beside the parameter (null when it has none).</summary>
        private GH_StateTagList m_renderTags;

        internal GH_StateTagList RenderTags { set { m_renderTags = value; } }

        public GH_LinkedParamAttributes(IGH_Param owner, IGH_Attributes parent) : base(owner)
        {
            Parent = parent;
        }

        protected override void Layout() { }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel == GH_CanvasChannel.Wires) RenderIncomingWires(graphics, Owner);
            if (channel == GH_CanvasChannel.Objects) m_renderTags?.RenderStateTags(graphics);
        }
    }
}
