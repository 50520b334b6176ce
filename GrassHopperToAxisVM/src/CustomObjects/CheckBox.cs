// The check box of the custom controls (CustomObjects library, beside
// CustomObjects_v2.2.3.cs), used by the AXISVM selector components (BeamRibTruss, XorYorZ,
// LocalGlobal).
using System;
using System.Drawing;

namespace CustomObjects
{
    /// <summary>
    /// A box with its name beside it. A click ticks or clears it and solves the owner again;
    /// CurrentValue is the bool it shows.
    /// </summary>
    public class CheckBox : GHControl
    {
        private const int BoxSize = 12;
        private const int Gap = 4;
        private bool _value;

        public CheckBox(string name, string description, bool defaultValue, Bitmap toolTipDiagram)
            : base(name, description, toolTipDiagram)
        {
            _value = defaultValue;
        }

        public override object CurrentValue => _value;

        /// <summary>
        /// Clears the box without a click and without a new solution, so a component can keep one
        /// box of a group ticked while it solves. A later Refresh or solution redraws it.
        /// </summary>
        public void setValueFlaseForcefully()
        {
            _value = false;
        }

        public override SizeF GetSize(Font font)
        {
            float textWidth = TextWidth(font);
            float height = Math.Max(BoxSize, font.Height);
            return new SizeF(BoxSize + Gap + textWidth + 2 * Offset, height + 2 * Offset);
        }

        public override void Render(Graphics graphics, Font font, bool selected, bool locked, bool hidden)
        {
            RectangleF inner = RectangleF.Inflate(Bounds, -Offset, -Offset);
            RectangleF box = new RectangleF(inner.X, inner.Y + (inner.Height - BoxSize) / 2f, BoxSize, BoxSize);
            Color ink = (Enabled && !locked) ? Color.Black : Color.Gray;

            using (Brush fill = new SolidBrush(Color.White))
                graphics.FillRectangle(fill, box);
            using (Pen edge = new Pen(ink, 1f))
            {
                graphics.DrawRectangle(edge, box.X, box.Y, box.Width, box.Height);
                if (_value)
                {
                    // A tick from the left middle down to the bottom third and up to the top right.
                    using (Pen tick = new Pen(ink, 2f))
                    {
                        graphics.DrawLines(tick, new[]
                        {
                            new PointF(box.Left + 2.5f, box.Top + BoxSize * 0.5f),
                            new PointF(box.Left + BoxSize * 0.42f, box.Bottom - 3f),
                            new PointF(box.Right - 2.5f, box.Top + 2.5f),
                        });
                    }
                }
            }

            RectangleF text = new RectangleF(box.Right + Gap, inner.Y, Math.Max(0f, inner.Right - box.Right - Gap), inner.Height);
            using (Brush brush = new SolidBrush(ink))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near })
                graphics.DrawString(Name ?? "", font, brush, text, format);
        }

        /// <summary>
        /// A click anywhere on the control flips the value: the owner has to solve again and the
        /// click is used up.
        /// </summary>
        public override GHMouseEventResult MouseClick(PointF canvasLocation)
        {
            if (!Enabled || !Bounds.Contains(canvasLocation))
                return GHMouseEventResult.None;
            _value = !_value;
            return GHMouseEventResult.Invalidated | GHMouseEventResult.UpdateSolution | GHMouseEventResult.Handled;
        }

        public override void Write(GH_IO.Serialization.GH_IWriter writer, string key)
        {
            writer.SetBoolean(key, _value);
        }

        public override void Read(GH_IO.Serialization.GH_IReader reader, string key)
        {
            bool stored = _value;
            if (reader.TryGetBoolean(key, ref stored))
                _value = stored;
        }

        private float TextWidth(Font font)
        {
            using (Bitmap scratch = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(scratch))
                return g.MeasureString(Name ?? "", font).Width;
        }
    }
}
