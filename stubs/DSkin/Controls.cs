// Stand-in for the DSkin UI library (not served by any registry): the DSkin.Controls controls,
// each the matching Windows Forms control with the DSkin settings the program sets.
using System.Drawing;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinLabel : Label
    {
        public TextRenderingHint TextRenderMode { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = this.TextRenderMode;
            base.OnPaint(e);
        }
    }

    /// <summary>A label given HTML: it shows the text without its tags.</summary>
    public class DSkinHtmlLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            string text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(this.Text ?? string.Empty, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty));
            TextRenderer.DrawText(e.Graphics, text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.WordBreak);
        }
    }

    public class DSkinPictureBox : PictureBox
    {
        /// <summary>Frames of an animation; unused when null.</summary>
        public Image[] Images { get; set; }
        public bool BitmapCache { get; set; }
    }

    public class DSkinCheckBox : CheckBox
    {
        public int CheckRectWidth { get; set; } = 14;
    }

    public class DSkinRadioButton : RadioButton
    {
        public Color CheckRectColor { get; set; } = Color.Gray;
        public Color CheckFlagColor { get; set; } = Color.Black;
    }

    public class DSkinPanel : Panel
    {
        public Borders Borders { get; } = new Borders();
        /// <summary>Image drawn in the bottom-right corner.</summary>
        public Image RightBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.RightBottom != null)
            {
                e.Graphics.DrawImage(this.RightBottom, this.ClientSize.Width - this.RightBottom.Width, this.ClientSize.Height - this.RightBottom.Height, this.RightBottom.Width, this.RightBottom.Height);
            }
            this.Borders.Draw(e.Graphics, this.ClientRectangle);
        }
    }

    public class DSkinTabControl : TabControl { }

    public class DSkinTabPage : TabPage { }

    public class DSkinTrackBar : TrackBar
    {
        public ForeImageDrawModes ForeImageDrawMode { get; set; }
        public int InnerPadding { get; set; }
        public bool IsEllipsePointButton { get; set; }
        public Color MainLineBorderColor { get; set; }
        public int MainLineBorderWidth { get; set; }
        public Brush MainLineBrushDown { get; set; }
        public Brush MainLineBrushUp { get; set; }
        public Color MainLineColorDown { get; set; }
        public Color MainLineColorUp { get; set; }
        public int MainLineWidth { get; set; }
        public Color PointButtonBorderColor { get; set; }
        public int PointButtonBorderWidth { get; set; }
        public Color PointButtonHoverColor { get; set; }
        public Image PointButtonHoverImage { get; set; }
        public Color PointButtonNormalColor { get; set; }
        public Image PointButtonNormalImage { get; set; }
        public Color PointButtonPressColor { get; set; }
        public Image PointButtonPressImage { get; set; }
        public Size PointButtonSize { get; set; }
    }

    /// <summary>
    /// A flat button: base, hover and press colours, its own border, the image drawn at ImageSize,
    /// and normal/hover/pressed images swapped with the mouse.
    /// </summary>
    public class DSkinButton : Button
    {
        private Image image;
        private Image shown;
        private Size imageSize;
        private bool hover;
        private bool pressed;
        private Image normalImage, hoverImage, pressedImage;

        public DSkinButton()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
        }

        public Borders Borders { get; } = new Borders();
        public ButtonStyles ButtonStyle { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public int Radius { get; set; }
        public Color ButtonBorderColor { get; set; } = Color.Transparent;
        public int ButtonBorderWidth { get; set; } = 1;
        public bool ShowButtonBorder { get; set; } = true;
        public bool AdaptImage { get; set; } = true;
        public bool IsPureColor { get; set; }
        public int EffectValue { get; set; }
        public Padding DrawButtonSudokuPadding { get; set; }
        public int TextPadding { get; set; }
        public TextRenderingHint TextRenderMode { get; set; }

        public Color BaseColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color HoverColor
        {
            get { return this.FlatAppearance.MouseOverBackColor; }
            set { this.FlatAppearance.MouseOverBackColor = value; }
        }

        public Color PressColor
        {
            get { return this.FlatAppearance.MouseDownBackColor; }
            set { this.FlatAppearance.MouseDownBackColor = value; }
        }

        public Padding TextInnerPadding
        {
            get { return this.Padding; }
            set { this.Padding = value; }
        }

        public new Image Image
        {
            get { return this.image; }
            set { this.image = value; this.ShowImage(); }
        }

        /// <summary>Size the image is drawn at; empty keeps the image's own size.</summary>
        public Size ImageSize
        {
            get { return this.imageSize; }
            set { this.imageSize = value; this.ShowImage(); }
        }

        public Image NormalImage
        {
            get { return this.normalImage; }
            set { this.normalImage = value; this.ShowImage(); }
        }

        public Image HoverImage
        {
            get { return this.hoverImage; }
            set { this.hoverImage = value; this.ShowImage(); }
        }

        public Image PressedImage
        {
            get { return this.pressedImage; }
            set { this.pressedImage = value; this.ShowImage(); }
        }

        private void ShowImage()
        {
            Image source = (this.pressed ? this.pressedImage : null) ?? (this.hover ? this.hoverImage : null) ?? this.normalImage ?? this.image;
            Image old = this.shown;
            this.shown = null;
            if (source != null && !this.imageSize.IsEmpty && source.Size != this.imageSize)
            {
                this.shown = new Bitmap(source, this.imageSize);
                source = this.shown;
            }
            base.Image = source;
            if (old != null)
            {
                old.Dispose();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.hover = true;
            this.ShowImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            this.hover = false;
            this.ShowImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.pressed = true;
            this.ShowImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.pressed = false;
            this.ShowImage();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = this.TextRenderMode;
            base.OnPaint(e);
            if (this.ShowButtonBorder && this.ButtonBorderWidth > 0 && this.ButtonBorderColor.A > 0)
            {
                using (Pen pen = new Pen(this.ButtonBorderColor, this.ButtonBorderWidth))
                {
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            this.Borders.Draw(e.Graphics, this.ClientRectangle);
        }
    }

    /// <summary>A web browser that runs script in its page.</summary>
    public class DSkinBrowser : WebBrowser
    {
        public object InvokeJS(string script)
        {
            HtmlDocument document = this.Document;
            return document == null ? null : document.InvokeScript("eval", new object[] { script });
        }
    }

    /// <summary>A plain container control.</summary>
    public class ControlHost : Control
    {
        public Color TransparencyKey { get; set; }
    }
}
