/*
 * A container control for the designer that draws its own group-box frame: a rounded rectangle
 * whose top edge breaks to leave room for a caption. Each appearance property setter stores its
 * value and calls Refresh, so the control repaints at once. Resizing invalidates the control so
 * the frame follows the new size. OnPaint measures the caption first, and that size sets both the
 * frame's top offset and the width of the gap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// ParentControlDesigner lets the designer drop child controls inside this control.
    /// </summary>
    [ToolboxBitmap(typeof(GroupBox))]
    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design",
        typeof(System.ComponentModel.Design.IDesigner))]
    public class CustomGroupBox : UserControl
    {
        private string caption = "";
        private Font captionFont = DefaultFont;
        private Color borderColor = Color.DarkGray;

        public CustomGroupBox()
        {
            DoubleBuffered = true;
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The caption of the groupbox.")]
        [System.ComponentModel.DefaultValue(typeof (String), "")]
        public string Caption
        {
            get { return caption; }

            set
            {
                caption = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The font of the caption.")]
        [System.ComponentModel.DefaultValue(typeof (Font),
            "Arial; 8,25pt; style=Bold")]
        public Font CaptionFont
        {
            get { return captionFont; }

            set
            {
                captionFont = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The border color.")]
        [System.ComponentModel.DefaultValue(typeof (Color), "DarkGray")]
        public Color BorderColor
        {
            get { return borderColor; }

            set
            {
                borderColor = value;
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var captionSize = e.Graphics.MeasureString(caption, captionFont);

            e.Graphics.TranslateTransform(ClientRectangle.X, ClientRectangle.Y);

            var borderPen = new Pen(borderColor);
            // The top edge runs through the vertical middle of the caption text, but never above
            // y=2; a caption 13.8 high gives Math.Round(6.9) = 7.
            int borderTop = (int) Math.Max(2d, Math.Round(captionSize.Height/2.0));
            // Insetting by 3 from the height and width keeps the one-pixel pen strokes inside the
            // client area.
            int borderBottom = ClientRectangle.Height - 3;
            int borderLeft = 2;
            int borderRight = ClientRectangle.Width - 3;

            int margin = 3;
            // Each corner arc fills a 6x6 square, so its radius equals margin, and the straight
            // edges stop margin short of each corner to meet the arcs.
            int diameter = 2*margin;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            e.Graphics.DrawArc(borderPen, borderRight - diameter, borderTop, diameter, diameter, 270, 90); //TR
            e.Graphics.DrawArc(borderPen, borderLeft, borderTop, diameter, diameter, 180, 90); //TL
            e.Graphics.DrawArc(borderPen, borderLeft, borderBottom - diameter, diameter, diameter, 90, 90); //BL
            e.Graphics.DrawArc(borderPen, borderRight - diameter, borderBottom - diameter, diameter, diameter, 0, 90);
            //BR

            e.Graphics.DrawLine(borderPen, borderLeft + margin, borderTop, margin + 5, borderTop); // T-l
            // The gap runs from x=8, where the left top segment ends, to the caption width plus 9;
            // a caption 40 wide leaves x 8 to 49 clear, and the text starts at x=9.
            e.Graphics.DrawLine(borderPen,margin + captionSize.Width+6, borderTop, borderRight - margin, borderTop); // T-r
            e.Graphics.DrawLine(borderPen, borderLeft + margin, borderBottom, borderRight - margin, borderBottom);//B
            e.Graphics.DrawLine(borderPen, borderLeft, borderTop + margin, borderLeft, borderBottom - margin);//L
            e.Graphics.DrawLine(borderPen, borderRight, borderTop + margin, borderRight, borderBottom - margin);//R

            e.Graphics.DrawString(caption, captionFont,
                new SolidBrush(Color.Black), margin + 6, 0);

            // Undoes the translation so any later painting on the same Graphics is not shifted.
            e.Graphics.ResetTransform();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // All frame coordinates derive from ClientRectangle, so a size change needs a full
            // repaint.
            Invalidate();
        }
    }
}
