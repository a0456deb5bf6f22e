// Stand-in for DevComponents DotNetBar, which is not to be had here: plain WinForms controls with
// the members that galraRo calls. Settings that only pick a look are stored and not drawn.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eStyleBorderType { None, Solid }

    public enum eDotNetBarStyle { OfficeXP }

    // The code only casts numbers into it.
    public enum eButtonColor { }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
        public Color BorderColor { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
    }

    public class LabelX : Label
    {
        private StringAlignment textAlignment;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ElementStyle style = BackgroundStyle;
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                style.BorderColor, style.BorderLeftWidth, Line(style.BorderLeft),
                style.BorderColor, style.BorderTopWidth, Line(style.BorderTop),
                style.BorderColor, style.BorderRightWidth, Line(style.BorderRight),
                style.BorderColor, style.BorderBottomWidth, Line(style.BorderBottom));
        }

        private static ButtonBorderStyle Line(eStyleBorderType type)
        {
            return type == eStyleBorderType.Solid ? ButtonBorderStyle.Solid : ButtonBorderStyle.None;
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool PreventEnterBeep { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r') e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class CircularProgress : Control
    {
        private int value;
        private string progressText = "";

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public int Maximum { get; set; } = 100;
        public bool ProgressTextVisible { get; set; }
        public string ProgressTextFormat { get; set; }
        public Color ProgressColor { get; set; } = Color.DarkSlateGray;
        public eDotNetBarStyle Style { get; set; }

        public int Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public string ProgressText
        {
            get { return progressText; }
            set { progressText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int side = Math.Min(Width, Height) - 8;
            Rectangle circle = new Rectangle((Width - side) / 2, (Height - side) / 2, side, side);
            using (Pen pen = new Pen(ProgressColor, 6)) e.Graphics.DrawArc(pen, circle, -90, 360f * Value / Maximum);
            if (ProgressTextVisible)
                TextRenderer.DrawText(e.Graphics, ProgressText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
