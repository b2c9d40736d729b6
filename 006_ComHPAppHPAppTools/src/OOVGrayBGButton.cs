using Com.HP.App.HPToolkit;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Com.HP.App.HPToolkit.HPDevice;
using System.Resources;

namespace Com.HP.App.HPAppTools
{
    public class OOVGrayBGButton : Button
    {
        private bool _mouseHover;
        private ImageList imageList;
        private IContainer components;
        private bool _isDisabled;
        
        /// <summary>
        /// The constructor for the OOVGrayBGButton.
        /// We wrote this custom button class in order to have all state changes for the button keep 
        /// the background as an image (which gets darker if the button mouse hovers over it or
        /// the button gets the current input focus.)  We're using an ImageList whose images correspond
        /// to the states that the button can be in (disabled, hovered over, and having focus).
        /// </summary>
        public OOVGrayBGButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // User paint with all painting in WM_PAINT and double buffering lets OnPaint draw
            // every pixel, so the image background repaints without a flicker of the flat base
            // style.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // The flag begins false and Enabled begins true; OnEnabledChanged flips the flag on
            // each change, so the two stay in step only while every Enabled change raises that
            // event.
            _isDisabled = false;
            this.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The image list is indexed by state: 1 disabled, 2 hovered, 3 focused; index 0 is
            // never chosen here. Disabled wins over hover, and hover wins over focus.
            Image localImage = imageList.Images[3]; // default image is the one indicating "focus" state.

            // alert witgets set button.Enabled = true/false - which triggers us to repaint
            if (_isDisabled)
            {
                // disabled image
                localImage = imageList.Images[1];
            }
            else if (this.Focused && !_mouseHover)
            {
                //focus image
                localImage = imageList.Images[3];
            }
            else if (_mouseHover)
            {
                //mouse hover image
                localImage = imageList.Images[2];
            }

            // The image is stretched to the whole client area, so a button larger than the 86 by
            // 21 image scales it.
            int l = this.ClientRectangle.Width;
            int b = this.ClientRectangle.Height;

            //Draw the background image
            e.Graphics.DrawImage(localImage, 0, 0, l, b);

            using (StringFormat sf = new StringFormat())
            {

                //fixed width and height string with ... if text is too long
                sf.Trimming = StringTrimming.EllipsisCharacter;
                // NoWrap with LineLimit keeps the text on one line, so a long caption is cut with
                // an ellipsis rather than spilling out of the button.
                sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
                //places the & camper key on the character following it.
                sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                //Measure the text to display in the button
                string buttonText = this.Text;
                Font thisFont = this.Font;

                //Center the text
                using (Brush brush = new System.Drawing.SolidBrush(_isDisabled ? Color.FromArgb(235, 235, 235) : this.ForeColor))
                {
                    // Width is limited to the client width, so an over-long caption measures no
                    // wider than the button and centering never starts left of zero.
                    SizeF textSize = e.Graphics.MeasureString(buttonText, thisFont, l, sf);
                    float textWidth = textSize.Width / 2;
                    // Example: a 86 px wide button with 40 px of text gives a left of 43 - 20 =
                    // 23.
                    int centerLeft = l / 2;
                    float textLeft = centerLeft - textWidth;
                    float textHeight = textSize.Height / 2;
                    int centerTop = b / 2;
                    float textTop = centerTop - textHeight;

                    // paint the text
                    e.Graphics.DrawString(buttonText, thisFont, brush, new RectangleF(textLeft, textTop, l - textLeft, textSize.Height), sf);

                }
            }
        }   //  OnPaint

        /// <summary>
        /// Clicks are dropped while disabled, since the flag and not the base Enabled decides
        /// whether handlers run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!_isDisabled)
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Toggling rather than reading Enabled means each Enabled change must raise exactly one
        /// event, or the drawn state inverts. The base handler enables or disables the native window.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            _isDisabled = !_isDisabled;
            this.Invalidate();
            base.OnEnabledChanged(e);
        }
        /// <summary>
        /// The cursor is set on entry so it shows "No" over a disabled button and a hand otherwise.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            _mouseHover = true;
            if (_isDisabled) 
            { this.Cursor = Cursors.No; }
            else
            { this.Cursor = Cursors.Hand; }
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _mouseHover = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Repaint so the focus image appears at once; losing focus has no override here.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Com.HP.App.HPAppTools.OOVGrayBGButton));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(86, 21);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OOVGrayBGButton
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.ImageList = this.imageList;
            this.Size = new System.Drawing.Size(86, 21);

        }
        #endregion


    }
}
