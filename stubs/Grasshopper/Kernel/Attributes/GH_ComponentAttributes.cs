// Stand-in for Grasshopper: the attributes of a component (a box with its inputs left and outputs right).
using System;
using System.Drawing;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel.Attributes
{
    /// <summary>
    /// Lays a component out around its pivot: the component box in the middle, an input column on
    /// its left and an output column on its right, each as wide as its longest nickname; every
    /// parameter gets an equal share of the box height.
    /// </summary>
    public class GH_ComponentAttributes : GH_Attributes<IGH_Component>
    {
        private const float ParamHeight = 20f;
        private const float BoxWidth = 24f;

        /// <summary>The component box without its parameter columns.</summary>
        protected RectangleF m_innerBounds;

        public GH_ComponentAttributes(IGH_Component owner) : base(owner) { }

        protected override void Layout()
        {
            Pivot = GH_Convert.ToPoint(Pivot);
            m_innerBounds = LayoutComponentBox(Owner);
            LayoutInputParams(Owner, m_innerBounds);
            LayoutOutputParams(Owner, m_innerBounds);
            Bounds = LayoutBounds(Owner, m_innerBounds);
        }

        public static RectangleF LayoutComponentBox(IGH_Component owner)
        {
            int rows = Math.Max(1, Math.Max(owner.Params.Input.Count, owner.Params.Output.Count));
            float height = Math.Max(BoxWidth, rows * ParamHeight);
            var pivot = owner.Attributes.Pivot;
            return new RectangleF(pivot.X - 0.5f * BoxWidth, pivot.Y - 0.5f * height, BoxWidth, height);
        }

        private static float ColumnWidth(System.Collections.Generic.IEnumerable<IGH_Param> parameters)
        {
            int width = 0;
            foreach (var p in parameters) width = Math.Max(width, GH_FontServer.StringWidth(p.NickName, GH_FontServer.StandardAdjusted));
            return Math.Max(width + 6, 12);
        }

        public static void LayoutInputParams(IGH_Component owner, RectangleF componentBox)
        {
            int count = owner.Params.Input.Count;
            if (count == 0) return;
            float width = ColumnWidth(owner.Params.Input);
            float height = componentBox.Height / count;
            for (int i = 0; i < count; i++)
            {
                var attributes = owner.Params.Input[i].Attributes;
                var box = new RectangleF(componentBox.X - width, componentBox.Y + i * height, width - 3f, height);
                attributes.Pivot = new PointF(box.X + 0.5f * width, box.Y + 0.5f * height);
                attributes.Bounds = GH_Convert.ToRectangle(box);
                LayoutTags(owner.Params.Input[i]);
            }
        }

        public static void LayoutOutputParams(IGH_Component owner, RectangleF componentBox)
        {
            int count = owner.Params.Output.Count;
            if (count == 0) return;
            float width = ColumnWidth(owner.Params.Output);
            float height = componentBox.Height / count;
            for (int i = 0; i < count; i++)
            {
                var attributes = owner.Params.Output[i].Attributes;
                var box = new RectangleF(componentBox.Right + 3f, componentBox.Y + i * height, width - 3f, height);
                attributes.Pivot = new PointF(box.X + 0.5f * width, box.Y + 0.5f * height);
                attributes.Bounds = GH_Convert.ToRectangle(box);
                LayoutTags(owner.Params.Output[i]);
            }
        }

        private static void LayoutTags(IGH_Param param)
        {
            if (!(param.Attributes is GH_LinkedParamAttributes linked)) return;
            var tags = param.StateTags;
            if (tags.Count == 0) { linked.RenderTags = null; return; }
            tags.Layout(GH_Convert.ToRectangle(linked.Bounds), GH_StateTagLayoutDirection.Horizontal);
            linked.RenderTags = tags;
        }

        /// <summary>The component box together with all its parameter boxes.</summary>
        public static RectangleF LayoutBounds(IGH_Component owner, RectangleF bounds)
        {
            foreach (var p in owner.Params.Input) bounds = RectangleF.Union(bounds, p.Attributes.Bounds);
            foreach (var p in owner.Params.Output) bounds = RectangleF.Union(bounds, p.Attributes.Bounds);
            return bounds;
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            switch (channel)
            {
                case GH_CanvasChannel.Wires:
                    foreach (var p in Owner.Params.Input) p.Attributes.RenderToCanvas(canvas, GH_CanvasChannel.Wires);
                    break;
                case GH_CanvasChannel.Objects:
                    RenderComponentCapsule(canvas, graphics, true, true, true, true, true, true);
                    break;
            }
        }

        /// <summary>Draws the component: its box (with its nickname), parameter boxes, grips and names.</summary>
        protected void RenderComponentCapsule(GH_Canvas canvas, Graphics graphics, bool drawComponentBaseBox, bool drawComponentNameBox, bool drawJaggedEdges, bool drawParameterGrips, bool drawParameterNames, bool drawZuiElements)
        {
            var palette = GH_CapsuleRenderEngine.GetImpliedPalette(Owner);
            bool hidden = Owner is IGH_PreviewObject preview && preview.Hidden;
            var style = GH_CapsuleRenderEngine.GetImpliedStyle(palette, Selected, Owner.Locked, hidden);

            if (drawComponentBaseBox)
                using (var capsule = GH_Capsule.CreateTextCapsule(GH_Convert.ToRectangle(Bounds), GH_Convert.ToRectangle(Bounds), palette, null, 3, 0))
                    capsule.Render(graphics, Selected, Owner.Locked, hidden);

            if (drawComponentNameBox)
                using (var capsule = GH_Capsule.CreateTextCapsule(GH_Convert.ToRectangle(m_innerBounds), GH_Convert.ToRectangle(m_innerBounds), GH_Palette.Black, Owner.NickName, 2, 0))
                    capsule.Render(graphics, Selected, Owner.Locked, hidden);

            if (drawParameterGrips)
                using (var brush = new SolidBrush(style.Fill))
                using (var pen = new Pen(style.Edge))
                {
                    foreach (var p in Owner.Params.Input) DrawGrip(graphics, brush, pen, p.Attributes.InputGrip);
                    foreach (var p in Owner.Params.Output) DrawGrip(graphics, brush, pen, p.Attributes.OutputGrip);
                }

            if (drawParameterNames)
                using (var brush = new SolidBrush(style.Text))
                {
                    foreach (var p in Owner.Params.Input)
                        graphics.DrawString(p.NickName, GH_FontServer.StandardAdjusted, brush, p.Attributes.Bounds, GH_TextRenderingConstants.FarCenter);
                    foreach (var p in Owner.Params.Output)
                        graphics.DrawString(p.NickName, GH_FontServer.StandardAdjusted, brush, p.Attributes.Bounds, GH_TextRenderingConstants.NearCenter);
                }

            foreach (var p in Owner.Params.Input) p.Attributes.RenderToCanvas(canvas, GH_CanvasChannel.Objects);
            foreach (var p in Owner.Params.Output) p.Attributes.RenderToCanvas(canvas, GH_CanvasChannel.Objects);
        }

        private static void DrawGrip(Graphics graphics, Brush brush, Pen pen, PointF at)
        {
            var box = new RectangleF(at.X - 3f, at.Y - 3f, 6f, 6f);
            graphics.FillEllipse(brush, box);
            graphics.DrawEllipse(pen, box.X, box.Y, box.Width, box.Height);
        }
    }
}
