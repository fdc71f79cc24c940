// Stand-in for DevExpress.Printing.v13.2.Core, namespace DevExpress.XtraPrinting.Drawing: the
// page watermark of a printing system. Compile-only.
using System.Drawing;

namespace DevExpress.XtraPrinting.Drawing
{
    public enum DirectionMode
    {
        Horizontal,
        ForwardDiagonal,
        BackwardDiagonal,
        Vertical
    }

    public class Watermark
    {
        public string Text { get; set; }

        public DirectionMode TextDirection { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>0 (opaque) to 255 (transparent).</summary>
        public int TextTransparency { get; set; }

        /// <summary>Whether the text is drawn behind the page content.</summary>
        public bool ShowBehind { get; set; }

        public void CopyFrom(Watermark watermark)
        {
            Text = watermark.Text;
            TextDirection = watermark.TextDirection;
            Font = watermark.Font;
            ForeColor = watermark.ForeColor;
            TextTransparency = watermark.TextTransparency;
            ShowBehind = watermark.ShowBehind;
        }
    }
}
