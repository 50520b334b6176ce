// Stand-in for Grasshopper: the small tags drawn beside a parameter for its flatten and graft flags.
using System.Collections.Generic;
using System.Drawing;

namespace Grasshopper.Kernel
{
    public enum GH_StateTagLayoutDirection
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class GH_StateTagList
    {
        private const int TagSize = 10;
        private readonly List<string> m_tags = new List<string>();
        private readonly List<Rectangle> m_boxes = new List<Rectangle>();

        internal GH_StateTagList(IGH_Param param)
        {
            if (param.DataMapping == GH_DataMapping.Flatten) m_tags.Add("↓");
            if (param.DataMapping == GH_DataMapping.Graft) m_tags.Add("↑");
        }

        public int Count => m_tags.Count;

        /// <summary>The box around the laid out tags; empty before Layout or without tags.</summary>
        public Rectangle BoundingBox { get; private set; } = Rectangle.Empty;

        /// <summary>Lines the tags up left of the given bounds (or above them), centred on its middle.</summary>
        public void Layout(Rectangle bounds, GH_StateTagLayoutDirection direction)
        {
            m_boxes.Clear();
            BoundingBox = Rectangle.Empty;
            for (int i = 0; i < m_tags.Count; i++)
            {
                var box = direction == GH_StateTagLayoutDirection.Horizontal
                    ? new Rectangle(bounds.Left - (i + 1) * (TagSize + 1), bounds.Top + (bounds.Height - TagSize) / 2, TagSize, TagSize)
                    : new Rectangle(bounds.Left + (bounds.Width - TagSize) / 2, bounds.Top - (i + 1) * (TagSize + 1), TagSize, TagSize);
                m_boxes.Add(box);
                BoundingBox = BoundingBox.IsEmpty ? box : Rectangle.Union(BoundingBox, box);
            }
        }

        public void RenderStateTags(Graphics graphics)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 6f))
                for (int i = 0; i < m_boxes.Count; i++)
                {
                    graphics.FillEllipse(Brushes.White, m_boxes[i]);
                    graphics.DrawEllipse(Pens.Black, m_boxes[i]);
                    graphics.DrawString(m_tags[i], font, Brushes.Black, m_boxes[i], Grasshopper.GUI.Canvas.GH_TextRenderingConstants.CenterCenter);
                }
        }
    }
}
