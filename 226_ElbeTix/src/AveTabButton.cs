using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ElbeTix
{
    /// <summary>
    /// A control that displays custom images for each mouse state in Tab.
    /// </summary>
    public class AveTabButton : System.Windows.Forms.Button
    {
        private State _state = State.Normal;

        /// <summary>
        /// Initializes a new instance of the AveTabButton.
        /// </summary>
        public AveTabButton()
        {
            // A failure in any SetStyle call is swallowed, and the steps after it are skipped.
            try
            {
                // With UserPaint, AllPaintingInWmPaint and DoubleBuffer set, all drawing happens
                // in OnPaint into a back buffer.
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.StandardDoubleClick, false);
                SetStyle(ControlStyles.Selectable, true);
                ResizeRedraw = true;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Raises the Enter event.
        /// </summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {

            _state = State.MouseOver;
            Invalidate();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Raises the Leave event.
        /// </summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            _state = State.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">An System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Right and middle presses neither change the state nor reach base.OnMouseDown, so
            // MouseDown handlers only ever see left presses.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseDown;
                Invalidate();
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Raises the MounseUp event.
        /// </summary>
        /// <param name="e">An System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left release returns the state to Normal, but the button is repainted after
            // any release.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                _state = State.Normal;
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises the OnPaint event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // This might happen in the designer, etc.
            if (SkinImage.button.img == null)
            {
                // Without a skin image, the standard button drawing is used.
                base.OnPaint(e);
                return;
            }
            // Render the button
            int state = (int)_state;
            // Focus shows state 5 except while pressed, and the disabled check comes after it so
            // that state 4 wins over both.
            if (Focused && _state != State.MouseDown)
                state = 5;
            if (!Enabled)
                state = 4;

            Rectangle r = ClientRectangle;
            Graphics g = e.Graphics;

            // The parent background is painted first so that transparent parts of the skin show
            // what lies behind the button.
            InvokePaintBackground(this, new PaintEventArgs(e.Graphics, ClientRectangle));
            SkinDraw.DrawRect2(g, SkinImage.button, r, state);

            Image img = null;
            Size imgSize = Size.Empty;
            Size textSize = Size.Empty;
            // Retrieve the menu item image (if any)
            if (Image != null)
                img = Image;
            else if (ImageList != null)
                if (ImageIndex != -1)
                    img = ImageList.Images[ImageIndex];
            if (img != null)
            {
                imgSize.Width = img.Width;
                imgSize.Height = img.Height;
            }

            // Measure the length of the text
            using (StringFormat stringFormat = new StringFormat())
            {
                // This matches the format used to draw the text, so an '&' is measured as an
                // underline rather than as a character.
                stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
                SizeF realTextSize = g.MeasureString(Text, Font, new SizeF(r.Width, r.Height), stringFormat);
                textSize = Size.Ceiling(realTextSize);
            }

            // Image and text are placed 4 pixels inside each edge. For example, a 66x21 button
            // leaves 58x13. The text was measured against the full rectangle before this step.
            r.Inflate(-4, -4);
            // Render the item image when it is present
            if (imgSize.Width * imgSize.Height != 0)
            {
                Rectangle imageRect = r;

                // Align horizontally and vertically
                imageRect = SkinDraw.HAlignWithin(imgSize, imageRect, ImageAlign);
                imageRect = SkinDraw.VAlignWithin(imgSize, imageRect, ImageAlign);

                if (!Enabled)
                {
                    // A disabled button draws its image greyed against BackColor.
                    ControlPaint.DrawImageDisabled(g, img, imageRect.Left,imageRect.Top, BackColor);
                }
                else
                {
                    g.DrawImage(img, imageRect.Left, imageRect.Top, img.Width, img.Height);
                }
            }

            //------------------------------------------------
            // Setup the format and effect for the item text
            Rectangle textRect = r;

            // Align horizontal and vertically
            textRect = SkinDraw.HAlignWithin(textSize, textRect, TextAlign);
            textRect = SkinDraw.VAlignWithin(textSize, textRect, TextAlign);

            StringFormat textFormat = new StringFormat();
            textFormat.HotkeyPrefix = HotkeyPrefix.Show;
            if (RightToLeft == RightToLeft.Yes)
                textFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

            // Draw the text
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Brush textBrush = new SolidBrush(ForeColor);
            g.DrawString(Text, this.Font, textBrush, textRect, textFormat);

            textBrush.Dispose();

        }
    }
}
