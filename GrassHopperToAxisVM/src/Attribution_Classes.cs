/*
 * Customises how three kinds of Grasshopper component are laid out, drawn and clicked on the
 * canvas. CustomInputParamFontAttributes reads the owner's inputNecessityList during Layout and
 * picks a font and palette style for each input: bold for mandatory inputs and dimmed text for
 * irrelevant ones. It widens the input column when those fonts need more room, and Render then
 * uses the same per-input lists to draw nicknames and state tags. Mat_Attributes_Custom extends it
 * with a drop-down strip under the component. Attributes_Custom adds the same strip to the stock
 * attributes, together with a show/hide image toggle and a scaled cross-section sketch. In both
 * drop-down classes, Layout computes rectangles that Render and RespondToMouseDown reuse, and also
 * calls the owner's menu setup and selection methods while the owner's initialize or serialize
 * flags are set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using AxisVM;

namespace GrassHopperToAxisVM
{
    // ATTRIBUTES
    // Attributes class for custom inputs
    public class Mat_Attributes_Custom : CustomInputParamFontAttributes
    {
        // connect to owner
        GH_Mat_Custom owner;

        /// <summary>
        /// Keeps the owner with its concrete type so Layout and RespondToMouseDown can reach its
        /// menu and its selection methods.
        /// </summary>
        public Mat_Attributes_Custom(GH_Mat_Custom owner) : base(owner)
        {
            this.owner = owner;
        }

        #region Custom UI
        /// <summary>
        /// Set in Render from the text capsule, so later Layout passes measure ButtonText in the
        /// same font the capsule draws it with.
        /// </summary>
        private Font font;

        /// <summary>
        /// ValueListBounds is the whole drop-down strip; TextBounds is its left part and
        /// ButtonBounds is its rightmost 20 px. All three are recomputed on every Layout.
        /// </summary>
        private Rectangle ValueListBounds
        { get; set; }
        private Rectangle ButtonBounds
        { get; set; }
        private Rectangle TextBounds
        { get; set; }

        /// <summary>
        /// Text shown in the drop-down strip; Layout measures it to decide whether the component
        /// must be widened.
        /// </summary>
        public String ButtonText
        { get; set; }

        /// <summary>
        /// Three corners of the down-pointing arrow drawn in ButtonBounds, rebuilt on each Layout.
        /// </summary>
        private Point[] ButtonVertices
        { get; set; }

        /// <summary>
        /// Runs the base layout first to get the standard component box, then grows it by one 22 px
        /// row that holds the drop-down strip.
        /// </summary>
        protected override void Layout()
        {
            base.Layout();

            //Rectangle to create space for button and text
            RectangleF rec0 = Bounds;
            // Worked example: base width 80 and text measuring 100 give capWidth 120, so
            // Inflate(20, 0) adds 20 px on each side and the width becomes 120. A component that
            // is already wide enough keeps its width.
            Rectangle rec1 = GH_Convert.ToRectangle(rec0);
            // The component is widened evenly on both sides to fit the selected text plus the 20
            // px drop-down arrow. Until the first Render stores the capsule font, the text is
            // measured with the default font.
            int capWidth = TextRenderer.MeasureText(ButtonText, font ?? SystemFonts.DefaultFont).Width + 20;
            if (rec1.Width < capWidth) rec1.Inflate((capWidth - rec1.Width) / 2, 0);
            // The extra 22 px go below the standard body, so inputs and outputs keep their
            // positions.
            rec1.Height += 22;

            Rectangle rec2 = rec1;
            // The strip is the bottom 22 px row shrunk by 2 px on every side, leaving a 2 px
            // margin and an 18 px high strip.
            rec2.Y = rec1.Bottom - 22;
            rec2.Height = 22;
            rec2.Inflate(-2, -2);

            // Rectangle for button
            Rectangle rec3 = rec2;
            // The button is a 20 px wide slice flush with the strip's right edge; the text area on
            // the next lines gets the remaining width.
            rec3.Width = 20;
            rec3.Offset(rec2.Width - 20, 0);

            // Rectangle for text
            Rectangle rec4 = rec2;
            rec4.Width -= 20;

            // The enlarged rectangle becomes the component bounds, so selection and hit testing
            // cover the strip as well.
            Bounds = rec1;
            ValueListBounds = rec2;
            ButtonBounds = rec3;
            TextBounds = rec4;

            // Top-left and top-right corners sit 2 px inside the button and the third point sits
            // at the bottom centre, which makes a downward arrow.
            Point[] buttonVertex = new Point[3];
            buttonVertex[0].X = rec3.Left + 2;
            buttonVertex[0].Y = rec3.Top + 2;

            buttonVertex[1].X = rec3.Right - 2;
            buttonVertex[1].Y = rec3.Top + 2;

            buttonVertex[2].X = (rec3.Left + rec3.Right) / 2;
            buttonVertex[2].Y = rec3.Bottom - 2;
            ButtonVertices = buttonVertex;

            // Layout runs on every redraw, so the owner's flags limit these calls: the menu is
            // built only while initialize is set, and the current material type is applied while
            // initialize or serialize is set.
            if (owner.initialize) owner.SetUpCustomMatMenu();

            if (owner.initialize || owner.serialize) owner.SetSelectedMatType();
        }

        /// <summary>
        /// Draws the standard component first and adds the strip only on the Objects channel, so it
        /// lies on top of the body and is not drawn during the wire pass.
        /// </summary>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            base.Render(canvas, graphics, channel);

            if (channel == GH_CanvasChannel.Objects)
            {
                // Button Capsule
                GH_Capsule buttonCapsule = GH_Capsule.CreateTextCapsule(this.ValueListBounds, this.TextBounds, GH_Palette.Black, this.ButtonText, 2, 0);
                buttonCapsule.Render(graphics, Selected, owner.Locked, owner.Hidden);
                // The capsule font is kept before the capsule is disposed, so the next Layout
                // measures text with it.
                this.font = buttonCapsule.Font;
                buttonCapsule.Dispose();

                // Fills the arrow, then draws a light and a grey edge line just inside it to give
                // it a bevelled look.
                graphics.FillPolygon(Brushes.Black, this.ButtonVertices);
                graphics.DrawLine(Pens.LightGray, new Point(this.ButtonVertices[0].X + 1, this.ButtonVertices[0].Y + 1), new Point(this.ButtonVertices[1].X - 1, this.ButtonVertices[1].Y + 1));
                graphics.DrawLine(Pens.Gray, new Point(this.ButtonVertices[0].X + 2, this.ButtonVertices[0].Y + 2), new Point(this.ButtonVertices[2].X, this.ButtonVertices[2].Y - 2));
            }
        }

        /// <summary>
        /// A left click inside ButtonBounds opens the owner's menu at the click point and is
        /// consumed. Every other click goes to the base handler, so selecting and dragging still
        /// work.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (((RectangleF)this.ButtonBounds).Contains(e.CanvasLocation))
                {
                    owner.Menu.Show(sender, e.ControlLocation);

                    return GH_ObjectResponse.Handled;
                }
            }
            return base.RespondToMouseDown(sender, e);
        }
        #endregion
    }

    // Attributes class for parameters with custom font
    public class CustomInputParamFontAttributes : GH_ComponentAttributes
    {
        // Variables
        private AxGH_Component owner;
        /// <summary>
        /// Rebuilt from GH_FontServer.StandardAdjusted on every Layout, so they follow the current
        /// standard font.
        /// </summary>
        private Font font;
        private Font boldFont;
        private Font italicFont;
        private Font strikeThroughFont;
        /// <summary>
        /// Uses the component's own fill and edge with DimGray text; Render compares text colours
        /// with this style to decide which brush an input name gets.
        /// </summary>
        GH_PaletteStyle irrelevantInputStyle;
        List<Rectangle> inputParBounds = new List<Rectangle>();
        /// <summary>
        /// These lists run parallel to owner.Params.Input, so entry i belongs to input i. Layout
        /// fills them and RenderAxisComponentParameters reads them by the same index.
        /// </summary>
        List<Font> inputFontList = new List<Font>();
        List<GH_PaletteStyle> paletteStyleList = new List<GH_PaletteStyle>();

        /// <summary>
        /// Keeps the owner as AxGH_Component because Layout needs its inputNecessityList.
        /// </summary>
        public CustomInputParamFontAttributes(AxGH_Component owner) : base(owner)
        {
            this.owner = owner;
        }

        #region Custom UI
        /// <summary>
        /// Assigns a font and style to each input from its necessity, then uses either the base
        /// layout or a custom input layout, depending on whether those fonts need a wider input
        /// column.
        /// </summary>
        protected override void Layout()
        {
            // Defining fonts
            font = GH_FontServer.StandardAdjusted;
            boldFont = new Font(font, FontStyle.Bold);
            italicFont = new Font(font, FontStyle.Italic);
            strikeThroughFont = new Font(font, FontStyle.Strikeout);

            // Capsule setup for parameters
            GH_Palette palette = GH_CapsuleRenderEngine.GetImpliedPalette(base.Owner);
            // A Hidden palette is kept only for preview-capable components; all others fall back
            // to Normal. The same resolution is repeated in RenderAxisComponentCapsule.
            if (palette == GH_Palette.Hidden)
            {
                if (base.Owner.IsPreviewCapable)
                {
                    palette = GH_Palette.Hidden;
                }
                else
                {
                    palette = GH_Palette.Normal;
                }
            }
            GH_PaletteStyle style = GH_CapsuleRenderEngine.GetImpliedStyle(palette, this.Selected, base.Owner.Locked, base.Owner.Hidden);

            irrelevantInputStyle = new GH_PaletteStyle(style.Fill, style.Edge, Color.DimGray);

            // The lists are cleared on every pass so repeated layouts do not append duplicate
            // entries.
            inputParBounds.Clear();
            inputFontList.Clear();
            paletteStyleList.Clear();
            int inputCount = owner.Params.Input.Count;

            // With no inputs, or no necessity entries, the method returns here before any bounds
            // are computed, and the per-input lists stay empty.
            if (inputCount == 0 || owner.inputNecessityList.Count == 0) return;

            // The loop reads inputNecessityList[i] for every input, so that list must be at least
            // as long as the input list.
            for (int i = 0; i < inputCount; i++)
            {
                if (owner.inputNecessityList[i] == InputNecessity.mandatory)
                {
                    inputFontList.Add(boldFont);
                    paletteStyleList.Add(style);
                }
                else if (owner.inputNecessityList[i] == InputNecessity.necessary)
                {
                    inputFontList.Add(font);
                    paletteStyleList.Add(style);
                }
                else if (owner.inputNecessityList[i] == InputNecessity.irrelevant)
                {
                    inputFontList.Add(font);
                    paletteStyleList.Add(irrelevantInputStyle);
                }
            }

            // get max width of input params
            int maxParamWidth = 0;
            // maxNameWidth is the widest nickname in the standard font, which is what the base
            // layout reserves. maxParamWidth uses each input's own font, so it exceeds
            // maxNameWidth only when a bold name is wider.
            int maxNameWidth = 0;

            foreach (IGH_Param param in owner.Params.Input)
            {
                maxNameWidth = Math.Max(maxNameWidth, GH_FontServer.StringWidth(param.NickName, GH_FontServer.StandardAdjusted));
            }

            for (int i = 0; i < inputCount; i++)
            {
                IGH_Param param = owner.Params.Input[i];
                maxParamWidth = Math.Max(maxParamWidth, GH_FontServer.StringWidth(param.NickName, inputFontList[i]));
            }

            // Example: the widest name measures 40 px in the standard font and 44 px in bold, so
            // OffsetBounds is 4 and the custom layout is used with a width of 44.
            int OffsetBounds = maxParamWidth - maxNameWidth;

            // Standard layout settings for components without optional parameters whose name we want to modify
            if (OffsetBounds <= 0)
            {
                base.Layout();
            }
            else
            {
                // Same steps as the base Layout, except the new CustomLayoutInputParams method
                Pivot = GH_Convert.ToPoint(Pivot);
                this.m_innerBounds = LayoutComponentBox(owner);
                CustomLayoutInputParams(owner, this.m_innerBounds, maxParamWidth);
                LayoutOutputParams(owner, this.m_innerBounds);

                Bounds = LayoutBounds(owner, this.m_innerBounds);
            }
        }

        // Custom LayoutInputParams method which replaces the base one and creates different left free space to fit width of different parameters names
        public static void CustomLayoutInputParams(IGH_Component owner, RectangleF componentBounds, int width)
        {
            // Example: a name width of 44 becomes a 50 px column. Each input box then starts 50 px
            // left of the body and is 47 px wide, which leaves a 3 px gap before the body.
            width = Math.Max(width + 6, 12); // Bounding box for in- and output params

            int inputCount = owner.Params.Input.Count;
            // Inputs share the body height equally. In this document the method is reached only
            // after Layout has checked that there is at least one input.
            float inputHeight = componentBounds.Height / inputCount;

            for (int i = 0; i < inputCount; i++)
            {
                IGH_Param inputParam = owner.Params.Input[i];
                float x = componentBounds.X - width;
                float y = componentBounds.Y + (i * inputHeight);
                float w = width - 3;
                float h = inputHeight;

                // The pivot is the centre of the full slot, before the 3 px gap is taken off the
                // width.
                inputParam.Attributes.Pivot = new PointF(x + 0.5f * width, y + 0.5f * inputHeight);
                inputParam.Attributes.Bounds = GH_Convert.ToRectangle(new RectangleF(x, y, w, h));
            }

            // Recompute the bounds of the input parameters based on the tags that are applied.
            bool hasTags = false;
            // Reflection writes the tag list, or null when there are no tags, into the private
            // m_renderTags field. RenderAxisComponentParameters reads the same field to draw the
            // tags, and any tag box is unioned into that parameter's bounds.
            for (int i = 0; i < inputCount; i++)
            {
                // From GH_ComponentAttributes_Tags.cs
                IGH_Param param = owner.Params.Input[i];
                GH_LinkedParamAttributes paramAttributes = param.Attributes as GH_LinkedParamAttributes;

                FieldInfo fieldInfo = typeof(GH_LinkedParamAttributes).GetField("m_renderTags", BindingFlags.NonPublic | BindingFlags.Instance);
                fieldInfo.SetValue(paramAttributes, param.StateTags.Count > 0 ? param.StateTags : null);

                if (param.StateTags.Count > 0)
                {
                    hasTags = true;
                    Rectangle paramBounds = GH_Convert.ToRectangle(paramAttributes.Bounds);
                    ((GH_StateTagList)fieldInfo.GetValue(paramAttributes))?.Layout(paramBounds, GH_StateTagLayoutDirection.Horizontal);
                    paramBounds = ((GH_StateTagList)fieldInfo.GetValue(paramAttributes)).BoundingBox;

                    // Skip empty tag lists.
                    if (!paramBounds.IsEmpty)
                    {
                        paramAttributes.Bounds = RectangleF.Union(paramAttributes.Bounds, paramBounds);
                    }
                }
            }

            // Boxes that gained tags now reach further left. Every input box is stretched to the
            // leftmost X while its right edge is kept, so the column lines up. Example: boxes
            // starting at X 10 and X 0 both end up starting at 0.
            if (hasTags)
            {
                // Some parameters might have tags, requiring different widths. Presumeably all tags are the same width.
                float leftMost = float.MaxValue;
                for (int i = 0; i < inputCount; i++)
                {
                    leftMost = Math.Min(leftMost, owner.Params.Input[i].Attributes.Bounds.X);
                }
                for (int i = 0; i < inputCount; i++)
                {
                    IGH_Attributes itemAttributes = owner.Params.Input[i].Attributes;
                    RectangleF itemBounds = itemAttributes.Bounds;
                    itemBounds.Width = itemBounds.Right - leftMost;
                    itemBounds.X = leftMost;
                    itemAttributes.Bounds = itemBounds;
                }
            }
        }

        /// <summary>
        /// Replaces the base rendering completely: the Wires channel draws only the input wires,
        /// the Objects channel draws the capsule, and all other channels draw nothing.
        /// </summary>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            switch (channel)
            {
                case GH_CanvasChannel.Wires:

                    // Render the input wires
                    foreach (IGH_Param param in base.Owner.Params.Input)
                    {
                        param.Attributes.RenderToCanvas(canvas, GH_CanvasChannel.Wires);
                    }
                    break;

                case GH_CanvasChannel.Objects:

                    RenderAxisComponentCapsule(canvas, graphics);

                    break;
            }
        }

        /// <summary>
        /// Draws every standard element except parameter names, which RenderAxisComponentParameters
        /// draws itself with the per-input fonts.
        /// </summary>
        protected void RenderAxisComponentCapsule(GH_Canvas canvas, Graphics graphics)
        {
            this.RenderAxisComponentCapsule(canvas, graphics, true, true, true, true, false, true);
        }

        protected void RenderAxisComponentCapsule(GH_Canvas canvas, Graphics graphics, bool drawComponentBaseBox, bool drawComponentNameBox, bool drawJaggedEdges, bool drawParameterGrips, bool drawParameterNames, bool drawZuiElements)
        {
            // Draws the base capsule without names, resolves the palette the same way Layout does,
            // and then draws the names in that style's text colour.
            this.RenderComponentCapsule(canvas, graphics, drawComponentBaseBox, drawComponentNameBox, drawJaggedEdges, drawParameterGrips, drawParameterNames, drawZuiElements);

            GH_Palette palette = GH_CapsuleRenderEngine.GetImpliedPalette(base.Owner);
            if (palette == GH_Palette.Hidden)
            {
                if (base.Owner.IsPreviewCapable)
                {
                    palette = GH_Palette.Hidden;
                }
                else
                {
                    palette = GH_Palette.Normal;
                }
            }
            GH_PaletteStyle impliedStyle = GH_CapsuleRenderEngine.GetImpliedStyle(palette, this.Selected, base.Owner.Locked, base.Owner.Hidden);

            RenderAxisComponentParameters(canvas, graphics, base.Owner, impliedStyle);
        }

        /// <summary>
        /// ZoomFadeLow is used as the text alpha; below 5 all names and tags are skipped. Normal
        /// names use the faded brush, while irrelevant names use the full-alpha DimGray of
        /// irrelevantInputStyle, so those do not fade.
        /// </summary>
        public static void RenderAxisComponentParameters(GH_Canvas canvas, Graphics graphics, IGH_Component owner, GH_PaletteStyle style)
        {
            int num = GH_Canvas.ZoomFadeLow;
            bool flag = num < 5;
            if (!flag)
            {
                // The owner's attributes are cast to this class so that the lists filled during
                // Layout can be read by input index.
                CustomInputParamFontAttributes attributes = owner.Attributes as CustomInputParamFontAttributes;
                StringFormat far = GH_TextRenderingConstants.FarCenter;
                canvas.SetSmartTextRenderingHint();
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(num, style.Text));

                if (owner.Params.Input.Count > 0)
                {
                    for (int i = 0; i < owner.Params.Input.Count; i++)
                    {
                        var param = owner.Params.Input[i];

                        SolidBrush solidBrush2 = new SolidBrush(attributes.irrelevantInputStyle.Text);
                        // A brush is chosen by comparing the stored style's text colour with the
                        // irrelevant style's text colour.
                        SolidBrush param_brush = attributes.paletteStyleList[i].Text == attributes.irrelevantInputStyle.Text ? solidBrush2 : solidBrush;

                        RectangleF bounds = param.Attributes.Bounds;
                        // Boxes narrower than 1 px are skipped, and so are their tags.
                        bool flag4 = bounds.Width < 1f;
                        if (!flag4)
                        {
                            // FarCenter right-aligns each name, so it sits against the component
                            // body.
                            graphics.DrawString(param.NickName, attributes.inputFontList[i], param_brush, bounds, far);

                            GH_LinkedParamAttributes attributes2 = (GH_LinkedParamAttributes)param.Attributes;

                            // from base GH_ComponentAttributes_Tags.cs
                            FieldInfo fieldInfo = typeof(GH_LinkedParamAttributes).GetField("m_renderTags", BindingFlags.NonPublic | BindingFlags.Instance);
                            ((GH_StateTagList)fieldInfo.GetValue(attributes2))?.RenderStateTags(graphics);
                        }
                    }
                }
                
                // Output names are left-aligned in the standard font with the faded brush, since
                // necessity applies only to inputs.
                far = GH_TextRenderingConstants.NearCenter;
                foreach (IGH_Param param in owner.Params.Output)
                {
                    RectangleF bounds = param.Attributes.Bounds;
                    bool flag5 = bounds.Width < 1f;
                    if (!flag5)
                    {
                        graphics.DrawString(param.NickName, GH_FontServer.StandardAdjusted, solidBrush, bounds, far);
                        GH_LinkedParamAttributes attributes3 = (GH_LinkedParamAttributes)param.Attributes;

                        // from base GH_ComponentAttributes_Tags.cs
                        FieldInfo fieldInfo = typeof(GH_LinkedParamAttributes).GetField("m_renderTags", BindingFlags.NonPublic | BindingFlags.Instance);
                        ((GH_StateTagList)fieldInfo.GetValue(attributes3))?.RenderStateTags(graphics);
                    }
                }
                // Only the faded brush is disposed here.
                solidBrush.Dispose();
            }
        }
        #endregion
    }

    // Attributes class for parametricCS
    public class Attributes_Custom : GH_ComponentAttributes
    {
        // connect to owner
        GH_CS_Parametric owner;
        /// <summary>
        /// Keeps the owner with its concrete type for its cross-section, menu and data access.
        /// </summary>
        public Attributes_Custom(GH_CS_Parametric owner) : base(owner)
        {
            this.owner = owner;
        }

        #region Custom UI
        /// <summary>
        /// Set in Render from the text capsule so that later Layout passes measure ButtonText in
        /// the capsule's font; until then the default font is used.
        /// </summary>
        private Font font;

        private Rectangle ValueListBounds
        { get; set; }
        private Rectangle ButtonBounds
        { get; set; }
        private Rectangle TextBounds
        { get; set; }

        public String ButtonText
        { get; set; }

        private Point[] ButtonVertices
        { get; set; }

        /// <summary>
        /// ImageButtonBounds is the clickable toggle row. ImageCapsuleBounds is the box drawn
        /// around it, extended over the picture when the picture is shown. ImageBounds is the
        /// picture area, with zero height when the picture is hidden.
        /// </summary>
        private Rectangle ImageButtonBounds
        { get; set; }
        private Rectangle ImageBounds
        { get; set; }
        private Rectangle ImageCapsuleBounds
        { get; set; }

        /// <summary>
        /// The toggle state is kept in this text: hideImageText means the picture is currently
        /// shown. While unset it matches neither string, so the picture is hidden, and the first
        /// click sets hideImageText, which shows it.
        /// </summary>
        public String ImageButtonText
        { get; set; }
        public readonly String showImageText= "Show image";
        public readonly String hideImageText = "Hide image";

        /// <summary>
        /// Adds the same 22 px drop-down row as the material attributes, then a second 22 px row
        /// for the image toggle, then a picture area when the picture is shown.
        /// </summary>
        protected override void Layout()
        {
            base.Layout();

            //Rectangle to create space for button and text
            RectangleF rec0 = Bounds;
            Rectangle rec1 = GH_Convert.ToRectangle(rec0);
            int capWidth = TextRenderer.MeasureText(ButtonText, font ?? SystemFonts.DefaultFont).Width + 20;
            if (rec1.Width < capWidth) rec1.Inflate((capWidth - rec1.Width) / 2, 0);
            rec1.Height += 22;

            Rectangle rec2 = rec1;
            rec2.Y = rec1.Bottom - 22;
            rec2.Height = 22;
            rec2.Inflate(-2, -2);

            // Rectangle for button
            Rectangle rec3 = rec2;
            rec3.Width = 20;
            rec3.Offset(rec2.Width - 20, 0);

            // Rectangle for text
            Rectangle rec4 = rec2;
            rec4.Width -= 20;

            // Rectangle to create space for picture button and capsule and for picture
            rec1.Height += 22;
            Rectangle rec5 = rec1;
            rec5.Y = rec1.Bottom - 21;
            rec5.Height = 20;
            rec5.Inflate(-2, -1);
            Rectangle rec6 = rec1;
            Rectangle rec7 = rec5;

            // Picture height is same as width (picture are exported as square) except if not shown
            if (ImageButtonText == hideImageText)
            {
                rec1.Height += rec1.Width;
                rec6 = rec1;
                rec6.Y = rec1.Bottom - rec1.Width - 2;
                rec6.Height = rec1.Width;
                rec6.Inflate(-2, 0);

                // resize rec5
                rec7.Height += rec6.Height;
            }
            else // ImageButtonText == showImageText
            {
                // A zero-height picture area means Render draws no picture.
                rec6.Height = 0;
            }

            Bounds = rec1;

            ValueListBounds = rec2;
            ButtonBounds = rec3;
            TextBounds = rec4;

            ImageButtonBounds = rec5;
            ImageBounds = rec6;
            ImageCapsuleBounds = rec7;

            Point[] buttonVertex = new Point[3];
            buttonVertex[0].X = rec3.Left + 2;
            buttonVertex[0].Y = rec3.Top + 2;

            buttonVertex[1].X = rec3.Right - 2;
            buttonVertex[1].Y = rec3.Top + 2;

            buttonVertex[2].X = (rec3.Left + rec3.Right) / 2;
            buttonVertex[2].Y = rec3.Bottom - 2;
            ButtonVertices = buttonVertex;

            // Layout runs on every redraw, so the owner's flags limit these calls: the menu is
            // built only while initialize is set, and the selected cross-section is applied while
            // initialize or serialize is set.
            if (owner.initialize) owner.SetUpParamCSMenu();

            if (owner.initialize || owner.serialize) owner.SetSelectedParamCS();
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            base.Render(canvas, graphics, channel);

            if (channel == GH_CanvasChannel.Objects)
            {
                // Button Capsule
                GH_Capsule buttonCapsule = GH_Capsule.CreateTextCapsule(this.ValueListBounds, this.TextBounds, GH_Palette.Black, this.ButtonText, 2, 0);
                buttonCapsule.Render(graphics, Selected, owner.Locked, owner.Hidden);
                this.font = buttonCapsule.Font;
                buttonCapsule.Dispose();

                graphics.FillPolygon(Brushes.Black, this.ButtonVertices);
                graphics.DrawLine(Pens.LightGray, new Point(this.ButtonVertices[0].X + 1, this.ButtonVertices[0].Y + 1), new Point(this.ButtonVertices[1].X - 1, this.ButtonVertices[1].Y + 1));
                graphics.DrawLine(Pens.Gray, new Point(this.ButtonVertices[0].X + 2, this.ButtonVertices[0].Y + 2), new Point(this.ButtonVertices[2].X, this.ButtonVertices[2].Y - 2));

                // Image Button Capsule
                GH_Capsule imageButtonCapsule = GH_Capsule.CreateTextCapsule(
                    this.ImageCapsuleBounds, 
                    this.ImageButtonBounds,
                    GH_Palette.Black,
                    this.ImageButtonText,
                    2, 0);

                imageButtonCapsule.Render(graphics, Selected, owner.Locked, owner.Hidden);
                imageButtonCapsule.Dispose();

                // Without a cross-section only the two buttons are drawn.
                if (owner.ParametricCS == null) return;
                // Manage bool input depending on CS shape selected
                if (owner.ParametricCS.Shape == ECrossSectionShapeEx.ECSS_T)
                {
                    CSParameter isReversedParam = owner.ParametricCS.CSParameterList.Find(x => x.DefaultName == CSParam.IsReversed);
                    int inputIndex = owner.Params.IndexOfInputParam(isReversedParam.Nickname);

                    if (inputIndex > 0)
                    {
                        owner.CollectData();

                        IGH_Structure IGH_Struct = owner.Params.Input[inputIndex].VolatileData;
                        if (IGH_Struct.DataCount > 0)
                        {
                            IGH_StructureEnumerator dataEnum = IGH_Struct.AllData(false);
                            foreach (IGH_Goo goo in dataEnum)
                            {
                                // Items are cast to GH_Goo<bool>; a null item gives false.
                                GH_Goo<bool> valBool = (GH_Goo<bool>)goo;
                                isReversedParam.BoolValue = valBool != null ? valBool.Value : false;
                            }
                        }
                    }
                }

                // Rendering ParamCS image
                String noImageText = owner.ParametricCS.Sketch == null ? "No image available." : "";
                if (ImageButtonText == hideImageText)
                {
                    GH_Capsule GHImageCapsule = GH_Capsule.CreateTextCapsule(ImageBounds, ImageBounds, GH_Palette.Black, noImageText, 2, 0);

                    // Render image if exist
                    if (owner.ParametricCS.Sketch != null && ImageBounds.Width > 0 && ImageBounds.Height > 0)
                    {
                        int ImageHeight = owner.ParametricCS.Sketch.Height;
                        int ImageWidth = owner.ParametricCS.Sketch.Width;

                        double ratio = 1;


                        // The image is made 4 px smaller than the area along its limiting side so
                        // it stays inside the capsule.
                        int precisionOffset = 4;

                        Image img = null;

                        // image is higher than large
                        if (ImageHeight >= ImageWidth)
                        {
                            ratio = (double)(ImageBounds.Height - precisionOffset) / ImageHeight;
                            img = new Bitmap(owner.ParametricCS.Sketch, (int)(ImageWidth * ratio), ImageBounds.Height - precisionOffset);
                        }
                        // image is larger than high
                        else
                        {
                            ratio = (double)(ImageBounds.Width - precisionOffset) / ImageWidth;
                            img = new Bitmap(owner.ParametricCS.Sketch, ImageBounds.Width - precisionOffset, (int)(ImageHeight * ratio));
                        }

                        if (img != null)
                        {
                            // A new scaled bitmap is made on every render, so it is disposed
                            // straight after being drawn.
                            GHImageCapsule.Render(graphics, img, Color.White);
                            img.Dispose();
                        }
                    }
                    else
                    {
                        // Without a sketch, or with an empty area, the plain capsule is drawn
                        // showing noImageText.
                        GHImageCapsule.Render(graphics, Selected, owner.Locked, owner.Hidden);
                    }
                    GHImageCapsule.Dispose();
                }
            }
        }

        /// <summary>
        /// A left click on the arrow opens the owner's menu. A left click on the toggle row swaps
        /// the text between the two strings and calls ExpireSolution(true), so the component is
        /// recomputed with the new state. Every other click goes to the base handler.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (((RectangleF)this.ButtonBounds).Contains(e.CanvasLocation))
                {
                    owner.Menu.Show(sender, e.ControlLocation);

                    return GH_ObjectResponse.Handled;
                }
                else if (((RectangleF)this.ImageButtonBounds).Contains(e.CanvasLocation))
                {
                    if (ImageButtonText == showImageText)
                        ImageButtonText = hideImageText;
                    else
                        ImageButtonText = showImageText;
                    owner.ExpireSolution(true);

                    return GH_ObjectResponse.Handled;
                }
            }
            return base.RespondToMouseDown(sender, e);
        }
        #endregion
    }
}
